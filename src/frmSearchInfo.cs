/*
 * Implements a non-modal find dialog for an UltraGrid whose criteria live in a caller-owned
 * clsSearchInfo. ShowMe stores the grid and the criteria object, lists band 0's visible columns,
 * and loads the controls from the criteria. Each "Buscar siguiente" click writes the controls back
 * into that same object. It then walks the top-level rows in a circle from the active row and
 * activates the first matching cell. When the user closes the window it is only hidden, so ShowMe
 * must run before any search and can run again on the same instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace UtilNET
{
    /// <summary>
    /// Búsqueda no modal en una rejilla: cada "Buscar siguiente" activa la siguiente fila (banda 0) con
    /// el texto, en la columna elegida o en cualquiera visible; los criterios quedan en clsSearchInfo
    /// </summary>
    public class frmSearchInfo : Form
    {
        private readonly TextBox txtBuscar = new TextBox { Name = "txtBuscar", Location = new Point(100, 10), Width = 290 };
        private readonly ComboBox cboBuscarEn = new ComboBox { Name = "cboBuscarEn", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 38), Width = 290 };
        private readonly ComboBox cboCoincidir = new ComboBox { Name = "cboCoincidir", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(100, 66), Width = 290 };
        private readonly RadioButton optArriba = new RadioButton { Name = "optArriba", Location = new Point(100, 94), AutoSize = true };
        private readonly RadioButton optAbajo = new RadioButton { Name = "optAbajo", Location = new Point(210, 94), AutoSize = true };
        private readonly CheckBox chkMayusculas = new CheckBox { Name = "chkMayusculas", Location = new Point(100, 120), AutoSize = true };
        /// <summary>
        /// Set only by ShowMe. m_info is the caller's object, so every search leaves the latest
        /// criteria there for the next ShowMe.
        /// </summary>
        private UltraGrid m_grid;
        private clsSearchInfo m_info;

        public frmSearchInfo()
        {
            Text = Util.LS("Buscar");
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(400, 184);
            optArriba.Text = Util.LS("Arriba");
            optAbajo.Text = Util.LS("Abajo");
            chkMayusculas.Text = Util.LS("Coincidir mayúsculas y minúsculas");
            cboCoincidir.Items.AddRange(new object[] { Util.LS("Cualquier parte del campo"), Util.LS("Todo el campo"), Util.LS("Comienzo del campo") });
            Button buscar = new Button { Name = "btnBuscar", Text = Util.LS("Buscar siguiente"), Location = new Point(204, 150), Width = 105 };
            Button cerrar = new Button { Text = Util.LS("Cerrar"), Location = new Point(315, 150) };
            buscar.Click += (s, e) =>
            {
                // searchString has just been copied from the text box by BuscarSiguiente, so the
                // message names the text actually searched, even when the grid is empty or the
                // text is blank.
                if (!BuscarSiguiente()) MessageBox.Show(this, Util.LS("No se ha encontrado") + " \"" + m_info.searchString + "\"", Text);
            };
            cerrar.Click += (s, e) => Hide();
            Controls.AddRange(new Control[] { new Label { Text = Util.LS("Buscar"), Location = new Point(10, 13), AutoSize = true }, txtBuscar,
                new Label { Text = Util.LS("Buscar en"), Location = new Point(10, 41), AutoSize = true }, cboBuscarEn,
                new Label { Text = Util.LS("Coincidir"), Location = new Point(10, 69), AutoSize = true }, cboCoincidir,
                new Label { Text = Util.LS("Dirección"), Location = new Point(10, 96), AutoSize = true }, optArriba, optAbajo, chkMayusculas, buscar, cerrar });
            // Enter runs a search and Escape hides the form through the close button.
            AcceptButton = buscar;
            CancelButton = cerrar;
        }

        /// <summary>Se oculta en vez de cerrarse, para seguir la búsqueda donde quedó</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Only user-initiated closes are turned into a hide; other close reasons, such as
                // application exit, still close the form.
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        /// <summary>Muestra el diálogo sobre grid con los criterios de info; column, si la hay, es donde buscar</summary>
        public void ShowMe(UltraGrid grid, clsSearchInfo info, UltraGridColumn column)
        {
            m_grid = grid;
            m_info = info;
            // An explicit column takes precedence over the remembered key. If no visible column
            // key matches, case-insensitively, the selection stays on item 0, "all columns".
            string key = column != null ? column.Key : info.lookInKey;
            cboBuscarEn.Items.Clear();
            cboBuscarEn.Items.Add(Util.LS("Todas las columnas"));
            cboBuscarEn.SelectedIndex = 0;
            if (grid.DisplayLayout.Bands.Count > 0)
            {
                foreach (UltraGridColumn c in grid.DisplayLayout.Bands[0].Columns)
                {
                    if (c.Hidden) continue;
                    // Wrapping the column makes the combo show its header caption. Item 0 is a
                    // plain string, which BuscarSiguiente's "as Columna" turns into null, meaning
                    // all columns.
                    cboBuscarEn.Items.Add(new Columna(c));
                    if (string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)) cboBuscarEn.SelectedIndex = cboBuscarEn.Items.Count - 1;
                }
            }
            txtBuscar.Text = info.searchString;
            // This relies on the item order added in the constructor matching the
            // SearchContentEnum values: 0 any part, 1 whole field, 2 start of field.
            cboCoincidir.SelectedIndex = (int)info.searchContent;
            optArriba.Checked = info.searchDirection == SearchDirectionEnum.Up;
            optAbajo.Checked = !optArriba.Checked;
            chkMayusculas.Checked = info.matchCase;
            Show();
            Activate();
            txtBuscar.SelectAll();
            txtBuscar.Focus();
        }

        private sealed class Columna
        {
            public readonly UltraGridColumn Col;
            public Columna(UltraGridColumn c) { Col = c; }
            public override string ToString() { return Col.Header.Caption; }
        }

        /// <summary>Activa la siguiente fila que coincide, dando la vuelta al llegar al final; false si no hay ninguna</summary>
        private bool BuscarSiguiente()
        {
            Columna sel = cboBuscarEn.SelectedItem as Columna;
            m_info.searchString = txtBuscar.Text;
            m_info.lookIn = sel == null ? "" : sel.ToString();
            m_info.lookInKey = sel == null ? "" : sel.Col.Key;
            // If nothing is selected, SelectedIndex is -1 and would not be a valid index, so it
            // falls back to 0.
            m_info.searchContent = (SearchContentEnum)Math.Max(0, cboCoincidir.SelectedIndex);
            m_info.searchDirection = optArriba.Checked ? SearchDirectionEnum.Up : SearchDirectionEnum.Down;
            m_info.matchCase = chkMayusculas.Checked;
            int n = m_grid.Rows.Count;
            if (n == 0 || m_info.searchString.Length == 0) return false;
            int paso = m_info.searchDirection == SearchDirectionEnum.Up ? -1 : 1;
            UltraGridRow activa = m_grid.ActiveRow;
            // Without an active band-0 row, the start is a virtual position just outside the list.
            // Going down it is -1, so the first step lands on row 0; going up it is n, so the
            // first step lands on row n-1.
            int inicio = activa != null && activa.Band.Index == 0 ? activa.Index : (paso > 0 ? -1 : n);
            for (int k = 1; k <= n; k++)
            {
                // The double modulo keeps negative positions in range. For example, n=5, inicio=0,
                // paso=-1, k=1 gives ((-1%5)+5)%5 = 4, the last row. Because k runs from 1 to n,
                // the active row itself is tested last.
                UltraGridRow row = m_grid.Rows[((inicio + k * paso) % n + n) % n];
                foreach (UltraGridColumn c in row.Band.Columns)
                {
                    // With a chosen column, only that cell is tested; otherwise every non-hidden
                    // column is tested in column order. Only the row advances between clicks, so a
                    // second match in the same row is never reached.
                    if ((sel != null ? c != sel.Col : c.Hidden) || !Coincide(row.Cells[c].Text)) continue;
                    row.Activate();
                    row.Cells[c].Activate();
                    m_grid.ActiveRowScrollRegion.ScrollRowIntoView(row);
                    return true;
                }
            }
            return false;
        }

        private bool Coincide(string texto)
        {
            StringComparison cmp = m_info.matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            switch (m_info.searchContent)
            {
                case SearchContentEnum.WholeField:
                    // Only the cell text is trimmed, so a search string with surrounding spaces
                    // never matches a whole field.
                    return string.Equals(texto.Trim(), m_info.searchString, cmp);
                case SearchContentEnum.StartOfField:
                    return texto.StartsWith(m_info.searchString, cmp);
                default:
                    // Any part of the field is the default for every value other than the two
                    // cases above.
                    return texto.IndexOf(m_info.searchString, cmp) >= 0;
            }
        }
    }
}
