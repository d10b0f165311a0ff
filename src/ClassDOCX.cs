/*
 * Builds Word DOCX reports by turning a flat series of calls into headers, footers, numbered
 * headings, paragraphs, inline runs, images, tables and embedded RTF or other files, all passed to
 * the wrapper held in docxI. ConfigurarDOCX must run first: it creates docxI, registers the
 * default styles and may add a cover page and a table of contents, and nearly every other method
 * returns 0 while docxI is null. Phrase, heading-number and table-cursor fields carry state
 * between calls, so runs are closed by EndFraseDOCX or EndTextCellDOCX and cells are fed left to
 * right, row by row. CloseDOCX or SaveDOCX finishes the document and drops docxI.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DocumentFormat.OpenXml;

namespace UtilNET
{
    /// <summary>
    /// One instance holds one open document at a time. ListaEstilos, NumParrafoRTF and the custom
    /// style ids are not reset by ConfigurarDOCX, so they carry over when the same instance builds
    /// a second document. Public methods catch their own exceptions, show the message through
    /// MessageError and report failure as a 0 return.
    /// </summary>
    public class ClassDOCX
    {
        /// <summary>
        /// Null before ConfigurarDOCX or OpenDOCX and again after CloseDOCX or SaveDOCX; the
        /// content methods test it first and return 0 (AddNodoArbolDOCX returns null) while it is
        /// null.
        /// </summary>
        private Docx docxI = null;
        /// <summary>
        /// Each style pair works the same way: the plain field holds the id of the last custom
        /// style made by the matching Font*DOCX method and stays empty until then, while the
        /// Defecto field names the style CreaEstilosDefecto registers. Readers use the custom id
        /// whenever its length is non-zero. Defaults end in " 0" and GetNameEstilo numbers from 1,
        /// so a custom id never takes a default's name.
        /// </summary>
        private string boldStyle = "";
        private string boldStyleDefecto = "Resaltado 0";
        private string normalStyle = "";
        private string normalStyleDefecto = "Normal 0";
        private string EstiloCabecera = "";
        private string EstiloCabeceraDefecto = "Cabecera 0";
        private string EstiloPie = "";
        private string EstiloPieDefecto = "Píe 0";
        private string EstiloCapitulo = "";
        private string EstiloCapituloDefecto = "Capítulos 0";
        private string EstiloSubCapitulo = "";
        private string EstiloSubCapituloDefecto = "SubCapítulos 0";
        private string EstiloSeccion = "";
        private string EstiloSeccionDefecto = "Sección 0";
        private string EstiloSubSeccion = "";
        private string EstiloSubSeccionDefecto = "SubSección 0";
        private string EstiloTexto = "";
        private string EstiloTextoDefecto = "Texto 0";
        private string EstiloTextoTBL = "";
        private string EstiloTextoTBLDefecto = "Texto Tabla 0";
        private string EstiloTextoCabTBL = "";
        private string EstiloTextoCabTBLDefecto = "Texto Cabecera Tabla 0";
        /// <summary>
        /// Registered with the Symbol font by CreaEstilosDefecto; AddFrase sets the Symbol font
        /// directly on the run when IsCarGriego is true rather than naming this style.
        /// </summary>
        private string EstiloCarGriegoDefecto = "Griego";
        /// <summary>
        /// Every name GetNameEstilo has handed out. It is only added to, so numbering goes on
        /// across documents built with the same instance: a second FontTextoDOCX call gives "Texto
        /// 2".
        /// </summary>
        private List<string> ListaEstilos = new List<string>();

        /// <summary>
        /// Color.Empty means no colour was set; the cell methods then fall back to the matching
        /// Defecto colour, and a setter call only affects cells added after it.
        /// </summary>
        Color ColorCabTBL = Color.Empty;
        Color ColorTBL = Color.Empty;
        Color ColorPenTBL = Color.Empty;

        /// <summary>
        /// Header cells default to a light grey of 223 in each channel and body cells to white.
        /// </summary>
        Color ColorCabTBLDefecto = Color.FromArgb(223, 223, 223);
        Color ColorTBLDefecto = Color.FromArgb(255, 255, 255);
        Color ColorPenTBLDefecto = Color.FromArgb(223, 223, 223);

        /// <summary>
        /// True when the next AddFrase must open a new paragraph. AddFrase clears it after adding a
        /// run, and EndFraseDOCX and EndTextCellDOCX set it back, so one paragraph collects every
        /// run added between them.
        /// </summary>
        private bool IsBeginFrase = true;

        /// <summary>
        /// Path of the current document; set by ConfigurarDOCX and read by OpenDOCX to reopen the
        /// file.
        /// </summary>
        public string NameDOCX = "";
        /// <summary>
        /// Appended on its own line by CabeceraDOCX when numbered is true; the bracketed parts go
        /// to AddHeader as literal text inside the header string.
        /// </summary>
        private const string PAGE_NUMBER_TEMPLATE = "Página [Page #] de [TotalPages]";
        private string ReportFileName = ""; 
        /// <summary>
        /// Numbers used for heading prefixes. OpenCapituloDOCX sets the chapter and zeroes the
        /// lower levels; each lower Add* method increments its own counter and zeroes only the
        /// levels below it.
        /// </summary>
        private int NumberCapitulo = 0;
        private int NumberSubcapitulo = 0;
        private int NumberSeccion = 0;
        private int NumberSubSeccion = 0;

        /// <summary>
        /// Set by AddIndiceDOCX, cleared by ConfigurarDOCX and passed to Cerrar by CloseDOCX, so the
        /// table of contents is only handled on close when this report inserted one.
        /// </summary>
        private bool AddTblContenido = false;

        /// <summary>
        /// Table cursor. ColActTbl is the next column position in the current row, with 0 meaning a
        /// new row must be begun; NumColTbl is the column count from AddTabla. The three arrays,
        /// indexed by the column where a cell starts, hold the rows still covered by a vertical
        /// span, that cell's colspan minus one and its border, so AddCell can emit the covered
        /// cells itself.
        /// </summary>
        private int ColActTbl = 0;
        private int NumColTbl = 0;
        private int[] ProxRowspan;
        private int[] ProxColspan;
        private int[] ProxBorder;

        /// <summary>
        /// False from AddTabla until EndCabeceraTablaDOCX. While it is false, cells take the header
        /// text style and colour, and rows are begun with the header flag set.
        /// </summary>
        private bool IsEndCabTblSel = false;
        /// <summary>
        /// Counter for alt chunk ids, starting at 1 and incremented after each embedded RTF or
        /// file; it is never reset, so the ids stay distinct within one instance.
        /// </summary>
        private int NumParrafoRTF = 1;
        private float MarginLeftCell = 0F;

        public int InicilizaDOCX()
        {
            int OK = 0;

            try
            {
                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        /// <summary>
        /// Realiza la creación básica de un documento DOCX
        /// </summary>
        /// <param name="m_File"></param>
        /// <param name="Language"></param>
        /// <param name="urx">Anchura de la hoja (pt)</param>
        /// <param name="ury">Altura de la hoja (pt)</param>
        /// <param name="marginLeft">Margen izquierdo</param>
        /// <param name="marginRight">Margen derecho</param>
        /// <param name="marginTop">Margen superior</param>
        /// <param name="marginBottom">Margen inferior</param>
        /// <param name="Border">Sin borde=0; Superior=1; Izquierda=2; Inferior=4; Derecho=8</param>
        /// <returns></returns>
        public int CrearDOCX(string m_File, string Language, float urx, float ury, float marginLeft, float marginRight,
            float marginTop, float marginBottom, int Border)
        {
            // Empty title and index text mean ConfigurarDOCX adds neither a cover page nor a table
            // of contents; the logo positions are 0 and no footer line is requested.
            return ConfigurarDOCX(m_File, Language, urx, ury, marginLeft, marginRight,
            marginTop, marginBottom, Border, "", "", "", "", "", "", "", "", 0, "", 0, false);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="m_File"></param>
        /// <param name="Language"></param>
        /// <param name="urx">Anchura de la hoja (pt)</param>
        /// <param name="ury">Altura de la hoja (pt)</param>
        /// <param name="marginLeft">Margen izquierdo</param>
        /// <param name="marginRight">Margen derecho</param>
        /// <param name="marginTop">Margen superior</param>
        /// <param name="marginBottom">Margen inferior</param>
        /// <param name="Border">Sin borde=0; Superior=1; Izquierda=2; Inferior=4; Derecho=8</param>
        /// <param name="TextoIndice"></param>
        /// <param name="Titulo"></param>
        /// <param name="Texto_1"></param>
        /// <param name="Texto_2"></param>
        /// <param name="Texto_3"></param>
        /// <param name="Texto_4"></param>
        /// <param name="Texto_5"></param>
        /// <param name="Logotipo"></param>
        /// <param name="PosLogo">Posición del logotipo (0-Izquierda; 1-Centro; 2-Derecha)</param>
        /// <param name="LogotipoPie"></param>
        /// <param name="PosLogoPie"></param>
        /// <returns></returns>
        public int CrearDOCX_INDEX(string m_File, string Language, float urx, float ury, float marginLeft, float marginRight, float marginTop, float marginBottom, int Border, string TextoIndice,
            string Titulo, string Texto_1, string Texto_2, string Texto_3, string Texto_4, string Texto_5, 
            string Logotipo, int PosLogo, string LogotipoPie, int PosLogoPie, Boolean LinHorzPie)
        {
            // Same as CrearDOCX but with every cover, index and logo argument passed through; a
            // non-empty Titulo adds the cover page and a non-empty TextoIndice adds the table of
            // contents after it.
            return ConfigurarDOCX(m_File, Language, urx, ury, marginLeft, marginRight,
            marginTop, marginBottom, Border, TextoIndice, Titulo, Texto_1, Texto_2, Texto_3, Texto_4, Texto_5, Logotipo, PosLogo,
            LogotipoPie, PosLogoPie, LinHorzPie);
        }

        /// <summary>
        /// Crea un documento DOCX
        /// </summary>
        /// <param name="m_File"></param>
        /// <param name="Language"></param>
        /// <param name="urx">Anchura de la hoja (pt)</param>
        /// <param name="ury">Altura de la hoja (pt)</param>
        /// <param name="marginLeft">Margen izquierdo</param>
        /// <param name="marginRight">Margen derecho</param>
        /// <param name="marginTop">Margen superior</param>
        /// <param name="marginBottom">Margen inferior</param>
        /// <param name="Border">Sin borde=0; Superior=1; Izquierda=2; Inferior=4; Derecho=8</param>
        /// <param name="TextoIndice"></param>
        /// <param name="Titulo"></param>
        /// <param name="Texto_1"></param>
        /// <param name="Texto_2"></param>
        /// <param name="Texto_3"></param>
        /// <param name="Texto_4"></param>
        /// <param name="Texto_5"></param>        
        /// <param name="Logotipo"></param>
        /// <param name="PosLogo">Posición del logotipo (0-Izquierda; 1-Centro; 2-Derecha)</param>
        /// <param name="LogotipoPie"></param>
        /// <param name="PosLogoPie"></param>
        /// <returns></returns>
        public int ConfigurarDOCX(string m_File, string Language, float urx, float ury, float marginLeft, float marginRight,
            float marginTop, float marginBottom, int Border, string TextoIndice,
            string Titulo, string Texto_1, string Texto_2, string Texto_3, string Texto_4, string Texto_5,            
            string Logotipo, int PosLogo, string LogotipoPie, int PosLogoPie, Boolean LinHorzPie)
        {
            int OK = 0;
            
            // ReportFileName and NameDOCX are assigned before the empty-name check, so a call with
            // an empty m_File still replaces the stored name while returning 0 and leaving docxI
            // as it was.
            ReportFileName = m_File;
            
            try
            {
                NameDOCX = ReportFileName;
                
                // An empty Language falls back to es-ES. A null Language or title text throws,
                // which the catch reports through MessageError while 0 is returned.
                if (Language.Length == 0)
                {
                    Language = "es-ES";
                }

                // Any file already at the path is deleted before the new document is made, so its
                // content is gone even when Crear later fails.
                if (System.IO.File.Exists(ReportFileName))
                {
                    System.IO.File.Delete(ReportFileName);
                }
                
                ///Crear documento DOCX                
                 if (m_File.Length == 0)
                {
                    return OK;
                }

                if (System.IO.File.Exists(m_File))
                {
                    System.IO.File.Delete(m_File);
                }
                
                // The new wrapper replaces docxI, and the table-of-contents flag is cleared so
                // that only an AddIndiceDOCX on this document sets it again.
                docxI = new Docx();
                NameDOCX = m_File;
                AddTblContenido = false;
                
                // Both stay 0 and are passed straight through to Crear.
                float urxFill=0;
                float uryFill=0;

                // A zero size or margin takes a default given in millimetres and converted with
                // mm_a_pt: a 210 by 297 mm sheet, 10.4 mm top, 17.9 mm bottom, 25.4 mm left and
                // right. Non-zero values, negatives included, are used as given.
                if (urx == 0)
                {
                    urx = Utilidades.mm_a_pt(210);
                }

                if (ury == 0)
                {
                    ury = Utilidades.mm_a_pt(297);
                }

		        if (marginTop == 0)
		        {
                    marginTop = Utilidades.mm_a_pt(10.4F);
                }

                if (marginBottom == 0)
                { 
                    marginBottom = Utilidades.mm_a_pt(17.9F);
                }

                if(marginLeft == 0)
                {
                    marginLeft = Utilidades.mm_a_pt(25.4F);
                }

                if(marginRight == 0)
                {
                    marginRight = Utilidades.mm_a_pt(25.4F);
                }

                // WidthPapel and HeightPapel hold the area inside the margins in points;
                // AddImagenDOCX and AddTabla size images and columns against them. With all
                // defaults the width is mm_a_pt(210) minus twice mm_a_pt(25.4), and the height is
                // mm_a_pt(297) minus mm_a_pt(10.4) and mm_a_pt(17.9).
                docxI.WidthPapel = urx - (marginLeft + marginRight);
                docxI.HeightPapel = ury - (marginTop + marginBottom);

                // Crear takes millimetres, so each point value is converted back with pt_a_mm. The
                // margins go in top, bottom, left, right order here, unlike this method's left,
                // right, top, bottom parameter order.
                if (docxI.Crear(m_File, Utilidades.pt_a_mm(urx), Utilidades.pt_a_mm(ury), Utilidades.pt_a_mm(marginTop), Utilidades.pt_a_mm(marginBottom), Utilidades.pt_a_mm(marginLeft),
                                Utilidades.pt_a_mm(marginRight), urxFill, uryFill, Border, false, Language))
                {
                    // Default styles are registered right after creation and before the cover and
                    // index, because those and all later content look styles up by these names.
                    CreaEstilosDefecto();
                    OK = 1;
                }
                else
                {
                    return OK;
                }

                // The cover is written before the table of contents, so the index follows the
                // cover's closing page break.
                if (Titulo.Length > 0)
                {
                    AddPortada(Titulo, Texto_1, Texto_2, Texto_3, Texto_4, Texto_5, Logotipo, PosLogo,
                               LogotipoPie, PosLogoPie, LinHorzPie);
                }

                if (TextoIndice.Length > 0)
                {
                    AddIndiceDOCX(TextoIndice, Logotipo, PosLogo, LogotipoPie, PosLogoPie, LinHorzPie);
                }

                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }
            
            return OK;
        }
        
        /// <summary>
        /// Añade el encabezado del documento DOCX
        /// </summary>
        /// <param name="Texto"></param>
        /// <param name="numbered"></param>
        /// <param name="Alignment">0-Izquierda; 1-Centro; 2-Derecha</param>
        /// <param name="Border">Sin borde=0; Superior=1; Izquierda=2; Inferior=4; Derecho=8</param>
        /// <returns></returns>
        public int CabeceraDOCX(string Texto, Boolean numbered, int Alignment, int Border)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // A custom header style, when one was created, replaces the default. With numbered,
                // a last line gives the page number and count.
                string styleId = (EstiloCabecera.Length > 0 ? EstiloCabecera : EstiloCabeceraDefecto);
                docxI.AddHeader("", "", Texto + (numbered ? "\n" + PAGE_NUMBER_TEMPLATE : ""), styleId, Alignment, Border, "", 0);
                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Titulo"></param>
        /// <param name="Texto_1"></param>
        /// <param name="Texto_2"></param>
        /// <param name="Texto_3"></param>
        /// <param name="Texto_4"></param>
        /// <param name="Texto_5"></param>
        /// <param name="numbered"></param>
        /// <param name="TemplatePag"></param>
        /// <returns></returns>
        public int CabeceraDOCX_2(string Titulo, string Texto_1, string Texto_2, string Texto_3, string Texto_4, string Texto_5, 
            Boolean numbered, string TemplatePag)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                string styleId = (normalStyle.Length > 0 ? normalStyle : normalStyleDefecto);
                string styleIdBold = (boldStyle.Length > 0 ? boldStyle : boldStyleDefecto);

                // TextoInf joins the five lines: each non-empty Texto_1 to Texto_4 is followed by
                // Environment.NewLine and empty ones add nothing, so no blank lines appear between
                // them. Example: "A", "", "B", "", "" gives "A" NewLine "B" NewLine, ending in a
                // line break because Texto_3 was non-empty and Texto_4 and Texto_5 add nothing
                // after it.
                string TextoInf = Texto_1;
                if (Texto_1.Length > 0)
                {
                    TextoInf += Environment.NewLine;
                }
                TextoInf += Texto_2;
                if (Texto_2.Length > 0)
                {
                    TextoInf += Environment.NewLine;
                }
                TextoInf += Texto_3;
                if (Texto_3.Length > 0)
                {
                    TextoInf += Environment.NewLine;
                }
                TextoInf += Texto_4;
                if (Texto_4.Length > 0)
                {
                    TextoInf += Environment.NewLine;
                }
                TextoInf += Texto_5;

                // The header gets Titulo in the bold style and the joined lines in the normal
                // style, alignment 0 (left) and border 15, the sum of all four border bits in the
                // docs, with no logo.
                docxI.AddHeader(Titulo, styleIdBold, TextoInf, styleId, 0, 15, "", 0);
                // With numbered, the page template is passed as the text before the page number,
                // which writes its fields; alignment -1 is passed as given.
                docxI.AddFooter(numbered ? TemplatePag : "", numbered, "", styleId, -1, 0, "", 0, "");

                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Titulo"></param>
        /// <param name="Texto_1"></param>
        /// <param name="Texto_2"></param>
        /// <param name="Texto_3"></param>
        /// <param name="Texto_4"></param>
        /// <param name="Texto_5"></param>
        /// <param name="numbered"></param>
        /// <param name="TemplatePag"></param>
        /// <param name="Logotipo"></param>
        /// <param name="PosLogo">Posición del logotipo (0-Izquierda; 1-Centro; 2-Derecha)</param>
        /// <param name="LogotipoPie"></param>
        /// <param name="PosLogoPie"></param>
        /// <param name="texcab"></param>
        /// <param name="texpie"></param>
        /// <returns></returns>
        public int CabeceraDOCX_LOGO(string Titulo, string Texto_1, string Texto_2, string Texto_3, string Texto_4, string Texto_5,
            Boolean numbered, string TemplatePag, string Logotipo, int PosLogo, string LogotipoPie, int PosLogoPie, Boolean LinHorzPie, string texcab, string texpie)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // The header text uses the normal style and the title the bold style, custom ids
                // winning over defaults as elsewhere; the info lines are joined the same way as in
                // CabeceraDOCX_2.
                string styleId = (normalStyle.Length > 0 ? normalStyle : normalStyleDefecto);
                string styletxt = (EstiloTextoTBL.Length > 0 ? EstiloTextoTBL : EstiloTextoTBLDefecto);

                string styleIdBold = (boldStyle.Length > 0 ? boldStyle : boldStyleDefecto);

                string TextoInf = Texto_1;
                if (Texto_1.Length > 0)
                {
                    TextoInf += Environment.NewLine;
                }
                TextoInf += Texto_2;
                if (Texto_2.Length > 0)
                {
                    TextoInf += Environment.NewLine;
                }
                TextoInf += Texto_3;
                if (Texto_3.Length > 0)
                {
                    TextoInf += Environment.NewLine;
                }
                TextoInf += Texto_4;
                if (Texto_4.Length > 0)
                {
                    TextoInf += Environment.NewLine;
                }
                TextoInf += Texto_5;

                // A non-empty texcab goes on its own line above the title: texcab "X" and Titulo
                // "T" give "X" NewLine "T". An empty texcab leaves the title unchanged.
                if (texcab.Length > 0)
                {
                    texcab += Environment.NewLine;
                    Titulo = Titulo.Insert(0, texcab);
                }

                // Same header layout as CabeceraDOCX_2, with the logo file and its position passed
                // through.
                docxI.AddHeader(Titulo, styleIdBold, TextoInf, styleId, 0, 15, Logotipo, PosLogo);                
                
                // The footer is passed alignment 2 (right), border 1 (top) only when LinHorzPie is
                // true, the footer logo and its position, and texpie as the last text; the page
                // template goes in only when numbered is true.
                docxI.AddFooter(numbered ? TemplatePag : "", numbered, "", styleId, 2, (LinHorzPie == true ? 1 : 0), LogotipoPie, PosLogoPie, texpie);

                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        /// <summary>
        /// Writes the cover into the body and ends it with a page break, so whatever ConfigurarDOCX
        /// adds next starts on the following page. Only ConfigurarDOCX calls it, and only when
        /// Titulo is non-empty.
        /// </summary>
        private void AddPortada(string Titulo, string Texto_1, string Texto_2, string Texto_3, string Texto_4, string Texto_5, string Logotipo, int PosLogo,
                          string LogotipoPie, int PosLogoPie, bool LinHorzPie)
        {
            if (docxI == null)
            {
                return;
            }

            try
            {
                string styleId = (normalStyle.Length > 0 ? normalStyle : normalStyleDefecto);
                // The cover title uses the header style, upper-cased, after the logo and ten blank
                // lines. Texto_1..Texto_5 follow it, one paragraph per line.
                string styleIdBold = (EstiloCabecera.Length > 0 ? EstiloCabecera : EstiloCabeceraDefecto);

                string TextoInf = Texto_1;
                if (Texto_1.Length > 0)
                {
                    TextoInf += Environment.NewLine;
                }
                TextoInf += Texto_2;
                if (Texto_2.Length > 0)
                {
                    TextoInf += Environment.NewLine;
                }
                TextoInf += Texto_3;
                if (Texto_3.Length > 0)
                {
                    TextoInf += Environment.NewLine;
                }
                TextoInf += Texto_4;
                if (Texto_4.Length > 0)
                {
                    TextoInf += Environment.NewLine;
                }
                TextoInf += Texto_5;

                // The logo goes first with zero sizes, so AddImagenDOCX scales it to fit the
                // printable area. An empty or missing Logotipo makes AddImagenDOCX return 0
                // without a message, so the cover is still written without a logo.
                AddImagenDOCX(Logotipo, 0, 0, 0, 0, 0, 0, PosLogo);
                if (Titulo.Length > 0)
                {
                    // The ten blank lines are one-space paragraphs written through LineaBlancoDOCX
                    // in the current text style.
                    AddLineaBlanco(10);
                    docxI.Paragraph_Begin(Titulo.ToUpper(), styleIdBold, 3, true);
                    docxI.Paragraph_EndBodyAdd(0F, 1, false);
                }
                // Splitting on '\n' leaves the '\r' of each Environment.NewLine, which Trim
                // removes. "A\r\nB\r\n" splits into "A\r", "B\r" and "", giving paragraphs "A",
                // "B" and an empty one; when all five texts are empty, one empty paragraph is
                // written.
                foreach (string linea in TextoInf.Split('\n'))
                {
                    docxI.Paragraph_Begin(linea.Trim(), styleId, 0, false);
                    docxI.Paragraph_EndBodyAdd(0F, 0, false);
                }

                SaltoPaginaDOCX();
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Texto_antes"></param>
        /// <param name="numbered"></param>
        /// <param name="Alignment">0-Izquierda; 1-Centro; 2-Derecha</param>
        /// <param name="Border">Sin borde=0; Superior=1; Izquierda=2; Inferior=4; Derecho=8</param>
        /// <param name="Texto_despues"></param>
        /// <returns></returns>
        public int PieDOCX(string Texto_antes, Boolean numbered, int Alignment, int Border, string Texto_despues)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // Uses the custom footer style once FontPieDOCX has made one; Texto_antes and
                // Texto_despues go to AddFooter on either side of the numbered flag, with no logo
                // and no extra text.
                string styleId = (EstiloPie.Length > 0 ? EstiloPie : EstiloPieDefecto);
                docxI.AddFooter(Texto_antes, numbered, Texto_despues, styleId, Alignment, Border, "", 0, "");
                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public int OpenDOCX()
        {
            int OK = 0;

            try
            {
                // Returns 1 at once when a document is already open, without checking that it is
                // the file named by NameDOCX.
                if (docxI != null)
                {
                    return 1;
                }

                ///Crear documento DOCX                
                docxI = new Docx();

                // Otherwise a fresh wrapper opens NameDOCX, the path from the last ConfigurarDOCX
                // call, and the return value follows Abrir's result.
                if (docxI.Abrir(NameDOCX))
                {
                    OK = 1;
                }
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int CloseDOCX()
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // Passes the flag set by AddIndiceDOCX so Cerrar knows whether this document holds
                // a table of contents.
                if (docxI.Cerrar(AddTblContenido))
                {
                    OK = 1;
                }
                // docxI is dropped even when Cerrar returns false, so later calls return 0 until
                // ConfigurarDOCX or OpenDOCX runs; it stays set only when Cerrar throws.
                docxI = null;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int SaveDOCX()
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // Works like CloseDOCX but always passes false, so no table-of-contents handling
                // is asked for even after AddIndiceDOCX; docxI is dropped as well.
                if (docxI.Cerrar(false))
                {
                    OK = 1;
                }
                docxI = null;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }
        
        /// <summary>
        //// Fuente de la cabecera y pie
        /// </summary>
        /// <param name="fontname"></param>
        /// <param name="size"></param>
        /// <param name="style"></param>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        /// <returns></returns>
        public int FontCabeceraDOCX(string fontname, float size, int style, int red, int green, int blue)
        {
            int OK = 0;         

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // Each Font*DOCX method follows one pattern: GetNameEstilo hands out a fresh
                // numbered id ("Cabecera 1", then "Cabecera 2"), CreaEstilo registers it, and the
                // field keeps the id so later content uses it instead of the default. Paragraphs
                // already written keep the style they had. Style bits are 1 bold, 2 italic, 4
                // underline and 8 strikeout.
                EstiloCabecera = GetNameEstilo("Cabecera");
                OK = CreaEstilo(EstiloCabecera, EstiloCabecera, "", false, fontname, size, style, red, green, 
                                blue, 9, 0, 0, 0, 0, 0, 0, false, 0, 1);                
		}
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int FontBoldDOCX(string fontname, float size, int style, int red, int green, int blue)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                boldStyle = GetNameEstilo("Resaltado");
                OK = CreaEstilo(boldStyle, boldStyle, "", false, fontname, size, style, red, green, blue, 9, 0, 0, 0, 0, 0, 0, false, 0, 1);
                // The bold style also becomes the header style, so later CabeceraDOCX headers and
                // cover titles use it, replacing any style an earlier FontCabeceraDOCX set.
                EstiloCabecera = boldStyle;
		    }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        /// <summary>
        //// Fuente normal
        /// </summary>
        /// <param name="fontname"></param>
        /// <param name="size"></param>
        /// <param name="style"></param>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        /// <returns></returns>
        public int FontNormalDOCX(string fontname, float size, int style, int red, int green, int blue)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                normalStyle = GetNameEstilo("Normal");
                // The normal style is read by CabeceraDOCX_2, CabeceraDOCX_LOGO and the cover
                // lines; body paragraphs use the Texto style instead.
                OK = CreaEstilo(normalStyle, normalStyle, "", false, fontname, size, style, red, green, blue, 9, 0, 0, 0, 0, 0, 0, false, 0, 1);
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        /// <summary>
        //// Fuente del pie
        /// </summary>
        /// <param name="fontname"></param>
        /// <param name="size"></param>
        /// <param name="style"></param>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        /// <returns></returns>
        public int FontPieDOCX(string fontname, float size, int style, int red, int green, int blue)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // Read by PieDOCX only; the footers from CabeceraDOCX_2 and CabeceraDOCX_LOGO use
                // the normal style.
                EstiloPie = GetNameEstilo("Píe");
			    OK = CreaEstilo(EstiloPie, EstiloPie, "", false, fontname, size, style, red, green, blue, 9, 0, 0, 0, 0, 0, 0, false, 0, 1);
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int FontCapituloDOCX(string fontname, float size, int style, int red, int green, int blue)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                EstiloCapitulo = GetNameEstilo("Capítulos");
                // Chapter styles get level 0, 10 pt of space before and 6 pt after converted to
                // millimetres, and SaltoPag true, matching the default chapter style apart from
                // the font.
                OK = CreaEstilo(EstiloCapitulo, EstiloCapitulo, "", false, fontname, size, style, red, green, blue, 0, 0,
                                Utilidades.pt_a_mm(10), Utilidades.pt_a_mm(6), 0, 0, 0, true, 0, 1);
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int FontSubCapituloDOCX(string fontname, float size, int style, int red, int green, int blue)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                EstiloSubCapitulo = GetNameEstilo("SubCapítulos");
                // Level 1 with 8 pt before and 6 pt after, no page break.
                OK = CreaEstilo(EstiloSubCapitulo, EstiloSubCapitulo, "", false, fontname, size, style, red, green, blue, 1, 0,
                               Utilidades.pt_a_mm(8), Utilidades.pt_a_mm(6), 0, 0, 0, false, 0, 1);
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int FontSeccionDOCX(string fontname, float size, int style, int red, int green, int blue)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                EstiloSeccion = GetNameEstilo("Sección");
                // Level 2 with 2 pt before and 6 pt after; FontSubSeccionDOCX uses the same
                // spacing at level 3.
                OK = CreaEstilo(EstiloSeccion, EstiloSeccion, "", false, fontname, size, style, red, green, blue, 2, 0,
                                Utilidades.pt_a_mm(2), Utilidades.pt_a_mm(6), 0, 0, 0, false, 0, 1);
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int FontSubSeccionDOCX(string fontname, float size, int style, int red, int green, int blue)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                EstiloSubSeccion = GetNameEstilo("SubSección");
                OK = CreaEstilo(EstiloSubSeccion, EstiloSubSeccion, "", false, fontname, size, style, red, green, blue, 3, 0,
                                Utilidades.pt_a_mm(2), Utilidades.pt_a_mm(6), 0, 0, 0, false, 0, 1);
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="fontname"></param>
        /// <param name="size"></param>
        /// <param name="style"></param>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        /// <returns></returns>
        public int FontTextoDOCX(string fontname, float size, int style, int red, int green, int blue)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                EstiloTexto = GetNameEstilo("Texto");
                // The Texto style is read by AddParrafoDOCX, the phrase methods, RTF and file
                // paragraphs, and tree nodes.
                OK = CreaEstilo(EstiloTexto, EstiloTexto, "", false, fontname, size, style, red, green, blue, 9, 0, 0, 0, 0, 0, 0, false, 0, 1);
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int FontTextoTBLDOCX(string fontname, float size, int style, int red, int green, int blue)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                EstiloTextoTBL = GetNameEstilo("Texto Tabla");
                // 2 pt is set on the before, after, left and right spacing. This style is read for
                // body cells and is also the style AddTabla passes to AddBodyTabla.
                OK = CreaEstilo(EstiloTextoTBL, EstiloTextoTBL, "", false, fontname, size, style, red, green, blue, 9, 0,
                                Utilidades.pt_a_mm(2), Utilidades.pt_a_mm(2), Utilidades.pt_a_mm(2), Utilidades.pt_a_mm(2), 0, false, 0, 1);
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int FontTextoCabTBLDOCX(string fontname, float size, int style, int red, int green, int blue)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                EstiloTextoCabTBL = GetNameEstilo("Texto Cabecera Tabla");
                // Read for cells added before EndCabeceraTablaDOCX and always by AddCellDOCX_BOLD
                // and AddCellDOCX_CAB.
                OK = CreaEstilo(EstiloTextoCabTBL, EstiloTextoCabTBL, "", false, fontname, size, style, red, green, blue, 9, 0,
                                Utilidades.pt_a_mm(2), Utilidades.pt_a_mm(2), Utilidades.pt_a_mm(2), Utilidades.pt_a_mm(2), 0, false, 0, 1);
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }
        public int SetMarginLeftCellDOCX(float Margin)
        {
            int OK = 0;

            try
            {
                MarginLeftCell = Margin;
                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int ColorCabTBLDOCX(int red, int green, int blue)
        {
            int OK = 0;
            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // Color.FromArgb throws ArgumentException for a channel outside 0 to 255; the
                // catch reports it, the colour keeps its previous value and 0 is returned.
                ColorCabTBL = Color.FromArgb(red, green, blue);
                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        /// <summary>
        /// Color de fondo de las celdas de la tabla
        /// </summary>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        /// <returns></returns>
        public int ColorTBLDOCX(int red, int green, int blue)
        {
            int OK = 0;
            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // Body-cell background for cells added after EndCabeceraTablaDOCX and for
                // AddCellDOCX_BOLD; the same range rule as the header colour applies.
                ColorTBL = Color.FromArgb(red, green, blue);
                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }
        
        /// <summary>
        /// Color del pen de la tabla
        /// </summary>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        /// <returns></returns>
        public int ColorPenTBLDOCX(int red, int green, int blue)
        {
            int OK = 0;
            if (docxI == null)
            {
                return OK;
            }

            try
            {
                ColorPenTBL = Color.FromArgb(red, green, blue);
                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }
            
            return OK;
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="TextoIndice"></param>
        /// <param name="Logotipo"></param>
        /// <param name="PosLogo">Posición del logotipo (0-Izquierda; 1-Centro; 2-Derecha)</param>
        /// <param name="LogotipoPie"></param>
        /// <param name="PosLogoPie"></param>
        /// <returns></returns>
        public int AddIndiceDOCX(string TextoIndice, string Logotipo, int PosLogo, string LogotipoPie, int PosLogoPie, Boolean LinHorzPie)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                ///insertar indice
                docxI.AddTablaContenido(TextoIndice);
                
                // Set only after AddTablaContenido returns without throwing, so CloseDOCX asks
                // Cerrar for table-of-contents handling only when the insertion went through.
                AddTblContenido = true;
                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }
            
            return OK;
        }

        public int OpenCapituloDOCX(string Texto, int number)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                string Cap = "";
                // A positive number gives a prefix such as "3. Texto"; zero or a negative number
                // gives the bare text.
                if (number > 0)
                {
                    Cap = number.ToString() + ". ";
                }
                Cap += Texto;

                string styleId = (EstiloCapitulo.Length > 0 ? EstiloCapitulo : EstiloCapituloDefecto);
                // The counters change only when AddBodyParagraph returns true. NumberCapitulo
                // takes number as given, so after OpenCapituloDOCX("X", 0) a numbered subchapter
                // reads "0.1. ".
                if (docxI.AddBodyParagraph(Cap, styleId, true))
                {
                    NumberCapitulo = number;
                    NumberSubcapitulo = 0;
                    NumberSeccion = 0;
                    NumberSubSeccion = 0;

                    OK = 1;
                }
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int CloseCapituloDOCX()
        {
            int OK = 0;

            try
            {
                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int AddSubCapituloDOCX(string Texto, Boolean IsNumber)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // The counters advance before the paragraph is added and even when IsNumber is
                // false, so an unnumbered heading still uses up a slot: after chapter 2, an
                // unnumbered then a numbered subchapter gives "2.2. " for the second.
                NumberSubcapitulo++;
                NumberSeccion = 0;
                NumberSubSeccion = 0;
            
                string Cap = "";
                if (IsNumber)
                {
                    Cap = NumberCapitulo.ToString() + "." + NumberSubcapitulo.ToString() + ". ";
                }
                Cap += Texto;
                
                string styleId = (EstiloSubCapitulo.Length > 0 ? EstiloSubCapitulo : EstiloSubCapituloDefecto);
                if (docxI.AddBodyParagraph(Cap, styleId, true))
                {
                    OK = 1;
                }
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Texto"></param>
        /// <param name="IsNumber"></param>
        /// <param name="Nivel">1-Capitulo; 2-Subcapitulo; 3-Seccion; 4-Sub-Seccion</param>
        /// <returns></returns>
        public int AddSubCapituloDOCX_Nivel(string Texto, Boolean IsNumber, int Nivel)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // Level 1 pre-increments NumberCapitulo, so chapters added here follow on from the
                // last one and are numbered whenever the new value is positive, whatever IsNumber
                // says. Any level other than 1, 2 or 3, including 0 and negatives, is written as a
                // subsection.
                switch(Nivel)
                {
                    case 1:
                        OK = OpenCapituloDOCX(Texto, ++NumberCapitulo);
                        break;
                    case 2:
                        OK = AddSubCapituloDOCX(Texto, IsNumber);
                        break;
                    case 3:
                        OK = AddSeccionDOCX(Texto, IsNumber);
                        break;
                    default:
                        OK = AddSubSeccionDOCX(Texto, IsNumber);
                        break;
                }
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int AddSeccionDOCX(string Texto, Boolean IsNumber)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // With chapter 2, subchapter 1 and this as the third section, the prefix is
                // "2.1.3. "; subsections start again at zero.
                NumberSeccion++;
                NumberSubSeccion = 0;
                string Cap = "";
                if (IsNumber)
                {
                    Cap = NumberCapitulo.ToString() + "." + NumberSubcapitulo.ToString() + "." + NumberSeccion.ToString() + ". ";
                }
                Cap += Texto;

                string styleId = (EstiloSeccion.Length > 0 ? EstiloSeccion : EstiloSeccionDefecto);
                if (docxI.AddBodyParagraph(Cap, styleId, true))
                {
                    OK = 1;
                }

                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int AddSubSeccionDOCX(string Texto, Boolean IsNumber)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // Higher counters are left as they are, so a numbered subsection straight after
                // chapter 2 reads "2.0.0.1. ", and one after section 2.1.3 reads "2.1.3.1. ".
                NumberSubSeccion++;
                string Cap = "";
                if (IsNumber)
                {
                    Cap = NumberCapitulo.ToString() + "." + NumberSubcapitulo.ToString() + "." + NumberSeccion.ToString() + "." + NumberSubSeccion.ToString() + ". ";
                }
                Cap += Texto;

                string styleId = (EstiloSubSeccion.Length > 0 ? EstiloSubSeccion : EstiloSubSeccionDefecto);
                if (docxI.AddBodyParagraph(Cap, styleId, true))
                {
                    OK = 1;
                }
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Texto"></param>
        /// <param name="Alignment">0-Izquierda; 1-Centro; 2-Derecha</param>
        /// <param name="Indentation">Indentación</param>
        /// <param name="isKeepNext"></param>
        /// <returns></returns>
        public int AddParrafoDOCX(string Texto, int Alignment, int Indentation, Boolean isKeepNext = false)
        {
            // Each '\n'-separated line becomes its own paragraph in the text style, and isKeepNext
            // applies to every one of them. Texto must not be null, since it is split before any
            // catch.
            string[] ArrTexto = Texto.Split('\n');
            for (int i = 0; i < ArrTexto.Length; ++i)
            {
                AddParrafo(ArrTexto[i], Alignment, Indentation, (EstiloTexto.Length > 0 ? EstiloTexto : EstiloTextoDefecto), "", 0, 0, 0, 0, 0, isKeepNext);
            }

            return 1;
        }

        public int AddParrafoFontDOCX(string Texto, int Alignment, int Indentation, string fontname, float size, int style,
            int red, int green, int blue, Boolean isKeepNext = false)
        {
            // An empty Estilo makes AddParrafo apply the font, size, style bits and colour given
            // here to the run; the paragraph itself still takes the text style.
            return AddParrafo(Texto, Alignment, Indentation, "", fontname, size, style, red, green, blue, isKeepNext);
        }

        public int AddParrafo(string Texto, int Alignment, int Indentation, string Estilo, string fontname="", float size=0, int style=0, int red=0, int green=0, int blue=0, Boolean isKeepNext = false)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {                
                string strfont = fontname;
                // A non-empty Estilo names the paragraph style; an empty one falls back to the
                // current text style.
                string styleId = (EstiloTexto.Length > 0 ? EstiloTexto : EstiloTextoDefecto);
                if (Estilo.Length > 0)
                {
                    styleId = Estilo;
                }

                docxI.Paragraph_Begin("", styleId, 0, false);

                int Color = 0;                
                // Explicit run formatting applies only when Estilo is empty: then the style bits,
                // colour and size are used; otherwise they are passed as false, empty and 0.
                // fontname is passed through in both cases.
                Boolean bold = (Estilo.Length == 0 ? System.Convert.ToBoolean(style & 1) : false);
                Boolean italic = (Estilo.Length == 0 ? System.Convert.ToBoolean(style & 2) : false);
                Boolean underline = (Estilo.Length == 0 ? System.Convert.ToBoolean(style & 4) : false);
                Boolean strikeout = (Estilo.Length == 0 ? System.Convert.ToBoolean(style & 8) : false);
                string strcolor = (Estilo.Length == 0 ? Utilidades.RGB_a_String((byte)red, (byte)green, (byte)blue) : "");
                // The cast applies to size before the doubling, so 10.5 gives 20 and 11 gives 22.
                int fontsize = (Estilo.Length == 0 ? (int)size * 2 : 0);

                // The indentation is converted with pt_a_mm and multiplied by 10; an Indentation
                // of 0 gives 0.
                float espaciado = Utilidades.pt_a_mm(Convert.ToSingle(Indentation)) * 10;
                
                docxI.Paragraph_AddFrase(Texto, strfont, fontsize, bold, italic, underline, strikeout, Color, strcolor);
                
                docxI.Paragraph_EndBodyAdd(espaciado, Alignment, isKeepNext);

                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="Texto"></param>
        /// <param name="Alignment">0-Izquierda; 1-Centro; 2-Derecha</param>
        /// <param name="Indentation">Indentación</param>
        /// <returns></returns>
        public int AddParrafoDOCX_RTF(string Texto, int Alignment, int Indentation
        )
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {                
                // AddRTFToParrafo takes a file path, so the RTF text is written to TMP.rtf in the
                // application's startup folder and deleted after it is embedded.
                string NameFileRTF = System.Windows.Forms.Application.StartupPath + "\\TMP.rtf";
                // Ids read "AltChunkId1", "AltChunkId2" and so on, one per embedded RTF or file,
                // sharing the counter with AddParrafoDOCX_FILE.
                string altChunkId1 = "AltChunkId" + NumParrafoRTF.ToString();
                
                FileStream writerFileStream = new FileStream(NameFileRTF, FileMode.Create, FileAccess.Write);
                StreamWriter writer = new StreamWriter(writerFileStream);
                writer.Write(Texto);
                writer.Close();
                writerFileStream.Close();

                string styleId = (EstiloTexto.Length > 0 ? EstiloTexto : EstiloTextoDefecto);
                docxI.Paragraph_Begin("", styleId, 0, false);
                
                docxI.AddRTFToParrafo(NameFileRTF, altChunkId1);

                float espaciado = Utilidades.pt_a_mm(Convert.ToSingle(Indentation)) * 10;
                // This paragraph is ended with alignment value 3 and the converted indentation.
                docxI.Paragraph_EndBodyAdd(espaciado, 3, false);
                               
                NumParrafoRTF++;

                File.Delete(NameFileRTF);
                
                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int AddParrafoDOCX_FILE(string ext, string NameFile, string Texto, int Alignment, int Indentation)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                string NameFileRTF = "";                
                // The temporary file takes the given extension, so ext "docx" gives FILETMP.docx
                // in the startup folder; it is deleted once embedded.
                NameFileRTF = System.Windows.Forms.Application.StartupPath + "\\FILETMP." + ext;

                // A non-empty NameFile is copied over any earlier temporary file; an empty one
                // means Texto itself is written as the file's content.
                if (NameFile.Length > 0)
                {
                    System.IO.File.Copy(NameFile, NameFileRTF, true);
                }
                
                string altChunkId1 = "AltChunkId" + NumParrafoRTF.ToString();

                if (NameFile.Length == 0)
                {
                    FileStream writerFileStream = new FileStream(NameFileRTF, FileMode.Create, FileAccess.Write);
                    StreamWriter writer = new StreamWriter(writerFileStream);
                    writer.Write(Texto);
                    writer.Close();
                    writerFileStream.Close();
                }

                string styleId = (EstiloTexto.Length > 0 ? EstiloTexto : EstiloTextoDefecto);
                docxI.Paragraph_Begin("", styleId, 0, false);

                // RemoveHeadersAndFooters runs on the temporary copy, so the file named by
                // NameFile is not handed to it.
                docxI.RemoveHeadersAndFooters(NameFileRTF);
                docxI.AddFILEToParrafo(ext, NameFileRTF, altChunkId1);
                
                float espaciado = Utilidades.pt_a_mm(Convert.ToSingle(Indentation)) * 10;
                docxI.Paragraph_EndBodyAdd(espaciado, Alignment, false);

                NumParrafoRTF++;

                File.Delete(NameFileRTF);

                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int AddFraseDOCX(string Texto, Boolean IsSubindice, Boolean IsSuperindice, Boolean IsCarGriego)
        {
            // Passing the text style switches off explicit run formatting in AddFrase, so the run
            // follows the paragraph style.
            return AddFrase(Texto, IsSubindice, IsSuperindice, IsCarGriego, (EstiloTexto.Length > 0 ? EstiloTexto : EstiloTextoDefecto), "", 0, 0, 0, 0, 0);
        }

        public int AddFraseFontDOCX(string Texto, Boolean IsSubindice, Boolean IsSuperindice, Boolean IsCarGriego,
            string fontname, float size, int style, int red, int green, int blue)
        {
            // An empty Estilo makes AddFrase apply this font, size, style bits and colour to the
            // run.
            return AddFrase(Texto, IsSubindice, IsSuperindice, IsCarGriego, "", fontname, size, style, red, green, blue);
        }

        public int AddFrase(string Texto, Boolean IsSubindice, Boolean IsSuperindice, Boolean IsCarGriego,
            string Estilo, string fontname = "", float size = 0, int style = 0, int red = 0, int green = 0, int blue = 0)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                string strfont = fontname;
                // IsCarGriego replaces any fontname with Symbol.
                if (IsCarGriego)
                {
                    strfont = "Symbol";
                }

                // The first run after a close opens a paragraph in the text style; the Estilo
                // argument does not choose this paragraph's style and only decides whether
                // explicit formatting applies.
                if (IsBeginFrase)
                {
                    string styleId = (EstiloTexto.Length > 0 ? EstiloTexto : EstiloTextoDefecto);
                    docxI.Paragraph_Begin("", styleId, 0, false);
                }

                int Color = 0;
                // The value passed for the run is -2 for a subscript, 2 for a superscript and 0
                // otherwise; when both flags are true the superscript value wins.
                if (IsSubindice)
                {
                    Color = -2;
                }
                if (IsSuperindice)
                {
                    Color = 2;
                }

                Boolean bold = (Estilo.Length == 0 ? System.Convert.ToBoolean(style & 1) : false);
                Boolean italic = (Estilo.Length == 0 ? System.Convert.ToBoolean(style & 2) : false);
                Boolean underline = (Estilo.Length == 0 ? System.Convert.ToBoolean(style & 4) : false);
                Boolean strikeout = (Estilo.Length == 0 ? System.Convert.ToBoolean(style & 8) : false);
                string strcolor = (Estilo.Length == 0 ? Utilidades.RGB_a_String((byte)red, (byte)green, (byte)blue) : "");
            
                int fontsize = (Estilo.Length == 0 ? (int)size * 2 : 0);

                docxI.Paragraph_AddFrase(Texto, strfont, fontsize, bold, italic, underline, 
                                         strikeout, Color, strcolor);
                // Cleared only after the run was added; when Paragraph_AddFrase throws, the flag
                // keeps its value and the next call opens a paragraph again.
                IsBeginFrase = false;

                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="Alignment">0-Izquierda; 1-Centro; 2-Derecha</param>
        /// <returns></returns>
        public int EndFraseDOCX(int Alignment, int Indentation)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // Closes the paragraph the phrase calls built, using the given alignment and the
                // same indentation conversion as AddParrafo, and lets the next AddFrase open a new
                // one.
                float espaciado = Utilidades.pt_a_mm(Convert.ToSingle(Indentation)) * 10;
                docxI.Paragraph_EndBodyAdd(espaciado, Alignment, false);
                IsBeginFrase = true;
                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="FileImagen"></param>
        /// <param name="Border"></param>
        /// <param name="BorderWidth"></param>
        /// <param name="urx"></param>
        /// <param name="ury"></param>
        /// <param name="Width_menos"></param>
        /// <param name="Height_menos"></param>
        /// <param name="Alignment">0-Izquierda; 1-Centro; 2-Derecha</param>
        /// <returns></returns>
        public int AddImagenDOCX(string FileImagen, int Border, float BorderWidth, float urx = 0, float ury = 0, int Width_menos = 0, int Height_menos = 0, int Alignment = 0 )
        {
            int OK = 0;

            // An empty name or a file that does not exist returns 0 with no message.
            if (docxI == null || FileImagen.Length == 0 || !System.IO.File.Exists(FileImagen))
            {
                return OK;
            }

            try
            {
                ///load image object
                if (urx == 0)
                {
                    // With urx 0, ResizeImage fits the image into the printable area less
                    // Width_menos and Height_menos and writes the result back into urx and ury. A
                    // non-zero urx is used as given together with ury. AddCell subtracts 20 and
                    // 200 this way for images in cells.
                    Utilidades.ResizeImage(FileImagen, true, Convert.ToInt32(docxI.WidthPapel) - Width_menos, Convert.ToInt32(docxI.HeightPapel) - Height_menos, ref urx, ref ury);
                }
                // Sizes are in points here and converted to millimetres for AddImage; Alignment is
                // passed as given.
                docxI.AddImage(FileImagen, Utilidades.pt_a_mm(urx), Utilidades.pt_a_mm(ury), null, null, Alignment);
                
                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }
        
        public int AddTablaDOCX(int columns, string headerwidths, bool AjustWidth, int Alignment,
                                int Border, float Padding, float Offset, bool HayHeaders, int NRowHeaders, Boolean margen, Boolean drawborderinterior)
        {
            // A plain table passes null for both tree arguments.
            object parentNode = null;
            return AddTabla(columns, headerwidths, AjustWidth, Alignment, Border, Padding, Offset, HayHeaders, NRowHeaders, parentNode, null, margen, drawborderinterior);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="headerwidths"></param>
        /// <param name="AjustWidth"></param>
        /// <param name="Alignment"></param>
        /// <param name="Border">Cabecera</param>
        /// <param name="Padding"></param>
        /// <param name="Offset"></param>
        /// <param name="HayHeaders"></param>
        /// <param name="NRowHeaders"></param>
        /// <param name="parentNode">Arbol</param>
        /// <param name="drawborderinterior">Sin Bordes interiores</param>
        /// <returns></returns>
        public int AddTablaDOCX_Arbol(int columns, string headerwidths, bool AjustWidth, int Alignment,
            int Border, float Padding, float Offset, bool HayHeaders, int NRowHeaders, 
            object parentNode, Boolean margen, Boolean drawborderinterior)
        {
            // Same as AddTablaDOCX but with parentNode passed through to AddTabla.
            return AddTabla(columns, headerwidths, AjustWidth, Alignment, Border, Padding, Offset, HayHeaders, NRowHeaders, parentNode, null, margen, drawborderinterior);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="headerwidths"></param>
        /// <param name="AjustWidth"></param>
        /// <param name="Alignment"></param>
        /// <param name="Border">Cabecera</param>
        /// <param name="Padding"></param>
        /// <param name="Offset"></param>
        /// <param name="HayHeaders"></param>
        /// <param name="NRowHeaders"></param>
        /// <param name="parentNode">Arbol</param>
        /// <param name="grupoParent">Grupo padre</param>
        /// <param name="drawborderinterior">Sin bordes interiores</param>
        /// <returns></returns>
        public int AddTabla(int columns, string headerwidths, bool AjustWidth, int Alignment,
           int Border, float Padding, float Offset, bool HayHeaders, int NRowHeaders, 
           object parentNode, object grupoParent, Boolean margen, Boolean drawborderinterior)
        {
            int OK = 0;
            float TotalAnchWidth = 0;
            
            if (docxI == null)
            {
                return OK;
            }

            try
            {
                //Crear tabla
                docxI.AddBodyTabla((EstiloTextoTBL.Length > 0 ? EstiloTextoTBL : EstiloTextoTBLDefecto), Border, false, false, false, false, margen, drawborderinterior);

                // Anchuras
                if (headerwidths.Length > 0)
                {
                    // Widths are comma-separated and must number exactly columns; any other count
                    // leaves the table without explicit column widths.
                    string[] Widths = headerwidths.Split(',');
                    if (Widths.Length == columns)
                    {
                        TotalAnchWidth = 0;
                        float[] AnchWidth = new float[columns];
                        for (int i = 0; i < columns; ++i)
                        {
                            // Dots become commas before Convert.ToSingle, which parses with the
                            // current culture; each width is then multiplied by 10 and summed.
                            Widths[i] = Widths[i].Replace(".", ",");
                            AnchWidth[i] = Convert.ToSingle(Widths[i])*10;

                            TotalAnchWidth += AnchWidth[i];
                        }

                        // With AjustWidth, each width becomes its share of WidthPapel: "30,70"
                        // gives 300 and 700 of a 1000 total, so 30 % and 70 % of the printable
                        // width. Without it, the scaled value itself is passed through pt_a_mm to
                        // Tabla_AddCol.
                        for (int i = 0; i < columns; ++i)
                        {
                            if (AjustWidth)
                            {
                                float Porcentaje = (AnchWidth[i] * 100) / TotalAnchWidth;
                                AnchWidth[i] = docxI.WidthPapel * Porcentaje / 100F;
                            }
                            docxI.Tabla_AddCol(Utilidades.pt_a_mm(AnchWidth[i]));
                        }
                    }
                }
                
                // The cursor starts again at column 0 in header mode, and the span arrays are
                // sized to the column count; with columns 0, the first AddCell indexes an empty
                // array, which the catch reports.
                IsEndCabTblSel = false;

                ColActTbl = 0;
                NumColTbl = columns;
                ProxRowspan = new int[NumColTbl];
                ProxColspan = new int[NumColTbl];
                ProxBorder = new int[NumColTbl];

                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="RepetirPag">Repetir encabezado en la sigueinte página (Add 2013/9/16)</param>
        /// <returns></returns>
        public int EndCabeceraTablaDOCX(Boolean RepetirPag)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // From here on, cells take the body style and colour and new rows are begun as
                // non-header rows.
                IsEndCabTblSel = true;
                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        /// <summary>
        /// Añadir fila en la tabla DOCX
        /// </summary>
        /// <returns></returns>
        public int AddRowDOCX()
        {
            return 1;
        }

        public int AddCellImageDOCX(string StrImage, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column, float Vertical, int HeightRow = 0)
        {
            // Style and background follow the header or body state, as in AddCellDOCX.
            string EstiloAux = "";

            if (!IsEndCabTblSel)
            {
                EstiloAux = (EstiloTextoCabTBL.Length > 0 ? EstiloTextoCabTBL : EstiloTextoCabTBLDefecto);
            }
            else
            {
                EstiloAux = (EstiloTextoTBL.Length > 0 ? EstiloTextoTBL : EstiloTextoTBLDefecto);
            }

            Color ColorAux = Color.Empty;
            if (!IsEndCabTblSel)
            { // Fondo cabecera tabla
                ColorAux = (ColorCabTBL == Color.Empty ? ColorCabTBLDefecto : ColorCabTBL);
            }
            else
            { // Fondo celdas tabla
                ColorAux = (ColorTBL == Color.Empty ? ColorTBLDefecto : ColorTBL);
            }

            // The cell has empty text and border 0 (no borders per the docs); AddCell inserts the
            // image between opening and closing the cell.
            return AddCell(true, "", Colspan, Rowspan, EstiloAux, ColorAux, HorizontalAlignment, VerticalAlignment, row, column, 0, "", 0, 0, 0, 0, 0, StrImage, HeightRow);
        }
        
        /// <summary>
        /// AddCellDOCX(Texto, Colspan, Rowspan, igAlignLeft, VertAlignMiddle, row, column);
        /// </summary>
        /// <param name="Texto"></param>
        /// <param name="Colspan"></param>
        /// <param name="Rowspan"></param>
        /// <param name="HorizontalAlignment"></param>
        /// <param name="VerticalAlignment"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="Vertical"></param>
        /// <returns></returns>
        public int AddCellDOCX(string Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column, float Vertical)
        {
            // Header or body style and colour depend on whether EndCabeceraTablaDOCX has been
            // called; the border takes AddCell's default of 15.
            string EstiloAux = "";
            
            if (!IsEndCabTblSel)
            {
                EstiloAux = (EstiloTextoCabTBL.Length > 0 ? EstiloTextoCabTBL : EstiloTextoCabTBLDefecto);
            }
            else
            {
                EstiloAux = (EstiloTextoTBL.Length > 0 ? EstiloTextoTBL : EstiloTextoTBLDefecto);
            }

            Color ColorAux = Color.Empty;
            if (!IsEndCabTblSel)
            { // Fondo cabecera tabla
                ColorAux = (ColorCabTBL == Color.Empty ? ColorCabTBLDefecto : ColorCabTBL);
            }
            else
            { // Fondo celdas tabla
                ColorAux = (ColorTBL == Color.Empty ? ColorTBLDefecto : ColorTBL);
            }

            return AddCell(true, Texto, Colspan, Rowspan, EstiloAux, ColorAux, HorizontalAlignment, VerticalAlignment, row, column);
        }

        public int AddCellDOCX_BOLD(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column)
        {
            // Header text style on the body background, whatever the header state.
            string EstiloAux = (EstiloTextoCabTBL.Length > 0 ? EstiloTextoCabTBL : EstiloTextoCabTBLDefecto);

            Color ColorAux = (ColorTBL == Color.Empty ? ColorTBLDefecto : ColorTBL);

            return AddCell(true, Texto, Colspan, Rowspan, EstiloAux, ColorAux, HorizontalAlignment, VerticalAlignment, row, column);
        }

        public int AddCellDOCX_CAB(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column)
        {
            // Header text style and header background, whatever the header state.
            string EstiloAux = (EstiloTextoCabTBL.Length > 0 ? EstiloTextoCabTBL : EstiloTextoCabTBLDefecto);

            Color ColorAux = (ColorCabTBL == Color.Empty ? ColorCabTBLDefecto : ColorCabTBL);

            return AddCell(true, Texto, Colspan, Rowspan, EstiloAux, ColorAux, HorizontalAlignment, VerticalAlignment, row, column);
        }

        public int AddCellDOCX_GRAY(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column)
        {
            // Body text style on the header background, whatever the header state.
            string EstiloAux = (EstiloTextoTBL.Length > 0 ? EstiloTextoTBL : EstiloTextoTBLDefecto);

            Color ColorAux = (ColorCabTBL == Color.Empty ? ColorCabTBLDefecto : ColorCabTBL);

            return AddCell(true, Texto, Colspan, Rowspan, EstiloAux, ColorAux, HorizontalAlignment, VerticalAlignment, row, column);
        }

        public int AddCellDOCXConBorde(string Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column, int Border)
        {
            string EstiloAux = "";

            if (!IsEndCabTblSel)
            {
                EstiloAux = (EstiloTextoCabTBL.Length > 0 ? EstiloTextoCabTBL : EstiloTextoCabTBLDefecto);
            }
            else
            {
                EstiloAux = (EstiloTextoTBL.Length > 0 ? EstiloTextoTBL : EstiloTextoTBLDefecto);
            }

            Color ColorAux = Color.Empty;
            if (!IsEndCabTblSel)
            { // Fondo cabecera tabla
                ColorAux = (ColorCabTBL == Color.Empty ? ColorCabTBLDefecto : ColorCabTBL);
            }
            else
            { // Fondo celdas tabla
                ColorAux = (ColorTBL == Color.Empty ? ColorTBLDefecto : ColorTBL);
            }

            // Same choice of style and colour as AddCellDOCX, with the caller's border bits
            // instead of 15.
            return AddCell(true, Texto, Colspan, Rowspan, EstiloAux, ColorAux, HorizontalAlignment, VerticalAlignment, row, column, Border);
        }

        public int AddCellDOCXConBorde_style(string Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column, int Border, int style, int HeightRow=0)
        {
            string EstiloAux = "";

            if (!IsEndCabTblSel)
            {
                EstiloAux = (EstiloTextoCabTBL.Length > 0 ? EstiloTextoCabTBL : EstiloTextoCabTBLDefecto);
            }
            else
            {
                EstiloAux = (EstiloTextoTBL.Length > 0 ? EstiloTextoTBL : EstiloTextoTBLDefecto);
            }

            Color ColorAux = Color.Empty;
            if (!IsEndCabTblSel)
            { // Fondo cabecera tabla
                ColorAux = (ColorCabTBL == Color.Empty ? ColorCabTBLDefecto : ColorCabTBL);
            }
            else
            { // Fondo celdas tabla
                ColorAux = (ColorTBL == Color.Empty ? ColorTBLDefecto : ColorTBL);
            }

            // Because Estilo is never empty here, only the bold bit of style has an effect,
            // through AddCell's extra bold check; HeightRow is passed for rows begun by this cell.
            return AddCell(true, Texto, Colspan, Rowspan, EstiloAux, ColorAux, HorizontalAlignment, VerticalAlignment, row, column, Border, "", 0, style, 0, 0, 0, "", HeightRow);
        }

        public int AddCellFontDOCX(string Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column, string fontname, float size, int style,
            int red, int green, int blue, float red_fondo, float green_fondo, float blue_fondo)
        {
            // The background channels are rounded by Convert.ToInt32, which rounds halves to even
            // (126.5 gives 126, 127.5 gives 128). An empty Estilo lets the font arguments apply,
            // with border 15.
            Color ColorAux = Color.FromArgb(System.Convert.ToInt32(red_fondo), System.Convert.ToInt32(green_fondo), System.Convert.ToInt32(blue_fondo));
            return AddCell(true, Texto, Colspan, Rowspan, "", ColorAux, HorizontalAlignment, VerticalAlignment, row, column, 15, fontname, size, style, red, green, blue);
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="Crear"></param>
        /// <param name="Texto"></param>
        /// <param name="Colspan"></param>
        /// <param name="Rowspan"></param>
        /// <param name="Estilo"></param>
        /// <param name="Color"></param>
        /// <param name="HorizontalAlignment"></param>
        /// <param name="VerticalAlignment"></param>
        /// <param name="row"></param>
        /// <param name="column"></param>
        /// <param name="Border">Sin borde=0; Superior=1; Izquierda=2; Inferior=4; Derecho=8</param>
        /// <param name="fontname"></param>
        /// <param name="size"></param>
        /// <param name="style">Negrita=1; Cursiva=2; Subrayado=4; Tachado=8</param>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        /// <param name="StrImage"></param>
        /// <param name="HeightRow"></param>
        /// <returns></returns>
        public int AddCell(Boolean Crear, string Texto, int Colspan, int Rowspan, string Estilo, System.Drawing.Color Color,
            int HorizontalAlignment, int VerticalAlignment, int row, int column, int Border = 15,
            string fontname = "", float size = 0, int style = 0, int red = 0, int green = 0, int blue = 0, string StrImage = "", int HeightRow = 0)
        {
            int OK = 0;
            // Subtracted from the printable width and height when an image is sized into a cell.
            int widthImage = 20;
            int heightImage = 200;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // Position 0 means no row is open, so one is begun, marked as a header row until
                // EndCabeceraTablaDOCX.
                if (ColActTbl == 0)
                {
                    docxI.Tabla_BeginFilaAdd(!IsEndCabTblSel, HeightRow);
                }

                int numColumn = ColActTbl;
                // Spans are passed to the wrapper as counts beyond the first cell: Colspan 1 and
                // Rowspan 1 give 0 and 0.
                int szColspan = Colspan - 1;
                int szRowspan = Rowspan - 1;
                string styleId = Estilo;
                // strcolor is the cell background from the Color argument; strcolor2 is the text
                // colour, set only when Estilo is empty.
                string strcolor = Utilidades.RGB_a_String(Color.R, Color.G, Color.B);

                int numcolor = 0;
                string strfont = fontname;
                // The bold bit of style forces bold even when Estilo is given; italic, underline,
                // strikeout, colour and size apply only without Estilo.
                Boolean bold = (Estilo.Length == 0 ? System.Convert.ToBoolean(style & 1) : false);
                if ((style != 0) && System.Convert.ToBoolean(style & 1))
                {
                    bold = true;
                }
                Boolean italic = (Estilo.Length == 0 ? System.Convert.ToBoolean(style & 2) : false);
                Boolean underline = (Estilo.Length == 0 ? System.Convert.ToBoolean(style & 4) : false);
                Boolean strikeout = (Estilo.Length == 0 ? System.Convert.ToBoolean(style & 8) : false);
                string strcolor2 = (Estilo.Length == 0 ? Utilidades.RGB_a_String((byte)red, (byte)green, (byte)blue) : "");
                int fontsize = (Estilo.Length == 0 ? (int)size * 2 : 0);

                // A cell spanning rows records the full Rowspan for its column and opens with span
                // value 1; the decrement that follows leaves the count of rows below still to be
                // covered. This branch does not skip columns still covered by an earlier span.
                if (szRowspan > 0)
                {
                    ProxRowspan[numColumn] = Rowspan;
                    docxI.Tabla_BeginCeldaAdd(numColumn, szColspan, 1, HorizontalAlignment, VerticalAlignment, Texto, styleId, Border, strcolor, strfont, fontsize, bold, italic,
                                              underline, strikeout, numcolor, strcolor2, Crear);

                    if (StrImage.Length > 0)
                    {
                        AddImagenDOCX(StrImage, 0, 0, 0, 0, widthImage, heightImage, 1);
                    }

                    docxI.Tabla_EndCeldaAdd();

                    if (ProxRowspan[numColumn] > 0)
                    {
                        ProxRowspan[numColumn]--;
                    }
                }
                else
                {
                    // Before a normal cell, every column still covered by an earlier vertical span
                    // gets an empty cell with span value 2 and the stored colspan and border.
                    // Example with 3 columns: a Rowspan 2 cell at column 0 leaves a count of 1; on
                    // the next row the first AddCell writes the covered cell at column 0, moves to
                    // column 1 and places its own text there.
                    while (ProxRowspan[numColumn] > 0)
                    {
                        docxI.Tabla_BeginCeldaAdd(numColumn, ProxColspan[numColumn], 2, HorizontalAlignment, VerticalAlignment, "", styleId, ProxBorder[numColumn], strcolor, strfont, fontsize, bold, italic,
                                              underline, strikeout, numcolor, strcolor2, Crear);
                        docxI.Tabla_EndCeldaAdd();

                        if (ProxRowspan[numColumn] > 0)
                        {
                            ProxRowspan[numColumn]--;
                        }

                        // Skipping a covered cell advances by its stored colspan plus one and can
                        // end the row and begin the next, so one call may write cells across a row
                        // boundary.
                        ColActTbl += ProxColspan[numColumn] + 1;
                        if (ColActTbl >= NumColTbl)
                        {
                            docxI.Tabla_EndFilaAdd();
                            ColActTbl = 0;
                        }
                        if (ColActTbl == 0)
                        {
                            docxI.Tabla_BeginFilaAdd(!IsEndCabTblSel, HeightRow);
                        }
                        numColumn = ColActTbl;
                    }

                    // After the loop the span count at this column is 0, so the cell opens with
                    // span value 0 and the requested colspan.
                    docxI.Tabla_BeginCeldaAdd(numColumn, szColspan, ProxRowspan[numColumn], HorizontalAlignment, VerticalAlignment, Texto, styleId, Border, strcolor, strfont, fontsize, bold, italic,
                                              underline, strikeout, numcolor, strcolor2, Crear);

                    if (StrImage.Length > 0)
                    {
                        AddImagenDOCX(StrImage, 0, 0, 0, 0, widthImage, heightImage, 1);
                    }

                    docxI.Tabla_EndCeldaAdd();
                }

                // Colspan minus one and the border are stored for the starting column, and the
                // cursor moves by Colspan: Colspan 2 at position 2 of a 3-column table gives 4,
                // which ends the row and resets the cursor to 0.
                ProxColspan[numColumn] = Colspan - 1;
                ProxBorder[numColumn] = Border;
                ColActTbl += Colspan;
                if (ColActTbl >= NumColTbl)
                {
                    docxI.Tabla_EndFilaAdd();
                    ColActTbl = 0;
                }
                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int AddTextCellDOCX(string Texto, Boolean IsSubindice, Boolean IsSuperindice, Boolean IsCarGriego)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // The chosen style only switches off explicit formatting in AddFrase; the
                // paragraph AddFrase opens still takes the text style.
                string EstiloAux = "";

                if (!IsEndCabTblSel)
                {
                    EstiloAux = (EstiloTextoCabTBL.Length > 0 ? EstiloTextoCabTBL : EstiloTextoCabTBLDefecto);
                }
                else
                {
                    EstiloAux = (EstiloTextoTBL.Length > 0 ? EstiloTextoTBL : EstiloTextoTBLDefecto);
                }
                AddFrase(Texto, IsSubindice, IsSuperindice, IsCarGriego, EstiloAux, "", 0, 0, 0, 0, 0);

                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int AddTextCellFontDOCX(string Texto, Boolean IsSubindice, Boolean IsSuperindice, Boolean IsCarGriego,
            string fontname, float size, int style, int red, int green, int blue)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                string EstiloAux = "";
                // An empty style lets the font, size, style bits and colour given here format the
                // run.
                AddFrase(Texto, IsSubindice, IsSuperindice, IsCarGriego, EstiloAux, fontname, size, style, red, green, blue);

                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int EndTextCellDOCX(int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // Style and colour follow the header or body state, as for a text cell.
                string EstiloAux = "";

                if (!IsEndCabTblSel)
                {
                    EstiloAux = (EstiloTextoCabTBL.Length > 0 ? EstiloTextoCabTBL : EstiloTextoCabTBLDefecto);
                }
                else
                {
                    EstiloAux = (EstiloTextoTBL.Length > 0 ? EstiloTextoTBL : EstiloTextoTBLDefecto);
                }
                Color ColorAux = Color.Empty;

                if (!IsEndCabTblSel)
                { // Fondo cabecera tabla
                    ColorAux = (ColorCabTBL == Color.Empty ? ColorCabTBLDefecto : ColorCabTBL);
                }
                else
                { // Fondo celdas tabla
                    ColorAux = (ColorTBL == Color.Empty ? ColorTBLDefecto : ColorTBL);
                }

                // Called with Crear false and empty text after the runs gathered by
                // AddTextCellDOCX or AddTextCellFontDOCX, so the cursor and span bookkeeping run
                // as for any other cell; one EndTextCellDOCX call ends each such cell.
                AddCell(false, "", Colspan, Rowspan, EstiloAux, ColorAux, HorizontalAlignment, VerticalAlignment, row, column);
                
                OK = 1;
                // Reset so the next AddTextCellDOCX opens a new paragraph for the next cell.
                IsBeginFrase = true;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        /// <summary>
        /// Finalizar tabla DOCX
        /// </summary>
        /// <returns></returns>
        public int EndTablaDOCX()
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // Closes the table body; the cursor and span fields are left as they are until the
                // next AddTabla resets them.
                docxI.Tabla_EndBodyAdd();

                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        /// <summary>
        /// Añadir árbol al docx
        /// </summary>
        /// <returns></returns>
        public int AddArbolDOCX()
        {
            return 1;
        }

        /// <summary>
        /// Añadir nodo al árbol del docx
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="Texto"></param>
        /// <param name="IsBold"></param>
        /// <param name="IsRel"></param>
        /// <returns></returns>
        public object AddNodoArbolDOCX(object parentNode, string Texto, Boolean IsBold, Boolean IsRel)
        {
            object newNode = null;

            if (docxI == null)
            {
                return newNode;
            }

            try
            {
                //Nodo siguiente
                string Key = (parentNode as string);
                
                //añadir Texto
                string styleId = (EstiloTexto.Length > 0 ? EstiloTexto : EstiloTextoDefecto);
                // The node is a paragraph in the text style holding one run, bold when IsBold is
                // true, with no explicit font, size or colour.
                docxI.Paragraph_Begin("", styleId, 0, false);
                
                string strfont = "";
                int Color = 0;
                Boolean bold = IsBold;
                Boolean italic = false;
                Boolean underline = false;
                Boolean strikeout = false;
                string strcolor = "";
                int fontsize = 0;

                docxI.Paragraph_AddFrase(Texto, strfont, fontsize, bold, italic, 
                                         underline, strikeout, Color, strcolor);
                
                // parentNode is expected to be a string holding a depth. A null or non-string
                // parent gives a null Key, which Convert.ToInt32 turns into 0; a non-numeric
                // string throws and the method returns null.
                int i = Convert.ToInt32(Key);
                // The depth is converted like an indentation: the root has 0, its children
                // pt_a_mm(1) times 10, and so on.
                float espaciado = Utilidades.pt_a_mm(Convert.ToSingle(i)) * 10;
                docxI.Paragraph_EndBodyAdd(espaciado, 0, false);

                // The returned handle is the child depth as a string: a root added with null
                // returns "1", and its children return "2".
                newNode = (i+1).ToString();
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return newNode;
        }

        public int SaltoPaginaDOCX()
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                docxI.AddSaltoPaginaToBody();
                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public int LineaBlancoDOCX()
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // Writes a one-space paragraph through AddParrafoDOCX, so it takes the current
                // text style, with alignment value 3.
                AddParrafoDOCX(" ", 3, 0);
                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        /// <summary>
        /// Writes nlin blank lines; zero or a negative count writes none, and errors are already
        /// shown inside LineaBlancoDOCX.
        /// </summary>
        void AddLineaBlanco(int nlin)
        {
            try
            {
                for (int i = 0; i < nlin; ++i)
                {
                    LineaBlancoDOCX();
                }
            }
            catch
            {
            }
        }
        
        public int PrevisualizarDOCX(string m_File)
        {
            int OK = 0;

            // Only an existing file is handed on; an empty name or missing file returns 0 with no
            // message.
            if (m_File.Length == 0 || !System.IO.File.Exists(m_File))
            {
                return OK;
            }

            try
            {
                // The path goes straight to Process.Start, which decides how the file is opened.
                System.Diagnostics.Process.Start(m_File);
                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public string GetFileFont(string fontname)
        {
            string NameFont = fontname;

            try
            {
                // Reads the value names of the Windows fonts registry key under LocalMachine; if
                // the key cannot be read, the catch returns fontname unchanged.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows NT\\CurrentVersion\\Fonts");
                string[] names = key.GetValueNames();

                foreach (string name in names)
                {
                    // The first value name that starts with fontname wins, so a short name can
                    // match a longer family listed earlier, such as "Arial" matching a name like
                    // "Arial Bold (TrueType)".
                    if (name.StartsWith(fontname))
                    {
                        string Resultado = Environment.GetEnvironmentVariable("windir");
                        // Builds the path as the Windows folder, then Fonts, then the registry
                        // value; when no name matches, fontname is returned as passed.
                        NameFont = Environment.GetEnvironmentVariable("windir") + "\\Fonts\\" + key.GetValue(name).ToString();
                        break;
                    }
                }
            }
            catch
            {
            }

            return NameFont;
        }

        /// <summary>
        /// Crea un estilo para los párrafos
        /// </summary>
        /// <param name="estiloId">Se obtiene con el <see cref="GetNameEstilo"/></param>
        /// <param name="estiloName"></param>
        /// <param name="basadoEn"></param>
        /// <param name="esDefault"></param>
        /// <param name="fontname"></param>
        /// <param name="size"></param>
        /// <param name="style"></param>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        /// <param name="pNvCapitulo">9-Texto normal</param>
        /// <param name="Border">Sin borde=0; Superior=1; Izquierda=2; Inferior=4; Derecho=8</param>
        /// <param name="pBefore_mm"></param>
        /// <param name="pAfter_mm"></param>
        /// <param name="pLeft_mm"></param>
        /// <param name="pRight_mm"></param>
        /// <param name="pFirstLine_mm"></param>
        /// <param name="SaltoPag"></param>
        /// <param name="pJustificado">0-Izquierda; 1-Centro; 2-Derecha</param>
        /// <param name="pEspaciado"></param>
        /// <returns></returns>
        public int CreaEstilo(string estiloId, string estiloName, string basadoEn, bool esDefault,
            string fontname, float size, int style, int red, int green, int blue, 
            int pNvCapitulo = 9, int Border = 0, float pBefore_mm = 0, float pAfter_mm = 0, float pLeft_mm = 0,
            float pRight_mm = 0, float pFirstLine_mm = 0, Boolean SaltoPag = false, int pJustificado = 0, float pEspaciado = 1)
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            try
            {
                // Registers the style under estiloId and estiloName; the font and paragraph
                // settings below are added to it before EstiloParrafo_End closes it, so this order
                // of calls must be kept.
                docxI.EstiloParrafo_Begin(estiloId, estiloName, basadoEn, esDefault);

                //fuente y tamaño y estilos
                Boolean bold = System.Convert.ToBoolean(style & 1);
                Boolean italic = System.Convert.ToBoolean(style & 2);
                Boolean underline = System.Convert.ToBoolean(style & 4);
                Boolean strikeout = System.Convert.ToBoolean(style & 8);
                string strcolor = Utilidades.RGB_a_String((byte)red, (byte)green, (byte)blue);
                
                // The cast applies before the doubling, so 10.5 gives 20 and 14 gives 28.
                int fontsize = (int)size * 2;
                
                docxI.EstiloParrafo_AddFont(fontname, fontsize, bold, italic, underline, strikeout, strcolor);

                //configurar parrafo para estilo
                docxI.EstiloParrafo_AddParrafo(pNvCapitulo, pBefore_mm, pAfter_mm, pLeft_mm, pRight_mm, pFirstLine_mm,
                                               SaltoPag, pJustificado, pEspaciado, Border);
                
                // Closing the style completes its registration; every CreaEstilo call runs its own
                // Begin and End pair.
                docxI.EstiloParrafo_End();

                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }
        
        public int CreaEstilosDefecto()
        {
            int OK = 0;

            if (docxI == null)
            {
                return OK;
            }

            // The defaults are all black: Arial 10 for bold, normal, text and table text (bold
            // only for the bold style), Arial 14 bold for the header and chapters, Arial 12 for
            // the footer, subchapters (bold) and table headers (bold), Arial 10 bold for sections
            // and subsections, and Symbol 10 for Greek. Heading levels 0 to 3 go to chapters
            // through subsections and 9 to every other style.
            try
            {
                //Negrita
                CreaEstilo(boldStyleDefecto, boldStyleDefecto, "", false, "Arial", 10, 1, 0, 0, 0, 9, 0, 0, 0, 0, 0, 0, false, 0, 1);
                
                //Normal
                CreaEstilo(normalStyleDefecto, normalStyleDefecto, "", false, "Arial", 10, 0, 0, 0, 0, 9, 0, 0, 0, 0, 0, 0, false, 0, 1);

                //Cabecera
                CreaEstilo(EstiloCabeceraDefecto, EstiloCabeceraDefecto, "", false, "Arial", 14, 1, 0, 0, 0, 9, 0, 0, 0, 0, 0, 0, false, 0, 1);
                
                //Píe
                CreaEstilo(EstiloPieDefecto, EstiloPieDefecto, "", false, "Arial", 12, 0, 0, 0, 0, 9, 0, 0, 0, 0, 0, 0, false, 0, 1);

                //Capítulos
                CreaEstilo(EstiloCapituloDefecto, EstiloCapituloDefecto, "", false, "Arial", 14, 1, 0, 0, 0, 0, 0,
                                                  Utilidades.pt_a_mm(10), Utilidades.pt_a_mm(6), 0, 0, 0, true, 0, 1);
                
                //SubCapítulos
                CreaEstilo(EstiloSubCapituloDefecto, EstiloSubCapituloDefecto, "", false, "Arial", 12, 1, 0, 0, 0, 1, 0,
                                                  Utilidades.pt_a_mm(8), Utilidades.pt_a_mm(6), 0, 0, 0, false, 0, 1);

                //Secciones
                CreaEstilo(EstiloSeccionDefecto, EstiloSeccionDefecto, "", false, "Arial", 10, 1, 0, 0, 0, 2, 0,
                                                  Utilidades.pt_a_mm(2), Utilidades.pt_a_mm(6), 0, 0, 0, false, 0, 1);

                //SubSecciones
                CreaEstilo(EstiloSubSeccionDefecto, EstiloSubSeccionDefecto, "", false, "Arial", 10, 1, 0, 0, 0, 3, 0,
                                                  Utilidades.pt_a_mm(2), Utilidades.pt_a_mm(6), 0, 0, 0, false, 0, 1);
                
                //Texto
                CreaEstilo(EstiloTextoDefecto, EstiloTextoDefecto, "", false, "Arial", 10, 0, 0, 0, 0, 9, 0, 0, 0, 0, 0, 0, false, 0, 1);

                //Texto Tabla
                CreaEstilo(EstiloTextoTBLDefecto, EstiloTextoTBLDefecto, "", false, "Arial", 10, 0, 0, 0, 0, 9, 0,
                           Utilidades.pt_a_mm(2), Utilidades.pt_a_mm(2), Utilidades.pt_a_mm(2), Utilidades.pt_a_mm(2), 0, false, 0, 1);

                //Cabecera Tabla
                CreaEstilo(EstiloTextoCabTBLDefecto, EstiloTextoCabTBLDefecto, "", false, "Arial", 12, 1, 0, 0, 0, 9, 0,
                           Utilidades.pt_a_mm(2), Utilidades.pt_a_mm(2), Utilidades.pt_a_mm(2), Utilidades.pt_a_mm(2), 0, false, 0, 1);

                //Griego
                CreaEstilo(EstiloCarGriegoDefecto, EstiloCarGriegoDefecto, "", false, "Symbol", 10, 0, 0, 0, 0, 9, 0, 0, 0, 0, 0, 0, false, 0, 1);

                OK = 1;
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return OK;
        }

        public string GetNameEstilo(string Estilo)
        {
            string nombre = Estilo;
            int num = 1;
            try
            {
                // Tries " 1", " 2" and so on after the base name until one is not in ListaEstilos,
                // then reserves it: the first "Texto" request gives "Texto 1", the next "Texto 2".
                while (true)
                {
                    nombre = Estilo + " " + num.ToString();
                    if (!ListaEstilos.Contains(nombre))
                    {
                        ListaEstilos.Add(nombre);
                        break;
                    }
                    ++num;
                }
            }
            catch (Exception exp)
            {
                MessageError(exp.Message, true);
            }

            return nombre;
        }

        public void MessageError(string Message, Boolean Mostrar)
        {
            // With Mostrar false nothing is shown; every caller in this class passes true, so each
            // caught error opens a modal message box that blocks until it is closed.
            if (Mostrar)
            {
                MessageBox.Show(Message);
            }
        }
    }
}
