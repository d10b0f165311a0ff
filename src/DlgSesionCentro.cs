/*
 * Shows a sign-in dialog with login, password and a base chosen from or typed into a combo. The
 * combo is filled from the table's Nombre column. The three values reach the caller through public
 * fields, which are set only on OK.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>
    /// Inicio de sesión en el Centro on-line: usuario, contraseña y base de la lista de archivos del Centro
    /// </summary>
    public class DlgSesionCentro : Form
    {
        public string StrLogin = "";
        public string StrPWD = "";
        public string StrBase = "";

        private readonly TextBox EditId = new TextBox { Location = new Point(120, 10), Width = 250 };
        private readonly TextBox EditClave = new TextBox { Location = new Point(120, 38), Width = 250, UseSystemPasswordChar = true };
        private readonly ComboBox ComboBase = new ComboBox { Location = new Point(120, 66), Width = 250 };

        public DlgSesionCentro(string Login, string Base, DataTable Archivos)
        {
            Text = Util.LS("Centro on-line");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(380, 130);
            // A null table gives an empty row collection, so the combo gets no items but still
            // accepts typed text.
            foreach (DataRow fila in Archivos?.Rows ?? new DataTable().Rows) ComboBase.Items.Add(dbUtil.GetValdb(fila, "Nombre", ""));
            EditId.Text = Login;
            // Setting the text after the items are loaded means a base name that is not in the
            // list is still shown.
            ComboBase.Text = Base;
            Controls.Add(new Label { Text = Util.LS("Usuario"), Location = new Point(10, 13), AutoSize = true });
            Controls.Add(new Label { Text = Util.LS("Contraseña"), Location = new Point(10, 41), AutoSize = true });
            Controls.Add(new Label { Text = Util.LS("Base"), Location = new Point(10, 69), AutoSize = true });
            Controls.AddRange(new Control[] { EditId, EditClave, ComboBase });
            Button ok = new Button { Text = Util.LS("Aceptar"), DialogResult = DialogResult.OK, Location = new Point(214, 98) };
            Button cancel = new Button { Text = Util.LS("Cancelar"), DialogResult = DialogResult.Cancel, Location = new Point(295, 98) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            FormClosing += (s, e) =>
            {
                // On any close other than OK, the fields keep "".
                if (DialogResult != DialogResult.OK) return;
                StrLogin = EditId.Text;
                StrPWD = EditClave.Text;
                StrBase = ComboBase.Text;
            };
        }
    }
}
