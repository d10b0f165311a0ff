/*
 * Modal picker that returns a database name in BaseResult. On Load, outside SQL Server mode it
 * shows a file dialog instead and sets DialogResult itself, so the form closes before the list
 * appears. In server mode it fills the list with the server's databases, optionally filtered. OK
 * or a double-click then copies the selected item into BaseResult as the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>
    /// Elección de una base de datos del servidor (modo SQL Server) o de un archivo local
    /// </summary>
    public class OpenArchSQ : Form
    {
        public enum TYPE
        {
            OPEN_CM
        }

        public bool IsFiltr;
        public bool IsArchEjemplo;
        /// <summary>
        /// Stays "" unless the dialog ends with OK and a chosen database or file.
        /// </summary>
        public string BaseResult = "";

        private readonly ListBox ListaBases = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public OpenArchSQ(int Tipo, string BaseActual, bool Filtrar, string Filtro)
        {
            IsFiltr = Filtrar;
            Text = Util.LS("Abrir archivo");
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(360, 300);
            Panel botones = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            Button ok = new Button { Text = Util.LS("Aceptar"), DialogResult = DialogResult.OK, Location = new Point(194, 6) };
            Button cancel = new Button { Text = Util.LS("Cancelar"), DialogResult = DialogResult.Cancel, Location = new Point(275, 6) };
            botones.Controls.Add(ok);
            botones.Controls.Add(cancel);
            Controls.Add(ListaBases);
            Controls.Add(botones);
            AcceptButton = ok;
            CancelButton = cancel;
            ListaBases.DoubleClick += (s, e) => { if (ListaBases.SelectedItem != null) { DialogResult = DialogResult.OK; } };
            // In the file-dialog path the list is empty, so this leaves the name set on Load
            // untouched.
            FormClosing += (s, e) => { if (DialogResult == DialogResult.OK && ListaBases.SelectedItem != null) BaseResult = ListaBases.SelectedItem.ToString(); };
            Load += (s, e) =>
            {
                if (!Util.IsSqlServer(true))
                {
                    // Archivo local: se elige con el diálogo de archivos
                    using (OpenFileDialog dlg = new OpenFileDialog { Filter = "GEST (*.g13)|*.g13|" + Util.LS("Todos") + " (*.*)|*.*", FileName = BaseActual })
                    {
                        // Setting DialogResult during Load closes the modal form right after
                        // loading.
                        DialogResult = dlg.ShowDialog() == DialogResult.OK ? DialogResult.OK : DialogResult.Cancel;
                        // Only a ".g13" extension is stripped, in any letter case: "emp.G13"
                        // becomes "emp", while "emp.txt" is kept whole.
                        if (DialogResult == DialogResult.OK) BaseResult = dlg.FileName.EndsWith(".g13", StringComparison.OrdinalIgnoreCase) ? dlg.FileName.Substring(0, dlg.FileName.Length - 4) : dlg.FileName;
                    }
                    return;
                }
                string[] bases = dbUtil.basesDeDatosSQL(Util.GetServer(), Util.dbSrc.SSPI, Util.dbSrc.Usuario, Util.dbSrc.Contraseña, Util.dbSrc.SQL ? 2014 : 2000);
                // A null result from the server lookup gives an empty list.
                foreach (string b in bases ?? new string[0])
                {
                    // Case-insensitive substring match; null names are skipped, and an empty
                    // filter or IsFiltr false keeps every name.
                    if (b == null || (IsFiltr && Filtro.Length > 0 && b.IndexOf(Filtro, StringComparison.OrdinalIgnoreCase) < 0)) continue;
                    ListaBases.Items.Add(b);
                }
                // Preselects the current database only on an exact, case-sensitive match.
                ListaBases.SelectedItem = ListaBases.Items.Contains(BaseActual) ? BaseActual : null;
            };
        }
    }
}
