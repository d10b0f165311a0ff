/*
 * Runs a Windows Forms screen for managing documents. Document groups are shown in an explorer bar
 * whose first group hosts a tree, next to a document grid and a tab set for properties and alerts.
 * The constructor builds the controls, localizes their texts and reads the saved filter flag. Load
 * then fills the reminder list, sets up the tree and calls LoaGrupos, which adds one explorer
 * group per database group and fills the tree. Pant_Activated jumps to a given document. Grid
 * filters are saved whenever they change and again on closing, along with IsFiltr, before the
 * form's resources are released.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinGrid;
using System.Xml.Linq;
using System.Xml.Serialization;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinGrid.DocumentExport;
using System.Security.Policy;
using Infragistics.Win.UltraWinDock;
using System.Data.SqlClient;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;

namespace UtilNET
{
    public partial class GestDoc : Form
    {
        private int width_menos = 105;
        private clsSearchInfo m_searchInfo;
        private frmSearchInfo m_searchForm;
        private UltraGridColumn m_oColumn;
        private ScalablePictureBox pictureDoc;
        private System.Drawing.Point lastMouseDown = System.Drawing.Point.Empty;
        /// <summary>
        /// Holds a tree node for a later paste. Form1_Load enables the "Pegar" tool of TbArbol only
        /// while this is not null.
        /// </summary>
        private UltraTreeNode aNodeCliboard;
        /// <summary>
        /// Built on first read of the ReflectionSupport property and then kept.
        /// </summary>
        private ReflectionSupport _reflectionSupport;
        private object _selectedObject;
        /// <summary>
        /// ModifDoc and ModifAlerta are both reset to false in Form1_Load, before any document or
        /// alert is shown.
        /// </summary>
        internal bool ApliCambios;
        internal bool ModifDoc;
        internal bool ModifAlerta;
        /// <summary>
        /// Index into Explorer.Groups that LoaGrupos selects on first load. Left at its default of
        /// 0, it picks the "Documentos" container group that LoaGrupos always adds first.
        /// </summary>
        private int GrupoSel;
        /// <summary>
        /// Connection passed to the dbGest objects built in LoaGrupos and Pant_Activated, so it has
        /// to be assigned before the form loads.
        /// </summary>
        public Util.cnnGest cnn;
        /// <summary>
        /// Draw filter for the tree. The constructor subscribes to its Invalidate and
        /// QueryStateAllowedForNode events, and Form1_Load assigns it to Tree.DrawFilter.
        /// </summary>
        private UltraTree_DropHightLight_DrawFilter_Class UltraTree_DropHightLight_DrawFilter = new UltraTree_DropHightLight_DrawFilter_Class();
        /// <summary>
        /// Defaults to true, is replaced in the constructor by the "AppearanceDoc"/"IsFiltr"
        /// setting, and is written back to the same setting in GestDoc_FormClosing. The value
        /// therefore carries over between sessions.
        /// </summary>
        public bool IsFiltr = true;
        private DataTable[] DT_DOC = new DataTable[2];
        public IntPtr hWndParent = IntPtr.Zero;
        public const int WA_PAINTFILE = 102;
        private CustomColumnChooser customColumnChooserDialog;
        private IContainer components;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar Explorer;
        private Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager TabbedMdi;
        private AutoHideControl _Form1AutoHideControl;
        private UltraDockManager DockFiltro;
        private UnpinnedTabArea _Form1UnpinnedTabAreaTop;
        private UnpinnedTabArea _Form1UnpinnedTabAreaBottom;
        private UnpinnedTabArea _Form1UnpinnedTabAreaLeft;
        private UnpinnedTabArea _Form1UnpinnedTabAreaRight;
        private ImageList imageList1;
        private UltraGridExcelExporter GridExcelExporterMain;
        private SaveFileDialog saveFileDialogMain;
        private UltraGridPrintDocument ultraGridPrintDocument1;
        private UltraGridDocumentExporter GridDocumentExporterMain;
        private System.Drawing.Printing.PrintDocument c_pdSetupMain;
        private UltraPrintPreviewDialog GridPrintDocumentMain;
        private UltraPrintPreviewDialog ultraPrintPreviewDialog1;
        private UltraTree Tree;
        private SplitContainer splitContainer1;
        private Panel panel1;
        private UltraTabControl TabControl;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private SplitContainer splitContainer2;
        private Panel panelTbDOC;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelTbCalen_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelTbCalen_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelTbCalen_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelTbCalen_Toolbars_Dock_Area_Top;
        private SplitContainer splitContainer3;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraGrid GridDoc;
        private UltraTabControl TabProp;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager TbDoc;
        private Infragistics.Win.Misc.UltraPanel panel1_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea ultraToolbarsDockArea3;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager TbArbol;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea ultraToolbarsDockArea4;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea ultraToolbarsDockArea2;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea ultraToolbarsDockArea1;
        private Infragistics.Win.Misc.UltraPanel panelTbDOC_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager TB_DOC;
        private OpenFileDialog openFileDialog1;
        private WebBrowser ctlInfoBrowser;
        private WebBrowser Informe;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSource1;
        private Infragistics.Win.UltraWinGrid.UltraGridColumnChooser GridColumnChooserDoc;
        private UltraGrid GridRow;
        private Panel panel2;
        private Infragistics.Win.Misc.UltraGroupBox GroupSeg;
        private UltraDateTimeEditor FechaInicial;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Panel panelAsunto;
        private Infragistics.Win.Misc.UltraPanel panelAsunto_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager TB_ASUNTO;
        private UltraCheckEditor CheckRecordar;
        private Label labelFecha;
        private Panel panelAlertas;
        private Infragistics.Win.Misc.UltraPanel panelAlertas_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager TB_ALERTA;
        private TextBox EditComentario;
        private UltraComboEditor cboReminder;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelTbDOC_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelTbDOC_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelTbDOC_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelTbDOC_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelAsunto_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelAsunto_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelAsunto_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelAsunto_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelAlertas_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelAlertas_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelAlertas_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelAlertas_Toolbars_Dock_Area_Top;
        private UltraCheckEditor CheckLeido;
        private UltraCheckEditor Futuras;
        private UltraCheckEditor Leidas;
        private UltraCheckEditor Pasadas;
        private Label LabelAlertas;

        /// <summary>
        /// Builds the form and localizes its texts, each through Util.LS with a default text and a
        /// numeric key. The window title is first set from a localized text, but Titulo overwrites
        /// it at the end, so the caller's title is the one shown. Any exception is reported through
        /// Util.MessageError instead of being thrown, so the form can come back only partly set up.
        /// </summary>
        public GestDoc(string Titulo)
        {
            try
            {
                // The wait cursor is shown only while InitializeComponent builds the controls.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                this.InitializeComponent();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                CheckLeido.Text = Util.LS("Leído", 9502);
                ultraGroupBox1.Text = Util.LS("Asunto", 9503);
                CheckRecordar.Text = Util.LS("Recordar", 9504);
                labelFecha.Text = Util.LS("Fecha", 9505);
                LabelAlertas.Text = Util.LS("Alertas:", 9506);
                Futuras.Text = Util.LS("Futuras", 9507);
                Leidas.Text = Util.LS("Leídas", 9508);
                Pasadas.Text = Util.LS("Pasadas", 9509);
                TabProp.Tabs["Propiedades"].Text = Util.LS("Propiedades", 9510);
                TabProp.Tabs["Alerta"].Text = Util.LS("Alerta", 9511);
                TabControl.Tabs["Documentos"].Text = Util.LS("Documentos", 9512);
                TabControl.Tabs["Informe"].Text = Util.LS("Informe", 9513);
                this.Text = Util.LS("Gestión documental", 9514);
                Util.SetToolText(TB_DOC, "Nuevo", Util.LS("Nuevo", 9515));
                Util.SetToolText(TB_DOC, "Eliminar", Util.LS("Eliminar", 9516));
                Util.SetToolText(TB_ASUNTO, "Nota", Util.LS("Nota", 9517));
                Util.SetToolText(TB_ALERTA, "Activar", Util.LS("Activar", 9518));
                Util.SetToolText(TB_ALERTA, "Guardar", Util.LS("Guardar", 9519));
                Util.SetToolText(TB_DOC, "ColumnasContacto", Util.LS("Columnas", 9520));
                Util.SetToolText(TB_DOC, "Filtros", Util.LS("Filtros", 9521));
                Util.SetToolText(TB_DOC, "Previsualizar", Util.LS("Previsualizar", 9522));
                Util.SetToolText(TB_DOC, "Exportar", Util.LS("Exportar", 9523));
                Util.SetToolText(TB_DOC, "Buscar", Util.LS("Buscar", 9524));
                Util.SetToolText(TB_DOC, "MostarDoc", Util.LS("Mostar", 9525));
                Util.SetToolText(TB_DOC, "TipoDocumentos", Util.LS("Tipos", 9526));
                Util.SetToolText(TB_DOC, "Agrupar", Util.LS("Agrupar", 9527));
                Util.SetToolText(TB_DOC, "Documentos", Util.LS("Documentos", 9528));
                Util.SetToolText(TB_DOC, "Arbol", Util.LS("Arbol", 9529));
                Util.SetToolText(TbArbol, "NuevoGrupo", Util.LS("Agregar", 9530));
                Util.SetToolText(TbArbol, "EditarGrupo", Util.LS("Modificar", 9531));
                Util.SetToolText(TbArbol, "EliminarGrupo", Util.LS("Eliminar", 9532));
                // The tree's "Agregar" and "Eliminar" tools reuse keys 9530 and 9532, the same as
                // "NuevoGrupo" and "EliminarGrupo".
                Util.SetToolText(TbArbol, "Agregar", Util.LS("Agregar", 9530));
                Util.SetToolText(TbArbol, "Eliminar", Util.LS("Eliminar", 9532));
                Util.SetToolText(TbArbol, "Subir", Util.LS("Subir", 9533));
                Util.SetToolText(TbArbol, "Bajar", Util.LS("Bajar", 9534));
                // The default of true applies when no saved value exists.
                IsFiltr = Cfg.GetValue("AppearanceDoc", "IsFiltr", true);
                // Both handlers are attached once here, so the draw filter already raises events
                // by the time Form1_Load hands it to the tree.
                UltraTree_DropHightLight_DrawFilter.Invalidate += new EventHandler(UltraTree_DropHightLight_DrawFilter_Invalidate);
                UltraTree_DropHightLight_DrawFilter.QueryStateAllowedForNode += new UltraTree_DropHightLight_DrawFilter_Class.QueryStateAllowedForNodeEventHandler(UltraTree_DropHightLight_DrawFilter_QueryStateAllowedForNode);
                this.Text = Titulo;

            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
            }
        }

        /// <summary>
        /// Form1_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                ModifDoc = false;
                ModifAlerta = false;
                pictureDoc = Util.AddControlImage(splitContainer3.Panel1, "pictureDoc");
                GridDoc.DisplayLayout.ViewStyleBand = ViewStyleBand.Vertical;
                Util.LoadPantFiltrosCFG("Documentos");
                // Each reminder item pairs a TimeSpan value with a localized label. The list is
                // cleared first so the items are not added twice. Three-argument TimeSpan
                // constructors mean hours, minutes, seconds, while four-argument ones start with
                // days. For example, new TimeSpan(1, 0, 0) is one hour ("1 hora"), but new
                // TimeSpan(1, 0, 0, 0) is one day ("1 día").
                cboReminder.Items.Clear();
                cboReminder.Items.Add(TimeSpan.Zero, Util.LS("0 minutos"));
                cboReminder.Items.Add(new TimeSpan(0, 5, 0), Util.LS("5 minutos"));
                cboReminder.Items.Add(new TimeSpan(0, 10, 0), Util.LS("10 minutos"));
                cboReminder.Items.Add(new TimeSpan(0, 15, 0), Util.LS("15 minutos"));
                cboReminder.Items.Add(new TimeSpan(0, 30, 0), Util.LS("30 minutos"));
                cboReminder.Items.Add(new TimeSpan(1, 0, 0), Util.LS("1 hora"));
                cboReminder.Items.Add(new TimeSpan(2, 0, 0), Util.LS("2 horas"));
                cboReminder.Items.Add(new TimeSpan(3, 0, 0), Util.LS("3 horas"));
                cboReminder.Items.Add(new TimeSpan(4, 0, 0), Util.LS("4 horas"));
                cboReminder.Items.Add(new TimeSpan(5, 0, 0), Util.LS("5 horas"));
                cboReminder.Items.Add(new TimeSpan(6, 0, 0), Util.LS("6 horas"));
                cboReminder.Items.Add(new TimeSpan(7, 0, 0), Util.LS("7 horas"));
                cboReminder.Items.Add(new TimeSpan(8, 0, 0), Util.LS("8 horas"));
                cboReminder.Items.Add(new TimeSpan(9, 0, 0), Util.LS("9 horas"));
                cboReminder.Items.Add(new TimeSpan(10, 0, 0), Util.LS("10 horas"));
                cboReminder.Items.Add(new TimeSpan(11, 0, 0), Util.LS("11 horas"));
                // Twelve hours is labelled as half a day instead of "12 horas".
                cboReminder.Items.Add(new TimeSpan(12, 0, 0), Util.LS(".5 días"));
                cboReminder.Items.Add(new TimeSpan(18, 0, 0), Util.LS("18 horas"));
                cboReminder.Items.Add(new TimeSpan(1, 0, 0, 0), Util.LS("1 día"));
                cboReminder.Items.Add(new TimeSpan(2, 0, 0, 0), Util.LS("2 días"));
                cboReminder.Items.Add(new TimeSpan(3, 0, 0, 0), Util.LS("3 días"));
                cboReminder.Items.Add(new TimeSpan(4, 0, 0, 0), Util.LS("4 días"));
                cboReminder.Items.Add(new TimeSpan(7, 0, 0, 0), Util.LS("1 semana"));
                cboReminder.Items.Add(new TimeSpan(14, 0, 0, 0), Util.LS("2 semanas"));
                // The draw filter is attached before LoaGrupos fills the tree, so nodes are drawn
                // through it from the start.
                Tree.DrawFilter = UltraTree_DropHightLight_DrawFilter;
                Tree.Override.NotificationBadgeSettings.DisplayShadow = Infragistics.Win.DefaultableBoolean.True;
                Tree.Override.NotificationBadgeSettings.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded1;
                Tree.Override.NotificationBadgeSettings.PreferredDisplayArea = Infragistics.Win.Notifications.DisplayArea.InsideNode_LocationRelativeToElement;
                Tree.Override.NotificationBadgeSettings.PreferredDisplayPosition = Infragistics.Win.Notifications.DisplayPosition.TopLeft;
                LoaGrupos(false);
                // Extended selection lets several tree nodes be selected together.
                Tree.Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Extended;
                Tree.AllowDrop = true;
                // Paste is enabled only while a node is held in aNodeCliboard.
                Util.EnableTool(TbArbol, "Pegar", aNodeCliboard != null);
            }
            catch (System.Exception ex)
            {
                Util.MessageError(ex, true);
            }
        }
        /// <summary>
        /// Pant_Activated
        /// </summary>
        /// <param name="idDocumento"></param>
        public void Pant_Activated(int idDocumento)
        {
            try
            {
                if (idDocumento == 0)
                    return;
                dbGest.Documentos b = new dbGest.Documentos(cnn, idDocumento);
                if (b == null) return;
                var Node = Util.FindNodePorTag(Tree.Nodes, b.idGrupo);
                if (Node == null)
                {
                    // If the node is not found, the first explorer group (the one holding the
                    // tree) is selected and the search is run once more.
                    Explorer.SelectedGroup = Explorer.Groups[0];
                    Node = Util.FindNodePorTag(Tree.Nodes, b.idGrupo);
                }
                if (Node != null)
                {
                    // Util.ExisteEnTable gives the row index in GridDoc whose "idDocumento" column
                    // matches, and that index is then passed to Util.SelectRowGrid.
                    int Fila = Util.ExisteEnTable(GridDoc, "idDocumento", idDocumento);
                    Util.SelectRowGrid(GridDoc, Fila);
                    TabProp.Tabs[1].Selected = true;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Gets or sets the selected object used by the property grid.
        /// </summary>
        public object SelectedObject
        {
            get
            {
                return _selectedObject;
            }
            set
            {
                _selectedObject = value;
            }
        }

        /// <summary>
        /// Lazily creates the reflection support for the selected object.
        /// </summary>
        private ReflectionSupport ReflectionSupport
        {
            get
            {
                if (_reflectionSupport == null && _selectedObject != null)
                {
                    _reflectionSupport = new ReflectionSupport(_selectedObject);
                }
                return _reflectionSupport;
            }
        }
        /// <summary>
        /// LoaGrupos
        /// </summary>
        /// <param name="Reload"></param>
        private void LoaGrupos(bool Reload)
        {
            try
            {
                if (Reload)
                {
                    // Removes groups from the last one down to index 1, so removing an item never
                    // shifts an index still to be visited. With four groups, indexes 3, 2 and 1
                    // are removed and the tree's container at index 0 stays.
                    for (int i = Explorer.Groups.Count - 1; i >= 1; i--)
                    {
                        Explorer.Groups[i].Dispose();
                        Explorer.Groups.RemoveAt(i);
                    }
                }
                else
                {
                    // On first load every group is cleared, and the "0" container is added first
                    // so it always sits at index 0 ahead of the database groups.
                    Explorer.Groups.Clear();
                    this.Tree.Dock = DockStyle.Fill;
                    Explorer.Groups.Add("0", "Documentos").Settings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
                }



                // Each group is a ControlContainer, like the "Documentos" group, so it can host a
                // control.
                foreach (dbGest.GrpDocEnListado Grp in new dbGest.ListaGrpDocs(cnn, 0))
                {
                    var Grupo = Explorer.Groups.Add(Grp.idGrupo.ToString(), Grp.Nombre);
                    Grupo.Settings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
                    Grupo.ToolTipText = Grp.Descripcion;
                }
                //Colocar bien el grupo
                if (!Reload)
                {

                    // The tree is filled and the selected group is restored only on first load. A
                    // reload leaves the tree and the current selection as they are. A GrupoSel
                    // outside the group range makes the indexer throw, and that exception reaches
                    // the catch below.
                    RellenaArbol();

                    Explorer.SelectedGroup = Explorer.Groups[GrupoSel];
                    Explorer.AllowDrop = false;
                }
                // Set on both paths, so drag-move of items stays enabled after a reload too.
                this.Explorer.ItemSettings.AllowDragMove = Infragistics.Win.UltraWinExplorerBar.ItemDragStyle.Move;
            }
            catch (System.Exception ex)
            {
                Util.MessageError(ex, true);
            }
        }
        /// <summary>
        /// GestDoc_FormClosing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GestDoc_FormClosing(object sender, FormClosingEventArgs e)
        {
            Util.SavePantFiltros(GridDoc, "Documentos");
            Util.SavePantFiltrosCFG("Documentos");
            Cfg.SetValue("AppearanceDoc", "IsFiltr", IsFiltr);
            Util.LiberaForm(GridDoc, imageList1, this);
        }

        /// <summary>
        /// Starts a drag with the dragged explorer item as data, allowing all drop effects.
        /// </summary>
        private void Explorer_ItemDragging(object sender, Infragistics.Win.UltraWinExplorerBar.CancelableItemEventArgs e)
        {
            Explorer.DoDragDrop(e.Item, DragDropEffects.All);
        }

        /// <summary>
        /// Grid_InitializeGroupByRow
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_InitializeGroupByRow(object sender, InitializeGroupByRowEventArgs e)
        {
            e.Row.Expanded = true;
        }
        /// <summary>
        /// Grid_AfterRowFilterChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_AfterRowFilterChanged(object sender, AfterRowFilterChangedEventArgs e)
        {
            Util.SavePantFiltros(GridDoc, "Documentos");
            Util.SavePantFiltrosCFG("Documentos");
        }


    }
}
