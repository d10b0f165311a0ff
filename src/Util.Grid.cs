/*
 * Gathers the static helpers the host calls on grids, trees, toolbars and charts. Grid helpers
 * reach a column by band plus key or index through Col. They read cells through Valor, which turns
 * a missing cell or DBNull into null, so each GetValueCelda falls back to its default. Filters are
 * RowFilter strings set on the DataView behind the grid, built from values quoted by Literal.
 * SavePantFiltros and LoadPantFiltros keep a screen's filter in FiltrosPant and its column widths
 * through Cfg, while the CFG pair moves that filter between FiltrosPant and Cfg. Several methods
 * only forward to CM.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.DocumentExport;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

namespace UtilNET
{
    /// <summary>
    /// Utilidades de rejillas, árboles, barras de herramientas y gráficos
    /// </summary>
    public static partial class Util
    {
        /// <summary>Nodo encontrado por la última búsqueda de FindNodePorTag</summary>
        public static UltraTreeNode nodesel;

        /// <summary>Filtros de cada pantalla cargados o guardados en la configuración</summary>
        private static readonly Dictionary<string, string> FiltrosPant = new Dictionary<string, string>();

        #region Aspecto de la rejilla

        /// <summary>
        /// selectType drives both row and cell selection, while column selection is always off.
        /// iconHead puts filter icons in the headers; otherwise a filter row is shown.
        /// </summary>
        public static void InitializeGrid(InitializeLayoutEventArgs e, bool summaryFooter, Infragistics.Win.UltraWinGrid.SelectType selectType, bool filter, bool appearance, bool iconHead)
        {
            UltraGridOverride o = e.Layout.Override;
            o.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            o.SelectTypeRow = selectType;
            o.SelectTypeCell = selectType;
            o.AllowRowFiltering = filter ? DefaultableBoolean.True : DefaultableBoolean.False;
            o.FilterUIType = iconHead ? FilterUIType.HeaderIcons : FilterUIType.FilterRow;
            o.SummaryDisplayArea = summaryFooter ? SummaryDisplayAreas.BottomFixed : SummaryDisplayAreas.None;
            o.HeaderAppearance.TextHAlign = HAlign.Center;
            e.Layout.ColumnChooserEnabled = DefaultableBoolean.True;
            if (appearance) InitializeAppearance(e.Layout.Grid as UltraGrid);
        }

        public static void InitializeAppearance(UltraGrid Grid)
        {
            CM.InitializeAppearance(Grid);
        }

        /// <summary>Aspecto guardado en la configuración y cabeceras centradas</summary>
        public static void SetAppearanceGrid(UltraGrid Grid)
        {
            CM.InitializeAppearance(Grid);
            Grid.DisplayLayout.Override.HeaderAppearance.TextHAlign = HAlign.Center;
        }

        /// <summary>Formato de las columnas según su tipo de datos (banda -1: todas)</summary>
        public static void SetColumnFormat(UltraGrid Grid, int band)
        {
            // A negative band formats every band; any other value formats only the band with that
            // index.
            foreach (UltraGridBand b in Grid.DisplayLayout.Bands)
            {
                if (band >= 0 && b.Index != band) continue;
                foreach (UltraGridColumn col in b.Columns)
                {
                    col.Header.Appearance.TextHAlign = HAlign.Center;
                    // Only date, bool and floating-point columns get a style, and integers and
                    // text keep the defaults. Floating values always show two decimals, so 1234.5
                    // shows as 1,234.50 where the culture groups with commas.
                    if (col.DataType == typeof(DateTime))
                        col.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Date;
                    else if (col.DataType == typeof(bool))
                        col.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
                    else if (col.DataType == typeof(double) || col.DataType == typeof(decimal) || col.DataType == typeof(float))
                    {
                        col.CellAppearance.TextHAlign = HAlign.Right;
                        col.Format = "#,##0.00";
                    }
                }
            }
        }

        public static void SetColumnFormatGrid(UltraGrid Grid, int band)
        {
            SetColumnFormat(Grid, band);
        }

        public static void SetColumnName(UltraGrid Grid)
        {
            CM.SetColumnName(Grid);
        }

        /// <summary>Rótulos de las columnas de la tabla</summary>
        public static void SetColumnName(DataTable dt)
        {
            if (dt == null) return;
            foreach (DataColumn c in dt.Columns)
            {
                c.Caption = CM.GetColumnNameList(c.ColumnName);
            }
        }

        /// <summary>Columna selectora de fila: estrecha, sin rótulo y no editable</summary>
        public static void SetColumnLabel(UltraGrid Grid, string Key)
        {
            // Only band 0 is searched for the key. A disabled cell can be neither focused nor
            // edited.
            UltraGridColumn col = Grid.DisplayLayout.Bands[0].Columns[Key];
            col.Header.Caption = "";
            col.Width = 18;
            col.CellActivation = Activation.Disabled;
            col.CellAppearance.BackColor = SystemColors.Control;
        }

        private static UltraGridColumn Col(UltraGrid Grid, int band, int col)
        {
            return Grid.DisplayLayout.Bands[band].Columns[col];
        }

        private static UltraGridColumn Col(UltraGrid Grid, int band, string key)
        {
            return Grid.DisplayLayout.Bands[band].Columns[key];
        }

        public static void SetColWidth(UltraGrid Grid, int band, string key, int ancho)
        {
            Col(Grid, band, key).Width = ancho;
        }

        public static void SetColWidth(UltraGrid Grid, int band, int col, int ancho)
        {
            Col(Grid, band, col).Width = ancho;
        }

        /// <summary>Formato numérico con n decimales; sufijo "%" muestra el valor tal cual seguido de %</summary>
        public static void SetFormatCol(UltraGrid Grid, int band, int col, string sufijo, int decimales)
        {
            UltraGridColumn c = Col(Grid, band, col);
            // With decimales 2 and sufijo "%", the format is #,##0.00 \%, where the escaped %
            // prints a literal percent instead of multiplying by 100. Decimales 0 drops the
            // decimal point, and any other sufijo is appended as given.
            c.Format = "#,##0" + (decimales > 0 ? "." + new string('0', decimales) : "") + (sufijo == "%" ? " \\%" : sufijo);
            c.CellAppearance.TextHAlign = HAlign.Right;
        }

        /// <summary>Formato numérico del programa anfitrión al estilo printf (%.2f, %.1f%%)</summary>
        public static void SetFormatColNum(UltraGrid Grid, int band, int col, string formato)
        {
            // Only the digits after the first dot count: %.2f gives 2 decimals, %.1f%% gives 1
            // decimal plus the % suffix, and %d, which has no dot, gives 0.
            Match m = Regex.Match(formato, @"\.(\d+)");
            int decimales = m.Success ? int.Parse(m.Groups[1].Value) : 0;
            SetFormatCol(Grid, band, col, formato.Contains("%%") ? "%" : "", decimales);
        }

        /// <summary>Lista de valores (separados por |) o botón ("...") de la columna</summary>
        public static void SetListCol(UltraGrid Grid, int band, int col, string lista, Image img, bool noCombo)
        {
            // An empty or null list leaves the column as it is.
            if (string.IsNullOrEmpty(lista)) return;
            UltraGridColumn c = Col(Grid, band, col);
            // "..." turns the column into an edit button showing img, whatever noCombo says.
            if (lista == "...")
            {
                c.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;
                c.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
                c.CellButtonAppearance.Image = img;
                return;
            }
            // With noCombo the values are not offered at all. Otherwise "A|B|C" becomes a
            // drop-down with three items in that order.
            if (noCombo) return;
            ValueList vl = new ValueList();
            foreach (string v in lista.Split('|')) vl.ValueListItems.Add(v);
            c.ValueList = vl;
            c.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDown;
        }

        public static void HiddenCol(UltraGrid Grid, int band, string key, bool oculta)
        {
            Col(Grid, band, key).Hidden = oculta;
        }

        public static void HiddenCol(UltraGrid Grid, int band, int col, bool oculta)
        {
            Col(Grid, band, col).Hidden = oculta;
        }

        /// <summary>La columna no se muestra, ni se elige, exporta o imprime</summary>
        public static void ExcluyeCol(UltraGrid Grid, int band, string key)
        {
            Col(Grid, band, key).Hidden = true;
        }

        public static bool ExisteCol(UltraGrid Grid, int band, string key)
        {
            // The checks run in order, so a null grid or a band past the count returns false
            // before any columns are touched.
            return Grid != null && band < Grid.DisplayLayout.Bands.Count && Grid.DisplayLayout.Bands[band].Columns.Exists(key);
        }

        public static void EnableColGrid(UltraGrid Grid, int band, string key, bool activa)
        {
            UltraGridColumn c = Col(Grid, band, key);
            c.CellActivation = activa ? Activation.AllowEdit : Activation.NoEdit;
            c.CellAppearance.BackColor = activa ? Color.Empty : SystemColors.Control;
        }

        public static void EnableColGrid(UltraGrid Grid, int band, int col, bool activa, int colorFondo)
        {
            UltraGridColumn c = Col(Grid, band, col);
            c.CellActivation = activa ? Activation.AllowEdit : Activation.NoEdit;
            // colorFondo is a Win32 colour value, and 0 or less falls back to the system control
            // colour for a locked column.
            c.CellAppearance.BackColor = activa ? Color.Empty : (colorFondo > 0 ? ConvertFromWin32Color(colorFondo) : SystemColors.Control);
        }

        public static void LockedCol(UltraGrid Grid, int band, int col, bool bloqueada)
        {
            // This only locks, so false leaves the column's activation untouched. ActivateOnly
            // lets the cell take focus but not edits.
            if (bloqueada) Col(Grid, band, col).CellActivation = Activation.ActivateOnly;
        }

        public static void EnableCellGrid(UltraGridRow row, string key, bool activa)
        {
            row.Cells[key].Activation = activa ? Activation.AllowEdit : Activation.NoEdit;
        }

        public static void AutoResizeCols(UltraGrid Grid)
        {
            foreach (UltraGridColumn c in Grid.DisplayLayout.Bands[0].Columns)
            {
                // The width is the widest of the header text (or the key, when the caption is
                // null) and the text of each top-level row, measured in the grid font.
                int ancho = TextRenderer.MeasureText(c.Header.Caption ?? c.Key, Grid.Font).Width;
                foreach (UltraGridRow r in Grid.Rows)
                {
                    ancho = Math.Max(ancho, TextRenderer.MeasureText(r.Cells[c.Key].Text, Grid.Font).Width);
                }
                // 12 pixels of padding are added and the result is capped at 400, so a text 500
                // pixels wide gives 400.
                c.Width = Math.Min(ancho + 12, 400);
            }
        }

        public static void LiberaGrid(UltraGrid Grid)
        {
            if (Grid == null) return;
            // The data source is dropped before disposal, so the grid no longer holds the table.
            Grid.DataSource = null;
            Grid.Dispose();
        }

        /// <summary>Al cerrar un formulario libera su rejilla y su lista de imágenes</summary>
        public static void LiberaForm(UltraGrid Grid, ImageList il, Form f)
        {
            LiberaGrid(Grid);
            if (il != null)
            {
                il.Images.Clear();
                il.Dispose();
            }
        }

        #endregion

        #region Filas y celdas

        public static int GetRowSel(UltraGrid Grid)
        {
            return CM.GetRowSel(Grid);
        }

        public static int GetRowSel(UltraGrid Grid, int band)
        {
            return CM.GetRowSel(Grid, band);
        }

        public static int GetColSel(UltraGrid Grid)
        {
            return CM.GetColSel(Grid);
        }

        public static int GetBandSel(UltraGrid Grid)
        {
            // With no active row, the result is band 0.
            return Grid.ActiveRow == null ? 0 : Grid.ActiveRow.Band.Index;
        }

        /// <summary>Fila padre de la fila activa más uno (0 en la banda 0)</summary>
        public static int GetParentRowSel(UltraGrid Grid)
        {
            // A child row under top-level row 3 returns 4.
            UltraGridRow p = Grid.ActiveRow?.ParentRow;
            return p == null ? 0 : p.Index + 1;
        }

        public static int GetTopVisibleRow(UltraGrid Grid)
        {
            // Returns the index of the first row drawn in the active scroll region, or 0 when the
            // region shows none.
            UltraGridRow r = Grid.ActiveRowScrollRegion.FirstRow;
            return r == null ? 0 : r.Index;
        }

        /// <summary>Fila n de la banda (en la banda 1, la del padre indicado); null si no existe</summary>
        public static UltraGridRow GetRowGrid(UltraGrid Grid, int row, int band, int parentRow)
        {
            RowsCollection rows = Grid.Rows;
            // Any band above 0 is read as the first child band of top-level row parentRow, so
            // deeper bands are never reached.
            if (band > 0)
            {
                if (parentRow < 0 || parentRow >= rows.Count) return null;
                UltraGridRow padre = rows[parentRow];
                if (padre.ChildBands.Count == 0) return null;
                rows = padre.ChildBands[0].Rows;
            }
            return row >= 0 && row < rows.Count ? rows[row] : null;
        }

        public static void SelectFirstRowVisible(UltraGrid Grid)
        {
            // Rows hidden by a filter and group-by rows are skipped, and an empty result leaves
            // the selection unchanged.
            UltraGridRow[] rows = Grid.Rows.GetFilteredInNonGroupByRows();
            if (rows.Length == 0) return;
            rows[0].Activate();
            rows[0].Selected = true;
        }

        public static void SelectRowGrid(UltraGrid Grid, int row)
        {
            // An out-of-range index does nothing; otherwise the row is made active, selected and
            // scrolled into view.
            if (row < 0 || row >= Grid.Rows.Count) return;
            UltraGridRow r = Grid.Rows[row];
            r.Activate();
            r.Selected = true;
            Grid.ActiveRowScrollRegion.ScrollRowIntoView(r);
        }

        public static int ExisteEnTable(UltraGrid Grid, string key, int valor)
        {
            for (int n = 0; n < Grid.Rows.Count; n++)
            {
                // Only top-level rows are searched. An empty cell reads as int.MinValue, so it
                // matches only when valor is int.MinValue.
                if (GetValueCelda(Grid.Rows[n], key, int.MinValue) == valor) return n;
            }
            return -1;
        }

        /// <summary>Añade una fila vacía al final; devuelve su índice o -1</summary>
        public static int AddRowGrid_final(UltraGrid Grid)
        {
            try
            {
                // Any exception from AddNew is shown and turned into -1.
                UltraGridRow r = Grid.DisplayLayout.Bands[0].AddNew();
                return r == null ? -1 : r.Index;
            }
            catch (Exception ex)
            {
                MessageError(ex, false);
                return -1;
            }
        }

        public static void DeleteRowGrid(UltraGrid Grid, bool preguntar)
        {
            // Without an active row, nothing is deleted.
            Grid.ActiveRow?.Delete(preguntar);
        }

        public static bool IsFilaVacia(UltraGridRow row)
        {
            foreach (UltraGridCell c in row.Cells)
            {
                // A cell counts as empty when it is null, DBNull or whitespace only, and a single
                // non-blank cell makes the row not empty.
                if (c.Value != null && c.Value != DBNull.Value && c.Value.ToString().Trim().Length > 0) return false;
            }
            return true;
        }

        public static bool IsFilaVacia(UltraGrid Grid, int row)
        {
            return IsFilaVacia(Grid.Rows[row]);
        }

        private static object Valor(UltraGridRow row, string key)
        {
            // A null row or an unknown key gives null, just like an empty cell, so callers cannot
            // tell these cases apart.
            if (row == null || !row.Cells.Exists(key)) return null;
            object v = row.Cells[key].Value;
            return v == DBNull.Value ? null : v;
        }

        private static object Valor(UltraGridRow row, int col)
        {
            // An out-of-range index is treated like a missing cell.
            if (row == null || col < 0 || col >= row.Cells.Count) return null;
            object v = row.Cells[col].Value;
            return v == DBNull.Value ? null : v;
        }

        public static string GetValueCelda(UltraGridRow row, string key, string valorDefecto)
        {
            object v = Valor(row, key);
            return v == null ? valorDefecto : v.ToString();
        }

        public static int GetValueCelda(UltraGridRow row, string key, int valorDefecto)
        {
            object v = Valor(row, key);
            // A non-null value goes to ToInt32 as the raw cell object.
            return v == null ? valorDefecto : ToInt32(v);
        }

        public static bool GetValueCelda(UltraGridRow row, string key, bool valorDefecto)
        {
            object v = Valor(row, key);
            // A bool cell is returned as it is; any other value is converted from its text by
            // ToBoolean.
            return v == null ? valorDefecto : (v is bool b ? b : ToBoolean(v.ToString()));
        }

        public static double GetValueCelda(UltraGridRow row, string key, double valorDefecto)
        {
            object v = Valor(row, key);
            return v == null ? valorDefecto : ToDouble0bject(v);
        }

        public static double GetValueCelda(UltraGridRow row, int col, double valorDefecto)
        {
            object v = Valor(row, col);
            return v == null ? valorDefecto : ToDouble0bject(v);
        }

        public static void SetValueCelda(UltraGridRow row, string key, string valor)
        {
            row.Cells[key].Value = valor;
        }

        public static void SetValueCelda(UltraGridRow row, string key, int valor)
        {
            row.Cells[key].Value = valor;
        }

        public static void SetValueCelda(UltraGridRow row, string key, bool valor)
        {
            row.Cells[key].Value = valor;
        }

        public static void SetValueCelda(UltraGridRow row, int col, string valor)
        {
            row.Cells[col].Value = valor;
        }

        /// <summary>Valor numérico; un cero se deja vacío salvo con draw_ceros</summary>
        public static void SetValueCelda(UltraGridRow row, int col, double valor, bool draw_ceros)
        {
            // When ISCERO judges the value to be zero and draw_ceros is off, the cell gets DBNull
            // and shows blank.
            row.Cells[col].Value = (!draw_ceros && ISCERO(valor)) ? (object)DBNull.Value : valor;
        }

        public static bool SelectFileGrid(CellEventArgs e, OpenFileDialog dlgOpenFile, string Filter)
        {
            return CM.SelectFileGrid(e, dlgOpenFile, Filter);
        }

        public static int ExportarGridExcel(UltraGrid Grid, UltraGridExcelExporter GridExcel, SaveFileDialog saveFileDialog, UltraGridDocumentExporter GridDocumentExporter, string Titulo)
        {
            string archivo = "";
            // archivo receives the file name back from CM and is discarded here.
            return CM.ExportarGridExcel(Grid, GridExcel, saveFileDialog, GridDocumentExporter, Titulo, null, false, ref archivo);
        }

        #endregion

        #region Filtros

        /// <summary>Vista de datos de la banda 0, donde se aplican los filtros</summary>
        private static DataView Vista(UltraGrid Grid)
        {
            object ds = Grid.DataSource;
            // A DataView is used as it is, a DataTable gives its DefaultView and a DataSet gives
            // the DefaultView of its first table. Any other source gives null, and filtering then
            // does nothing.
            return ds as DataView ?? (ds as DataTable)?.DefaultView ?? ((ds as DataSet)?.Tables.Count > 0 ? ((DataSet)ds).Tables[0].DefaultView : null);
        }

        private static string Literal(object v)
        {
            if (v == null || v == DBNull.Value) return null;
            // Dates are written between # in month/day/year form with the invariant culture, the
            // form RowFilter expressions read.
            if (v is DateTime d) return d.ToString("#MM/dd/yyyy HH:mm:ss#", CultureInfo.InvariantCulture);
            if (v is bool b) return b ? "true" : "false";
            // Numbers use the invariant culture so a decimal comma never breaks the expression.
            // Strings and chars fall through to quoting, with inner quotes doubled, so a'b becomes
            // 'a''b'.
            if (v is IConvertible && !(v is string) && !(v is char)) return Convert.ToString(v, CultureInfo.InvariantCulture);
            return "'" + v.ToString().Replace("'", "''") + "'";
        }

        private static void Filtrar(UltraGrid Grid, string filtro)
        {
            DataView dv = Vista(Grid);
            // A null filter clears the view, the same as an empty one.
            if (dv != null) dv.RowFilter = filtro ?? "";
        }

        public static void AllowRowFiltering(UltraGrid Grid, bool permitir)
        {
            Grid.DisplayLayout.Override.AllowRowFiltering = permitir ? DefaultableBoolean.True : DefaultableBoolean.False;
            // Turning filtering off also clears the view's filter, so no rows stay hidden.
            if (!permitir) Filtrar(Grid, "");
        }

        /// <summary>Filtra las filas con el valor de la celda activa en la columna</summary>
        public static void FiltrarPorValor(UltraGrid Grid, int col)
        {
            if (Grid.ActiveRow == null || col < 0) return;
            UltraGridCell c = Grid.ActiveRow.Cells[col];
            // A null value is written as IS NULL, because Literal has no literal for it.
            string v = Literal(c.Value);
            Filtrar(Grid, "[" + c.Column.Key + "]" + (v == null ? " IS NULL" : " = " + v));
        }

        /// <summary>Filtra por un intervalo de fechas de la columna (col -1: se elige la columna)</summary>
        public static void FiltrarPorFechas(UltraGrid Grid, int col)
        {
            List<string> cols = new List<string>();
            foreach (UltraGridColumn c in Grid.DisplayLayout.Bands[0].Columns)
            {
                // Only the DateTime columns of band 0 qualify; when col is set, only that column
                // does.
                if (c.DataType == typeof(DateTime) && (col < 0 || c.Index == col)) cols.Add(c.Key);
            }
            // With no date column, no dialog is shown.
            if (cols.Count == 0) return;
            using (Form f = new Form { Text = LS("Filtrar por fechas"), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MaximizeBox = false, MinimizeBox = false, ShowInTaskbar = false, ClientSize = new Size(300, 130) })
            {
                ComboBox columna = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 10), Width = 210 };
                columna.Items.AddRange(cols.ToArray());
                columna.SelectedIndex = 0;
                // The range starts one month back and ends today.
                DateTimePicker desde = new DateTimePicker { Location = new Point(80, 40), Width = 210, Format = DateTimePickerFormat.Short, Value = DateTime.Today.AddMonths(-1) };
                DateTimePicker hasta = new DateTimePicker { Location = new Point(80, 70), Width = 210, Format = DateTimePickerFormat.Short, Value = DateTime.Today };
                Button ok = new Button { Text = LS("Aceptar"), DialogResult = DialogResult.OK, Location = new Point(215, 100) };
                f.Controls.AddRange(new Control[] { new Label { Text = LS("Columna"), Location = new Point(10, 13), AutoSize = true }, columna,
                    new Label { Text = LS("Desde"), Location = new Point(10, 43), AutoSize = true }, desde,
                    new Label { Text = LS("Hasta"), Location = new Point(10, 73), AutoSize = true }, hasta, ok });
                f.AcceptButton = ok;
                if (f.ShowDialog() != DialogResult.OK) return;
                string key = "[" + columna.Text + "]";
                // The upper bound is midnight of the day after hasta, compared with <, so every
                // time on the last day is included.
                Filtrar(Grid, key + " >= " + Literal(desde.Value.Date) + " AND " + key + " < " + Literal(hasta.Value.Date.AddDays(1)));
            }
        }

        public static void SaveFiltrosGRIG(UltraGrid Grid, string tabla)
        {
            // The current RowFilter, or an empty one when the grid has no view, is stored in
            // section FiltrosGRID under the table name.
            Cfg.SetValue("FiltrosGRID", tabla, Vista(Grid)?.RowFilter ?? "");
        }

        /// <summary>Aplica el filtro guardado; sin sus columnas todavía no, lo aplica el RellenarConsulta que las trae</summary>
        public static void LoadFiltrosGRIG(UltraGrid Grid, string tabla)
        {
            try
            {
                Filtrar(Grid, Cfg.GetValue("FiltrosGRID", tabla, ""));
            }
            catch (EvaluateException)
            {
            }
        }

        /// <summary>Guarda el filtro y los anchos de columna de la pantalla</summary>
        public static void SavePantFiltros(UltraGrid Grid, string pantalla)
        {
            // The filter goes only into FiltrosPant; SavePantFiltrosCFG is the method that hands
            // it to Cfg.
            FiltrosPant[pantalla] = Vista(Grid)?.RowFilter ?? "";
            // With no bands there are no widths to save, but the filter has already been kept.
            if (Grid.DisplayLayout.Bands.Count == 0) return;
            List<string> anchos = new List<string>();
            foreach (UltraGridColumn c in Grid.DisplayLayout.Bands[0].Columns)
            {
                anchos.Add(c.Key + "=" + c.Width);
            }
            // Widths are stored as key=width pairs joined by |, for example Col01=80|Col02=120.
            Cfg.SetValue(pantalla, "Anchos", string.Join("|", anchos));
        }

        /// <summary>Aplica lo guardado por SavePantFiltros; false si no hay nada guardado</summary>
        public static bool LoadPantFiltros(UltraGrid Grid, string pantalla)
        {
            string anchos = Cfg.GetValue(pantalla, "Anchos", "");
            // Returns false when no widths are stored, even if a filter for the screen is held in
            // memory.
            if (anchos.Length == 0) return false;
            foreach (string a in anchos.Split('|'))
            {
                string[] p = a.Split('=');
                // Pairs that do not split into exactly two parts, or whose column no longer
                // exists, are skipped.
                if (p.Length == 2 && ExisteCol(Grid, 0, p[0])) SetColWidth(Grid, 0, p[0], ToInt32(p[1]));
            }
            // The filter comes from FiltrosPant, so it is applied only if SavePantFiltros or
            // LoadPantFiltrosCFG has run for this screen.
            if (FiltrosPant.TryGetValue(pantalla, out string filtro)) Filtrar(Grid, filtro);
            return true;
        }

        public static void SavePantFiltrosCFG(string pantalla)
        {
            if (FiltrosPant.TryGetValue(pantalla, out string filtro)) Cfg.SetValue(pantalla, "Filtro", filtro);
        }

        public static void LoadPantFiltrosCFG(string pantalla)
        {
            // A missing entry reads as an empty filter, which clears any earlier filter on the
            // next load.
            FiltrosPant[pantalla] = Cfg.GetValue(pantalla, "Filtro", "");
        }

        #endregion

        #region Barras de herramientas, árbol y gráficos

        public static void SetToolText(UltraToolbarsManager tb, string key, string texto)
        {
            // Empty text or an unknown key leaves the tool unchanged; otherwise the caption and
            // the tooltip change together.
            if (string.IsNullOrEmpty(texto) || !tb.Tools.Exists(key)) return;
            tb.Tools[key].SharedProps.Caption = texto;
            tb.Tools[key].SharedProps.ToolTipText = texto;
        }

        public static void EnableTool(UltraToolbarsManager tb, string key, bool activa)
        {
            tb.Tools[key].SharedProps.Enabled = activa;
        }

        public static bool IsToolChecked(ToolBase tool)
        {
            // Tools other than state buttons always read as unchecked, and ToolChecked ignores
            // them.
            return tool is StateButtonTool st && st.Checked;
        }

        public static void ToolChecked(ToolBase tool, bool marcada)
        {
            if (tool is StateButtonTool st) st.Checked = marcada;
        }

        /// <summary>Busca en el árbol el nodo cuyo Tag es tag; lo deja también en nodesel</summary>
        public static UltraTreeNode FindNodePorTag(TreeNodesCollection nodes, int tag)
        {
            foreach (UltraTreeNode n in nodes)
            {
                // Tags are compared as integers after ToInt32 on their text. The search is
                // depth-first, so a node is checked before its children and the first match in
                // that order wins.
                if (n.Tag != null && ToInt32(n.Tag.ToString()) == tag) return nodesel = n;
                // A match found deeper down has already set nodesel, which is passed back up the
                // recursion.
                if (FindNodePorTag(n.Nodes, tag) != null) return nodesel;
            }
            return null;
        }

        public static void SetAparienciaGrafico(UltraChart Chart, int TipoGraf, bool Agrup, string TitleBottom, string TitleTop, string TitleLeft, string TitleRight, bool Leyenda, int PosLeyendas, bool Sombreado, bool BarrasTrid, bool Valores, bool IsTitleBottom, bool IsTitleTop, bool IsTitleLeft, bool IsTitleRight, bool decimales, int TamLegend, int idioma)
        {
            CM.SetAparienciaGrafico(Chart, TipoGraf, Agrup, TitleBottom, TitleTop, TitleLeft, TitleRight, Leyenda, PosLeyendas, Sombreado, BarrasTrid, Valores, IsTitleBottom, IsTitleTop, IsTitleLeft, IsTitleRight, decimales, TamLegend, idioma);
        }

        /// <summary>Edita el documento de una alerta (fecha, aviso, notas) y lo guarda al aceptar</summary>
        public static void EditarAlerta(cnnGest cnn, int idDocumento)
        {
            try
            {
                // The document is loaded before any window opens, so a failure to read it goes
                // straight to the catch.
                dbGest.Documentos doc = new dbGest.Documentos(cnn, idDocumento);
                using (Form f = new Form { Text = LS("Alerta"), StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false, ClientSize = new Size(420, 360) })
                {
                    Panel botones = new Panel { Dock = DockStyle.Bottom, Height = 36 };
                    Button ok = new Button { Text = LS("Aceptar"), DialogResult = DialogResult.OK, Location = new Point(254, 6) };
                    Button cancel = new Button { Text = LS("Cancelar"), DialogResult = DialogResult.Cancel, Location = new Point(335, 6) };
                    botones.Controls.AddRange(new Control[] { ok, cancel });
                    // The PropertyGrid edits doc directly, so changes stay in memory even when
                    // cancelled; only OK calls Guardar.
                    f.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = doc, ToolbarVisible = false });
                    f.Controls.Add(botones);
                    f.AcceptButton = ok;
                    f.CancelButton = cancel;
                    if (f.ShowDialog() == DialogResult.OK) doc.Guardar();
                }
            }
            catch (Exception ex)
            {
                MessageError(ex, true);
            }
        }

        #endregion

        #region Gestión documental (GestDoc)

        /// <summary>Lista de valores de la columna con los nombres de una tabla de lista (TiposDocumentos, ArbolDoc); con vacio, también una entrada en blanco</summary>
        public static void RellenarValueList(cnnGest cnn, UltraGrid Grid, string Tabla, string Columna, bool vacio, int band)
        {
            try
            {
                // A grid without the column is left alone.
                if (!ExisteCol(Grid, band, Columna)) return;
                ValueList vl = new ValueList();
                // When vacio is set, the blank item comes first.
                if (vacio) vl.ValueListItems.Add("");
                foreach (DataRow r in new GetDataSetLista(cnn, Tabla, false).dr.Rows)
                {
                    // Each name is read with GetValdb, using the table name as the field, and
                    // blank names are skipped.
                    string nombre = GetValdb(r, Tabla, "").Trim();
                    if (nombre.Length > 0) vl.ValueListItems.Add(nombre);
                }
                UltraGridColumn c = Col(Grid, band, Columna);
                c.ValueList = vl;
                // DropDownList limits the cell to the listed names.
                c.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            }
            catch (Exception ex)
            {
                MessageError(ex, false);
            }
        }

        #endregion
    }
}
