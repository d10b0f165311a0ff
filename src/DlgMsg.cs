using System.Drawing;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>
    /// Ventana de aviso sin botones ("Cargando...") mientras dura una operación larga
    /// </summary>
    public class DlgMsg : Form
    {
        public DlgMsg(string mensaje)
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(320, 70);
            Controls.Add(new Label { Text = mensaje, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
