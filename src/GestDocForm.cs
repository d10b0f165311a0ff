/*
 * Shows the documents of a tree of document groups in two grids, edits each document's alert
 * settings, and manages the group tree, storing every change through dbGest. Selecting a tree node
 * loads the main grid GridDoc with the documents of that group and all its subgroups, gathered
 * into DT_DOC[0] by RellenarDT_DOC. Activating a row there loads that single document into GridRow
 * (DT_DOC[1]) and its alert values into the alert editors. ApliCambios is cleared during
 * programmatic loads so change handlers can tell them from user edits, and ModifAlerta marks a
 * pending comment edit that is saved when the row is left. Group operations write to the database
 * first and only then change the tree nodes, refresh the "ArbolDoc" value list and renumber Orden.
 * Each node Key has the form name[**id**], and DrawNodeAlertas strips that suffix to rebuild the
 * visible text and the alert badge.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Xml.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinEditors;
using Microsoft.Win32;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace UtilNET
{
    public partial class GestDoc : System.Windows.Forms.Form

	{
        #region Implementación

        /// <summary>
        /// Rebuilds the data of either grid: GridDoc uses slot 0 of DT_DOC and receives a whole
        /// subtree (idDocumento -1), while any other grid uses slot 1 and receives the one document
        /// given. Each phase has its own try, so a failure while binding data still lets the
        /// formatting phase run, and the cursor and ApliCambios are restored at the end because
        /// every exception is caught.
        /// </summary>
        private void LoadDocumentos(UltraGrid Grid, int idDocumento)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                // While false, handlers that check ApliCambios, such as
                // EditComentario_TextChanged, ignore the changes made by this reload; it is set
                // back to true after all phases.
                ApliCambios = false;

                bool EsGridDoc = (Grid == GridDoc ? true : false);

                // Slot index into DT_DOC: 0 for the main grid, 1 for the detail grid.
                int nCursor = (EsGridDoc ? 0 : 1);

                try
                {
                    //  Liberamos el DataSource anterior
                    if (Grid.DataSource != null)
                    {
                        if (EsGridDoc)
                        {
                            // The filter layout of the main grid is saved before its table is
                            // disposed, so LoadPantFiltros can restore it after rebinding.
                            Util.SavePantFiltros(Grid, "Documentos");
                            Util.SavePantFiltrosCFG("Documentos");
                        }
                        ((DataTable)Grid.DataSource).Dispose();
                    }

                    // The group id comes from the active tree node's Tag; with idDocumento -1
                    // RellenarDT_DOC walks that group and all its subgroups, otherwise it ignores
                    // the group and fetches the single document.
                    int Parent = Util.ToInt32(Tree.ActiveNode.Tag.ToString());
                    // Clearing the slot makes RellenarDT_DOC copy the first result it finds
                    // instead of appending rows to the previous selection.
                    DT_DOC[nCursor] = null;
                    RellenarDT_DOC(Parent, idDocumento, nCursor);
                    // When nothing was collected, a query with parent int.MaxValue supplies the
                    // table that is bound instead of leaving the slot null.
                    if (DT_DOC[nCursor] == null)
                    {
                        dbGest.GetListDocumentos Doc = new dbGest.GetListDocumentos(cnn, int.MaxValue, -1, false, false, false);
                        DT_DOC[nCursor] = Doc.dr;
                    }

                    Grid.DataSource = null;

                    Util.SetColumnName(DT_DOC[nCursor]);

                    Grid.DataSource = DT_DOC[nCursor];

                    // Ajustamos el codigo
                    Grid.DisplayLayout.Bands[0].Columns["Documento"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.EditButton;

                    // Activamos los Botones de la columna Documento
                    Grid.DisplayLayout.Override.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Default;

                    // Image 2 of imageList1 becomes the icon of the edit buttons in the Documento
                    // column.
                    if (imageList1.Images[2] != null)
                        Grid.DisplayLayout.Override.CellButtonAppearance.Image = imageList1.Images[2];
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }

                try
                {
                    // Ajustamos las columnas
                    Util.SetColumnFormatGrid(Grid, -1);

                    // Ajustamos Apariencia
                    if (EsGridDoc)
                    {
                        // Default widths are applied only when no saved layout exists for
                        // "Documentos"; each one is guarded by ExisteCol because the columns come
                        // from the query.
                        if (!Util.LoadPantFiltros(Grid, "Documentos"))
                        {
                            if (Util.ExisteCol(GridDoc, 0, "idDocumento"))
                                Util.SetColWidth(GridDoc, 0, "idDocumento", 91);

                            if (Util.ExisteCol(GridDoc, 0, "idGrupo"))
                                Util.SetColWidth(GridDoc, 0, "idGrupo", 65);
                        
                            if (Util.ExisteCol(GridDoc, 0, "Grupo"))
                                Util.SetColWidth(GridDoc, 0, "Grupo", 63);
                        
                            if (Util.ExisteCol(GridDoc, 0, "Fecha"))
                                Util.SetColWidth(GridDoc, 0, "Fecha", 67);
                        
                            if (Util.ExisteCol(GridDoc, 0, "Tipo"))
                                Util.SetColWidth(GridDoc, 0, "Tipo", 76);
                        
                            if (Util.ExisteCol(GridDoc, 0, "Descripcion"))
                                Util.SetColWidth(GridDoc, 0, "Descripcion", 100);
                        
                            if (Util.ExisteCol(GridDoc, 0, "Documento"))
                                Util.SetColWidth(GridDoc, 0, "Documento", 198);
                        
                            if (Util.ExisteCol(GridDoc, 0, "Incrustado"))
                                Util.SetColWidth(GridDoc, 0, "Incrustado", 25);

                            if (Util.ExisteCol(GridDoc, 0, "Notas"))
                                Util.SetColWidth(GridDoc, 0, "Notas", 375);
                        }
                    
                        // The main grid gets the full appearance set, the detail grid only the
                        // basic initialization.
                        Util.SetAppearanceGrid(Grid);
                    }
                    else
                        Util.InitializeAppearance(Grid);

                    Util.SetColumnName(Grid);

                    // Rellenamos los ValueList del Grid
                    Util.RellenarValueList(cnn, Grid, "TiposDocumentos", "Tipo", true, 0);
                    // The value lists show the Tipo and Grupo codes as names taken from the
                    // TiposDocumentos and ArbolDoc tables.
                    Util.RellenarValueList(cnn, Grid, "ArbolDoc", "Grupo", true, 0);

                    // Ocultamos las columnas idDocumento e idGrupo
                    Util.HiddenCol(Grid, 0, "idDocumento", true);
                    // The id columns are hidden and excluded, but their cells are still read by
                    // GetValueCelda in AlmacenarAlerta and SetPropiedadesDoc.
                    Util.HiddenCol(Grid, 0, "idGrupo", true);
                    Util.ExcluyeCol(Grid, 0, "idDocumento");
                    Util.ExcluyeCol(Grid, 0, "idGrupo");

                    // Justificamos el texto de la columna Notas
                    if (Util.ExisteCol(Grid, 0, "Notas"))
                        Grid.DisplayLayout.Bands[0].Columns["Notas"].Layout.Appearance.TextVAlign = VAlign.Top;

                    if (Util.ExisteCol(Grid, 0, "Documento"))
                        Grid.DisplayLayout.Bands[0].Columns["Documento"].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnRowActivate;

                    // Only the main grid follows the Filtros toolbar tool: the filter row is shown
                    // according to its checked state, and the tool is then set from IsFiltr.
                    if (EsGridDoc)
                    {
                        // Allow Row Filtering or not Allow Row Filtering
                        Util.AllowRowFiltering(Grid, Util.IsToolChecked(TB_DOC.Tools["Filtros"]));
                        Util.ToolChecked(TB_DOC.Tools["Filtros"], IsFiltr);                    
                    }
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }

                // Only the main grid selects its first visible row after loading; the detail grid
                // is left as bound.
                if (EsGridDoc && Grid.Rows.Count>0)
                {
                    // Seleccionamos la primera fila
                    Util.SelectFirstRowVisible(Grid);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
            ApliCambios = true;
        }

        /// <summary>
        /// Copies the alert fields of one document into the alert editors, with ApliCambios off so
        /// the comment change is not flagged as a user edit.
        /// </summary>
        private void LoadAlerta(int idDocumento)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                ApliCambios = false;

                dbGest.Documentos Doc = new dbGest.Documentos(cnn, idDocumento);
                if (Doc == null)
                    return;

                Util.ToolChecked(TB_ALERTA.Tools["Activar"], Doc.Alerta);
                FechaInicial.Value = Doc.FechaAlerta;
                // Stored minutes become a TimeSpan to match the reminder combo items; if no item
                // has that value, SelectedIndex stays -1 and 15 minutes is chosen, so a stored 7
                // would show as 15.
                TimeSpan ts = new TimeSpan(0, Doc.Minutos, 0);
                cboReminder.Value = ts;
                
                if (cboReminder.SelectedIndex == -1)
                        cboReminder.Value = new TimeSpan(0, 15, 0);

                CheckRecordar.Checked = Doc.Recordar;
                CheckLeido.Checked = Doc.Leido;
                EditComentario.Text = Doc.Comentario;
                
                // Activamos la comprobación
                ActivaAlerta(false);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
            ApliCambios = true;
        }

        /// <summary>
        /// Writes the alert editors back to the document of GridDoc's active row. ModifAlerta is
        /// cleared first, so a pending comment is dropped even if the save returns early or fails.
        /// </summary>
        private void AlmacenarAlerta()
        {
            try
            {
                ModifAlerta = false;
                UltraGridRow Row = GridDoc.ActiveRow;
                if (Row == null || Row.IsFilterRow)
                    return;

                // A missing id reads as 0, which makes the Documentos object a new record whose id
                // is taken from NewIde after saving.
                int idDocumento = Util.GetValueCelda(Row, "idDocumento", 0);
                dbGest.Documentos Doc = new dbGest.Documentos(cnn, idDocumento);
                if (Doc == null)
                    return;

                ApliCambios = false;
                Doc.Alerta = Util.IsToolChecked(TB_ALERTA.Tools["Activar"]);
                Doc.FechaAlerta = FechaInicial.DateTime;
                Doc.Recordar = CheckRecordar.Checked;
                Doc.Leido = CheckLeido.Checked;
                Doc.Comentario = EditComentario.Text;
                // The reminder value is cast from the selected combo item, which LoadAlerta makes
                // sure exists; a 15-minute TimeSpan stores 15, and fractions of a minute are
                // truncated by the int cast.
                TimeSpan ts = (TimeSpan)cboReminder.SelectedItem.DataValue;
                Doc.Minutos = (int)ts.TotalMinutes;

                if (Doc.Guardar())
                {
                    if (idDocumento == 0)
                       idDocumento = Doc.NewIde;

                    // The id is written to both the main grid row and the first detail row, so a
                    // new record gets its id and is updated, not inserted again, on the next save.
                    Util.SetValueCelda(Row, "idDocumento", idDocumento);
                    Util.SetValueCelda(GridRow.Rows[0], "idDocumento", idDocumento);
                    // The group node's badge is redrawn because the save may change the number of
                    // alerts in that group.
                    DrawNodeAlertas(Tree.ActiveNode);

                    // Refrescamos la fila de Documentos
                    InitializeRowDoc(GridDoc, Row);
                }

            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            finally
            {
                // Runs on every path, so ApliCambios is never left false by a failed save.
                ApliCambios = true;
            }
        }

        /// <summary>
        /// Saves at once whenever an alert value changes, unlike the comment text, which is only
        /// flagged.
        /// </summary>
        private void Alerta_ValueChanged(object sender, System.EventArgs e)
        {
            AlmacenarAlerta();
        }

        private void EditComentario_TextChanged(Object sender, System.EventArgs e)
        {
            // Changes made while loading are not treated as edits.
            if (!ApliCambios) return;

            // The comment is saved later, when the row is left (GridDoc_BeforeRowDeactivate) or by
            // the next call to AlmacenarAlerta.
            ModifAlerta = true;
        }

        /// <summary>
        /// All alert editors follow the checked state of the Activar tool; with Almacenar true the
        /// current values are also saved.
        /// </summary>
        private void ActivaAlerta(bool Almacenar)
        {
            try
            {
                bool Activa = Util.IsToolChecked(TB_ALERTA.Tools["Activar"]);
                cboReminder.Enabled = Activa;
                FechaInicial.Enabled = Activa;
                EditComentario.ReadOnly = !Activa;
                CheckRecordar.Enabled = Activa;
                CheckLeido.Enabled = Activa;
                if (Almacenar)
                    AlmacenarAlerta();

            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
            }
        }

        /// <summary>
        /// Accumulates document rows into DT_DOC[Index]. With idDocumento -1 it reads the documents
        /// of Parent, filtered by the Pasadas, Leidas and Futuras checkboxes, then recurses into
        /// each subgroup, so group 5 with subgroups 7 and 9 yields the rows of 5, then of 7 and its
        /// subtree, then of 9. Any other id fetches only that document, and since esAlerta is then
        /// false all three flags are passed as false.
        /// </summary>
        private void RellenarDT_DOC(int Parent, int idDocumento, int Index)
        {
            // Cogemos todos los grupos que pertenecen a Parent
            dbGest.ListaGrpDocs lt_listg = new dbGest.ListaGrpDocs(cnn, Parent);

            // Si estamos mostrando una alerta
            bool esAlerta = (idDocumento == -1);

            try
            {
                // Cogemos todos los documentos que pertenecen a Parent
                if (idDocumento == -1)
                {
                    dbGest.GetListDocumentos Doc = new dbGest.GetListDocumentos(cnn,
                                                                Parent,
                                                                -1,
                                                                esAlerta ? Pasadas.Checked : false,
                                                                esAlerta ? Leidas.Checked : false,
                                                                esAlerta ? Futuras.Checked : false);
                    if (Doc.dr != null && Doc.dr.Rows.Count > 0)
                    {
                        // The first non-empty result is copied to create the table with its
                        // columns; later results are added with ImportRow into those same columns.
                        if (DT_DOC[Index] == null)
                        {
                            DT_DOC[Index] = Doc.dr.Copy();
                        }
                        else
                        {
                            // Copiamos las filas al DataTable
                            foreach (DataRow row in Doc.dr.Rows)
                            {
                                DT_DOC[Index].ImportRow(row);
                            }
                        }
                    }

                    // Buscamos dentro de los subgrupos del Grupo
                    foreach (dbGest.GrpDocEnListado oigrp in lt_listg)
                        RellenarDT_DOC(oigrp.idGrupo, idDocumento, Index);
                }
                else
                {
                    // Cogemos un documento
                    dbGest.GetListDocumentos Doc = new dbGest.GetListDocumentos(cnn, -1, idDocumento,
                                                                esAlerta ? Pasadas.Checked : false,
                                                                esAlerta ? Leidas.Checked : false,
                                                                esAlerta ? Futuras.Checked : false);
                    if (Doc.dr != null && Doc.dr.Rows.Count > 0)
                    {
                        if (DT_DOC[Index] == null)
                        {
                            DT_DOC[Index] = Doc.dr.Copy();
                        }
                        else
                        {
                            // Copiamos las filas al DataTable
                            foreach (DataRow row in Doc.dr.Rows)
                            {
                                DT_DOC[Index].ImportRow(row);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
            }
        }

        /// <summary>
        /// BeforeRowDeactivate runs while GridDoc.ActiveRow is still the row being left, so the
        /// pending comment is saved to the right document.
        /// </summary>
        private void GridDoc_BeforeRowDeactivate(object sender, CancelEventArgs e)
        {
            if (ModifAlerta)
                AlmacenarAlerta();
        }

        private void Grid_AfterRowActivate(object sender, System.EventArgs e)
        {
            MostrarImagen();
        }

        /// <summary>
        /// Loads the detail grid and the alert editors for the incoming row before it becomes
        /// active.
        /// </summary>
        private void Grid_BeforeRowActivate(object sender, RowEventArgs e)
        {
            SetPropiedadesDoc(e.Row);
        }

        /// <summary>
        /// DateTime columns get the date-range filter of Util.FiltrarPorFechas instead of the
        /// grid's own custom filter dialog, which is cancelled; the filter is applied to GridDoc.
        /// </summary>
        private void Grid_BeforeCustomRowFilterDialog(object sender, BeforeCustomRowFilterDialogEventArgs e)
        {
            //Interrogate the Data Type of the Column
            if (e.Column.DataType.ToString() == "System.DateTime")
            {
                //Cancel the Event and Display the Custom Filter Window
                e.Cancel = true;
                Util.FiltrarPorFechas(GridDoc, e.Column.Index);
            }
        }
        /// <summary>
        /// The filter row holds no document, so it is skipped; a missing id reads as 0.
        /// </summary>
        private void SetPropiedadesDoc(UltraGridRow Row)
        {
            try
            {
                if (Row == null || Row.IsFilterRow)
                    return;

                int idDocumento = Util.GetValueCelda(Row, "idDocumento", 0);

                LoadDocumentos(GridRow, idDocumento);
                LoadAlerta(idDocumento);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
            }
        }
        #endregion // Implementación    

        private void UltraTree1_GiveFeedback(object sender, System.Windows.Forms.GiveFeedbackEventArgs e)
        {
            //  Usamos el cursor estándar
            e.UseDefaultCursors = true;
        }


        /// <summary>
        /// Pressing Escape during a tree drag cancels the drop.
        /// </summary>
        private void UltraTree1_QueryContinueDrag(object sender, System.Windows.Forms.QueryContinueDragEventArgs e)
        {
            // Usamos el ESCAPE para cancelar la operación
            if (e.EscapePressed)
                e.Action = System.Windows.Forms.DragAction.Cancel;
        }

        /// <summary>
        /// The selected rows of GridDoc are the drag data, offered as a move.
        /// </summary>
        private void Grid_SelectionDrag(object sender, CancelEventArgs e)
        {
            GridDoc.DoDragDrop(GridDoc.Selected.Rows, DragDropEffects.Move);
        }

        private void UltraTree1_SelectionDragStart(object sender, System.EventArgs e)
        {
            (sender as UltraTree).DoDragDrop((sender as UltraTree).ActiveNode, DragDropEffects.Move);
        }

        /// <summary>
        /// A left press records the point used by UltraTree1_MouseMove to start a drag. A right
        /// press activates the node under the pointer and sets up the context tools, hiding edit
        /// and delete on level 0, the root.
        /// </summary>
        private void UltraTree1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Guardamos la posición para iniciar el arrastre
            if (e.Button == MouseButtons.Left)
                lastMouseDown = new Point(e.X, e.Y);

            // Acciones en el evento MouseDown
            if (e.Button != MouseButtons.Right) return;

            // Obtenemos el NodeTree
            UltraTreeNode node = Tree.GetNodeFromPoint(e.X, e.Y);

            if (node != null)
            {
                // La marcamos como activo
                Tree.ActiveNode = node;
                Tree.ActiveNode.Selected = true;

                // Mostramos todas las opciones
                TbArbol.Tools["NuevoGrupo"].SharedProps.Visible = true;
                TbArbol.Tools["EditarGrupo"].SharedProps.Visible = true;
                TbArbol.Tools["EliminarGrupo"].SharedProps.Visible = true;

                // El nodo raiz no es editable
                if (node.Level == 0)
                {
                    TbArbol.Tools["EditarGrupo"].SharedProps.Visible = false;
                    TbArbol.Tools["EliminarGrupo"].SharedProps.Visible = false;
                }

                // Tool captions are set from localized strings each time the menu is prepared.
                Util.SetToolText(TbArbol, "NuevoGrupo", Util.LS("Agregar"));
                Util.SetToolText(TbArbol, "EditarGrupo", Util.LS("Editar"));
                Util.SetToolText(TbArbol, "EliminarGrupo", Util.LS("Eliminar"));
            }
        }

        /// <summary>
        /// Builds a rectangle of SystemInformation.DragSize centred on the left press and starts a
        /// drag of the active node while the pointer is inside it; with a 4x4 drag size and a press
        /// at (100,50) the rectangle spans x 98 to 101 and y 48 to 51.
        /// </summary>
        private void UltraTree1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            UltraTree tree1 = sender as UltraTree;

            // Iniciamos el drag drop
            if (e.Button == MouseButtons.Left)
            {
                Point pt1 = new Point(e.X, e.Y);
                Rectangle r = new Rectangle(lastMouseDown, SystemInformation.DragSize);
                r.X -= SystemInformation.DragSize.Width / 2;
                r.Y -= SystemInformation.DragSize.Height / 2;

                if (r.Contains(pt1))
                    tree1.DoDragDrop(tree1.ActiveNode, DragDropEffects.All);
            }
        }
        /// <summary>
        /// Selecting a group reloads the main grid with the documents of the whole subtree.
        /// </summary>
        private void Tree_AfterSelect(object sender, SelectEventArgs e)
        {
            LoadDocumentos(GridDoc, -1);
        }

        #region ToolbarsManager

        /// <summary>
        /// Each group action answers to two tool keys. Moving up or down changes only the tree, so
        /// OrdenaGrupos then stores the new order. Copiar keeps only a reference to the node, which
        /// Pegar reads later; root-level nodes cannot be copied.
        /// </summary>
        private void TbArbol_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "Agregar":
                case "NuevoGrupo":
                    NuevoGrupo();
                    break;
                case "Modificar":
                case "EditarGrupo":
                    EditarGrupo();
                    break;
                case "Eliminar":
                case "EliminarGrupo":
                    EliminarGrupo();
                    break;
                case "Subir":
                    MoverGrupo(true);
                    OrdenaGrupos(Tree.Nodes);
                    break;
                case "Bajar":
                    MoverGrupo(false);
                    OrdenaGrupos(Tree.Nodes);
                    break;
                case "Copiar":
                    UltraTreeNode Node = Tree.ActiveNode;
                    if (Node == null || Node.IsRootLevelNode)
                        return;
                    aNodeCliboard = Node;
                    Util.EnableTool(TbArbol, "Pegar", aNodeCliboard != null);
                    break;
                case "Pegar":
                    PegarGrupo();
                    break;
            }
        }

        /// <summary>
        /// Creates a group under the active node. The record is saved first, and the tree node is
        /// added only when Guardar succeeds, using the new id from NewIde as its Tag.
        /// </summary>
        private void NuevoGrupo()
        {
            // Añadimos en Base de Datos
            UltraTreeNode parentNode = Tree.ActiveNode;
            if (parentNode == null)
                return;

            string NuevoGrupo = Util.LS("Nuevo Grupo");
            string NuevaDescripcion = "";
            int nNuevoGrupo = 0;

            try
            {
                dbGest.GrpDoc grp = new dbGest.GrpDoc(cnn);
                grp.Nombre = NuevoGrupo;
                grp.Descripcion = NuevaDescripcion;
                grp.idPadre = Util.ToInt32(parentNode.Tag.ToString());

                if (!grp.Guardar())
                    return;

                // Refrescamos el ValueList
                Util.RellenarValueList(cnn, GridDoc, "ArbolDoc", "Grupo", true, 0);

                nNuevoGrupo = grp.NewIde;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
                return;
            }

            // La abrimos
            parentNode.Expanded = true;

            // Creamos el nodo
            UltraTreeNode newNode = new UltraTreeNode();
            newNode.Tag = nNuevoGrupo;
            newNode.Expanded = true;
            newNode.Text = NuevoGrupo.ToString();
            // For id 42 the key is "Nuevo Grupo[**42**]"; DrawNodeAlertas removes everything from
            // "[**" on to get the visible text.
            newNode.Key = NuevoGrupo.ToString() + "[**" + newNode.Tag.ToString() + "**]";

            // The icon is optional, and the empty catch keeps a missing image from stopping the
            // node being added.
            try
            {
                int nLabel = 0;
                newNode.LeftImages.Add(imageList1.Images[nLabel]);
            }
            catch
            {
            }

            // Añadimos el nodo
            parentNode.Nodes.Add(newNode);

            // Ordenamos los grupos
            OrdenaGrupos(Tree.Nodes);

            // Only groups created directly under the group with id 0 trigger LoaGrupos(true).
            if (Util.ToInt32(parentNode.Tag.ToString()) == 0)
            {
                LoaGrupos(true);
            }
        }

        /// <summary>
        /// Edits name and description in the EditGrupos dialog; Cancel leaves everything unchanged,
        /// and the tree node is renamed only after Guardar succeeds. Root-level nodes are excluded,
        /// so Node.Parent exists.
        /// </summary>
        private void EditarGrupo()
        {
            // Editamos la tabla de Tag
            UltraTreeNode Node = Tree.ActiveNode;
            if (Node == null || Node.IsRootLevelNode)
                return;

            string EditName = "";
            string EditDescri = "";
            try
            {
                int nRow = Util.ToInt32(Node.Tag.ToString());
                dbGest.GrpDoc grp = new dbGest.GrpDoc(cnn, nRow);

                EditName = grp.Nombre;
                EditDescri = grp.Descripcion;

                EditGrupos f = new EditGrupos(EditName, EditDescri);
                if (f.ShowDialog() == DialogResult.Cancel)
                    return;

                grp.Nombre = EditName = f.NombreGrp;
                grp.Descripcion = EditDescri = f.DescripcionGrp;

                if (!grp.Guardar())
                    return;

                // Refrescamos el ValueList
                Util.RellenarValueList(cnn, GridDoc, "ArbolDoc", "Grupo", true, 0);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);

                return;
            }

            // Modificamos el árbol
            Node.Text = EditName.ToString();
            // The key is rebuilt with the new name and the same id, keeping the name[**id**] form.
            Node.Key = Node.Text + "[**" + Node.Tag.ToString() + "**]";
            if (Util.ToInt32(Node.Parent.Tag.ToString()) == 0)
            {
                LoaGrupos(true);
            }
        }

        /// <summary>
        /// Deletes a group branch in post-order: subgroups first, then the documents of the group,
        /// then the group itself, so for 3 containing 8 containing 11 the order is 11, 8, 3. It
        /// returns false at the first group that fails, leaving the groups already deleted deleted.
        /// A document deletion error is reported but does not stop the group deletion.
        /// </summary>
        private bool EliminarRamaArbol(int Parent)
        {
            // Cogemos todos los grupos que pertenecen a Parent
            dbGest.ListaGrpDocs lt_listg = new dbGest.ListaGrpDocs(cnn, Parent);

            // Buscamos dentro de los subgrupos del Grupo
            foreach (dbGest.GrpDocEnListado oigrp in lt_listg)
                if (!EliminarRamaArbol(oigrp.idGrupo))
                    return false;

            try
            {
                // Eliminamos los documentos del Grupo
                if (Parent > 0)
                {
                    try
                    {
                        dbGest.GetListDocumentos Doc = new dbGest.GetListDocumentos(cnn, Parent, -1, false, false, false);
                        for (int i = 0; i < Doc.dr.Rows.Count; i++)
                        {
                            int idDocumento = Util.GetValdb(Doc.dr.Rows[i], "idDocumento", 0);
                            dbGest.Documentos lt_doc = new dbGest.Documentos(cnn, idDocumento);
                            lt_doc.Borrar();
                        }
                    }
                    catch (Exception ex)
                    {
                        Util.MessageError(ex, true);
                    }
                }

                // Eliminamos el Grupo
                dbGest.GrpDoc grp = new dbGest.GrpDoc(cnn, Parent);
                if (!grp.Borrar())
                    return false;

                // Refrescamos el ValueList
                Util.RellenarValueList(cnn, GridDoc, "ArbolDoc", "Grupo", true, 0);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
                return false;
            }

            return true;
        }

        private void EliminarGrupo()
        {
            UltraTreeNode Node = Tree.ActiveNode;
            if (Node == null || Node.IsRootLevelNode)
                return;

            // The prompt text and caption come from localized strings with ids 9537 and 1167;
            // answering No leaves the branch untouched.
            if (MessageBox.Show(Util.LS("", 9537),
                                Util.LS("", 1167),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                return;

            this.Cursor = Cursors.WaitCursor;

            int idGrupo = Util.ToInt32(Node.Tag.ToString());
            // The node is removed from the tree only when the whole branch was deleted in the
            // database.
            if (EliminarRamaArbol(idGrupo))
            {
                Node.Remove();

                // Ordenamos los grupos
                OrdenaGrupos(Tree.Nodes);

                if (Util.ToInt32(Node.Tag.ToString()) == 0)
                {
                    LoaGrupos(true);
                }
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Copies the branch referenced by the clipboard node under the active node, then adds a
        /// tree node for the new top group and fills its children from the database with
        /// RellenarRamaArbol. The reference is kept, so the same branch can be pasted again.
        /// </summary>
        private void PegarGrupo()
        {
            if (aNodeCliboard == null) return;
            UltraTreeNode Node = Tree.ActiveNode;
            if (Node == null)
                return;

            this.Cursor = Cursors.WaitCursor;

            int Cop = Util.ToInt32(aNodeCliboard.Tag.ToString());
            int New = PegarRamaArbol(Cop, Util.ToInt32(Node.Tag.ToString()));
            if (New > 0)
            {
                dbGest.GrpDoc grp = new dbGest.GrpDoc(cnn, New);

                // Añadimos el nodo
                UltraTreeNode newNode = new UltraTreeNode();
                newNode.Tag = grp.idGrupo;
                newNode.Text = grp.Nombre.ToString();
                newNode.Key = newNode.Text + "[**" + newNode.Tag.ToString() + "**]";
                int nLabel;
                // Both cases use image 4, so top-level and nested copies get the same icon.
                if (Util.ToInt32(grp.idPadre) == 0)
                    nLabel = 4;
                else
                    nLabel = 4;

                if (imageList1.Images[nLabel] != null)
                    newNode.LeftImages.Add(imageList1.Images[nLabel]);

                Node.Nodes.Add(newNode);
                Node.Expanded = true;

                RellenarRamaArbol(Util.ToInt32(newNode.Tag.ToString()), newNode, imageList1, 0);

                // Refrescamos el ValueList
                Util.RellenarValueList(cnn, GridDoc, "ArbolDoc", "Grupo", true, 0);

                // Reordenamos el arbol
                OrdenaGrupos(Tree.Nodes);
                Tree.ActiveNode = Node;
                Tree.ActiveNode.Selected = true;
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Copies group ParentCpy with its documents under ParentNew, then copies its subgroups
        /// recursively, returning the new group id or 0 on failure. Copia holds the id of the first
        /// new group and is passed down; when a group is pasted into itself or one of its
        /// subgroups, the new copy shows up among the source's children and is skipped. For
        /// example, pasting 5 into 5 creates 20 under 5, and when 5's children are listed, 20 is
        /// not copied again.
        /// </summary>
        private int PegarRamaArbol(int ParentCpy, int ParentNew, int Copia = 0)
        {
            int New = 0;

            try
            {
                dbGest.GrpDoc grpCpy = new dbGest.GrpDoc(cnn, ParentCpy);
                dbGest.GrpDoc grpNew = new dbGest.GrpDoc(cnn);
                grpNew.Copiar(grpCpy);
                grpNew.idPadre = ParentNew;

                if (!grpNew.Guardar())
                    return 0;

                New = grpNew.NewIde;
                if (Copia == 0) Copia = New; // pegada en el propio grupo o en un subgrupo, la copia no se vuelve a copiar
                if (New > 0)
                {
                    // Copiamos los documentos del Grupo
                    try
                    {
                        // A document copy error is reported but does not stop the group's
                        // subgroups being copied.
                        dbGest.GetListDocumentos Doc = new dbGest.GetListDocumentos(cnn, ParentCpy, -1, false, false, false);
                        for (int i = 0; i < Doc.dr.Rows.Count; i++)
                        {
                            int idDocumento = Util.GetValdb(Doc.dr.Rows[i], "idDocumento", 0);
                            dbGest.Documentos doccpy = new dbGest.Documentos(cnn, idDocumento);
                            dbGest.Documentos docnew = new dbGest.Documentos(cnn);
                            docnew.Copiar(doccpy);
                            docnew.idGrupo = New;
                            docnew.Guardar();
                        }
                    }
                    catch (Exception ex)
                    {
                        Util.MessageError(ex, true);
                    }
                }
                dbGest.ListaGrpDocs lt_listg = new dbGest.ListaGrpDocs(cnn, ParentCpy);
                foreach (dbGest.GrpDocEnListado oigrp in lt_listg)
                    if (oigrp.idGrupo != Copia && PegarRamaArbol(oigrp.idGrupo, New, Copia) == 0)
                        return 0;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
                return 0;
            }

            return New;
        }

        /// <summary>
        /// Moves the active node one place among its siblings; when there is no sibling on that
        /// side it is repositioned against itself and stays where it is. The node is then found
        /// again by its Tag and reselected.
        /// </summary>
        private void MoverGrupo(bool subir)
        {
            UltraTreeNode Node = Tree.ActiveNode;
            if (Node == null || Node.IsRootLevelNode)
                return;

            try
            {
                NodePosition lado = subir ? NodePosition.Previous : NodePosition.Next;
                Node.Reposition(Node.GetSibling(lado) ?? Node, lado);

                // Seleccionamos
                Util.nodesel = null;
                UltraTreeNode nodesel = Util.FindNodePorTag(Tree.Nodes, Util.ToInt32(Node.Tag));
                if (nodesel != null)
                {
                    Tree.ActiveNode = nodesel;
                    Tree.ActiveNode.Selected = true;
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
            }
        }

        /// <summary>
        /// Renumbers Orden in pre-order, with a counter that starts at 1 in each collection, so
        /// siblings get 1, 2, 3 and the children of each node start again at 1. Nodes whose group
        /// id is not above 0 are not saved and use no number, but their children are still
        /// numbered.
        /// </summary>
        private void OrdenaGrupos(TreeNodesCollection nodes)
        {
            int i = 1;
            foreach (UltraTreeNode Node in nodes)
            {
                int nRow = Util.ToInt32(Node.Tag.ToString());
                dbGest.GrpDoc gp = new dbGest.GrpDoc(cnn, nRow);
                if (gp != null && gp.idGrupo>0)
                {
                    // Modificamos los tags
                    gp.Orden = i;
                    gp.Guardar();
                    i++;
                }

                if (Node.HasNodes)
                    OrdenaGrupos(Node.Nodes);
            }
        }
        #endregion // ToolbarsManager

        #region Image

        /// <summary>
        /// Redraws the alert badge of every node in the collection and, recursively, in all of its
        /// descendants.
        /// </summary>
        private void MostrarAlertasArbol(TreeNodesCollection nodes)
        {
            foreach (UltraTreeNode Node in nodes)
            {
                DrawNodeAlertas(Node);

                if (Node.HasNodes)
                    MostrarAlertasArbol(Node.Nodes);
            }
        }

        /// <summary>
        /// Rebuilds the node text from its Key and shows the group's alert count as a badge. A Key
        /// such as "Facturas[**12**]" gives "Facturas", and with 12 alerts the text gets 2 x 3 + 2
        /// = 8 leading spaces so it clears the two-digit badge. With no alerts the badge is cleared
        /// and the text has no padding. Any error is swallowed, which can leave the node partly
        /// updated.
        /// </summary>
        private void DrawNodeAlertas(UltraTreeNode node)
        {
            int NumAlert = 0;

            try
            {
                if (node == null)
                    return;

                int nRow = Util.ToInt32(node.Tag.ToString());
                NumAlert = dbGest.GetNumAlertasGrupo(cnn, nRow);

                node.Text = node.Key;

                int Pos = node.Text.IndexOf("[**");

                // The suffix is removed only when "[**" is found after the first character.
                if(Pos > 0)
                    node.Text = node.Text.Remove(Pos);

                if (NumAlert > 0)
                {
                    node.NotificationBadgeText = NumAlert.ToString();

                    for (int i = 0; i < node.NotificationBadgeText.Length * 3; ++i)
                        node.Text = node.Text.Insert(0, " ");

                    node.Text = node.Text.Insert(0, " ");
                    node.Text = node.Text.Insert(0, " ");
                }
                else
                    node.NotificationBadgeText = "";
            }
            catch
            { }
        }
        #endregion // Image
    }
}
