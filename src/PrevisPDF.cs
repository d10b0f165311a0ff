using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>
    /// Vista previa de un PDF en el navegador incrustado (que usa el lector de PDF del sistema)
    /// </summary>
    public class PrevisPDF : Form
    {
        public PrevisPDF(string ArchivoPDF)
        {
            Text = ArchivoPDF;
            ClientSize = new Size(800, 900);
            StartPosition = FormStartPosition.CenterScreen;
            try
            {
                WebBrowser web = new WebBrowser { Dock = DockStyle.Fill };
                Controls.Add(web);
                web.Navigate(new Uri(System.IO.Path.GetFullPath(ArchivoPDF)));
            }
            catch (Exception)
            {
                // Sin navegador incrustado se abre con el programa asociado a los PDF
                LinkLabel link = new LinkLabel { Text = ArchivoPDF, Dock = DockStyle.Top };
                link.LinkClicked += (s, e) => Process.Start(ArchivoPDF);
                Controls.Add(link);
            }
        }
    }
}
