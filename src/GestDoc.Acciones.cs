/*
 * Handles the document side of the GestDoc form: toolbar commands over the document grid, saving a
 * grid row to its database record, writing embedded copies to disk, building the HTML report tab
 * and drag and drop between the grid, the group tree and files from outside the program. Documents
 * are created, moved and deleted through dbGest.Documentos and groups through dbGest.GrpDoc, after
 * which the grid is reloaded with LoadDocumentos or its rows are rewritten. Programmatic changes
 * to checkboxes and grid cells are wrapped in ApliCambios false then true so the change handlers
 * skip them. DatosArrastre holds the data being dragged over the tree, and the draw filter's
 * QueryStateAllowedForNode handler reads it to decide where a drop may land.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

namespace UtilNET
{
    public partial class GestDoc : Form
    {
        /// <summary>Lo que se está arrastrando sobre el árbol</summary>
        private IDataObject DatosArrastre;

        #region Barras de herramientas

        /// <summary>Barras de documentos (TB_DOC), asunto (TB_ASUNTO) y alerta (TB_ALERTA)</summary>
        private void TB_DOC_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Every command runs inside this try, so an exception from any of them is reported
            // through Util.MessageError rather than leaving the toolbar event.
            try
            {
                switch (e.Tool.Key)
                {
                    case "Nuevo":
                        // With the empty name one document is created whose NomDocumento and
                        // Descripcion are both empty, since the file name without extension of an
                        // empty string is empty.
                        AgregarDocumentos(GrupoActivo(), "");
                        break;
                    case "Eliminar":
                        EliminarDocumento();
                        break;
                    case "ColumnasContacto":
                        ShowCustomColumnChooserDialog(GridDoc);
                        break;
                    case "Filtros":
                        // IsFiltr remembers the tool's checked state, and the grid's row filtering
                        // follows it.
                        IsFiltr = Util.IsToolChecked(e.Tool);
                        Util.AllowRowFiltering(GridDoc, IsFiltr);
                        break;
                    case "Previsualizar":
                        // The grid is assigned on every preview, so the print document shows
                        // GridDoc as it is now.
                        ultraGridPrintDocument1.Grid = GridDoc;
                        ultraPrintPreviewDialog1.Document = ultraGridPrintDocument1;
                        ultraPrintPreviewDialog1.ShowDialog(this);
                        break;
                    case "Exportar":
                        Util.ExportarGridExcel(GridDoc, GridExcelExporterMain, saveFileDialogMain, GridDocumentExporterMain, Text);
                        break;
                    case "Buscar":
                        // The search form is reused until it is disposed and the search settings
                        // object lives on, so the last search is kept between openings; the column
                        // changes only when a cell is active, otherwise the previous m_oColumn is
                        // reused.
                        if (m_searchForm == null || m_searchForm.IsDisposed) m_searchForm = new frmSearchInfo();
                        if (m_searchInfo == null) m_searchInfo = new clsSearchInfo();
                        if (GridDoc.ActiveCell != null) m_oColumn = GridDoc.ActiveCell.Column;
                        m_searchForm.ShowMe(GridDoc, m_searchInfo, m_oColumn);
                        break;
                    case "MostarDoc":
                        string fichero = GetFileNameRow(GridDoc.ActiveRow);
                        // Only a name that is not empty and exists on disk is started with
                        // Process.Start; otherwise the command does nothing.
                        if (FileExists(fichero)) System.Diagnostics.Process.Start(fichero);
                        break;
                    case "TipoDocumentos":
                        EditarTiposDocumento();
                        break;
                    case "Agrupar":
                        // Toggles between OutlookGroupBy and Vertical; any other view style
                        // switches to OutlookGroupBy.
                        GridDoc.DisplayLayout.ViewStyleBand = GridDoc.DisplayLayout.ViewStyleBand == ViewStyleBand.OutlookGroupBy ? ViewStyleBand.Vertical : ViewStyleBand.OutlookGroupBy;
                        break;
                    case "Documentos":
                        // Todos los documentos del grupo: sin los filtros de alertas
                        ApliCambios = false;
                        // With ApliCambios false, clearing the three boxes does not make
                        // Alertas_CheckedChanged reload once per box; the grid is reloaded a
                        // single time below.
                        Pasadas.Checked = Leidas.Checked = Futuras.Checked = false;
                        ApliCambios = true;
                        if (Tree.ActiveNode != null) LoadDocumentos(GridDoc, -1);
                        break;
                    case "Nota":
                        int idDocumento = Util.GetValueCelda(GridDoc.ActiveRow, "idDocumento", 0);
                        // A row with no saved document, or no active row, gives 0 and ends the
                        // command here, since the note is edited by document id.
                        if (idDocumento == 0) return;
                        Util.EditarAlerta(cnn, idDocumento);
                        // The row is passed to SetPropiedadesDoc and InitializeRowDoc again so it
                        // reflects the edited note.
                        SetPropiedadesDoc(GridDoc.ActiveRow);
                        InitializeRowDoc(GridDoc, GridDoc.ActiveRow);
                        break;
                    case "Activar":
                        ActivaAlerta(true);
                        break;
                    case "Guardar":
                        AlmacenarAlerta();
                        break;
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
            }
        }

        /// <summary>Grupo del nodo activo del árbol (0, la raíz, si no hay)</summary>
        private int GrupoActivo()
        {
            // The node's Tag holds the group id as text, the same value UltraTree_DragDrop reads
            // from a target node.
            return Tree.ActiveNode == null ? 0 : Util.ToInt32(Tree.ActiveNode.Tag.ToString());
        }

        /// <summary>Un documento nuevo en el grupo por cada archivo; se recarga la lista y se selecciona el último</summary>
        private void AgregarDocumentos(int idGrupo, params string[] ficheros)
        {
            // Ends up as the id of the last document saved, or 0 if the first save fails.
            int idDocumento = 0;
            foreach (string fichero in ficheros)
            {
                dbGest.Documentos Doc = new dbGest.Documentos(cnn);
                Doc.idGrupo = idGrupo;
                Doc.NomDocumento = fichero;
                Doc.Descripcion = Path.GetFileNameWithoutExtension(fichero);
                // The first failed save stops the loop; documents saved before it stay.
                if (!Doc.Guardar()) break;
                idDocumento = Doc.NewIde;
            }
            // Without an active node the grid is not reloaded and nothing is selected.
            if (Tree.ActiveNode == null) return;
            LoadDocumentos(GridDoc, -1);
            // Selects the row whose idDocumento matches the last saved document, so after dropping
            // three files the third one is active.
            Util.SelectRowGrid(GridDoc, Util.ExisteEnTable(GridDoc, "idDocumento", idDocumento));
        }

        private void EliminarDocumento()
        {
            UltraGridRow Row = GridDoc.ActiveRow;
            // The filter row holds no document, so nothing is deleted.
            if (Row == null || Row.IsFilterRow)
                return;
            // Button2, No, is the default, so pressing Enter keeps the document.
            if (MessageBox.Show(Util.LS("¿Desea eliminar el documento seleccionado?"), Util.LS("Eliminar", 9516),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            int idDocumento = Util.GetValueCelda(Row, "idDocumento", 0);
            // A row with id 0 was never saved and is only removed from the grid; if the database
            // delete fails the row stays.
            if (idDocumento > 0 && !new dbGest.Documentos(cnn, idDocumento).Borrar())
                return;
            // ApliCambios is false while the row is removed so the grid's change handlers skip the
            // removal.
            ApliCambios = false;
            Util.DeleteRowGrid(GridDoc, false);
            ApliCambios = true;
            // DrawNodeAlertas and MostrarImagen run after the removal so they see the grid without
            // the row.
            DrawNodeAlertas(Tree.ActiveNode);
            MostrarImagen();
        }

        /// <summary>Tabla de tipos de documento: se editan los nombres y se guardan los cambios al aceptar</summary>
        private void EditarTiposDocumento()
        {
            // dt is bound to the editor below, so every add, edit and delete in the dialog lands
            // in its rows and row states.
            DataTable dt = new GetDataSetLista(cnn, "TiposDocumentos", true).dr;
            using (Form f = new Form { Text = Util.LS("Tipos", 9526), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false, ClientSize = new Size(320, 300) })
            {
                DataGridView Tabla = new DataGridView { Dock = DockStyle.Fill, DataSource = dt, AllowUserToAddRows = true, AllowUserToDeleteRows = true };
                Panel botones = new Panel { Dock = DockStyle.Bottom, Height = 36 };
                Button ok = new Button { Text = Util.LS("Aceptar"), DialogResult = DialogResult.OK, Location = new Point(154, 6) };
                Button cancel = new Button { Text = Util.LS("Cancelar"), DialogResult = DialogResult.Cancel, Location = new Point(235, 6) };
                botones.Controls.AddRange(new Control[] { ok, cancel });
                f.Controls.Add(Tabla);
                f.Controls.Add(botones);
                f.AcceptButton = ok;
                f.CancelButton = cancel;
                // After binding, every column but Nombre is hidden, so only names are edited while
                // the id column stays in the table.
                Tabla.DataBindingComplete += (s, e) => { foreach (DataGridViewColumn c in Tabla.Columns) c.Visible = c.Name == "Nombre"; };
                // Cancelling returns with nothing saved; the using block still disposes the form.
                if (f.ShowDialog(this) != DialogResult.OK) return;
                // Commits a cell still in edit mode to dt before the form is disposed; without it
                // the last typed name would be lost.
                Tabla.EndEdit();
            }
            foreach (DataRow r in dt.Rows)
            {
                Lista Tipo;
                // Added rows become new records; modified and deleted rows are reopened by their
                // original idTipoDoc, the only version a deleted row can still be read from;
                // unchanged rows are skipped. A row added and then deleted in the same dialog is
                // dropped from the table by DataTable and never reaches this loop.
                if (r.RowState == DataRowState.Added) Tipo = new Lista(cnn, "TiposDocumentos", "idTipoDoc");
                else if (r.RowState == DataRowState.Modified || r.RowState == DataRowState.Deleted) Tipo = new Lista(cnn, "TiposDocumentos", "idTipoDoc", Util.ToInt32(r["idTipoDoc", DataRowVersion.Original].ToString()));
                else continue;
                if (r.RowState == DataRowState.Deleted) Tipo.Borrar();
                else
                {
                    Tipo.Nombre = r["Nombre"].ToString();
                    Tipo.Guardar();
                }
            }
            // Both grids refill their Tipo value lists so the new names appear in GridDoc and in
            // the GridRow record.
            Util.RellenarValueList(cnn, GridDoc, "TiposDocumentos", "Tipo", true, 0);
            Util.RellenarValueList(cnn, GridRow, "TiposDocumentos", "Tipo", true, 0);
        }

        #endregion

        #region Documentos

        /// <summary>Guarda la fila activa de la rejilla (GridDoc o la ficha GridRow) en su documento; con Incrustado guarda también el archivo</summary>
        private void AlmacenarDocumento(UltraGrid Grid)
        {
            // GridRow shows a single document, so with no active row its first row is used;
            // GridDoc needs an active row.
            UltraGridRow Row = Grid.ActiveRow ?? (Grid == GridRow && GridRow.Rows.Count > 0 ? GridRow.Rows[0] : null);
            if (Row == null || Row.IsFilterRow)
                return;
            ModifDoc = false;
            int idDocumento = Util.GetValueCelda(Row, "idDocumento", 0);
            // idDocumento is 0 for a row never saved; after Guardar the new id is read from NewIde
            // below.
            dbGest.Documentos Doc = new dbGest.Documentos(cnn, idDocumento);
            int idGrupo = Util.GetValueCelda(Row, "idGrupo", 0);
            // A row with no group yet goes into the active tree node's group, or the root (0) if
            // there is none.
            if (idGrupo == 0) idGrupo = GrupoActivo();
            string fichero = Util.GetValueCelda(Row, "Documento", "");
            bool incrustado = Util.GetValueCelda(Row, "Incrustado", false);
            Doc.idGrupo = idGrupo;
            // The grid shows the type's name, so the id is looked up by that name in
            // TiposDocumentos.
            Doc.idTipoDoc = Util.GetIdListaByName(cnn, "TiposDocumentos", "idTipoDoc", Util.GetValueCelda(Row, "Tipo", ""));
            // Fecha is copied only when the column exists and holds a DateTime; an empty cell
            // leaves the document's date as loaded.
            if (Row.Cells.Exists("Fecha") && Row.Cells["Fecha"].Value is DateTime fecha) Doc.Fecha = fecha;
            Doc.Descripcion = Util.GetValueCelda(Row, "Descripcion", "");
            Doc.NomDocumento = fichero;
            Doc.Notas = Util.GetValueCelda(Row, "Notas", "");
            // La copia guardada se lee del archivo al incrustarlo; al dejar de estarlo se conserva
            if (incrustado && (!Doc.Incrustado || Doc.DATOS == null) && FileExists(fichero))
                Doc.DATOS = File.ReadAllBytes(fichero);
            // The flag is stored after the check above compares the row with the saved record:
            // ticking Incrustado on a document saved without it reads the file's bytes, while a
            // document already embedded with data keeps its stored copy even if the file has
            // changed.
            Doc.Incrustado = incrustado;
            // If the save fails the grid rows are left untouched.
            if (!Doc.Guardar())
                return;
            // Cell writes below run with ApliCambios false so the grids' change handlers ignore
            // them; finally sets it back even if a write throws.
            ApliCambios = false;
            try
            {
                // A new document gets its id written into the row, so the next save of this row
                // updates it instead of adding another.
                if (idDocumento == 0)
                {
                    idDocumento = Doc.NewIde;
                    Util.SetValueCelda(Row, "idDocumento", idDocumento);
                }
                Util.SetValueCelda(Row, "idGrupo", idGrupo);
                // La otra rejilla muestra el mismo documento: se le copian los valores
                UltraGridRow Otra = Grid == GridRow ? GridDoc.ActiveRow : (GridRow.Rows.Count > 0 ? GridRow.Rows[0] : null);
                // GridDoc's active row and GridRow's first row may hold the same document; only
                // when their idDocumento match are the cells with the same key copied across and
                // the other row redrawn.
                if (Otra != null && !Otra.IsFilterRow && Util.GetValueCelda(Otra, "idDocumento", 0) == idDocumento)
                {
                    foreach (UltraGridCell c in Row.Cells)
                        if (Otra.Cells.Exists(c.Column.Key)) Otra.Cells[c.Column.Key].Value = c.Value;
                    InitializeRowDoc(Grid == GridRow ? GridDoc : GridRow, Otra);
                }
                InitializeRowDoc(Grid, Row);
            }
            finally
            {
                ApliCambios = true;
            }
        }

        private bool FileExists(string path)
        {
            // Treats a null or empty path as missing before asking the file system.
            return !string.IsNullOrEmpty(path) && File.Exists(path);
        }

        /// <summary>
        /// Escribe la copia guardada del documento incrustado en la carpeta (si está vacía, una
        /// temporal del documento) con el nombre del archivo; devuelve su ruta, o "" si no hay copia
        /// </summary>
        private string GetDocumentoIncrustado(string fichero, int idDocumento, string carpeta)
        {
            // Ids of 0 or less belong to unsaved rows, which have no stored copy.
            if (idDocumento <= 0)
                return "";
            byte[] datos = new dbGest.Documentos(cnn, idDocumento).DATOS;
            if (datos == null)
                return "";
            if (string.IsNullOrEmpty(carpeta))
                carpeta = Path.Combine(Path.GetTempPath(), "GestDoc", idDocumento.ToString());
            // CreateDirectory does nothing if the folder already exists, so repeated calls reuse
            // it.
            Directory.CreateDirectory(carpeta);
            // Only the file name of fichero is kept; its folder is ignored.
            string ruta = Path.Combine(carpeta, Path.GetFileName(fichero));
            // Si la copia anterior está abierta (la imagen de la vista previa) se usa esa
            try { File.WriteAllBytes(ruta, datos); }
            catch (IOException) when (File.Exists(ruta)) { }
            // The path is returned even when the write was skipped because the earlier copy was in
            // use, in which case it points at that earlier copy.
            return ruta;
        }

        private void Alertas_CheckedChanged(object sender, EventArgs e)
        {
            // Skips changes made while ApliCambios is false, such as the Documentos command
            // clearing the boxes, and changes with no group selected.
            if (!ApliCambios || Tree.ActiveNode == null) return;
            LoadDocumentos(GridDoc, -1);
        }

        #endregion

        #region Aspecto

        /// <summary>Las notas de la ficha ocupan todo su ancho</summary>
        private void GridRow_SizeChanged(object sender, EventArgs e)
        {
            // The width is the grid's width minus width_menos, never under 50: with a 300-pixel
            // grid and width_menos of 280 the column gets 50, not 20.
            if (Util.ExisteCol(GridRow, 0, "Notas"))
                GridRow.DisplayLayout.Bands[0].Columns["Notas"].Width = Math.Max(GridRow.Width - width_menos, 50);
        }

        private void splitContainer2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Moving the splitter resizes GridRow, so the Notas width is recomputed the same way.
            GridRow_SizeChanged(GridRow, EventArgs.Empty);
        }

        /// <summary>La pestaña Informe muestra los documentos de la rejilla, con sus filtros, como tabla</summary>
        private void TabControl_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            // Other tabs do nothing; the report is rebuilt each time Informe is selected, so it
            // reflects the grid's current filters and columns.
            if (e.Tab == null || e.Tab.Key != "Informe") return;
            try
            {
                StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body style=\"font-family:Arial;font-size:10pt\"><h3>");
                // The title and every header and cell go through HtmlEncode, so a < or & in a
                // description shows as text instead of markup.
                html.Append(HttpUtility.HtmlEncode(Text + (Tree.ActiveNode == null ? "" : " - " + Tree.ActiveNode.Text.Trim()))).Append("</h3>");
                if (GridDoc.DisplayLayout.Bands.Count > 0)
                {
                    List<UltraGridColumn> Columnas = new List<UltraGridColumn>();
                    // Hidden columns are left out; the rest follow the order of the band's Columns
                    // collection.
                    foreach (UltraGridColumn c in GridDoc.DisplayLayout.Bands[0].Columns)
                        if (!c.Hidden) Columnas.Add(c);
                    html.Append("<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\"><tr>");
                    foreach (UltraGridColumn c in Columnas) html.Append("<th>").Append(HttpUtility.HtmlEncode(c.Header.Caption)).Append("</th>");
                    html.Append("</tr>");
                    // Only rows passing the grid's filters are listed and group-by header rows are
                    // skipped, so the table works while the grid is grouped.
                    foreach (UltraGridRow Row in GridDoc.Rows.GetFilteredInNonGroupByRows())
                    {
                        html.Append("<tr>");
                        // Cell Text is what the grid displays, formatting and value lists
                        // included.
                        foreach (UltraGridColumn c in Columnas) html.Append("<td>").Append(HttpUtility.HtmlEncode(Row.Cells[c.Key].Text)).Append("</td>");
                        html.Append("</tr>");
                    }
                    html.Append("</table>");
                }
                // Assigning DocumentText replaces whatever the browser control showed before.
                Informe.DocumentText = html.Append("</body></html>").ToString();
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
            }
        }

        #endregion

        #region Arrastrar y soltar

        /// <summary>
        /// Both tree drag events are forwarded to the UltraTree1_ handlers.
        /// </summary>
        private void UltraTree_QueryContinueDrag(object sender, QueryContinueDragEventArgs e) => UltraTree1_QueryContinueDrag(sender, e);

        private void UltraTree_SelectionDragStart(object sender, EventArgs e) => UltraTree1_SelectionDragStart(sender, e);

        /// <summary>Archivos soltados en la rejilla: documentos nuevos del grupo activo</summary>
        private void Grid_DragOver(object sender, DragEventArgs e)
        {
            // Only files can be dropped on the grid; anything else, rows dragged from it included,
            // shows the no-drop effect.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void Grid_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Data that is not a string array of at least one path is ignored.
                if (e.Data.GetData(DataFormats.FileDrop) is string[] ficheros && ficheros.Length > 0)
                    AgregarDocumentos(GrupoActivo(), ficheros);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
            }
        }

        private void ultraTree_DragEnter(object sender, DragEventArgs e)
        {
            // Entering the tree runs the same checks as moving over it, so the effect is right
            // from the first moment.
            UltraTree_DragOver(sender, e);
        }

        /// <summary>Sobre un nodo se pueden soltar documentos de la rejilla, otro grupo o archivos</summary>
        private void UltraTree_DragOver(object sender, DragEventArgs e)
        {
            // The data is stored first so the QueryStateAllowedForNode handler, which reads
            // DatosArrastre, judges this drag if the draw filter asks while the highlight is set.
            DatosArrastre = e.Data;
            // Drag coordinates are in screen pixels and must be converted before asking which node
            // lies under them.
            Point punto = Tree.PointToClient(new Point(e.X, e.Y));
            UltraTree_DropHightLight_DrawFilter.SetDropHighlightNode(Tree.GetNodeFromPoint(punto), punto);
            // No highlighted node means no node accepted the drop; files are copied into a group,
            // while rows and groups are moved.
            if (UltraTree_DropHightLight_DrawFilter.DropHightLightNode == null) e.Effect = DragDropEffects.None;
            else e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.Move;
        }

        private void UltraTree_DragLeave(object sender, EventArgs e)
        {
            // Clearing DatosArrastre makes QueryStateAllowedForNode allow every node again until
            // the next drag enters.
            UltraTree_DropHightLight_DrawFilter.ClearDropHighlight();
            DatosArrastre = null;
        }

        private void UltraTree_DragDrop(object sender, DragEventArgs e)
        {
            UltraTreeNode Destino = UltraTree_DropHightLight_DrawFilter.DropHightLightNode;
            UltraTree_DropHightLight_DrawFilter.ClearDropHighlight();
            DatosArrastre = null;
            // A drop where no node accepted it does nothing.
            if (Destino == null) return;
            try
            {
                int idGrupo = Util.ToInt32(Destino.Tag.ToString());
                // Rows dragged from the grid move their documents to the target group; every id is
                // collected before any document is saved.
                if (e.Data.GetData(typeof(SelectedRowsCollection)) is SelectedRowsCollection Filas)
                {
                    List<int> ids = new List<int>();
                    foreach (UltraGridRow Row in Filas) ids.Add(Util.GetValueCelda(Row, "idDocumento", 0));
                    foreach (int id in ids)
                    {
                        // Rows never saved have id 0 and are skipped.
                        if (id <= 0) continue;
                        dbGest.Documentos Doc = new dbGest.Documentos(cnn, id);
                        Doc.idGrupo = idGrupo;
                        Doc.Guardar();
                    }
                    // After the moves the grid is reloaded for the active node and the alert marks
                    // of the whole tree are redrawn.
                    LoadDocumentos(GridDoc, -1);
                    MostrarAlertasArbol(Tree.Nodes);
                }
                else if (e.Data.GetData(typeof(UltraTreeNode)) is UltraTreeNode Origen)
                {
                    // Origen.Parent exists because QueryStateAllowedForNode refuses drops of
                    // root-level nodes; its id is read before the node moves.
                    int padre = Util.ToInt32(Origen.Parent.Tag.ToString());
                    dbGest.GrpDoc grp = new dbGest.GrpDoc(cnn, Util.ToInt32(Origen.Tag.ToString()));
                    grp.idPadre = idGrupo;
                    // The tree changes only after the new parent is saved; a failed save leaves
                    // both unchanged.
                    if (!grp.Guardar()) return;
                    // Remove then Add moves the node with its subtree under the target, which is
                    // expanded to show it, and the groups are then resorted.
                    Origen.Remove();
                    Destino.Nodes.Add(Origen);
                    Destino.Expanded = true;
                    OrdenaGrupos(Tree.Nodes);
                    // Los grupos de primer nivel son también los de la barra
                    if (padre == 0 || idGrupo == 0) LoaGrupos(true);
                }
                else if (e.Data.GetData(DataFormats.FileDrop) is string[] ficheros && ficheros.Length > 0)
                    AgregarDocumentos(idGrupo, ficheros);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
            }
        }

        private void UltraTree_DropHightLight_DrawFilter_Invalidate(object sender, EventArgs e)
        {
            Tree.Invalidate();
        }

        /// <summary>
        /// Sólo se suelta sobre el nodo (el orden lo dan Subir y Bajar). Un grupo no se suelta en sí
        /// mismo, en su rama ni en su padre, y la raíz no se mueve
        /// </summary>
        private void UltraTree_DropHightLight_DrawFilter_QueryStateAllowedForNode(object sender, QueryStateAllowedForNodeEventArgs e)
        {
            // Only OnNode is offered; before and after positions are never allowed.
            e.StatesAllowed = DropLinePositionEnum.OnNode;
            // Without drag data, any node may be highlighted.
            if (DatosArrastre == null) return;
            if (DatosArrastre.GetData(typeof(UltraTreeNode)) is UltraTreeNode Origen)
            {
                // A root-level group cannot move, and dropping on its current parent would change
                // nothing.
                bool valido = !Origen.IsRootLevelNode && e.Node != Origen.Parent;
                // Walks up from the target: dragging group A onto its grandchild C visits C, then
                // its parent B, then A, and stops as invalid, so no group lands in its own branch.
                for (UltraTreeNode n = e.Node; n != null && valido; n = n.Parent)
                    valido = n != Origen;
                // None removes the highlight, which UltraTree_DragOver turns into the no-drop
                // effect.
                if (!valido) e.StatesAllowed = DropLinePositionEnum.None;
            }
            else if (!DatosArrastre.GetDataPresent(typeof(SelectedRowsCollection)) && !DatosArrastre.GetDataPresent(DataFormats.FileDrop))
                e.StatesAllowed = DropLinePositionEnum.None;
        }

        #endregion
    }
}
