/*
 * Adds content to a Word document held in `wordDocument`: pictures, tables, page breaks and whole
 * external files embedded as alternative-format chunks. `AddImage` stores the picture bytes in the
 * header, footer or main part and passes the relationship id to `AddImageToPart`, which builds the
 * inline drawing and places it. The table methods are thin wrappers around the shared `tabla1`
 * builder, and the table reaches the body only when `Tabla_EndBodyAdd` runs. `AddImageToPart` also
 * reads `tabla1`, so a picture added while a table row is open lands in that row. The chunk
 * methods either follow the current `parrafo1` paragraph or go at the end of the body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using A = DocumentFormat.OpenXml.Drawing;

namespace UtilNET
{
    public partial class Docx
    {
        #region Funciones de carga de imagenes en el documento ***************************************

        /// <summary>
        /// Embeds a picture file and returns true, or reports the exception through `MessageError`
        /// and returns false. If both `headerPart` and `footerPart` are given, the header wins for
        /// the image part, the relationship id and the placement. The sizes are in millimetres, and
        /// a size of zero or less means the default.
        /// </summary>
        public bool AddImage(  string fileName, float ancho_mm = 0, float alto_mm = 0
                             , HeaderPart headerPart = null, FooterPart footerPart = null
                             , int Alignment = 0
                             )
        {
            try
            {
                MainDocumentPart mainPart = wordDocument.MainDocumentPart;

                ImagePartType type;
                // The extension check works on a lower-cased copy, so "Photo.JPG" becomes
                // "photo.jpg" and maps to Jpeg. An unrecognised extension falls back to Bmp rather
                // than failing.
                string sF = fileName.ToLower();
                if (sF.EndsWith(".jpeg") || sF.EndsWith(".jpg")) { type = ImagePartType.Jpeg; }
                else if (sF.EndsWith(".bmp")) { type = ImagePartType.Bmp; }
                else if (sF.EndsWith(".gif")) { type = ImagePartType.Gif; }
                else if (sF.EndsWith(".png")) { type = ImagePartType.Png; }
                else if (sF.EndsWith(".tif") || sF.EndsWith(".tiff")) { type = ImagePartType.Tiff; }
                else if (sF.EndsWith(".ico")) { type = ImagePartType.Icon; }
                else if (sF.EndsWith(".pcx")) { type = ImagePartType.Pcx; }
                else if (sF.EndsWith(".emf")) { type = ImagePartType.Emf; }
                else if (sF.EndsWith(".wmf")) { type = ImagePartType.Wmf; }
                else { type = ImagePartType.Bmp; }

                // The image part must be created on the same part that will hold the drawing,
                // because the drawing's `Embed` id is only resolved against that part's
                // relationships.
                ImagePart imagePart = null;
                if (headerPart != null) { imagePart = headerPart.AddImagePart(type); }
                else if (footerPart != null) { imagePart = footerPart.AddImagePart(type); }
                else { imagePart = mainPart.AddImagePart(type); }

                // Opening with `FileMode.Open` throws if the file is missing, and the outer catch
                // then returns false.
                using (FileStream stream = new FileStream(fileName, FileMode.Open))
                {
                    try
                    {
                        imagePart.FeedData(stream);
                    }
                    catch (Exception ex)
                    {
                        MessageError(ex.Message, false);
                    }
                }

                // The relationship id comes from the same part chosen above, so header, footer and
                // body images each get an id that is valid in their own part.
                string relationshipId = "";
                if (headerPart != null) { relationshipId = headerPart.GetIdOfPart(imagePart); }
                else if (footerPart != null) { relationshipId = footerPart.GetIdOfPart(imagePart); }
                else { relationshipId = mainPart.GetIdOfPart(imagePart); }

                AddImageToPart(relationshipId, ancho_mm, alto_mm, headerPart, footerPart, Alignment);
                return true;
            }
            catch (Exception ex)
            {
                MessageError(ex.Message, true); return false;
            }
        }

        #endregion  Funciones de carga de imagenes ***************************************************

        #region Funciones para trabajar con las Tablas de Formato *******************************************

        /// <summary>
        ///  Comenzar a grabar Tabla en el Body
        /// </summary>
        public bool AddBodyTabla(string estiloId = "", int borde = 15
                           , bool firstRow = false, bool lastRow = false, bool firstCol = false, bool lastCol = false
                           , bool margen = true, bool drawborderinterior = true)
        {
            try
            {
                // Este párrafo es para dejar el espacio después del párrafo anterior y que aparezca la tabla
                AddBodyParagraph("", "ZFillTabla", false);

                // Creo una nueva tabla
                tabla1 = new Tabla();
                return tabla1.Crear(estiloId, borde, firstRow, lastRow, firstCol, lastCol, margen, drawborderinterior);
            }
            catch { return false; }
        }

        /// <summary>
        /// Moves the finished table into the body as its last child, then clears `tabla1`. After
        /// that, every `Tabla_*` call returns false until `AddBodyTabla` starts another table.
        /// </summary>
        public bool Tabla_EndBodyAdd()
        {
            try
            {
                if (tabla1 == null) { return false; }
                Body body = wordDocument.MainDocumentPart.Document.Body;
                Table table1 = tabla1.getTable();
                body.Append(table1);
                table1 = null;
                tabla1 = null;

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Adds a column of the given width in millimetres to the open table. Returns false when no
        /// table is open.
        /// </summary>
        public bool Tabla_AddCol(float ancho_mm)
        {
            try
            {
                if (tabla1 == null) { return false; }
                return tabla1.AddColumna(ancho_mm);
            }
            catch { return false; }
        }

        /// <summary>
        /// Starts a row in the open table through `Fila_Begin`. While that row exists as
        /// `tableRow1`, `AddImageToPart` puts pictures into it instead of the body.
        /// </summary>
        public bool Tabla_BeginFilaAdd(bool IsHeader = false, int Height = 0)
        {
            try
            {
                if (tabla1 == null) { return false; }
                return tabla1.Fila_Begin(IsHeader, Height);
            }
            catch { return false; }
        }

        public bool Tabla_EndFilaAdd()
        {
            try
            {
                if (tabla1 == null) { return false; }
                return tabla1.Fila_End();
            }
            catch { return false; }
        }

        /// <summary>
        /// Starts a cell at column `iCol` with the given spans, alignment, text style, border and
        /// font settings, and forwards them all to `Celda_Begin`.
        /// </summary>
        public bool Tabla_BeginCeldaAdd(int iCol, int colSpan, int rowSpan
                            , int HorAlign, int VerAlign
                            , string texto
                            , string estiloId
                            , int borde = 15
                            , string bColor = "", string fName = ""
                            , int fSize = 0, bool fBold = false, bool fItalic = false, bool fUnderline = false, bool fStrike = false, int fLine = 0, string fColor = ""
                            , bool Crear = true
                            )
        {
            try
            {
                if (tabla1 == null) { return false; }

                Parrafo parrafo2 = null;
                // When `Crear` is false, the current `parrafo1` is handed to the cell so existing
                // content is reused. When `Crear` is true, null is passed and the cell builds its
                // own paragraph from `texto`.
                if (!Crear) { parrafo2 = parrafo1; }

                return tabla1.Celda_Begin(iCol, colSpan, rowSpan, HorAlign, VerAlign
                                        , texto, estiloId, borde, bColor, fName
                                        , fSize, fBold, fItalic, fUnderline, fStrike, fLine, fColor
                                        , Crear, parrafo2);
            }
            catch { return false; }
        }

        public bool Tabla_EndCeldaAdd()
        {
            try
            {
                if (tabla1 == null) { return false; }
                return tabla1.Celda_End();
            }
            catch { return false; }
        }

        #endregion Funciones para trabajar con las Tablas de Formato ****************************************

        #region Funciones para Agregar Salto de Página *********************************************

        /// <summary>
        /// Appends a page break wrapped in its own run and paragraph at the end of the body. This
        /// is independent of any open table or paragraph.
        /// </summary>
        public bool AddSaltoPaginaToBody()
        {
            try
            {
                Body body = wordDocument.MainDocumentPart.Document.Body;

                //Crear un Salto de Página
                Break BR1 = new Break() { Type = BreakValues.Page };
                Run r1 = new Run(BR1);
                Paragraph p0 = new Paragraph(r1);
                body.Append(p0);

                return true;
            }
            catch { return false; }
        }

        #endregion Funciones para Agregar Salto de Página ******************************************

        #region Funciones de Ayuda -----------------------------

        /// <summary>
        /// Builds an inline DrawingML picture for an image part already added under
        /// `relationshipId`, wraps it in a justified paragraph and appends it to the matching
        /// container.
        /// </summary>
        private void AddImageToPart(string relationshipId, float ancho_mm, float alto_mm
                                    , HeaderPart headerPart = null, FooterPart footerPart = null
                                    , int Alignment = 0
                                  )
        {
            // convertir las medidas a cm, porque cada cm equivale la valor de la propiedad speceficada Cx y Cy de Extent
            //     1 cm = 360000
            Int64Value cx = ancho_mm <= 0 ? (Int64Value)3600000 : (Int64Value)(((double)ancho_mm) * 36000.0);
            Int64Value cy = alto_mm <= 0 ? (Int64Value)3600000 : (Int64Value)(((double)alto_mm) * 36000.0);
            // Each call takes the next `idImagen`, so every drawing in the document gets its own
            // `DocProperties` id and name, such as "Picture 3".
            idImagen++;

            var element =
                 new Drawing(
                     new DW.Inline(
                         new DW.Extent() { Cx = cx, Cy = cy },
                         new DW.EffectExtent()
                         {
                             LeftEdge = 0,
                             TopEdge = 0,
                             RightEdge = 0,
                             BottomEdge = 0
                         },
                         new DW.DocProperties()
                         {
                             Id = (UInt32Value)idImagen,
                             Name = "Picture " + idImagen
                         },
                         new DW.NonVisualGraphicFrameDrawingProperties(
                             new A.GraphicFrameLocks() { NoChangeAspect = true }),
                         new A.Graphic(
                             new A.GraphicData(
                                 new PIC.Picture(
                                     new PIC.NonVisualPictureProperties(
                                         new PIC.NonVisualDrawingProperties()
                                         {
                                             Id = (UInt32Value)0U,
                                             Name = "New Bitmap Image.jpg"
                                         },
                                         new PIC.NonVisualPictureDrawingProperties()),
                                     new PIC.BlipFill(
                                         new A.Blip(
                                             new A.BlipExtensionList(
                                                 new A.BlipExtension()
                                                 {
                                                     Uri =
                                                       "{28A0092B-C50C-407E-A947-70E740481C1C}"
                                                 }
                                             ))
                                         {
                                             // `Embed` links this picture to the image bytes
                                             // through the relationship id from the owning part.
                                             // An id from a different part would leave the picture
                                             // without data.
                                             Embed = relationshipId,
                                             CompressionState =
                                             A.BlipCompressionValues.Print
                                         },
                                         new A.Stretch(
                                             new A.FillRectangle())),
                                     new PIC.ShapeProperties(
                                         new A.Transform2D(
                                             new A.Offset() { X = 0L, Y = 0L },
                                             new A.Extents() { Cx = cx, Cy = cy }),
                                         new A.PresetGeometry(
                                             new A.AdjustValueList()
                                         )
                                         { Preset = A.ShapeTypeValues.Rectangle }))
                             )
                             { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })
                     )
                     {
                         DistanceFromTop = (UInt32Value)0U,
                         DistanceFromBottom = (UInt32Value)0U,
                         DistanceFromLeft = (UInt32Value)0U,
                         DistanceFromRight = (UInt32Value)0U
                     });

            DocumentFormat.OpenXml.Wordprocessing.Paragraph pr1 = new Paragraph(new Run(element));
            pr1.ParagraphProperties = new ParagraphProperties();
            pr1.ParagraphProperties.Justification = new Justification();

            // Alignment codes: 0 is left, 1 and 5 are centre, 2 is right, and any other value is
            // left. For example, Alignment = 5 centres the picture.
            switch (Alignment)
            {
                case 0:    // Alineado a la izquierda
                    pr1.ParagraphProperties.Justification.Val = JustificationValues.Left;
                    break;
                case 1:
                case 5:    // Centrado
                    pr1.ParagraphProperties.Justification.Val = JustificationValues.Center;
                    break;
                case 2:    // Alineado a la derecha
                    pr1.ParagraphProperties.Justification.Val = JustificationValues.Right;
                    break;
                default:
                    pr1.ParagraphProperties.Justification.Val = JustificationValues.Left;       // Alineado a la izquierda
                    break;
            }

            // A header or footer takes priority, so the picture goes into the same part that owns
            // the image and its id. Otherwise an open table row takes priority over the body, so a
            // picture added while a row is in progress goes into that row.
            if (headerPart != null) { headerPart.Header.AppendChild(pr1); }
            else if (footerPart != null) { footerPart.Footer.AppendChild(pr1); }
            else if (tabla1 != null && tabla1.tableRow1 != null) { tabla1.tableRow1.AppendChild(pr1); }
            else { wordDocument.MainDocumentPart.Document.Body.AppendChild(pr1); }
        }

        #endregion -----------------------------


        #region AddRTF y Add Txt ----------------------------------

        /// <summary>
        /// Embeds an RTF file as an alternative-format chunk directly after the current paragraph.
        /// Returns false when there is no paragraph or when any step throws.
        /// </summary>
        public bool AddRTFToParrafo(string fileName, string altChunkId)
        {
            try
            {
                // Content can only be embedded after an open paragraph; without one, nothing is
                // added and the method returns false.
                if (this.parrafo1 == null) { return false; }

                // The `altChunkId` becomes the relationship id of the new part, so it must be
                // unique among the main part's relationships. The `AltChunk` below refers to the
                // part only through this id.
                AlternativeFormatImportPart RTF =
                                this.wordDocument.MainDocumentPart.AddAlternativeFormatImportPart(AlternativeFormatImportPartType.Rtf, altChunkId);

                using (FileStream RTFfs = System.IO.File.Open(fileName, System.IO.FileMode.Open))
                {
                    RTF.FeedData(RTFfs);
                }

                AltChunk FormatChunk = new AltChunk();
                FormatChunk.Id = altChunkId;

                // The import part always lives on the main document part, wherever the AltChunk
                // is placed.
                var pRTF = this.parrafo1.getParrafo();
                // If the paragraph is already in the tree, the chunk goes right after it.
                // Otherwise there is no sibling position to use, so the chunk is appended to the
                // end of the body.
                if (pRTF.Parent != null) { pRTF.InsertAfterSelf(FormatChunk); }
                else { this.wordDocument.MainDocumentPart.Document.Body.AppendChild(FormatChunk); }

                return true;
            }
            catch { return false; }
        }


        /// <summary>
        /// Works like `AddRTFToParrafo`, but chooses the import format from `ext`. The extension is
        /// given without a dot and is compared in lower case.
        /// </summary>
        public bool AddFILEToParrafo(string ext, string fileName, string altChunkId)
        {
            try
            {
                if (this.parrafo1 == null) { return false; }

                // Plain text is the fallback. For example, "HTML" becomes "html" and maps to Html,
                // while ".rtf" with a leading dot matches no case and is imported as plain text.
                AlternativeFormatImportPartType aType = AlternativeFormatImportPartType.TextPlain;

                string sExt = ext.ToLower();
                switch (sExt)
                {
                    case "rtf":
                        aType = AlternativeFormatImportPartType.Rtf;         // para los archivos rtf
                        break;
                    case "htm":
                    case "html":
                        aType = AlternativeFormatImportPartType.Html;        //"<.htm,.html>"
                        break;
                    case "xml":
                        aType = AlternativeFormatImportPartType.Xml; //"<.xml>"
                        break;
                    case "docx":
                        aType = AlternativeFormatImportPartType.WordprocessingML;        // para los archivos docx  tiene problemas, porque Word dice que está corrupto
                        break;
                }

                // As with the RTF variant, the part is always added to the main document part,
                // even if the paragraph sits inside a table.
                AlternativeFormatImportPart aPart =
                                this.wordDocument.MainDocumentPart.AddAlternativeFormatImportPart(aType, altChunkId);

                using (FileStream aItemFileStream = System.IO.File.Open(fileName, System.IO.FileMode.Open))
                {
                    aPart.FeedData(aItemFileStream);
                }

                AltChunk aItemfc = new AltChunk();
                aItemfc.Id = altChunkId;

                var pFile = this.parrafo1.getParrafo();
                if (pFile.Parent != null) { pFile.InsertAfterSelf(aItemfc); }
                else { this.wordDocument.MainDocumentPart.Document.Body.AppendChild(aItemfc); }

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Works on a separate file opened for editing, not on `wordDocument`. It deletes every
        /// header and footer part and every reference to them, so no section points to a removed
        /// part. Exceptions are not caught here and reach the caller.
        /// </summary>
        public void RemoveHeadersAndFooters(string filename)
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Open(filename, true))
            {
                var mainPart = doc.MainDocumentPart;
                // When the file has no headers or footers, nothing is changed and nothing is
                // saved.
                if (mainPart.HeaderParts.Count() > 0 || mainPart.FooterParts.Count() > 0)
                {
                    mainPart.DeleteParts(mainPart.HeaderParts);
                    mainPart.DeleteParts(mainPart.FooterParts);
                    var docu = mainPart.Document;
                    // The references are copied with `ToList` before removal, because removing
                    // elements while enumerating `Descendants` would change the sequence being
                    // walked.
                    foreach (var headerRef in docu.Descendants<HeaderReference>().ToList()) { headerRef.Remove(); }
                    foreach (var footerRef in docu.Descendants<FooterReference>().ToList()) { footerRef.Remove(); }
                    docu.Save();
                }
            }
        }



        /// <summary>
        /// Embeds an external file as a chunk at the end of the body, using the same
        /// extension-to-format mapping as `AddFILEToParrafo`. Unlike that method, it needs no open
        /// paragraph.
        /// </summary>
        public bool AddFILEToBody(string ext, string fileName, string altChunkId)
        {
            try
            {
                MainDocumentPart mainPart = wordDocument.MainDocumentPart;
                Body body = mainPart.Document.Body;

                // Any extension other than rtf, htm, html, xml or docx is imported as plain text.
                AlternativeFormatImportPartType aType = AlternativeFormatImportPartType.TextPlain;

                string sExt = ext.ToLower();
                switch (sExt)
                {
                    case "rtf":
                        aType = AlternativeFormatImportPartType.Rtf;         // para los archivos rtf
                        break;
                    case "htm":
                    case "html":
                        aType = AlternativeFormatImportPartType.Html;        //"<.htm,.html>"
                        break;
                    case "xml":
                        aType = AlternativeFormatImportPartType.Xml; //"<.xml>"
                        break;
                    case "docx":
                        aType = AlternativeFormatImportPartType.WordprocessingML;        // para los archivos docx  tiene problemas, porque Word dice que está corrupto
                        break;
                }

                AlternativeFormatImportPart aPart =
                                mainPart.AddAlternativeFormatImportPart(aType, altChunkId);

                using (FileStream aItemFileStream = System.IO.File.Open(fileName, System.IO.FileMode.Open))
                {
                    aPart.FeedData(aItemFileStream);
                }

                AltChunk aItemfc = new AltChunk();
                aItemfc.Id = altChunkId;
                // The chunk is appended as the body's last child, after all content added so far,
                // including any table already closed with `Tabla_EndBodyAdd`.
                body.AppendChild(aItemfc);

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Embeds an RTF file as a chunk at the end of the body. It behaves like `AddFILEToBody`
        /// called with "rtf", and returns false if the file cannot be opened or the part cannot be
        /// added.
        /// </summary>
        public bool AddRTFToBody(string fileName, string altChunkId)
        {
            try
            {
                MainDocumentPart mainPart = wordDocument.MainDocumentPart;
                Body body = mainPart.Document.Body;

                AlternativeFormatImportPart RTF =
                                 mainPart.AddAlternativeFormatImportPart(AlternativeFormatImportPartType.Rtf, altChunkId);

                using (FileStream RTFfs = System.IO.File.Open(fileName, System.IO.FileMode.Open))
                {
                    RTF.FeedData(RTFfs);
                }

                AltChunk FormatChunk = new AltChunk();
                FormatChunk.Id = altChunkId;

                // Add RTF part to body.
                // Because of the element ordering requirements in the WordprocessingML schema, add this element as the last
                // element in its parent element:
                body.AppendChild(FormatChunk);
                // Otherwise, Word will refuse to open the document until manual repairs are attempted.

                return true;
            }
            catch { return false; }
        }

        #endregion AddRTF y Add Txt -------------------------------------
    }
}
