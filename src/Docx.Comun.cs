/*
 * Shows an error text in a message box only on request, and keeps the WordprocessingML main XML
 * namespace shared by every instance.
 */
using System.IO.Compression;
using System.Xml.Linq;
using System.Windows.Forms;


namespace UtilNET
{
    public partial class Docx
    {
        public void MessageError(string Message, bool Mostrar)
        {
            // When Mostrar is false the message is dropped silently.
            if (Mostrar == true)
                MessageBox.Show(Message);
        }
        private static XNamespace ns = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
    }
}
