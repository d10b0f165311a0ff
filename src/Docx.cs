/*
 * Builds Word documents with the Open XML SDK through one stateful object: Crear or Abrir opens a
 * package into wordDocument, the Add and Paragraph methods append to it, and Cerrar finishes and
 * closes it. Paragraphs are assembled in the shared parrafo1 field, so Paragraph_Begin must come
 * before the Paragraph_Add calls, and a Paragraph_EndBodyAdd overload then appends the result to
 * the body. AddHeader and AddFooter each replace the document's header or footer parts and point
 * the last section properties at the new part. Chapter paragraphs from AddBodyParagraph carry
 * numbered bookmarks, and Cerrar can fill the first content control placed by Crear or
 * AddTablaContenido. The bool methods catch their errors and return false instead of throwing.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using SWC = DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using C = DocumentFormat.OpenXml.Drawing.Charts;
using System.Drawing;
using System.Xml.Linq;

using Anchor = DocumentFormat.OpenXml.Drawing.Wordprocessing.Anchor;
using Graphic = DocumentFormat.OpenXml.Drawing.Graphic;
using GraphicData = DocumentFormat.OpenXml.Drawing.GraphicData;
using SimpleField = DocumentFormat.OpenXml.Wordprocessing.SimpleField;

namespace UtilNET
{
    public partial class Docx
    {
        /// <summary>
        /// The open package shared by all methods; it is null until Crear or Abrir succeeds and
        /// again after Cerrar, and the Add methods return false while it is null.
        /// </summary>
        private WordprocessingDocument wordDocument = null;
        /// <summary>
        /// Path given to Crear or Abrir; Cerrar resets it to empty.
        /// </summary>
        private string nameDoc = "";
        private EstiloParrafo estiloParrafo1 = null ;
        /// <summary>
        /// Paragraph under construction. Paragraph_Begin, AddBodyParagraph, AddHeader and AddFooter
        /// each replace it, so a paragraph started with Paragraph_Begin must be appended before
        /// calling any of the others.
        /// </summary>
        private Parrafo parrafo1 = null ;
        private Tabla tabla1 = null ;
        private string LanguagePDF;
        /// <summary>
        /// Page limits compared with the size from Utilidades.GetSizeImage in AddHeader and
        /// AddFooter to decide whether a logo is shrunk; both start at 0.
        /// </summary>
        public float WidthPapel = 0;
        public float HeightPapel = 0;
        /// <summary>
        /// Chapter bookmark counter: AddBodyParagraph uses its current value as the bookmark id and
        /// increments it after each chapter paragraph, so ids run 0, 1, 2 in order.
        /// </summary>
        private int idTOC = 0;
        private uint idImagen = 0; // una por imagen del documento (wp:docPr Id debe ser única)

        /// <summary>
        /// Only sets defaults; no package exists until Crear or Abrir succeeds.
        /// </summary>
        public Docx()
        {
            nameDoc = "";
            wordDocument = null ;
            estiloParrafo1 = null ;
            parrafo1 = null ;
            tabla1 = null;
            WidthPapel = 0;
            HeightPapel = 0;
            idTOC = 0;
            LanguagePDF = "es-ES"; // See https://msdn.microsoft.com/en-US/library/ee825488(v=cs.20).aspx for full list of language identifiers.
        }

        /// <summary>
        /// Closes a still-open package through Cerrar without generating a table of contents; after
        /// an explicit Cerrar, wordDocument is null and the call only resets the fields.
        /// </summary>
        ~Docx()
        {
            Cerrar();
        }

        /// <summary>
        /// Creates a new package at filepath after closing any open one. Size, margin, header and
        /// footer distances in millimetres are converted with Utilidades.mm_a_pt20, and a zero or
        /// negative argument keeps the constant after the colon. borde is a bit mask, so 5 gives
        /// top and left borders and 15 all four. On failure MessageError reports the message and
        /// false is returned.
        /// </summary>
        public bool Crear(string filepath, float ancho_mm = 0, float alto_mm = 0, float margSup_mm = 0, float margInf_mm = 0, float margIzda_mm = 0, float margDere_mm = 0, float cabecera_mm = 0, float pie_mm = 0, int borde = 0, bool GenTblContenido = false, string Language="es-ES")
        {
            try
            {
                // Closing first saves and releases the previous file before the fields point at
                // the new one.
                if (!(wordDocument is null)) wordDocument.Close();
                nameDoc = filepath;
                // Image ids restart at 0 because uniqueness is required only within one document.
                idImagen = 0;
                LanguagePDF = Language;
                wordDocument = WordprocessingDocument.Create(filepath, WordprocessingDocumentType.Document);
                MainDocumentPart mainPart = wordDocument.AddMainDocumentPart();
                // The settings part gets a fixed relationship id; AddTablaContenido later appends
                // to these Settings.
                DocumentSettingsPart settingPart = mainPart.AddNewPart<DocumentSettingsPart>("rId2");
                settingPart.Settings = new Settings(
                    new DefaultTabStop()
                    {
                        Val = (Int16)Utilidades.mm_a_pt20( 12.7f)
                    });

                mainPart.Document = new Document();
                Body body = mainPart.Document.AppendChild(new Body());

                SectionProperties sectionProps = new SectionProperties();
                PageSize pageSize = new PageSize()
                {
                    Width = (UInt32)(ancho_mm > 0 ? Utilidades.mm_a_pt20(ancho_mm) : 11906),
                    Height = (UInt32)(alto_mm > 0 ? Utilidades.mm_a_pt20(alto_mm) : 16838)
                };

                PageMargin pageMargin = new PageMargin()
                {
                    Top = (Int32)(margSup_mm > 0 ? Utilidades.mm_a_pt20(margSup_mm) : 1418),
                    Right = (UInt32)(margDere_mm > 0 ? Utilidades.mm_a_pt20(margDere_mm) : 1701),
                    Bottom = (Int32)(margInf_mm > 0 ? Utilidades.mm_a_pt20(margInf_mm) : 1418),
                    Left = (UInt32)(margIzda_mm > 0 ? Utilidades.mm_a_pt20(margIzda_mm) : 1701),
                    Header = (UInt32)(cabecera_mm > 0 ? Utilidades.mm_a_pt20(cabecera_mm) : 709),
                    Footer = (UInt32)(pie_mm > 0 ? Utilidades.mm_a_pt20(pie_mm) : 709)
                };

                // Borders are measured from the page edge; the element is appended even when borde
                // is 0, in which case it stays empty.
                PageBorders pageBorder = new PageBorders() { OffsetFrom = PageBorderOffsetValues.Page };

                TopBorder PsTopBorder = new TopBorder() { Val = BorderValues.Single, Color = "auto", Size = (uint)4, Space = (uint)24 };
                LeftBorder psLeftBorder = new LeftBorder() { Val = BorderValues.Single, Color = "auto", Size = (uint)4, Space = (uint)24 };
                BottomBorder psBottonBorder = new BottomBorder() { Val = BorderValues.Single, Color = "auto", Size = (uint)4, Space = (uint)24 };
                RightBorder psRightBorder = new RightBorder() { Val = BorderValues.Single, Color = "auto", Size = (uint)4, Space = (uint)24 };

                if (Convert.ToBoolean(borde & 1)) pageBorder.Append(PsTopBorder);  // superior
                if (Convert.ToBoolean(borde & 4)) pageBorder.Append(psLeftBorder);// izquierdo
                if (Convert.ToBoolean(borde & 2)) pageBorder.Append(psBottonBorder); // inferior
                if (Convert.ToBoolean(borde & 8)) pageBorder.Append(psRightBorder); // derecho

                sectionProps.Append(pageSize);
                sectionProps.Append(pageMargin);
                sectionProps.Append(pageBorder);
                // Later Append calls add content after this element, so it stops being the body's
                // last child until Cerrar moves it.
                body.Append(sectionProps);

                GenerateStyleDefinitionsDefecto();

                if (GenTblContenido)
                {
                    // Placeholder content control titled with a single space; Cerrar with
                    // GenTblContenido true looks for the first sdt and fills it.
                    SdtBlock gemTbl = GenerateSdtBlock(" ");
                    body.Append(gemTbl);
                }
            }
            catch (Exception Ex)
            {
                MessageError(Ex.Message, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens an existing file for editing and makes sure a main part, document and body exist,
        /// so the Add methods find a body. Unlike Crear, it keeps the current idImagen and idTOC
        /// values and adds no settings part. Any failure returns false without a message.
        /// </summary>
        public bool Abrir(string filepath)
        {
            MainDocumentPart mainPart;
            try
            {
                if (!(wordDocument is null)) wordDocument.Close();
                nameDoc = filepath;
                wordDocument = WordprocessingDocument.Open(filepath, true);
                if (wordDocument.MainDocumentPart is null)
                    mainPart = wordDocument.AddMainDocumentPart();
                else
                    mainPart = wordDocument.MainDocumentPart;
                if ( mainPart.Document is null )
                    mainPart.Document = new Document();

                if (mainPart.Document.Body is null)
                    mainPart.Document.AppendChild(new Body());
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Finishes and closes the package: optionally fills the table of contents, moves the
        /// section properties to the end of the body, then closes. The fields are reset whether
        /// this succeeds or fails, so a new Crear or Abrir can follow.
        /// </summary>
        public bool Cerrar(bool GenTblContenido = false)
        {
            bool respuesta = true;
            try
            {
                if (GenTblContenido)
                {

                    MainDocumentPart mainPart = wordDocument.MainDocumentPart;
                    // The document's inner XML is parsed into an XDocument so GenerateTOC can edit
                    // it with LINQ to XML, then written back by setting InnerXml before saving.
                    XDocument xmlDoc = XDocument.Parse(mainPart.Document.InnerXml);
                    // Takes the first content control in the body as the table of contents. If the
                    // body has none, First() throws, and the error is reported through the catch
                    // below, which closes the document too.
                    var currentNode = xmlDoc.Descendants(ns + "sdt").First();
                    GenerateTOC(xmlDoc, currentNode);
                    mainPart.Document.InnerXml = xmlDoc.ToString();
                    mainPart.Document.Save();
                }


                // The section properties must be the body's last element; Crear appends them first.
                Body body = wordDocument?.MainDocumentPart?.Document?.Body;
                // The last section element is taken, the same one AddHeader and AddFooter update.
                SectionProperties sectionProps = body?.Elements<SectionProperties>().LastOrDefault();
                if (sectionProps != null && body.LastChild != sectionProps)
                {
                    sectionProps.Remove();
                    body.Append(sectionProps);
                }
                if (!(wordDocument is null)) wordDocument.Close();
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
                respuesta = false;
                // Closed here too, so the file is written and released; when Close itself failed
                // a second failure is not thrown on.
                try { wordDocument?.Close(); } catch { }
            }
            // Reset on both paths, so a later Cerrar or the finalizer does nothing further.
            wordDocument = null;
            nameDoc = "";
            return respuesta;
        }

        /// <summary>
        /// Replaces all header parts with one default header holding, in order, an optional logo,
        /// one paragraph per line of Titulo, a spacer, one paragraph per line of texto and a
        /// closing empty paragraph. Returns false when no document is open or on any error; if the
        /// body has no section properties the call fails after the old headers are already deleted.
        /// </summary>
        public bool AddHeader(string Titulo, string EstiloTitulo, string texto, string estilolId, int Alignment = -1,int Border=0,string Logotipo="",int PosLogo=0)
        {
            try
            {
                if (wordDocument is null) return false;
                MainDocumentPart mainPart = wordDocument.MainDocumentPart;
                if (mainPart is null) return false;

                // Old headers are deleted so the new part is the only one; references to them are
                // removed from the section below.
                mainPart.DeleteParts(mainPart.HeaderParts);

                // Get SectionProperties and Replace HeaderPart reference.
                var body = mainPart.Document.Body;
                var sectionProps = body.Elements<SectionProperties>().LastOrDefault();

                // Add new header part.
                var headerPart = mainPart.AddNewPart<HeaderPart>();
                string rId = mainPart.GetIdOfPart(headerPart);
                HeaderReference headerReference = new HeaderReference() { Id = rId, Type = HeaderFooterValues.Default };
                sectionProps.RemoveAllChildren<HeaderReference>();
                // Prepended because header and footer references come first within section
                // properties.
                sectionProps.PrependChild(headerReference);
                headerPart.Header = new Header();

                if (Logotipo.Length > 0)
                {
                    float w = 0, h = 0;
                    float w_papel = WidthPapel;
                    float h_papel = HeightPapel;
                    // When Util.Sesion gives a positive logo width and height, each limit becomes
                    // the smaller of the converted session value and the page value; if mm_a_pt of
                    // the session width gives 300 and WidthPapel is 500, w_papel is 300.
                    if (Util.Sesion.ancho_bmp_l>0 && Util.Sesion.alto_bmp_l>0)
                    {
                        float wbmp = Utilidades.mm_a_pt((float)Util.Sesion.ancho_bmp_l);
                        float hbmp = Utilidades.mm_a_pt((float)Util.Sesion.alto_bmp_l);
                        w_papel = (wbmp < WidthPapel)? wbmp: WidthPapel;
                        h_papel = (hbmp < HeightPapel)? hbmp: HeightPapel;
                    }
                Utilidades.GetSizeImage(Logotipo, ref w, ref h);
                    // Only the width decides whether the logo is resized; the resulting size goes
                    // to AddImage converted back to millimetres.
                    if (w_papel<w)
                        Utilidades.ResizeImage(Logotipo, true, Convert.ToInt32(w_papel), Convert.ToInt32(h_papel), ref w, ref h);
                    AddImage(Logotipo, Utilidades.pt_a_mm(w), Utilidades.pt_a_mm(h), headerPart, null, PosLogo);
                }
                if (Titulo.Length>0)
                {
                    // Each line of Titulo becomes its own paragraph in EstiloTitulo, aligned with
                    // AlineaParrafo(1) whatever Alignment is.
                    string[] cadenas = Titulo.Split('\n');
                    for (int i = 0; i < cadenas.Length; i++)
                    {
                        parrafo1 = new Parrafo();
                        parrafo1.Crea(cadenas[i], EstiloTitulo, Border, false,-1);
                        parrafo1.AlineaParrafo(1);
                        headerPart.Header.Append(parrafo1.getParrafo());
                    }
                }

                // A single-space paragraph in estilolId separates the titles from the text lines;
                // it is added only when there is a title.
                if (Titulo.Length > 0)
                {
                    parrafo1 = new Parrafo();
                    parrafo1.Crea(" ", estilolId, Border);
                    parrafo1.AlineaParrafo(Alignment);
                    headerPart.Header.Append(parrafo1.getParrafo());
                }

                // Each line of texto becomes one paragraph, and an empty texto still yields one
                // empty line. Without a colon the line goes to AddPlantillaPag; with one, the part
                // before the first colon and the colon are bold, a tab follows and the remaining
                // parts are joined without their colons, so "Hora: 10:30" gives bold "Hora:", a
                // tab, then " 1030".
                string[] leerFichero = texto.Split('\n');
                for (int i = 0; i < leerFichero.Length; i++)
                {
                    string[] cadena = leerFichero[i].Split(':');
                    if (cadena.Length < 2)
                    {
                        parrafo1 = new Parrafo();
                        parrafo1.Crea("", estilolId, Border,false,-1);
                        parrafo1.AddPlantillaPag(leerFichero[i]);
                        parrafo1.AlineaParrafo(Alignment);
                        headerPart.Header.Append(parrafo1.getParrafo()); 
                    }
                    else
                    {
                        int cont = 0;
                        parrafo1 = new Parrafo();
                        parrafo1.Crea("", estilolId, Border,false,-1);
                        parrafo1.AddFrase(cadena[cont], "", 0, true, false, false, false,0, "");
                        parrafo1.AddFrase(":", "", 0, true, false, false, false,0, "");
                        parrafo1.AddTab();
                        for (cont = 1; cont < cadena.Length; cont++)
                            parrafo1.AddFrase(cadena[cont], "", 0, false, false, false, false,0,"");
                        // A tab stop at 20 mm lines up the values after the labels.
                        parrafo1.TabParrafo(20, -1, 0);
                        headerPart.Header.Append(parrafo1.getParrafo());
                    }
                }
                // A final empty paragraph with no style closes the header.
                parrafo1 = new Parrafo();
                parrafo1.Crea("", "", 0,false,-1);
                headerPart.Header.Append(parrafo1.getParrafo());

                headerPart.Header.Save();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces all footer parts with one default footer: an optional logo, an optional texpie
        /// paragraph, then one line with Texto_antes, the page number and Texto_despues. The logo
        /// is checked against WidthPapel only, without the session limits AddHeader applies.
        /// Returns false when no document is open or on any error.
        /// </summary>
        public bool AddFooter( string Texto_antes, bool numbered, string Texto_despues, string estiloId, int Alignment =-1, int Border = 0, string Logotipo = "", int PosLogo = 0, string texpie="")
        {
            try
            {
                if (wordDocument is null) return false;
                MainDocumentPart mainPart = wordDocument.MainDocumentPart;
                if (mainPart is null) return false;

                mainPart.DeleteParts(mainPart.FooterParts);

                // Get SectionProperties and Replace FooterPart reference.
                var body = mainPart.Document.Body;
                var sectionProps = body.Elements<SectionProperties>().LastOrDefault();

                // Add new footer part.
                var footerPart = mainPart.AddNewPart<FooterPart>();
                string rId = mainPart.GetIdOfPart(footerPart);
                FooterReference footerReference = new FooterReference() { Id = rId, Type = HeaderFooterValues.Default };
                sectionProps.RemoveAllChildren<FooterReference>();
                sectionProps.PrependChild(footerReference);
                footerPart.Footer = new Footer();

                if (Logotipo.Length > 0)
                {
                    float w = 0, h = 0;
                    Utilidades.GetSizeImage(Logotipo, ref w, ref h);
                    if (WidthPapel < w) Utilidades.ResizeImage(Logotipo, true, Convert.ToInt32(WidthPapel), Convert.ToInt32(HeightPapel), ref w, ref h);
                    AddImage(Logotipo, Utilidades.pt_a_mm(w), Utilidades.pt_a_mm(h), null, footerPart, PosLogo);
                }

                // texpie gets its own paragraph, aligned with 0, ahead of the page-number line.
                if (texpie.Length > 0)
                {
                    parrafo1 = new Parrafo();
                    parrafo1.Crea(texpie, estiloId, Border);
                    parrafo1.AlineaParrafo(0);
                    footerPart.Footer.Append(parrafo1.getParrafo());
                }

                parrafo1 = new Parrafo();
                parrafo1.Crea("", estiloId, Border);
                // The PAGE field is rendered by the word processor, so the number shows per page
                // between the optional text before and after it. A page template as the text before
                // gets PAGE and NUMPAGES fields in place of [Page #] and [TotalPages].
                if (Texto_antes.Length > 0) parrafo1.AddPlantillaPag(Texto_antes);
                // Skipped when the template already holds [Page #], so the number appears once.
                if (numbered && !Texto_antes.Contains("[Page #]")) parrafo1.AddField(" PAGE   \\* MERGEFORMAT ");
                if (Texto_despues.Length > 0) parrafo1.AddFrase(Texto_despues, "", 0, false, false, false, false,0,"");
                parrafo1.AlineaParrafo(Alignment);
                footerPart.Footer.Append(parrafo1.getParrafo());

                footerPart.Footer.Save();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Appends a table-of-contents content control titled TextoIndice at the current end of the
        /// body and sets the document to update fields on open, so the entries are built then. If
        /// the document has no settings part the call returns false with the control already
        /// appended.
        /// </summary>
        public bool AddTablaContenido(string TextoIndice)
        {
            try
            {
                if (wordDocument is null) return false;
                MainDocumentPart mainPart = wordDocument.MainDocumentPart;
                if (mainPart is null) return false;

                var body = mainPart.Document.Body;
                SdtBlock sdtBlock1 = GenerateSdtBlock(TextoIndice);
                body.Append(sdtBlock1);

                var settings = mainPart.DocumentSettingsPart.Settings;
                // Each call appends another UpdateFieldsOnOpen element to the settings.
                settings.Append(new OpenXmlElement[] {
                      new UpdateFieldsOnOpen() { Val = true }// update TOC
                });

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Creates a paragraph and appends it to the body at once. With IsCap the paragraph is a
        /// chapter: Crea gets idTOC, a BookmarkEnd with that id closes it and idTOC moves on;
        /// otherwise Crea gets -1 and no bookmark end is added.
        /// </summary>
        public bool AddBodyParagraph(string texto,string estiloId,bool IsCap=false)
        {
            try
            {
                parrafo1 = new Parrafo();
                if (IsCap)
                {
                    BookmarkStart bookmarkStart = new BookmarkStart()
                    {
                        Name = "_Toc" + idTOC.ToString(),
                        Id = idTOC.ToString()
                    };
                }
                parrafo1.Crea(texto, estiloId, 0, false, IsCap?idTOC:-1);
                var bookmarkEnd = new BookmarkEnd() { Id = idTOC.ToString() };
                var p= parrafo1.getParrafo();
                if (IsCap)
                {
                    p.Append(bookmarkEnd);
                    idTOC++;
                }
                // C# chooses the parameterless overload here because it needs no default
                // arguments, so no indentation, justification or KeepNext is changed.
                return Paragraph_EndBodyAdd();
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Starts a new paragraph in parrafo1, discarding any paragraph not yet appended; follow
        /// with Paragraph_AddFrase, Paragraph_AddTab or Paragraph_TabParrafo and end with a
        /// Paragraph_EndBodyAdd overload. The -1 passed to Crea is the value AddBodyParagraph uses
        /// for paragraphs that are not chapters.
        /// </summary>
        public bool Paragraph_Begin(string texto, string estiloId, int borde = 0,bool IsBoderBold=false )
        {
            try
            {
                parrafo1 = new Parrafo();
                parrafo1.Crea(texto,estiloId,borde, IsBoderBold,-1);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Appends parrafo1 as built; returns false when no document is open or no paragraph was
        /// started.
        /// </summary>
        public bool Paragraph_EndBodyAdd()
        {
            try
            {
                Body body = wordDocument.MainDocumentPart.Document.Body;
                Paragraph parrafo = parrafo1.getParrafo();
                body.Append(parrafo);
                parrafo = null;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Appends parrafo1 after optional layout changes. pLeft_mm above 0 sets a left indent
        /// converted with mm_a_pt20; pJustificado 0 is left, 2 right, 1 or 5 centre, -1 leaves the
        /// alignment as created, and any other value, such as 3, justifies both edges. The
        /// paragraph must already have ParagraphProperties, or the call returns false; at least one
        /// argument is needed to reach this overload.
        /// </summary>
        public bool Paragraph_EndBodyAdd(float pLeft_mm=0, int pJustificado = 0,bool isKeepNext=false)
        {
            try
            {
                Body body = wordDocument.MainDocumentPart.Document.Body;
                Paragraph parrafo = parrafo1.getParrafo();
                if (pLeft_mm > 0)
                {
                    // A new Indentation replaces any existing indent, so only Left remains.
                    parrafo.ParagraphProperties.Indentation = new Indentation();
                    parrafo.ParagraphProperties.Indentation.Left =Utilidades.mm_a_pt20( pLeft_mm).ToString();
                }
                if (pJustificado!=-1)
                {
                    parrafo.ParagraphProperties.Justification = new Justification();
                    switch (pJustificado)
                    {
                        case 0: parrafo.ParagraphProperties.Justification.Val = JustificationValues.Left; break;
                        case 2: parrafo.ParagraphProperties.Justification.Val = JustificationValues.Right; break;
                        case 1:
                        case 5: parrafo.ParagraphProperties.Justification.Val = JustificationValues.Center; break;
                        default: parrafo.ParagraphProperties.Justification.Val = JustificationValues.Both; break;
                    }
                }
                // KeepNext is always written, so false explicitly turns it off.
                parrafo.ParagraphProperties.KeepNext = new KeepNext() { Val = isKeepNext };
                body.Append(parrafo);
                parrafo = null;
                return true;
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Adds text to the paragraph started by Paragraph_Begin, passing the arguments to
        /// Parrafo.AddFrase in the same order; returns false if no paragraph exists.
        /// </summary>
        public bool Paragraph_AddFrase(string texto, string fName = "", int fSize = 0, bool fBold = false, bool fItalic = false, bool fUnderline = false, bool fStrike = false,int fLine=0, string fColor = "")
        {
            try
            {
                return parrafo1.AddFrase(texto,fName,fSize,fBold,fItalic,fUnderline,fStrike,fLine,fColor );
            }
            catch
            {
                return false;
            }

        }
        
        /// <summary>
        /// Forwards to parrafo1.AddTab; pair it with Paragraph_TabParrafo, as AddHeader does, to
        /// place the stop it reaches.
        /// </summary>
        public bool Paragraph_AddTab( )
        {
            try
            {
                return parrafo1.AddTab( );
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Sets a tab stop at pos_mm on the current paragraph, passing val and relleno unchanged;
        /// AddHeader uses 20 with -1 and 0.
        /// </summary>
        public bool Paragraph_TabParrafo( float pos_mm, int val = -1, byte relleno = 0)
        {
            try
            {
                return parrafo1.TabParrafo(pos_mm, val, relleno);
            }
            catch
            {
                return false;
            }
        }
    }
}
