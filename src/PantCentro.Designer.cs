using System ;
using System.Drawing;
using System.ComponentModel ;
using System.Windows.Forms ;
using System.Data.Sql;
using System.Data.SqlClient ;
using Outlook = Microsoft.Office.Interop.Outlook;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinTabControl ;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Documents.Excel;
using Infragistics.Win;
namespace UtilNET
{
	public partial class PantCentro : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer-built layout: five search combos share the Buscar_* handlers, and each grid's
		/// event handlers are named after its earlier name rather than its own.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ToolbarContactos");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Nuevo");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Eliminar");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exportar");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Calendario");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Nuevo");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UtilNET.PantCentro));
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Eliminar");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exportar");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Calendario");
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ToolbarOper");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NuevaOper");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EliminarOper");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NuevaOper");
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EliminarOper");
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar4 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ToolbarSeg");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NuevoSeg");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EliminarSeg");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NuevoSeg");
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EliminarSeg");
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ToolbarContactos");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Nuevo");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Nuevo");
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton32 = new Infragistics.Win.UltraWinEditors.EditorButton("Nombre");
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton33 = new Infragistics.Win.UltraWinEditors.EditorButton("Licencia");
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton34 = new Infragistics.Win.UltraWinEditors.EditorButton("Email");
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton35 = new Infragistics.Win.UltraWinEditors.EditorButton("Telefono");
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton36 = new Infragistics.Win.UltraWinEditors.EditorButton("NIF");
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton37 = new Infragistics.Win.UltraWinEditors.EditorButton("Nombre");
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinEditors.EditorButton editorButton38 = new Infragistics.Win.UltraWinEditors.EditorButton("Licencia");
			Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.Panel1_Fill_Panel = new System.Windows.Forms.Panel();
			this.GridEmp = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this._Panel1_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.TbContactos = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._Panel1_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._Panel1_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._Panel1_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.GrupoOperExpandable = new Infragistics.Win.Misc.UltraExpandableGroupBox();
			this.GrupoOper = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
			this.GridLic = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.panelOper = new System.Windows.Forms.Panel();
			this.panelOper_Fill_Panel = new System.Windows.Forms.Panel();
			this._panelOper_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.TbOper = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._panelOper_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelOper_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelOper_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.GrupoSegExpandable = new Infragistics.Win.Misc.UltraExpandableGroupBox();
			this.GrupoSeg = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
			this.GridUsu = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.panelSeg = new System.Windows.Forms.Panel();
			this.panelSeg_Fill_Panel = new System.Windows.Forms.Panel();
			this.GridColumnChooserOper = new Infragistics.Win.UltraWinGrid.UltraGridColumnChooser();
			this._panelSeg_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.TbSeg = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._panelSeg_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelSeg_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelSeg_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.GridActiv = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1_Fill_Panel_1 = new Infragistics.Win.Misc.UltraPanel();
			this._panel1_Toolbars_Dock_Area_1_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.TB_Activ = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._panel1_Toolbars_Dock_Area_1_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panel1_Toolbars_Dock_Area_1_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panel1_Toolbars_Dock_Area_1_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.GrupoSelArch_sql = new Infragistics.Win.Misc.UltraGroupBox();
			this.GrupoDatos = new Infragistics.Win.Misc.UltraGroupBox();
			this.CodCliente = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.Grupo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.Email = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.label1 = new System.Windows.Forms.Label();
			this.Telefono = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.NIF = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.labelTelf = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.Nombre = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.Login = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.labelNombre = new System.Windows.Forms.Label();
			this.Usuario = new System.Windows.Forms.Label();
			this.Aplicar = new Infragistics.Win.Misc.UltraButton();
			this.EditClave = new System.Windows.Forms.TextBox();
			this.labelClave = new System.Windows.Forms.Label();
			this.EditId = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.labelId = new System.Windows.Forms.Label();
			this.OptionAuten = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.labelSql = new System.Windows.Forms.Label();
			this.ComboServidor = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.labelServidor = new System.Windows.Forms.Label();
			this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.DataSourceContactos = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
			this.ultraPrintPreviewDialog1 = new Infragistics.Win.Printing.UltraPrintPreviewDialog(this.components);
			this.ultraGridPrintDocument1 = new Infragistics.Win.UltraWinGrid.UltraGridPrintDocument(this.components);
			this.ultraGridExcelExporter1 = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
			this.ultraGridDocumentExporter1 = new Infragistics.Win.UltraWinGrid.DocumentExport.UltraGridDocumentExporter(this.components);
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.ultraToolbarsDockArea1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.ultraToolbarsDockArea2 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.ultraToolbarsDockArea3 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.ultraToolbarsDockArea4 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.PanelScroll = new Infragistics.Win.Misc.UltraPanel();
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.Panel1_Fill_Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridEmp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TbContactos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
			this.splitContainer3.Panel1.SuspendLayout();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GrupoOperExpandable)).BeginInit();
			this.GrupoOperExpandable.SuspendLayout();
			this.GrupoOper.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridLic)).BeginInit();
			this.panelOper.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TbOper)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GrupoSegExpandable)).BeginInit();
			this.GrupoSegExpandable.SuspendLayout();
			this.GrupoSeg.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridUsu)).BeginInit();
			this.panelSeg.SuspendLayout();
			this.panelSeg_Fill_Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridColumnChooserOper)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TbSeg)).BeginInit();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridActiv)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel1_Fill_Panel_1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TB_Activ)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GrupoSelArch_sql)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GrupoDatos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CodCliente)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Grupo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Email)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Telefono)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NIF)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Nombre)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Login)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EditId)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.OptionAuten)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ComboServidor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
			this.ultraTabControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DataSourceContactos)).BeginInit();
			this.PanelScroll.ClientArea.SuspendLayout();
			this.PanelScroll.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.splitContainer2);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 22);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(729, 682);
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.Panel1_Fill_Panel);
			this.splitContainer2.Panel1.Controls.Add(this._Panel1_Toolbars_Dock_Area_Left);
			this.splitContainer2.Panel1.Controls.Add(this._Panel1_Toolbars_Dock_Area_Right);
			this.splitContainer2.Panel1.Controls.Add(this._Panel1_Toolbars_Dock_Area_Bottom);
			this.splitContainer2.Panel1.Controls.Add(this._Panel1_Toolbars_Dock_Area_Top);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
			this.splitContainer2.Size = new System.Drawing.Size(729, 682);
			this.splitContainer2.SplitterDistance = 271;
			this.splitContainer2.TabIndex = 0;
			// 
			// Panel1_Fill_Panel
			// 
			this.Panel1_Fill_Panel.Controls.Add(this.GridEmp);
			this.Panel1_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.Panel1_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel1_Fill_Panel.Location = new System.Drawing.Point(0, 28);
			this.Panel1_Fill_Panel.Name = "Panel1_Fill_Panel";
			this.Panel1_Fill_Panel.Size = new System.Drawing.Size(729, 243);
			this.Panel1_Fill_Panel.TabIndex = 0;
			// 
			// GridEmp
			// 
			appearance25.BackColor = System.Drawing.Color.White;
			this.GridEmp.DisplayLayout.Appearance = appearance25;
			this.GridEmp.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
			this.GridEmp.DisplayLayout.GroupByBox.Hidden = true;
			this.GridEmp.DisplayLayout.MaxColScrollRegions = 1;
			this.GridEmp.DisplayLayout.MaxRowScrollRegions = 1;
			this.GridEmp.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
			this.GridEmp.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
			this.GridEmp.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			appearance26.BackColor = System.Drawing.Color.Transparent;
			this.GridEmp.DisplayLayout.Override.CardAreaAppearance = appearance26;
			this.GridEmp.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			appearance27.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))),((int)(((byte)(135)))),((int)(((byte)(214)))));
			appearance27.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))),((int)(((byte)(59)))),((int)(((byte)(150)))));
			appearance27.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance27.FontData.BoldAsString = "True";
			appearance27.FontData.Name = "Arial";
			appearance27.FontData.SizeInPoints = 10F;
			appearance27.ForeColor = System.Drawing.Color.White;
			appearance27.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			this.GridEmp.DisplayLayout.Override.HeaderAppearance = appearance27;
			this.GridEmp.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			appearance28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))),((int)(((byte)(135)))),((int)(((byte)(214)))));
			appearance28.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))),((int)(((byte)(59)))),((int)(((byte)(150)))));
			appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.GridEmp.DisplayLayout.Override.RowSelectorAppearance = appearance28;
			this.GridEmp.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			appearance29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))),((int)(((byte)(230)))),((int)(((byte)(148)))));
			appearance29.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))),((int)(((byte)(149)))),((int)(((byte)(21)))));
			appearance29.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.GridEmp.DisplayLayout.Override.SelectedRowAppearance = appearance29;
			this.GridEmp.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GridEmp.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GridEmp.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.GridEmp.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.GridEmp.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.GridEmp.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.GridEmp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridEmp.Location = new System.Drawing.Point(0, 0);
			this.GridEmp.Name = "GridEmp";
			this.GridEmp.Size = new System.Drawing.Size(729, 243);
			this.GridEmp.TabIndex = 1;
			this.GridEmp.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GridEmp_AfterCellUpdate);
			this.GridEmp.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GridContac_InitializeLayout);
			this.GridEmp.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GridContac_InitializeRow);
			this.GridEmp.AfterRowActivate += new System.EventHandler(this.GridContac_AfterRowActivate);
			this.GridEmp.AfterSortChange += new Infragistics.Win.UltraWinGrid.BandEventHandler(this.GridEmp_AfterSortChange);
			this.GridEmp.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Grid_KeyUp);
			// 
			// _Panel1_Toolbars_Dock_Area_Left
			// 
			this._Panel1_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._Panel1_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this._Panel1_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._Panel1_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Panel1_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
			this._Panel1_Toolbars_Dock_Area_Left.Name = "_Panel1_Toolbars_Dock_Area_Left";
			this._Panel1_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 243);
			this._Panel1_Toolbars_Dock_Area_Left.ToolbarsManager = this.TbContactos;
			// 
			// TbContactos
			// 
			this.TbContactos.DesignerFlags = 1;
			this.TbContactos.DockWithinContainer = this.splitContainer2.Panel1;
			this.TbContactos.ImageTransparentColor = System.Drawing.Color.Silver;
			this.TbContactos.ShowFullMenusDelay = 500;
			this.TbContactos.ShowQuickCustomizeButton = false;
			this.TbContactos.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			buttonTool3.InstanceProps.IsFirstInGroup = true;
			ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4});
			ultraToolbar1.Text = "ToolbarContactos";
			this.TbContactos.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
			appearance1.Image = ((object)(resources.GetObject("appearance6.Image")));
			buttonTool5.SharedPropsInternal.AppearancesSmall.Appearance = appearance1;
			buttonTool5.SharedPropsInternal.Caption = "Nuevo";
			buttonTool5.SharedPropsInternal.ToolTipText = "Nuevo";
			appearance2.Image = ((object)(resources.GetObject("appearance7.Image")));
			buttonTool6.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
			buttonTool6.SharedPropsInternal.Caption = "Eliminar";
			buttonTool6.SharedPropsInternal.ToolTipText = "Eliminar";
			appearance3.Image = ((object)(resources.GetObject("appearance8.Image")));
			buttonTool7.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
			buttonTool7.SharedPropsInternal.Caption = "Exportar";
			appearance4.Image = ((object)(resources.GetObject("appearance9.Image")));
			buttonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
			buttonTool8.SharedPropsInternal.Caption = "Calendario";
			this.TbContactos.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8});
			this.TbContactos.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.TbContactos_ToolClick);
			// 
			// _Panel1_Toolbars_Dock_Area_Right
			// 
			this._Panel1_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._Panel1_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this._Panel1_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._Panel1_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Panel1_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(729, 28);
			this._Panel1_Toolbars_Dock_Area_Right.Name = "_Panel1_Toolbars_Dock_Area_Right";
			this._Panel1_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 243);
			this._Panel1_Toolbars_Dock_Area_Right.ToolbarsManager = this.TbContactos;
			// 
			// _Panel1_Toolbars_Dock_Area_Bottom
			// 
			this._Panel1_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._Panel1_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this._Panel1_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._Panel1_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Panel1_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 271);
			this._Panel1_Toolbars_Dock_Area_Bottom.Name = "_Panel1_Toolbars_Dock_Area_Bottom";
			this._Panel1_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(729, 0);
			this._Panel1_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.TbContactos;
			// 
			// _Panel1_Toolbars_Dock_Area_Top
			// 
			this._Panel1_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._Panel1_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this._Panel1_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._Panel1_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._Panel1_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._Panel1_Toolbars_Dock_Area_Top.Name = "_Panel1_Toolbars_Dock_Area_Top";
			this._Panel1_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(729, 28);
			this._Panel1_Toolbars_Dock_Area_Top.ToolbarsManager = this.TbContactos;
			// 
			// splitContainer3
			// 
			this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer3.Location = new System.Drawing.Point(0, 0);
			this.splitContainer3.Name = "splitContainer3";
			this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer3.Panel1
			// 
			this.splitContainer3.Panel1.Controls.Add(this.GrupoOperExpandable);
			// 
			// splitContainer3.Panel2
			// 
			this.splitContainer3.Panel2.Controls.Add(this.GrupoSegExpandable);
			this.splitContainer3.Size = new System.Drawing.Size(729, 407);
			this.splitContainer3.SplitterDistance = 222;
			this.splitContainer3.TabIndex = 0;
			// 
			// GrupoOperExpandable
			// 
			this.GrupoOperExpandable.Controls.Add(this.GrupoOper);
			this.GrupoOperExpandable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GrupoOperExpandable.ExpandedSize = new System.Drawing.Size(729, 222);
			this.GrupoOperExpandable.Location = new System.Drawing.Point(0, 0);
			this.GrupoOperExpandable.Name = "GrupoOperExpandable";
			this.GrupoOperExpandable.Size = new System.Drawing.Size(729, 222);
			this.GrupoOperExpandable.TabIndex = 6;
			this.GrupoOperExpandable.Text = "Licencias";
			this.GrupoOperExpandable.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			this.GrupoOperExpandable.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.GrupoOperExpandable_ExpandedStateChanging);
			// 
			// GrupoOper
			// 
			this.GrupoOper.Controls.Add(this.GridLic);
			this.GrupoOper.Controls.Add(this.panelOper);
			this.GrupoOper.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GrupoOper.Location = new System.Drawing.Point(3, 20);
			this.GrupoOper.Name = "GrupoOper";
			this.GrupoOper.Size = new System.Drawing.Size(723, 199);
			this.GrupoOper.TabIndex = 0;
			// 
			// GridLic
			// 
			appearance18.BackColor = System.Drawing.Color.White;
			this.GridLic.DisplayLayout.Appearance = appearance18;
			this.GridLic.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
			this.GridLic.DisplayLayout.GroupByBox.Hidden = true;
			this.GridLic.DisplayLayout.MaxColScrollRegions = 1;
			this.GridLic.DisplayLayout.MaxRowScrollRegions = 1;
			this.GridLic.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
			this.GridLic.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
			this.GridLic.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			appearance19.BackColor = System.Drawing.Color.Transparent;
			this.GridLic.DisplayLayout.Override.CardAreaAppearance = appearance19;
			this.GridLic.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			appearance20.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))),((int)(((byte)(135)))),((int)(((byte)(214)))));
			appearance20.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))),((int)(((byte)(59)))),((int)(((byte)(150)))));
			appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance20.FontData.BoldAsString = "True";
			appearance20.FontData.Name = "Arial";
			appearance20.FontData.SizeInPoints = 10F;
			appearance20.ForeColor = System.Drawing.Color.White;
			appearance20.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			this.GridLic.DisplayLayout.Override.HeaderAppearance = appearance20;
			this.GridLic.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			appearance21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))),((int)(((byte)(135)))),((int)(((byte)(214)))));
			appearance21.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))),((int)(((byte)(59)))),((int)(((byte)(150)))));
			appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.GridLic.DisplayLayout.Override.RowSelectorAppearance = appearance21;
			this.GridLic.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			appearance22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))),((int)(((byte)(230)))),((int)(((byte)(148)))));
			appearance22.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))),((int)(((byte)(149)))),((int)(((byte)(21)))));
			appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.GridLic.DisplayLayout.Override.SelectedRowAppearance = appearance22;
			this.GridLic.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GridLic.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GridLic.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.GridLic.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.GridLic.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.GridLic.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.GridLic.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridLic.Location = new System.Drawing.Point(0, 30);
			this.GridLic.Name = "GridLic";
			this.GridLic.Size = new System.Drawing.Size(723, 169);
			this.GridLic.TabIndex = 2;
			this.GridLic.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GridLic_AfterCellUpdate);
			this.GridLic.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GridOper_InitializeLayout);
			this.GridLic.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GridOper_InitializeRow);
			this.GridLic.AfterRowActivate += new System.EventHandler(this.GridOper_AfterRowActivate);
			this.GridLic.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GridLic_CellChange);
			this.GridLic.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Grid_KeyUp);
			// 
			// panelOper
			// 
			this.panelOper.Controls.Add(this.panelOper_Fill_Panel);
			this.panelOper.Controls.Add(this._panelOper_Toolbars_Dock_Area_Left);
			this.panelOper.Controls.Add(this._panelOper_Toolbars_Dock_Area_Right);
			this.panelOper.Controls.Add(this._panelOper_Toolbars_Dock_Area_Bottom);
			this.panelOper.Controls.Add(this._panelOper_Toolbars_Dock_Area_Top);
			this.panelOper.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOper.Location = new System.Drawing.Point(0, 0);
			this.panelOper.Name = "panelOper";
			this.panelOper.Size = new System.Drawing.Size(723, 30);
			this.panelOper.TabIndex = 0;
			this.panelOper.Visible = false;
			// 
			// panelOper_Fill_Panel
			// 
			this.panelOper_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.panelOper_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOper_Fill_Panel.Location = new System.Drawing.Point(0, 28);
			this.panelOper_Fill_Panel.Name = "panelOper_Fill_Panel";
			this.panelOper_Fill_Panel.Size = new System.Drawing.Size(723, 2);
			this.panelOper_Fill_Panel.TabIndex = 0;
			// 
			// _panelOper_Toolbars_Dock_Area_Left
			// 
			this._panelOper_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelOper_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this._panelOper_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._panelOper_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelOper_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
			this._panelOper_Toolbars_Dock_Area_Left.Name = "_panelOper_Toolbars_Dock_Area_Left";
			this._panelOper_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 2);
			this._panelOper_Toolbars_Dock_Area_Left.ToolbarsManager = this.TbOper;
			// 
			// TbOper
			// 
			this.TbOper.DesignerFlags = 1;
			this.TbOper.DockWithinContainer = this.panelOper;
			this.TbOper.ImageTransparentColor = System.Drawing.Color.Silver;
			this.TbOper.ShowFullMenusDelay = 500;
			this.TbOper.ShowQuickCustomizeButton = false;
			this.TbOper.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
			ultraToolbar3.DockedColumn = 0;
			ultraToolbar3.DockedRow = 0;
			ultraToolbar3.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool9,
            buttonTool18});
			ultraToolbar3.Text = "ToolbarOper";
			this.TbOper.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar3});
			appearance9.Image = ((object)(resources.GetObject("appearance15.Image")));
			buttonTool19.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
			buttonTool19.SharedPropsInternal.Caption = "Nueva";
			appearance10.Image = ((object)(resources.GetObject("appearance16.Image")));
			buttonTool20.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
			buttonTool20.SharedPropsInternal.Caption = "Eliminar";
			this.TbOper.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool19,
            buttonTool20});
			this.TbOper.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.TbOper_ToolClick);
			// 
			// _panelOper_Toolbars_Dock_Area_Right
			// 
			this._panelOper_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelOper_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this._panelOper_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._panelOper_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelOper_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(723, 28);
			this._panelOper_Toolbars_Dock_Area_Right.Name = "_panelOper_Toolbars_Dock_Area_Right";
			this._panelOper_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 2);
			this._panelOper_Toolbars_Dock_Area_Right.ToolbarsManager = this.TbOper;
			// 
			// _panelOper_Toolbars_Dock_Area_Bottom
			// 
			this._panelOper_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelOper_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this._panelOper_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._panelOper_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelOper_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 30);
			this._panelOper_Toolbars_Dock_Area_Bottom.Name = "_panelOper_Toolbars_Dock_Area_Bottom";
			this._panelOper_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(723, 0);
			this._panelOper_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.TbOper;
			// 
			// _panelOper_Toolbars_Dock_Area_Top
			// 
			this._panelOper_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelOper_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this._panelOper_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._panelOper_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelOper_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._panelOper_Toolbars_Dock_Area_Top.Name = "_panelOper_Toolbars_Dock_Area_Top";
			this._panelOper_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(723, 28);
			this._panelOper_Toolbars_Dock_Area_Top.ToolbarsManager = this.TbOper;
			// 
			// GrupoSegExpandable
			// 
			this.GrupoSegExpandable.Controls.Add(this.GrupoSeg);
			this.GrupoSegExpandable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GrupoSegExpandable.ExpandedSize = new System.Drawing.Size(729, 181);
			this.GrupoSegExpandable.Location = new System.Drawing.Point(0, 0);
			this.GrupoSegExpandable.Name = "GrupoSegExpandable";
			this.GrupoSegExpandable.Size = new System.Drawing.Size(729, 181);
			this.GrupoSegExpandable.TabIndex = 6;
			this.GrupoSegExpandable.Text = "Usuarios";
			this.GrupoSegExpandable.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			this.GrupoSegExpandable.ExpandedStateChanging += new System.ComponentModel.CancelEventHandler(this.GrupoSegExpandable_ExpandedStateChanging);
			// 
			// GrupoSeg
			// 
			this.GrupoSeg.Controls.Add(this.GridUsu);
			this.GrupoSeg.Controls.Add(this.panelSeg);
			this.GrupoSeg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GrupoSeg.Location = new System.Drawing.Point(3, 20);
			this.GrupoSeg.Name = "GrupoSeg";
			this.GrupoSeg.Size = new System.Drawing.Size(723, 158);
			this.GrupoSeg.TabIndex = 1;
			// 
			// GridUsu
			// 
			appearance11.BackColor = System.Drawing.Color.White;
			this.GridUsu.DisplayLayout.Appearance = appearance11;
			this.GridUsu.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
			this.GridUsu.DisplayLayout.GroupByBox.Hidden = true;
			this.GridUsu.DisplayLayout.MaxColScrollRegions = 1;
			this.GridUsu.DisplayLayout.MaxRowScrollRegions = 1;
			this.GridUsu.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
			this.GridUsu.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
			this.GridUsu.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			appearance12.BackColor = System.Drawing.Color.Transparent;
			this.GridUsu.DisplayLayout.Override.CardAreaAppearance = appearance12;
			this.GridUsu.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			appearance13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))),((int)(((byte)(135)))),((int)(((byte)(214)))));
			appearance13.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))),((int)(((byte)(59)))),((int)(((byte)(150)))));
			appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance13.FontData.BoldAsString = "True";
			appearance13.FontData.Name = "Arial";
			appearance13.FontData.SizeInPoints = 10F;
			appearance13.ForeColor = System.Drawing.Color.White;
			appearance13.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			this.GridUsu.DisplayLayout.Override.HeaderAppearance = appearance13;
			this.GridUsu.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			appearance14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))),((int)(((byte)(135)))),((int)(((byte)(214)))));
			appearance14.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))),((int)(((byte)(59)))),((int)(((byte)(150)))));
			appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.GridUsu.DisplayLayout.Override.RowSelectorAppearance = appearance14;
			this.GridUsu.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))),((int)(((byte)(230)))),((int)(((byte)(148)))));
			appearance15.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))),((int)(((byte)(149)))),((int)(((byte)(21)))));
			appearance15.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.GridUsu.DisplayLayout.Override.SelectedRowAppearance = appearance15;
			this.GridUsu.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GridUsu.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GridUsu.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.GridUsu.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.GridUsu.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.GridUsu.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.GridUsu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridUsu.Location = new System.Drawing.Point(0, 30);
			this.GridUsu.Name = "GridUsu";
			this.GridUsu.Size = new System.Drawing.Size(723, 128);
			this.GridUsu.TabIndex = 3;
			this.GridUsu.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GridUsu_AfterCellUpdate);
			this.GridUsu.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GridSeg_InitializeLayout);
			this.GridUsu.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.GridSeg_InitializeRow);
			this.GridUsu.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Grid_KeyUp);
			// 
			// panelSeg
			// 
			this.panelSeg.Controls.Add(this.panelSeg_Fill_Panel);
			this.panelSeg.Controls.Add(this._panelSeg_Toolbars_Dock_Area_Left);
			this.panelSeg.Controls.Add(this._panelSeg_Toolbars_Dock_Area_Right);
			this.panelSeg.Controls.Add(this._panelSeg_Toolbars_Dock_Area_Bottom);
			this.panelSeg.Controls.Add(this._panelSeg_Toolbars_Dock_Area_Top);
			this.panelSeg.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSeg.Location = new System.Drawing.Point(0, 0);
			this.panelSeg.Name = "panelSeg";
			this.panelSeg.Size = new System.Drawing.Size(723, 30);
			this.panelSeg.TabIndex = 0;
			this.panelSeg.Visible = false;
			// 
			// panelSeg_Fill_Panel
			// 
			this.panelSeg_Fill_Panel.Controls.Add(this.GridColumnChooserOper);
			this.panelSeg_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.panelSeg_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSeg_Fill_Panel.Location = new System.Drawing.Point(0, 28);
			this.panelSeg_Fill_Panel.Name = "panelSeg_Fill_Panel";
			this.panelSeg_Fill_Panel.Size = new System.Drawing.Size(723, 2);
			this.panelSeg_Fill_Panel.TabIndex = 0;
			// 
			// GridColumnChooserOper
			// 
			this.GridColumnChooserOper.BackColor = System.Drawing.SystemColors.Control;
			this.GridColumnChooserOper.ColumnDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.SameAsGrid;
			appearance23.BackColor = System.Drawing.Color.White;
			this.GridColumnChooserOper.DisplayLayout.Appearance = appearance23;
			this.GridColumnChooserOper.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this.GridColumnChooserOper.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			this.GridColumnChooserOper.DisplayLayout.MaxColScrollRegions = 1;
			this.GridColumnChooserOper.DisplayLayout.MaxRowScrollRegions = 1;
			this.GridColumnChooserOper.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.GridColumnChooserOper.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
			this.GridColumnChooserOper.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.None;
			this.GridColumnChooserOper.DisplayLayout.Override.AllowRowLayoutLabelSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.None;
			this.GridColumnChooserOper.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.GridColumnChooserOper.DisplayLayout.Override.CellPadding = 2;
			this.GridColumnChooserOper.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.Never;
			this.GridColumnChooserOper.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
			this.GridColumnChooserOper.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.GridColumnChooserOper.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
			this.GridColumnChooserOper.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GridColumnChooserOper.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GridColumnChooserOper.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GridColumnChooserOper.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
			this.GridColumnChooserOper.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.GridColumnChooserOper.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.GridColumnChooserOper.Location = new System.Drawing.Point(361, -205);
			this.GridColumnChooserOper.Name = "GridColumnChooserOper";
			this.GridColumnChooserOper.Size = new System.Drawing.Size(235, 300);
			this.GridColumnChooserOper.SourceGrid = this.GridLic;
			this.GridColumnChooserOper.StyleLibraryName = "";
			this.GridColumnChooserOper.StyleSetName = "";
			this.GridColumnChooserOper.TabIndex = 5;
			this.GridColumnChooserOper.Text = "GridColumnChooser";
			this.GridColumnChooserOper.Visible = false;
			// 
			// _panelSeg_Toolbars_Dock_Area_Left
			// 
			this._panelSeg_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelSeg_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this._panelSeg_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._panelSeg_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelSeg_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
			this._panelSeg_Toolbars_Dock_Area_Left.Name = "_panelSeg_Toolbars_Dock_Area_Left";
			this._panelSeg_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 2);
			this._panelSeg_Toolbars_Dock_Area_Left.ToolbarsManager = this.TbSeg;
			// 
			// TbSeg
			// 
			this.TbSeg.DesignerFlags = 1;
			this.TbSeg.DockWithinContainer = this.panelSeg;
			this.TbSeg.ImageTransparentColor = System.Drawing.Color.Silver;
			this.TbSeg.ShowFullMenusDelay = 500;
			this.TbSeg.ShowQuickCustomizeButton = false;
			this.TbSeg.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
			ultraToolbar4.DockedColumn = 0;
			ultraToolbar4.DockedRow = 0;
			ultraToolbar4.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool10,
            buttonTool11});
			ultraToolbar4.Text = "ToolbarSeg";
			this.TbSeg.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar4});
			appearance16.Image = ((object)(resources.GetObject("appearance23.Image")));
			buttonTool21.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
			buttonTool21.SharedPropsInternal.Caption = "Nuevo";
			appearance17.Image = ((object)(resources.GetObject("appearance24.Image")));
			buttonTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
			buttonTool22.SharedPropsInternal.Caption = "Eliminar";
			this.TbSeg.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool21,
            buttonTool22});
			this.TbSeg.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.TbSeg_ToolClick);
			// 
			// _panelSeg_Toolbars_Dock_Area_Right
			// 
			this._panelSeg_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelSeg_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this._panelSeg_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._panelSeg_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelSeg_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(723, 28);
			this._panelSeg_Toolbars_Dock_Area_Right.Name = "_panelSeg_Toolbars_Dock_Area_Right";
			this._panelSeg_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 2);
			this._panelSeg_Toolbars_Dock_Area_Right.ToolbarsManager = this.TbSeg;
			// 
			// _panelSeg_Toolbars_Dock_Area_Bottom
			// 
			this._panelSeg_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelSeg_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this._panelSeg_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._panelSeg_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelSeg_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 30);
			this._panelSeg_Toolbars_Dock_Area_Bottom.Name = "_panelSeg_Toolbars_Dock_Area_Bottom";
			this._panelSeg_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(723, 0);
			this._panelSeg_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.TbSeg;
			// 
			// _panelSeg_Toolbars_Dock_Area_Top
			// 
			this._panelSeg_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelSeg_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this._panelSeg_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._panelSeg_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelSeg_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._panelSeg_Toolbars_Dock_Area_Top.Name = "_panelSeg_Toolbars_Dock_Area_Top";
			this._panelSeg_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(723, 28);
			this._panelSeg_Toolbars_Dock_Area_Top.ToolbarsManager = this.TbSeg;
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.GridActiv);
			this.ultraTabPageControl2.Controls.Add(this.panel1);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(805, 682);
			// 
			// GridActiv
			// 
			appearance5.BackColor = System.Drawing.Color.White;
			this.GridActiv.DisplayLayout.Appearance = appearance5;
			this.GridActiv.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
			this.GridActiv.DisplayLayout.GroupByBox.Hidden = true;
			this.GridActiv.DisplayLayout.MaxColScrollRegions = 1;
			this.GridActiv.DisplayLayout.MaxRowScrollRegions = 1;
			this.GridActiv.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
			this.GridActiv.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
			this.GridActiv.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			appearance6.BackColor = System.Drawing.Color.Transparent;
			this.GridActiv.DisplayLayout.Override.CardAreaAppearance = appearance6;
			this.GridActiv.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			appearance7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))),((int)(((byte)(135)))),((int)(((byte)(214)))));
			appearance7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))),((int)(((byte)(59)))),((int)(((byte)(150)))));
			appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance7.FontData.BoldAsString = "True";
			appearance7.FontData.Name = "Arial";
			appearance7.FontData.SizeInPoints = 10F;
			appearance7.ForeColor = System.Drawing.Color.White;
			appearance7.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			this.GridActiv.DisplayLayout.Override.HeaderAppearance = appearance7;
			this.GridActiv.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			appearance8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))),((int)(((byte)(135)))),((int)(((byte)(214)))));
			appearance8.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))),((int)(((byte)(59)))),((int)(((byte)(150)))));
			appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.GridActiv.DisplayLayout.Override.RowSelectorAppearance = appearance8;
			this.GridActiv.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			appearance24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))),((int)(((byte)(230)))),((int)(((byte)(148)))));
			appearance24.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))),((int)(((byte)(149)))),((int)(((byte)(21)))));
			appearance24.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.GridActiv.DisplayLayout.Override.SelectedRowAppearance = appearance24;
			this.GridActiv.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GridActiv.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GridActiv.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.GridActiv.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.GridActiv.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.GridActiv.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.GridActiv.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridActiv.Location = new System.Drawing.Point(0, 30);
			this.GridActiv.Name = "GridActiv";
			this.GridActiv.Size = new System.Drawing.Size(805, 652);
			this.GridActiv.TabIndex = 2;
			this.GridActiv.UseAppStyling = false;
			this.GridActiv.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GridActiv_AfterCellUpdate);
			this.GridActiv.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GridActiv_InitializeLayout);
			this.GridActiv.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GridActiv_AfterCellUpdate);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel1_Fill_Panel_1);
			this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_1_Left);
			this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_1_Right);
			this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_1_Bottom);
			this.panel1.Controls.Add(this._panel1_Toolbars_Dock_Area_1_Top);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(805, 30);
			this.panel1.TabIndex = 0;
			// 
			// panel1_Fill_Panel_1
			// 
			this.panel1_Fill_Panel_1.Cursor = System.Windows.Forms.Cursors.Default;
			this.panel1_Fill_Panel_1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1_Fill_Panel_1.Location = new System.Drawing.Point(0, 28);
			this.panel1_Fill_Panel_1.Name = "panel1_Fill_Panel_1";
			this.panel1_Fill_Panel_1.Size = new System.Drawing.Size(805, 2);
			this.panel1_Fill_Panel_1.TabIndex = 0;
			// 
			// _panel1_Toolbars_Dock_Area_1_Left
			// 
			this._panel1_Toolbars_Dock_Area_1_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panel1_Toolbars_Dock_Area_1_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this._panel1_Toolbars_Dock_Area_1_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._panel1_Toolbars_Dock_Area_1_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panel1_Toolbars_Dock_Area_1_Left.Location = new System.Drawing.Point(0, 28);
			this._panel1_Toolbars_Dock_Area_1_Left.Name = "_panel1_Toolbars_Dock_Area_1_Left";
			this._panel1_Toolbars_Dock_Area_1_Left.Size = new System.Drawing.Size(0, 2);
			this._panel1_Toolbars_Dock_Area_1_Left.ToolbarsManager = this.TB_Activ;
			// 
			// TB_Activ
			// 
			this.TB_Activ.DesignerFlags = 1;
			this.TB_Activ.DockWithinContainer = this.panel1;
			this.TB_Activ.ImageTransparentColor = System.Drawing.Color.Silver;
			this.TB_Activ.MultiMonitorDropDownBehavior = Infragistics.Win.UltraWinToolbars.MultiMonitorDropDownBehavior.Default;
			this.TB_Activ.ShowFullMenusDelay = 500;
			this.TB_Activ.ShowQuickCustomizeButton = false;
			this.TB_Activ.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2007;
			ultraToolbar2.DockedColumn = 0;
			ultraToolbar2.DockedRow = 0;
			ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool23});
			ultraToolbar2.Text = "ToolbarContactos";
			this.TB_Activ.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar2});
			appearance30.Image = ((object)(resources.GetObject("appearance30.Image")));
			buttonTool24.SharedPropsInternal.AppearancesSmall.Appearance = appearance30;
			buttonTool24.SharedPropsInternal.Caption = "Activar";
			buttonTool24.SharedPropsInternal.ToolTipText = "Nuevo";
			this.TB_Activ.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool24});
			this.TB_Activ.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.TB_Activ_ToolClick);
			// 
			// _panel1_Toolbars_Dock_Area_1_Right
			// 
			this._panel1_Toolbars_Dock_Area_1_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panel1_Toolbars_Dock_Area_1_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this._panel1_Toolbars_Dock_Area_1_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._panel1_Toolbars_Dock_Area_1_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panel1_Toolbars_Dock_Area_1_Right.Location = new System.Drawing.Point(805, 28);
			this._panel1_Toolbars_Dock_Area_1_Right.Name = "_panel1_Toolbars_Dock_Area_1_Right";
			this._panel1_Toolbars_Dock_Area_1_Right.Size = new System.Drawing.Size(0, 2);
			this._panel1_Toolbars_Dock_Area_1_Right.ToolbarsManager = this.TB_Activ;
			// 
			// _panel1_Toolbars_Dock_Area_1_Bottom
			// 
			this._panel1_Toolbars_Dock_Area_1_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panel1_Toolbars_Dock_Area_1_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this._panel1_Toolbars_Dock_Area_1_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._panel1_Toolbars_Dock_Area_1_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panel1_Toolbars_Dock_Area_1_Bottom.Location = new System.Drawing.Point(0, 30);
			this._panel1_Toolbars_Dock_Area_1_Bottom.Name = "_panel1_Toolbars_Dock_Area_1_Bottom";
			this._panel1_Toolbars_Dock_Area_1_Bottom.Size = new System.Drawing.Size(805, 0);
			this._panel1_Toolbars_Dock_Area_1_Bottom.ToolbarsManager = this.TB_Activ;
			// 
			// _panel1_Toolbars_Dock_Area_1_Top
			// 
			this._panel1_Toolbars_Dock_Area_1_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panel1_Toolbars_Dock_Area_1_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this._panel1_Toolbars_Dock_Area_1_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._panel1_Toolbars_Dock_Area_1_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panel1_Toolbars_Dock_Area_1_Top.Location = new System.Drawing.Point(0, 0);
			this._panel1_Toolbars_Dock_Area_1_Top.Name = "_panel1_Toolbars_Dock_Area_1_Top";
			this._panel1_Toolbars_Dock_Area_1_Top.Size = new System.Drawing.Size(805, 28);
			this._panel1_Toolbars_Dock_Area_1_Top.ToolbarsManager = this.TB_Activ;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.PanelScroll);
			this.splitContainer1.Panel1MinSize = 0;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.ultraTabControl1);
			this.splitContainer1.Size = new System.Drawing.Size(1014, 705);
			this.splitContainer1.SplitterDistance = 279;
			this.splitContainer1.TabIndex = 0;
			// 
			// GrupoSelArch_sql
			// 
			this.GrupoSelArch_sql.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.GrupoSelArch_sql.ForeColor = System.Drawing.SystemColors.ControlText;
			this.GrupoSelArch_sql.Location = new System.Drawing.Point(1, 1);
			this.GrupoSelArch_sql.Name = "GrupoSelArch_sql";
			this.GrupoSelArch_sql.Size = new System.Drawing.Size(278, 19);
			this.GrupoSelArch_sql.TabIndex = 24;
			this.GrupoSelArch_sql.Text = "Servidor Centro online";
			this.GrupoSelArch_sql.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			// 
			// GrupoDatos
			// 
			this.GrupoDatos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.GrupoDatos.Location = new System.Drawing.Point(1, 284);
			this.GrupoDatos.Name = "GrupoDatos";
			this.GrupoDatos.Size = new System.Drawing.Size(278, 19);
			this.GrupoDatos.TabIndex = 69;
			this.GrupoDatos.Text = "Buscar";
			this.GrupoDatos.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
			// 
			// CodCliente
			// 
			this.CodCliente.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.CodCliente.AutoSize = false;
			appearance31.Image = "BuscarSig.bmp";
			editorButton32.Appearance = appearance31;
			editorButton32.Key = "Nombre";
			this.CodCliente.ButtonsRight.Add(editorButton32);
			this.CodCliente.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.CodCliente.ImageList = this.imageList1;
			this.CodCliente.Location = new System.Drawing.Point(4, 374);
			this.CodCliente.Name = "CodCliente";
			this.CodCliente.Size = new System.Drawing.Size(267, 21);
			this.CodCliente.TabIndex = 58;
			this.CodCliente.SelectionChanged += new System.EventHandler(this.Buscar_SelectionChanged);
			this.CodCliente.ValueChanged += new System.EventHandler(this.Buscar_ValueChanged);
			this.CodCliente.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.Buscar_EditorButtonClick);
			this.CodCliente.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Buscar_KeyPress);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Silver;
			this.imageList1.Images.SetKeyName(0, "Contactos16.bmp");
			this.imageList1.Images.SetKeyName(1, "Candado.bmp");
			this.imageList1.Images.SetKeyName(2, "UltSeguim.bmp");
			this.imageList1.Images.SetKeyName(3, "IcoConsulta.bmp");
			this.imageList1.Images.SetKeyName(4, "FiltrosConsultas.bmp");
			this.imageList1.Images.SetKeyName(5, "Actualizar.bmp");
			this.imageList1.Images.SetKeyName(6, "BuscarSig.bmp");
			// 
			// Grupo
			// 
			this.Grupo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Grupo.AutoSize = false;
			appearance32.Image = "BuscarSig.bmp";
			editorButton33.Appearance = appearance32;
			editorButton33.Key = "Licencia";
			this.Grupo.ButtonsRight.Add(editorButton33);
			this.Grupo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.Grupo.ImageList = this.imageList1;
			this.Grupo.Location = new System.Drawing.Point(4, 327);
			this.Grupo.Name = "Grupo";
			this.Grupo.Size = new System.Drawing.Size(267, 21);
			this.Grupo.TabIndex = 57;
			this.Grupo.SelectionChanged += new System.EventHandler(this.Buscar_SelectionChanged);
			this.Grupo.ValueChanged += new System.EventHandler(this.Buscar_ValueChanged);
			this.Grupo.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.Buscar_EditorButtonClick);
			this.Grupo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Buscar_KeyPress);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(4, 351);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(147, 20);
			this.label2.TabIndex = 56;
			this.label2.Text = "Código de Cliente";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Location = new System.Drawing.Point(4, 304);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 20);
			this.label4.TabIndex = 55;
			this.label4.Text = "Grupo";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// Email
			// 
			this.Email.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Email.AutoSize = false;
			appearance34.Image = "BuscarSig.bmp";
			editorButton34.Appearance = appearance34;
			editorButton34.Key = "Email";
			this.Email.ButtonsRight.Add(editorButton34);
			this.Email.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.Email.ImageList = this.imageList1;
			this.Email.Location = new System.Drawing.Point(4, 599);
			this.Email.Name = "Email";
			this.Email.Size = new System.Drawing.Size(267, 21);
			this.Email.TabIndex = 54;
			this.Email.SelectionChanged += new System.EventHandler(this.Buscar_SelectionChanged);
			this.Email.ValueChanged += new System.EventHandler(this.Buscar_ValueChanged);
			this.Email.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.Buscar_EditorButtonClick);
			this.Email.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Buscar_KeyPress);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(4, 576);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(147, 20);
			this.label1.TabIndex = 53;
			this.label1.Text = "Email";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// Telefono
			// 
			this.Telefono.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Telefono.AutoSize = false;
			appearance35.Image = "BuscarSig.bmp";
			editorButton35.Appearance = appearance35;
			editorButton35.Key = "Telefono";
			this.Telefono.ButtonsRight.Add(editorButton35);
			this.Telefono.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.Telefono.ImageList = this.imageList1;
			this.Telefono.Location = new System.Drawing.Point(4, 555);
			this.Telefono.Name = "Telefono";
			this.Telefono.Size = new System.Drawing.Size(267, 21);
			this.Telefono.TabIndex = 52;
			this.Telefono.SelectionChanged += new System.EventHandler(this.Buscar_SelectionChanged);
			this.Telefono.ValueChanged += new System.EventHandler(this.Buscar_ValueChanged);
			this.Telefono.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.Buscar_EditorButtonClick);
			this.Telefono.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Buscar_KeyPress);
			// 
			// NIF
			// 
			this.NIF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.NIF.AutoSize = false;
			appearance36.Image = "BuscarSig.bmp";
			editorButton36.Appearance = appearance36;
			editorButton36.Key = "NIF";
			this.NIF.ButtonsRight.Add(editorButton36);
			this.NIF.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.NIF.ImageList = this.imageList1;
			this.NIF.Location = new System.Drawing.Point(4, 509);
			this.NIF.Name = "NIF";
			this.NIF.Size = new System.Drawing.Size(267, 21);
			this.NIF.TabIndex = 50;
			this.NIF.SelectionChanged += new System.EventHandler(this.Buscar_SelectionChanged);
			this.NIF.ValueChanged += new System.EventHandler(this.Buscar_ValueChanged);
			this.NIF.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.Buscar_EditorButtonClick);
			this.NIF.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Buscar_KeyPress);
			// 
			// labelTelf
			// 
			this.labelTelf.BackColor = System.Drawing.Color.Transparent;
			this.labelTelf.Location = new System.Drawing.Point(4, 532);
			this.labelTelf.Name = "labelTelf";
			this.labelTelf.Size = new System.Drawing.Size(147, 20);
			this.labelTelf.TabIndex = 49;
			this.labelTelf.Text = "Teléfono";
			this.labelTelf.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Location = new System.Drawing.Point(4, 486);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 20);
			this.label3.TabIndex = 47;
			this.label3.Text = "NIF";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// Nombre
			// 
			this.Nombre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Nombre.AutoSize = false;
			appearance37.Image = "BuscarSig.bmp";
			editorButton37.Appearance = appearance37;
			editorButton37.Key = "Nombre";
			this.Nombre.ButtonsRight.Add(editorButton37);
			this.Nombre.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.Nombre.ImageList = this.imageList1;
			this.Nombre.Location = new System.Drawing.Point(4, 463);
			this.Nombre.Name = "Nombre";
			this.Nombre.Size = new System.Drawing.Size(267, 21);
			this.Nombre.TabIndex = 46;
			this.Nombre.SelectionChanged += new System.EventHandler(this.Buscar_SelectionChanged);
			this.Nombre.ValueChanged += new System.EventHandler(this.Buscar_ValueChanged);
			this.Nombre.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.Buscar_EditorButtonClick);
			this.Nombre.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Buscar_KeyPress);
			// 
			// Login
			// 
			this.Login.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Login.AutoSize = false;
			appearance38.Image = "BuscarSig.bmp";
			editorButton38.Appearance = appearance38;
			editorButton38.Key = "Licencia";
			this.Login.ButtonsRight.Add(editorButton38);
			this.Login.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.Login.ImageList = this.imageList1;
			this.Login.Location = new System.Drawing.Point(4, 416);
			this.Login.Name = "Login";
			this.Login.Size = new System.Drawing.Size(267, 21);
			this.Login.TabIndex = 44;
			this.Login.SelectionChanged += new System.EventHandler(this.Buscar_SelectionChanged);
			this.Login.ValueChanged += new System.EventHandler(this.Buscar_ValueChanged);
			this.Login.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.Buscar_EditorButtonClick);
			this.Login.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Buscar_KeyPress);
			// 
			// labelNombre
			// 
			this.labelNombre.BackColor = System.Drawing.Color.Transparent;
			this.labelNombre.Location = new System.Drawing.Point(4, 440);
			this.labelNombre.Name = "labelNombre";
			this.labelNombre.Size = new System.Drawing.Size(147, 20);
			this.labelNombre.TabIndex = 23;
			this.labelNombre.Text = "Nombre / Razón Social";
			this.labelNombre.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// Usuario
			// 
			this.Usuario.BackColor = System.Drawing.Color.Transparent;
			this.Usuario.Location = new System.Drawing.Point(4, 393);
			this.Usuario.Name = "Usuario";
			this.Usuario.Size = new System.Drawing.Size(56, 20);
			this.Usuario.TabIndex = 18;
			this.Usuario.Text = "Usuario";
			this.Usuario.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// Aplicar
			// 
			appearance39.Image = "Actualizar.bmp";
			this.Aplicar.Appearance = appearance39;
			this.Aplicar.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005ToolboxCheckbox;
			this.Aplicar.ImageList = this.imageList1;
			this.Aplicar.ImageTransparentColor = System.Drawing.Color.Silver;
			this.Aplicar.Location = new System.Drawing.Point(68, 236);
			this.Aplicar.Name = "Aplicar";
			this.Aplicar.Size = new System.Drawing.Size(142, 27);
			this.Aplicar.TabIndex = 68;
			this.Aplicar.Text = "Aplicar";
			this.Aplicar.Click += new System.EventHandler(this.Aplicar_Click);
			// 
			// EditClave
			// 
			this.EditClave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.EditClave.Location = new System.Drawing.Point(40, 204);
			this.EditClave.Name = "EditClave";
			this.EditClave.PasswordChar = '*';
			this.EditClave.Size = new System.Drawing.Size(231, 20);
			this.EditClave.TabIndex = 27;
			this.EditClave.UseSystemPasswordChar = true;
			// 
			// labelClave
			// 
			this.labelClave.BackColor = System.Drawing.Color.Transparent;
			this.labelClave.Location = new System.Drawing.Point(37, 187);
			this.labelClave.Name = "labelClave";
			this.labelClave.Size = new System.Drawing.Size(106, 12);
			this.labelClave.TabIndex = 26;
			this.labelClave.Text = "Contraseña:";
			this.labelClave.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// EditId
			// 
			this.EditId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.EditId.ImageList = this.imageList1;
			this.EditId.ImageTransparentColor = System.Drawing.Color.Silver;
			this.EditId.Location = new System.Drawing.Point(40, 158);
			this.EditId.Name = "EditId";
			this.EditId.Size = new System.Drawing.Size(231, 21);
			this.EditId.TabIndex = 25;
			// 
			// labelId
			// 
			this.labelId.BackColor = System.Drawing.Color.Transparent;
			this.labelId.Location = new System.Drawing.Point(37, 142);
			this.labelId.Name = "labelId";
			this.labelId.Size = new System.Drawing.Size(106, 12);
			this.labelId.TabIndex = 24;
			this.labelId.Text = "Nombre de usuario:";
			this.labelId.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// OptionAuten
			// 
			this.OptionAuten.BackColor = System.Drawing.Color.Transparent;
			this.OptionAuten.BackColorInternal = System.Drawing.Color.Transparent;
			this.OptionAuten.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.OptionAuten.ImageTransparentColor = System.Drawing.Color.Silver;
			valueListItem1.DataValue = "Windows";
			valueListItem1.DisplayText = "Autenticación de Windows";
			valueListItem2.DataValue = "SQL";
			valueListItem2.DisplayText = "Autenticación de SQL Server";
			this.OptionAuten.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
			this.OptionAuten.ItemSpacingHorizontal = 20;
			this.OptionAuten.ItemSpacingVertical = 5;
			this.OptionAuten.Location = new System.Drawing.Point(24, 100);
			this.OptionAuten.Name = "OptionAuten";
			this.OptionAuten.Size = new System.Drawing.Size(169, 45);
			this.OptionAuten.TabIndex = 23;
			this.OptionAuten.UseAppStyling = false;
			this.OptionAuten.ValueChanged += new System.EventHandler(this.OptionAuten_ValueChanged);
			// 
			// labelSql
			// 
			this.labelSql.BackColor = System.Drawing.Color.Transparent;
			this.labelSql.Location = new System.Drawing.Point(4, 75);
			this.labelSql.Name = "labelSql";
			this.labelSql.Size = new System.Drawing.Size(167, 23);
			this.labelSql.TabIndex = 22;
			this.labelSql.Text = "2. Información para iniciar sesión:";
			this.labelSql.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ComboServidor
			// 
			this.ComboServidor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ComboServidor.AutoSize = false;
			this.ComboServidor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.ComboServidor.Location = new System.Drawing.Point(24, 48);
			this.ComboServidor.Name = "ComboServidor";
			this.ComboServidor.Size = new System.Drawing.Size(247, 21);
			this.ComboServidor.TabIndex = 21;
			this.ComboServidor.ValueChanged += new System.EventHandler(this.ComboServidir_ValueChanged);
			// 
			// labelServidor
			// 
			this.labelServidor.BackColor = System.Drawing.Color.Transparent;
			this.labelServidor.Location = new System.Drawing.Point(4, 25);
			this.labelServidor.Name = "labelServidor";
			this.labelServidor.Size = new System.Drawing.Size(126, 23);
			this.labelServidor.TabIndex = 14;
			this.labelServidor.Text = "1. Nombre de servidor:";
			this.labelServidor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ultraTabControl1
			// 
			this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
			this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraTabControl1.Location = new System.Drawing.Point(0, 0);
			this.ultraTabControl1.Name = "ultraTabControl1";
			this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.ultraTabControl1.Size = new System.Drawing.Size(731, 705);
			this.ultraTabControl1.TabIndex = 1;
			this.ultraTabControl1.UseAppStyling = false;
			this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
			appearance40.Image = ((object)(resources.GetObject("appearance39.Image")));
			ultraTab1.Appearance = appearance40;
			ultraTab1.Key = "Usuario";
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Text = "Gestión de Usuarios";
			appearance41.Image = ((object)(resources.GetObject("appearance40.Image")));
			ultraTab2.Appearance = appearance41;
			ultraTab2.Key = "Activaciones";
			ultraTab2.TabPage = this.ultraTabPageControl2;
			ultraTab2.Text = "Activaciones automáticas";
			this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
			this.ultraTabControl1.ActiveTabChanging += new Infragistics.Win.UltraWinTabControl.ActiveTabChangingEventHandler(this.ultraTabControl1_ActiveTabChanging);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(729, 682);
			// 
			// DataSourceContactos
			// 
			this.DataSourceContactos.ReadOnly = true;
			// 
			// ultraPrintPreviewDialog1
			// 
			this.ultraPrintPreviewDialog1.Name = "ultraPrintPreviewDialog1";
			// 
			// ultraToolbarsDockArea1
			// 
			this.ultraToolbarsDockArea1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.ultraToolbarsDockArea1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this.ultraToolbarsDockArea1.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this.ultraToolbarsDockArea1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraToolbarsDockArea1.Location = new System.Drawing.Point(0, 0);
			this.ultraToolbarsDockArea1.Name = "ultraToolbarsDockArea1";
			this.ultraToolbarsDockArea1.Size = new System.Drawing.Size(1014, 0);
			// 
			// ultraToolbarsDockArea2
			// 
			this.ultraToolbarsDockArea2.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.ultraToolbarsDockArea2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this.ultraToolbarsDockArea2.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this.ultraToolbarsDockArea2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraToolbarsDockArea2.Location = new System.Drawing.Point(0, 705);
			this.ultraToolbarsDockArea2.Name = "ultraToolbarsDockArea2";
			this.ultraToolbarsDockArea2.Size = new System.Drawing.Size(1014, 0);
			// 
			// ultraToolbarsDockArea3
			// 
			this.ultraToolbarsDockArea3.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.ultraToolbarsDockArea3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this.ultraToolbarsDockArea3.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this.ultraToolbarsDockArea3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraToolbarsDockArea3.Location = new System.Drawing.Point(0, 0);
			this.ultraToolbarsDockArea3.Name = "ultraToolbarsDockArea3";
			this.ultraToolbarsDockArea3.Size = new System.Drawing.Size(0, 705);
			// 
			// ultraToolbarsDockArea4
			// 
			this.ultraToolbarsDockArea4.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.ultraToolbarsDockArea4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))),((int)(((byte)(219)))),((int)(((byte)(255)))));
			this.ultraToolbarsDockArea4.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this.ultraToolbarsDockArea4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraToolbarsDockArea4.Location = new System.Drawing.Point(1014, 0);
			this.ultraToolbarsDockArea4.Name = "ultraToolbarsDockArea4";
			this.ultraToolbarsDockArea4.Size = new System.Drawing.Size(0, 705);
			// 
			// PanelScroll
			// 
			this.PanelScroll.AutoScroll = true;
			this.PanelScroll.AutoSize = true;
			// 
			// PanelScroll.ClientArea
			// 
			this.PanelScroll.ClientArea.Controls.Add(this.OptionAuten);
			this.PanelScroll.ClientArea.Controls.Add(this.CodCliente);
			this.PanelScroll.ClientArea.Controls.Add(this.Grupo);
			this.PanelScroll.ClientArea.Controls.Add(this.labelSql);
			this.PanelScroll.ClientArea.Controls.Add(this.GrupoDatos);
			this.PanelScroll.ClientArea.Controls.Add(this.Aplicar);
			this.PanelScroll.ClientArea.Controls.Add(this.label2);
			this.PanelScroll.ClientArea.Controls.Add(this.labelId);
			this.PanelScroll.ClientArea.Controls.Add(this.label4);
			this.PanelScroll.ClientArea.Controls.Add(this.ComboServidor);
			this.PanelScroll.ClientArea.Controls.Add(this.Email);
			this.PanelScroll.ClientArea.Controls.Add(this.EditId);
			this.PanelScroll.ClientArea.Controls.Add(this.label1);
			this.PanelScroll.ClientArea.Controls.Add(this.labelServidor);
			this.PanelScroll.ClientArea.Controls.Add(this.Telefono);
			this.PanelScroll.ClientArea.Controls.Add(this.EditClave);
			this.PanelScroll.ClientArea.Controls.Add(this.NIF);
			this.PanelScroll.ClientArea.Controls.Add(this.labelClave);
			this.PanelScroll.ClientArea.Controls.Add(this.labelTelf);
			this.PanelScroll.ClientArea.Controls.Add(this.GrupoSelArch_sql);
			this.PanelScroll.ClientArea.Controls.Add(this.label3);
			this.PanelScroll.ClientArea.Controls.Add(this.Usuario);
			this.PanelScroll.ClientArea.Controls.Add(this.Nombre);
			this.PanelScroll.ClientArea.Controls.Add(this.labelNombre);
			this.PanelScroll.ClientArea.Controls.Add(this.Login);
			this.PanelScroll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelScroll.Location = new System.Drawing.Point(0, 0);
			this.PanelScroll.Name = "PanelScroll";
			this.PanelScroll.Size = new System.Drawing.Size(279, 705);
			this.PanelScroll.TabIndex = 70;
			// 
			// PantCentro
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1014, 705);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.ultraToolbarsDockArea3);
			this.Controls.Add(this.ultraToolbarsDockArea4);
			this.Controls.Add(this.ultraToolbarsDockArea2);
			this.Controls.Add(this.ultraToolbarsDockArea1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PantCentro";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Centro online";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PantCentro_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PantCentro_FormClosed);
			this.Load += new System.EventHandler(this.PantCentro_Load);
			this.Shown += new System.EventHandler(this.PantCentro_Shown);
			this.ultraTabPageControl1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.Panel1_Fill_Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GridEmp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TbContactos)).EndInit();
			this.splitContainer3.Panel1.ResumeLayout(false);
			this.splitContainer3.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
			this.splitContainer3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GrupoOperExpandable)).EndInit();
			this.GrupoOperExpandable.ResumeLayout(false);
			this.GrupoOper.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GridLic)).EndInit();
			this.panelOper.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TbOper)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GrupoSegExpandable)).EndInit();
			this.GrupoSegExpandable.ResumeLayout(false);
			this.GrupoSeg.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GridUsu)).EndInit();
			this.panelSeg.ResumeLayout(false);
			this.panelSeg_Fill_Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GridColumnChooserOper)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TbSeg)).EndInit();
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GridActiv)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1_Fill_Panel_1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TB_Activ)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GrupoSelArch_sql)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GrupoDatos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CodCliente)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Grupo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Email)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Telefono)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NIF)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Nombre)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Login)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EditId)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.OptionAuten)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ComboServidor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
			this.ultraTabControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DataSourceContactos)).EndInit();
			this.PanelScroll.ClientArea.ResumeLayout(false);
			this.PanelScroll.ClientArea.PerformLayout();
			this.PanelScroll.ResumeLayout(false);
			this.PanelScroll.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
