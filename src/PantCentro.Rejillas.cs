using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

namespace UtilNET
{
	public partial class PantCentro : System.Windows.Forms.Form
	{
		#region Edición de las rejillas
		/// <summary>La celda editada de la empresa se guarda en su registro</summary>
		private void GridEmp_AfterCellUpdate(object sender, CellEventArgs e)
		{
			if (!UpdateCell) return;
			try
			{
				string key = e.Cell.Column.Key;
				int ID = Util.GetValueCelda(e.Cell.Row, "idEmpresaWeb", 0);
				if (ID <= 0 || Array.IndexOf(new[] { "Grupo", "CodCliente", "Nombre", "Login", "PWD", "NIF", "Email", "Telefono", "Direccion" }, key) < 0) return;
				dbGarratixWeb.EmpresaWeb Emp = new dbGarratixWeb.EmpresaWeb(ID, null, "");
				Emp.dr[key] = Util.GetValueCelda(e.Cell.Row, key, "");
				Emp.Guardar();
			}
			catch (Exception ex) { Util.MessageError(ex, true); }
		}

		/// <summary>
		/// La licencia de la fila se guarda (activa, puestos y fechas). Una fila sin licencia crea la
		/// de la empresa seleccionada para esa base, con su usuario y contraseña
		/// </summary>
		private void GridLic_AfterCellUpdate(object sender, CellEventArgs e)
		{
			if (!UpdateCell) return;
			try
			{
				UltraGridRow Row = e.Cell.Row;
				if (Array.IndexOf(new[] { "Activo", "Puestos", "FechaIniWeb", "FechaFinWeb" }, e.Cell.Column.Key) < 0) return;
				int idEmp = Util.GetValueCelda(GridEmp.ActiveRow, "idEmpresaWeb", 0);
				int ID = Util.GetValueCelda(Row, "idLicenciaWeb", 0);
				if (idEmp <= 0) return;
				dbGarratixWeb.LicenciasWeb Lic = new dbGarratixWeb.LicenciasWeb(ID, null, "");
				if (ID == 0)
				{
					Lic.idEmpresaWeb = idEmp;
					Lic.IDBASE = Util.GetValueCelda(Row, "IDBASE", "");
					Lic.Nombre = Util.GetValueCelda(GridEmp.ActiveRow, "Login", "");
					Lic.PWD = Util.GetValueCelda(GridEmp.ActiveRow, "PWD", "");
					Lic.Licencia = Lic.Identificador;
				}
				Lic.Activo = Util.GetValueCelda(Row, "Activo", false);
				Lic.Puestos = Util.GetValueCelda(Row, "Puestos", 0);
				Lic.FechaIniWeb = FechaCelda(Row, "FechaIniWeb");
				Lic.FechaFinWeb = FechaCelda(Row, "FechaFinWeb");
				if (!Lic.Guardar() || ID != 0) return;
				UpdateCell = false;
				Util.SetValueCelda(Row, "idLicenciaWeb", Lic.NewIde);
				Util.SetValueCelda(Row, "idEmpresaWeb", idEmp);
				UpdateCell = true;
				RepresentaUsuarios();
			}
			catch (Exception ex) { Util.MessageError(ex, true); }
			finally { UpdateCell = true; }
		}

		/// <summary>Activo se confirma al marcarlo, para que se guarde en AfterCellUpdate</summary>
		private void GridLic_CellChange(object sender, CellEventArgs e)
		{
			if (e.Cell.Column.Key == "Activo") GridLic.PerformAction(UltraGridAction.ExitEditMode, false, false);
		}

		/// <summary>La celda editada del usuario se guarda en su registro (NombreUsu es su Nombre)</summary>
		private void GridUsu_AfterCellUpdate(object sender, CellEventArgs e)
		{
			if (!UpdateCell) return;
			try
			{
				int ID = Util.GetValueCelda(e.Cell.Row, "idUsuario", 0);
				string key = e.Cell.Column.Key == "NombreUsu" ? "Nombre" : e.Cell.Column.Key;
				if (ID <= 0 || key == "SelectCol" || key == "idUsuario" || key == "idLicenciaWeb") return;
				dbUsuariosProg.Usuario Usu = new dbUsuariosProg.Usuario(ID);
				if (!Usu.dt.Columns.Contains(key)) return;
				Usu.dr[key] = Util.GetValueCelda(e.Cell.Row, e.Cell.Column.Key, "");
				Usu.Guardar();
			}
			catch (Exception ex) { Util.MessageError(ex, true); }
		}

