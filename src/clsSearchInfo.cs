/*
 * Holds one search's settings as public mutable fields, filled with defaults by the constructor.
 */
namespace UtilNET
{
    public class clsSearchInfo 
    {
        public string searchString;
        public string lookIn;
        public string lookInKey;
        public SearchDirectionEnum searchDirection;
        public SearchContentEnum searchContent;
        public bool matchCase;

        /// <summary>
        /// Defaults are empty strings rather than null, a downward direction, matchCase off, and
        /// matching any part of a field.
        /// </summary>
        public clsSearchInfo()
        {
            this.searchContent = SearchContentEnum.AnyPartOfField;
            this.lookIn = "";
            this.lookInKey = "";
            this.matchCase = false;
            this.searchDirection = SearchDirectionEnum.Down;
            this.searchString = "";
        }        
    }
}
