/*
 * Holds an image name, a header and two text lines for one tile, each set once by the constructor
 * and then freely settable.
 */
namespace UtilNET
{
    public class TileInfo
    {
        public string ImageName { get; set; }
        public string HeaderText { get; set; }
        public string TileText1 { get; set; }
        public string TileText2 { get; set; }

        public TileInfo(string imageName, string headerText, string tileText1, string tileText2)
        {
            this.ImageName = imageName;
            this.HeaderText = headerText;
            this.TileText1 = tileText1;
            this.TileText2 = tileText2;
        }
    }
}
