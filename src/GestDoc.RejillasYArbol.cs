/*
 * Configures and reacts to the grids and the group tree of the GestDoc form: GridRow is laid out
 * as one vertical card of fields, while any other grid is treated as the document list, with alert
 * icons and file status images per row. Cell edits, list close-ups and file-button clicks flag the
 * document as modified and, when ApliCambios is set, store it through AlmacenarDocumento. The
 * active row's file is resolved by GetFileNameRow (the embedded copy or a downloaded URL) and
 * previewed by MostrarImagen, as an image or, for PDFs, in the browser control. Choosing an
 * explorer group moves the single Tree control into that group and rebuilds it recursively from
 * the database, starting at the group's own root node.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using static UtilNET.dbGest;
using Infragistics.Win;
using MessageBox = System.Windows.Forms.MessageBox;
using System.ComponentModel;

namespace UtilNET
{
    public partial class GestDoc : Form
    {
        // Parte publica comun con el manejador de formulario padre

        private void Grid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            // Both grids share this handler, and the sender alone decides which of the two layouts
            // is built.
            UltraGrid Grid = (UltraGrid)(sender);
            if (Grid == GridRow)  // Es la tabla de la Row
            {
                UltraGridBand band = e.Layout.Bands[0];

                // Indicar que es una tabla en tarjetas
                band.CardView = true;

                // Together these settings show one compact card per row with no caption, fixed
                // 100-pixel labels, no scrollbars and at most one card column, so the record reads
                // as a vertical form.
                band.CardSettings.ShowCaption = false;
                band.CardSettings.CaptionLines = 1;
                band.CardSettings.AllowSizing = false;
                band.CardSettings.CardScrollbars = CardScrollbars.None;
                band.CardSettings.Style = CardStyle.Compressed;
                band.CardSettings.AllowLabelSizing = false;
                band.CardSettings.LabelWidth = 100;
                band.CardSettings.MaxCardAreaCols = 1;

                // indicar que las columnas del legui se tienen que distribuir verticalmente
                band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;

                // Poner las columnas como deseemos y de la forma que deseemos

                int origin_x = 0;
                int origin_y = 0;
                // Every column is placed at column 0 and two units below the previous one, so the
                // fields stack in band order: the first at OriginY 0, the second at 2, the third
                // at 4.
                foreach (UltraGridColumn col in band.Columns)
                {
                    col.RowLayoutColumnInfo.OriginX = origin_x;
                    col.RowLayoutColumnInfo.OriginY = origin_y;
                    origin_y += 2;
                }
                // Descripcion and Notas get taller label areas (75 and 200) with multi-line text
                // aligned to the top, so long text keeps its first lines visible.
                band.Columns["Descripcion"].RowLayoutColumnInfo.PreferredLabelSize = new Size(100, 75);
                band.Columns["Descripcion"].CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
                band.Columns["Descripcion"].Layout.Appearance.TextVAlign = Infragistics.Win.VAlign.Top;
                band.Columns["Notas"].RowLayoutColumnInfo.PreferredLabelSize = new Size(100, 200);
                band.Columns["Notas"].CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
                band.Columns["Notas"].Layout.Appearance.TextVAlign = Infragistics.Win.VAlign.Top;
                // Notas takes the grid width less width_menos as it is at layout time; nothing in
                // this handler recomputes it when the grid is resized later.
                band.Columns["Notas"].Width = Grid.Width - width_menos;

                CM.InitializeGrid(e, true, Infragistics.Win.UltraWinGrid.SelectType.None, false, false);
                // The settings from here on come after the call above, so they win for any
                // property it also sets.
                e.Layout.Bands[0].Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Single;
                e.Layout.Bands[0].Override.ActiveAppearancesEnabled = DefaultableBoolean.False;
                e.Layout.Override.FilterUIType = FilterUIType.FilterRow;
                e.Layout.Override.ActiveCellAppearance.FontData.Bold = DefaultableBoolean.False;
                // Copying RowAppearance into the hot-track, active and selected appearances makes
                // those states look exactly like a normal row, so the card never shows a
                // highlight.
                e.Layout.Override.HotTrackRowAppearance = e.Layout.Override.RowAppearance;
                e.Layout.Override.ActiveRowAppearance = e.Layout.Override.RowAppearance;
                e.Layout.Override.SelectedRowAppearance = e.Layout.Override.RowAppearance;

                // Hacer visible el selector: Imagen en la cabecera de fila, y cada vez que cambia el contenido de la fila => el icono de lapiz azul.
                e.Layout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
                e.Layout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
                // Colocar los colores del selector y los de seleccion de fila a los colores Office
                e.Layout.Override.RowSelectorAppearance.BackColor = Color.FromArgb((int)(117), (int)(117), (int)(117));
                e.Layout.Override.RowSelectorAppearance.ForeColor = Color.White;
                e.Layout.Override.RowSelectorAppearance.BorderColor = Color.FromArgb((int)(83), (int)(83), (int)(83));
                e.Layout.Override.RowSelectorAppearance.BackColor2 = Color.FromArgb((int)(79), (int)(79), (int)(79));
                e.Layout.Override.RowSelectorAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                e.Layout.Override.HotTrackRowSelectorAppearance.BackColor = Color.FromArgb((int)(79), (int)(79), (int)(79));
                e.Layout.Override.HotTrackRowSelectorAppearance.ForeColor = Color.White;
                e.Layout.Override.HotTrackRowSelectorAppearance.BorderColor = Color.FromArgb((int)(83), (int)(83), (int)(83));
                e.Layout.Override.HotTrackRowSelectorAppearance.BackColor2 = Color.FromArgb((int)(117), (int)(117), (int)(117));
                e.Layout.Override.HotTrackRowSelectorAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                // Cabeceras colores Office
                e.Layout.Override.HeaderAppearance.BackColor = Color.FromArgb((int)(117), (int)(117), (int)(117));
                e.Layout.Override.HeaderAppearance.ForeColor = Color.White;
                e.Layout.Override.HeaderAppearance.BorderColor = Color.FromArgb((int)(83), (int)(83), (int)(83));
                e.Layout.Override.HeaderAppearance.BackColor2 = Color.FromArgb((int)(79), (int)(79), (int)(79));
                e.Layout.Override.HeaderAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                e.Layout.Override.HotTrackHeaderAppearance.BackColor = Color.FromArgb((int)(79), (int)(79), (int)(79));
                e.Layout.Override.HotTrackHeaderAppearance.ForeColor = Color.White;
                e.Layout.Override.HotTrackHeaderAppearance.BorderColor = Color.FromArgb((int)(83), (int)(83), (int)(83));
                e.Layout.Override.HotTrackHeaderAppearance.BackColor2 = Color.FromArgb((int)(117), (int)(117), (int)(117));
                e.Layout.Override.HotTrackHeaderAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            }
            else  // No es la tabla de la Row
            {
                // The document list allows single row selection, and grouped rows are captioned as
                // caption, colon, value.
                CM.InitializeGrid(e, true, Infragistics.Win.UltraWinGrid.SelectType.Single, true, false);
                e.Layout.Override.ActiveCellAppearance.FontData.Bold = DefaultableBoolean.False;

                e.Layout.Override.GroupByRowDescriptionMask = "[caption] : [value]";
                // AllowDrop is set on GridDoc directly rather than on the sender.
                GridDoc.AllowDrop = true;  // Para poder arrastrar documentos a las filas de la tabla.

                e.Layout.Override.HotTrackRowAppearance = e.Layout.Override.RowAppearance;
                // Active and selected rows share one blue gradient (59,183,235 down to 38,134,174)
                // with white text, while hot tracking keeps the normal row look.
                e.Layout.Override.ActiveRowAppearance.BackColor = Color.FromArgb((int)(59), (int)(183), (int)(235));
                e.Layout.Override.ActiveRowAppearance.ForeColor = Color.White;
                e.Layout.Override.ActiveRowAppearance.BorderColor = Color.FromArgb((int)(39), (int)(136), (int)(177));
                e.Layout.Override.ActiveRowAppearance.BackColor2 = Color.FromArgb((int)(38), (int)(134), (int)(174));
                e.Layout.Override.ActiveRowAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                e.Layout.Override.SelectedRowAppearance.BackColor = Color.FromArgb((int)(59), (int)(183), (int)(235));
                e.Layout.Override.SelectedRowAppearance.ForeColor = Color.White;
                e.Layout.Override.SelectedRowAppearance.BorderColor = Color.FromArgb((int)(39), (int)(136), (int)(177));
                e.Layout.Override.SelectedRowAppearance.BackColor2 = Color.FromArgb((int)(38), (int)(134), (int)(174));
                e.Layout.Override.SelectedRowAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;

                // Hacer visible el selector: Imagen en la cabecera de fila, y cada vez que cambia el contenido de la fila => el icono de lapiz azul.
                e.Layout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
                e.Layout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
                // Colocar los colores del selector y los de seleccion de fila a los colores Office
                e.Layout.Override.RowSelectorAppearance.BackColor = Color.FromArgb((int)(117), (int)(117), (int)(117));
                e.Layout.Override.RowSelectorAppearance.ForeColor = Color.White;
                e.Layout.Override.RowSelectorAppearance.BorderColor = Color.FromArgb((int)(83), (int)(83), (int)(83));
                e.Layout.Override.RowSelectorAppearance.BackColor2 = Color.FromArgb((int)(79), (int)(79), (int)(79));
                e.Layout.Override.RowSelectorAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                e.Layout.Override.HotTrackRowSelectorAppearance.BackColor = Color.FromArgb((int)(79), (int)(79), (int)(79));
                e.Layout.Override.HotTrackRowSelectorAppearance.ForeColor = Color.White;
                e.Layout.Override.HotTrackRowSelectorAppearance.BorderColor = Color.FromArgb((int)(83), (int)(83), (int)(83));
                e.Layout.Override.HotTrackRowSelectorAppearance.BackColor2 = Color.FromArgb((int)(117), (int)(117), (int)(117));
                e.Layout.Override.HotTrackRowSelectorAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                // Cabeceras colores Office
                e.Layout.Override.HeaderAppearance.BackColor = Color.FromArgb((int)(117), (int)(117), (int)(117));
                e.Layout.Override.HeaderAppearance.ForeColor = Color.White;
                e.Layout.Override.HeaderAppearance.BorderColor = Color.FromArgb((int)(83), (int)(83), (int)(83));
                e.Layout.Override.HeaderAppearance.BackColor2 = Color.FromArgb((int)(79), (int)(79), (int)(79));
                e.Layout.Override.HeaderAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                e.Layout.Override.HotTrackHeaderAppearance.BackColor = Color.FromArgb((int)(79), (int)(79), (int)(79));
                e.Layout.Override.HotTrackHeaderAppearance.ForeColor = Color.White;
                e.Layout.Override.HotTrackHeaderAppearance.BorderColor = Color.FromArgb((int)(83), (int)(83), (int)(83));
                e.Layout.Override.HotTrackHeaderAppearance.BackColor2 = Color.FromArgb((int)(117), (int)(117), (int)(117));
                e.Layout.Override.HotTrackHeaderAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                // Aspecto del selector de fila
                e.Layout.RowSelectorImages.DataChangedImage = null;
                e.Layout.RowSelectorImages.ActiveAndDataChangedImage = null;
                e.Layout.Override.RowSelectorWidth = 40;
                // La siguiente propiedad es fantastica para visualizar campos memo.
                (e.Layout.Override as UltraGridOverride).RowSizing = RowSizing.AutoFree;
                e.Layout.Override.RowSpacingAfter = 1;
                (e.Layout.Override as UltraGridOverride).RowSizingAutoMaxLines = 3;
                e.Layout.Override.CellMultiLine = DefaultableBoolean.True;
                // The active cell uses the plain window and text colours instead of a highlight.
                e.Layout.Override.ActiveCellAppearance.BackColor = System.Drawing.SystemColors.Window;
                e.Layout.Override.ActiveCellAppearance.ForeColor = System.Drawing.SystemColors.ControlText;
                // Fixed headers are on with their indicator hidden, and AutoFitStyle.None keeps
                // columns at their own widths instead of fitting them to the grid.
                e.Layout.UseFixedHeaders = true;
                e.Layout.Override.FixedHeaderIndicator = Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.None;
                e.Layout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.None;
            }
        }

        /// <summary>
        /// Runs once a cell's new value is committed; nothing is stored while ApliCambios is false,
        /// and errors are shown instead of reaching the grid.
        /// </summary>
        private void Grid_AfterCellUpdate(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            try
            {
                if (!ApliCambios) return;
                UltraGrid Grid = (UltraGrid)(sender);
                AlmacenarDocumento(Grid);
            }
            catch (Exception er) { Util.MessageError(er, true); }
        }

        /// <summary>
        /// Runs while a cell is being changed, before the value is committed; it flags ModifDoc for
        /// any column but only the Incrustado checkbox is handled and stored here.
        /// </summary>
        private void Grid_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            if (!ApliCambios) return;
            ModifDoc = true;
            UltraGrid Grid = (UltraGrid)(sender);
            if (e.Cell.Column.Style == Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox || e.Cell.Column.Style == Infragistics.Win.UltraWinGrid.ColumnStyle.TriStateCheckBox)
            {
                if (e.Cell.Column.Key == "Incrustado")
                {
                    bool incr = Util.GetValueCelda(Grid.Rows[e.Cell.Row.Index], "Incrustado", false);
                    string fich = Util.GetValueCelda(Grid.Rows[e.Cell.Row.Index], "Documento", "");
                    // Checking Incrustado is undone by resetting the cell when the path is empty,
                    // not on disk or a URL, and also when the file is over 2 * 1024 * 1024 =
                    // 2,097,152 bytes, then with a message; unchecking goes straight to storing.
                    if (incr)
                    {
                        if (string.IsNullOrEmpty(fich) || !FileExists(fich) || Util.IsURLValida(fich))
                        {
                            Util.SetValueCelda(Grid.Rows[e.Cell.Row.Index], "Incrustado", false);
                            return;
                        }
                        if (Util.GetSizeFile(fich) > 2 * 1024 * 1024)
                        {
                            Util.SetValueCelda(Grid.Rows[e.Cell.Row.Index], "Incrustado", false);
                            MessageBox.Show(Util.LS("", 9539));  // El archivo supera los 2Mb
                            return;
                        }
                    }
                    // The embed state is stored during the change itself, before the edit ends.
                    AlmacenarDocumento(Grid);
                }
            }
        }

        // Ventana documentos

        private void GridDoc_AfterCellListCloseUp(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            try
            {
                if (!ApliCambios) return;
                UltraGrid Grid = (UltraGrid)(sender);
                // The dropdown writes the group name, so its idGrupo is looked up by that name in
                // the ArbolDoc list and written to the row's idGrupo cell before storing, keeping
                // name and id in step.
                if (e.Cell.Column.Key == "Grupo")
                {
                    int index_new = Util.GetIdListaByName(cnn, "ArbolDoc", "idGrupo", Util.GetValueCelda(e.Cell.Row, "Grupo", ""));
                    Util.SetValueCelda(e.Cell.Row, "idGrupo", index_new);
                }
                AlmacenarDocumento(Grid);
            }
            catch (Exception er) { Util.MessageError(er, true); }
        }

        private void Grid_BeforeExitEditMode(object sender, Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventArgs e)
        {
        }

        private void Grid_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
        {
            UltraGrid Grid = (UltraGrid)(sender);
            // Embedded rows ignore the cell button, so their file can't be replaced; otherwise a
            // file is picked for the cell with a filter for all files, the document is flagged as
            // modified and the preview refreshed.
            UltraGridRow ActiveRow = Grid.Rows[e.Cell.Row.Index];
            bool incr = Util.GetValueCelda(ActiveRow, "Incrustado", false);
            if (incr) return;
            string filters = Util.LS("Documentos|*.*");
            Util.SelectFileGrid(e, openFileDialog1, filters);
            ModifDoc = true;
            MostrarImagen();
        }

        private void MostrarImagen()
        {
            // The preview is cleared first, so any early return below leaves it empty.
            pictureDoc.Picture = null;
            string filename = "";
            try
            {
                UltraGridRow ActiveRow = GridDoc.ActiveRow;
                if (ActiveRow == null || ActiveRow.IsFilterRow) return;
                filename = GetFileNameRow(ActiveRow);
                if (string.IsNullOrEmpty(filename)) return;
                // Both viewers are hidden before the file is checked, so a path that is not on
                // disk ends with nothing shown.
                pictureDoc.Visible = false;
                ctlInfoBrowser.Visible = false;
                if (FileExists(filename))
                {
                    string extension = System.IO.Path.GetExtension(filename);
                    // CAD and IFC files are not loaded directly: the parent window is sent
                    // WA_PAINTFILE with the picture box handle and the path, and a temp file named
                    // after the original is expected, .jpg for .ifc and .mpifc, .wmf otherwise;
                    // plano.dwg becomes plano.wmf in the temp folder.
                    if (extension.ToLower() == ".dxf" || extension.ToLower() == ".dbu" || extension.ToLower() == ".dwg" || extension.ToLower() == ".ifc" || extension.ToLower() == ".mpifc")
                    {
                        string name = System.IO.Path.GetFileName(filename);
                        string filenametemp = System.IO.Path.GetTempPath() + name;
                        if (extension.ToLower() == ".ifc" || extension.ToLower() == ".mpifc") filenametemp = System.IO.Path.ChangeExtension(filenametemp, ".jpg");
                        else filenametemp = System.IO.Path.ChangeExtension(filenametemp, ".wmf");
                        if (FileExists(filenametemp)) System.IO.File.Delete(filenametemp); // Si existe lo borramos para recalcular porque el anterior puede estar incorrecto
                        if (!FileExists(filenametemp))
                        {
                            Util.SendMessage(hWndParent, 273, Util.MakeLong(WA_PAINTFILE, (short)(int)pictureDoc.PictureBox.Handle), filename);
                        }
                        // The temp file existing after the message is the only sign the conversion
                        // worked; without it the preview stays empty.
                        if (!FileExists(filenametemp)) return;
                        filename = filenametemp;
                    }
                    // PDFs open in ctlInfoBrowser; anything else, including the converted temp
                    // file, is loaded with Image.FromFile, and a file it can't read ends in the
                    // catch below.
                    if (extension.ToLower() == ".pdf")
                    {
                        pictureDoc.Visible = false;
                        ctlInfoBrowser.Visible = true;
                        ctlInfoBrowser.Navigate(filename);
                    }
                    else
                    {
                        pictureDoc.Visible = true;
                        pictureDoc.Picture = Image.FromFile(filename);
                        ActiveControl = pictureDoc.PictureBox;
                    }
                }
            }
            catch (Exception er) { Util.MessageError(er, false); }
        }

        /// <summary>
        /// Runs for each row the grid initializes; any error is swallowed so one bad row doesn't
        /// stop the rest.
        /// </summary>
        private void Grid_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            try
            {
                UltraGrid Grid = (UltraGrid)(sender);
                InitializeRowDoc(Grid, e.Row);
            }
            catch { }
        }

        private void InitializeRowDoc(UltraGrid Grid, UltraGridRow Row)
        {
            try
            {
                // Filter rows are skipped; the Documento cell is editable only when the row is not
                // embedded.
                if (Row.IsFilterRow) return;
                bool bDoc = Grid != GridRow;
                bool inserted = Util.GetValueCelda(Row, "Incrustado", false);
                Util.EnableCellGrid(Row, "Documento", !inserted);
                Row.Cells["Documento"].Appearance.ImageHAlign = Infragistics.Win.HAlign.Left;
                // GetFileNameRow downloads URL documents, so initializing such a row fetches the
                // file into the temp folder.
                string filename = GetFileNameRow(Row);
                // Image 8 marks a linked path that is set but not on disk, image 9 an embedded
                // document, and no image is used otherwise.
                if (!string.IsNullOrEmpty(filename) && !inserted && !FileExists(filename))
                    Row.Cells["Documento"].Appearance.Image = imageList1.Images[8];
                else
                    Row.Cells["Documento"].Appearance.Image = inserted ? imageList1.Images[9] : null;
                // Only rows of the document list build a Documentos record from cnn and
                // idDocumento, and set the selector to the alert bitmap when Alerta is on or clear
                // it when it is off.
                if (bDoc)
                {
                    int id = Util.GetValueCelda(Row, "idDocumento", 0);
                    Documentos rlocal = new Documentos(cnn, id);
                    if (rlocal == null) return;
                    Row.RowSelectorAppearance.Image = rlocal.Alerta ? GetBitmapAlerta(rlocal.FechaAlerta, rlocal.Leido, rlocal.Recordar) : null;  // Alerta y icono del documento
                }
            }
            catch { }
        }

        /// <summary>
        /// Stacks two images with Util.CombineBitmaps: image 11 or 10 by recordar, then one chosen
        /// by date and read flag; with fechaAlerta yesterday and Leida false the second is 12, with
        /// fechaAlerta tomorrow it is 14 whatever Leida is. Returns null if anything fails.
        /// </summary>
        private Bitmap GetBitmapAlerta(DateTime fechaAlerta, bool Leida, bool recordar)
        {
            Bitmap bmp = null;
            try
            {
                Bitmap[] vec = new Bitmap[2];
                vec[0] = recordar ? (Bitmap)imageList1.Images[11] : (Bitmap)imageList1.Images[10];  // documento no leido y documento leido
                if (DateTime.Now > fechaAlerta && !Leida) vec[1] = (Bitmap)imageList1.Images[12]; // hay alerta
                else if (DateTime.Now > fechaAlerta & Leida) vec[1] = (Bitmap)imageList1.Images[13];  // hay alerta y esta leida
                else vec[1] = (Bitmap)imageList1.Images[14];  // no hay alerta
                bmp = Util.CombineBitmaps(vec);
            }
            catch { }
            return bmp;
        }

        private void Grid_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                UltraGrid Grid = (UltraGrid)sender;
            }
            catch { }
        }

        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                UltraGrid Grid = (UltraGrid)sender;
            }
            catch (Exception er) { Util.MessageError(er, true); }
        }

        private void Grid_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                UltraGrid Grid = (UltraGrid)sender;
                UltraGridCell Cell = Grid == null ? null : Grid.ActiveCell;

                // Enter in any active cell except Notas is consumed and puts the cell into edit
                // mode; in Notas it is left to the grid.
                if (e.KeyChar == (char)13 && Cell != null && Cell.Column.Key != "Notas")
                {
                    e.Handled = true;
                    Grid.PerformAction(UltraGridAction.EnterEditMode, false, false);
                }

            }
            catch (Exception er) { Util.MessageError(er, true); }
        }

        /// <summary>
        /// Returns the path to open: the Documento text, replaced by GetDocumentoIncrustado's
        /// result for embedded rows; a URL with no file of that name is downloaded to the temp
        /// folder under its file name, and the URL is kept if the download fails. Null rows, filter
        /// rows and empty paths give an empty string, and each call downloads again.
        /// </summary>
        private string GetFileNameRow(UltraGridRow ActiveRow)
        {
            string filename = "";
            try
            {
                if (ActiveRow == null || ActiveRow.IsFilterRow) return filename;
                filename = Util.GetValueCelda(ActiveRow, "Documento", "");
                if (string.IsNullOrEmpty(filename)) return filename;
                bool inserted = Util.GetValueCelda(ActiveRow, "Incrustado", false);
                int id = Util.GetValueCelda(ActiveRow, "idDocumento", 0);
                if (inserted) filename = GetDocumentoIncrustado(filename, id, "");
                if (!FileExists(filename) && Util.IsURLValida(filename))
                {
                    { // Caso de ser una URL la baja localmente
                        string name = System.IO.Path.GetFileName(filename);
                        string filenametemp = System.IO.Path.GetTempPath() + name;
                        if (Util.DescargarArchivo(filename, filenametemp)) filename = filenametemp;
                    }
                }
            }
            catch (Exception er) { Util.MessageError(er, true); }
            return filename;
        }

        private void ShowCustomColumnChooserDialog(Infragistics.Win.UltraWinGrid.UltraGridBase Grid)
        {
            // One chooser is kept per form: it is created, owned by this form and bound to the
            // grid only when none exists or the last was disposed, so later calls show the
            // existing dialog still bound to its first grid.
            if (customColumnChooserDialog == null || customColumnChooserDialog.IsDisposed)
            {
                customColumnChooserDialog = new CustomColumnChooser();
                customColumnChooserDialog.Owner = this;
                customColumnChooserDialog.Grid = Grid;
            }
            customColumnChooserDialog.Show();
        }

        private void RellenaArbol()
        {
            try
            {
                // There is one Tree control: adding it to the selected group's container after
                // clearing that container moves it there, so only the active group shows a tree.
                var arbol = Tree;
                var group = Explorer.Groups[GrupoSel];
                arbol.Dock = DockStyle.Fill;
                group.Container.Controls.Clear();
                group.Container.Controls.Add(arbol);
                arbol.Nodes.Clear();
                CargaGrupoDoc(imageList1, arbol, group, 0);
                // Alerts are marked on the tree only after it is fully loaded.
                MostrarAlertasArbol(arbol.Nodes);
            }
            catch (Exception er) { Util.MessageError(er, true); }
        }

        private void Explorer_ActiveGroupChanged(object sender, Infragistics.Win.UltraWinExplorerBar.GroupEventArgs e)
        {
            try
            {
                // GrupoSel must be set before RellenaArbol, which reads it; the group is then
                // selected to match.
                GrupoSel = (int)e.Group.Index;
                RellenaArbol();
                Explorer.SelectedGroup = Explorer.Groups[GrupoSel];
            }
            catch (Exception er) { Util.MessageError(er, true); }
        }

        private void Explorer_ActiveGroupChanging(object sender, Infragistics.Win.UltraWinExplorerBar.CancelableGroupEventArgs e)
        {
        }

        private void CargaGrupoDoc(ImageList imageList1, UltraTree Arbol, UltraExplorerBarGroup group, int index_ima)
        {
            try
            {
                // Clearing first means a reload never leaves nodes from the previous group.
                Arbol.Nodes.Clear();
            }
            catch { }
            // Cargar el nodo padre
            try
            {
                UltraTreeNode Nodenew = new UltraTreeNode();
                Nodenew.Tag = Util.ToInt32(group.Key);
                Nodenew.Text = group.Text;
                // The key joins text and tag, which keeps keys distinct when names repeat: a group
                // named Obras with key 3 gives Obras[**3**].
                Nodenew.Key = Nodenew.Text + "[**" + Nodenew.Tag + "**]";
                // The root uses image 6 when the group key is 0 and image 4 otherwise, and is bold
                // and expanded.
                if (Util.ToInt32(group.Key) == 0) index_ima = 6;
                else index_ima = 4;
                if (imageList1.Images[index_ima] != null) Nodenew.LeftImages.Add(imageList1.Images[index_ima]);
                Nodenew.Expanded = true;
                Nodenew.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                Arbol.Nodes.Add(Nodenew);
                RellenarRamaArbol(Util.ToInt32(group.Key), Nodenew, imageList1, index_ima);
                Util.nodesel = null;
                // The node tagged 0 becomes active when it exists; otherwise the new root is
                // active and selected.
                var node = Util.FindNodePorTag(Arbol.Nodes, 0);
                if (node != null)
                {
                    Arbol.ActiveNode = node;
                    Arbol.ActiveNode.Selected = true;
                }
                else
                {
                    Arbol.ActiveNode = Nodenew;
                    Arbol.ActiveNode.Selected = true;
                }
            }
            catch { }
        }

        private void RellenarRamaArbol(int Parent, UltraTreeNode NodeParent, ImageList imageList1, int index_ima)
        {
            try
            {
                // Depth first: each subgroup of Parent read through ListaGrpDocs gets a node under
                // NodeParent, and its own subgroups are loaded before the next sibling. The group
                // data must have no cycles, since nothing here tracks groups already visited.
                ListaGrpDocs Listagrp = new ListaGrpDocs(cnn, Parent);
                foreach (GrpDocEnListado grp in Listagrp)  // Pintar la lista de grupos de documentos   
                {
                    UltraTreeNode Nodenew = new UltraTreeNode();
                    if (CreateNuevoGrupo(NodeParent, Nodenew, grp, imageList1, index_ima))
                    {
                        RellenarRamaArbol(grp.idGrupo, Nodenew, imageList1, index_ima);
                    }
                }
            }
            catch (Exception er) { Util.MessageError(er, true); }
        }

        private bool CreateNuevoGrupo(UltraTreeNode NodeParent, UltraTreeNode Nodenew, GrpDocEnListado grp, ImageList imageList1, int index_ima)
        {
            // Returns false only for a null parent or group, which skips that branch; when filling
            // the node fails the error is shown but true is still returned, so its subgroups still
            // load.
            if (NodeParent == null || grp == null) return false;
            try
            {
                Nodenew.Tag = grp.idGrupo;
                Nodenew.Text = grp.Nombre.ToString();
                // Same text plus [**id**] key pattern as the root, and every subgroup node uses
                // image 4.
                Nodenew.Key = Nodenew.Text + "[**" + Nodenew.Tag + "**]";
                if (Util.ToInt32(grp.idPadre) == 0) index_ima = 4;
                else index_ima = 4;
                if (imageList1.Images[index_ima] != null) Nodenew.LeftImages.Add(imageList1.Images[index_ima]);
                NodeParent.Nodes.Add(Nodenew);
                // The parent is expanded each time a child is added, so every loaded branch opens
                // fully.
                NodeParent.Expanded = true;
            }
            catch (Exception er) { Util.MessageError(er, true); }
            return true;
        }
    }
}
