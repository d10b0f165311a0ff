namespace UtilNET
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.SqlClient;
	using Microsoft.Win32;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.Printing;
	using Infragistics.Win.UltraWinTabControl;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.Misc;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinTree;
	using Outlook = Microsoft.Office.Interop.Outlook ;
	using Infragistics.Win.UltraWinDataSource;
	using Infragistics.Win.UltraWinExplorerBar;
	using Infragistics.Win.UltraWinTabbedMdi;
	using Infragistics.Win.UltraWinDock;
	using Infragistics.Shared;

	public partial class GestDoc : System.Windows.Forms.Form
	{
		#region Código generado por el Diseñador de Windows Forms
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Shared.DateTimeIncrement dateTimeIncrement1 = new Infragistics.Shared.DateTimeIncrement();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ToolbarContactos");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Nota");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Nota");
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GestDoc));
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ToolbarContactos");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Activar", "");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Guardar");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Activar", "");
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Guardar");
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ToolbarContactos");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Nuevo");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Eliminar");
			Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool1 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("ColumnasContacto");
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Filtros", "");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Previsualizar");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exportar");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Buscar");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MostarDoc");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TipoDocumentos");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Agrupar");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Documentos");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Nuevo");
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Eliminar");
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool2 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("ColumnasContacto");
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Filtros", "");
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Previsualizar");
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exportar");
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Buscar");
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("MostarDoc");
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TipoDocumentos");
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Agrupar");
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Documentos");
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode1 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode2 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode3 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode4 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode5 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode6 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode7 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode8 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode9 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode10 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode11 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode12 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode13 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode14 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode15 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode16 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode17 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode18 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode19 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode20 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.UltraTreeNode ultraTreeNode21 = new Infragistics.Win.UltraWinTree.UltraTreeNode();
			Infragistics.Win.UltraWinTree.Override override1 = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("EmployeeID");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("LastName");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("FirstName");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Title");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn5 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("TitleOfCourtesy");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn6 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("BirthDate");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("HireDate");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn8 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Address");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn9 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("City");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn10 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Region");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn11 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("PostalCode");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn12 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Country");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn13 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("HomePhone");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn14 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Extension");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn15 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Photo");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn16 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Notes");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn17 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ReportsTo");
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar4 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("ToolbarArbol");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Arbol");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Agregar");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Eliminar");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Modificar");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Subir");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Bajar");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copiar");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Pegar");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Arbol");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NuevoGrupo");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditarGrupo");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EliminarGrupo");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("NuevoGrupo");
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EditarGrupo");
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("EliminarGrupo");
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Agregar");
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Eliminar");
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Modificar");
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Subir");
			Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Bajar");
			Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copiar");
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Pegar");
			Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.GridRow = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.panel2 = new System.Windows.Forms.Panel();
			this.GroupSeg = new Infragistics.Win.Misc.UltraGroupBox();
			this.CheckLeido = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.cboReminder = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.FechaInicial = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.EditComentario = new System.Windows.Forms.TextBox();
			this.panelAsunto = new System.Windows.Forms.Panel();
			this.panelAsunto_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
			this._panelAsunto_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.TB_ASUNTO = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this._panelAsunto_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelAsunto_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelAsunto_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.CheckRecordar = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.labelFecha = new System.Windows.Forms.Label();
			this.panelAlertas = new System.Windows.Forms.Panel();
			this.panelAlertas_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
			this._panelAlertas_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.TB_ALERTA = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._panelAlertas_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelAlertas_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelAlertas_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.GridDoc = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.panelTbDOC = new System.Windows.Forms.Panel();
			this.LabelAlertas = new System.Windows.Forms.Label();
			this.Futuras = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.panelTbDOC_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
			this.Leidas = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.Pasadas = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this._panelTbCalen_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.TB_DOC = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._panelTbCalen_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelTbDOC_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelTbDOC_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelTbCalen_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelTbDOC_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelTbCalen_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._panelTbDOC_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.GridColumnChooserDoc = new Infragistics.Win.UltraWinGrid.UltraGridColumnChooser();
			this.Tree = new Infragistics.Win.UltraWinTree.UltraTree();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.ctlInfoBrowser = new System.Windows.Forms.WebBrowser();
			this.TabProp = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.Informe = new System.Windows.Forms.WebBrowser();
			this.ultraDataSource1 = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1_Fill_Panel = new Infragistics.Win.Misc.UltraPanel();
			this.ultraToolbarsDockArea3 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.TbArbol = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.Explorer = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
			this.ultraToolbarsDockArea4 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.ultraToolbarsDockArea2 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.ultraToolbarsDockArea1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.TabbedMdi = new Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager(this.components);
			this.DockFiltro = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
			this._Form1UnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._Form1UnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._Form1UnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._Form1UnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._Form1AutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
			this.GridExcelExporterMain = new Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter(this.components);
			this.saveFileDialogMain = new System.Windows.Forms.SaveFileDialog();
			this.ultraGridPrintDocument1 = new Infragistics.Win.UltraWinGrid.UltraGridPrintDocument(this.components);
			this.GridDocumentExporterMain = new Infragistics.Win.UltraWinGrid.DocumentExport.UltraGridDocumentExporter(this.components);
			this.c_pdSetupMain = new System.Drawing.Printing.PrintDocument();
			this.GridPrintDocumentMain = new Infragistics.Win.Printing.UltraPrintPreviewDialog(this.components);
			this.ultraPrintPreviewDialog1 = new Infragistics.Win.Printing.UltraPrintPreviewDialog(this.components);
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.TabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.ultraTabPageControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridRow)).BeginInit();
			this.ultraTabPageControl4.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GroupSeg)).BeginInit();
			this.GroupSeg.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CheckLeido)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cboReminder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FechaInicial)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			this.panelAsunto.SuspendLayout();
			this.panelAsunto_Fill_Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TB_ASUNTO)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CheckRecordar)).BeginInit();
			this.panelAlertas.SuspendLayout();
			this.panelAlertas_Fill_Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TB_ALERTA)).BeginInit();
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridDoc)).BeginInit();
			this.panelTbDOC.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Futuras)).BeginInit();
			this.panelTbDOC_Fill_Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Leidas)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Pasadas)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_DOC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridColumnChooserDoc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Tree)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
			this.splitContainer3.Panel1.SuspendLayout();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TabProp)).BeginInit();
			this.TabProp.SuspendLayout();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel1_Fill_Panel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TbArbol)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Explorer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TabbedMdi)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DockFiltro)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
			this.TabControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Controls.Add(this.GridRow);
			this.ultraTabPageControl3.Location = new System.Drawing.Point(1, 22);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			this.ultraTabPageControl3.Size = new System.Drawing.Size(393, 384);
			// 
			// GridRow
			// 
			appearance1.BackColor = System.Drawing.Color.White;
			this.GridRow.DisplayLayout.Appearance = appearance1;
			this.GridRow.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this.GridRow.DisplayLayout.GroupByBox.Hidden = true;
			this.GridRow.DisplayLayout.MaxColScrollRegions = 1;
			this.GridRow.DisplayLayout.MaxRowScrollRegions = 1;
			this.GridRow.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
			this.GridRow.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
			this.GridRow.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			appearance2.BackColor = System.Drawing.Color.Transparent;
			this.GridRow.DisplayLayout.Override.CardAreaAppearance = appearance2;
			this.GridRow.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			appearance3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
			appearance3.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance3.FontData.BoldAsString = "True";
			appearance3.FontData.Name = "Arial";
			appearance3.FontData.SizeInPoints = 10F;
			appearance3.ForeColor = System.Drawing.Color.White;
			appearance3.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
			this.GridRow.DisplayLayout.Override.HeaderAppearance = appearance3;
			this.GridRow.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			appearance4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
			appearance4.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.GridRow.DisplayLayout.Override.RowSelectorAppearance = appearance4;
			this.GridRow.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			appearance5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(251)), ((System.Byte)(230)), ((System.Byte)(148)));
			appearance5.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(149)), ((System.Byte)(21)));
			appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.GridRow.DisplayLayout.Override.SelectedRowAppearance = appearance5;
			this.GridRow.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GridRow.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GridRow.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
			this.GridRow.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.GridRow.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.GridRow.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.GridRow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridRow.Location = new System.Drawing.Point(0, 0);
			this.GridRow.Name = "GridRow";
			this.GridRow.Size = new System.Drawing.Size(393, 384);
			this.GridRow.TabIndex = 7;
			this.GridRow.UseAppStyling = false;
			this.GridRow.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.Grid_AfterCellUpdate);
			this.GridRow.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.Grid_InitializeLayout);
			this.GridRow.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.Grid_InitializeRow);
			this.GridRow.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.Grid_CellChange);
			this.GridRow.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.Grid_ClickCellButton);
			this.GridRow.AfterCellListCloseUp += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GridDoc_AfterCellListCloseUp);
			this.GridRow.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.Grid_BeforeExitEditMode);
			this.GridRow.SizeChanged += new System.EventHandler(this.GridRow_SizeChanged);
			this.GridRow.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Grid_KeyDown);
			this.GridRow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Grid_KeyPress);
			this.GridRow.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Grid_KeyUp);
			// 
			// ultraTabPageControl4
			// 
			this.ultraTabPageControl4.Controls.Add(this.panel2);
			this.ultraTabPageControl4.Controls.Add(this.panelAlertas);
			this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl4.Name = "ultraTabPageControl4";
			this.ultraTabPageControl4.Size = new System.Drawing.Size(393, 384);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.GroupSeg);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 28);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(393, 356);
			this.panel2.TabIndex = 4;
			// 
			// GroupSeg
			// 
			this.GroupSeg.Controls.Add(this.CheckLeido);
			this.GroupSeg.Controls.Add(this.cboReminder);
			this.GroupSeg.Controls.Add(this.FechaInicial);
			this.GroupSeg.Controls.Add(this.ultraGroupBox1);
			this.GroupSeg.Controls.Add(this.CheckRecordar);
			this.GroupSeg.Controls.Add(this.labelFecha);
			this.GroupSeg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GroupSeg.ForeColor = System.Drawing.SystemColors.ControlText;
			this.GroupSeg.Location = new System.Drawing.Point(0, 0);
			this.GroupSeg.Name = "GroupSeg";
			this.GroupSeg.Size = new System.Drawing.Size(393, 356);
			this.GroupSeg.TabIndex = 1;
			this.GroupSeg.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// CheckLeido
			// 
			this.CheckLeido.BackColor = System.Drawing.Color.Transparent;
			this.CheckLeido.BackColorInternal = System.Drawing.Color.Transparent;
			this.CheckLeido.ImageTransparentColor = System.Drawing.Color.Silver;
			this.CheckLeido.Location = new System.Drawing.Point(233, 9);
			this.CheckLeido.Name = "CheckLeido";
			this.CheckLeido.Size = new System.Drawing.Size(93, 20);
			this.CheckLeido.TabIndex = 17;
			this.CheckLeido.Text = "Leído";
			this.CheckLeido.CheckedChanged += new System.EventHandler(this.Alerta_ValueChanged);
			// 
			// cboReminder
			// 
			this.cboReminder.AutoSize = false;
			this.cboReminder.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.cboReminder.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.cboReminder.Location = new System.Drawing.Point(116, 36);
			this.cboReminder.Name = "cboReminder";
			this.cboReminder.Size = new System.Drawing.Size(180, 21);
			this.cboReminder.TabIndex = 16;
			this.cboReminder.ValueChanged += new System.EventHandler(this.Alerta_ValueChanged);
			// 
			// FechaInicial
			// 
			this.FechaInicial.DateTime = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
			this.FechaInicial.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
			this.FechaInicial.Location = new System.Drawing.Point(57, 9);
			this.FechaInicial.MaskInput = "{date} {time}";
			this.FechaInicial.Name = "FechaInicial";
			this.FechaInicial.Size = new System.Drawing.Size(160, 21);
			this.FechaInicial.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
			dateTimeIncrement1.Days = 1;
			this.FechaInicial.SpinIncrement = dateTimeIncrement1;
			this.FechaInicial.TabIndex = 12;
			this.FechaInicial.Value = null;
			this.FechaInicial.ValueChanged += new System.EventHandler(this.Alerta_ValueChanged);
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.ultraGroupBox1.Controls.Add(this.EditComentario);
			this.ultraGroupBox1.Controls.Add(this.panelAsunto);
			this.ultraGroupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraGroupBox1.Location = new System.Drawing.Point(-1, 63);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(396, 291);
			this.ultraGroupBox1.TabIndex = 2;
			this.ultraGroupBox1.Text = "Asunto";
			this.ultraGroupBox1.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			// 
			// EditComentario
			// 
			this.EditComentario.AcceptsReturn = true;
			this.EditComentario.AcceptsTab = true;
			this.EditComentario.Dock = System.Windows.Forms.DockStyle.Fill;
			this.EditComentario.Location = new System.Drawing.Point(3, 44);
			this.EditComentario.Multiline = true;
			this.EditComentario.Name = "EditComentario";
			this.EditComentario.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.EditComentario.Size = new System.Drawing.Size(390, 244);
			this.EditComentario.TabIndex = 12;
			this.EditComentario.TextChanged += new System.EventHandler(this.EditComentario_TextChanged);
			// 
			// panelAsunto
			// 
			this.panelAsunto.Controls.Add(this.panelAsunto_Fill_Panel);
			this.panelAsunto.Controls.Add(this._panelAsunto_Toolbars_Dock_Area_Left);
			this.panelAsunto.Controls.Add(this._panelAsunto_Toolbars_Dock_Area_Right);
			this.panelAsunto.Controls.Add(this._panelAsunto_Toolbars_Dock_Area_Bottom);
			this.panelAsunto.Controls.Add(this._panelAsunto_Toolbars_Dock_Area_Top);
			this.panelAsunto.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAsunto.Location = new System.Drawing.Point(3, 16);
			this.panelAsunto.Name = "panelAsunto";
			this.panelAsunto.Size = new System.Drawing.Size(390, 28);
			this.panelAsunto.TabIndex = 0;
			// 
			// panelAsunto_Fill_Panel
			// 
			this.panelAsunto_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.panelAsunto_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAsunto_Fill_Panel.Location = new System.Drawing.Point(0, 28);
			this.panelAsunto_Fill_Panel.Name = "panelAsunto_Fill_Panel";
			this.panelAsunto_Fill_Panel.Size = new System.Drawing.Size(390, 0);
			this.panelAsunto_Fill_Panel.TabIndex = 0;
			// 
			// _panelAsunto_Toolbars_Dock_Area_Left
			// 
			this._panelAsunto_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelAsunto_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this._panelAsunto_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._panelAsunto_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelAsunto_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
			this._panelAsunto_Toolbars_Dock_Area_Left.Name = "_panelAsunto_Toolbars_Dock_Area_Left";
			this._panelAsunto_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 0);
			this._panelAsunto_Toolbars_Dock_Area_Left.ToolbarsManager = this.TB_ASUNTO;
			// 
			// TB_ASUNTO
			// 
			this.TB_ASUNTO.DesignerFlags = 1;
			this.TB_ASUNTO.DockWithinContainer = this.panelAsunto;
			this.TB_ASUNTO.ImageListSmall = this.imageList1;
			this.TB_ASUNTO.ImageTransparentColor = System.Drawing.Color.Silver;
			this.TB_ASUNTO.ShowFullMenusDelay = 500;
			this.TB_ASUNTO.ShowQuickCustomizeButton = false;
			this.TB_ASUNTO.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { buttonTool1 });
			ultraToolbar1.Text = "ToolbarContactos";
			this.TB_ASUNTO.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] { ultraToolbar1 });
			appearance6.Image = "Comentario.bmp";
			buttonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
			buttonTool2.SharedPropsInternal.Caption = "Nota";
			this.TB_ASUNTO.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { buttonTool2 });
			this.TB_ASUNTO.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.TB_DOC_ToolClick);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Silver;
			this.imageList1.Images.SetKeyName(0, "Filtros.bmp");
			this.imageList1.Images.SetKeyName(1, "Ejemplos.png");
			this.imageList1.Images.SetKeyName(2, "AbrirBases.bmp");
			this.imageList1.Images.SetKeyName(3, "Normal.bmp");
			this.imageList1.Images.SetKeyName(4, "folder.png");
			this.imageList1.Images.SetKeyName(5, "note.png");
			this.imageList1.Images.SetKeyName(6, "Documentos.bmp");
			this.imageList1.Images.SetKeyName(7, "SelectRow.png");
			this.imageList1.Images.SetKeyName(8, "cancel.png");
			this.imageList1.Images.SetKeyName(9, "Candado.png");
			this.imageList1.Images.SetKeyName(10, "Vacio.png");
			this.imageList1.Images.SetKeyName(11, "Recordar.bmp");
			this.imageList1.Images.SetKeyName(12, "AlertaRojo.png");
			this.imageList1.Images.SetKeyName(13, "AlertaAzul.png");
			this.imageList1.Images.SetKeyName(14, "AlertaVerde.png");
			this.imageList1.Images.SetKeyName(15, "add_sub_grp.bmp");
			this.imageList1.Images.SetKeyName(16, "del_grp.bmp");
			this.imageList1.Images.SetKeyName(17, "mod_grp.bmp");
			this.imageList1.Images.SetKeyName(18, "sub_grp.bmp");
			this.imageList1.Images.SetKeyName(19, "baj_grp.bmp");
			this.imageList1.Images.SetKeyName(20, "AddTabla.png");
			this.imageList1.Images.SetKeyName(21, "DelEmpresa.bmp");
			this.imageList1.Images.SetKeyName(22, "Columnas.bmp");
			this.imageList1.Images.SetKeyName(23, "Comentario.bmp");
			this.imageList1.Images.SetKeyName(24, "date.png");
			this.imageList1.Images.SetKeyName(25, "Documentos.bmp");
			this.imageList1.Images.SetKeyName(26, "Exportar.bmp");
			this.imageList1.Images.SetKeyName(27, "Filtros.bmp");
			this.imageList1.Images.SetKeyName(28, "Preview.bmp");
			this.imageList1.Images.SetKeyName(29, "Buscar.bmp");
			this.imageList1.Images.SetKeyName(30, "MostrarDocs.bmp");
			this.imageList1.Images.SetKeyName(31, "EditListas.bmp");
			this.imageList1.Images.SetKeyName(32, "Agrupar.bmp");
			this.imageList1.Images.SetKeyName(33, "Informe.png");
			this.imageList1.Images.SetKeyName(34, "alert_16.png");
			this.imageList1.Images.SetKeyName(35, "Calendario.bmp");
			this.imageList1.Images.SetKeyName(36, "GenObras.bmp");
			this.imageList1.Images.SetKeyName(37, "Copy.png");
			this.imageList1.Images.SetKeyName(38, "Paste.png");
			// 
			// _panelAsunto_Toolbars_Dock_Area_Right
			// 
			this._panelAsunto_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelAsunto_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this._panelAsunto_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._panelAsunto_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelAsunto_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(390, 28);
			this._panelAsunto_Toolbars_Dock_Area_Right.Name = "_panelAsunto_Toolbars_Dock_Area_Right";
			this._panelAsunto_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 0);
			this._panelAsunto_Toolbars_Dock_Area_Right.ToolbarsManager = this.TB_ASUNTO;
			// 
			// _panelAsunto_Toolbars_Dock_Area_Bottom
			// 
			this._panelAsunto_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelAsunto_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this._panelAsunto_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._panelAsunto_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelAsunto_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 28);
			this._panelAsunto_Toolbars_Dock_Area_Bottom.Name = "_panelAsunto_Toolbars_Dock_Area_Bottom";
			this._panelAsunto_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(390, 0);
			this._panelAsunto_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.TB_ASUNTO;
			// 
			// _panelAsunto_Toolbars_Dock_Area_Top
			// 
			this._panelAsunto_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelAsunto_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this._panelAsunto_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._panelAsunto_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelAsunto_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._panelAsunto_Toolbars_Dock_Area_Top.Name = "_panelAsunto_Toolbars_Dock_Area_Top";
			this._panelAsunto_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(390, 28);
			this._panelAsunto_Toolbars_Dock_Area_Top.ToolbarsManager = this.TB_ASUNTO;
			// 
			// CheckRecordar
			// 
			this.CheckRecordar.BackColor = System.Drawing.Color.Transparent;
			this.CheckRecordar.BackColorInternal = System.Drawing.Color.Transparent;
			this.CheckRecordar.ImageTransparentColor = System.Drawing.Color.Silver;
			this.CheckRecordar.Location = new System.Drawing.Point(22, 36);
			this.CheckRecordar.Name = "CheckRecordar";
			this.CheckRecordar.Size = new System.Drawing.Size(93, 20);
			this.CheckRecordar.TabIndex = 5;
			this.CheckRecordar.Text = "Recordar";
			this.CheckRecordar.CheckedChanged += new System.EventHandler(this.Alerta_ValueChanged);
			// 
			// labelFecha
			// 
			this.labelFecha.BackColor = System.Drawing.Color.Transparent;
			this.labelFecha.Location = new System.Drawing.Point(6, 9);
			this.labelFecha.Name = "labelFecha";
			this.labelFecha.Size = new System.Drawing.Size(48, 20);
			this.labelFecha.TabIndex = 9;
			this.labelFecha.Text = "Fecha";
			this.labelFecha.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panelAlertas
			// 
			this.panelAlertas.Controls.Add(this.panelAlertas_Fill_Panel);
			this.panelAlertas.Controls.Add(this._panelAlertas_Toolbars_Dock_Area_Left);
			this.panelAlertas.Controls.Add(this._panelAlertas_Toolbars_Dock_Area_Right);
			this.panelAlertas.Controls.Add(this._panelAlertas_Toolbars_Dock_Area_Bottom);
			this.panelAlertas.Controls.Add(this._panelAlertas_Toolbars_Dock_Area_Top);
			this.panelAlertas.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelAlertas.Location = new System.Drawing.Point(0, 0);
			this.panelAlertas.Name = "panelAlertas";
			this.panelAlertas.Size = new System.Drawing.Size(393, 28);
			this.panelAlertas.TabIndex = 3;
			// 
			// panelAlertas_Fill_Panel
			// 
			this.panelAlertas_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.panelAlertas_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelAlertas_Fill_Panel.Location = new System.Drawing.Point(0, 28);
			this.panelAlertas_Fill_Panel.Name = "panelAlertas_Fill_Panel";
			this.panelAlertas_Fill_Panel.Size = new System.Drawing.Size(393, 0);
			this.panelAlertas_Fill_Panel.TabIndex = 0;
			// 
			// _panelAlertas_Toolbars_Dock_Area_Left
			// 
			this._panelAlertas_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelAlertas_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this._panelAlertas_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._panelAlertas_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelAlertas_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
			this._panelAlertas_Toolbars_Dock_Area_Left.Name = "_panelAlertas_Toolbars_Dock_Area_Left";
			this._panelAlertas_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 0);
			this._panelAlertas_Toolbars_Dock_Area_Left.ToolbarsManager = this.TB_ALERTA;
			// 
			// TB_ALERTA
			// 
			this.TB_ALERTA.DesignerFlags = 1;
			this.TB_ALERTA.DockWithinContainer = this.panelAlertas;
			this.TB_ALERTA.ImageListSmall = this.imageList1;
			this.TB_ALERTA.ImageTransparentColor = System.Drawing.Color.Silver;
			this.TB_ALERTA.ShowFullMenusDelay = 500;
			this.TB_ALERTA.ShowQuickCustomizeButton = false;
			this.TB_ALERTA.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			ultraToolbar2.DockedColumn = 0;
			ultraToolbar2.DockedRow = 0;
			stateButtonTool1.Checked = true;
			stateButtonTool1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { stateButtonTool1, buttonTool3 });
			ultraToolbar2.Text = "ToolbarContactos";
			this.TB_ALERTA.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] { ultraToolbar2 });
			stateButtonTool2.Checked = true;
			stateButtonTool2.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			appearance7.Image = "alert_16.png";
			stateButtonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
			stateButtonTool2.SharedPropsInternal.Caption = "Activar";
			appearance8.Image = "Exportar.bmp";
			buttonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
			buttonTool4.SharedPropsInternal.Caption = "Guardar";
			this.TB_ALERTA.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { stateButtonTool2, buttonTool4 });
			this.TB_ALERTA.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.TB_DOC_ToolClick);
			// 
			// _panelAlertas_Toolbars_Dock_Area_Right
			// 
			this._panelAlertas_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelAlertas_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this._panelAlertas_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._panelAlertas_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelAlertas_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(393, 28);
			this._panelAlertas_Toolbars_Dock_Area_Right.Name = "_panelAlertas_Toolbars_Dock_Area_Right";
			this._panelAlertas_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 0);
			this._panelAlertas_Toolbars_Dock_Area_Right.ToolbarsManager = this.TB_ALERTA;
			// 
			// _panelAlertas_Toolbars_Dock_Area_Bottom
			// 
			this._panelAlertas_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelAlertas_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this._panelAlertas_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._panelAlertas_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelAlertas_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 28);
			this._panelAlertas_Toolbars_Dock_Area_Bottom.Name = "_panelAlertas_Toolbars_Dock_Area_Bottom";
			this._panelAlertas_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(393, 0);
			this._panelAlertas_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.TB_ALERTA;
			// 
			// _panelAlertas_Toolbars_Dock_Area_Top
			// 
			this._panelAlertas_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelAlertas_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this._panelAlertas_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._panelAlertas_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelAlertas_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._panelAlertas_Toolbars_Dock_Area_Top.Name = "_panelAlertas_Toolbars_Dock_Area_Top";
			this._panelAlertas_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(393, 28);
			this._panelAlertas_Toolbars_Dock_Area_Top.ToolbarsManager = this.TB_ALERTA;
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.splitContainer2);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 22);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(1045, 691);
			// 
			// splitContainer2
			// 
			this.splitContainer2.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.GridDoc);
			this.splitContainer2.Panel1.Controls.Add(this.panelTbDOC);
			this.splitContainer2.Panel1.Controls.Add(this.GridColumnChooserDoc);
			this.splitContainer2.Panel1.Controls.Add(this.Tree);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
			this.splitContainer2.Size = new System.Drawing.Size(1045, 691);
			this.splitContainer2.SplitterDistance = 646;
			this.splitContainer2.TabIndex = 0;
			this.splitContainer2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer2_SplitterMoved);
			// 
			// GridDoc
			// 
			appearance9.BackColor = System.Drawing.Color.White;
			this.GridDoc.DisplayLayout.Appearance = appearance9;
			this.GridDoc.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this.GridDoc.DisplayLayout.GroupByBox.Hidden = true;
			this.GridDoc.DisplayLayout.MaxColScrollRegions = 1;
			this.GridDoc.DisplayLayout.MaxRowScrollRegions = 1;
			this.GridDoc.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
			this.GridDoc.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
			this.GridDoc.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			appearance10.BackColor = System.Drawing.Color.Transparent;
			this.GridDoc.DisplayLayout.Override.CardAreaAppearance = appearance10;
			this.GridDoc.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			appearance11.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
			appearance11.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
			appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance11.FontData.BoldAsString = "True";
			appearance11.FontData.Name = "Arial";
			appearance11.FontData.SizeInPoints = 10F;
			appearance11.ForeColor = System.Drawing.Color.White;
			appearance11.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
			this.GridDoc.DisplayLayout.Override.HeaderAppearance = appearance11;
			this.GridDoc.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			appearance12.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
			appearance12.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
			appearance12.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.GridDoc.DisplayLayout.Override.RowSelectorAppearance = appearance12;
			this.GridDoc.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			appearance13.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(251)), ((System.Byte)(230)), ((System.Byte)(148)));
			appearance13.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(149)), ((System.Byte)(21)));
			appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.GridDoc.DisplayLayout.Override.SelectedRowAppearance = appearance13;
			this.GridDoc.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GridDoc.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GridDoc.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
			this.GridDoc.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.GridDoc.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.GridDoc.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.GridDoc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridDoc.Location = new System.Drawing.Point(0, 28);
			this.GridDoc.Name = "GridDoc";
			this.GridDoc.Size = new System.Drawing.Size(646, 663);
			this.GridDoc.TabIndex = 6;
			this.GridDoc.UseAppStyling = false;
			this.GridDoc.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.Grid_AfterCellUpdate);
			this.GridDoc.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.Grid_InitializeLayout);
			this.GridDoc.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.Grid_InitializeRow);
			this.GridDoc.InitializeGroupByRow += new Infragistics.Win.UltraWinGrid.InitializeGroupByRowEventHandler(this.Grid_InitializeGroupByRow);
			this.GridDoc.AfterRowActivate += new System.EventHandler(this.Grid_AfterRowActivate);
			this.GridDoc.BeforeRowActivate += new Infragistics.Win.UltraWinGrid.RowEventHandler(this.Grid_BeforeRowActivate);
			this.GridDoc.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.Grid_CellChange);
			this.GridDoc.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.Grid_ClickCellButton);
			this.GridDoc.AfterCellListCloseUp += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.GridDoc_AfterCellListCloseUp);
			this.GridDoc.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.Grid_BeforeExitEditMode);
			this.GridDoc.BeforeRowDeactivate += new System.ComponentModel.CancelEventHandler(this.GridDoc_BeforeRowDeactivate);
			this.GridDoc.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.Grid_SelectionDrag);
			this.GridDoc.AfterRowFilterChanged += new Infragistics.Win.UltraWinGrid.AfterRowFilterChangedEventHandler(this.Grid_AfterRowFilterChanged);
			this.GridDoc.BeforeCustomRowFilterDialog += new Infragistics.Win.UltraWinGrid.BeforeCustomRowFilterDialogEventHandler(this.Grid_BeforeCustomRowFilterDialog);
			this.GridDoc.DragDrop += new System.Windows.Forms.DragEventHandler(this.Grid_DragDrop);
			this.GridDoc.DragOver += new System.Windows.Forms.DragEventHandler(this.Grid_DragOver);
			this.GridDoc.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.UltraTree_QueryContinueDrag);
			this.GridDoc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Grid_KeyDown);
			this.GridDoc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Grid_KeyPress);
			this.GridDoc.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Grid_KeyUp);
			// 
			// panelTbDOC
			// 
			this.panelTbDOC.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.panelTbDOC.Controls.Add(this.LabelAlertas);
			this.panelTbDOC.Controls.Add(this.Futuras);
			this.panelTbDOC.Controls.Add(this.panelTbDOC_Fill_Panel);
			this.panelTbDOC.Controls.Add(this.Leidas);
			this.panelTbDOC.Controls.Add(this.Pasadas);
			this.panelTbDOC.Controls.Add(this._panelTbCalen_Toolbars_Dock_Area_Left);
			this.panelTbDOC.Controls.Add(this._panelTbCalen_Toolbars_Dock_Area_Right);
			this.panelTbDOC.Controls.Add(this._panelTbDOC_Toolbars_Dock_Area_Left);
			this.panelTbDOC.Controls.Add(this._panelTbDOC_Toolbars_Dock_Area_Right);
			this.panelTbDOC.Controls.Add(this._panelTbCalen_Toolbars_Dock_Area_Bottom);
			this.panelTbDOC.Controls.Add(this._panelTbDOC_Toolbars_Dock_Area_Bottom);
			this.panelTbDOC.Controls.Add(this._panelTbCalen_Toolbars_Dock_Area_Top);
			this.panelTbDOC.Controls.Add(this._panelTbDOC_Toolbars_Dock_Area_Top);
			this.panelTbDOC.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTbDOC.Location = new System.Drawing.Point(0, 0);
			this.panelTbDOC.Name = "panelTbDOC";
			this.panelTbDOC.Size = new System.Drawing.Size(646, 28);
			this.panelTbDOC.TabIndex = 0;
			// 
			// LabelAlertas
			// 
			this.LabelAlertas.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.LabelAlertas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelAlertas.Image = ((System.Drawing.Image)(resources.GetObject("LabelAlertas.Image")));
			this.LabelAlertas.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LabelAlertas.Location = new System.Drawing.Point(334, 3);
			this.LabelAlertas.Name = "LabelAlertas";
			this.LabelAlertas.Size = new System.Drawing.Size(66, 20);
			this.LabelAlertas.TabIndex = 10;
			this.LabelAlertas.Text = "Alertas:";
			this.LabelAlertas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Futuras
			// 
			appearance14.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance14.ForeColor = System.Drawing.Color.DarkGreen;
			this.Futuras.Appearance = appearance14;
			this.Futuras.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Futuras.BackColorInternal = System.Drawing.Color.Transparent;
			this.Futuras.Location = new System.Drawing.Point(402, 3);
			this.Futuras.Name = "Futuras";
			this.Futuras.Size = new System.Drawing.Size(81, 20);
			this.Futuras.TabIndex = 63;
			this.Futuras.Text = "Futuras";
			this.Futuras.CheckedChanged += new System.EventHandler(this.Alertas_CheckedChanged);
			// 
			// panelTbDOC_Fill_Panel
			// 
			this.panelTbDOC_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.panelTbDOC_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTbDOC_Fill_Panel.Location = new System.Drawing.Point(0, 56);
			this.panelTbDOC_Fill_Panel.Name = "panelTbDOC_Fill_Panel";
			this.panelTbDOC_Fill_Panel.Size = new System.Drawing.Size(646, 0);
			this.panelTbDOC_Fill_Panel.TabIndex = 8;
			// 
			// Leidas
			// 
			appearance15.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance15.ForeColor = System.Drawing.Color.DarkBlue;
			appearance15.Image = resources.GetObject("appearance15.Image");
			this.Leidas.Appearance = appearance15;
			this.Leidas.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Leidas.BackColorInternal = System.Drawing.Color.Transparent;
			this.Leidas.Location = new System.Drawing.Point(485, 3);
			this.Leidas.Name = "Leidas";
			this.Leidas.Size = new System.Drawing.Size(73, 20);
			this.Leidas.TabIndex = 62;
			this.Leidas.Text = "Leídas";
			this.Leidas.CheckedChanged += new System.EventHandler(this.Alertas_CheckedChanged);
			// 
			// Pasadas
			// 
			appearance16.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance16.ForeColor = System.Drawing.Color.DarkRed;
			this.Pasadas.Appearance = appearance16;
			this.Pasadas.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Pasadas.BackColorInternal = System.Drawing.Color.Transparent;
			this.Pasadas.Location = new System.Drawing.Point(561, 3);
			this.Pasadas.Name = "Pasadas";
			this.Pasadas.Size = new System.Drawing.Size(84, 20);
			this.Pasadas.TabIndex = 61;
			this.Pasadas.Text = "Pasadas";
			this.Pasadas.CheckedChanged += new System.EventHandler(this.Alertas_CheckedChanged);
			// 
			// _panelTbCalen_Toolbars_Dock_Area_Left
			// 
			this._panelTbCalen_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelTbCalen_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this._panelTbCalen_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._panelTbCalen_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelTbCalen_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 56);
			this._panelTbCalen_Toolbars_Dock_Area_Left.Name = "_panelTbCalen_Toolbars_Dock_Area_Left";
			this._panelTbCalen_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 0);
			this._panelTbCalen_Toolbars_Dock_Area_Left.ToolbarsManager = this.TB_DOC;
			// 
			// TB_DOC
			// 
			this.TB_DOC.DesignerFlags = 1;
			this.TB_DOC.DockWithinContainer = this.panelTbDOC;
			this.TB_DOC.ImageListSmall = this.imageList1;
			this.TB_DOC.ImageTransparentColor = System.Drawing.Color.Silver;
			this.TB_DOC.ShowFullMenusDelay = 500;
			this.TB_DOC.ShowQuickCustomizeButton = false;
			this.TB_DOC.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			ultraToolbar3.DockedColumn = 0;
			ultraToolbar3.DockedRow = 0;
			popupControlContainerTool1.InstanceProps.IsFirstInGroup = true;
			stateButtonTool3.Checked = true;
			stateButtonTool3.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			buttonTool7.InstanceProps.IsFirstInGroup = true;
			buttonTool9.InstanceProps.IsFirstInGroup = true;
			ultraToolbar3.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { buttonTool5, buttonTool6, popupControlContainerTool1, stateButtonTool3, buttonTool7, buttonTool8, buttonTool9, buttonTool10, buttonTool11, buttonTool12, buttonTool13 });
			ultraToolbar3.Text = "ToolbarContactos";
			this.TB_DOC.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] { ultraToolbar3 });
			appearance17.Image = "AddTabla.png";
			buttonTool14.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
			buttonTool14.SharedPropsInternal.Caption = "Nuevo";
			buttonTool14.SharedPropsInternal.ToolTipText = "Nuevo";
			appearance18.Image = "DelEmpresa.bmp";
			buttonTool15.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
			buttonTool15.SharedPropsInternal.Caption = "Eliminar";
			buttonTool15.SharedPropsInternal.ToolTipText = "Eliminar";
			popupControlContainerTool2.ControlName = "GridColumnChooserDoc";
			appearance19.Image = "Columnas.bmp";
			popupControlContainerTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
			popupControlContainerTool2.SharedPropsInternal.Caption = "ColumnasContacto";
			stateButtonTool4.Checked = true;
			stateButtonTool4.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayCheckmark;
			appearance20.Image = "Filtros.bmp";
			stateButtonTool4.SharedPropsInternal.AppearancesSmall.Appearance = appearance20;
			stateButtonTool4.SharedPropsInternal.Caption = "Filtros";
			appearance21.Image = "Preview.bmp";
			buttonTool16.SharedPropsInternal.AppearancesSmall.Appearance = appearance21;
			buttonTool16.SharedPropsInternal.Caption = "Previsualizar";
			appearance22.Image = "Exportar.bmp";
			buttonTool17.SharedPropsInternal.AppearancesSmall.Appearance = appearance22;
			buttonTool17.SharedPropsInternal.Caption = "Exportar";
			appearance23.Image = "Buscar.bmp";
			buttonTool18.SharedPropsInternal.AppearancesSmall.Appearance = appearance23;
			buttonTool18.SharedPropsInternal.Caption = "Buscar";
			appearance24.Image = "MostrarDocs.bmp";
			buttonTool19.SharedPropsInternal.AppearancesSmall.Appearance = appearance24;
			buttonTool19.SharedPropsInternal.Caption = "MostarDoc";
			appearance25.Image = "EditListas.bmp";
			buttonTool20.SharedPropsInternal.AppearancesSmall.Appearance = appearance25;
			buttonTool20.SharedPropsInternal.Caption = "TipoDocumentos";
			appearance26.Image = "Agrupar.bmp";
			buttonTool21.SharedPropsInternal.AppearancesSmall.Appearance = appearance26;
			buttonTool21.SharedPropsInternal.Caption = "Agrupar";
			appearance27.Image = "GenObras.bmp";
			buttonTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance27;
			buttonTool22.SharedPropsInternal.Caption = "Documentos";
			this.TB_DOC.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] { buttonTool14, buttonTool15, popupControlContainerTool2, stateButtonTool4, buttonTool16, buttonTool17, buttonTool18, buttonTool19, buttonTool20, buttonTool21, buttonTool22 });
			this.TB_DOC.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.TB_DOC_ToolClick);
			// 
			// _panelTbCalen_Toolbars_Dock_Area_Right
			// 
			this._panelTbCalen_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelTbCalen_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this._panelTbCalen_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._panelTbCalen_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelTbCalen_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(646, 56);
			this._panelTbCalen_Toolbars_Dock_Area_Right.Name = "_panelTbCalen_Toolbars_Dock_Area_Right";
			this._panelTbCalen_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 0);
			this._panelTbCalen_Toolbars_Dock_Area_Right.ToolbarsManager = this.TB_DOC;
			// 
			// _panelTbDOC_Toolbars_Dock_Area_Left
			// 
			this._panelTbDOC_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelTbDOC_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this._panelTbDOC_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._panelTbDOC_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelTbDOC_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 56);
			this._panelTbDOC_Toolbars_Dock_Area_Left.Name = "_panelTbDOC_Toolbars_Dock_Area_Left";
			this._panelTbDOC_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 0);
			this._panelTbDOC_Toolbars_Dock_Area_Left.ToolbarsManager = this.TB_DOC;
			// 
			// _panelTbDOC_Toolbars_Dock_Area_Right
			// 
			this._panelTbDOC_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelTbDOC_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this._panelTbDOC_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._panelTbDOC_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelTbDOC_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(646, 56);
			this._panelTbDOC_Toolbars_Dock_Area_Right.Name = "_panelTbDOC_Toolbars_Dock_Area_Right";
			this._panelTbDOC_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 0);
			this._panelTbDOC_Toolbars_Dock_Area_Right.ToolbarsManager = this.TB_DOC;
			// 
			// _panelTbCalen_Toolbars_Dock_Area_Bottom
			// 
			this._panelTbCalen_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelTbCalen_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this._panelTbCalen_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._panelTbCalen_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelTbCalen_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 28);
			this._panelTbCalen_Toolbars_Dock_Area_Bottom.Name = "_panelTbCalen_Toolbars_Dock_Area_Bottom";
			this._panelTbCalen_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(646, 0);
			this._panelTbCalen_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.TB_DOC;
			// 
			// _panelTbDOC_Toolbars_Dock_Area_Bottom
			// 
			this._panelTbDOC_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelTbDOC_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this._panelTbDOC_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._panelTbDOC_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelTbDOC_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 28);
			this._panelTbDOC_Toolbars_Dock_Area_Bottom.Name = "_panelTbDOC_Toolbars_Dock_Area_Bottom";
			this._panelTbDOC_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(646, 0);
			this._panelTbDOC_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.TB_DOC;
			// 
			// _panelTbCalen_Toolbars_Dock_Area_Top
			// 
			this._panelTbCalen_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelTbCalen_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this._panelTbCalen_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._panelTbCalen_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelTbCalen_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 28);
			this._panelTbCalen_Toolbars_Dock_Area_Top.Name = "_panelTbCalen_Toolbars_Dock_Area_Top";
			this._panelTbCalen_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(646, 28);
			this._panelTbCalen_Toolbars_Dock_Area_Top.ToolbarsManager = this.TB_DOC;
			// 
			// _panelTbDOC_Toolbars_Dock_Area_Top
			// 
			this._panelTbDOC_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._panelTbDOC_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this._panelTbDOC_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._panelTbDOC_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._panelTbDOC_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._panelTbDOC_Toolbars_Dock_Area_Top.Name = "_panelTbDOC_Toolbars_Dock_Area_Top";
			this._panelTbDOC_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(646, 28);
			this._panelTbDOC_Toolbars_Dock_Area_Top.ToolbarsManager = this.TB_DOC;
			// 
			// GridColumnChooserDoc
			// 
			this.GridColumnChooserDoc.ColumnDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.SameAsGrid;
			appearance28.BackColor = System.Drawing.Color.White;
			this.GridColumnChooserDoc.DisplayLayout.Appearance = appearance28;
			this.GridColumnChooserDoc.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this.GridColumnChooserDoc.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			this.GridColumnChooserDoc.DisplayLayout.MaxColScrollRegions = 1;
			this.GridColumnChooserDoc.DisplayLayout.MaxRowScrollRegions = 1;
			this.GridColumnChooserDoc.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.GridColumnChooserDoc.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
			this.GridColumnChooserDoc.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.None;
			this.GridColumnChooserDoc.DisplayLayout.Override.AllowRowLayoutLabelSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.None;
			this.GridColumnChooserDoc.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.GridColumnChooserDoc.DisplayLayout.Override.CellPadding = 2;
			this.GridColumnChooserDoc.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.Never;
			this.GridColumnChooserDoc.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
			this.GridColumnChooserDoc.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.GridColumnChooserDoc.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
			this.GridColumnChooserDoc.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GridColumnChooserDoc.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GridColumnChooserDoc.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.GridColumnChooserDoc.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.None;
			this.GridColumnChooserDoc.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.GridColumnChooserDoc.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.GridColumnChooserDoc.Location = new System.Drawing.Point(267, 235);
			this.GridColumnChooserDoc.MultipleBandSupport = Infragistics.Win.UltraWinGrid.MultipleBandSupport.SingleBandOnly;
			this.GridColumnChooserDoc.Name = "GridColumnChooserDoc";
			this.GridColumnChooserDoc.Size = new System.Drawing.Size(195, 297);
			this.GridColumnChooserDoc.SourceGrid = this.GridDoc;
			this.GridColumnChooserDoc.Style = Infragistics.Win.UltraWinGrid.ColumnChooserStyle.AllColumnsWithCheckBoxes;
			this.GridColumnChooserDoc.StyleLibraryName = "";
			this.GridColumnChooserDoc.StyleSetName = "";
			this.GridColumnChooserDoc.TabIndex = 21;
			this.GridColumnChooserDoc.Text = "GridColumnChooser";
			this.GridColumnChooserDoc.Visible = false;
			// 
			// Tree
			// 
			this.TbArbol.SetContextMenuUltra(this.Tree, "Arbol");
			this.Tree.FullRowSelect = true;
			this.Tree.HideSelection = false;
			this.Tree.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.Tree.Location = new System.Drawing.Point(13, 77);
			this.Tree.Name = "Tree";
			this.Tree.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
			ultraTreeNode2.Text = "Node3";
			ultraTreeNode3.Text = "Node0";
			ultraTreeNode4.Text = "Node1";
			ultraTreeNode5.Text = "Node2";
			ultraTreeNode6.Text = "Node3";
			ultraTreeNode7.Text = "Node4";
			ultraTreeNode8.Text = "Node5";
			ultraTreeNode9.Text = "Node6";
			ultraTreeNode10.Text = "Node7";
			ultraTreeNode11.Text = "Node8";
			ultraTreeNode12.Text = "Node9";
			ultraTreeNode13.Text = "Node10";
			ultraTreeNode14.Text = "Node11";
			ultraTreeNode15.Text = "Node12";
			ultraTreeNode16.Text = "Node13";
			ultraTreeNode17.Text = "Node14";
			ultraTreeNode18.Text = "Node15";
			ultraTreeNode1.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] { ultraTreeNode2, ultraTreeNode3, ultraTreeNode4, ultraTreeNode5, ultraTreeNode6, ultraTreeNode7, ultraTreeNode8, ultraTreeNode9, ultraTreeNode10, ultraTreeNode11, ultraTreeNode12, ultraTreeNode13, ultraTreeNode14, ultraTreeNode15, ultraTreeNode16, ultraTreeNode17, ultraTreeNode18 });
			ultraTreeNode1.Text = "Node0";
			ultraTreeNode20.Text = "Node4";
			ultraTreeNode19.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] { ultraTreeNode20 });
			ultraTreeNode19.Text = "Node1";
			ultraTreeNode21.Text = "Node2";
			this.Tree.Nodes.AddRange(new Infragistics.Win.UltraWinTree.UltraTreeNode[] { ultraTreeNode1, ultraTreeNode19, ultraTreeNode21 });
			appearance29.Image = "note.png";
			override1.NodeAppearance = appearance29;
			this.Tree.Override = override1;
			this.Tree.Size = new System.Drawing.Size(121, 97);
			this.Tree.TabIndex = 20;
			this.Tree.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.Tree_AfterSelect);
			this.Tree.SelectionDragStart += new System.EventHandler(this.UltraTree_SelectionDragStart);
			this.Tree.DragDrop += new System.Windows.Forms.DragEventHandler(this.UltraTree_DragDrop);
			this.Tree.DragEnter += new System.Windows.Forms.DragEventHandler(this.ultraTree_DragEnter);
			this.Tree.DragOver += new System.Windows.Forms.DragEventHandler(this.UltraTree_DragOver);
			this.Tree.DragLeave += new System.EventHandler(this.UltraTree_DragLeave);
			this.Tree.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.UltraTree1_GiveFeedback);
			this.Tree.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.UltraTree_QueryContinueDrag);
			this.Tree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UltraTree1_MouseDown);
			this.Tree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UltraTree1_MouseMove);
			// 
			// splitContainer3
			// 
			this.splitContainer3.BackColor = System.Drawing.SystemColors.Control;
			this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer3.Location = new System.Drawing.Point(0, 0);
			this.splitContainer3.Name = "splitContainer3";
			this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer3.Panel1
			// 
			this.splitContainer3.Panel1.Controls.Add(this.ctlInfoBrowser);
			// 
			// splitContainer3.Panel2
			// 
			this.splitContainer3.Panel2.Controls.Add(this.TabProp);
			this.splitContainer3.Size = new System.Drawing.Size(395, 691);
			this.splitContainer3.SplitterDistance = 280;
			this.splitContainer3.TabIndex = 0;
			// 
			// ctlInfoBrowser
			// 
			this.ctlInfoBrowser.IsWebBrowserContextMenuEnabled = false;
			this.ctlInfoBrowser.Location = new System.Drawing.Point(0, 0);
			this.ctlInfoBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.ctlInfoBrowser.Name = "ctlInfoBrowser";
			this.ctlInfoBrowser.Size = new System.Drawing.Size(395, 280);
			this.ctlInfoBrowser.TabIndex = 2;
			// 
			// TabProp
			// 
			this.TabProp.Controls.Add(this.ultraTabSharedControlsPage2);
			this.TabProp.Controls.Add(this.ultraTabPageControl3);
			this.TabProp.Controls.Add(this.ultraTabPageControl4);
			this.TabProp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TabProp.ImageList = this.imageList1;
			this.TabProp.Location = new System.Drawing.Point(0, 0);
			this.TabProp.Name = "TabProp";
			this.TabProp.SharedControlsPage = this.ultraTabSharedControlsPage2;
			this.TabProp.Size = new System.Drawing.Size(395, 407);
			this.TabProp.TabIndex = 0;
			appearance30.Image = "Ejemplos.png";
			ultraTab1.Appearance = appearance30;
			ultraTab1.Key = "Propiedades";
			ultraTab1.TabPage = this.ultraTabPageControl3;
			ultraTab1.Text = "Propiedades";
			appearance31.Image = "date.png";
			ultraTab2.Appearance = appearance31;
			ultraTab2.Key = "Alerta";
			ultraTab2.TabPage = this.ultraTabPageControl4;
			ultraTab2.Text = "Alerta";
			this.TabProp.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] { ultraTab1, ultraTab2 });
			this.TabProp.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
			// 
			// ultraTabSharedControlsPage2
			// 
			this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
			this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(393, 384);
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.Informe);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(1045, 691);
			// 
			// Informe
			// 
			this.Informe.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Informe.IsWebBrowserContextMenuEnabled = false;
			this.Informe.Location = new System.Drawing.Point(0, 0);
			this.Informe.MinimumSize = new System.Drawing.Size(20, 20);
			this.Informe.Name = "Informe";
			this.Informe.Size = new System.Drawing.Size(1045, 691);
			this.Informe.TabIndex = 3;
			// 
			// ultraDataSource1
			// 
			this.ultraDataSource1.Band.Columns.AddRange(new object[] {
        ultraDataColumn1,
        ultraDataColumn2,
        ultraDataColumn3,
        ultraDataColumn4,
        ultraDataColumn5,
        ultraDataColumn6,
        ultraDataColumn7,
        ultraDataColumn8,
        ultraDataColumn9,
        ultraDataColumn10,
        ultraDataColumn11,
        ultraDataColumn12,
        ultraDataColumn13,
        ultraDataColumn14,
        ultraDataColumn15,
        ultraDataColumn16,
        ultraDataColumn17});
			this.ultraDataSource1.Band.Key = "Employees";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel1_Fill_Panel);
			this.panel1.Controls.Add(this.ultraToolbarsDockArea3);
			this.panel1.Controls.Add(this.ultraToolbarsDockArea4);
			this.panel1.Controls.Add(this.ultraToolbarsDockArea2);
			this.panel1.Controls.Add(this.ultraToolbarsDockArea1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(227, 28);
			this.panel1.TabIndex = 2;
			// 
			// panel1_Fill_Panel
			// 
			this.panel1_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.panel1_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1_Fill_Panel.Location = new System.Drawing.Point(0, 28);
			this.panel1_Fill_Panel.Name = "panel1_Fill_Panel";
			this.panel1_Fill_Panel.Size = new System.Drawing.Size(227, 0);
			this.panel1_Fill_Panel.TabIndex = 8;
			// 
			// ultraToolbarsDockArea3
			// 
			this.ultraToolbarsDockArea3.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.ultraToolbarsDockArea3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this.ultraToolbarsDockArea3.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this.ultraToolbarsDockArea3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraToolbarsDockArea3.Location = new System.Drawing.Point(0, 28);
			this.ultraToolbarsDockArea3.Name = "ultraToolbarsDockArea3";
			this.ultraToolbarsDockArea3.Size = new System.Drawing.Size(0, 0);
			this.ultraToolbarsDockArea3.ToolbarsManager = this.TbArbol;
			// 
			// TbArbol
			// 
			this.TbArbol.DesignerFlags = 1;
			this.TbArbol.DockWithinContainer = this.panel1;
			this.TbArbol.ImageListSmall = this.imageList1;
			this.TbArbol.ImageTransparentColor = System.Drawing.Color.Silver;
			this.TbArbol.ShowFullMenusDelay = 500;
			this.TbArbol.ShowQuickCustomizeButton = false;
			this.TbArbol.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
			ultraToolbar4.DockedColumn = 0;
			ultraToolbar4.DockedRow = 0;
			ultraToolbar4.FloatingLocation = new System.Drawing.Point(433, 347);
			ultraToolbar4.FloatingSize = new System.Drawing.Size(120, 72);
			ultraToolbar4.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            buttonTool23,
            buttonTool24,
            buttonTool25,
            buttonTool26,
            buttonTool27,
            buttonTool28,
            buttonTool29});
			ultraToolbar4.Text = "ToolbarContactos";
			this.TbArbol.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar4});
			popupMenuTool2.SharedPropsInternal.Caption = "Arbol";
			popupMenuTool2.SharedPropsInternal.Visible = false;
			buttonTool30.InstanceProps.IsFirstInGroup = true;
			buttonTool30.InstanceProps.Visible = Infragistics.Win.DefaultableBoolean.True;
			popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool30,
            buttonTool31,
            buttonTool32});
			appearance32.Image = "add_sub_grp.bmp";
			buttonTool33.SharedPropsInternal.AppearancesSmall.Appearance = appearance32;
			buttonTool33.SharedPropsInternal.Caption = "Nuevo";
			appearance33.Image = "mod_grp.bmp";
			buttonTool34.SharedPropsInternal.AppearancesSmall.Appearance = appearance33;
			buttonTool34.SharedPropsInternal.Caption = "Editar";
			appearance34.Image = "del_grp.bmp";
			buttonTool35.SharedPropsInternal.AppearancesSmall.Appearance = appearance34;
			buttonTool35.SharedPropsInternal.Caption = "Eliminar";
			appearance35.Image = "add_sub_grp.bmp";
			buttonTool36.SharedPropsInternal.AppearancesSmall.Appearance = appearance35;
			buttonTool36.SharedPropsInternal.Caption = "Agregar";
			appearance36.Image = "del_grp.bmp";
			buttonTool37.SharedPropsInternal.AppearancesSmall.Appearance = appearance36;
			buttonTool37.SharedPropsInternal.Caption = "Eliminar";
			appearance37.Image = "mod_grp.bmp";
			buttonTool38.SharedPropsInternal.AppearancesSmall.Appearance = appearance37;
			buttonTool38.SharedPropsInternal.Caption = "Modificar";
			appearance38.Image = "sub_grp.bmp";
			buttonTool39.SharedPropsInternal.AppearancesSmall.Appearance = appearance38;
			buttonTool39.SharedPropsInternal.Caption = "Subir";
			appearance39.Image = "baj_grp.bmp";
			buttonTool40.SharedPropsInternal.AppearancesSmall.Appearance = appearance39;
			buttonTool40.SharedPropsInternal.Caption = "Bajar";
			appearance40.Image = "Copy.png";
			buttonTool41.SharedPropsInternal.AppearancesSmall.Appearance = appearance40;
			buttonTool41.SharedPropsInternal.Caption = "Copiar";
			appearance41.Image = "Paste.png";
			buttonTool42.SharedPropsInternal.AppearancesSmall.Appearance = appearance41;
			buttonTool42.SharedPropsInternal.Caption = "Pegar";
			this.TbArbol.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool2,
            buttonTool33,
            buttonTool34,
            buttonTool35,
            buttonTool36,
            buttonTool37,
            buttonTool38,
            buttonTool39,
            buttonTool40,
            buttonTool41,
            buttonTool42});
			this.TbArbol.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.TbArbol_ToolClick);
			// 
			// Explorer
			// 
			this.TbArbol.SetContextMenuUltra(this.Explorer, "Arbol");
			this.Explorer.Dock = System.Windows.Forms.DockStyle.Fill;
			ultraExplorerBarItem1.Text = "New Item";
			ultraExplorerBarGroup1.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] { ultraExplorerBarItem1 });
			ultraExplorerBarGroup1.Text = "New Group";
			ultraExplorerBarGroup2.Expanded = false;
			ultraExplorerBarGroup2.Text = "New Group";
			ultraExplorerBarGroup3.Text = "New Group";
			this.Explorer.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] { ultraExplorerBarGroup1, ultraExplorerBarGroup2, ultraExplorerBarGroup3 });
			this.Explorer.Location = new System.Drawing.Point(0, 28);
			this.Explorer.Name = "Explorer";
			this.Explorer.NavigationAllowGroupReorder = false;
			this.Explorer.Size = new System.Drawing.Size(227, 686);
			this.Explorer.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.OutlookNavigationPane;
			this.Explorer.TabIndex = 1;
			this.Explorer.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Office2007;
			this.Explorer.ActiveGroupChanging += new Infragistics.Win.UltraWinExplorerBar.ActiveGroupChangingEventHandler(this.Explorer_ActiveGroupChanging);
			this.Explorer.ActiveGroupChanged += new Infragistics.Win.UltraWinExplorerBar.ActiveGroupChangedEventHandler(this.Explorer_ActiveGroupChanged);
			// 
			// ultraToolbarsDockArea4
			// 
			this.ultraToolbarsDockArea4.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.ultraToolbarsDockArea4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this.ultraToolbarsDockArea4.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this.ultraToolbarsDockArea4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraToolbarsDockArea4.Location = new System.Drawing.Point(227, 28);
			this.ultraToolbarsDockArea4.Name = "ultraToolbarsDockArea4";
			this.ultraToolbarsDockArea4.Size = new System.Drawing.Size(0, 0);
			this.ultraToolbarsDockArea4.ToolbarsManager = this.TbArbol;
			// 
			// ultraToolbarsDockArea2
			// 
			this.ultraToolbarsDockArea2.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.ultraToolbarsDockArea2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this.ultraToolbarsDockArea2.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this.ultraToolbarsDockArea2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraToolbarsDockArea2.Location = new System.Drawing.Point(0, 28);
			this.ultraToolbarsDockArea2.Name = "ultraToolbarsDockArea2";
			this.ultraToolbarsDockArea2.Size = new System.Drawing.Size(227, 0);
			this.ultraToolbarsDockArea2.ToolbarsManager = this.TbArbol;
			// 
			// ultraToolbarsDockArea1
			// 
			this.ultraToolbarsDockArea1.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.ultraToolbarsDockArea1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(191)), ((System.Byte)(219)), ((System.Byte)(255)));
			this.ultraToolbarsDockArea1.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this.ultraToolbarsDockArea1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ultraToolbarsDockArea1.Location = new System.Drawing.Point(0, 0);
			this.ultraToolbarsDockArea1.Name = "ultraToolbarsDockArea1";
			this.ultraToolbarsDockArea1.Size = new System.Drawing.Size(227, 28);
			this.ultraToolbarsDockArea1.ToolbarsManager = this.TbArbol;
			// 
			// TabbedMdi
			// 
			this.TabbedMdi.AllowMaximize = true;
			// 
			// DockFiltro
			// 
			this.DockFiltro.HostControl = this;
			this.DockFiltro.ImageList = this.imageList1;
			this.DockFiltro.ImageTransparentColor = System.Drawing.Color.Black;
			this.DockFiltro.LayoutStyle = Infragistics.Win.UltraWinDock.DockAreaLayoutStyle.Separated;
			this.DockFiltro.ShowCloseButton = false;
			this.DockFiltro.ShowMenuButton = Infragistics.Win.DefaultableBoolean.False;
			this.DockFiltro.ShowPinButton = false;
			this.DockFiltro.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			// 
			// _Form1UnpinnedTabAreaLeft
			// 
			this._Form1UnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this._Form1UnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._Form1UnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
			this._Form1UnpinnedTabAreaLeft.Name = "_Form1UnpinnedTabAreaLeft";
			this._Form1UnpinnedTabAreaLeft.Owner = this.DockFiltro;
			this._Form1UnpinnedTabAreaLeft.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this._Form1UnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 714);
			this._Form1UnpinnedTabAreaLeft.TabIndex = 1;
			// 
			// _Form1UnpinnedTabAreaRight
			// 
			this._Form1UnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
			this._Form1UnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._Form1UnpinnedTabAreaRight.Location = new System.Drawing.Point(1278, 0);
			this._Form1UnpinnedTabAreaRight.Name = "_Form1UnpinnedTabAreaRight";
			this._Form1UnpinnedTabAreaRight.Owner = this.DockFiltro;
			this._Form1UnpinnedTabAreaRight.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this._Form1UnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 714);
			this._Form1UnpinnedTabAreaRight.TabIndex = 2;
			// 
			// _Form1UnpinnedTabAreaTop
			// 
			this._Form1UnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
			this._Form1UnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._Form1UnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
			this._Form1UnpinnedTabAreaTop.Name = "_Form1UnpinnedTabAreaTop";
			this._Form1UnpinnedTabAreaTop.Owner = this.DockFiltro;
			this._Form1UnpinnedTabAreaTop.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this._Form1UnpinnedTabAreaTop.Size = new System.Drawing.Size(1278, 0);
			this._Form1UnpinnedTabAreaTop.TabIndex = 3;
			// 
			// _Form1UnpinnedTabAreaBottom
			// 
			this._Form1UnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._Form1UnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._Form1UnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 714);
			this._Form1UnpinnedTabAreaBottom.Name = "_Form1UnpinnedTabAreaBottom";
			this._Form1UnpinnedTabAreaBottom.Owner = this.DockFiltro;
			this._Form1UnpinnedTabAreaBottom.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this._Form1UnpinnedTabAreaBottom.Size = new System.Drawing.Size(1278, 0);
			this._Form1UnpinnedTabAreaBottom.TabIndex = 4;
			// 
			// _Form1AutoHideControl
			// 
			this._Form1AutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._Form1AutoHideControl.Location = new System.Drawing.Point(0, 0);
			this._Form1AutoHideControl.Name = "_Form1AutoHideControl";
			this._Form1AutoHideControl.Owner = this.DockFiltro;
			this._Form1AutoHideControl.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this._Form1AutoHideControl.Size = new System.Drawing.Size(17, 714);
			this._Form1AutoHideControl.TabIndex = 5;
			// 
			// GridPrintDocumentMain
			// 
			this.GridPrintDocumentMain.Document = this.ultraGridPrintDocument1;
			this.GridPrintDocumentMain.Name = "ultraPrintPreviewDialog1";
			// 
			// ultraPrintPreviewDialog1
			// 
			this.ultraPrintPreviewDialog1.Document = this.ultraGridPrintDocument1;
			this.ultraPrintPreviewDialog1.Name = "ultraPrintPreviewDialog1";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.Explorer);
			this.splitContainer1.Panel1.Controls.Add(this.panel1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.TabControl);
			this.splitContainer1.Size = new System.Drawing.Size(1278, 714);
			this.splitContainer1.SplitterDistance = 227;
			this.splitContainer1.TabIndex = 0;
			// 
			// TabControl
			// 
			this.TabControl.Controls.Add(this.ultraTabSharedControlsPage1);
			this.TabControl.Controls.Add(this.ultraTabPageControl1);
			this.TabControl.Controls.Add(this.ultraTabPageControl2);
			this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TabControl.ImageList = this.imageList1;
			this.TabControl.ImageTransparentColor = System.Drawing.Color.Silver;
			this.TabControl.Location = new System.Drawing.Point(0, 0);
			this.TabControl.Name = "TabControl";
			this.TabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.TabControl.Size = new System.Drawing.Size(1047, 714);
			this.TabControl.TabIndex = 1;
			appearance42.Image = "Documentos.bmp";
			ultraTab3.Appearance = appearance42;
			ultraTab3.Key = "Documentos";
			ultraTab3.TabPage = this.ultraTabPageControl1;
			ultraTab3.Text = "Documentos";
			appearance43.Image = "Informe.png";
			ultraTab4.Appearance = appearance43;
			ultraTab4.Key = "Informe";
			ultraTab4.TabPage = this.ultraTabPageControl2;
			ultraTab4.Text = "Informe";
			this.TabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] { ultraTab3, ultraTab4 });
			this.TabControl.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
			this.TabControl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.TabControl_SelectedTabChanged);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1045, 691);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// GestDoc
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1278, 714);
			this.Controls.Add(this._Form1AutoHideControl);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this._Form1UnpinnedTabAreaLeft);
			this.Controls.Add(this._Form1UnpinnedTabAreaTop);
			this.Controls.Add(this._Form1UnpinnedTabAreaBottom);
			this.Controls.Add(this._Form1UnpinnedTabAreaRight);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GestDoc";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Gestión documental";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GestDoc_FormClosing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.ultraTabPageControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GridRow)).EndInit();
			this.ultraTabPageControl4.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GroupSeg)).EndInit();
			this.GroupSeg.ResumeLayout(false);
			this.GroupSeg.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.CheckLeido)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cboReminder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FechaInicial)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ultraGroupBox1.PerformLayout();
			this.panelAsunto.ResumeLayout(false);
			this.panelAsunto_Fill_Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TB_ASUNTO)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CheckRecordar)).EndInit();
			this.panelAlertas.ResumeLayout(false);
			this.panelAlertas_Fill_Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TB_ALERTA)).EndInit();
			this.ultraTabPageControl1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GridDoc)).EndInit();
			this.panelTbDOC.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Futuras)).EndInit();
			this.panelTbDOC_Fill_Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Leidas)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Pasadas)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_DOC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridColumnChooserDoc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Tree)).EndInit();
			this.splitContainer3.Panel1.ResumeLayout(false);
			this.splitContainer3.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
			this.splitContainer3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TabProp)).EndInit();
			this.TabProp.ResumeLayout(false);
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1_Fill_Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TbArbol)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Explorer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TabbedMdi)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DockFiltro)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
			this.TabControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
    }
}
