/*
 * Hosts a data grid in a borderless form, fills it from the query and column settings held in
 * dtGRID, and reports almost every grid event to a parent window as a message. RellenarConsulta
 * builds a one- or two-table DataSet, binds it, and then formats it through Util and
 * SetColumnFormat. Before each message, the handlers write the event's band, parent key, row and
 * column into dtGRID's NOTIFY_* fields. They read dtGRID.NOTIFYRESULTS right after the send, so
 * the parent answers by setting it (1 usually cancels) while handling the message. One-shot flags
 * such as IsEventExitMode and IsEventEnterMode stop notifications for actions this code starts
 * itself.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.DocumentExport;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinGrid.WordWriter;
using UltraWinGrid = Infragistics.Win.UltraWinGrid;

namespace UtilNET
{
    public partial class GRIDDocument : Form, IUIElementDrawFilter, IUIElementCreationFilter
    {
        /// <summary>
        /// Designer container for the components created with it; Dispose disposes it together with
        /// those components.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The grid that every method works on. It is assigned only when the constructor runs with
        /// Initialize true; otherwise it stays null until a caller assigns it.
        /// </summary>
        public UltraGrid GridForm;

        /// <summary>
        /// Image 0 becomes the list image in SetColumnFormat and must exist for it. Image 1, when
        /// present, becomes the row-selector image for an active row with changed data.
        /// </summary>
        public ImageList imageListForm;

        /// <summary>
        /// Window handle of the grid, sent as lParam with every notification so the parent can tell
        /// which grid sent it. It stays zero when the constructor skips InitializeComponent.
        /// </summary>
        public nint hWndGrid = IntPtr.Zero;

        /// <summary>
        /// Window that receives all notifications. While it is zero, SendMessageGRID sends nothing
        /// and WndProc forwards nothing.
        /// </summary>
        public nint hWndParent = IntPtr.Zero;

        /// <summary>
        /// Shared state with the parent: query text, column and row settings for band 0 and band 1,
        /// permission flags, and the NOTIFY_* fields the handlers overwrite before each message.
        /// RellenarConsulta returns at once while this is null.
        /// </summary>
        public Util.DTNET dtGRID;

        /// <summary>
        /// Decides whether the constructor and RellenarConsulta show the wait cursor while they
        /// work.
        /// </summary>
        public bool MostrarWaitCursor = true;

        /// <summary>
        /// Set by Grid_AfterCellListCloseUp after it has already sent code 43. The next
        /// Grid_BeforeExitEditMode on a list column clears it and skips its own 43, so the parent
        /// gets one edit-end message, not two.
        /// </summary>
        public bool IsEventCloseUp;

        /// <summary>
        /// Created on first use in BuscarPorConcepto and reused, so the search form keeps its
        /// settings between calls.
        /// </summary>
        private clsSearchInfo m_searchInfo;

        /// <summary>
        /// Created once in BuscarPorConcepto and shown again on every later call.
        /// </summary>
        private frmSearchInfo m_searchForm;

        /// <summary>
        /// Passed to the search form as the column argument of ShowMe.
        /// </summary>
        private UltraWinGrid.UltraGridColumn m_oColumn;

        /// <summary>
        /// Set when the mouse enters a cell's editor element and cleared by Cell_MouseDown, so each
        /// entry reports at most one press.
        /// </summary>
        private bool IsEventFired;

        /// <summary>
        /// Starts true. It is set again when a cell list drops down, and cleared on close-up and by
        /// the next key down. If that key down is Escape, Grid_KeyDown returns without forwarding
        /// it.
        /// </summary>
        private bool IsEventDropDown = true;

        /// <summary>
        /// Set when the form starts closing. Many handlers then return early, and WndProc stops
        /// passing messages to the base form.
        /// </summary>
        private bool IsEventClose;

        /// <summary>
        /// One-shot flag. When set, the next Grid_BeforeExitEditMode clears it and sends nothing.
        /// Grid_ExitEditMode, Grid_AddRow and Grid_InsertRow set it; several edit-entry paths clear
        /// it.
        /// </summary>
        private bool IsEventExitMode;

        /// <summary>
        /// One-shot flag set by Grid_EnterEditMode. The next Grid_BeforeEnterEditMode clears it and
        /// skips code 42.
        /// </summary>
        private bool IsEventEnterMode;

        /// <summary>
        /// Set by Grid_DeleteRow when its row was deleted. Grid_AfterRowsDeleted then skips
        /// activating a neighboring row and clears the flag.
        /// </summary>
        private bool IsEventDeleteMode;

        /// <summary>
        /// Set by Grid_AddRow and Grid_InsertRow so that the following Grid_AfterRowInsert skips
        /// SetItemsCostes once.
        /// </summary>
        private bool IsEventInsertMode;

        /// <summary>
        /// Parent row currently painted with the "SelectRow" appearance because one of its child
        /// rows or cells is selected. Grid_BeforeSelectChange restores it to "UnSelectRow" before
        /// choosing a new one.
        /// </summary>
        private UltraGridRow ParentRowSel;

        /// <summary>
        /// Cleared around column-width changes in SetColumnFormat so Grid_AfterColPosChanged does
        /// not report them. GRIDDocument_Activated also sends nothing while it is false.
        /// </summary>
        public bool ProcessEvent = true;

        /// <summary>
        /// Set by Grid_BeforeRowActivate when the parent answers 1. Grid_AfterRowActivate then
        /// deselects and deactivates the row and clears the flag.
        /// </summary>
        public bool e_Cancel;

        private Panel RTFDocument_Fill_Panel;

        internal SaveFileDialog SaveFileDialog1;

        internal FontDialog FontDialog1;

        private OpenFileDialog openFileDialog1;

        private ImageList imageList1;

        private UltraWinGrid.UltraGrid Grid;

        /// <summary>
        /// Page settings for Print and PrintPreview. Both calls switch it to landscape before
        /// printing.
        /// </summary>
        private System.Drawing.Printing.PrintDocument c_pdSetupMain;

        /// <summary>
        /// Handed with the other exporters, the save dialog and the word writer to the export call
        /// in ExportarGrid.
        /// </summary>
        private UltraGridExcelExporter GridExcelExporterMain;

        private UltraGridPrintDocument ultraGridPrintDocument1;

        private UltraPrintPreviewDialog GridPrintDocumentMain;

        private UltraGridDocumentExporter GridDocumentExporterMain;

        /// <summary>
        /// Dock manager hosted by this form. The unpinned tab areas and the auto-hide control below
        /// are owned by it.
        /// </summary>
        private UltraDockManager DockFiltro;

        private AutoHideControl _GRIDDocumentAutoHideControl;

        private UnpinnedTabArea _GRIDDocumentUnpinnedTabAreaLeft;

        private UnpinnedTabArea _GRIDDocumentUnpinnedTabAreaTop;

        private UnpinnedTabArea _GRIDDocumentUnpinnedTabAreaBottom;

        private UnpinnedTabArea _GRIDDocumentUnpinnedTabAreaRight;

        private UltraPrintPreviewDialog ultraPrintPreviewDialog1;

        private SaveFileDialog saveFileDialogMain;

        private UltraGridWordWriter ultraGridWordWriter1;

        /// <summary>
        /// Initialize false skips InitializeComponent, which leaves GridForm and imageListForm null
        /// and hWndGrid zero. The caller must then supply them before the form loads.
        /// </summary>
        public GRIDDocument(nint Parent, bool Initialize = true, bool WaitCursor = true)
        {
            MostrarWaitCursor = WaitCursor;
            if (MostrarWaitCursor)
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            if (Initialize)
            {
                // InitializeComponent must run first, because Grid exists only after it. Reading
                // Grid.Handle makes WinForms create the grid's window if it has none yet.
                InitializeComponent();
                GridForm = Grid;
                imageListForm = imageList1;
                hWndGrid = Grid.Handle;
            }
            // Stores the parent handle even when Initialize is false, since every notification
            // goes to this window.
            hWndParent = Parent;
            // All one-shot flags start cleared, so the first events after construction are
            // reported normally.
            IsEventClose = false;
            IsEventExitMode = false;
            IsEventEnterMode = false;
            IsEventDeleteMode = false;
            IsEventInsertMode = false;
            if (MostrarWaitCursor)
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Registers the form as the grid's creation and draw filter. After that the grid calls
        /// AfterCreateChildElements and GetPhasesToFilter/DrawElement on this object while it
        /// draws.
        /// </summary>
        private void GRIDDocument_Load(object sender, EventArgs e)
        {
            try
            {
                GridForm.CreationFilter = this;
                GridForm.DrawFilter = this;
                // "SelectRow" is created only once. It copies the SelectedRowAppearance colors as
                // they are at load time and adds bold text; Grid_BeforeSelectChange uses it to
                // mark the parent of a selected child row.
                if (!GridForm.DisplayLayout.Appearances.Exists("SelectRow"))
                {
                    GridForm.DisplayLayout.Appearances.Add("SelectRow");
                    GridForm.DisplayLayout.Appearances["SelectRow"].BackColor = GridForm.DisplayLayout.Override.SelectedRowAppearance.BackColor;
                    GridForm.DisplayLayout.Appearances["SelectRow"].ForeColor = GridForm.DisplayLayout.Override.SelectedRowAppearance.ForeColor;
                    GridForm.DisplayLayout.Appearances["SelectRow"].BorderColor = GridForm.DisplayLayout.Override.SelectedRowAppearance.BorderColor;
                    GridForm.DisplayLayout.Appearances["SelectRow"].BackColor2 = GridForm.DisplayLayout.Override.SelectedRowAppearance.BackColor2;
                    GridForm.DisplayLayout.Appearances["SelectRow"].BackGradientStyle = GridForm.DisplayLayout.Override.SelectedRowAppearance.BackGradientStyle;
                    GridForm.DisplayLayout.Appearances["SelectRow"].FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                }
                // "UnSelectRow" copies the plain row appearance, including its bold setting, so a
                // highlighted parent row can be returned to its normal look.
                if (!GridForm.DisplayLayout.Appearances.Exists("UnSelectRow"))
                {
                    GridForm.DisplayLayout.Appearances.Add("UnSelectRow");
                    GridForm.DisplayLayout.Appearances["UnSelectRow"].BackColor = GridForm.DisplayLayout.Override.RowAppearance.BackColor;
                    GridForm.DisplayLayout.Appearances["UnSelectRow"].ForeColor = GridForm.DisplayLayout.Override.RowAppearance.ForeColor;
                    GridForm.DisplayLayout.Appearances["UnSelectRow"].BorderColor = GridForm.DisplayLayout.Override.RowAppearance.BorderColor;
                    GridForm.DisplayLayout.Appearances["UnSelectRow"].BackColor2 = GridForm.DisplayLayout.Override.RowAppearance.BackColor2;
                    GridForm.DisplayLayout.Appearances["UnSelectRow"].BackGradientStyle = GridForm.DisplayLayout.Override.RowAppearance.BackGradientStyle;
                    GridForm.DisplayLayout.Appearances["UnSelectRow"].FontData.Bold = GridForm.DisplayLayout.Override.RowAppearance.FontData.Bold;
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the two appearances is shown to the user. The form
                // still loads without them, and later code checks Exists before using either name.
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        private void GRIDDocument_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// IsEventClose is set before Util.LiberaForm so that grid events raised while the grid is
        /// released return early instead of notifying the parent.
        /// </summary>
        private void GRIDDocument_FormClosing(object sender, FormClosingEventArgs e)
        {
            IsEventClose = true;
            Util.LiberaForm(GridForm, imageListForm, this);
        }

        /// <summary>
        /// Rebuilds the grid's data. If either SQL entry has text, the parent rows come from SQL[0]
        /// (table "Padre") and the child rows from SQL[1] (table "Hijo"). If both are empty, an
        /// empty table is built from the column list. The tables go into DataSet "DS", linked by
        /// relation "DATOS" when both exist, and are bound before formatting, saved filters and the
        /// costs panel are applied.
        /// </summary>
        public void RellenarConsulta()
        {
            DataTable dataTable = null;
            DataTable dataTable2 = null;
            DataTable tDataTable = null;
            DataSet dataSet = null;
            // With no dtGRID there is nothing to query; returning here also leaves the cursor
            // unchanged.
            if (dtGRID == null)
            {
                return;
            }
            if (MostrarWaitCursor)
            {
                Cursor.Current = Cursors.WaitCursor;
            }
            // m_ListCol is shared state that many handlers overwrite. Here it starts as the band 0
            // list and becomes the band 1 list when ACCESS_NB is 1; the empty-table branch builds
            // its columns from it.
            dtGRID.m_ListCol = dtGRID.m_ListCol_0;
            if (dtGRID.ACCESS_NB == 1)
            {
                dtGRID.m_ListCol = dtGRID.m_ListCol_1;
            }
            try
            {
                // Text in either SQL entry takes the query path, even if the other entry is empty.
                // In that case only one table is fetched and no relation is made.
                if (!string.IsNullOrEmpty(dtGRID.SQL[0]) || !string.IsNullOrEmpty(dtGRID.SQL[1]))
                {
                    // The DataSet bound earlier is disposed and unbound before the new tables are
                    // fetched.
                    dataSet = (DataSet)GridForm.DataSource;
                    if (dataSet != null)
                    {
                        dataSet.Dispose();
                        GridForm.DataSource = null;
                    }
                    dataSet = null;
                    if (!string.IsNullOrEmpty(dtGRID.SQL[0]))
                    {
                        // The table names "Padre" and "Hijo" must match the names used when the
                        // relation is added further down, because it finds the tables by name.
                        dataTable2 = dbUtil.GetDatosConsulta(dtGRID.cnn, dtGRID.SQL[0], "Padre", dtGRID.m_ListCol_0);
                        for (int i = 0; i < dtGRID.m_ListCol_0.Count; i++)
                        {
                            try
                            {
                                // For columns whose type code is 135, MaxLength becomes DataLen -
                                // 1; for example, DataLen 51 gives 50. Entry i is assumed to be
                                // table column i. Each column has its own try, so one bad entry is
                                // reported and the loop goes on.
                                if (dtGRID.m_ListCol_0[i].ColType == 135)
                                {
                                    dataTable2.Columns[i].MaxLength = dtGRID.m_ListCol_0[i].DataLen - 1;
                                }
                            }
                            catch (Exception ex)
                            {
                                Util.MessageError(ex, mostrarMensaje: true);
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(dtGRID.SQL[1]))
                    {
                        // Same fetch and MaxLength rule for the child query, using the band 1
                        // column list.
                        tDataTable = dbUtil.GetDatosConsulta(dtGRID.cnn, dtGRID.SQL[1], "Hijo", dtGRID.m_ListCol_1);
                        for (int j = 0; j < dtGRID.m_ListCol_1.Count; j++)
                        {
                            try
                            {
                                if (dtGRID.m_ListCol_1[j].ColType == 135)
                                {
                                    tDataTable.Columns[j].MaxLength = dtGRID.m_ListCol_1[j].DataLen - 1;
                                }
                            }
                            catch (Exception ex2)
                            {
                                Util.MessageError(ex2, mostrarMensaje: true);
                            }
                        }
                    }
                }
                else
                {
                    // No query text: the bound DataSet is released. Only when it has a table and
                    // ACCESS_NB is 1 is table 0's schema cloned (structure only, no rows) to act
                    // as the empty parent of a new child table.
                    if (GridForm.DataSource != null && GridForm.DataSource.GetType() == typeof(DataSet))
                    {
                        dataSet = (DataSet)GridForm.DataSource;
                        if (dataSet != null && dataSet.Tables.Count > 0 && dtGRID.ACCESS_NB == 1)
                        {
                            dataTable2 = new DataTable();
                            dataTable2 = dataSet.Tables[0].Clone();
                        }
                        dataSet.Dispose();
                        GridForm.DataSource = null;
                    }
                    // The new table is named "Hijo" when a cloned parent exists, otherwise
                    // "Padre", so the relation lookup finds both names in the two-table case.
                    dataTable = new DataTable((dataTable2 != null) ? "Hijo" : "Padre");
                    for (int k = 0; k < dtGRID.m_ListCol.Count; k++)
                    {
                        // The type comes from ColType: 148 and 153 give Boolean, 136 to 138 give
                        // DateTime, 129 and 131 give Int32, 130 gives Int16, and 132 and 133 give
                        // Double. 134, 135 and any other code keep String.
                        Type type = Type.GetType("System.String");
                        switch (dtGRID.m_ListCol[k].ColType)
                        {
                            case 148:
                            case 153:
                                type = Type.GetType("System.Boolean");
                                break;
                            case 136:
                            case 137:
                            case 138:
                                type = Type.GetType("System.DateTime");
                                break;
                            case 129:
                            case 131:
                                type = Type.GetType("System.Int32");
                                break;
                            case 130:
                                type = Type.GetType("System.Int16");
                                break;
                            case 132:
                            case 133:
                                type = Type.GetType("System.Double");
                                break;
                            case 134:
                            case 135:
                                break;
                        }
                        dataTable.Columns.Add(dtGRID.m_ListCol[k].lpName, type);
                    }
                    // Each built column takes its caption from lpHeading and accepts nulls, edits
                    // and repeated values, so rows added later by the user are not refused by the
                    // table.
                    for (int l = 0; l < dtGRID.m_ListCol.Count; l++)
                    {
                        dataTable.Columns[l].Caption = dtGRID.m_ListCol[l].lpHeading;
                        dataTable.Columns[l].AllowDBNull = true;
                        dataTable.Columns[l].ReadOnly = false;
                        dataTable.Columns[l].Unique = false;
                    }
                    // With a cloned parent, the built table becomes the child. Otherwise it
                    // becomes the only table, in the parent slot.
                    if (dataTable2 != null)
                    {
                        tDataTable = dataTable;
                    }
                    else
                    {
                        dataTable2 = dataTable;
                    }
                }
            }
            catch (Exception ex3)
            {
                Util.MessageError(ex3, mostrarMensaje: true);
            }
            // This block runs even if the first stage failed. If neither table was made, it binds
            // an empty DataSet.
            try
            {
                // Captions and editability are set again from m_ListCol_0 for the parent and
                // m_ListCol_1 for the child. If a table has fewer columns than its list, the loop
                // throws and the catch below skips binding for this call.
                if (dataTable2 != null)
                {
                    for (int m = 0; m < dtGRID.m_ListCol_0.Count; m++)
                    {
                        dataTable2.Columns[m].Caption = dtGRID.m_ListCol_0[m].lpHeading;
                        dataTable2.Columns[m].AllowDBNull = true;
                        dataTable2.Columns[m].ReadOnly = false;
                    }
                }
                if (tDataTable != null)
                {
                    for (int n = 0; n < dtGRID.m_ListCol_1.Count; n++)
                    {
                        tDataTable.Columns[n].Caption = dtGRID.m_ListCol_1[n].lpHeading;
                        tDataTable.Columns[n].AllowDBNull = true;
                        tDataTable.Columns[n].ReadOnly = false;
                    }
                }
                // A fresh DataSet is built on every call; the old one was disposed above.
                dataSet = new DataSet("DS");
                if (dataTable2 != null)
                {
                    dataSet.Tables.Add(dataTable2);
                }
                if (tDataTable != null)
                {
                    dataSet.Tables.Add(tDataTable);
                }
                // createConstraints false keeps the relation from adding unique or foreign-key
                // constraints, so a parent column 0 with repeated values, or child rows without a
                // matching parent, do not make the add fail. Any other failure is recorded without
                // a message.
                if (dataTable2 != null && tDataTable != null)
                {
                    try
                    {
                        // Parent column 0 is matched to child column ACCESS_COL. With ACCESS_COL
                        // 2, each child row appears under the parent whose first column equals the
                        // child's third column.
                        dataSet.Relations.Add("DATOS", dataSet.Tables["Padre"].Columns[0], dataSet.Tables["Hijo"].Columns[dtGRID.ACCESS_COL], createConstraints: false);
                    }
                    catch (Exception ex4)
                    {
                        Util.MessageError(ex4, mostrarMensaje: false);
                    }
                }
                // The row settings refer to rows of the previous data (AfterCreateChildElements
                // matches them by ListObject), so all three lists are emptied before new rows are
                // bound.
                if (dtGRID.m_ListRow_0 != null)
                {
                    dtGRID.m_ListRow_0.Clear();
                }
                if (dtGRID.m_ListRow_1 != null)
                {
                    dtGRID.m_ListRow_1.Clear();
                }
                if (dtGRID.m_ListRow != null)
                {
                    dtGRID.m_ListRow.Clear();
                }
                // Load on demand is the normal mode. PrintPreview and ExportarGrid switch to
                // PreloadRows only for their own work and switch back afterwards.
                GridForm.DisplayLayout.LoadStyle = LoadStyle.LoadOnDemand;
                // Binding raises the grid's InitializeLayout, so Grid_InitializeLayout runs on the
                // new bands before the formatting below.
                GridForm.DataSource = dataSet;
            }
            catch (Exception ex5)
            {
                Util.MessageError(ex5, mostrarMensaje: true);
            }
            // Generic formatting from Util runs first, and SetColumnFormat then applies the
            // per-column settings from dtGRID on top of it.
            try
            {
                Util.InitializeAppearance(GridForm);
                Util.SetColumnFormatGrid(GridForm, -1);
            }
            catch (Exception ex6)
            {
                Util.MessageError(ex6, mostrarMensaje: true);
            }
            SetColumnFormat();
            Util.SetAppearanceGrid(GridForm);
            // Saved filters are read back under m_NameTbl, the same key Grid_AfterRowFilterChanged
            // saves them under.
            Util.LoadFiltrosGRIG(GridForm, dtGRID.m_NameTbl);
            // The costs panel is refilled from the new rows, and the cursor is reset only after
            // all formatting is done.
            SetItemsCostes();
            if (MostrarWaitCursor)
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Applies each column entry's settings to every band: visibility, editing and color,
        /// width, lock, value list, number format, checkbox or button style, caption, maximum
        /// length and alignment. It then places columns into named groups. Band column i is assumed
        /// to match list entry i.
        /// </summary>
        private void SetColumnFormat()
        {
            try
            {
                using UltraWinGrid.BandEnumerator bandEnumerator = GridForm.DisplayLayout.Bands.GetEnumerator();
                while (bandEnumerator.MoveNext())
                {
                    UltraGridBand current = bandEnumerator.Current;
                    // With two or more bands, band 0 uses m_ListCol_0 and band 1 uses m_ListCol_1.
                    // With a single band, m_ListCol keeps whatever was chosen last, which
                    // RellenarConsulta set from ACCESS_NB.
                    if (GridForm.DisplayLayout.Bands.Count > 1)
                    {
                        dtGRID.m_ListCol = dtGRID.m_ListCol_0;
                        if (current.Index == 1)
                        {
                            dtGRID.m_ListCol = dtGRID.m_ListCol_1;
                        }
                    }
                    for (int i = 0; i < dtGRID.m_ListCol.Count; i++)
                    {
                        // ColStyle is a bit set. The 0x20 bit drives Util.HiddenCol, the 8 bit is
                        // passed inverted to Util.EnableColGrid, and the 0x2000 bit drives
                        // Util.LockedCol. For example, ColStyle 0x28 gives a hidden column with
                        // its enable flag off.
                        bool hiddenCol = Convert.ToBoolean(dtGRID.m_ListCol[i].ColStyle & 0x20);
                        Util.HiddenCol(GridForm, current.Index, i, hiddenCol);
                        bool isLocked = Convert.ToBoolean(dtGRID.m_ListCol[i].ColStyle & 8);
                        Util.EnableColGrid(GridForm, current.Index, i, !isLocked, dtGRID.m_ListCol[i].BackColor);
                        // ProcessEvent is false only while the width is set, so any
                        // column-position event this raises is not sent to the parent as code 20.
                        ProcessEvent = false;
                        Util.SetColWidth(GridForm, current.Index, i, dtGRID.m_ListCol[i].wColWidth);
                        ProcessEvent = true;
                        bool isReadOnly = Convert.ToBoolean(dtGRID.m_ListCol[i].ColStyle & 0x2000);
                        Util.LockedCol(GridForm, current.Index, i, isReadOnly);
                        // Bit 1 of ColStyle2 goes to Util.SetListCol as its noncombo argument,
                        // together with the list text and image 0.
                        bool noncombo = Convert.ToBoolean(dtGRID.m_ListCol[i].ColStyle2 & 1);
                        Util.SetListCol(GridForm, current.Index, i, dtGRID.m_ListCol[i].lpList, imageListForm.Images[0], noncombo);
                        // A number format is applied only to columns of type 132 or 133 that have
                        // a format string.
                        if (!string.IsNullOrEmpty(dtGRID.m_ListCol[i].lpFormat) && (dtGRID.m_ListCol[i].ColType == 133 || dtGRID.m_ListCol[i].ColType == 132))
                        {
                            Util.SetFormatColNum(GridForm, current.Index, i, dtGRID.m_ListCol[i].lpFormat);
                        }
                        // Type 153 becomes a checkbox that edits on click unless the 8 bit is set.
                        // Its default value is false, so new rows start unchecked rather than
                        // null.
                        if (dtGRID.m_ListCol[i].ColType == 153)
                        {
                            if (!isLocked)
                            {
                                GridForm.DisplayLayout.Bands[current.Index].Columns[i].CellClickAction = CellClickAction.Edit;
                            }
                            GridForm.DisplayLayout.Bands[current.Index].Columns[i].Style = UltraWinGrid.ColumnStyle.CheckBox;
                            GridForm.DisplayLayout.Bands[current.Index].Columns[i].DefaultCellValue = false;
                        }
                        // Type 42 becomes an always-visible centered button. Clicks on it arrive
                        // in Grid_ClickCellButton, which sends code 67.
                        if (dtGRID.m_ListCol[i].ColType == 42)
                        {
                            if (!isLocked)
                            {
                                GridForm.DisplayLayout.Bands[current.Index].Columns[i].CellClickAction = CellClickAction.Edit;
                            }
                            GridForm.DisplayLayout.Bands[current.Index].Columns[i].Style = UltraWinGrid.ColumnStyle.Button;
                            GridForm.DisplayLayout.Bands[current.Index].Columns[i].ButtonDisplayStyle = UltraWinGrid.ButtonDisplayStyle.Always;
                            GridForm.DisplayLayout.Bands[current.Index].Columns[i].CellAppearance.TextHAlign = HAlign.Center;
                        }
                        try
                        {
                            // The grid caption is replaced only when lpHeading has text, so an
                            // empty heading keeps the caption the grid already shows.
                            if (!string.IsNullOrEmpty(dtGRID.m_ListCol[i].lpHeading))
                            {
                                GridForm.DisplayLayout.Bands[current.Index].Columns[i].Header.Caption = dtGRID.m_ListCol[i].lpHeading;
                            }
                        }
                        catch (Exception ex)
                        {
                            Util.MessageError(ex, mostrarMensaje: true);
                        }
                        try
                        {
                            // The same DataLen - 1 limit as on the table, now applied to the grid
                            // editor.
                            if (dtGRID.m_ListCol[i].ColType == 135)
                            {
                                GridForm.DisplayLayout.Bands[current.Index].Columns[i].MaxLength = dtGRID.m_ListCol[i].DataLen - 1;
                            }
                        }
                        catch (Exception ex2)
                        {
                            Util.MessageError(ex2, mostrarMensaje: true);
                        }
                        GridForm.DisplayLayout.Bands[current.Index].Override.FixedRowIndicator = FixedRowIndicator.None;
                        GridForm.DisplayLayout.Bands[current.Index].Override.FixedHeaderIndicator = FixedHeaderIndicator.None;
                        // The 0x80 bit wins over 0x40. ColStyle 0xC0 aligns right, 0x40 alone
                        // centers, and neither bit aligns left.
                        if ((dtGRID.m_ListCol[i].ColStyle & 0x80) > 0)
                        {
                            GridForm.DisplayLayout.Bands[current.Index].Columns[i].CellAppearance.TextHAlign = HAlign.Right;
                        }
                        else if ((dtGRID.m_ListCol[i].ColStyle & 0x40) > 0)
                        {
                            GridForm.DisplayLayout.Bands[current.Index].Columns[i].CellAppearance.TextHAlign = HAlign.Center;
                        }
                        else
                        {
                            GridForm.DisplayLayout.Bands[current.Index].Columns[i].CellAppearance.TextHAlign = HAlign.Left;
                        }
                    }
                    // Child bands are drawn without indentation.
                    if (current.Index > 0)
                    {
                        GridForm.DisplayLayout.Bands[current.Index].Indentation = 0;
                    }
                    // Columns with the same lpGroup share one group, created the first time the
                    // name appears in the band. Columns with no group name are left out of groups.
                    for (int j = 0; j < dtGRID.m_ListCol.Count; j++)
                    {
                        string lpGroup = dtGRID.m_ListCol[j].lpGroup;
                        if (!string.IsNullOrEmpty(lpGroup))
                        {
                            if (!GridForm.DisplayLayout.Bands[current.Index].Groups.Exists(lpGroup))
                            {
                                GridForm.DisplayLayout.Bands[current.Index].Groups.Add(lpGroup);
                            }
                            GridForm.DisplayLayout.Bands[current.Index].Columns[j].Group = GridForm.DisplayLayout.Bands[current.Index].Groups[lpGroup];
                        }
                    }
                }
            }
            catch (Exception ex3)
            {
                Util.MessageError(ex3, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Returns the index in the first table of the row whose key column equals str, or -1 when
        /// str is empty, no table qualifies or no row matches. The first call on a table makes
        /// column ncol its primary key. Later calls keep that key and search it, whatever ncol they
        /// pass.
        /// </summary>
        public int GetRowDato(int ncol, string str)
        {
            int result = -1;
            DataTable dataTable = null;
            if (string.IsNullOrEmpty(str))
            {
                return -1;
            }
            try
            {
                DataSet dataSet = (DataSet)GridForm.DataSource;
                // The table must have more than NB_SEL tables in its DataSet, but table 0 is
                // always the one searched. With NB_SEL 1, a single-table DataSet gives -1.
                if (dataSet != null && dataSet.Tables.Count > dtGRID.NB_SEL)
                {
                    dataTable = new DataTable();
                    dataTable = dataSet.Tables[0];
                }
                if (dataTable == null)
                {
                    return -1;
                }
                try
                {
                    // Setting the key fails if the column holds repeated or null values. The
                    // failure is recorded without a message, and Find then throws, which the next
                    // catch turns into -1.
                    if (dataTable.PrimaryKey.Length == 0)
                    {
                        DataColumn[] primaryKey = new DataColumn[1] { dataTable.Columns[ncol] };
                        dataTable.PrimaryKey = primaryKey;
                    }
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, mostrarMensaje: false);
                }
                try
                {
                    // Find returns null when nothing matches, and IndexOf(null) is -1, so a miss
                    // returns -1 without an exception.
                    result = dataTable.Rows.IndexOf(dataTable.Rows.Find(str));
                }
                catch (Exception ex2)
                {
                    Util.MessageError(ex2, mostrarMensaje: false);
                }
            }
            catch (Exception ex3)
            {
                Util.MessageError(ex3, mostrarMensaje: true);
            }
            return result;
        }

        /// <summary>
        /// Opens the search form over the grid, creating it and its search settings on first use.
        /// Both are kept in fields, so later calls reuse them.
        /// </summary>
        public void BuscarPorConcepto()
        {
            try
            {
                if (m_searchForm == null)
                {
                    m_searchForm = new frmSearchInfo();
                }
                if (m_searchInfo == null)
                {
                    m_searchInfo = new clsSearchInfo();
                }
                // m_oColumn is passed to the search form exactly as it is stored.
                m_searchForm.ShowMe(GridForm, m_searchInfo, m_oColumn);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Runs when the layout is built, including when RellenarConsulta binds new data.
        /// Util.InitializeGrid applies shared defaults first, and the lines after it override
        /// colors, selectors, sizing and summaries. Per band, filtering comes from ConFiltro and
        /// the selection type from Style, so both must have one entry for each band.
        /// </summary>
        private void Grid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            try
            {
                Util.InitializeGrid(e, summaryFooter: true, SelectType.Single, filter: true, appearance: false, iconHead: false);
                e.Layout.Override.TipStyleCell = TipStyle.Hide;
                // Active and selected rows get the same blue gradient, and row selectors and
                // headers get matching gray gradients with reversed hot-track colors.
                e.Layout.Override.ActiveRowAppearance.BackColor = Color.FromArgb(59, 183, 235);
                e.Layout.Override.ActiveRowAppearance.ForeColor = Color.White;
                e.Layout.Override.ActiveRowAppearance.BorderColor = Color.FromArgb(39, 136, 177);
                e.Layout.Override.ActiveRowAppearance.BackColor2 = Color.FromArgb(38, 134, 174);
                e.Layout.Override.ActiveRowAppearance.BackGradientStyle = GradientStyle.Vertical;
                e.Layout.Override.SelectedRowAppearance.BackColor = Color.FromArgb(59, 183, 235);
                e.Layout.Override.SelectedRowAppearance.ForeColor = Color.White;
                e.Layout.Override.SelectedRowAppearance.BorderColor = Color.FromArgb(39, 136, 177);
                e.Layout.Override.SelectedRowAppearance.BackColor2 = Color.FromArgb(38, 134, 174);
                e.Layout.Override.SelectedRowAppearance.BackGradientStyle = GradientStyle.Vertical;
                e.Layout.Override.RowSelectors = DefaultableBoolean.True;
                e.Layout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.SeparateElement;
                e.Layout.Override.RowSelectorAppearance.BackColor = Color.FromArgb(117, 117, 117);
                e.Layout.Override.RowSelectorAppearance.ForeColor = Color.White;
                e.Layout.Override.RowSelectorAppearance.BorderColor = Color.FromArgb(83, 83, 83);
                e.Layout.Override.RowSelectorAppearance.BackColor2 = Color.FromArgb(79, 79, 79);
                e.Layout.Override.RowSelectorAppearance.BackGradientStyle = GradientStyle.Vertical;
                e.Layout.Override.HotTrackRowSelectorAppearance.BackColor = Color.FromArgb(79, 79, 79);
                e.Layout.Override.HotTrackRowSelectorAppearance.ForeColor = Color.White;
                e.Layout.Override.HotTrackRowSelectorAppearance.BorderColor = Color.FromArgb(83, 83, 83);
                e.Layout.Override.HotTrackRowSelectorAppearance.BackColor2 = Color.FromArgb(117, 117, 117);
                e.Layout.Override.HotTrackRowSelectorAppearance.BackGradientStyle = GradientStyle.Vertical;
                e.Layout.Override.HeaderAppearance.BackColor = Color.FromArgb(117, 117, 117);
                e.Layout.Override.HeaderAppearance.ForeColor = Color.White;
                e.Layout.Override.HeaderAppearance.BorderColor = Color.FromArgb(83, 83, 83);
                e.Layout.Override.HeaderAppearance.BackColor2 = Color.FromArgb(79, 79, 79);
                e.Layout.Override.HeaderAppearance.BackGradientStyle = GradientStyle.Vertical;
                e.Layout.Override.HotTrackHeaderAppearance.BackColor = Color.FromArgb(79, 79, 79);
                e.Layout.Override.HotTrackHeaderAppearance.ForeColor = Color.White;
                e.Layout.Override.HotTrackHeaderAppearance.BorderColor = Color.FromArgb(83, 83, 83);
                e.Layout.Override.HotTrackHeaderAppearance.BackColor2 = Color.FromArgb(117, 117, 117);
                e.Layout.Override.HotTrackHeaderAppearance.BackGradientStyle = GradientStyle.Vertical;
                e.Layout.Override.AllowColSizing = AllowColSizing.Synchronized;
                e.Layout.Override.ColumnSizingArea = ColumnSizingArea.EntireColumn;
                e.Layout.AutoFitStyle = AutoFitStyle.None;
                // No special image marks a changed row. An active row with changed data shows
                // image 1 when the image list has one, otherwise the grid's active-row image.
                e.Layout.RowSelectorImages.DataChangedImage = null;
                Image activeRowImage = e.Layout.RowSelectorImages.ActiveRowImage;
                if (imageListForm.Images.Count > 1)
                {
                    activeRowImage = imageListForm.Images[1];
                }
                e.Layout.RowSelectorImages.ActiveAndDataChangedImage = activeRowImage;
                e.Layout.Override.CellClickAction = CellClickAction.CellSelect;
                e.Layout.Override.ActiveCellAppearance.BackColor = SystemColors.Window;
                e.Layout.Override.ActiveCellAppearance.ForeColor = SystemColors.ControlText;
                // With a child band, band 0 headers stay fixed at the top and child rows show no
                // row selectors.
                if (e.Layout.Bands.Count > 1)
                {
                    e.Layout.Bands[0].Override.HeaderPlacement = HeaderPlacement.FixedOnTop;
                    e.Layout.Bands[1].Override.RowSelectors = DefaultableBoolean.False;
                }
                for (int i = 0; i < e.Layout.Bands.Count; i++)
                {
                    // Filtering is set separately for each band, so a missing ConFiltro or Style
                    // entry for a band throws and stops this handler.
                    e.Layout.Bands[i].Override.AllowRowFiltering = (dtGRID.ConFiltro[i] ? DefaultableBoolean.True : DefaultableBoolean.False);
                    SelectType selectType = SelectType.Single;
                    // The 0x200 bit in the band's Style gives Extended selection and wins over
                    // 0x100; otherwise selection is Single. For example, 0x300 gives Extended and
                    // 0 gives Single.
                    int estilo = dtGRID.Style[i];
                    if ((estilo & 0x100) != 0)
                    {
                        selectType = SelectType.Single;
                    }
                    if ((estilo & 0x200) != 0)
                    {
                        selectType = SelectType.Extended;
                    }
                    e.Layout.Bands[i].Override.SelectTypeCell = selectType;
                    if (selectType == SelectType.None)
                    {
                        e.Layout.Bands[i].Override.SelectTypeCell = SelectType.Single;
                        e.Layout.Bands[i].Override.ActiveAppearancesEnabled = DefaultableBoolean.False;
                    }
                    else
                    {
                        e.Layout.Bands[i].Override.ActiveAppearancesEnabled = DefaultableBoolean.True;
                    }
                    // The same selection type applies to cells and rows of the band.
                    e.Layout.Bands[i].Override.SelectTypeRow = selectType;
                }
                // Summaries are fixed at the bottom, and the summary footer caption is empty and
                // hidden.
                e.Layout.Override.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;
                e.Layout.Override.GroupBySummaryDisplayStyle = GroupBySummaryDisplayStyle.SummaryCells;
                e.Layout.Override.SummaryFooterAppearance.BackColor = SystemColors.Info;
                e.Layout.Override.SummaryValueAppearance.BackColor = SystemColors.Window;
                e.Layout.Override.SummaryValueAppearance.FontData.Bold = DefaultableBoolean.True;
                e.Layout.Override.GroupBySummaryValueAppearance.BackColor = SystemColors.Window;
                e.Layout.Override.GroupBySummaryValueAppearance.TextHAlign = HAlign.Right;
                e.Layout.Bands[0].SummaryFooterCaption = "";
                e.Layout.Override.SummaryFooterCaptionAppearance.FontData.Bold = DefaultableBoolean.True;
                e.Layout.Override.SummaryFooterCaptionVisible = DefaultableBoolean.False;
                // The mask turns on every bit of the flag value except the lowest, and the next
                // line clears the bit worth 4.
                e.Layout.Override.AllowMultiCellOperations = (AllowMultiCellOperation)2147483646;
                e.Layout.Override.AllowMultiCellOperations &= ~(AllowMultiCellOperation)4;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Called for each UI element after its children are created. It acts only on text elements
        /// inside a row selector and puts that row's configured label there.
        /// </summary>
        public void AfterCreateChildElements(UIElement parent)
        {
            try
            {
                if (!(parent is TextUIElement tI) || !(parent.GetAncestor(typeof(UltraWinGrid.RowSelectorUIElement)) is UltraWinGrid.RowSelectorUIElement))
                {
                    return;
                }
                // The row list matching the row's band is chosen here, and the row's settings are
                // found by reference equality with the row's ListObject.
                UltraGridRow row = parent.GetContext(typeof(UltraGridRow)) as UltraGridRow;
                dtGRID.m_ListRow = dtGRID.m_ListRow_0;
                if (row.Band.Index == 1)
                {
                    dtGRID.m_ListRow = dtGRID.m_ListRow_1;
                }
                Util.ROWCFG cfgFila = dtGRID.m_ListRow.Find((Util.ROWCFG x) => x.ListObject == row.ListObject);
                if (cfgFila != null && !string.IsNullOrEmpty(cfgFila.Label))
                {
                    tI.Text = cfgFila.Label;
                }
                else if (!dtGRID.LabelIndex[row.Band.Index])
                {
                    // A row without a label shows empty selector text unless LabelIndex for its
                    // band is set, in which case the grid's own selector text stays.
                    tI.Text = "";
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Returning false lets the grid create child elements as usual; only the after-creation
        /// hook changes anything.
        /// </summary>
        public bool BeforeCreateChildElements(UIElement parent)
        {
            return false;
        }

        /// <summary>
        /// Handles keys after the grid has processed them. Delete removes the selected row when
        /// dtGRID.del allows it. Insert adds a row at the selected position when dtGRID.insert
        /// allows it. Down on the last row, or Tab on its last column, appends a row when insert
        /// and autoinsert are both on. F2 starts editing. Delete and Insert are left to the editor
        /// while a cell is being edited.
        /// </summary>
        private void Grid_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                int rowSel = Util.GetRowSel(GridForm);
                Util.GetColSel(GridForm);
                // The key-origin flags that Grid_KeyDown set are cleared before this method
                // deletes or adds rows itself. Grid_BeforeRowsDeleted and Grid_BeforeRowInsert,
                // raised by those calls, therefore do not treat them as refused key actions.
                dtGRID.IsKeydel = false;
                dtGRID.IsKeyinsert = false;
                UltraGridCell activeCell = GridForm?.ActiveCell;
                if (dtGRID.del && e.KeyCode == Keys.Delete)
                {
                    if (activeCell != null && activeCell.IsInEditMode && activeCell.CanEnterEditMode)
                    {
                        return;
                    }
                    int bandSel = Util.GetBandSel(GridForm);
                    int parentRowSel = Util.GetParentRowSel(GridForm);
                    // GetParentRowSel counts parent rows from one (0 for band 0), so one is
                    // subtracted to get the parent row index Util.GetRowGrid expects.
                    UltraGridRow rowGrid = Util.GetRowGrid(GridForm, rowSel, bandSel, parentRowSel - 1);
                    if (rowGrid != null)
                    {
                        try
                        {
                            // The row is deleted without the grid's confirmation prompt. A failure
                            // is recorded without a message.
                            rowGrid.Delete(displayPrompt: false);
                        }
                        catch (Exception ex)
                        {
                            Util.MessageError(ex, mostrarMensaje: false);
                        }
                    }
                }
                if (dtGRID.insert && e.KeyCode == Keys.Insert)
                {
                    if (activeCell != null && activeCell.IsInEditMode && activeCell.CanEnterEditMode)
                    {
                        return;
                    }
                    // The top visible row is saved before AddNew, so the view can be scrolled back
                    // to it afterwards and does not jump to the new row.
                    int topVisibleRow = Util.GetTopVisibleRow(GridForm);
                    if (dtGRID.NB_SEL > 0)
                    {
                        activeCell.Row.ParentRow.Activate();
                    }
                    // The active row and cell are read before AddNew, together with their
                    // selection, activation and edit state. AddNew can change all of these, and
                    // they are copied onto the new row afterwards.
                    UltraGridRow activeRow = GridForm.ActiveRow;
                    bool isInEditMode = false;
                    UltraGridCell activeCell2 = GridForm.ActiveCell;
                    if (activeCell2 != null && activeCell2.IsInEditMode)
                    {
                        isInEditMode = true;
                    }
                    bool selected = false;
                    bool activated = false;
                    bool selected2 = false;
                    bool activated2 = false;
                    if (activeRow != null)
                    {
                        selected = activeRow.Selected;
                        activated = activeRow.Activated;
                    }
                    if (activeCell2 != null)
                    {
                        selected2 = activeCell2.Selected;
                        activated2 = activeCell2.Activated;
                    }
                    // The row is added to the band NB_SEL last recorded, by Grid_KeyDown or
                    // another handler.
                    UltraGridRow ultraGridRow = GridForm.DisplayLayout.Bands[dtGRID.NB_SEL].AddNew();
                    if (ultraGridRow != null)
                    {
                        // The new row is moved to the selected row's position; the row that was
                        // there and those after it move down one place.
                        ultraGridRow.ParentCollection.Move(ultraGridRow, rowSel);
                        if (topVisibleRow >= 0)
                        {
                            GridForm.ActiveRowScrollRegion.ScrollRowIntoView(Util.GetRowGrid(GridForm, topVisibleRow, dtGRID.ACCESS_NB, dtGRID.ACCESS_KEY - 1));
                        }
                        else
                        {
                            GridForm.ActiveRowScrollRegion.ScrollRowIntoView(ultraGridRow);
                        }
                        // All row and cell selections are cleared. Only the flags copied below
                        // decide what the new row shows as selected.
                        if (GridForm.Selected != null)
                        {
                            GridForm.Selected.Rows.Clear();
                            GridForm.Selected.Cells.Clear();
                        }
                    }
                    if (activeRow != null && ultraGridRow != null)
                    {
                        // The old selection and activation move to the new row only when the old
                        // active row was in band ACCESS_NB. Otherwise the old row is deselected
                        // and no row stays active.
                        if (dtGRID.ACCESS_NB == activeRow.Band.Index)
                        {
                            ultraGridRow.Selected = selected;
                            ultraGridRow.Activated = activated;
                        }
                        else
                        {
                            activeRow.Selected = false;
                            GridForm.ActiveRow = null;
                        }
                    }
                    if (activeCell2 != null && ultraGridRow != null)
                    {
                        // The new row's cell in the same column takes over the old cell's state.
                        // If the old cell was being edited, editing restarts through
                        // dtGRID.form_GRID.
                        ultraGridRow.Cells[activeCell2.Column.Index].Activated = activated2;
                        ultraGridRow.Cells[activeCell2.Column.Index].Selected = selected2;
                        if (isInEditMode)
                        {
                            dtGRID.form_GRID.Grid_EnterEditMode();
                        }
                    }
                }
                // Auto-insert. For Down, the active row must be the last top-level row and not
                // empty by Util.IsFilaVacia. For Tab, the active cell must also be in the last
                // column of band ACCESS_NB. With 10 rows and 6 columns, that is row 9 and column
                // 5.
                if ((e.KeyCode == Keys.Down || e.KeyCode == Keys.Tab) && dtGRID.insert && dtGRID.autoinsert)
                {
                    if (activeCell != null && activeCell.IsInEditMode && activeCell.CanEnterEditMode)
                    {
                        return;
                    }
                    int count = GridForm.Rows.Count;
                    int count2 = GridForm.DisplayLayout.Bands[dtGRID.ACCESS_NB].Columns.Count;
                    Util.GetTopVisibleRow(GridForm);
                    if (dtGRID.NB_SEL > 0)
                    {
                        activeCell.Row.ParentRow.Activate();
                    }
                    UltraGridRow activeRow2 = GridForm.ActiveRow;
                    UltraGridCell activeCell3 = GridForm.ActiveCell;
                    if ((e.KeyCode == Keys.Down && activeRow2 != null && activeRow2.Index == count - 1 && !Util.IsFilaVacia(activeRow2)) || (e.KeyCode == Keys.Tab && activeRow2 != null && activeRow2.Index == count - 1 && activeCell3 != null && activeCell3.Column.Index == count2 - 1 && !Util.IsFilaVacia(activeRow2)))
                    {
                        bool isInEditMode2 = false;
                        if (activeCell3 != null && activeCell3.IsInEditMode)
                        {
                            isInEditMode2 = true;
                        }
                        bool selected3 = false;
                        bool activated3 = false;
                        bool selected4 = false;
                        bool activated4 = false;
                        if (activeRow2 != null)
                        {
                            selected3 = activeRow2.Selected;
                            activated3 = activeRow2.Activated;
                        }
                        if (activeCell3 != null)
                        {
                            selected4 = activeCell3.Selected;
                            activated4 = activeCell3.Activated;
                        }
                        UltraGridRow ultraGridRow2 = GridForm.DisplayLayout.Bands[dtGRID.NB_SEL].AddNew();
                        if (ultraGridRow2 != null)
                        {
                            GridForm.ActiveRowScrollRegion.ScrollRowIntoView(ultraGridRow2);
                        }
                        if (activeRow2 != null && ultraGridRow2 != null)
                        {
                            if (dtGRID.ACCESS_NB == activeRow2.Band.Index)
                            {
                                ultraGridRow2.Selected = selected3;
                                ultraGridRow2.Activated = activated3;
                            }
                            else
                            {
                                activeRow2.Selected = false;
                                GridForm.ActiveRow = null;
                            }
                        }
                        if (activeCell3 != null && ultraGridRow2 != null)
                        {
                            // After Down the new row keeps the column, and after Tab it starts at
                            // column 0.
                            if (e.KeyCode == Keys.Down)
                            {
                                ultraGridRow2.Cells[activeCell3.Column.Index].Activated = activated4;
                                ultraGridRow2.Cells[activeCell3.Column.Index].Selected = selected4;
                            }
                            else
                            {
                                ultraGridRow2.Cells[0].Activated = activated4;
                                ultraGridRow2.Cells[0].Selected = selected4;
                            }
                            if (isInEditMode2)
                            {
                                dtGRID.form_GRID.Grid_EnterEditMode();
                            }
                        }
                    }
                }
                // F2 goes through Grid_EnterEditMode, whose one-shot flag keeps
                // Grid_BeforeEnterEditMode from sending code 42 for it.
                if (e.KeyCode == Keys.F2 && activeCell != null && !activeCell.IsInEditMode && activeCell.CanEnterEditMode)
                {
                    Grid_EnterEditMode();
                }
            }
            catch (Exception ex2)
            {
                Util.MessageError(ex2, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Runs before the grid acts on a key. Escape outside edit mode is swallowed. Up or Down
        /// while editing ends the edit and moves one cell. The key and the current position are
        /// then recorded and sent as code 35, and a parent answer of 1 swallows the key.
        /// </summary>
        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                UltraGridCell activeCell = GridForm?.ActiveCell;
                if (e.KeyCode == Keys.Escape && activeCell != null && !activeCell.IsInEditMode)
                {
                    e.Handled = true;
                }
                if (e.KeyCode == Keys.Down && activeCell != null && activeCell.IsInEditMode && activeCell.CanEnterEditMode)
                {
                    e.Handled = true;
                    GridForm.PerformAction(UltraGridAction.ExitEditMode, false, false);
                    GridForm.PerformAction(UltraGridAction.BelowCell, false, false);
                }
                if (e.KeyCode == Keys.Up && activeCell != null && activeCell.IsInEditMode && activeCell.CanEnterEditMode)
                {
                    e.Handled = true;
                    GridForm.PerformAction(UltraGridAction.ExitEditMode, false, false);
                    GridForm.PerformAction(UltraGridAction.AboveCell, false, false);
                }
                // The first key down after a list drop-down clears the flag. If that key is
                // Escape, it only closes the list and is not forwarded.
                if (IsEventDropDown)
                {
                    IsEventDropDown = false;
                    if (e.KeyCode == Keys.Escape)
                    {
                        return;
                    }
                }
                // The position is recorded from the grid's current selection before any early
                // return, so later handlers such as Grid_KeyUp and Grid_BeforeRowsDeleted see this
                // key's band and row.
                dtGRID.NB_SEL = Util.GetBandSel(GridForm);
                dtGRID.NOTIFY_KEY = Util.GetParentRowSel(GridForm);
                dtGRID.NOTIFY_ROW = Util.GetRowSel(GridForm);
                dtGRID.NOTIFY_COL = Util.GetColSel(GridForm);
                dtGRID.KEY = e.KeyValue;
                dtGRID.NOTIFYRESULTS = 0;
                dtGRID.IsKeydel = false;
                // These flags mark a row delete or insert as coming from the keyboard.
                // Grid_BeforeRowsDeleted and Grid_BeforeRowInsert cancel such actions when del or
                // insert is off.
                if (e.KeyCode == Keys.Delete)
                {
                    dtGRID.IsKeydel = true;
                }
                dtGRID.IsKeyinsert = false;
                if (e.KeyCode == Keys.Insert)
                {
                    dtGRID.IsKeyinsert = true;
                }
                // While a cell is being edited, only Return and Tab reach the parent; other keys
                // stay with the editor.
                if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Tab && activeCell != null && activeCell.IsInEditMode && activeCell.CanEnterEditMode)
                {
                    return;
                }
                // wParam packs the grid id with the notification code, and SendMessageGRID reads
                // the code from its high word. Code 35 marks a key down.
                SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 35), (int)hWndGrid);
                // With answer 1 the grid ignores the key, and the key-origin flags are cleared
                // because no delete or insert will follow.
                if (dtGRID.NOTIFYRESULTS == 1)
                {
                    e.Handled = true;
                    dtGRID.IsKeydel = false;
                    dtGRID.IsKeyinsert = false;
                }
                dtGRID.NOTIFYRESULTS = 0;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Sends each typed character to the parent as code 25, unless the cell is being edited and
        /// the character is swallowed. Answer 1 swallows the character. Answer 100 swallows it and
        /// types the character stored in dtGRID.KEY instead, which the parent may have changed. A
        /// printable character typed on a cell that is not being edited starts editing and replaces
        /// the cell text with that character.
        /// </summary>
        private void Grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            UltraWinGrid.UltraGrid ultraGrid = sender as UltraWinGrid.UltraGrid;
            UltraGridCell activeCell = ultraGrid?.ActiveCell;
            try
            {
                dtGRID.NB_SEL = Util.GetBandSel(GridForm);
                dtGRID.NOTIFY_KEY = Util.GetParentRowSel(GridForm);
                dtGRID.NOTIFY_ROW = Util.GetRowSel(GridForm);
                dtGRID.NOTIFY_COL = Util.GetColSel(GridForm);
                // KEY holds the character code; the parent may replace it for the 100 answer.
                dtGRID.KEY = e.KeyChar;
                dtGRID.NOTIFYRESULTS = 0;
                SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 25), (int)hWndGrid);
                if (dtGRID.NOTIFYRESULTS == 1)
                {
                    e.Handled = true;
                }
                if (dtGRID.NOTIFYRESULTS == 100)
                {
                    e.Handled = true;
                    SendKeys.SendWait(Convert.ToChar(dtGRID.KEY).ToString());
                }
                dtGRID.NOTIFYRESULTS = 0;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
            // This part runs even after the parent has answered, and only for printable characters
            // on a cell that can be edited.
            if (activeCell != null && !activeCell.IsInEditMode && activeCell.CanEnterEditMode && !char.IsControl(e.KeyChar))
            {
                ultraGrid.PerformAction(UltraGridAction.EnterEditMode);
                if (ultraGrid.ActiveCell == activeCell && activeCell.IsInEditMode)
                {
                    // All text is selected first. A masked editor just has its text cleared, and
                    // the key is left unhandled so the editor types the character itself.
                    EmbeddableEditorBase editorResolved = GridForm.ActiveCell.EditorResolved;
                    if (editorResolved.SupportsSelectableText)
                    {
                        editorResolved.SelectionStart = 0;
                        editorResolved.SelectionLength = editorResolved.TextLength;
                        IsEventExitMode = false;
                        if (editorResolved is EditorWithMask)
                        {
                            editorResolved.SelectedText = string.Empty;
                            return;
                        }
                        // Other editors get the typed character written over the whole text, and
                        // the key is marked handled so it is not typed twice. A cell holding "123"
                        // with '7' typed ends up as "7".
                        editorResolved.SelectedText = new string(e.KeyChar, 1);
                        editorResolved.SelectionStart = 1;
                        editorResolved.SelectionLength = editorResolved.TextLength;
                        e.Handled = true;
                    }
                }
            }
        }

        private void Grid_InitializeRow(object sender, InitializeRowEventArgs e)
        {
        }

        /// <summary>
        /// Gives top-level row Row the named layout appearance when that name exists. A wrong row
        /// index is reported through the catch.
        /// </summary>
        public void SetAppearanceRow(string Name, int Row)
        {
            try
            {
                if (GridForm.DisplayLayout.Appearances.Exists(Name))
                {
                    GridForm.Rows[Row].Appearance = GridForm.DisplayLayout.Appearances[Name];
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Tells the grid which draw phases to pass to DrawElement.
        /// </summary>
        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            // The value sets the low 17 phase bits. DrawElement then checks itself which phase it
            // is in.
            return (DrawPhase)131071;
        }

        /// <summary>
        /// Custom drawing for editor elements inside real cells. It can draw a percentage bar, draw
        /// a colored fill from the cell's Tag, tell the parent once per row that the row is being
        /// drawn (code 84), and let the parent draw a cell itself (code 30). Returning true tells
        /// the grid this phase is already handled.
        /// </summary>
        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            try
            {
                // Only editor elements are handled; headers, selectors and everything else are
                // drawn by the grid as usual.
                if (drawParams.Element is EmbeddableUIElementBase)
                {
                    CellUIElement cellUIElement = (CellUIElement)drawParams.Element.GetAncestor(typeof(CellUIElement));
                    if (cellUIElement == null)
                    {
                        return false;
                    }
                    UltraGridCell cell = cellUIElement.Cell;
                    if (cell == null)
                    {
                        return false;
                    }
                    // Rows with a negative index are drawn by the grid unchanged.
                    if (cell.Row.Index < 0)
                    {
                        return false;
                    }
                    // The row and column lists of the cell's own band are selected before the
                    // column's type and format are read.
                    dtGRID.m_ListRow = dtGRID.m_ListRow_0;
                    if (cell.Band.Index == 1)
                    {
                        dtGRID.m_ListRow = dtGRID.m_ListRow_1;
                    }
                    dtGRID.m_ListCol = dtGRID.m_ListCol_0;
                    if (cell.Band.Index == 1)
                    {
                        dtGRID.m_ListCol = dtGRID.m_ListCol_1;
                    }
                    int index = cell.Column.Index;
                    // Bar cells are columns of type 132 or 133 whose format contains "%", whose
                    // dwExtra2 is 10 and whose value is not null.
                    if (index >= 0 && index < dtGRID.m_ListCol.Count && (dtGRID.m_ListCol[index].ColType == 133 || dtGRID.m_ListCol[index].ColType == 132) && dtGRID.m_ListCol[index].lpFormat.Contains("%") && cell.Value != null && dtGRID.m_ListCol[index].dwExtra2 == 10)
                    {
                        Color color = Color.LightBlue;
                        Rectangle barra = Rectangle.Empty;
                        int width = drawParams.Element.RectInsideBorders.Width;
                        double porcentaje = Util.ToDouble0bject(cell.Value);
                        // Values over 100 turn the bar LightCoral. The bar width is the cell's
                        // inner width times value / 100: width 200 and value 45 give 90 pixels;
                        // value 130 gives 260 pixels.
                        if (porcentaje > 100.0)
                        {
                            color = Color.LightCoral;
                        }
                        porcentaje /= 100.0;
                        int anchoBarra = (int)(width * porcentaje);
                        barra = new Rectangle(drawParams.Element.RectInsideBorders.X, drawParams.Element.RectInsideBorders.Y, anchoBarra, drawParams.Element.RectInsideBorders.Height);
                        // The bar is painted only in the AfterDrawImageBackground phase, and that
                        // phase is then reported as handled.
                        if (drawParams.DrawPhase == DrawPhase.AfterDrawImageBackground)
                        {
                            Brush brush = new SolidBrush(color);
                            drawParams.Graphics.FillRectangle(brush, barra);
                            Font font = GridForm.Font;
                            string s = Convert.ToString(cell.Value) + "%";
                            int anchoTexto = (int)drawParams.Graphics.MeasureString(s, font).Width;
                            int xTexto = cellUIElement.RectInsideBorders.X + cellUIElement.RectInsideBorders.Width / 2 - anchoTexto / 2;
                            if (xTexto < barra.Right)
                            {
                                brush.Dispose();
                                brush = new SolidBrush(SystemColors.HighlightText);
                            }
                            brush.Dispose();
                            return true;
                        }
                    }
                    // A cell whose Tag holds a CELLCFG with a FillColor other than -1 and a
                    // positive FillPercent is partly filled. FillPercent 25 in an 80-pixel cell
                    // fills 20 pixels. FillColor is converted from a Win32 color value.
                    if (cell.Tag != null && drawParams.DrawPhase == DrawPhase.AfterDrawImageBackground)
                    {
                        Util.CELLCFG cfgCelda = (Util.CELLCFG)cell.Tag;
                        if (cfgCelda.FillColor != -1 && cfgCelda.FillPercent > 0)
                        {
                            Rectangle relleno = Rectangle.Empty;
                            int ancho = drawParams.Element.RectInsideBorders.Width;
                            double porcentaje = cfgCelda.FillPercent;
                            porcentaje /= 100.0;
                            int anchoRelleno = (int)(ancho * porcentaje);
                            relleno = new Rectangle(drawParams.Element.RectInsideBorders.X, drawParams.Element.RectInsideBorders.Y, anchoRelleno, drawParams.Element.RectInsideBorders.Height);
                            Brush brush = new SolidBrush(Util.ConvertFromWin32Color(cfgCelda.FillColor));
                            drawParams.Graphics.FillRectangle(brush, relleno);
                            brush.Dispose();
                            return true;
                        }
                    }
                    // A Row.Tag of true marks a row the parent has already been told about. The
                    // first time any cell of an unmarked row is drawn, the row is marked and code
                    // 84 is sent; ConIndex false sends it even when no row is selected.
                    // Grid_InitRow, PrintPreview and ExportarGrid read the same marker.
                    if (cell.Row.Tag == null || !(bool)cell.Row.Tag)
                    {
                        if (cell.Row.Tag == null || !(bool)cell.Row.Tag)
                        {
                            cell.Row.Tag = true;
                            dtGRID.NB_SEL = cell.Row.Band.Index;
                            // NOTIFY_KEY is 0 for band 0, and for a child row it is its parent's
                            // index plus one. A child of parent row 4 gets 5.
                            dtGRID.NOTIFY_KEY = ((dtGRID.NB_SEL == 0) ? 0 : (cell.Row.ParentRow.Index + 1));
                            dtGRID.NOTIFY_ROW = cell.Row.Index;
                            dtGRID.NOTIFY_COL = cell.Column.Index;
                            SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 84), (int)hWndGrid, ConIndex: false);
                        }
                    }
                    // Before each cell editor is drawn, the parent gets code 30 together with the
                    // Graphics object in dtGRID.Graphics, so it can draw the cell itself.
                    if (drawParams.DrawPhase == DrawPhase.BeforeDrawElement)
                    {
                        try
                        {
                            dtGRID.NB_SEL = cell.Row.Band.Index;
                            dtGRID.NOTIFY_KEY = ((dtGRID.NB_SEL == 0) ? 0 : (cell.Row.ParentRow.Index + 1));
                            dtGRID.NOTIFY_ROW = cell.Row.Index;
                            dtGRID.NOTIFY_COL = cell.Column.Index;
                            dtGRID.Graphics = drawParams.Graphics;
                            SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 30), (int)hWndGrid, ConIndex: false);
                            dtGRID.hdc = IntPtr.Zero;
                            // Answer 1 means the parent drew the cell, so the grid skips its own
                            // drawing of it. The answer is reset here because this path returns
                            // early.
                            if (dtGRID.NOTIFYRESULTS == 1)
                            {
                                dtGRID.NOTIFYRESULTS = 0;
                                return true;
                            }
                        }
                        catch (Exception ex)
                        {
                            Util.MessageError(ex, mostrarMensaje: true);
                        }
                    }
                }
            }
            catch (Exception ex2)
            {
                Util.MessageError(ex2, mostrarMensaje: true);
            }
            return false;
        }

        /// <summary>
        /// Runs after a row becomes active. A refusal recorded by Grid_BeforeRowActivate is undone
        /// here. Otherwise, when dtGRID.Procesar is set, the costs panel follows top-level rows.
        /// Code 28 goes out only when the row differs from the last recorded NOTIFY_ROW, and code
        /// 48 always goes out.
        /// </summary>
        private void Grid_AfterRowActivate(object sender, EventArgs e)
        {
            try
            {
                // The parent refused the activation in Grid_BeforeRowActivate, so the row is
                // deselected and deactivated again.
                if (e_Cancel)
                {
                    GridForm.ActiveRow.Selected = false;
                    GridForm.ActiveRow.Activated = false;
                    e_Cancel = false;
                    return;
                }
                if (!dtGRID.Procesar)
                {
                    return;
                }
                int rowSel = Util.GetRowSel(GridForm);
                // The assignment to NB_SEL is inside the condition and runs only when a costs form
                // is attached, because && stops at the null check.
                if (dtGRID.formCostes != null && (dtGRID.NB_SEL = Util.GetBandSel(GridForm)) == 0)
                {
                    dtGRID.formCostes.ItemActivate(rowSel);
                }
                // NOTIFY_ROW still holds the row recorded earlier, for example by
                // Grid_BeforeRowDeactivate. Code 28 therefore reports only a real change of row.
                if (dtGRID.NOTIFY_ROW != rowSel)
                {
                    SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 28), (int)hWndGrid);
                }
                SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 48), (int)hWndGrid);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Sends codes 15 and 29 without updating the NOTIFY_* fields, so they carry the position
        /// last recorded, usually by Grid_BeforeCellDeactivate.
        /// </summary>
        private void Grid_AfterCellActivate(object sender, EventArgs e)
        {
            SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 15), (int)hWndGrid);
            SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 29), (int)hWndGrid);
        }

        /// <summary>
        /// Asks the parent with code 54 whether the row may become active. A refusal is stored in
        /// e_Cancel and carried out in Grid_AfterRowActivate.
        /// </summary>
        private void Grid_BeforeRowActivate(object sender, RowEventArgs e)
        {
            e_Cancel = false;
            dtGRID.NB_SEL = Util.GetBandSel(GridForm);
            dtGRID.NOTIFY_KEY = Util.GetParentRowSel(GridForm);
            dtGRID.NOTIFYRESULTS = 0;
            SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 54), (int)hWndGrid, ConIndex: false);
            if (dtGRID.NOTIFYRESULTS == 1)
            {
                e_Cancel = true;
            }
        }

        private void Grid_BeforeCellActivate(object sender, CancelableCellEventArgs e)
        {
        }

        /// <summary>
        /// When dtGRID.Procesar is set and a row is selected, records the row being left and sends
        /// code 51. Grid_AfterRowActivate compares the recorded row with the new one.
        /// </summary>
        private void Grid_BeforeRowDeactivate(object sender, CancelEventArgs e)
        {
            try
            {
                if (!dtGRID.Procesar)
                {
                    return;
                }
                int rowSel = Util.GetRowSel(GridForm);
                if (rowSel >= 0)
                {
                    dtGRID.NB_SEL = Util.GetBandSel(GridForm);
                    dtGRID.NOTIFY_KEY = Util.GetParentRowSel(GridForm);
                    dtGRID.NOTIFY_ROW = rowSel;
                    dtGRID.NOTIFYRESULTS = 0;
                    SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 51), (int)hWndGrid);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Only records where the cell being left is. Grid_AfterCellActivate's messages then carry
        /// this position.
        /// </summary>
        private void Grid_BeforeCellDeactivate(object sender, CancelEventArgs e)
        {
            try
            {
                dtGRID.NB_SEL = Util.GetBandSel(GridForm);
                dtGRID.NOTIFY_KEY = Util.GetParentRowSel(GridForm);
                dtGRID.NOTIFY_ROW = Util.GetRowSel(GridForm);
                dtGRID.NOTIFY_COL = Util.GetColSel(GridForm);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Cell button clicks are reported as code 67 with the cell's own position. Columns whose
        /// type in band ACCESS_NB is DateTime are skipped.
        /// </summary>
        private void Grid_ClickCellButton(object sender, CellEventArgs e)
        {
            try
            {
                if (GridForm.DisplayLayout.Bands[dtGRID.ACCESS_NB].Columns[e.Cell.Column.Index].DataType.ToString() == "System.DateTime")
                {
                    return;
                }
                dtGRID.NB_SEL = e.Cell.Row.Band.Index;
                dtGRID.NOTIFY_KEY = ((dtGRID.NB_SEL == 0) ? 0 : (e.Cell.Row.ParentRow.Index + 1));
                dtGRID.NOTIFY_ROW = e.Cell.Row.Index;
                dtGRID.NOTIFY_COL = e.Cell.Column.Index;
                dtGRID.NOTIFYRESULTS = 0;
                SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 67), (int)hWndGrid);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Asks the parent with code 42 whether editing may start. Answer 1 cancels it. A start
        /// requested through Grid_EnterEditMode is let through once without asking, and nothing is
        /// sent while no row or column is selected.
        /// </summary>
        private void Grid_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            try
            {
                if (IsEventEnterMode)
                {
                    IsEventEnterMode = false;
                    return;
                }
                dtGRID.NOTIFY_ROW = Util.GetRowSel(GridForm);
                dtGRID.NOTIFY_COL = Util.GetColSel(GridForm);
                dtGRID.NB_SEL = Util.GetBandSel(GridForm);
                dtGRID.NOTIFY_KEY = Util.GetParentRowSel(GridForm);
                dtGRID.NOTIFY_ROW = Util.GetRowSel(GridForm);
                dtGRID.NOTIFY_COL = Util.GetColSel(GridForm);
                dtGRID.NOTIFYRESULTS = 0;
                if (dtGRID.NOTIFY_ROW < 0 || dtGRID.NOTIFY_COL < 0)
                {
                    return;
                }
                SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 42), (int)hWndGrid);
                if (dtGRID.NOTIFYRESULTS == 1)
                {
                    e.Cancel = true;
                }
                dtGRID.NOTIFYRESULTS = 0;
                // Only if the cell is already in edit mode, the caret moves to the end of the
                // text.
                if (GridForm.ActiveCell != null && GridForm.ActiveCell.IsInEditMode)
                {
                    EmbeddableEditorBase editorResolved = GridForm.ActiveCell.EditorResolved;
                    if (editorResolved.SupportsSelectableText)
                    {
                        editorResolved.SelectionStart = editorResolved.TextLength;
                        editorResolved.SelectionLength = editorResolved.TextLength;
                        IsEventExitMode = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Asks the parent with code 43 whether an edit may end. Answer 1 cancels it, which keeps
        /// the cell in edit mode. The column list is chosen from ACCESS_NB before any early return.
        /// </summary>
        private void Grid_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            try
            {
                dtGRID.m_ListCol = dtGRID.m_ListCol_0;
                if (dtGRID.ACCESS_NB == 1)
                {
                    dtGRID.m_ListCol = dtGRID.m_ListCol_1;
                }
                // Once the form is closing, edits end without asking.
                if (IsEventClose)
                {
                    return;
                }
                // An exit started by Grid_ExitEditMode, Grid_AddRow or Grid_InsertRow is let
                // through once without asking.
                if (IsEventExitMode)
                {
                    IsEventExitMode = false;
                    return;
                }
                dtGRID.NB_SEL = Util.GetBandSel(GridForm);
                dtGRID.NOTIFY_KEY = Util.GetParentRowSel(GridForm);
                dtGRID.NOTIFY_ROW = Util.GetRowSel(GridForm);
                dtGRID.NOTIFY_COL = Util.GetColSel(GridForm);
                dtGRID.NOTIFYRESULTS = 0;
                if (dtGRID.NOTIFY_ROW < 0 || dtGRID.NOTIFY_COL < 0)
                {
                    return;
                }
                // Checkbox columns are skipped here; Grid_CellChange sends their code 43 at the
                // moment they change.
                if (GridForm.DisplayLayout.Bands[dtGRID.ACCESS_NB].Columns[dtGRID.NOTIFY_COL].Style == UltraWinGrid.ColumnStyle.CheckBox)
                {
                    return;
                }
                // After a list close-up on a column with a value list other than "...", code 43
                // was already sent by Grid_AfterCellListCloseUp, so it is skipped once here.
                if (!string.IsNullOrEmpty(dtGRID.m_ListCol[dtGRID.NOTIFY_COL].lpList) && dtGRID.m_ListCol[dtGRID.NOTIFY_COL].lpList != "..." && IsEventCloseUp)
                {
                    IsEventCloseUp = false;
                    return;
                }
                IsEventCloseUp = false;
                SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 43), (int)hWndGrid);
                if (dtGRID.NOTIFYRESULTS == 1)
                {
                    e.Cancel = true;
                }
                dtGRID.NOTIFYRESULTS = 0;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// When a cell list is about to open (and the form is not closing), records the cell with
        /// KEY 13 and sends code 38, then code 4 without the row check. It then sets
        /// IsEventDropDown.
        /// </summary>
        private void Grid_BeforeCellListDropDown(object sender, CancelableCellEventArgs e)
        {
            try
            {
                if (!IsEventClose)
                {
                    dtGRID.NB_SEL = e.Cell.Row.Band.Index;
                    dtGRID.NOTIFY_KEY = ((dtGRID.NB_SEL == 0) ? 0 : (e.Cell.Row.ParentRow.Index + 1));
                    dtGRID.NOTIFY_ROW = e.Cell.Row.Index;
                    dtGRID.NOTIFY_COL = e.Cell.Column.Index;
                    dtGRID.KEY = 13;
                    dtGRID.NOTIFYRESULTS = 0;
                    if (dtGRID.NOTIFY_ROW >= 0 && dtGRID.NOTIFY_COL >= 0)
                    {
                        SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 38), (int)hWndGrid);
                        SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 4), (int)hWndGrid, ConIndex: false);
                        IsEventDropDown = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// When a cell list closes (and the form is not closing), sends code 43 and then code 12
        /// for the cell. IsEventCloseUp is set first, so the edit-end check that follows does not
        /// send 43 again.
        /// </summary>
        private void Grid_AfterCellListCloseUp(object sender, CellEventArgs e)
        {
            try
            {
                IsEventDropDown = false;
                if (!IsEventClose)
                {
                    dtGRID.NB_SEL = e.Cell.Row.Band.Index;
                    dtGRID.NOTIFY_KEY = ((dtGRID.NB_SEL == 0) ? 0 : (e.Cell.Row.ParentRow.Index + 1));
                    dtGRID.NOTIFY_ROW = e.Cell.Row.Index;
                    dtGRID.NOTIFY_COL = e.Cell.Column.Index;
                    dtGRID.KEY = 13;
                    dtGRID.NOTIFYRESULTS = 0;
                    if (dtGRID.NOTIFY_ROW >= 0 && dtGRID.NOTIFY_COL >= 0)
                    {
                        IsEventCloseUp = true;
                        SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 43), (int)hWndGrid);
                        SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 12), (int)hWndGrid);
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// After grid actions 42 or 43, any edit in progress is ended through Grid_ExitEditMode.
        /// Actions 51, 48 and 49 are reported with codes 62, 61 and 60; for example, action 48
        /// sends 61.
        /// </summary>
        private void Grid_AfterPerformAction(object sender, AfterUltraGridPerformActionEventArgs e)
        {
            if (e.UltraGridAction == (UltraGridAction)42 || e.UltraGridAction == (UltraGridAction)43)
            {
                Grid_ExitEditMode();
            }
            if (e.UltraGridAction != (UltraGridAction)51 && e.UltraGridAction != (UltraGridAction)48 && e.UltraGridAction != (UltraGridAction)49)
            {
                return;
            }
            int NotifyCode = -1;
            if (e.UltraGridAction == (UltraGridAction)51)
            {
                NotifyCode = 62;
            }
            if (e.UltraGridAction == (UltraGridAction)48)
            {
                NotifyCode = 61;
            }
            if (e.UltraGridAction == (UltraGridAction)49)
            {
                NotifyCode = 60;
            }
            if (NotifyCode == -1)
            {
                return;
            }
            try
            {
                dtGRID.NB_SEL = Util.GetBandSel(GridForm);
                dtGRID.NOTIFY_KEY = Util.GetParentRowSel(GridForm);
                dtGRID.NOTIFY_ROW = Util.GetRowSel(GridForm);
                dtGRID.NOTIFY_COL = Util.GetColSel(GridForm);
                dtGRID.NOTIFYRESULTS = 0;
                SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, (short)NotifyCode), (int)hWndGrid);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Runs before grid actions. Actions 42 and 43 are cancelled unless dtGRID.Tab is set.
        /// Action 50 is cancelled while a cell is active. In a group layout, up and down moves are
        /// replaced by moving to the same column in the previous or next sibling row.
        /// </summary>
        private void Grid_BeforePerformAction(object sender, BeforeUltraGridPerformActionEventArgs e)
        {
            try
            {
                // The band is read first. If band ACCESS_NB does not exist, the catch returns
                // quietly and no action is cancelled.
                UltraGridBand ultraGridBand = GridForm.DisplayLayout.Bands[dtGRID.ACCESS_NB];
                if ((e.UltraGridAction == (UltraGridAction)42 || e.UltraGridAction == (UltraGridAction)43) && !dtGRID.Tab)
                {
                    e.Cancel = true;
                }
                if (e.UltraGridAction == (UltraGridAction)50 && GridForm.ActiveCell != null)
                {
                    e.Cancel = true;
                }
                if ((e.UltraGridAction == UltraGridAction.BelowCell || e.UltraGridAction == UltraGridAction.AboveCell) && GridForm.ActiveCell != null && ultraGridBand.RowLayoutStyle == RowLayoutStyle.GroupLayout)
                {
                    e.Cancel = true;
                    UltraGridCell activeCell = ((UltraWinGrid.UltraGrid)sender).ActiveCell;
                    if (activeCell == null)
                    {
                        return;
                    }
                    UltraGridRow row = activeCell.Row;
                    SiblingRow sibling = ((e.UltraGridAction == UltraGridAction.AboveCell) ? SiblingRow.Previous : SiblingRow.Next);
                    // Collapsed rows are skipped, and a parent row's sibling band may be entered.
                    // A sibling with a negative index is not used.
                    UltraGridRow sibling2 = row.GetSibling(sibling, skipCollapsedRows: true, refreshSortedColumns: false, enterSiblingBandIfParent: true);
                    if (sibling2 != null && sibling2.Index >= 0)
                    {
                        row.Cells[activeCell.Column].Selected = false;
                        sibling2.Cells[activeCell.Column].Selected = true;
                        sibling2.Cells[activeCell.Column].Activate();
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: false);
            }
        }

        /// <summary>
        /// Cell-range delete, copy and cut are reported as codes 47, 46 and 45, and answer 1
        /// cancels the operation. Any other operation goes ahead without a message.
        /// </summary>
        private void Grid_BeforeMultiCellOperation(object sender, BeforeMultiCellOperationEventArgs e)
        {
            int NotifyCode = -1;
            if (e.Operation == MultiCellOperation.Delete)
            {
                NotifyCode = 47;
            }
            if (e.Operation == MultiCellOperation.Copy)
            {
                NotifyCode = 46;
            }
            if (e.Operation == MultiCellOperation.Cut)
            {
                NotifyCode = 45;
            }
            if (NotifyCode == -1)
            {
                return;
            }
            try
            {
                dtGRID.NB_SEL = Util.GetBandSel(GridForm);
                dtGRID.NOTIFY_KEY = Util.GetParentRowSel(GridForm);
                dtGRID.NOTIFY_ROW = Util.GetRowSel(GridForm);
                dtGRID.NOTIFY_COL = Util.GetColSel(GridForm);
                dtGRID.NOTIFYRESULTS = 0;
                SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, (short)NotifyCode), (int)hWndGrid);
                if (dtGRID.NOTIFYRESULTS == 1)
                {
                    e.Cancel = true;
                }
                dtGRID.NOTIFYRESULTS = 0;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Ends editing of the active cell without asking the parent. IsEventExitMode makes
        /// Grid_BeforeExitEditMode let this one exit through silently.
        /// </summary>
        public void Grid_ExitEditMode()
        {
            if (GridForm.ActiveCell != null && GridForm.ActiveCell.IsInEditMode)
            {
                IsEventExitMode = true;
                GridForm.PerformAction(UltraGridAction.ExitEditMode);
            }
        }

        /// <summary>
        /// Starts editing the active cell without asking the parent. IsEventEnterMode makes
        /// Grid_BeforeEnterEditMode skip code 42 for this one request.
        /// </summary>
        public void Grid_EnterEditMode()
        {
            if (GridForm.ActiveCell != null)
            {
                IsEventEnterMode = true;
                GridForm.PerformAction(UltraGridAction.EnterEditMode);
            }
        }

        /// <summary>
        /// Adds an empty row to band nbanda and returns its index. It returns -1 when there is no
        /// grid, AddNew gives no row, or an exception occurs. Both one-shot flags are set first:
        /// the exit from editing caused by the add is not reported, and Grid_AfterRowInsert skips
        /// the costs refresh. Code 32 is still sent.
        /// </summary>
        public int Grid_AddRow(int nbanda)
        {
            int result = -1;
            if (GridForm == null)
            {
                return -1;
            }
            try
            {
                IsEventExitMode = true;
                IsEventInsertMode = true;
                UltraGridRow ultraGridRow = GridForm.DisplayLayout.Bands[nbanda].AddNew();
                if (ultraGridRow != null)
                {
                    result = ultraGridRow.Index;
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: false);
                return -1;
            }
            return result;
        }

        /// <summary>
        /// Reports the current position to the parent as code 47 and ignores the answer.
        /// </summary>
        public void Grid_Paste()
        {
            try
            {
                dtGRID.NB_SEL = Util.GetBandSel(GridForm);
                dtGRID.NOTIFY_KEY = Util.GetParentRowSel(GridForm);
                dtGRID.NOTIFY_ROW = Util.GetRowSel(GridForm);
                dtGRID.NOTIFY_COL = Util.GetColSel(GridForm);
                dtGRID.NOTIFYRESULTS = 0;
                SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 47), (int)hWndGrid);
                dtGRID.NOTIFYRESULTS = 0;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Like Grid_AddRow, but the new row is moved to position New, and the view is scrolled
        /// back to the row that was at the top. New 0 puts the row first. Row selections are
        /// cleared, and the returned index is taken after the move.
        /// </summary>
        public int Grid_InsertRow(int nbanda, int New)
        {
            int result = -1;
            if (GridForm == null)
            {
                return -1;
            }
            try
            {
                IsEventExitMode = true;
                IsEventInsertMode = true;
                int topVisibleRow = Util.GetTopVisibleRow(GridForm);
                UltraGridRow ultraGridRow = GridForm.DisplayLayout.Bands[nbanda].AddNew();
                if (ultraGridRow != null)
                {
                    ultraGridRow.ParentCollection.Move(ultraGridRow, New);
                    if (topVisibleRow >= 0)
                    {
                        GridForm.ActiveRowScrollRegion.ScrollRowIntoView(Util.GetRowGrid(GridForm, topVisibleRow, dtGRID.ACCESS_NB, dtGRID.ACCESS_KEY - 1));
                    }
                    else
                    {
                        GridForm.ActiveRowScrollRegion.ScrollRowIntoView(ultraGridRow);
                    }
                    if (GridForm.Selected != null)
                    {
                        GridForm.Selected.Rows.Clear();
                    }
                    result = ultraGridRow.Index;
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: false);
                return -1;
            }
            return result;
        }

        /// <summary>
        /// Returns true when the row has already been marked by its Tag (or when there is no grid
        /// or row). Otherwise it sends code 86 for the row and returns false. It does not change
        /// rd.Tag, so it keeps reporting on every call until something else marks the row.
        /// </summary>
        public bool Grid_InitRow(UltraGridRow rd)
        {
            bool result = true;
            if (GridForm == null || rd == null)
            {
                return true;
            }
            try
            {
                if (rd.Tag == null || !(bool)rd.Tag)
                {
                    dtGRID.NB_SEL = rd.Band.Index;
                    dtGRID.NOTIFY_KEY = ((dtGRID.NB_SEL == 0) ? 0 : (rd.ParentRow.Index + 1));
                    dtGRID.NOTIFY_ROW = rd.Index;
                    dtGRID.NOTIFY_COL = 0;
                    SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 86), (int)hWndGrid);
                    result = false;
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: false);
            }
            return result;
        }

        /// <summary>
        /// Deletes rd without a prompt and returns the delete result as an int (0 for no row or an
        /// exception). The index is taken before the delete, so the active row is cleared only if
        /// it sits at that old index. IsEventDeleteMode keeps Grid_AfterRowsDeleted from choosing a
        /// new active row.
        /// </summary>
        public int Grid_DeleteRow(UltraGridRow rd)
        {
            int result = 0;
            if (rd == null)
            {
                return result;
            }
            try
            {
                int index = rd.Index;
                dtGRID.IsKeydel = false;
                result = Util.ToInt32(rd.Delete(displayPrompt: false));
                if (rd.IsDeleted)
                {
                    if (GridForm.ActiveRow != null && GridForm.ActiveRow.Index == index)
                    {
                        GridForm.ActiveRow = null;
                    }
                    IsEventDeleteMode = true;
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: false);
            }
            return result;
        }

        private void Grid_CellListSelect(object sender, CellEventArgs e)
        {
        }

        /// <summary>
        /// An insert started by the Insert key while dtGRID.insert is off is cancelled without
        /// asking. Every other insert is reported as code 34, and answer 1 cancels it.
        /// </summary>
        private void Grid_BeforeRowInsert(object sender, BeforeRowInsertEventArgs e)
        {
            try
            {
                if (!dtGRID.insert && dtGRID.IsKeyinsert)
                {
                    dtGRID.IsKeyinsert = false;
                    e.Cancel = true;
                    return;
                }
                dtGRID.NB_SEL = Util.GetBandSel(GridForm);
                dtGRID.NOTIFY_KEY = Util.GetParentRowSel(GridForm);
                dtGRID.NOTIFY_ROW = Util.GetRowSel(GridForm);
                dtGRID.NOTIFY_COL = Util.GetColSel(GridForm);
                dtGRID.NOTIFYRESULTS = 0;
                SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 34), (int)hWndGrid);
                if (dtGRID.NOTIFYRESULTS == 1)
                {
                    e.Cancel = true;
                }
                dtGRID.NOTIFYRESULTS = 0;
                dtGRID.IsKeyinsert = false;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// A delete started by the Delete key while dtGRID.del is off is cancelled without asking.
        /// Every other delete is reported as code 33, and answer 1 cancels it. NB_SEL and
        /// NOTIFY_KEY are not refreshed here, and Grid_AfterRowsDeleted uses their earlier values.
        /// </summary>
        private void Grid_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            try
            {
                if (!dtGRID.del && dtGRID.IsKeydel)
                {
                    dtGRID.IsKeydel = false;
                    e.Cancel = true;
                    return;
                }
                dtGRID.NOTIFY_ROW = Util.GetRowSel(GridForm);
                dtGRID.NOTIFY_COL = Util.GetColSel(GridForm);
                dtGRID.NOTIFYRESULTS = 0;
                SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 33), (int)hWndGrid);
                if (dtGRID.NOTIFYRESULTS == 1)
                {
                    e.Cancel = true;
                }
                dtGRID.NOTIFYRESULTS = 0;
                dtGRID.IsKeydel = false;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Sends code 32 with the new row's own band, parent key and index. The costs panel is
        /// refreshed only for inserts this code did not start through Grid_AddRow or
        /// Grid_InsertRow.
        /// </summary>
        private void Grid_AfterRowInsert(object sender, RowEventArgs e)
        {
            try
            {
                dtGRID.NB_SEL = e.Row.Band.Index;
                dtGRID.NOTIFY_KEY = ((dtGRID.NB_SEL == 0) ? 0 : (e.Row.ParentRow.Index + 1));
                dtGRID.NOTIFY_ROW = e.Row.Index;
                dtGRID.NOTIFY_COL = Util.GetColSel(GridForm);
                dtGRID.NOTIFYRESULTS = 0;
                SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 32), (int)hWndGrid);
                if (!IsEventInsertMode)
                {
                    SetItemsCostes();
                }
                IsEventInsertMode = false;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Sends code 31, then activates the row that now holds the deleted row's position, or the
        /// one before it if the deleted row was last. For example, with 5 rows left, a deleted row
        /// 5 activates row 4 and a deleted row 2 activates the new row 2. This step is skipped when
        /// Grid_DeleteRow did the delete.
        /// </summary>
        private void Grid_AfterRowsDeleted(object sender, EventArgs e)
        {
            try
            {
                SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 31), (int)hWndGrid);
                int fila = dtGRID.NOTIFY_ROW;
                int filas = 0;
                if (fila != -1 && !IsEventDeleteMode)
                {
                    // In band 0, or without a parent key, the top-level rows are counted. In a
                    // child band, the rows under parent NOTIFY_KEY - 1 are counted.
                    if (dtGRID.NB_SEL == 0 || dtGRID.NOTIFY_KEY <= 0)
                    {
                        filas = GridForm.Rows.Count;
                    }
                    else if (GridForm.Rows.Count > 0)
                    {
                        filas = GridForm.Rows[dtGRID.NOTIFY_KEY - 1].ChildBands[0].Rows.Count;
                    }
                    if (fila >= filas)
                    {
                        fila--;
                    }
                    if (fila >= 0 && fila < filas)
                    {
                        Util.GetRowGrid(GridForm, fila, dtGRID.NB_SEL, dtGRID.NOTIFY_KEY - 1)?.Activate();
                    }
                }
                SetItemsCostes();
                IsEventDeleteMode = false;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        private void Grid_DoubleClick(object sender, EventArgs e)
        {
        }

        private void Grid_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Finds the grid element under the mouse at call time, then records its band, row, column
        /// and where the click was (cell, row label, column header or band header). It sends the
        /// given code only when the element is something that can be selected. Clicking the
        /// row/column corner or the selector header in a two-band grid collapses all top-level rows
        /// first.
        /// </summary>
        private void EventoClick(int Notify)
        {
            try
            {
                if (GridForm.DisplayLayout == null)
                {
                    return;
                }
                UIElement uIElement = GridForm.DisplayLayout.UIElement;
                // The position is read from the mouse itself rather than from the event, so every
                // mouse handler can share this method.
                Point cursorPosition = MousePosition;
                Point point = ((Control)GridForm).PointToClient(cursorPosition);
                UIElement uIElement2 = uIElement.ElementFromPoint(point);
                if (uIElement2 == null)
                {
                    return;
                }
                if (uIElement2.SelectableItem != null && (uIElement2.GetType() == typeof(UltraWinGrid.RowColRegionIntersectionUIElement) || uIElement2.GetType() == typeof(UltraWinGrid.RowSelectorHeaderUIElement)) && GridForm.DisplayLayout.Bands.Count > 1)
                {
                    for (int i = 0; i < GridForm.Rows.Count; i++)
                    {
                        GridForm.Rows[i].Expanded = false;
                    }
                }
                dtGRID.NB_SEL = Util.GetBandSel(GridForm);
                dtGRID.NOTIFY_KEY = Util.GetParentRowSel(GridForm);
                dtGRID.NOTIFY_ROW = Util.GetRowSel(GridForm);
                dtGRID.NOTIFY_COL = Util.GetColSel(GridForm);
                dtGRID.NOTIFYRESULTS = 0;
                // POS starts as NOWHERE. The checks below run in order, so an element matching
                // more than one check keeps the last result.
                dtGRID.POS = Util.TABLEPOSNET.NOWHERE;
                dtGRID.NOTIFYRESULTS = 0;
                UltraGridCell ultraGridCell = null;
                // The position recorded above from the selection is replaced by the clicked row
                // and cell when the element belongs to a row.
                UltraGridRow ultraGridRow = uIElement2.GetContext(typeof(UltraGridRow)) as UltraGridRow;
                if (ultraGridRow != null)
                {
                    dtGRID.NB_SEL = ultraGridRow.Band.Index;
                    dtGRID.NOTIFY_KEY = ((dtGRID.NB_SEL == 0) ? 0 : (ultraGridRow.ParentRow.Index + 1));
                    dtGRID.NOTIFY_ROW = ultraGridRow.Index;
                    ultraGridCell = uIElement2.GetContext(typeof(UltraGridCell)) as UltraGridCell;
                    if (ultraGridCell != null)
                    {
                        dtGRID.NOTIFY_COL = ultraGridCell.Column.Index;
                    }
                }
                if (uIElement2.SelectableItem != null)
                {
                    if (uIElement2.SelectableItem.GetType() == typeof(UltraWinGrid.UltraGridRow) && ultraGridCell == null)
                    {
                        dtGRID.POS = Util.TABLEPOSNET.ONLABEL;
                    }
                    if (uIElement2.SelectableItem.GetType() == typeof(UltraWinGrid.UltraGridCell))
                    {
                        dtGRID.POS = Util.TABLEPOSNET.ONCELL;
                    }
                    if (uIElement2.SelectableItem.GetType() == typeof(UltraWinGrid.ColumnHeader))
                    {
                        UltraWinGrid.ColumnHeader columnHeader = uIElement2.GetContext(typeof(UltraWinGrid.ColumnHeader)) as UltraWinGrid.ColumnHeader;
                        dtGRID.NOTIFY_COL = columnHeader.Column.Index;
                        dtGRID.POS = Util.TABLEPOSNET.ONHEADING;
                    }
                    // A band header reports row -4 with POS ONLABEL.
                    if (uIElement2.SelectableItem.GetType() == typeof(UltraWinGrid.BandHeader))
                    {
                        dtGRID.NOTIFY_ROW = -4;
                        dtGRID.POS = Util.TABLEPOSNET.ONLABEL;
                    }
                    // SendMessageGRID exempts only code 18 of the click codes from its row check.
                    // Right clicks, mouse-ups and double clicks are dropped while no row is
                    // selected.
                    SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, (short)Notify), (int)hWndGrid);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Left (or other) clicks send 18, right clicks 26.
        /// </summary>
        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                int Notify = 18;
                if (e.Button == MouseButtons.Right)
                {
                    Notify = 26;
                }
                EventoClick(Notify);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Button release sends 72, or 70 for the right button.
        /// </summary>
        private void Grid_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                int Notify = 72;
                if (e.Button == MouseButtons.Right)
                {
                    Notify = 70;
                }
                EventoClick(Notify);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        private void Grid_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Double clicks send 11, or 27 for the right button.
        /// </summary>
        private void Grid_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                int Notify = 11;
                if (e.Button == MouseButtons.Right)
                {
                    Notify = 27;
                }
                EventoClick(Notify);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        private void Grid_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            // A press on a cell's editor may not reach the grid's MouseClick, so the entered cell
            // element reports its next press once through Cell_MouseDown.
            if (!IsEventClose && e.Element is EmbeddableUIElementBase element && GetCell(element) != null)
            {
                // The handler is removed before it is added, so entering the same element again
                // does not attach it twice.
                element.MouseDown -= Cell_MouseDown;
                element.MouseDown += Cell_MouseDown;
                IsEventFired = true;
            }
        }

        private void Grid_MouseLeaveElement(object sender, UIElementEventArgs e)
        {
        }

        /// <summary>
        /// Reports one press per element entry as a click. It reads Control.MouseButtons, so a
        /// right press sends 26 and any other press sends 18.
        /// </summary>
        private void Cell_MouseDown(object sender, EmbeddableMouseDownEventArgs e)
        {
            try
            {
                if (IsEventFired)
                {
                    int Notify = 18;
                    if (Control.MouseButtons == MouseButtons.Right)
                    {
                        Notify = 26;
                    }
                    EventoClick(Notify);
                    IsEventFired = false;
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Activates the double-clicked cell and starts editing it with the caret at the end of the
        /// text. PerformAction is called directly, so Grid_BeforeEnterEditMode still asks the
        /// parent with code 42.
        /// </summary>
        private void Grid_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            try
            {
                e.Cell.Activate();
                UltraGridCell activeCell = GridForm?.ActiveCell;
                if (activeCell != null && !activeCell.IsInEditMode && activeCell.CanEnterEditMode)
                {
                    GridForm.PerformAction(UltraGridAction.EnterEditMode);
                    UltraWinGrid.UltraGridCell activeCell2 = GridForm.ActiveCell;
                    if (activeCell2 != null && activeCell2.IsInEditMode)
                    {
                        EmbeddableEditorBase editorResolved = GridForm.ActiveCell.EditorResolved;
                        if (editorResolved.SupportsSelectableText)
                        {
                            editorResolved.SelectionStart = editorResolved.TextLength;
                            editorResolved.SelectionLength = editorResolved.TextLength;
                            IsEventExitMode = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Walks up the parent chain and returns the first CellUIElement, or null at the top.
        /// </summary>
        private CellUIElement GetCell(UIElement el)
        {
            if (el == null)
            {
                return null;
            }
            if (el is CellUIElement)
            {
                return (CellUIElement)el;
            }
            return GetCell(el.Parent);
        }

        /// <summary>
        /// Before the preview, each top-level row not yet marked is marked and reported as code 84,
        /// so the parent can prepare rows that were never drawn on screen. Rows are preloaded for
        /// printing and set back to load on demand afterwards.
        /// </summary>
        public void PrintPreview()
        {
            try
            {
                for (int i = 0; i < GridForm.Rows.Count; i++)
                {
                    if (GridForm.Rows[i].Tag == null || !(bool)GridForm.Rows[i].Tag)
                    {
                        GridForm.Rows[i].Tag = true;
                        dtGRID.NB_SEL = GridForm.Rows[i].Band.Index;
                        dtGRID.NOTIFY_KEY = ((dtGRID.NB_SEL == 0) ? 0 : (GridForm.Rows[i].ParentRow.Index + 1));
                        dtGRID.NOTIFY_ROW = GridForm.Rows[i].Index;
                        dtGRID.NOTIFY_COL = 0;
                        SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 84), (int)hWndGrid, ConIndex: false);
                    }
                }
                GridForm.DisplayLayout.LoadStyle = LoadStyle.PreloadRows;
                c_pdSetupMain.DefaultPageSettings.Landscape = true;
                GridForm.PrintPreview(GridForm.DisplayLayout, c_pdSetupMain);
                GridForm.DisplayLayout.LoadStyle = LoadStyle.LoadOnDemand;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Prints the whole layout in landscape without first reporting unmarked rows.
        /// </summary>
        public void Print()
        {
            try
            {
                c_pdSetupMain.DefaultPageSettings.Landscape = true;
                GridForm.Print(GridForm.DisplayLayout, c_pdSetupMain);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Marks and reports unmarked top-level rows as PrintPreview does, preloads rows, and
        /// returns what the export call returns. strFile is passed by reference to that call. This
        /// method has no catch, so exceptions reach the caller.
        /// </summary>
        public int ExportarGrid(bool conGest, ref string strFile)
        {
            for (int i = 0; i < GridForm.Rows.Count; i++)
            {
                if (GridForm.Rows[i].Tag == null || !(bool)GridForm.Rows[i].Tag)
                {
                    GridForm.Rows[i].Tag = true;
                    dtGRID.NB_SEL = GridForm.Rows[i].Band.Index;
                    dtGRID.NOTIFY_KEY = ((dtGRID.NB_SEL == 0) ? 0 : (GridForm.Rows[i].ParentRow.Index + 1));
                    dtGRID.NOTIFY_ROW = GridForm.Rows[i].Index;
                    dtGRID.NOTIFY_COL = 0;
                    SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 84), (int)hWndGrid, ConIndex: false);
                }
            }
            GridForm.DisplayLayout.LoadStyle = LoadStyle.PreloadRows;
            int result = CM.ExportarGridExcel(GridForm, GridExcelExporterMain, saveFileDialogMain, GridDocumentExporterMain, "Grid", ultraGridWordWriter1, conGest, ref strFile);
            GridForm.DisplayLayout.LoadStyle = LoadStyle.LoadOnDemand;
            return result;
        }

        /// <summary>
        /// DateTime and Double columns skip the grid's custom filter dialog and use Util's date or
        /// value filter instead.
        /// </summary>
        private void Grid_BeforeCustomRowFilterDialog(object sender, BeforeCustomRowFilterDialogEventArgs e)
        {
            try
            {
                if (e.Column.DataType.ToString() == "System.DateTime")
                {
                    e.Cancel = true;
                    Util.FiltrarPorFechas(GridForm, e.Column.Index);
                }
                if (e.Column.DataType.ToString() == "System.Double")
                {
                    e.Cancel = true;
                    Util.FiltrarPorValor(GridForm, e.Column.Index);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Saves the filters under m_NameTbl, refreshes the costs panel and sends code 85, which is
        /// sent even when no row is selected.
        /// </summary>
        private void Grid_AfterRowFilterChanged(object sender, AfterRowFilterChangedEventArgs e)
        {
            Util.SaveFiltrosGRIG(GridForm, dtGRID.m_NameTbl);
            SetItemsCostes();
            SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 85), (int)hWndGrid);
        }

        private void Grid_BeforeRowFilterChanged(object sender, BeforeRowFilterChangedEventArgs e)
        {
        }

        /// <summary>
        /// Rows that Util.IsFilaVacia considers empty are never hidden by a filter.
        /// </summary>
        private void Grid_FilterRow(object sender, FilterRowEventArgs e)
        {
            try
            {
                if (e.RowFilteredOut && Util.IsFilaVacia(e.Row))
                {
                    e.RowFilteredOut = false;
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Each cell change first runs the costs check of Grid_AfterCellUpdate. For checkbox
        /// columns it also sends code 43 at once, because Grid_BeforeExitEditMode skips them.
        /// </summary>
        private void Grid_CellChange(object sender, CellEventArgs e)
        {
            try
            {
                Grid_AfterCellUpdate(sender, e);
                if (GridForm.DisplayLayout.Bands[e.Cell.Band.Index].Columns[e.Cell.Column.Index].Style != UltraWinGrid.ColumnStyle.CheckBox)
                {
                    return;
                }
                dtGRID.m_ListCol = dtGRID.m_ListCol_0;
                if (dtGRID.ACCESS_NB == 1)
                {
                    dtGRID.m_ListCol = dtGRID.m_ListCol_1;
                }
                if (!IsEventClose)
                {
                    dtGRID.NB_SEL = e.Cell.Band.Index;
                    dtGRID.NOTIFY_KEY = Util.GetParentRowSel(GridForm);
                    dtGRID.NOTIFY_ROW = e.Cell.Row.Index;
                    dtGRID.NOTIFY_COL = e.Cell.Column.Index;
                    dtGRID.NOTIFYRESULTS = 0;
                    if (dtGRID.NOTIFY_ROW >= 0 && dtGRID.NOTIFY_COL >= 0)
                    {
                        SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 43), (int)hWndGrid);
                        dtGRID.NOTIFYRESULTS = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// Moves the costs panel to the top-level row of the new cell selection: the row itself in
        /// band 0, or its parent in a child band. It sends -1 when no cells are selected. The
        /// previous highlighted parent row is reset, and a new one is highlighted when the
        /// selection is in a child band.
        /// </summary>
        private void Grid_BeforeSelectChange(object sender, BeforeSelectChangeEventArgs e)
        {
            try
            {
                if (dtGRID.formCostes != null)
                {
                    int fila = -1;
                    if (e.NewSelections.Cells.Count > 0 && e.NewSelections.Cells[0].Band.Index == 0)
                    {
                        fila = e.NewSelections.Cells[0].Row.Index;
                    }
                    if (e.NewSelections.Cells.Count > 0 && e.NewSelections.Cells[0].Band.Index > 0)
                    {
                        fila = e.NewSelections.Cells[0].Row.ParentRow.Index;
                    }
                    dtGRID.formCostes.ItemActivate(fila);
                }
                if (ParentRowSel != null && GridForm.DisplayLayout.Appearances.Exists("UnSelectRow"))
                {
                    ParentRowSel.Appearance = GridForm.DisplayLayout.Appearances["UnSelectRow"];
                    ParentRowSel = null;
                }
                // The highlight also needs a row to be selected at this moment, before the change
                // is applied.
                if (((e.NewSelections.Cells.Count > 0 && e.NewSelections.Cells[0].Band.Index > 0) || (e.NewSelections.Rows.Count > 0 && e.NewSelections.Rows[0].Band.Index > 0)) && Util.GetRowSel(GridForm) >= 0)
                {
                    dtGRID.NB_SEL = Util.GetBandSel(GridForm);
                    dtGRID.NOTIFY_KEY = Util.GetParentRowSel(GridForm);
                    if (e.NewSelections.Cells.Count > 0 && e.NewSelections.Cells[0].Band.Index > 0)
                    {
                        ParentRowSel = e.NewSelections.Cells[0].Row.ParentRow;
                    }
                    else
                    {
                        ParentRowSel = e.NewSelections.Rows[0].ParentRow;
                    }
                    if (GridForm.DisplayLayout.Appearances.Exists("SelectRow"))
                    {
                        ParentRowSel.Appearance = GridForm.DisplayLayout.Appearances["SelectRow"];
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        private void GridDocumentExporterMain_BeginExport(object sender, Infragistics.Win.UltraWinGrid.DocumentExport.BeginExportEventArgs e)
        {
        }

        /// <summary>
        /// Sends a notification and returns the send result. It sends nothing and returns 0 when
        /// the parent handle is zero, when dtGRID.Message is off, or when ConIndex is true and no
        /// row is selected. Codes 85, 84, 86 and 18 are exempt from the row check. The code is read
        /// from the high word of wParam.
        /// </summary>
        private int SendMessageGRID(nint hWnd, int wMsg, int wParam, int lParam, bool ConIndex = true)
        {
            int result = 0;
            try
            {
                if (hWnd == IntPtr.Zero)
                {
                    return result;
                }
                if (!dtGRID.Message)
                {
                    return 0;
                }
                if (ConIndex && Util.HiWord(wParam) != 85 && Util.HiWord(wParam) != 84 && Util.HiWord(wParam) != 86 && Util.HiWord(wParam) != 18 && Util.GetRowSel(GridForm) < 0)
                {
                    return 0;
                }
                result = Util.SendMessage(hWnd, wMsg, wParam, lParam);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
            return result;
        }

        private void Grid_CellDataError(object sender, CellDataErrorEventArgs e)
        {
            try
            {
                // The grid raises no Error event for invalid cell data; other errors go to
                // Grid_Error, which cancels them.
                e.RaiseErrorEvent = false;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        private void Grid_CausesValidationChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When a row whose settings have ReInitialize set is expanded, its last child row is
        /// scrolled into view. Nothing happens when the band's row list is empty.
        /// </summary>
        private void Grid_AfterRowExpanded(object sender, RowEventArgs e)
        {
            try
            {
                dtGRID.m_ListRow = dtGRID.m_ListRow_0;
                if (e.Row.Band.Index == 1)
                {
                    dtGRID.m_ListRow = dtGRID.m_ListRow_1;
                }
                if (dtGRID.m_ListRow.Count == 0)
                {
                    return;
                }
                Util.ROWCFG cfgFila = dtGRID.m_ListRow.Find((Util.ROWCFG x) => x.ListObject == e.Row.ListObject);
                if (cfgFila != null && cfgFila.ReInitialize)
                {
                    RowsCollection rowsCollection = e.Row.ChildBands[0].Rows;
                    if (rowsCollection != null && rowsCollection.Count > 0)
                    {
                        GridForm.ActiveRowScrollRegion.ScrollRowIntoView(rowsCollection[rowsCollection.Count - 1]);
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// When a costs form is attached, it is refilled from the grid using column ColformCostes.
        /// The selected top-level row is then activated in it, or row 0 when none is selected.
        /// Loading, inserts, deletes, filtering, sorting and edits of that column all call this.
        /// </summary>
        private void SetItemsCostes()
        {
            try
            {
                if (dtGRID.formCostes != null)
                {
                    dtGRID.formCostes.SetItemsPantCostes(GridForm, dtGRID.ColformCostes);
                    if (GridForm.Rows.Count > 0)
                    {
                        int fila = Util.GetRowSel(GridForm);
                        if (fila < 0)
                        {
                            fila = 0;
                        }
                        dtGRID.formCostes.ItemActivate(fila);
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        private void Grid_AfterSortChange(object sender, BandEventArgs e)
        {
            SetItemsCostes();
        }

        private void Grid_AfterCellUpdate(object sender, CellEventArgs e)
        {
            try
            {
                // Only edits in column ColformCostes refresh the costs panel.
                if (dtGRID.formCostes != null && dtGRID.ColformCostes == e.Cell.Column.Index)
                {
                    SetItemsCostes();
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        private void Grid_Error(object sender, UltraWinGrid.ErrorEventArgs e)
        {
            // Every grid error is cancelled.
            e.Cancel = true;
        }

        /// <summary>
        /// Supplies values for summaries of type External. It looks up the entry with the same Key
        /// in the source column's ValSummary, using the column list chosen by ACCESS_NB. When none
        /// matches it supplies null.
        /// </summary>
        private void Grid_ExternalSummaryValueRequested(object sender, ExternalSummaryValueEventArgs e)
        {
            try
            {
                if (e.SummaryValue.SummarySettings.SummaryType.ToString() == "External")
                {
                    dtGRID.m_ListCol = dtGRID.m_ListCol_0;
                    if (dtGRID.ACCESS_NB == 1)
                    {
                        dtGRID.m_ListCol = dtGRID.m_ListCol_1;
                    }
                    object value = null;
                    Util.SUMMAYVALUE resumen = dtGRID.m_ListCol[e.SummaryValue.SummarySettings.SourceColumn.Index].ValSummary.Find((Util.SUMMAYVALUE x) => x.Key == e.SummaryValue.Key);
                    if (resumen != null)
                    {
                        value = resumen.Val;
                    }
                    e.SummaryValue.SetExternalSummaryValue(value);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        private void Grid_AfterColPosChanged(object sender, AfterColPosChangedEventArgs e)
        {
            // Only changes whose type has the bit worth 4 set are reported, and only while
            // ProcessEvent is on. Code 20 carries the first moved column's index.
            if (((int)e.ColumnPosChangedType & 4) == 4 && ProcessEvent)
            {
                UltraWinGrid.UltraGridColumn column = e.ColumnHeaders[0].Column;
                dtGRID.NOTIFY_COL = column.Index;
                SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 20), (int)hWndGrid, ConIndex: false);
            }
        }

        private void Grid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
        }

        private void Grid_Leave(object sender, EventArgs e)
        {
            // On leaving the grid, the session window gets message 106 with lParam 0.
            // GRIDDocument_Activated sends the same message with the grid handle.
            Util.SendMessage(Util.Sesion.win_h, 273, 106, 0);
        }

        private void Grid_Enter(object sender, EventArgs e)
        {
        }

        private void GRIDDocument_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// While ProcessEvent is on, activation sends the grid handle to the session window and
        /// code 4 to the parent, both without the row check.
        /// </summary>
        private void GRIDDocument_Activated(object sender, EventArgs e)
        {
            if (ProcessEvent)
            {
                Util.SendMessage(Util.Sesion.win_h, 273, 106, (int)hWndGrid);
                SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 4), (int)hWndGrid, ConIndex: false);
            }
        }

        /// <summary>
        /// Deactivation sends code 5 to the parent without the row check.
        /// </summary>
        private void GRIDDocument_Deactivate(object sender, EventArgs e)
        {
            SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 5), (int)hWndGrid, ConIndex: false);
        }

        /// <summary>
        /// Reports a sort request as code 55, with NOTIFY_COL set to the first sorted column's
        /// visible position rather than its index. The sort is cancelled when dtGRID.sort is false
        /// after the parent has answered.
        /// </summary>
        private void Grid_BeforeSortChange(object sender, BeforeSortChangeEventArgs e)
        {
            try
            {
                if (IsEventClose)
                {
                    return;
                }
                dtGRID.NB_SEL = Util.GetBandSel(GridForm);
                dtGRID.NOTIFY_KEY = Util.GetParentRowSel(GridForm);
                dtGRID.NOTIFY_ROW = Util.GetRowSel(GridForm);
                dtGRID.NOTIFY_COL = Util.GetColSel(GridForm);
                if (e.SortedColumns.Count > 0)
                {
                    dtGRID.NOTIFY_COL = e.SortedColumns[0].Header.VisiblePosition;
                }
                dtGRID.KEY = 13;
                dtGRID.NOTIFYRESULTS = 0;
                SendMessageGRID(hWndParent, 273, Util.MakeLong((short)dtGRID.id, 55), (int)hWndGrid, ConIndex: false);
                if (!dtGRID.sort)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        /// <summary>
        /// While dtGRID.hand is on, the cursor becomes a hand over row elements and anything inside
        /// a header, and the default cursor elsewhere.
        /// </summary>
        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (IsEventClose || !dtGRID.hand)
                {
                    return;
                }
                UltraWinGrid.UltraGrid ultraGrid = (UltraWinGrid.UltraGrid)sender;
                UIElement uIElement = ultraGrid.DisplayLayout.UIElement.LastElementEntered;
                if (uIElement == null)
                {
                    return;
                }
                if (!(uIElement is UltraWinGrid.RowUIElement))
                {
                    uIElement = uIElement.GetAncestor(typeof(UltraWinGrid.HeaderUIElement));
                }
                if (uIElement != null)
                {
                    ((Control)ultraGrid).Cursor = Cursors.Hand;
                }
                else
                {
                    ((Control)ultraGrid).Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, mostrarMensaje: true);
            }
        }

        private void Grid_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Message 123 is passed on to the parent with the same wParam and lParam. After closing
        /// starts, no message reaches the base form's processing.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == 123 && hWndParent != IntPtr.Zero)
            {
                Util.SendMessage(hWndParent, 123, (int)m.WParam, (int)m.LParam);
            }
            if (!Environment.Is64BitProcess)
            {
                if (!IsEventClose)
                {
                    base.WndProc(ref m);
                }
            }
            else if (!IsEventClose)
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Disposes the designer components, then the form. Any exception during disposal is
        /// swallowed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Designer setup. Several layout values here, such as CellClickAction, AutoFitStyle, row
        /// selector, header and selected row appearances, and the selection types, are set again in
        /// Grid_InitializeLayout when data is bound. Images 0 and 1 of imageList1 are the ones the
        /// code reads.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(UtilNET.GRIDDocument));
            this.RTFDocument_Fill_Panel = new System.Windows.Forms.Panel();
            this.Grid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.FontDialog1 = new System.Windows.Forms.FontDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.c_pdSetupMain = new System.Drawing.Printing.PrintDocument();
            this.GridExcelExporterMain = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
            this.ultraGridPrintDocument1 = new Infragistics.Win.UltraWinGrid.UltraGridPrintDocument(this.components);
            this.GridPrintDocumentMain = new Infragistics.Win.Printing.UltraPrintPreviewDialog(this.components);
            this.GridDocumentExporterMain = new Infragistics.Win.UltraWinGrid.DocumentExport.UltraGridDocumentExporter(this.components);
            this.DockFiltro = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this.ultraPrintPreviewDialog1 = new Infragistics.Win.Printing.UltraPrintPreviewDialog(this.components);
            this._GRIDDocumentUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._GRIDDocumentUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._GRIDDocumentUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._GRIDDocumentUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._GRIDDocumentAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.saveFileDialogMain = new System.Windows.Forms.SaveFileDialog();
            this.ultraGridWordWriter1 = new Infragistics.Win.UltraWinGrid.WordWriter.UltraGridWordWriter(this.components);
            this.RTFDocument_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DockFiltro)).BeginInit();
            this.SuspendLayout();
            // 
            // RTFDocument_Fill_Panel
            // 
            this.RTFDocument_Fill_Panel.Controls.Add(this.Grid);
            this.RTFDocument_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.RTFDocument_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RTFDocument_Fill_Panel.Location = new System.Drawing.Point(0, 0);
            this.RTFDocument_Fill_Panel.Name = "RTFDocument_Fill_Panel";
            this.RTFDocument_Fill_Panel.Size = new System.Drawing.Size(976, 522);
            this.RTFDocument_Fill_Panel.TabIndex = 0;
            // 
            // Grid
            // 
            appearance.BackColor = System.Drawing.Color.White;
            this.Grid.DisplayLayout.Appearance = appearance;
            this.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.Grid.DisplayLayout.GroupByBox.Hidden = true;
            this.Grid.DisplayLayout.MaxColScrollRegions = 1;
            this.Grid.DisplayLayout.MaxRowScrollRegions = 1;
            this.Grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.Grid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.Grid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.Grid.DisplayLayout.Override.CardAreaAppearance = appearance2;
            this.Grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            appearance3.BackColor = System.Drawing.Color.FromArgb(89, 135, 214);
            appearance3.BackColor2 = System.Drawing.Color.FromArgb(7, 59, 150);
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.FontData.BoldAsString = "True";
            appearance3.FontData.Name = "Arial";
            appearance3.FontData.SizeInPoints = 10F;
            appearance3.ForeColor = System.Drawing.Color.White;
            appearance3.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            this.Grid.DisplayLayout.Override.HeaderAppearance = appearance3;
            this.Grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance4.BackColor = System.Drawing.Color.FromArgb(89, 135, 214);
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(7, 59, 150);
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.Grid.DisplayLayout.Override.RowSelectorAppearance = appearance4;
            this.Grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            appearance5.BackColor = System.Drawing.Color.FromArgb(251, 230, 148);
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(238, 149, 21);
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.Grid.DisplayLayout.Override.SelectedRowAppearance = appearance5;
            this.Grid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.Grid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.Grid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.Grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.Grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.Grid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grid.Location = new System.Drawing.Point(0, 0);
            this.Grid.Name = "Grid";
            this.Grid.Size = new System.Drawing.Size(976, 522);
            this.Grid.TabIndex = 3;
            this.Grid.UseAppStyling = false;
            this.Grid.AfterCellActivate += new System.EventHandler(this.Grid_AfterCellActivate);
            this.Grid.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.Grid_AfterCellUpdate);
            this.Grid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.Grid_InitializeLayout);
            this.Grid.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.Grid_InitializeRow);
            this.Grid.AfterRowActivate += new System.EventHandler(this.Grid_AfterRowActivate);
            this.Grid.AfterRowsDeleted += new System.EventHandler(this.Grid_AfterRowsDeleted);
            this.Grid.AfterRowExpanded += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.Grid_AfterRowExpanded);
            this.Grid.AfterRowInsert += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.Grid_AfterRowInsert);
            this.Grid.BeforeRowActivate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.Grid_BeforeRowActivate);
            this.Grid.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.Grid_CellChange);
            this.Grid.CellListSelect += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.Grid_CellListSelect);
            this.Grid.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.Grid_ClickCellButton);
            this.Grid.AfterCellListCloseUp += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.Grid_AfterCellListCloseUp);
            this.Grid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.Grid_AfterSelectChange);
            this.Grid.BeforeSelectChange += new Infragistics.Win.UltraWinGrid.BeforeSelectChangeEventHandler(this.Grid_BeforeSelectChange);
            this.Grid.BeforeCellActivate += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.Grid_BeforeCellActivate);
            this.Grid.BeforeCellListDropDown += new Infragistics.Win.UltraWinGrid.CancelableCellEventHandler(this.Grid_BeforeCellListDropDown);
            this.Grid.BeforeCellDeactivate += new System.ComponentModel.CancelEventHandler(this.Grid_BeforeCellDeactivate);
            this.Grid.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.Grid_BeforeEnterEditMode);
            this.Grid.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.Grid_BeforeExitEditMode);
            this.Grid.BeforeRowDeactivate += new System.ComponentModel.CancelEventHandler(this.Grid_BeforeRowDeactivate);
            this.Grid.BeforeRowInsert += new Infragistics.Win.UltraWinGrid.BeforeRowInsertEventHandler(this.Grid_BeforeRowInsert);
            this.Grid.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.Grid_BeforeRowsDeleted);
            this.Grid.Error += new Infragistics.Win.UltraWinGrid.ErrorEventHandler(this.Grid_Error);
            this.Grid.CellDataError += new Infragistics.Win.UltraWinGrid.CellDataErrorEventHandler(this.Grid_CellDataError);
            this.Grid.ExternalSummaryValueRequested += new Infragistics.Win.UltraWinGrid.ExternalSummaryValueRequestedEventHandler(this.Grid_ExternalSummaryValueRequested);
            this.Grid.BeforePerformAction += new Infragistics.Win.UltraWinGrid.BeforeUltraGridPerformActionEventHandler(this.Grid_BeforePerformAction);
            this.Grid.AfterPerformAction += new Infragistics.Win.UltraWinGrid.AfterUltraGridPerformActionEventHandler(this.Grid_AfterPerformAction);
            this.Grid.BeforeMultiCellOperation += new Infragistics.Win.UltraWinGrid.BeforeMultiCellOperationEventHandler(this.Grid_BeforeMultiCellOperation);
            this.Grid.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.Grid_DoubleClickCell);
            this.Grid.FilterRow += new Infragistics.Win.UltraWinGrid.FilterRowEventHandler(this.Grid_FilterRow);
            this.Grid.BeforeSortChange += new Infragistics.Win.UltraWinGrid.BeforeSortChangeEventHandler(this.Grid_BeforeSortChange);
            this.Grid.AfterSortChange += new Infragistics.Win.UltraWinGrid.BandEventHandler(this.Grid_AfterSortChange);
            this.Grid.AfterColPosChanged += new Infragistics.Win.UltraWinGrid.AfterColPosChangedEventHandler(this.Grid_AfterColPosChanged);
            this.Grid.BeforeRowFilterChanged += new Infragistics.Win.UltraWinGrid.BeforeRowFilterChangedEventHandler(this.Grid_BeforeRowFilterChanged);
            this.Grid.AfterRowFilterChanged += new Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventHandler(this.Grid_AfterRowFilterChanged);
            this.Grid.BeforeCustomRowFilterDialog += new Infragistics.Win.UltraWinGrid.BeforeCustomRowFilterDialogEventHandler(this.Grid_BeforeCustomRowFilterDialog);
            this.Grid.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.Grid_MouseEnterElement);
            this.Grid.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.Grid_MouseLeaveElement);
            this.Grid.CausesValidationChanged += new System.EventHandler(this.Grid_CausesValidationChanged);
            this.Grid.Paint += new System.Windows.Forms.PaintEventHandler(this.Grid_Paint);
            this.Grid.DoubleClick += new System.EventHandler(this.Grid_DoubleClick);
            this.Grid.Enter += new System.EventHandler(this.Grid_Enter);
            this.Grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Grid_KeyDown);
            this.Grid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Grid_KeyPress);
            this.Grid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Grid_KeyUp);
            this.Grid.Leave += new System.EventHandler(this.Grid_Leave);
            this.Grid.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Grid_MouseClick);
            this.Grid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Grid_MouseDoubleClick);
            this.Grid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Grid_MouseDown);
            this.Grid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Grid_MouseMove);
            this.Grid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Grid_MouseUp);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(componentResourceManager.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "AddConfig.png");
            this.imageList1.Images.SetKeyName(1, "SelectRow.png");
            // 
            // SaveFileDialog1
            // 
            this.SaveFileDialog1.DefaultExt = "rtf";
            this.SaveFileDialog1.FileName = "doc1";
            this.SaveFileDialog1.Filter = "Richtext files (*.rtf)|*.rtf|All Files (*.*)|*.*";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // GridPrintDocumentMain
            // 
            this.GridPrintDocumentMain.Document = this.ultraGridPrintDocument1;
            this.GridPrintDocumentMain.Name = "ultraPrintPreviewDialog1";
            // 
            // GridDocumentExporterMain
            // 
            this.GridDocumentExporterMain.BeginExport += new System.EventHandler<Infragistics.Win.UltraWinGrid.DocumentExport.BeginExportEventArgs>(this.GridDocumentExporterMain_BeginExport);
            // 
            // DockFiltro
            // 
            this.DockFiltro.HostControl = this;
            this.DockFiltro.ImageList = this.imageList1;
            this.DockFiltro.ImageTransparentColor = System.Drawing.Color.Black;
            this.DockFiltro.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.FillContainer;
            this.DockFiltro.ShowCloseButton = false;
            this.DockFiltro.ShowMenuButton = Infragistics.Win.DefaultableBoolean.False;
            this.DockFiltro.ShowPinButton = false;
            this.DockFiltro.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            // 
            // ultraPrintPreviewDialog1
            // 
            this.ultraPrintPreviewDialog1.Document = this.ultraGridPrintDocument1;
            this.ultraPrintPreviewDialog1.Name = "ultraPrintPreviewDialog1";
            // 
            // _GRIDDocumentUnpinnedTabAreaLeft
            // 
            this._GRIDDocumentUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._GRIDDocumentUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._GRIDDocumentUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
            this._GRIDDocumentUnpinnedTabAreaLeft.Name = "_GRIDDocumentUnpinnedTabAreaLeft";
            this._GRIDDocumentUnpinnedTabAreaLeft.Owner = this.DockFiltro;
            this._GRIDDocumentUnpinnedTabAreaLeft.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._GRIDDocumentUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 522);
            this._GRIDDocumentUnpinnedTabAreaLeft.TabIndex = 1;
            // 
            // _GRIDDocumentUnpinnedTabAreaRight
            // 
            this._GRIDDocumentUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._GRIDDocumentUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._GRIDDocumentUnpinnedTabAreaRight.Location = new System.Drawing.Point(976, 0);
            this._GRIDDocumentUnpinnedTabAreaRight.Name = "_GRIDDocumentUnpinnedTabAreaRight";
            this._GRIDDocumentUnpinnedTabAreaRight.Owner = this.DockFiltro;
            this._GRIDDocumentUnpinnedTabAreaRight.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._GRIDDocumentUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 522);
            this._GRIDDocumentUnpinnedTabAreaRight.TabIndex = 2;
            // 
            // _GRIDDocumentUnpinnedTabAreaTop
            // 
            this._GRIDDocumentUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._GRIDDocumentUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._GRIDDocumentUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
            this._GRIDDocumentUnpinnedTabAreaTop.Name = "_GRIDDocumentUnpinnedTabAreaTop";
            this._GRIDDocumentUnpinnedTabAreaTop.Owner = this.DockFiltro;
            this._GRIDDocumentUnpinnedTabAreaTop.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._GRIDDocumentUnpinnedTabAreaTop.Size = new System.Drawing.Size(976, 0);
            this._GRIDDocumentUnpinnedTabAreaTop.TabIndex = 3;
            // 
            // _GRIDDocumentUnpinnedTabAreaBottom
            // 
            this._GRIDDocumentUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._GRIDDocumentUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._GRIDDocumentUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 522);
            this._GRIDDocumentUnpinnedTabAreaBottom.Name = "_GRIDDocumentUnpinnedTabAreaBottom";
            this._GRIDDocumentUnpinnedTabAreaBottom.Owner = this.DockFiltro;
            this._GRIDDocumentUnpinnedTabAreaBottom.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._GRIDDocumentUnpinnedTabAreaBottom.Size = new System.Drawing.Size(976, 0);
            this._GRIDDocumentUnpinnedTabAreaBottom.TabIndex = 4;
            // 
            // _GRIDDocumentAutoHideControl
            // 
            this._GRIDDocumentAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._GRIDDocumentAutoHideControl.Location = new System.Drawing.Point(0, 0);
            this._GRIDDocumentAutoHideControl.Name = "_GRIDDocumentAutoHideControl";
            this._GRIDDocumentAutoHideControl.Owner = this.DockFiltro;
            this._GRIDDocumentAutoHideControl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._GRIDDocumentAutoHideControl.Size = new System.Drawing.Size(0, 522);
            this._GRIDDocumentAutoHideControl.TabIndex = 5;
            // 
            // GRIDDocument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(976, 522);
            this.Controls.Add(this._GRIDDocumentAutoHideControl);
            this.Controls.Add(this.RTFDocument_Fill_Panel);
            this.Controls.Add(this._GRIDDocumentUnpinnedTabAreaLeft);
            this.Controls.Add(this._GRIDDocumentUnpinnedTabAreaTop);
            this.Controls.Add(this._GRIDDocumentUnpinnedTabAreaBottom);
            this.Controls.Add(this._GRIDDocumentUnpinnedTabAreaRight);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GRIDDocument";
            this.ShowIcon = false;
            this.Activated += new System.EventHandler(this.GRIDDocument_Activated);
            this.Deactivate += new System.EventHandler(this.GRIDDocument_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GRIDDocument_FormClosing);
            this.Load += new System.EventHandler(this.GRIDDocument_Load);
            this.Shown += new System.EventHandler(this.GRIDDocument_Shown);
            this.Leave += new System.EventHandler(this.GRIDDocument_Leave);
            this.RTFDocument_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DockFiltro)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