		/// <summary>
		/// Solicitud de activación editada. También atiende CellChange: mientras se escribe el valor
		/// aún es el guardado y no hay nada que guardar
		/// </summary>
		private void GridActiv_AfterCellUpdate(object sender, CellEventArgs e)
		{
			if (!UpdateCell) return;
			try
			{
				string key = e.Cell.Column.Key;
				int ID = Util.GetValueCelda(e.Cell.Row, "idIntercambio", 0);
				if (ID <= 0 || key == "idIntercambio") return;
				dbGarratixWeb.Intercambio Inter = new dbGarratixWeb.Intercambio(ID);
				object valor = e.Cell.Value ?? DBNull.Value;
				if (!Inter.dt.Columns.Contains(key) || Equals(Inter.dr[key], valor)) return;
				Inter.dr[key] = valor;
				Inter.Guardar();
			}
			catch (Exception ex) { Util.MessageError(ex, true); }
		}

		private static DateTime FechaCelda(UltraGridRow Row, string key)
		{
			object v = Row.Cells[key].Value;
			return v is DateTime d ? d : Util.ToDateTime(Convert.ToString(v), DateTime.MinValue);
		}

		/// <summary>Tras ordenar, la empresa seleccionada sigue a la vista</summary>
		private void GridEmp_AfterSortChange(object sender, BandEventArgs e)
		{
			if (GridEmp.ActiveRow != null) GridEmp.ActiveRowScrollRegion.ScrollRowIntoView(GridEmp.ActiveRow);
		}
		#endregion

		#region Activaciones
		private void GridActiv_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			Util.InitializeGrid(e, true, SelectType.Single, true, false, false);
			e.Layout.Override.RowSelectorWidth = 30;
			e.Layout.Override.RowSelectorNumberStyle = RowSelectorNumberStyle.VisibleIndex;
		}

