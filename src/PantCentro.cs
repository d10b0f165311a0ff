/*
 * Windows Forms screen that connects to a SQL Server instance picked by the user and browses three
 * linked levels: web companies, the licences of the selected company and the users of the selected
 * licence. LoadPantCentro reads the stored centre connection, fills the server combo with the
 * installed instances, settles the credentials through BuscaInstancia, then calls
 * RepresentaEmpresas. That method writes the connection into Util.dbSrc_CENTRO, checks and saves
 * it, and fills GridEmp. Activating a company row refills GridLic through RepresentaLicencias, and
 * activating a licence row refills GridUsu through RepresentaUsuarios. The ModificarDatos flag
 * mutes the combo and editor handlers while the form fills its own controls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Schema;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.ValueLists;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.UltraWinInfoList;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinPrintPreviewDialog;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinGrid.DocumentExport;

namespace UtilNET
{
	/// <summary>
	/// Descripción breve de PantCentro.
	/// </summary>
	public partial class PantCentro : System.Windows.Forms.Form
	{
		public PantCentro(System.Drawing.Size SizeParent)
		{
			//
			// Necesario para admitir el Diseñador de Windows Forms
			//
			InitializeComponent();
			// The form takes the caller's size and is then centred over its parent when shown.
			Size = SizeParent;
			this.StartPosition = FormStartPosition.CenterParent;
			Util.TraducirControles(this.idioma);
		}
		//--------------------------------------------------------------

		private bool ModificarDatos = true;
		/// <summary>
		/// Cleared while RepresentaEmpresas rebinds and formats GridEmp and set again at its normal
		/// end; an early return from its first try block leaves it false.
		/// </summary>
		private bool UpdateCell = true;

		//--------------------------------------------------------------
		public int idioma;
		
		//--------------------------------------------------------------
		private bool HayNuevosUsu = false;
		//--------------------------------
		//--------------------------------------------------------------
		private const int ID_Windows = 0;
		private const int ID_SQL	 = 1;
		/// <summary>
		/// Current authentication choice, also used as the OptionAuten index: 0 (ID_Windows)
		/// selects integrated security and 1 (ID_SQL) selects a SQL login.
		/// </summary>
		private int TipoID = ID_Windows;
		//--------------------------------
		private const int Tipo_ArchMDB = 0;
		private const int Tipo_ArchSQL = 1;
		//--------------------------------
		public System.Data.DataTable TblBusq;
		//--------------------------------
		#region Controles
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.Panel Panel1_Fill_Panel;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Panel1_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager TbContactos;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Panel1_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Panel1_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Panel1_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinGrid.UltraGrid GridEmp;
		private System.Windows.Forms.SplitContainer splitContainer3;
		private Infragistics.Win.Misc.UltraExpandableGroupBox GrupoOperExpandable;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel GrupoOper;
		private Infragistics.Win.Misc.UltraExpandableGroupBox GrupoSegExpandable;
		private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel GrupoSeg;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager TbOper;
		private System.Windows.Forms.Panel panelOper;
		private System.Windows.Forms.Panel panelOper_Fill_Panel;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelOper_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelOper_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelOper_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelOper_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinGrid.UltraGrid GridLic;
		private System.Windows.Forms.Panel panelSeg;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager TbSeg;
		private System.Windows.Forms.Panel panelSeg_Fill_Panel;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelSeg_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelSeg_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelSeg_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panelSeg_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinGrid.UltraGrid GridUsu;
		private Infragistics.Win.UltraWinGrid.UltraGridColumnChooser GridColumnChooserOper;
		private Infragistics.Win.UltraWinDataSource.UltraDataSource DataSourceContactos;
		private Infragistics.Win.Misc.UltraGroupBox GrupoSelArch_sql;
		private Infragistics.Win.Misc.UltraButton Aplicar;
		private System.Windows.Forms.TextBox EditClave;
		private System.Windows.Forms.Label labelClave;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor EditId;
		private System.Windows.Forms.Label labelId;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet OptionAuten;
		private System.Windows.Forms.Label labelSql;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor ComboServidor;
		private System.Windows.Forms.Label labelServidor;
		private Infragistics.Win.Misc.UltraGroupBox GrupoDatos;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor Email;
		private System.Windows.Forms.Label label1;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor Telefono;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor NIF;
		private System.Windows.Forms.Label labelTelf;
		private System.Windows.Forms.Label label3;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor Nombre;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor Login;
		private System.Windows.Forms.Label labelNombre;
		private System.Windows.Forms.Label Usuario;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor CodCliente;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor Grupo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private Infragistics.Win.Printing.UltraPrintPreviewDialog ultraPrintPreviewDialog1;
		private Infragistics.Win.UltraWinGrid.UltraGridPrintDocument ultraGridPrintDocument1;
		private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ultraGridExcelExporter1;
		private Infragistics.Win.UltraWinGrid.DocumentExport.UltraGridDocumentExporter ultraGridDocumentExporter1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private System.Windows.Forms.Panel panel1;
		private Infragistics.Win.Misc.UltraPanel panel1_Fill_Panel_1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea ultraToolbarsDockArea1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea ultraToolbarsDockArea2;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea ultraToolbarsDockArea3;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea ultraToolbarsDockArea4;
		private Infragistics.Win.UltraWinGrid.UltraGrid GridActiv;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_1_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager TB_Activ;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_1_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_1_Bottom;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_1_Top;
		private Infragistics.Win.Misc.UltraPanel PanelScroll;
		#endregion
		//-----------------------------------------------
		private void PantCentro_Load(object sender, System.EventArgs e)
		{
			LoadPantCentro();
		}
		//-----------------------------------------------

		public void LoadPantCentro()
		{
			// Loading order matters: stored settings are read first, ModificarDatos stays false
			// while the combo is filled, then the server text is set, credentials are resolved and
			// the company grid is bound.
			Cursor = Cursors.WaitCursor;
			SetFormIdioma(false); //establecemos el idioma
			InitializeAppearanceGrids();
			ModificarDatos = false;
			Util.LoadBaseDatosActual();
			Util.LoadBaseDatosActual_CENTRO();
			string DBSrvHogarSel = Util.dbSrc_CENTRO.Servidor;
			bool Tipo_SSPI = Util.dbSrc_CENTRO.SSPI;
			string Login = Util.dbSrc_CENTRO.Usuario;
			string PWD = Util.dbSrc_CENTRO.Contraseña;
			//establecemos el idioma
			SetFormIdioma(false);
			DlgMsg msg = null;
			// Scanning the network for instances can be slow, so a progress dialog is shown only
			// when the session's server list is still empty; DoEvents lets it paint before the
			// blocking call.
			if (Util.Sesion.m_ListServer.Count == 0) {
				msg = new DlgMsg(Util.LS("Cargando servidores en la red...", 8968));
				msg.Show();
				Application.DoEvents();
				Cursor = Cursors.WaitCursor;
			}
			// vect may be null, and null or empty entries are skipped below.
			string[] vect = Util.instanciasSQLInstaladas();
			if (msg != null) {
				msg.Close();
				Application.DoEvents();
				Cursor = Cursors.WaitCursor;
			}
			string StrDefault = "";
			if (vect != null) {
				foreach (string item in vect)
				{
					if ((item == null) || (item.Length == 0)) continue;
					this.ComboServidor.Items.Add(item);
					// The first instance whose name contains "GARRATIX", in any case, becomes the
					// fallback server. It is used only when no server was stored for the centre.
					if ((StrDefault.Length == 0) && item.ToUpper().Contains("GARRATIX")) {
						StrDefault = item;
					}
				}
				// MaxDropDownItems uses the full array length, skipped entries included, so the
				// list can open with no scrolling.
				if (vect.Length > 0) {
					this.ComboServidor.MaxDropDownItems = vect.Length;
				}
			}
			// Turned back on before the server text is set, so the combo's value-change handler
			// may run BuscaInstancia for the chosen server.
			ModificarDatos = true;

			Util.GetStringBaseActual(true);
			// A server stored for the centre wins; only when none is stored is the fallback
			// instance found above used, and with neither the combo text is left empty.
			this.ComboServidor.Text = (DBSrvHogarSel.Length > 0) ? DBSrvHogarSel : StrDefault;
			if (!Tipo_SSPI) {
				this.TipoID = ID_SQL;
			}else{
				this.TipoID = ID_Windows;
			}
			// These three controls receive the stored centre credentials, but BuscaInstancia below
			// always sets them again from the matching slot or from the defaults, so the final
			// values come from it.
			this.OptionAuten.CheckedIndex = this.TipoID;
			this.EditId.Text = Login;
			this.EditClave.Text = PWD;

			this.BuscaInstancia();
			
			this.RepresentaEmpresas();

			// The splitter positions are recorded only after the grids have been filled.
			this.split2_Distance = splitContainer2.SplitterDistance;
			this.split3_Distance = splitContainer3.SplitterDistance;

			Cursor = Cursors.Default;
		}
		//-----------------------------------------------
		private void PantCentro_Shown(object sender, System.EventArgs e)
		{
		}
		//-----------------------------------------------
		private void PantCentro_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Each of the four grids and the image list are handed to Util for release before the
			// form closes.
			Util.LiberaGrid(GridEmp);
			Util.LiberaGrid(GridLic);
			Util.LiberaGrid(GridUsu);
			Util.LiberaGrid(GridActiv);
			Util.LiberaForm(null, imageList1, this);
		}
		#region Close Form
		private void PantCentro_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
		}
        #endregion
        #region TbContactos_ToolClick
        private void TbContactos_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// Dispatches on the tool key; any key not listed is ignored.
			switch(e.Tool.Key)
			{
				//------------------------
				case "Nuevo":
					try
					{
						// New company: the dialog collects the data, an empty row is appended to
						// GridEmp, the record is saved through EmpresaWeb, and the new identity
						// and all fields are copied back into that row.
						DlgEmpCentro Dlg = new DlgEmpCentro();
						if(Dlg.ShowDialog() != DialogResult.OK) return;
						int value = Util.AddRowGrid_final(GridEmp);
						// AddRowGrid_final returns -1 when no row could be added.
						if(value == -1) return;
						
						try
						{
							int ID = Util.GetValueCelda(GridEmp.Rows[value], "idEmpresaWeb", 0);
							// Only a fresh row whose idEmpresaWeb is still 0 is saved; a row that
							// already carries an id is left as is and nothing more is done.
							if(ID != 0) return;
							dbGarratixWeb.EmpresaWeb Emp = new dbGarratixWeb.EmpresaWeb(ID, null, "");
							Emp.Nombre = Dlg.StrNombre;
							Emp.Login = Dlg.StrLogin;
							Emp.PWD = Dlg.StrPWD;
							Emp.NIF = Dlg.StrNIF;
							Emp.Email = Dlg.StrEmail;
							Emp.Telefono = Dlg.StrTelefono;
							Emp.Direccion = Dlg.StrDireccion;
							Emp.Grupo = Dlg.StrGrupo;
							Emp.CodCliente = Dlg.StrCodCliente;
							// When saving fails the appended row is removed at once, so the grid
							// never shows a company with no database record.
							if(!Emp.Guardar()){
								GridEmp.Rows[value].Delete(false);
								return;
							}

							// NewIde is the identity assigned by the save; writing it into the row
							// ties later licence and delete actions to that record.
							ID = Emp.NewIde;
							Util.SetValueCelda(GridEmp.Rows[value], "idEmpresaWeb", ID);
							Util.SetValueCelda(GridEmp.Rows[value], "Nombre", Emp.Nombre);
							Util.SetValueCelda(GridEmp.Rows[value], "Login", Emp.Login);
							Util.SetValueCelda(GridEmp.Rows[value], "PWD", Emp.PWD);
							Util.SetValueCelda(GridEmp.Rows[value], "NIF", Emp.NIF);
							Util.SetValueCelda(GridEmp.Rows[value], "Email", Emp.Email);
							Util.SetValueCelda(GridEmp.Rows[value], "Telefono", Emp.Telefono);
							Util.SetValueCelda(GridEmp.Rows[value], "Direccion", Emp.Direccion);
							Util.SetValueCelda(GridEmp.Rows[value], "Grupo", Emp.Grupo);
							Util.SetValueCelda(GridEmp.Rows[value], "CodCliente", Emp.CodCliente);

						}catch(Exception ex){
							Util.MessageError(ex, true);
							// After an exception the row is kept only if it already received its
							// new id; a row still at 0 is removed.
							if(Util.GetValueCelda(GridEmp.Rows[value], "idEmpresaWeb", 0) == 0){
								GridEmp.Rows[value].Delete(false);
								return;
							}
						}
						// The new row is selected and the licence grid is refreshed for it; the
						// outer empty catch ends any failure here silently.
						Util.SelectRowGrid(GridEmp, value);
						RepresentaLicencias();
					} catch{}
				break;
				//------------------------
				case "Eliminar":
					try
					{
						// A missing active row or an id of 0 or less ends the action before
						// anything is deleted.
						int ID = Util.GetValueCelda(GridEmp.ActiveRow, "idEmpresaWeb", 0) ;
						if(ID <= 0) return;
						// The company is loaded by id only so that its name can appear in the
						// confirmation text; Yes is the default button.
						dbGarratixWeb.EmpresaWeb Emp = new dbGarratixWeb.EmpresaWeb(ID, null, "");
						if(MessageBox.Show(Util.LS("Se va a eliminar la empresa '" + Emp.Nombre + "' y todo su contenido. ¿Está ud. seguro?"), Util.LS("Atención"),
							MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No) return;
						// The grid row is removed only when the database delete reports success;
						// the first visible row is then selected and its licences shown.
						if(dbGarratixWeb.EliminaEmpresa(ID)){
							Util.DeleteRowGrid(GridEmp, false);
							Util.SelectFirstRowVisible(GridEmp);
							RepresentaLicencias();
						}
					} catch{}
				break;
				//------------------------
				case "Exportar":
					Util.ExportarGridExcel(GridEmp, ultraGridExcelExporter1, saveFileDialog1, ultraGridDocumentExporter1, "Centro onine");
				break;
				//------------------------
				case "Calendario":
					// Date filtering of the company grid is delegated to Util with -1 as its
					// second argument.
					Util.FiltrarPorFechas(GridEmp, -1);
				break;
			}
		}
		#endregion

		#region GridContac CeldaInicializada
		private void GridContac_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			// Company grid layout: single selection, plus row selectors 30 pixels wide that number
			// the rows by visible position and are drawn like the headers but with a dark blue
			// background.
			Util.InitializeGrid(e, true, SelectType.Single, true, false, false);
            e.Layout.Override.RowSelectorWidth = 30;
            e.Layout.Override.RowSelectorNumberStyle = RowSelectorNumberStyle.VisibleIndex;
            e.Layout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
            e.Layout.Override.RowSelectorAppearance = e.Layout.Override.HeaderAppearance;
            e.Layout.Override.RowSelectorAppearance.BackColor = Color.DarkBlue;
        }
		//---------------------------------------------------
		private void GridContac_InitializeRow(object sender, InitializeRowEventArgs e)
		{
		}
		#endregion
		#region GridOper CeldaInicializada
		private void GridOper_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			Util.InitializeGrid(e, true, SelectType.Single, false, false, false);
			// A row selector width of 1 leaves the selectors barely visible in this grid; the
			// segment grid below does the same.
			e.Layout.Override.RowSelectorWidth = 1;
		}
		#endregion
		#region GridSeg CeldaInicializada
		private void GridSeg_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			Util.InitializeGrid(e, true, SelectType.Single, false, false, false);
			e.Layout.Override.RowSelectorWidth = 1;
		}
		#endregion
		//---------------------------------------------------
		private void GridContac_AfterRowActivate(object sender, EventArgs e)
		{
			// Each change of active company reloads the licences and clears the user grid below
			// them.
			RepresentaLicencias();
		}

		private void GridOper_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			try
			{
				// Rows with Activo unset count as active; an inactive row gets the Info colour and
				// every cell is disabled except Activo, so the row can be switched back on.
				bool Activo = Util.GetValueCelda(e.Row, "Activo", true);
				e.Row.Appearance.BackColor = Activo ? Color.White : SystemColors.Info;
				for (int i = 0; i < e.Row.Cells.Count; i++)
				{
					// Example: with Activo false, all cells become Disabled, then the next line
					// turns the Activo cell back to AllowEdit.
					e.Row.Cells[i].Activation = Activo ? Activation.AllowEdit : Activation.Disabled;
				}
				e.Row.Cells["Activo"].Activation = Activation.AllowEdit;
				// The licence grid's select column label is set again each time a row is
				// initialised.
				Util.SetColumnLabel(GridLic, "SelectCol");
			}
			catch(Exception ex){ Util.MessageError(ex, true);}
		}

		private void GridOper_AfterRowActivate(object sender, EventArgs e)
		{
			// Each change of active licence reloads the user grid for it.
			RepresentaUsuarios();
		}

		private void TbOper_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			switch(e.Tool.Key)
			{
				//------------------------
				case "NuevaOper":
				// Both tool keys are accepted here but carry out no action.
				break;
				//------------------------
				case "EliminarOper":
				break;
			}
		}
		
		private void TbSeg_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			switch(e.Tool.Key)
			{
			}
		}


		private void GridSeg_InitializeRow(object sender, InitializeRowEventArgs e)
		{
		}

		
		public void InitializeAppearanceGrids()
		{
			try
			{
				// Each of three grids receives the shared appearance; GridActiv is not passed
				// here.
				Util.InitializeAppearance(GridEmp);
				Util.InitializeAppearance(GridLic);
				Util.InitializeAppearance(GridUsu);
			}
			catch(Exception ex){ Util.MessageError(ex, true);}
		}
		#region ComboEstados CeldaInicializada

		public void SetFormIdioma(bool refresh)
		{
			try
			{
				// Only a repaint is done, and only when refresh is true; any exception is
				// swallowed.
				if (refresh) this.Refresh();
			}
			catch{}
		}
		#endregion

		#region RepresentaEmpresas
		private void RepresentaEmpresas(){
			// All three grids are unbound first, so a failed connection leaves them empty and
			// never showing rows from a previous server.
			this.GridEmp.DataSource = null;
			this.GridLic.DataSource = null;
			this.GridUsu.DataSource = null;

			Cursor = Cursors.WaitCursor;
			UpdateCell = false;
			try{
				bool SQLDatabase = true;
				bool SSPI		 = true;
				string Usuario	 = "";
				string PWD		 = "";
				
				SQLDatabase = true;
				// The connection is built only from the on-screen controls: the server text, SQL
				// login when option index 1 is checked and integrated security otherwise, and the
				// login and password boxes.
				string StrSrv = this.ComboServidor.Text;
				SSPI = true;
				if (this.OptionAuten.CheckedIndex == ID_SQL) {
					SSPI = false;
				}
				Usuario = this.EditId.Text;
				PWD = this.EditClave.Text;

				// DatabaseName is cleared and Puerto set to 0 before Verificar, which decides
				// whether anything is loaded.
				Util.dbSrc_CENTRO.DatabaseName = "";
				Util.dbSrc_CENTRO.Usuario = Usuario;
				Util.dbSrc_CENTRO.Contraseña = PWD;
				Util.dbSrc_CENTRO.SQLDatabase = SQLDatabase;
				Util.dbSrc_CENTRO.Servidor = StrSrv;
				Util.dbSrc_CENTRO.SSPI = SSPI;
				Util.dbSrc_CENTRO.SQL = true;
				Util.dbSrc_CENTRO.Puerto = 0;
				// A failed check returns before the settings are saved, so only a connection that
				// passes Verificar replaces the stored centre settings.
				if(!Util.dbSrc_CENTRO.Verificar()) return;

				Util.SaveBaseDatosActual_CENTRO();
				
				dbUtil.OpenBaseGarratix();
				// If the user web database cannot be opened the grids stay empty.
				if(!dbUtil.OpenBaseUsuarioWeb()) return;
				Cursor = Cursors.WaitCursor;
				DataTable Tbl = dbGarratixWeb.GetTBLEmpresasWeb();
				Util.SetColumnName(Tbl);
				this.GridEmp.DataSource = Tbl;
				Util.InitializeAppearance(this.GridEmp);
			}
			catch(Exception ex){Util.MessageError(ex, true);}
			finally{System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;}
			
			Cursor = Cursors.WaitCursor;
			try{
				// Formatting runs in its own try block so a missing column is reported but the
				// fixed widths below are still applied.
				Util.HiddenCol(GridEmp, 0, "idEmpresaWeb", true);
				Util.EnableColGrid(GridEmp, 0, "FechaFinWeb", false);
				GridEmp.DisplayLayout.Bands[0].Columns["FechaFinWeb"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Date;
				Util.SetColumnLabel(GridEmp, "SelectCol");
				Util.AutoResizeCols(GridEmp);
			}
			catch (Exception ex) { Util.MessageError(ex, true); }
			// Fixed widths are applied after AutoResizeCols and so override its sizes for these
			// columns.
			Util.SetColWidth(GridEmp, 0, "Grupo", 140);
			Util.SetColWidth(GridEmp, 0, "CodCliente", 140);
			Util.SetColWidth(GridEmp, 0, "Nombre", 140);
			Util.SetColWidth(GridEmp, 0, "NIF", 101 );
			Util.SetColWidth(GridEmp, 0, "Email", 182 );
			Util.SetColWidth(GridEmp, 0, "Telefono", 94 );
			Util.SetColWidth(GridEmp, 0, "Direccion", 182 );
			Util.SetColWidth(GridEmp, 0, "FechaFinWeb", 106);
			Cursor = Cursors.Default;

			// Selecting the first visible company may start row activation and with it the licence
			// load; activations are then shown.
			Util.SelectFirstRowVisible(GridEmp);
			UpdateCell = true;
			RepresentaActivaciones();

		}
		//-------------------------------------------------
		private void RepresentaLicencias()
		{
			// With no selected company the method returns before clearing anything, so the licence
			// and user grids keep their current contents.
			int value = Util.GetRowSel(GridEmp);
			if(value < 0) return;
			this.GridLic.DataSource = null;
			this.GridUsu.DataSource = null;
			int ID = Util.GetValueCelda(GridEmp.Rows[value], "idEmpresaWeb", 0);
			// A row with no valid id leaves both child grids empty.
			if(ID <= 0) return;
			Cursor = Cursors.WaitCursor;
			// The group title joins the translated prefix with the company name, so a company
			// named North gives the translated text, a space, North and a closing bracket.
			GrupoOperExpandable.Text = Util.LS("Licencias - [") + " " + Util.GetValueCelda(GridEmp.Rows[value], "Nombre", "") + " ]";
			try
			{
				DataTable Tbl =dbGarratixWeb.GetTBLLicenciaWeb(ID);
				Util.SetColumnName(Tbl);
				this.GridLic.DataSource = Tbl;
				Util.InitializeAppearance(this.GridLic);
			}
			catch(Exception ex){Util.MessageError(ex, true);}
			try
			{
				Util.HiddenCol(GridLic, 0, "idLicenciaWeb", true);
				Util.HiddenCol(GridLic, 0, "idEmpresaWeb", true);
				Util.SetColumnLabel(GridLic, "SelectCol");
				// Column styles turn Activo into a checkbox, the two dates into date editors and
				// Puestos into a non-negative integer editor.
				GridLic.DisplayLayout.Bands[0].Columns["Activo"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
				GridLic.DisplayLayout.Bands[0].Columns["FechaIniWeb"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Date;
				GridLic.DisplayLayout.Bands[0].Columns["FechaFinWeb"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Date;
				GridLic.DisplayLayout.Bands[0].Columns["Puestos"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.IntegerNonNegative;
				Util.AutoResizeCols(GridLic);
			}
			catch (Exception ex) { Util.MessageError(ex, true); }
			Util.SetColWidth(GridLic, 0, "Activo", 50);
			Util.SetColWidth(GridLic, 0, "IDBASE", 200);
			Util.SetColWidth(GridLic, 0, "Puestos", 100 );
			Util.SetColWidth(GridLic, 0, "FechaIniWeb", 106 );
			Util.SetColWidth(GridLic, 0, "FechaFinWeb", 106);
			Cursor = Cursors.Default;
			// Selecting the first licence may start the user load for that licence.
			Util.SelectFirstRowVisible(GridLic);
		}
		//-------------------------------------------------
		private void RepresentaUsuarios()
		{
			// Uses the licence grid's selected row; with none the user grid is left as it is.
			int value = Util.GetRowSel(GridLic, 0);
			if(value < 0) return;
			this.GridUsu.DataSource = null;
			Cursor = Cursors.WaitCursor;
			int ID = Util.GetValueCelda(GridLic.Rows[value], "idLicenciaWeb", 0);
			string StrIDBase = Util.GetValueCelda(GridLic.Rows[value], "IDBASE", "");
			// The user group title shows the licence's IDBASE value in brackets.
			GrupoSegExpandable.Text = Util.LS("Usuarios - [") + " " + StrIDBase + " ]";
			try
			{
				DataTable Tbl = dbGarratixWeb.GetTBLUsuariosWeb(ID);
				Util.SetColumnName(Tbl);
				this.GridUsu.DataSource = Tbl;
				Util.InitializeAppearance(this.GridUsu);
			}
			catch(Exception ex){Util.MessageError(ex, true);}
			try
			{
				// Both id columns are hidden; the user and licence ids stay in the data only.
				Util.HiddenCol(GridUsu, 0, "idUsuario", true);
				Util.HiddenCol(GridUsu, 0, "idLicenciaWeb", true);
				Util.SetColumnLabel(GridUsu, "SelectCol");
				Util.AutoResizeCols(GridUsu);
			}
			catch (Exception ex) { Util.MessageError(ex, true); }
			// Widths are applied after AutoResizeCols so they win for these three columns.
			Util.SetColWidth(GridUsu, 0, "Login", 104);
			Util.SetColWidth(GridUsu, 0, "PWD", 90);
			Util.SetColWidth(GridUsu, 0, "NombreUsu", 110);
			Util.SelectFirstRowVisible(GridUsu);
			Cursor = Cursors.Default;
		}
		#endregion

		private void ComboServidir_ValueChanged(object sender, System.EventArgs e)
		{
			// Ignored while the form itself fills the combo; a user choice resolves the
			// credentials for the new server.
			if (!ModificarDatos) return;
			//---------------------------------------
			BuscaInstancia();
		}
		//-------------------------------------------------
		private void BuscaInstancia()
		{
			//Obtenemos los datos de los usuarios
			string Nombre = "";
			string Usuario = "";
			string Contraseña = "";
			bool Perdeterminado = false;
			string Server = "";
			bool SSPI = true;
			bool SQLDatabase = true;
			int id = 0;
			//---------------------------
			bool found = false;
			string DBSrvHogarSel = this.ComboServidor.Text;
			// Stored connection slots are read from 1 up to 50; the first slot with an empty
			// server ends the list, and the server names are compared exactly, letter case
			// included.
			for (int i = 1; i <= 50; i++){
				Util.GetDatosArchivo(i, ref Nombre, ref Usuario, ref Contraseña,
					ref Perdeterminado, ref Server, ref SSPI, ref SQLDatabase, ref id);
				if (Server.Length == 0) break;
				// Example: slots 1 and 2 hold SRV1 and SRV2 and slot 3 is empty; with SRV2 typed
				// the loop stops at slot 2 with its user, password and authentication, while with
				// SRV9 it stops at slot 3 with found still false.
				if (Server == DBSrvHogarSel) {
					found = true;
					break;
				}
			}
			// When no slot names this server, Windows authentication with the default user is
			// assumed. For an instance that IsInstaciaGARRATIX accepts, an alias is created and SQL
			// authentication with the default password is used instead.
			if (!found) {
				// The values left by the last slot read are discarded here, so an unmatched server
				// always starts from the default user, an empty password and id 0.
				Usuario = Util.UsuarioDefecto();
				Contraseña = "";
				SSPI = true;
				id = 0;
				if (Util.IsInstaciaGARRATIX(DBSrvHogarSel)) {
					Util.CreateAliasServerGARRATIX(DBSrvHogarSel);
					SSPI = false;
					Contraseña = Util.PwdDefecto();
				}
			}
			// The resolved authentication is copied to TipoID and OptionAuten, which also enables
			// or disables the login fields through OptionAuten_ValueChanged.
			this.TipoID = (SSPI) ? ID_Windows : ID_SQL;
			this.OptionAuten.CheckedIndex = this.TipoID;

			this.EditId.Text = Usuario;
			this.EditClave.Text = Contraseña;
        }
		private void ComboServidor_Validated(object sender, System.EventArgs e)
		{
			if (!this.ModificarDatos) return;
		}

		private void ComboBase_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!this.ModificarDatos) return;
		}

		private void ComboBase_ValueChanged(object sender, System.EventArgs e)
		{
			if (!this.ModificarDatos) return;
		}
		//-------------------------------------------------
		private void OptionAuten_ValueChanged(object sender, System.EventArgs e)
		{
			// The checked index is the authentication type, so 1 (ID_SQL) enables the login and
			// password controls and 0 disables them.
			this.TipoID = this.OptionAuten.CheckedIndex;
			bool mostrar = false;
			if (this.TipoID == ID_SQL) {
				mostrar = true;
			}
			// The enabled states are updated even while ModificarDatos is false, so the controls
			// follow choices set by the code during loading.
			this.labelId.Enabled = mostrar;
			this.EditId.Enabled = mostrar;
			this.labelClave.Enabled = mostrar;
			this.EditClave.Enabled = mostrar;
			if (!this.ModificarDatos) return;
		}

		private void EditId_ValueChanged(object sender, System.EventArgs e)
		{
			if (!this.ModificarDatos) return;
		}

		private void EditClave_TextChanged(object sender, System.EventArgs e)
		{
			if (!this.ModificarDatos) return;
		}

		private void Aplicar_Click(object sender, System.EventArgs e)
		{
			// Applying reconnects with the current controls and reloads everything from the
			// company grid down.
			RepresentaEmpresas();
		}
		//------------------------------------------------------------
		#region Var
		private int split2_Distance;
		private int split3_Distance;
		#endregion
		private void Grid_KeyUp(object sender, KeyEventArgs e)
		{
			// On Enter the current cell is remembered, edit mode is closed so the value is
			// committed, and the same cell is then put back into edit mode.
			if (e.KeyCode == Keys.Return) {
				UltraGrid grid = sender as UltraGrid;
				int Row = Util.GetRowSel(grid);
				int Col = Util.GetColSel(grid);
				grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
				try
				{
					// Editing resumes only when the grid has no rows or its last row is not empty;
					// any exception from the row and column indexing is swallowed.
					if ((grid.Rows.Count == 0)||(!Util.IsFilaVacia(grid, grid.Rows.Count - 1))) {
						grid.Rows[Row].Cells[Col].Selected = true;
						grid.Rows[Row].Cells[Col].Activate();
						grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
					}
				}
				catch { }
			}
		}
	}
}
