/*
 * Shows a dialog that collects nine text fields for a new company. It builds the label-and-box
 * pairs in a loop from the label list. Box texts are copied into the public Str fields only on OK;
 * otherwise those fields stay "".
 */
using System.Drawing;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>
    /// Datos de una nueva empresa del Centro on-line
    /// </summary>
    public class DlgEmpCentro : Form
    {
        public string StrNombre = "";
        public string StrLogin = "";
        public string StrPWD = "";
        public string StrNIF = "";
        public string StrEmail = "";
        public string StrTelefono = "";
        public string StrDireccion = "";
        public string StrGrupo = "";
        public string StrCodCliente = "";

        /// <summary>
        /// Boxes are stored in the order of rotulos, and the closing handler depends on that order
        /// through fixed indexes 0–8.
        /// </summary>
        private readonly TextBox[] Edit;

        public DlgEmpCentro()
        {
            string[] rotulos = { "Nombre", "Login", "Contraseña", "NIF", "Email", "Teléfono", "Dirección", "Grupo", "Código cliente" };
            Text = Util.LS("Nueva empresa");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            // Rows are 28 pixels apart, so nine rows give a height of 292.
            ClientSize = new Size(380, 40 + 28 * rotulos.Length);
            Edit = new TextBox[rotulos.Length];
            for (int n = 0; n < rotulos.Length; n++)
            {
                Controls.Add(new Label { Text = Util.LS(rotulos[n]), Location = new Point(10, 13 + 28 * n), AutoSize = true });
                Edit[n] = new TextBox { Location = new Point(120, 10 + 28 * n), Width = 250 };
                Controls.Add(Edit[n]);
            }
            // Index 2 is the "Contraseña" row, so only that box masks its text.
            Edit[2].UseSystemPasswordChar = true;
            Button ok = new Button { Text = Util.LS("Aceptar"), DialogResult = DialogResult.OK, Location = new Point(214, 12 + 28 * rotulos.Length) };
            Button cancel = new Button { Text = Util.LS("Cancelar"), DialogResult = DialogResult.Cancel, Location = new Point(295, 12 + 28 * rotulos.Length) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            FormClosing += (s, e) =>
            {
                // Cancel, Esc or the close box leave every field as "".
                if (DialogResult != DialogResult.OK) return;
                StrNombre = Edit[0].Text;
                StrLogin = Edit[1].Text;
                StrPWD = Edit[2].Text;
                StrNIF = Edit[3].Text;
                StrEmail = Edit[4].Text;
                StrTelefono = Edit[5].Text;
                StrDireccion = Edit[6].Text;
                StrGrupo = Edit[7].Text;
                StrCodCliente = Edit[8].Text;
            };
        }
    }
}
