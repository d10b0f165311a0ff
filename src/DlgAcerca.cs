/*
 * Builds a read-only dialog with a logo and five label/value rows placed by row index. It returns
 * nothing but OK.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>
    /// Datos del programa que da el anfitrión (programa, módulo, límites, número de serie, versiones y logo):
    /// solo los muestra
    /// </summary>
    public class DlgAcerca : Form
    {
        public DlgAcerca(string Titulo, string Programa, string Modulo, string Limites, string serialNumber, string appVersion, string appVersionWelvidex, string logo)
        {
            string[] rotulos = { "Programa", "Módulo", "Límites", "Número de serie", "Versión" };
            // Empty version strings are dropped before joining. "2.0" with "" gives "2.0", and
            // both filled give "2.0 / 1.1".
            string[] valores = { Programa, Modulo, Limites, serialNumber, string.Join(" / ", new[] { appVersion, appVersionWelvidex }.Where(v => !string.IsNullOrEmpty(v))) };
            Text = Titulo;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            // The height grows 24 pixels per row, so five rows give 270.
            ClientSize = new Size(420, 150 + 24 * rotulos.Length);
            PictureBox Logo = new PictureBox { Location = new Point(10, 10), Size = new Size(400, 100), SizeMode = PictureBoxSizeMode.Zoom };
            // The image is built from the file's bytes in memory rather than opened by path. A
            // missing file leaves the picture box empty.
            if (File.Exists(logo)) Logo.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(logo)));
            Controls.Add(Logo);
            for (int n = 0; n < rotulos.Length; n++)
            {
                Controls.Add(new Label { Text = Util.LS(rotulos[n]), Location = new Point(10, 120 + 24 * n), AutoSize = true });
                Controls.Add(new Label { Text = valores[n] ?? "", Location = new Point(130, 120 + 24 * n), Width = 280, AutoEllipsis = true });
            }
            Button ok = new Button { Text = Util.LS("Aceptar"), DialogResult = DialogResult.OK, Location = new Point(335, 118 + 24 * rotulos.Length) };
            Controls.Add(ok);
            // Both Enter and Esc close the dialog with OK.
            AcceptButton = CancelButton = ok;
        }
    }
}