		/// <summary>Cola de solicitudes de activación (Intercambio), en su base del servidor del Centro</summary>
		private void RepresentaActivaciones()
		{
			this.GridActiv.DataSource = null;
			Cursor = Cursors.WaitCursor;
			UpdateCell = false;
			try
			{
				if (!dbUtil.OpenBaseActivacionesWeb()) return;
				DataTable Tbl = dbGarratixWeb.GetTBLActivaciones();
				if (Tbl == null) return;
				Util.SetColumnName(Tbl);
				this.GridActiv.DataSource = Tbl;
				Util.InitializeAppearance(this.GridActiv);
				Util.HiddenCol(GridActiv, 0, "idIntercambio", true);
				GridActiv.DisplayLayout.Bands[0].Columns["Inicio"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Date;
				GridActiv.DisplayLayout.Bands[0].Columns["Fin"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Date;
				GridActiv.DisplayLayout.Bands[0].Columns["Pendiente"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
				GridActiv.DisplayLayout.Bands[0].Columns["Puestos"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.IntegerNonNegative;
				GridActiv.DisplayLayout.Bands[0].Columns["Resultado"].CellMultiLine = DefaultableBoolean.True;
				Util.AutoResizeCols(GridActiv);
			}
			catch (Exception ex) { Util.MessageError(ex, true); }
			finally
			{
				UpdateCell = true;
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// "Activar": cada solicitud pendiente da de alta (o renueva) la empresa, su licencia y sus
		/// usuarios y envía el correo; el resultado queda en la solicitud
		/// </summary>
		private void TB_Activ_ToolClick(object sender, ToolClickEventArgs e)
		{
			if (e.Tool.Key != "Nuevo") return;
			Cursor = Cursors.WaitCursor;
			try
			{
				HayNuevosUsu = false;
				DataTable Tbl = dbGarratixWeb.GetTBLActivaciones(true);
				if (Tbl != null)
				{
					foreach (DataRow Row in Tbl.Rows)
					{
						bool nuevo = false;
						dbUtil.AddUsuarioCentro(Util.GetValdb(Row, "idIntercambio", 0), ref nuevo);
						HayNuevosUsu |= nuevo;
					}
				}
				// Una empresa nueva recarga todo; si no, las licencias y la cola
				if (HayNuevosUsu) RepresentaEmpresas();
				else
				{
					RepresentaLicencias();
					RepresentaActivaciones();
				}
			}
			catch (Exception ex) { Util.MessageError(ex, true); }
			finally { Cursor = Cursors.Default; }
		}

		/// <summary>La cola se vuelve a leer cada vez que se muestra su pestaña</summary>
		private void ultraTabControl1_ActiveTabChanging(object sender, ActiveTabChangingEventArgs e)
		{
			if (e.Tab != null && e.Tab.Key == "Activaciones" && GridEmp.DataSource != null) RepresentaActivaciones();
		}
		#endregion

		#region Grupos plegables
		private void GrupoOperExpandable_ExpandedStateChanging(object sender, CancelEventArgs e)
		{
			AjustaGrupos(GrupoOperExpandable, GrupoSegExpandable, true);
		}

		private void GrupoSegExpandable_ExpandedStateChanging(object sender, CancelEventArgs e)
		{
			AjustaGrupos(GrupoSegExpandable, GrupoOperExpandable, false);
		}

		/// <summary>
		/// Licencias (arriba) y usuarios (abajo) comparten splitContainer3: el grupo que se pliega deja
		/// sólo su cabecera al otro, y al desplegarse vuelve la división que había
		/// </summary>
		private void AjustaGrupos(UltraExpandableGroupBox Grupo, UltraExpandableGroupBox Otro, bool Arriba)
		{
			const int Cabecera = 22;
			int plegado = Arriba ? Cabecera : splitContainer3.Height - splitContainer3.SplitterWidth - Cabecera;
			int otroPlegado = Arriba ? splitContainer3.Height - splitContainer3.SplitterWidth - Cabecera : Cabecera;
			try
			{
				if (!Otro.Expanded) splitContainer3.SplitterDistance = Grupo.Expanded ? splitContainer3.SplitterDistance : otroPlegado;
				else if (Grupo.Expanded)
				{
					split3_Distance = splitContainer3.SplitterDistance;
					splitContainer3.SplitterDistance = plegado;
				}
				else splitContainer3.SplitterDistance = split3_Distance;
			}
			catch (Exception ex) { Util.MessageError(ex, false); }
		}
		#endregion

		#region Buscar
		/// <summary>Búsqueda según se escribe; un nombre elegido de la lista lo atiende SelectionChanged</summary>
		private void Buscar_ValueChanged(object sender, EventArgs e)
		{
			UltraComboEditor Combo = (UltraComboEditor)sender;
			if (Combo.SelectedItem == null && Combo.Text.Length > 0) BuscaEmpresa(Combo, false);
		}

		private void Buscar_SelectionChanged(object sender, EventArgs e)
		{
			ValueListItem Item = ((UltraComboEditor)sender).SelectedItem;
			if (Item != null && Item.DataValue != null) SeleccionaEmpresa(Util.ToInt32(Item.DataValue.ToString()));
		}

		/// <summary>El botón busca la siguiente empresa que coincide</summary>
		private void Buscar_EditorButtonClick(object sender, EditorButtonEventArgs e)
		{
			BuscaEmpresa((UltraComboEditor)sender, true);
		}

		/// <summary>Intro busca y deja en la lista todas las empresas que coinciden</summary>
		private void Buscar_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar != (char)13) return;
			e.Handled = true;
			UltraComboEditor Combo = (UltraComboEditor)sender;
			string Texto = Combo.Text;
			BuscaEmpresa(Combo, false);
			Combo.Items.Clear();
			if (TblBusq != null)
				foreach (DataRow Row in TblBusq.Rows)
					Combo.Items.Add(Util.GetValdb(Row, "idEmpresaWeb", 0), Util.GetValdb(Row, "StrBusq", ""));
			Combo.Text = Texto;
		}

		/// <summary>
		/// Busca en el servidor las empresas cuyo campo (el nombre del editor: Nombre, NIF, Email...)
		/// empieza por el texto y selecciona la primera, o la siguiente a la seleccionada
		/// </summary>
		private void BuscaEmpresa(UltraComboEditor Combo, bool Siguiente)
		{
			if (GridEmp.DataSource == null) return;
			TblBusq = dbGarratixWeb.BuscarEmpresasWeb(Combo.Name, Combo.Text);
			if (TblBusq == null || TblBusq.Rows.Count == 0) return;
			int n = 0;
			if (Siguiente)
			{
				int Actual = Util.GetValueCelda(GridEmp.ActiveRow, "idEmpresaWeb", 0);
				for (int i = 0; i < TblBusq.Rows.Count; i++)
				{
					if (Util.GetValdb(TblBusq.Rows[i], "idEmpresaWeb", 0) == Actual)
					{
						n = (i + 1) % TblBusq.Rows.Count;
						break;
					}
				}
			}
			SeleccionaEmpresa(Util.GetValdb(TblBusq.Rows[n], "idEmpresaWeb", 0));
		}

		private void SeleccionaEmpresa(int ID)
		{
			int Fila = Util.ExisteEnTable(GridEmp, "idEmpresaWeb", ID);
			if (Fila >= 0) Util.SelectRowGrid(GridEmp, Fila);
		}
		#endregion
	}
}
