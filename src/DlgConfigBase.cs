/*
 * Shows a dialog that edits the shared Util.dbSrc connection settings in place. Every field is
 * loaded from dbSrc when the dialog is constructed. On OK, the closing handler writes all six
 * values back and calls Util.SaveBaseDatosActual, so accepting both updates the in-memory settings
 * and saves them. Any other way of closing leaves dbSrc untouched.
 */
using System.Drawing;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>
    /// Conexión de la base GEST (Util.dbSrc, sección BaseDatos de la configuración): modo SQL Server o archivo
    /// local, servidor, autenticación, usuario y contraseña
    /// </summary>
    public class DlgConfigBase : Form
    {
        private readonly CheckBox CheckSQLDatabase = new CheckBox { Text = Util.LS("Bases en SQL Server"), Location = new Point(10, 10), AutoSize = true };
        private readonly TextBox EditServidor = new TextBox { Location = new Point(120, 38), Width = 250 };
        private readonly CheckBox CheckSSPI = new CheckBox { Text = Util.LS("Autenticación de Windows"), Location = new Point(120, 66), AutoSize = true };
        private readonly CheckBox CheckSQL = new CheckBox { Text = Util.LS("SQL Server 2005 o posterior"), Location = new Point(120, 90), AutoSize = true };
        private readonly TextBox EditId = new TextBox { Location = new Point(120, 118), Width = 250 };
        private readonly TextBox EditClave = new TextBox { Location = new Point(120, 146), Width = 250, UseSystemPasswordChar = true };

        public DlgConfigBase()
        {
            Text = Util.LS("Configurar base de datos");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(380, 214);
            // The initial values are read from dbSrc here, in the constructor, so the dialog shows
            // the settings as they are when it is created.
            CheckSQLDatabase.Checked = Util.dbSrc.SQLDatabase;
            EditServidor.Text = Util.dbSrc.Servidor;
            CheckSSPI.Checked = Util.dbSrc.SSPI;
            CheckSQL.Checked = Util.dbSrc.SQL;
            EditId.Text = Util.dbSrc.Usuario;
            EditClave.Text = Util.dbSrc.Contraseña;
            Controls.Add(new Label { Text = Util.LS("Servidor"), Location = new Point(10, 41), AutoSize = true });
            Controls.Add(new Label { Text = Util.LS("Usuario"), Location = new Point(10, 121), AutoSize = true });
            Controls.Add(new Label { Text = Util.LS("Contraseña"), Location = new Point(10, 149), AutoSize = true });
            Controls.AddRange(new Control[] { CheckSQLDatabase, EditServidor, CheckSSPI, CheckSQL, EditId, EditClave });
            Button ok = new Button { Text = Util.LS("Aceptar"), DialogResult = DialogResult.OK, Location = new Point(214, 180) };
            Button cancel = new Button { Text = Util.LS("Cancelar"), DialogResult = DialogResult.Cancel, Location = new Point(295, 180) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            FormClosing += (s, e) =>
            {
                if (DialogResult != DialogResult.OK) return;
                // The write-back runs in FormClosing rather than in a button handler, so closing
                // with Enter through AcceptButton takes the same path as clicking OK.
                Util.dbSrc.SQLDatabase = CheckSQLDatabase.Checked;
                Util.dbSrc.Servidor = EditServidor.Text;
                Util.dbSrc.SSPI = CheckSSPI.Checked;
                Util.dbSrc.SQL = CheckSQL.Checked;
                Util.dbSrc.Usuario = EditId.Text;
                Util.dbSrc.Contraseña = EditClave.Text;
                // The save comes after all six assignments, so what is stored is always a complete
                // set of settings.
                Util.SaveBaseDatosActual();
            };
        }
    }
}
