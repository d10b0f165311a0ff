/*
 * Builds a PDF report with the Infragistics document model behind an integer API, where 1 means
 * success and 0 means the step was skipped or failed with its message shown. A caller first runs
 * ConfigurarPDF, directly or through CrearPDF or CrearPDF_INDEX. It resets the shared handles,
 * optionally adds cover and index sections, and opens the main section in document. Header,
 * footer, heading, paragraph, table, tree and image calls then append to that section or to the
 * current group, and ClosePDF publishes everything to ReportFileName. Tables, sentence runs and
 * multi-piece cells are built over several calls that share static handles such as Grid, GridRow,
 * ParrafoSel and PiezasCelda, so each open, add and end sequence must finish before another
 * starts.
 */
namespace UtilNET
{
    using Infragistics.Documents.Reports.Graphics;
    using Infragistics.Documents.Reports.Report;
    using Infragistics.Documents.Reports.Report.Grid;
    using Infragistics.Documents.Reports.Report.Section;
    using Infragistics.Documents.Reports.Report.Text;
    using Infragistics.Documents.Reports.Report.TOC;
    using Infragistics.Documents.Reports.Report.Tree;
    using Infragistics.Documents.Reports.Utils;
    using Microsoft.Win32;
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Text = Infragistics.Documents.Reports.Report.Text;

    /// <summary>
    /// Most builder state is static, so every instance shares it. The table colors, the output file
    /// name, the cell left margin and the header/body flag are instance fields. Two instances
    /// therefore write into the same report and section but keep their own colors and their own
    /// output path.
    /// </summary>
    public class ClassPDF
    {
        /// <summary>
        /// Base styles. SetupStyles gives them Arial 10 regular and bold when null, and several
        /// role styles are then set to these same objects rather than to copies.
        /// </summary>
        private static Text.Style normalStyle = null;
        private static Text.Style boldStyle = null;
        /// <summary>
        /// ColorCabTBL is the background of header-style cells, ColorTBL that of body cells, and
        /// ColorPenTBL the pen of the single cell sides drawn by SetBordersTBL.
        /// </summary>
        private Color ColorCabTBL;
        private Color ColorTBL;
        private Color ColorPenTBL;
        /// <summary>
        /// Per-role text styles, each replaced by its Font...PDF setter. When ConfigurarPDF runs,
        /// SetupStyles gives a default only to the ones still null.
        /// </summary>
        private static Text.Style CabeceraFont = null;
        private static Text.Style PieFont = null;
        private static Text.Style CapituloFont = null;
        private static Text.Style SubCapituloFont = null;
        private static Text.Style SeccionFont = null;
        private static Text.Style SubSeccionFont = null;
        private static Text.Style TextoFont = null;
        private static Text.Style TextoTBLFont = null;
        private static Text.Style TextoCabTBLFont = null;
        private static Text.Style CarGriegoFont = null;
        /// <summary>
        /// Section that currently receives content. IniPagina replaces it with each new section,
        /// and almost every public method returns 0 while it is null.
        /// </summary>
        private static ISection document = null;
        /// <summary>
        /// Heading texts of the open levels. AddSubCapituloPDF, AddSeccionPDF and AddSubSeccionPDF
        /// check them, so a level can only be added under its open parent.
        /// </summary>
        private static IText Capitulo = null;
        private static IText SubCapitulo = null;
        private static IText Seccion = null;
        private static IText SubSeccion = null;
        private static IText Parrafo = null;
        /// <summary>
        /// Paragraph being assembled by AddFrase. Null means the next AddFrase starts a new
        /// paragraph, and EndFrasePDF sets it back to null.
        /// </summary>
        private static IText ParrafoSel = null;
        private static IImage Raster = null;
        /// <summary>
        /// When not null, paragraphs, tables, images, trees and page breaks are added to this group
        /// instead of directly to document.
        /// </summary>
        private static IGroup group = null;
        private static IText text = null;
        /// <summary>
        /// Grid is the table being filled and Cabecera the grid nested in its repeating header.
        /// GridHeader is non-null while header cells are still being added.
        /// </summary>
        private static IGrid Grid = null;
        private static IGrid Cabecera = null;
        private static IGridHeader GridHeader = null;
        private static IGridColumn Gridcolumn = null;
        /// <summary>
        /// Row that receives the next cells. AddRowPDF sets it to null, so the next AddCell starts
        /// a new row.
        /// </summary>
        private static IGridRow GridRow = null;
        private static IGridCell Gridcell = null;
        private static IGridCell GridcellHeader = null;
        /// <summary>
        /// Text of the last cell made, which EndTextCellPDF fills with the collected pieces.
        /// </summary>
        private static IText GridText = null;
        /// <summary>
        /// Text pieces, each with its own style, waiting for EndTextCellPDF to write them into one
        /// cell.
        /// </summary>
        private static System.Collections.Generic.List<(string, Text.Style)> PiezasCelda = new System.Collections.Generic.List<(string, Text.Style)>();
        private static ITree Tree = null;
        private static INode Node = null;
        /// <summary>
        /// Holds every section. ConfigurarPDF reuses it, so InicilizaPDF must run first to start a
        /// report that does not carry the sections of an earlier one.
        /// </summary>
        private static Report report = new Report();
        private static FileFormat exportFileFormat = FileFormat.PDF;
        /// <summary>
        /// Output path used by PublishReport. ConfigurarPDF overwrites this default with its m_File
        /// argument.
        /// </summary>
        private string ReportFileName = Application.StartupPath + "/Informe.pdf";
        /// <summary>
        /// Left margin applied to the text of every cell AddCell makes. SetupStyles resets it to 0.
        /// </summary>
        private float MarginLeftCell;
        /// <summary>
        /// False while table cells take the header font and color, true after EndCabeceraTablaPDF.
        /// AddTabla sets it back to false for each new table.
        /// </summary>
        private bool IsEndCabTblSel;
        //-----------------------------
        public const int NORMAL = 0;
        public const int BOLD = 1;
        public const int ITALIC = 2;
        public const int BOLDITALIC = 3;
        public const int STRIKETHRU = 8;
        public const int UNDERLINE = 4;
        public const int DEFAULTSIZE = 12;
        //-----------------------------
        public const int TIMES_ROMAN = 2;
        public const int HELVETICA = 1;
        public const int COURIER = 0;
        public const int SYMBOL = 3;
        public const int ZAPFDINGBATS = 4;

        //-----------------------------
        public const int UNDEFINED = -1;
        public const int BOTTOM_BORDER = 2;
        public const int LEFT_BORDER = 4;
        public const int NO_BORDER = 0;
        public const int RIGHT_BORDER = 8;
        public const int TOP_BORDER = 1;
        public const int BOX = 15;

        //-----------------------------
        public const int ALIGN_JUSTIFIED_ALL = 8;
        public const int ALIGN_JUSTIFIED = 3;
        public const int ALIGN_RIGHT = 2;
        public const int ALIGN_CENTER = 1;
        public const int ALIGN_LEFT = 0;
        public const int ALIGN_MIDDLE = 5;
        public const int ALIGN_TOP = 4;
        public const int ALIGN_BOTTOM = 6;
        public const int ALIGN_BASELINE = 7;
        public const int ALIGN_UNDEFINED = -1;
        //-----------------------------
        private const string AUTHOR = "Garratix, S.A.";
        private const string CREATOR = "Garratix, S.A.";
        /// <summary>
        /// Built with the current year when the instance is created, and written into the report
        /// metadata by ConfigurarPDF.
        /// </summary>
        private string COPYRIGHT = string.Format("Copyright © {0} por Garratix, S.A.", DateTime.Now.Year.ToString());
        private const string TITLE = "INFORME";
        /// <summary>
        /// The library fills the bracketed placeholders with the current page number and the total
        /// page count.
        /// </summary>
        private const string PAGE_NUMBER_TEMPLATE = "Página [Page #] de [TotalPages]";

        #region METODOS PUBLICOS
        /// <summary>
        /// Returns the shared current section, which is null before ConfigurarPDF has made one.
        /// </summary>
        public ISection GetDocument()
        {
            return document;
        }
        public int InicilizaPDF()
        {
            int intReturn = 0;

            try
            {
                // Replaces the shared report and drops every section added so far. Handles such as
                // document still point into the old report until ConfigurarPDF resets them.
                report = new Report();
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        //************************* CREA PDF ********************************
        public int CrearPDF(string m_File, float urx, float ury, float marginLeft, float marginRight, float marginTop, float marginBottom, int Border)
        {
            // With empty title and index text, ConfigurarPDF adds neither a cover nor an index
            // section, so only the main section is created.
            return ConfigurarPDF(m_File, urx, ury, marginLeft, marginRight, marginTop, marginBottom, Border, "", "", "", "", "", "", "", "", 0, "", 0, false);
        }
        public int CrearPDF_INDEX(string m_File, float urx, float ury, float marginLeft, float marginRight, float marginTop, float marginBottom, int Border, string TextoIndice, string Titulo, string Texto_1, string Texto_2, string Texto_3, string Texto_4, string Texto_5, string Logotipo, int PosLogo, string LogotipoPie, int PosLogoPie, bool LinHorzPie)
        {
            return ConfigurarPDF(m_File, urx, ury, marginLeft, marginRight, marginTop, marginBottom, Border, TextoIndice, Titulo, Texto_1, Texto_2, Texto_3, Texto_4, Texto_5, Logotipo, PosLogo, LogotipoPie, PosLogoPie, LinHorzPie);
        }
        public int ConfigurarPDF(string m_File, float urx, float ury, float marginLeft, float marginRight, float marginTop, float marginBottom, int Border, string TextoIndice, string Titulo, string Texto_1, string Texto_2, string Texto_3, string Texto_4, string Texto_5, string Logotipo, int PosLogo, string LogotipoPie, int PosLogoPie, bool LinHorzPie)
        {
            int intReturn = 0;
            // Set before the try block, so the path is kept even when deleting an old file fails.
            ReportFileName = m_File;
            // Runs before the reset so that styles set earlier by the Font setters survive. Only
            // styles still null get defaults here.
            SetupStyles();
            try
            {
                // An existing file at the path is removed first. A failure here, such as a locked
                // file, ends the method with 0 before any section is made.
                if (File.Exists(ReportFileName))
                {
                    File.Delete(ReportFileName);
                }
                // Clears every shared handle so nothing from an earlier build is appended to.
                // Group becomes null, so content goes directly into the section until a chapter
                // creates a group.
                document = null;
                Capitulo = null;
                SubCapitulo = null;
                Seccion = null;
                SubSeccion = null;
                Parrafo = null;
                ParrafoSel = null;
                Raster = null;
                IsEndCabTblSel = false;
                group = null;
                text = null;
                Grid = null;
                Cabecera = null;
                GridHeader = null;
                Gridcolumn = null;
                GridRow = null;
                Gridcell = null;
                GridcellHeader = null;
                GridText = null;
                PiezasCelda.Clear();
                Tree = null;
                Node = null;
                if (report == null)
                {
                    report = new Report();
                }
                // Metadata written into the PDF document properties.
                report.Info.Title = TITLE;
                report.Info.Author = AUTHOR;
                report.Info.Creator = CREATOR;
                report.Info.Copyright = COPYRIGHT;
                // Asks the PDF viewer to fit its window to the page when the file is opened.
                report.Preferences.PDF.Viewer.FitWindow = true;
                // A non-empty title puts a cover in its own section first. A null title or index
                // text throws here and ends the method with 0 after the reset.
                if (Titulo.Length > 0)
                {
                    IniPagina(urx, ury, marginLeft, marginRight, marginTop, marginBottom, Border);
                    AddPortada(Titulo, Texto_1, Texto_2, Texto_3, Texto_4, Texto_5, Logotipo, PosLogo, LogotipoPie, PosLogoPie, LinHorzPie);
                }
                // A non-empty index text adds another section holding the table of contents,
                // placed after the cover and before the main content.
                if (TextoIndice.Length > 0)
                {
                    IniPagina(urx, ury, marginLeft, marginRight, marginTop, marginBottom, Border);
                    AddIndicePDF(TextoIndice, Logotipo, PosLogo, LogotipoPie, PosLogoPie, LinHorzPie);
                }
                // Opens the main section. Document now points here, so the size and borders below
                // and all later content apply to it.
                IniPagina(urx, ury, marginLeft, marginRight, marginTop, marginBottom, Border);
                // Same size rules as IniPagina. Both sizes zero gives A4; otherwise the size is
                // custom, and margins are 35 when all four given margins are zero.
                if (urx != 0 || ury != 0)
                {
                    if (marginLeft != 0 || marginRight != 0 || marginTop != 0 || marginBottom != 0)
                    {
                        PageSize size1 = new PageSize(urx, ury);
                        document.PageSize = size1;
                        Margins margins1 = new Margins(marginLeft, marginRight, marginTop, marginBottom);
                        document.PageMargins = margins1;
                    }
                    else
                    {
                        PageSize size2 = new PageSize(urx, ury);
                        document.PageSize = size2;
                        document.PageMargins.All = 35;
                    }
                }
                else
                {
                    document.PageSize = PageSizes.A4;
                    document.PageMargins.All = 35;
                }
                // Page borders are set only on this main section, with a 1-point black pen and the
                // bits of Border. The cover and index sections get none here.
                document.PageBorders = SetBorders(Border, 1);
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        //******************************* CONTROL CABECERA***************************
        public int IniPagina(
            float urx, float ury, float marginLeft, float marginRight,
            float marginTop, float marginBottom, int Border)
        {
            int intReturn = 0;

            try
            {
                // Each call appends a new section and makes it the target of later content.
                // Earlier sections keep what they already hold.
                document = report.AddSection();
                // For example IniPagina(600, 800, 0, 0, 0, 0, 0) gives a 600 by 800 page with 35
                // on each margin. IniPagina(0, 0, 20, 20, 20, 20, 0) ignores the margins and gives
                // A4 with 35.
                if (urx != 0 || ury != 0)
                {
                    if (marginLeft != 0 || marginRight != 0 || marginTop != 0 || marginBottom != 0)
                    {
                        PageSize size1 = new PageSize(urx, ury);
                        document.PageSize = size1;
                        Margins margins1 = new Margins(marginLeft, marginRight, marginTop, marginBottom);
                        document.PageMargins = margins1;
                    }
                    else
                    {
                        PageSize size2 = new PageSize(urx, ury);
                        document.PageSize = size2;
                        document.PageMargins.All = 35;
                    }
                }
                else
                {
                    document.PageSize = PageSizes.A4;
                    document.PageMargins.All = 35;
                }

                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int CabeceraPDF(string Texto, bool numbered, int Alignment, int Border)
        {
            int intReturn = 0;
            // Returns 0 without adding anything until ConfigurarPDF has made a section.
            if (document == null)
            {
                return intReturn;
            }
            try
            {
                ISectionHeader header1 = document.AddHeader();
                // Two lines of the header font, e.g. 20 for the default 10-point bold style.
                header1.Height = CabeceraFont.Font.Size * 2;
                // Repeat makes the header appear on every page of the section.
                header1.Repeat = true;
                text = header1.AddText(0, 0);
                // Spans the text area: a page 600 wide with margins of 35 gives text 530 wide.
                text.Width = new FixedWidth((document.PageSize.Width - document.PageMargins.Right) - document.PageMargins.Left);
                text.Height = new FixedHeight(header1.Height);
                // Vertical alignment is always middle; the horizontal part comes from the caller's
                // ALIGN code.
                text.Alignment = SetAlignment(Alignment, ALIGN_MIDDLE);
                text.AddContent(Texto, CabeceraFont);
                // Borders take the bit flags with a 2-point black pen, e.g. Border 2 draws only a
                // line under the header.
                text.Borders = SetBorders(Border, 2);
                text.Background = new Background(new SolidColorBrush(new Color(250, 250, 250)));

                if (numbered)
                {
                    // Adds numbering to this section with the fixed template, right aligned and
                    // moved 10 points left. SkipFirst false numbers the first page too.
                    document.PageNumbering = new PageNumbering();
                    document.PageNumbering.Style = new Text.Style(Fonts.Arial, Brushes.Black);
                    document.PageNumbering.Template = PAGE_NUMBER_TEMPLATE;
                    document.PageNumbering.Continue = true;
                    document.PageNumbering.SkipFirst = false;
                    document.PageNumbering.Alignment = PageNumberAlignment.Right;
                    document.PageNumbering.OffsetX = -10;
                }
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int CabeceraPDF_2(string Titulo, string Texto_1, string Texto_2, string Texto_3, string Texto_4, string Texto_5, bool numbered, string TemplatePag)
        {
            int intReturn = 0;
            if (document == null)
            {
                return intReturn;
            }
            try
            {
                // Height counts lines of the header font: five base lines plus one per non-empty
                // extra text. Two extra texts with a 10-point font give 7 lines, so 70 points.
                int nlin = 5;
                ISectionHeader header1 = document.AddHeader();
                if (Texto_1.Length > 0)
                {
                    nlin++;
                }
                if (Texto_2.Length > 0)
                {
                    nlin++;
                }
                if (Texto_3.Length > 0)
                {
                    nlin++;
                }
                if (Texto_4.Length > 0)
                {
                    nlin++;
                }
                if (Texto_5.Length > 0)
                {
                    nlin++;
                }
                header1.Height = CabeceraFont.Font.Size * nlin;
                header1.Repeat = true;
                // Title and texts sit in a bordered, padded, light gray group at the top of the
                // header.
                IGroup group1 = header1.AddGroup(0, 0);
                group1.Borders = new Borders(new Pen(Colors.Black, 2), 10);
                group1.Paddings = new Paddings(5, 5, 5, 10);
                group1.Background = new Background(new SolidColorBrush(new Color(250, 250, 250)));
                text = group1.AddText();
                text.Width = new FixedWidth((document.PageSize.Width - document.PageMargins.Right) - document.PageMargins.Left);
                text.Style = boldStyle;
                text.Alignment.Horizontal = Alignment.Center;
                // The title is upper-cased and written in the bold style, centered across the text
                // width.
                text.AddContent(Titulo.ToUpper());
                // Texto_2 to Texto_5 are written only inside this branch, each after a line break
                // in one justified text. They are skipped when Texto_1 is empty, although the
                // height above still counts them.
                if (Texto_1.Length > 0)
                {
                    group1.AddRule();
                    text = group1.AddText();
                    text.Style = normalStyle;
                    text.Alignment.Horizontal = Alignment.Justify;
                    text.AddContent(Texto_1);
                    if (Texto_2.Length > 0)
                    {
                        text.AddLineBreak();
                        text.AddContent(Texto_2);
                    }
                    if (Texto_3.Length > 0)
                    {
                        text.AddLineBreak();
                        text.AddContent(Texto_3);
                    }
                    if (Texto_4.Length > 0)
                    {
                        text.AddLineBreak();
                        text.AddContent(Texto_4);
                    }
                    if (Texto_5.Length > 0)
                    {
                        text.AddLineBreak();
                        text.AddContent(Texto_5);
                    }
                }

                // Unlike CabeceraPDF, the page number template comes from the caller.
                if (numbered)
                {
                    document.PageNumbering = new PageNumbering();
                    document.PageNumbering.Style = new Text.Style(Infragistics.Documents.Reports.Graphics.Fonts.Arial, Brushes.Black);
                    document.PageNumbering.Template = TemplatePag;
                    document.PageNumbering.Continue = true;
                    document.PageNumbering.SkipFirst = false;
                    document.PageNumbering.Alignment = PageNumberAlignment.Right;
                    document.PageNumbering.OffsetX = -10;
                }
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int CabeceraPDF_LOGO(string Titulo, string Texto_1, string Texto_2, string Texto_3, string Texto_4, string Texto_5, bool numbered, string TemplatePag, string Logotipo, int PosLogo, string LogotipoPie, int PosLogoPie, bool LinHorzPie, string texcab = "", string texpie = "")
        {
            int intReturn = 0;
            if (document == null)
            {
                return intReturn;
            }
            try
            {
                int nlin = 5;
                // Width of the text area, used for the title, the footer line and the layout in
                // AddImage.
                float width = document.PageSize.Width - document.PageMargins.Right - document.PageMargins.Left;
                ISectionHeader header1 = document.AddHeader();
                if (Texto_1.Length > 0)
                {
                    nlin++;
                }
                if (Texto_2.Length > 0)
                {
                    nlin++;
                }
                if (Texto_3.Length > 0)
                {
                    nlin++;
                }
                if (Texto_4.Length > 0)
                {
                    nlin++;
                }
                if (Texto_5.Length > 0)
                {
                    nlin++;
                }
                // texcab adds one more line to the height and one more row to the table below.
                if (texcab.Length > 0)
                {
                    nlin++;
                }
                float Height = 0f;
                float HeightTot = 0f;
                // Puts the logo at the top of this header and returns its height in points through
                // Height. With no logo name Height stays 0, and the group starts at the top of the
                // header.
                AddImage(Logotipo, PosLogo, true, false, ref Height, header1, null);
                HeightTot = HeightTot + Height;
                // E.g. a 10-point header font with three texts set (8 lines) and a 60-point logo
                // gives a header 140 high.
                header1.Height = (CabeceraFont.Font.Size * nlin) + Height;
                header1.Repeat = true;
                // The bordered group starts just below the logo.
                IGroup group1 = header1.AddGroup(0, HeightTot);
                group1.Borders = new Borders(new Pen(Colors.Black, 2));
                group1.Paddings = new Paddings(5, 5, 5, 10);
                group1.Background = new Background(new SolidColorBrush(new Color(250, 250, 250)));
                text = group1.AddText();
                text.Width = new FixedWidth(width);
                text.Style = boldStyle;
                text.Alignment.Horizontal = Alignment.Center;
                text.AddContent(Titulo.ToUpper());
                if (Texto_1.Length > 0)
                {
                    group1.AddRule();
                    // Label/value rows go in a borderless two-column table inside the header
                    // group, with widths in proportion 10 to 100. This uses and then clears the
                    // shared table handles, so no other table may be open.
                    AddTabla(2, "10, 100", true, 0, 0, 0, 0, false, 0, null, group1);
                    AddRowPDF();
                    // Each text is split on ':'. The first piece gets its colon back and the
                    // header table font; later pieces are trimmed and use the body font. 'Hora:
                    // 10:30' gives three cells 'Hora:', '10' and '30' in a two-column table, and
                    // text without a colon gives one cell ending in ':'.
                    string[] campos = Texto_1.Split(new char[] { ':' });
                    for (int i = 0; i < campos.Length; i++)
                    {
                        AddCell(i == 0 ? campos[i] + ":" : campos[i].Trim(), 1, 1, (i == 0 ? TextoCabTBLFont : TextoTBLFont), ColorCabTBL, 0, 5, 0, 0, 0, 0);
                    }

                    if (Texto_2.Length > 0)
                    {
                        AddRowPDF();
                        campos = Texto_2.Split(new char[] { ':' });
                        for (int i = 0; i < campos.Length; i++)
                        {
                            AddCell(i == 0 ? campos[i] + ":" : campos[i].Trim(), 1, 1, (i == 0 ? TextoCabTBLFont : TextoTBLFont), ColorCabTBL, 0, 5, 0, 0, 0, 0);
                        }
                    }

                    if (Texto_3.Length > 0)
                    {
                        AddRowPDF();
                        campos = Texto_3.Split(new char[] { ':' });
                        for (int i = 0; i < campos.Length; i++)
                        {
                            AddCell(i == 0 ? campos[i] + ":" : campos[i].Trim(), 1, 1, (i == 0 ? TextoCabTBLFont : TextoTBLFont), ColorCabTBL, 0, 5, 0, 0, 0, 0);
                        }
                    }

                    if (Texto_4.Length > 0)
                    {
                        AddRowPDF();
                        campos = Texto_4.Split(new char[] { ':' });
                        for (int i = 0; i < campos.Length; i++)
                        {
                            AddCell(i == 0 ? campos[i] + ":" : campos[i].Trim(), 1, 1, (i == 0 ? TextoCabTBLFont : TextoTBLFont), ColorCabTBL, 0, 5, 0, 0, 0, 0);
                        }
                    }

                    if (Texto_5.Length > 0)
                    {
                        AddRowPDF();
                        campos = Texto_5.Split(new char[] { ':' });
                        for (int i = 0; i < campos.Length; i++)
                        {
                            AddCell(i == 0 ? campos[i] + ":" : campos[i].Trim(), 1, 1, (i == 0 ? TextoCabTBLFont : TextoTBLFont), ColorCabTBL, 0, 5, 0, 0, 0, 0);
                        }
                    }

                    if (texcab.Length > 0)
                    {
                        AddRowPDF();
                        campos = texcab.Split(new char[] { ':' });
                        for (int i = 0; i < campos.Length; i++)
                        {
                            AddCell(i == 0 ? campos[i] + ":" : campos[i].Trim(), 1, 1, (i == 0 ? TextoCabTBLFont : TextoTBLFont), ColorCabTBL, 0, 5, 0, 0, 0, 0);
                        }
                    }


                    EndTablaPDF();
                }
                // Footer errors are reported here and do not stop the page numbering that follows.
                try
                {

                    ISectionFooter footer1 = document.AddFooter();
                    footer1.Repeat = true;
                    // An empty text one header-font line down. It gets a top line only when
                    // LinHorzPie is true.
                    text = footer1.AddText(0, CabeceraFont.Font.Size);
                    text.Width = new FixedWidth(width);
                    text.Borders = SetBorders(LinHorzPie ? 1 : 0, 2);
                    float HeightPie = 0;
                    // The footer logo goes 2 header-font lines down in this footer. The footer
                    // height is the logo height plus those 2 lines, so with no logo it is just the
                    // 2 lines.
                    AddImage(LogotipoPie, PosLogoPie, false, true, ref HeightPie, null, footer1);
                    footer1.Height = HeightPie + (CabeceraFont.Font.Size * 2);
                }
                catch (Exception e)
                {
                    MessageError(e.Message, true);
                }
                if (numbered)
                {
                    document.PageNumbering = new PageNumbering();
                    // Page numbers use the body table font and the caller's template.
                    document.PageNumbering.Style = TextoTBLFont;
                    document.PageNumbering.Template = TemplatePag;
                    document.PageNumbering.Continue = true;
                    document.PageNumbering.SkipFirst = false;
                    document.PageNumbering.Alignment = PageNumberAlignment.Right;
                    document.PageNumbering.OffsetX = -10;
                }
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        //******************************* PIE ***************************
        private void AddPortada(string Titulo, string Texto_1, string Texto_2, string Texto_3, string Texto_4, string Texto_5, string Logotipo, int PosLogo, string LogotipoPie, int PosLogoPie, bool LinHorzPie)
        {
            // Builds the cover in the current section: header logo, title between two gray rules,
            // a label/value table and a footer logo. Any error is swallowed, and whatever was
            // added before it stays.
            try
            {
                float width = document.PageSize.Width - document.PageMargins.Right - document.PageMargins.Left;
                float Height = 0f;

                // With no header passed, AddImage creates a new non-repeating header on this
                // section sized to the logo.
                AddImage(Logotipo, PosLogo, true, false, ref Height, null, null);
                int numlin = 0;
                if (width != 0)
                {
                    // The logo height in body-font lines is subtracted from 20 blank lines, so the
                    // title lands at about the same place whatever the logo. A 100-point logo with
                    // a 10-point font takes 10 lines and leaves 10; from 200 points up no blank
                    // lines are added.
                    numlin = (int)(Height / normalStyle.Font.Size);
                }
                AddLineaBlanco(20 - numlin);
                AddLinea(Colors.Gray, 6, DashStyle.Solid);
                text = document.AddText();
                text.Width = new FixedWidth(document.PageSize.Width - document.PageMargins.Right - document.PageMargins.Left);
                text.Style = boldStyle;
                text.Alignment.Horizontal = Alignment.Center;
                text.AddContent(Titulo.ToUpper());
                AddLinea(Colors.Gray, 6, DashStyle.Solid);
                AddLineaBlanco(1);
                if (Texto_1.Length > 0)
                {
                    // Same label/value rows as CabeceraPDF_LOGO, but on the body color, with the
                    // label column in proportion 20 to 100.
                    AddTabla(2, "20, 100", true, 0, 0, 0, 0, false, 0, null, null);
                    AddRowPDF();
                    string[] campos = Texto_1.Split(new char[] { ':' });
                    for (int i = 0; i < campos.Length; i++)
                    {
                        AddCell(i == 0 ? campos[i] + ":" : campos[i].Trim(), 1, 1, (i == 0 ? TextoCabTBLFont : TextoTBLFont), ColorTBL, 0, 5, 0, 0, 0, 0);
                    }

                    if (Texto_2.Length > 0)
                    {
                        AddRowPDF();
                        campos = Texto_2.Split(new char[] { ':' });
                        for (int i = 0; i < campos.Length; i++)
                        {
                            AddCell(i == 0 ? campos[i] + ":" : campos[i].Trim(), 1, 1, (i == 0 ? TextoCabTBLFont : TextoTBLFont), ColorTBL, 0, 5, 0, 0, 0, 0);
                        }
                    }

                    if (Texto_3.Length > 0)
                    {
                        AddRowPDF();
                        campos = Texto_3.Split(new char[] { ':' });
                        for (int i = 0; i < campos.Length; i++)
                        {
                            AddCell(i == 0 ? campos[i] + ":" : campos[i].Trim(), 1, 1, (i == 0 ? TextoCabTBLFont : TextoTBLFont), ColorTBL, 0, 5, 0, 0, 0, 0);
                        }
                    }

                    if (Texto_4.Length > 0)
                    {
                        AddRowPDF();
                        campos = Texto_4.Split(new char[] { ':' });
                        for (int i = 0; i < campos.Length; i++)
                        {
                            AddCell(i == 0 ? campos[i] + ":" : campos[i].Trim(), 1, 1, (i == 0 ? TextoCabTBLFont : TextoTBLFont), ColorTBL, 0, 5, 0, 0, 0, 0);
                        }
                    }

                    if (Texto_5.Length > 0)
                    {
                        AddRowPDF();
                        campos = Texto_5.Split(new char[] { ':' });
                        for (int i = 0; i < campos.Length; i++)
                        {
                            AddCell(i == 0 ? campos[i] + ":" : campos[i].Trim(), 1, 1, (i == 0 ? TextoCabTBLFont : TextoTBLFont), ColorTBL, 0, 5, 0, 0, 0, 0);
                        }
                    }
                    EndTablaPDF();
                }

                Height = 0;
                // Adds a new non-repeating footer that holds the bottom logo.
                AddImage(LogotipoPie, PosLogoPie, false, true, ref Height, null, null);
            }
            catch
            {
            }
        }
        private void AddLinea(Color color, float width, DashStyle style)
        {
            try
            {
                // A horizontal rule in the given pen, with 10 points of space on every side.
                IRule rule1 = document.AddRule();
                rule1.Pen = new Pen(color, width, style);
                rule1.Margins.All = 10;
            }
            catch
            {
            }
        }
        private void AddTexto(string Text1, Infragistics.Documents.Reports.Report.Text.Style Style1, string Text2, Infragistics.Documents.Reports.Report.Text.Style Style2, Infragistics.Documents.Reports.Report.Alignment Alig, int ntab, byte r, byte g, byte b, bool Border)
        {
            try
            {
                text = document.AddText();
                text.Style = Style1;
                text.Alignment.Horizontal = Alig;
                // Background is painted only when the color is not white (255, 255, 255).
                if ((r != 255) || (g != 255) || (b != 255))
                {
                    text.Background = new Background(new SolidColorBrush(new Color(r, g, b)));
                }
                if (Border)
                {
                    text.Borders = new Borders(new Pen(Colors.Black, 1, DashStyle.Solid), 0);
                }
                text.AddContent(Text1, Style1);
                // Text2 follows Text1 after ntab tab characters; with an empty Text2 no tabs are
                // written.
                if (Text2.Length > 0)
                {
                    for (int i = 0; i < ntab; i++)
                    {
                        text.AddContent('\t');
                    }
                    text.AddContent(Text2, Style2);
                }
            }
            catch
            {
            }
            return;
        }
        private void AddLineaBlanco(int nlin)
        {
            try
            {
                // Each blank line is its own text element holding a newline. Zero or negative nlin
                // adds nothing.
                for (int i = 0; i < nlin; i++)
                {
                    text = document.AddText();
                    text.AddContent("\n");
                }
            }
            catch
            {
            }
            return;
        }
        public int PiePDF(string Texto_antes, bool numbered, int Alignment, int Border, string Texto_despues)
        {
            int intReturn = 0;
            if (document == null)
            {
                return intReturn;
            }
            try
            {
                ISectionFooter footer1 = document.AddFooter();
                // Two lines of the footer font tall, repeated on every page of the section.
                footer1.Height = PieFont.Font.Size * 2;
                footer1.Repeat = true;
                text = footer1.AddText(0, 0);
                text.Width = new FixedWidth((document.PageSize.Width - document.PageMargins.Right) - document.PageMargins.Left);
                text.Height = new FixedHeight(footer1.Height);
                text.Alignment = SetAlignment(Alignment, ALIGN_MIDDLE);
                // Both texts are joined by one space, e.g. 'Informe' and 'v1' give 'Informe v1'.
                // Two empty texts leave a single space.
                text.AddContent(Texto_antes + " " + Texto_despues, PieFont);
                text.Borders = SetBorders(Border, 2);

                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        //******************************* CONTROL DOCUMENTO ***************************
        public int OpenPDF()
        {
            int intReturn = 0;
            // Only reports whether a section exists; it builds nothing.
            if (document == null)
            {
                return intReturn;
            }
            try
            {
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int ClosePDF()
        {
            int intReturn = 0;
            if (document == null)
            {
                return intReturn;
            }
            try
            {
                // Publishes the whole report, every section, to ReportFileName. The report and the
                // handles are kept afterwards.
                PublishReport();
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        //******************************* FONTS ***************************
        public int FontCabeceraPDF(string fontname, float size, int style, int red, int green, int blue)
        {
            int intReturn = 0;
            try
            {
                // Each Font setter builds a style from a font name, size, style bits (see
                // GetFontStyle) and an RGB color (see GetBrush). The new style applies to content
                // added afterwards.
                CabeceraFont = new Text.Style(new Infragistics.Documents.Reports.Graphics.Font(fontname, size, GetFontStyle(style)), GetBrush(red, green, blue));
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int FontBoldPDF(string fontname, float size, int style, int red, int green, int blue)
        {
            int intReturn = 0;
            try
            {
                boldStyle = new Text.Style(new Infragistics.Documents.Reports.Graphics.Font(fontname, size, GetFontStyle(style)), GetBrush(red,
                     green, blue));
                // Also replaces the header style, so calling FontBoldPDF after FontCabeceraPDF
                // discards the header font set there. Roles that SetupStyles already pointed at
                // the old bold style keep the old one.
                CabeceraFont = boldStyle;
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int FontNormalPDF(string fontname, float size, int style, int red, int green, int blue)
        {
            int intReturn = 0;
            try
            {
                // Roles that SetupStyles already pointed at the old normal style, such as body and
                // table text, keep it. Call this before the first ConfigurarPDF for them to pick
                // it up.
                normalStyle = new Text.Style(new Infragistics.Documents.Reports.Graphics.Font(fontname, size, GetFontStyle(style)), GetBrush(red,
                    green, blue));
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int FontPiePDF(string fontname, float size, int style, int red, int green, int blue)
        {
            int intReturn = 0;
            try
            {
                PieFont = new Text.Style(new Infragistics.Documents.Reports.Graphics.Font(fontname, size, GetFontStyle(style)), GetBrush(red,
                    green, blue));
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int FontCapituloPDF(string fontname, float size, int style, int red, int green, int blue)
        {
            int intReturn = 0;
            try
            {
                CapituloFont = new Text.Style(new Infragistics.Documents.Reports.Graphics.Font(fontname, size, GetFontStyle(style)), GetBrush(red,
                    green, blue));
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int FontSubCapituloPDF(string fontname, float size, int style, int red, int green, int blue)
        {
            int intReturn = 0;
            try
            {
                SubCapituloFont = new Text.Style(new Infragistics.Documents.Reports.Graphics.Font(fontname, size, GetFontStyle(style)),
                    GetBrush(red, green, blue));
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int FontSeccionPDF(string fontname, float size, int style, int red, int green, int blue)
        {
            int intReturn = 0;
            try
            {
                SeccionFont = new Text.Style(new Infragistics.Documents.Reports.Graphics.Font(fontname, size, GetFontStyle(style)), GetBrush(red,
                    green, blue));
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int FontSubSeccionPDF(string fontname, float size, int style,
            int red, int green, int blue)
        {
            int intReturn = 0;
            try
            {
                SubSeccionFont = new Text.Style(new Infragistics.Documents.Reports.Graphics.Font(fontname, size, GetFontStyle(style)),
                    GetBrush(red, green, blue));
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int FontTextoPDF(string fontname, float size, int style, int red,
            int green, int blue)
        {
            int intReturn = 0;
            try
            {
                TextoFont = new Text.Style(new Infragistics.Documents.Reports.Graphics.Font(fontname, size, GetFontStyle(style)),
                    GetBrush(red, green, blue));
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int FontTextoTBLPDF(string fontname, float size, int style, int red, int green, int blue)
        {
            int intReturn = 0;
            try
            {
                TextoTBLFont = new Text.Style(new Infragistics.Documents.Reports.Graphics.Font(fontname, size, GetFontStyle(style)),
                    GetBrush(red, green, blue));
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int FontTextoCabTBLPDF(string fontname, float size, int style,
            int red, int green, int blue)
        {
            int intReturn = 0;
            try
            {
                TextoCabTBLFont = new Text.Style(new Infragistics.Documents.Reports.Graphics.Font(fontname, size, GetFontStyle(style)),
                    GetBrush(red, green, blue));
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int SetMarginLeftCellPDF(float Margin)
        {
            int intReturn = 0;
            try
            {
                // Applies to cells made afterwards. ConfigurarPDF resets it to 0 through
                // SetupStyles, so call it after ConfigurarPDF.
                MarginLeftCell = Margin;
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        //******************************* COLORES ***************************
        public int ColorCabTBLPDF(int red, int green, int blue)
        {
            int intReturn = 0;
            try
            {
                // Values are cast to byte, so in an unchecked context 256 becomes 0 and 300
                // becomes 44.
                ColorCabTBL = new Color((byte)red, (byte)green, (byte)blue);
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int ColorTBLPDF(int red, int green, int blue)
        {
            int intReturn = 0;
            try
            {
                ColorTBL = new Color((byte)red, (byte)green, (byte)blue);
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int ColorPenTBLPDF(int red, int green, int blue)
        {
            int intReturn = 0;
            try
            {
                ColorPenTBL = new Color((byte)red, (byte)green, (byte)blue);
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        //******************************* INDICE ****************************
        public int AddIndicePDF(string TextoIndice, string Logotipo, int PosLogo, string LogotipoPie, int PosLogoPie, bool LinHorzPie)
        {
            int intReturn = 0;
            try
            {
                float Height = 0f;
                // Header logo on a new non-repeating header of the current section, as on the
                // cover.
                AddImage(Logotipo, PosLogo, true, false, ref Height, null, null); 
                IText text1 = document.AddText();
                text1.Style = CabeceraFont;
                text1.Margins.Top = 10;
                text1.Margins.Bottom = 15;
                text1.AddContent(TextoIndice);
                // Table of contents built from the text headings set in the report. Five levels
                // get styles here, each indented 20 points more than the last, with dot leaders
                // only on the first.
                ITOC itoc1 = document.AddTOC();
                ILevel level1 = itoc1.AddLevel();
                level1.Indents.Right = 20;
                level1.Indents.Bottom = 5;
                level1.Style = boldStyle;
                level1.Leader = LeaderFormat.Dots;
                ILevel level2 = itoc1.AddLevel();
                level2.Indents.Left = 20;
                level2.Indents.Right = 20;
                level2.Indents.Bottom = 5;
                level2.Style = normalStyle;
                level2.Leader = LeaderFormat.None;
                ILevel level3 = itoc1.AddLevel();
                level3.Indents.Left = 40;
                level3.Indents.Right = 20;
                level3.Indents.Bottom = 5;
                level3.Style = normalStyle;
                level3.Leader = LeaderFormat.None;
                ILevel level4 = itoc1.AddLevel();
                level4.Indents.Left = 60;
                level4.Indents.Right = 20;
                level4.Indents.Bottom = 5;
                level4.Style = normalStyle;
                level4.Leader = LeaderFormat.None;
                ILevel level5 = itoc1.AddLevel();
                level5.Indents.Left = 80;
                level5.Indents.Right = 20;
                level5.Indents.Bottom = 5;
                level5.Style = normalStyle;
                level5.Leader = LeaderFormat.None;
                Height = 0f;
                // Footer logo on a new non-repeating footer.
                AddImage(LogotipoPie, PosLogoPie, false, true, ref Height, null, null);
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        //******************************* CAPITULO *** **************************
        public int OpenCapituloPDF(string Texto, int number)
        {
            int intReturn = 0;
            if (document == null)
            {
                return intReturn;
            }
            try
            {
                report.Bookmarks.AddLevel(true);
                report.Bookmarks.AddLevel(true);
                report.Bookmarks.AddLevel(true);
                report.Bookmarks.AddLevel(true);
                report.Bookmarks.AddLevel(true);
                report.Bookmarks.AddLevel(true);
                report.Bookmarks.AddLevel(true);
                report.Bookmarks.AddLevel(true);
                report.Bookmarks.AddLevel(true);
                // The group is made once and then reused, so from the first chapter on,
                // paragraphs, tables, images and page breaks go into it. CloseCapituloPDF does not
                // clear it.
                if (group == null)
                {
                    group = document.AddGroup();
                }
                Capitulo = group.AddText();
                Capitulo.Heading = TextHeading.Level1;
                // Level 1 heading with one font height of space above. The text is 'number.Texto'
                // with no space, so 2 and 'Datos' give '2.Datos'.
                Capitulo.Margins.Top = CapituloFont.Font.Size;
                Capitulo.AddContent(number.ToString() + "." + Texto , CapituloFont);

                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int CloseCapituloPDF()
        {
            int intReturn = 0;
            if ((document == null) || (Capitulo == null))
            {
                return intReturn;
            }
            try
            {
                // Clears all four heading levels, so sub-chapters and sections return 0 until a
                // new chapter is opened.
                Capitulo = null;
                SubCapitulo = null;
                Seccion = null;
                SubSeccion = null;
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int AddSubCapituloPDF(string Texto, bool IsNumber)
        {
            int intReturn = 0;
            if ((document == null) || (Capitulo == null))
            {
                return intReturn;
            }
            try
            {
                // Added to the current group, which may be one made by AddSubCapituloPDF_Nivel, at
                // heading level 2.
                SubCapitulo = group.AddText();
                SubCapitulo.Heading = TextHeading.Level2;
                SubCapitulo.Margins.Top = SubCapituloFont.Font.Size;
                SubCapitulo.AddContent(Texto, SubCapituloFont);

                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int AddSubCapituloPDF_Nivel(string Texto, bool IsNumber, int Nivel)
        {
            int intReturn = 0;
            if ((document == null) || (Capitulo == null))
            {
                return intReturn;
            }
            try
            {
                // Starts a new group for this heading and replaces the shared one, so later
                // paragraphs, tables and images go with it. KeepSolid asks the layout not to split
                // the group.
                group = document.AddGroup();
                group.KeepSolid = true;
                SubCapitulo = group.AddText();
                // Nivel 1 to 9 choose that heading level; any other value, such as 0 or 12, gives
                // level 2.
                switch (Nivel)
                {
                    case 1:
                        SubCapitulo.Heading = TextHeading.Level1;
                        break;
                    case 2:
                        SubCapitulo.Heading = TextHeading.Level2;
                        break;
                    case 3:
                        SubCapitulo.Heading = TextHeading.Level3;
                        break;
                    case 4:
                        SubCapitulo.Heading = TextHeading.Level4;
                        break;
                    case 5:
                        SubCapitulo.Heading = TextHeading.Level5;
                        break;
                    case 6:
                        SubCapitulo.Heading = TextHeading.Level6;
                        break;
                    case 7:
                        SubCapitulo.Heading = TextHeading.Level7;
                        break;
                    case 8:
                        SubCapitulo.Heading = TextHeading.Level8;
                        break;
                    case 9:
                        SubCapitulo.Heading = TextHeading.Level9;
                        break;
                    default:
                        SubCapitulo.Heading = TextHeading.Level2;
                        break;
                }
                SubCapitulo.Margins.Top = SubCapituloFont.Font.Size;
                SubCapitulo.AddContent(Texto, SubCapituloFont);
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int AddSeccionPDF(string Texto, bool IsNumber)
        {
            int intReturn = 0;
            // Needs an open chapter and sub-chapter; adds a level 3 heading to the current group.
            if ((document == null) || (Capitulo == null) || (SubCapitulo == null))
            {
                return intReturn;
            }
            try
            {
                Seccion = group.AddText();
                Seccion.Heading = TextHeading.Level3;
                Seccion.Margins.Top = SeccionFont.Font.Size;
                Seccion.AddContent(Texto, SeccionFont);

                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int AddSubSeccionPDF(string Texto, bool IsNumber)
        {
            int intReturn = 0;
            // Needs chapter, sub-chapter and section open; adds a level 4 heading.
            if ((document == null) || (Capitulo == null) || (SubCapitulo == null) || (Seccion == null))
            {
                return intReturn;
            }
            try
            {
                SubSeccion = group.AddText();
                SubSeccion.Heading = TextHeading.Level4;
                SubSeccion.Margins.Top = SubSeccionFont.Font.Size;
                SubSeccion.AddContent(Texto, SubSeccionFont);
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        //******************************* PARRAFO ***************************
        public int AddParrafoPDF(string Texto, int Alignment, int Indentation)
        {
            // Uses the body text style.
            return AddParrafo(Texto, Alignment, Indentation, TextoFont);
        }
        public int AddParrafoFontPDF(string Texto, int Alignment, int Indentation, string fontname, float size, int style, int red, int green, int blue)
        {
            return AddParrafo(Texto, Alignment, Indentation, new Text.Style(new Infragistics.Documents.Reports.Graphics.Font(fontname, size,
                GetFontStyle(style)), GetBrush(red, green, blue)));
        }
        public int AddParrafo(string Texto, int Alignment, int Indentation, Text.Style font)
        {
            int intReturn = 0;
            if (document == null)
            {
                return intReturn;
            }
            try
            {
                // Goes into the current group once one exists, else straight into the section.
                if (group != null)
                {
                    Parrafo = group.AddText();
                }
                else
                {
                    Parrafo = document.AddText();
                }
                Parrafo.Style = font;
                // The integer is cast directly to the library's Alignment enum rather than mapped
                // by SetAlignment, so callers must pass that enum's numeric value.
                Parrafo.Alignment.Horizontal = (Infragistics.Documents.Reports.Report.Alignment)Alignment;
                // Space above and line interval are a third of the font size, e.g. 4 for a
                // 12-point font. Indentation counts steps of 10 points, so 3 indents by 30.
                Parrafo.Margins.Top = font.Font.Size / 3f;
                Parrafo.AddContent(Texto);
                Parrafo.Indents.Left = Indentation * 10;
                Parrafo.Interval = font.Font.Size / 3f;
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int AddParrafoPDF_RTF(string Texto, int Alignment, int Indentation)
        {
            int intReturn = 0;
            if (document == null)
            {
                return intReturn;
            }

            try
            {
                // The RTF text is written to TMP.rtf in the application folder, replacing any
                // earlier one, then read back as a stream for loading.
                FileStream fs = new FileStream(Application.StartupPath + "\\TMP.rtf", FileMode.Create, FileAccess.Write);
                StreamWriter writer = new StreamWriter(fs);
                writer.Write(Texto);

                writer.Close();
                fs.Close();

                IContainer container1 = null;
                // The container goes into the current group if one exists, else into the section.
                if (group != null)
                {
                    container1 = group.AddContainer("Container1");
                }
                else
                {
                    container1 = document.AddContainer("Container1");
                }
                container1.Alignment.Horizontal = (Infragistics.Documents.Reports.Report.Alignment)Alignment;
                // Reopened for reading after the writer has closed, so the whole text is on disk.
                fs = new FileStream(Application.StartupPath + "\\TMP.rtf", FileMode.Open, FileAccess.Read);
                RTFExample example1 = new RTFExample();
                // The loader is given the width of the text area, page width less both margins.
                example1.WidthPage = document.PageSize.Width - document.PageMargins.Right - document.PageMargins.Left;
                example1.Load(container1, fs);
                fs.Close();
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        //-----------------------------
        public int AddFrasePDF(string Texto, bool IsSubindice, bool IsSuperindice, bool IsCarGriego)
        {
            // Uses the body text style for the piece.
            return AddFrase(Texto, IsSubindice, IsSuperindice, IsCarGriego, TextoFont);
        }
        public int AddFraseFontPDF(string Texto, bool IsSubindice, bool IsSuperindice, bool IsCarGriego, string fontname, float size, int style, int red,
            int green, int blue)
        {
            return AddFrase(Texto, IsSubindice, IsSuperindice, IsCarGriego, new Text.Style(new Infragistics.Documents.Reports.Graphics.Font(fontname, size, GetFontStyle(style)),
                GetBrush(red, green, blue)));
        }
        /// <summary>
        /// Appends a run of text to an open paragraph, creating it on first use. The paragraph
        /// stays open until EndFrasePDF. The piece gets its own copy of the style, so the Symbol,
        /// subscript and superscript flags change only this piece.
        /// </summary>
        public int AddFrase(string Texto, bool IsSubindice, bool IsSuperindice, bool IsCarGriego, Text.Style font)
        {
            int intReturn = 0;
            if (document == null)
            {
                return intReturn;
            }
            try
            {
                // The first piece creates the paragraph in the group or section; later pieces are
                // appended to the same paragraph.
                if (ParrafoSel == null)
                {
                    if (group != null)
                    {
                        ParrafoSel = group.AddText();
                    }
                    else
                    {
                        ParrafoSel = document.AddText();
                    }
                }
                // Copy, so the changes below do not alter the shared style passed in.
                font = new Text.Style(new Infragistics.Documents.Reports.Graphics.Font(font.Font.Name, font.Font.Size, font.Font.Style), font.Brush);
                if (IsCarGriego)
                {
                    font.Font.Name = "Symbol";
                }
                if (IsSubindice)
                {
                    font.FontVariant = Infragistics.Documents.Reports.Report.FontVariant.Subscript;
                }
                // When both flags are set, superscript wins because it is assigned last.
                if (IsSuperindice)
                {
                    font.FontVariant = Infragistics.Documents.Reports.Report.FontVariant.Superscript;
                }
                // Set on every piece, so the size of the last piece decides the space above the
                // paragraph.
                ParrafoSel.Margins.Top = font.Font.Size / 3f;
                ParrafoSel.AddContent(Texto, font);
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int EndFrasePDF(int Alignment, int Indentation)
        {
            int intReturn = 0;
            if ((document == null) || (ParrafoSel == null))
            {
                return intReturn;
            }
            try
            {
                // Alignment is cast to the library enum as in AddParrafo, and Indentation counts
                // 10-point steps.
                ParrafoSel.Alignment.Horizontal = (Infragistics.Documents.Reports.Report.Alignment)Alignment;
                ParrafoSel.Indents.Left = Indentation * 10;
                ParrafoSel.KeepSolid = true;
                // Clearing the handle closes the paragraph, so the next AddFrase starts a new one.
                ParrafoSel = null;
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        //*************************** OTROS ***********************
        public int AddImagenPDF(string FileImagen, int Border, float BorderWidth)
        {
            int intReturn = 0;
            // Returns 0 for an empty or missing path before touching the document.
            if ((document == null) || (FileImagen.Length == 0) || !File.Exists(FileImagen))
            {
                return intReturn;
            }
            try
            {
                IMetafile metafile = null;
                // A .wmf file, in any letter case, is placed as a metafile stretched to the full
                // width. Any other file is placed as an image at its natural width.
                if (Path.GetExtension(FileImagen).ToLower() == ".wmf")
                {
                    Metafile archivo = new Metafile(FileImagen);
                    Size size1 = archivo.GetSize();
                    if (group != null)
                    {
                        metafile = group.AddMetafile(archivo);
                    }
                    else
                    {
                        metafile = document.AddMetafile(archivo);
                    }
                    float width = size1.Width;
                    metafile.Width = new RelativeWidth(100f);
                }
                else
                {
                    Image imagen = new Image(FileImagen);
                    if (group != null)
                    {
                        Raster = group.AddImage(imagen);
                    }
                    else
                    {
                        Raster = document.AddImage(imagen);
                    }
                    Raster.Width = AutoWidth.Instance;
                }
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        //---------------------------
        public int AddTablaPDF(int columns, string headerwidths, bool AjustWidth, int Alignment, int Border, float Padding, float Offset, bool HayHeaders,
            int NRowHeaders)
        {
            // No tree node and no group are given, so AddTabla places the table in the current
            // group or the section.
            object parentNode = null;
            return AddTabla(columns, headerwidths, AjustWidth, Alignment, Border, Padding, Offset, HayHeaders, NRowHeaders, parentNode, null);
        }
        public int AddTablaPDF_Arbol(int columns, string headerwidths, bool AjustWidth, int Alignment, int Border, float Padding, float Offset, bool HayHeaders,
            int NRowHeaders, object parentNode)
        {
            // parentNode is an object returned by AddNodoArbolPDF, and the table is placed in that
            // node's caption.
            return AddTabla(columns, headerwidths, AjustWidth, Alignment, Border, Padding, Offset, HayHeaders, NRowHeaders, parentNode, null);
        }
        public int AddTabla(int columns, string headerwidths, bool AjustWidth, int Alignment, int Border, float Padding, float Offset, bool HayHeaders,
            int NRowHeaders, object parentNode, Infragistics.Documents.Reports.Report.IGroup grupoParent)
        {
            int intReturn = 0;
            float MarginW = 0;
            // Widths stay 0 when headerwidths is empty or its item count differs from columns.
            float[] widths = new float[columns];
            if (document == null)
            {
                return intReturn;
            }
            try
            {
                // Placement order: a tree node caption, then the given group, then the current
                // group, then the section.
                INode node = parentNode as INode;
                if (node == null)
                {
                    if (grupoParent != null)
                    {
                        Grid = grupoParent.AddGrid();
                    }
                    else
                        if (group != null)
                    {
                        Grid = group.AddGrid();
                    }
                    else
                    {
                        Grid = document.AddGrid();
                    }
                }
                else
                {
                    Grid = node.Caption.AddGrid();
                }
                if (headerwidths.Length > 0)
                {
                    // Items are split on commas, so decimals must be written with a dot. Each dot
                    // becomes a comma before Convert.ToSingle, which reads it as a decimal under a
                    // culture whose separator is a comma. '10, 100' gives widths 10 and 100.
                    string[] campos = headerwidths.Split(new char[] { ',' });
                    if (campos.Length == columns)
                    {
                        for (int i = 0; i < columns; i++)
                        {
                            campos[i] = campos[i].Replace(".", ",");
                            widths[i] = Convert.ToSingle(campos[i]);
                            MarginW = MarginW + widths[i];
                        }
                    }
                }
                // UNDEFINED (-1) leaves the library default. Otherwise the left margin is Offset
                // in steps of 10 points, e.g. 2 gives 20.
                if (Offset != UNDEFINED)
                {
                    Grid.Margins.Left = Offset * 10;
                }
                if (Padding != UNDEFINED)
                {
                    Grid.Paddings.All = Padding;
                }
                for (int i = 0; i < columns; i++)
                {
                    Gridcolumn = Grid.AddColumn();
                    // AjustWidth gives proportional widths, so 10 and 100 share the width about 9
                    // to 91. Otherwise each width is its value times 10 points, e.g. 5 gives 50.
                    if (AjustWidth)
                    {
                        Gridcolumn.Width = new RelativeWidth(widths[i]);
                    }
                    else
                    {
                        Gridcolumn.Width = new FixedWidth(widths[i] * 10);
                    }
                }
                GridHeader = null;
                // The header is one cell spanning all columns, repeated on each page. It holds the
                // nested grid Cabecera with the same column widths.
                if (HayHeaders)
                {
                    GridHeader = Grid.Header;
                    GridHeader.Repeat = true;
                    if (NRowHeaders > 1)
                    {
                        // Header height for several rows is the font size plus 6 per row, e.g. 3
                        // rows of a 10-point font give 48.
                        GridHeader.Height = new FixedHeight((TextoCabTBLFont.Font.Size * NRowHeaders) + (NRowHeaders * 6));
                    }
                    GridcellHeader = GridHeader.AddCell();
                    GridcellHeader.ColSpan = columns;
                    GridcellHeader.RowSpan = 1;
                    Cabecera = GridcellHeader.AddGrid();
                    for (int i = 0; i < columns; i++)
                    {
                        Gridcolumn = Cabecera.AddColumn();
                        if (AjustWidth)
                        {
                            Gridcolumn.Width = new RelativeWidth(widths[i]);
                        }
                        else
                        {
                            Gridcolumn.Width = new FixedWidth(widths[i] * 10);
                        }
                    }
                }
                Grid.Borders = SetBorders(Border, 1);
                // Cells added next take the header font and color until EndCabeceraTablaPDF, even
                // when the table has no header.
                IsEndCabTblSel = false;
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int EndCabeceraTablaPDF(bool RepetirPag)
        {
            int intReturn = 0;
            if ((document == null) || (Grid == null))
            {
                return intReturn;
            }
            try
            {
                // From now on AddCell writes into the body grid with body font and color. GridRow
                // still points at the last header row, so AddRowPDF must come before the first
                // body cell.
                GridHeader = null;
                IsEndCabTblSel = true;
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int AddRowPDF()
        {
            // Starts no row itself; the next AddCell does. Calling this twice without cells in
            // between adds nothing.
            GridRow = null;
            return 1;
        }
        public int AddCellPDF(string Texto, int Colspan, int Rowspan,
            int HorizontalAlignment, int VerticalAlignment, int row,
            int column, float Vertical)
        {
            // Font and color follow the header/body state. UNDEFINED borders draw all four sides
            // in ColorPenTBL.
            return AddCell(Texto, Colspan, Rowspan, (IsEndCabTblSel ? TextoTBLFont : TextoCabTBLFont), (IsEndCabTblSel ? ColorTBL : ColorCabTBL),
               HorizontalAlignment, VerticalAlignment, row, column, UNDEFINED, Vertical);
        }
        public int AddCellPDF_BOLD(string Texto, int Colspan, int Rowspan,
            int HorizontalAlignment, int VerticalAlignment, int row, int column)
        {
            // Header table font on the body background color.
            return AddCell(Texto, Colspan, Rowspan, TextoCabTBLFont, ColorTBL,
                HorizontalAlignment, VerticalAlignment, row, column, UNDEFINED, 0);
        }
        public int AddCellPDF_CAB(string Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column)
        {
            // Header font and header color whatever the header/body state.
            return AddCell(Texto, Colspan, Rowspan, TextoCabTBLFont, ColorCabTBL,
                HorizontalAlignment, VerticalAlignment, row, column, UNDEFINED, 0);
        }
        public int AddCellPDF_GRAY(string Texto, int Colspan, int Rowspan,
            int HorizontalAlignment, int VerticalAlignment, int row, int column)
        {
            // Body table font on the header background color.
            return AddCell(Texto, Colspan, Rowspan, TextoTBLFont, ColorCabTBL,
                HorizontalAlignment, VerticalAlignment, row, column, UNDEFINED, 0);
        }
        public int AddCellPDFConBorde(string Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column, int Border)
        {
            // Like AddCellPDF, but with the caller's border bits instead of all four sides.
            return AddCell(Texto, Colspan, Rowspan, (IsEndCabTblSel ? TextoTBLFont : TextoCabTBLFont), (IsEndCabTblSel ? ColorTBL : ColorCabTBL),
                HorizontalAlignment, VerticalAlignment, row, column, Border, 0);
        }
        public int AddCellFontPDF(string Texto, int Colspan, int Rowspan,
            int HorizontalAlignment, int VerticalAlignment, int row, int column, string fontname, float size, int style, int red, int green, int blue,
            float red_fondo, float green_fondo, float blue_fondo)
        {
            // Custom font and background; the background parts are cast from float to byte.
            return AddCell(Texto, Colspan, Rowspan, new Text.Style(new Infragistics.Documents.Reports.Graphics.Font(fontname, size, GetFontStyle(style)),
                GetBrush(red, green, blue)), new Color((byte)red_fondo, (byte)green_fondo,
                (byte)blue_fondo), HorizontalAlignment, VerticalAlignment, row,
                column, UNDEFINED, 0);
        }
        /// <summary>
        /// Appends one cell to the current row. While a table header is open (GridHeader not null)
        /// cells go into the nested header grid Cabecera; otherwise they go into the body grid. A
        /// new row is started only when GridRow is null, so AddRowPDF must be called before the
        /// first cell of each row.
        /// </summary>
        public int AddCell(string Texto, int Colspan, int Rowspan, Text.Style font, Color Color, int HorizontalAlignment, int VerticalAlignment, int row,
            int column, int Border, float Vertical)
        {
            int intReturn = 0;
            if ((document == null) || (Grid == null))
            {
                return intReturn;
            }
            try
            {
                // GridHeader not null means header cells are still being added, so the row is
                // taken from the nested header grid.
                if (GridHeader != null)
                {
                    if (GridRow == null)
                    {
                        GridRow = Cabecera.AddRow();
                    }
                    Gridcell = GridRow.AddCell();
                }
                else
                {
                    if (GridRow == null)
                    {
                        GridRow = Grid.AddRow();
                    }
                    Gridcell = GridRow.AddCell();
                }
                Gridcell.ColSpan = Colspan;
                Gridcell.RowSpan = Rowspan;
                Gridcell.Alignment.Vertical = (Infragistics.Documents.Reports.Report.Alignment)VerticalAlignment;
                Gridcell.Alignment.Horizontal = (Infragistics.Documents.Reports.Report.Alignment)HorizontalAlignment;
                // Default padding is 2 on every side. A non-zero Vertical replaces only the top
                // padding of a bottom-aligned cell, and the vertical paddings otherwise.
                Gridcell.Paddings.All = 2;
                if (Vertical != 0)
                {
                    if (Gridcell.Alignment.Vertical == Infragistics.Documents.Reports.Report.Alignment.Bottom)
                    {
                        Gridcell.Paddings.Top = Vertical;
                    }
                    else
                    {
                        Gridcell.Paddings.Vertical = Vertical;
                    }
                }
                Gridcell.Background = new Background(Color);
                // Border -1 (UNDEFINED) is not BOX but has all bits set, so all four sides use
                // ColorPenTBL. BOX 15 draws them black and 0 draws none.
                Gridcell.Borders = SetBordersTBL(Border, 1);
                GridText = Gridcell.AddText();
                // SetAlignment maps the ALIGN codes for the text, while the cell itself got a
                // direct enum cast above.
                GridText.Alignment = SetAlignment(HorizontalAlignment, VerticalAlignment);
                GridText.AddContent(Texto, font);
                // Applies the left margin set by SetMarginLeftCellPDF to this cell's text.
                GridText.Margins.Left = MarginLeftCell;
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        /// <summary>
        /// Collects a piece of the text cell that EndTextCellPDF makes, in a copy of the table font
        /// (the header one before EndCabeceraTablaPDF), so the flags change only this piece.
        /// </summary>
        public int AddTextCellPDF(string Texto, bool IsSubindice, bool IsSuperindice,
            bool IsCarGriego)
        {
            int intReturn = 0;
            if (document == null)
            {
                return intReturn;
            }
            try
            {
                Text.Style font = IsEndCabTblSel ? TextoTBLFont : TextoCabTBLFont;
                font = new Text.Style(new Infragistics.Documents.Reports.Graphics.Font(font.Font.Name, font.Font.Size, font.Font.Style), font.Brush);
                if (IsCarGriego)
                {
                    font.Font.Name = "Symbol";
                }
                if (IsSubindice)
                {
                    font.FontVariant = Infragistics.Documents.Reports.Report.FontVariant.Subscript;
                }
                if (IsSuperindice)
                {
                    // When both flags are set, superscript wins because it is assigned last.
                    font.FontVariant = Infragistics.Documents.Reports.Report.FontVariant.Superscript;
                }
                PiezasCelda.Add((Texto, font));
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int AddTextCellFontPDF(string Texto, bool IsSubindice, bool IsSuperindice, bool IsCarGriego, string fontname, float size, int style,
            int red, int green, int blue)
        {
            int intReturn = 0;
            if (document == null)
            {
                return intReturn;
            }
            try
            {
                // Symbol is chosen as the font name when IsCarGriego is set. The header/body state
                // is not read here; font, size and color all come from the arguments.
                Text.Style font = new Text.Style(new Infragistics.Documents.Reports.Graphics.Font((IsCarGriego ? "Symbol" : fontname), size,
                    GetFontStyle(style)), GetBrush(red, green, blue));
                if (IsCarGriego)
                {
                    font.Font.Name = "Symbol";
                }
                if (IsSubindice)
                {
                    font.FontVariant = Infragistics.Documents.Reports.Report.FontVariant.Subscript;
                }
                if (IsSuperindice)
                {
                    font.FontVariant = Infragistics.Documents.Reports.Report.FontVariant.Superscript;
                }
                PiezasCelda.Add((Texto, font));
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        /// <summary>
        /// Makes the cell of the pieces collected by AddTextCellPDF and AddTextCellFontPDF, as
        /// AddCellPDF makes it, and starts a new collection.
        /// </summary>
        public int EndTextCellPDF(int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column)
        {
            // The empty cell is made through AddCellPDF, so it takes the font and color of the
            // current header/body state and borders on all sides.
            int intReturn = AddCellPDF("", Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column, 0);
            if (intReturn == 1)
            {
                foreach ((string Texto, Text.Style font) in PiezasCelda)
                {
                    // GridText now refers to the cell just made, so the pieces land in it in
                    // order, each with its own style.
                    GridText.AddContent(Texto, font);
                }
            }
            // The list is cleared even when no cell could be made, which drops the pieces.
            PiezasCelda.Clear();
            return intReturn;
        }
        public int EndTablaPDF()
        {
            int intReturn = 0;
            if (document == null) { return intReturn; }
            try
            {
                // After this AddCell returns 0 until AddTabla starts another table. Cabecera and
                // the header flag are left as they are.
                Grid = null;
                GridHeader = null;
                Gridcolumn = null;
                GridRow = null;
                Gridcell = null;
                GridText = null;
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int AddArbolPDF()
        {
            int intReturn = 0;
            if (document == null)
            {
                return intReturn;
            }
            try
            {
                // The tree goes into the current group if any, else into the section. Nodes are
                // then added with AddNodoArbolPDF.
                if (group != null)
                {
                    Tree = group.AddTree();
                }
                else
                {
                    Tree = document.AddTree();
                }
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public object AddNodoArbolPDF(object parentNode, string Texto, bool IsBold,
            bool IsRel)
        {
            object node2 = null;
            if ((document == null) || (Tree == null))
            {
                return node2;
            }
            try
            {
                // A null or non-node parent adds a top-level node under the root.
                INode node1 = parentNode as INode;
                if (node1 == null)
                {
                    Node = Tree.Root.AddNode();
                }
                else
                {
                    Node = node1.AddNode();
                }
                Node.Lines = new Infragistics.Documents.Reports.Report.Tree.Lines(Pens.LightGray);
                text = Node.Caption.AddText();
                text.Style = normalStyle;
                // IsRel frames the caption with a light gray border and a light background.
                if (IsRel)
                {
                    Node.Caption.Borders = new Borders(Pens.LightGray, 1);
                    Node.Caption.Background = new Background(new SolidColorBrush(new Color(250, 250, 250)));
                }
                // Header table font when IsBold, else body table font. This overrides the normal
                // style set on the text just above.
                text.AddContent(Texto, (IsBold ? TextoCabTBLFont : TextoTBLFont));
                // Returned as object so callers can pass it back as parentNode here or to
                // AddTablaPDF_Arbol. It stays null on failure.
                node2 = Node;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return node2;
        }
        public int SaltoPaginaPDF()
        {
            int intReturn = 0;

            if (document == null)
            {
                return intReturn;
            }
            try
            {
                // The page break goes into the group when one exists, so it keeps its order with
                // the group's content.
                if (group != null)
                {
                    group.AddPageBreak();
                }
                else
                {
                    document.AddPageBreak();
                }
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public int LineaBlancoPDF()
        {
            int intReturn = 0;
            if (document == null)
            {
                return intReturn;
            }
            try
            {
                // A paragraph holding one space in the body style. ALIGN_JUSTIFIED (3) goes
                // through the direct enum cast of AddParrafo.
                AddParrafoPDF(" ", ALIGN_JUSTIFIED, 0);
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }

        public int PrevisualizarPDF(string m_File)
        {
            int intReturn = 0;
            // Returns 0 for an empty or missing path; otherwise the file is shown through
            // PrevisPDF.
            if ((m_File.Length == 0) || !File.Exists(m_File))
            {
                return intReturn;
            }
            try
            {
                PrevisPDF pviz = new PrevisPDF(m_File);
                pviz.Show();
                intReturn = 1;
            }
            catch (Exception e)
            {
                MessageError(e.Message, true);
            }
            return intReturn;
        }
        public string GetFileFont(string fontname)
        {
            string strReturn = fontname;

            try
            {
                // Searches the Windows font list in the registry for the first value name that
                // begins with fontname, and builds a path from its data under the Windows folder's
                // Fonts. With no match or any error, the name comes back unchanged.
                RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Fonts");
                foreach (string s in reg.GetValueNames())
                {
                    if (s.StartsWith(fontname))
                    {
                        Environment.GetEnvironmentVariable("windir");
                        strReturn = Environment.GetEnvironmentVariable("windir") + @"\Fonts\" + reg.GetValue(s).ToString();
                        break;
                    }
                }
            }
            catch { }

            return strReturn;
        }
        private void SetupStyles()
        {
            // Fills only styles that are still null, so styles set before ConfigurarPDF are kept.
            // Defaults are Arial 10 regular and bold, Arial 12 bold for chapters, and Symbol 10.
            if (boldStyle == null)
            {
                boldStyle = new Text.Style(new Infragistics.Documents.Reports.Graphics.Font("Arial", 10, FontStyle.Bold),
                    Brushes.Black);
            }
            if (normalStyle == null)
            {
                normalStyle = new Text.Style(new Infragistics.Documents.Reports.Graphics.Font("Arial", 10),
                    Brushes.Black);
            }

            // These roles share the bold or normal object itself, not a copy.
            if (CabeceraFont == null)
            {
                CabeceraFont = boldStyle;
            }
            if (PieFont == null)
            {
                PieFont = boldStyle;
            }
            if (CapituloFont == null)
            {
                CapituloFont = new Text.Style(new Infragistics.Documents.Reports.Graphics.Font("Arial", 12, FontStyle.Bold),
                    Brushes.Black);
            }
            if (SubCapituloFont == null)
            {
                SubCapituloFont = boldStyle;
            }
            if (SeccionFont == null)
            {
                SeccionFont = boldStyle;
            }
            if (SubSeccionFont == null)
            {
                SubSeccionFont = boldStyle;
            }
            if (TextoFont == null)
            {
                TextoFont = normalStyle;
            }
            if (TextoTBLFont == null)
            {
                TextoTBLFont = normalStyle;
            }
            if (TextoCabTBLFont == null)
            {
                TextoCabTBLFont = boldStyle;
            }
            if (CarGriegoFont == null)
            {
                CarGriegoFont = new Text.Style(new Infragistics.Documents.Reports.Graphics.Font("Symbol", 10, Infragistics.Documents.Reports.Graphics.FontStyle.Regular),
                    Brushes.Black);
            }
            if (ColorCabTBL == null)
            {
                ColorCabTBL = Colors.LightGray;
            }
            if (ColorTBL == null)
            {
                ColorTBL = Colors.White;
            }
            if (ColorPenTBL == null)
            {
                ColorPenTBL = Colors.LightGray;
            }
            // Unlike the styles, the cell left margin is reset on every ConfigurarPDF.
            MarginLeftCell = 0;
        }
        private void PublishReport()
        {
            // Exports the whole report to ReportFileName in PDF format.
            exportFileFormat = FileFormat.PDF;
            report.Publish(ReportFileName, exportFileFormat);
        }
        private TextAlignment SetAlignment(int AligHor, int AligVer)
        {
            // Codes without a branch, e.g. ALIGN_JUSTIFIED_ALL 8 or ALIGN_BASELINE 7, leave that
            // part at the TextAlignment default.
            TextAlignment align1 = new TextAlignment();
            if (AligVer == ALIGN_BOTTOM)
            {
                align1.Vertical = Infragistics.Documents.Reports.Report.Alignment.Bottom;
            }
            if (AligVer == ALIGN_TOP)
            {
                align1.Vertical = Infragistics.Documents.Reports.Report.Alignment.Top;
            }
            if (AligVer == ALIGN_MIDDLE)
            {
                align1.Vertical = Infragistics.Documents.Reports.Report.Alignment.Middle;
            }
            if (AligHor == ALIGN_CENTER)
            {
                align1.Horizontal = Infragistics.Documents.Reports.Report.Alignment.Center;
            }
            if (AligHor == ALIGN_JUSTIFIED)
            {
                align1.Horizontal = Infragistics.Documents.Reports.Report.Alignment.Justify;
            }
            if (AligHor == ALIGN_LEFT)
            {
                align1.Horizontal = Infragistics.Documents.Reports.Report.Alignment.Left;
            }
            if (AligHor == ALIGN_RIGHT)
            {
                align1.Horizontal = Infragistics.Documents.Reports.Report.Alignment.Right;
            }
            return align1;
        }
        private Borders SetBorders(int intBorde, float width)
        {
            Borders borders1 = new Borders();
            // BOX draws all sides. Other values are tested bit by bit: 6 gives bottom and left, 0
            // gives none, and -1 gives all four.
            if (intBorde == BOX)
            {
                borders1.All = new Border(new Pen(Colors.Black, width));
            }
            else
            {
                if ((intBorde & BOTTOM_BORDER) > 0)
                {
                    borders1.Bottom = new Border(new Pen(Colors.Black, width));
                }
                if ((intBorde & LEFT_BORDER) > 0)
                {
                    borders1.Left = new Border(new Pen(Colors.Black, width));
                }
                if ((intBorde & RIGHT_BORDER) > 0)
                {
                    borders1.Right = new Border(new Pen(Colors.Black, width));
                }
                if ((intBorde & 1) > 0)
                {
                    borders1.Top = new Border(new Pen(Colors.Black, width));
                }
            }
            return borders1;
        }
        private Borders SetBordersTBL(int intBorde, float width)
        {
            Borders borders1 = new Borders();
            // Same bits as SetBorders, but single sides use the ColorPenTBL pen while BOX stays
            // black.
            if (intBorde == BOX)
            {
                borders1.All = new Border(new Pen(Colors.Black, width));
            }
            else
            {
                if ((intBorde & BOTTOM_BORDER) > 0)
                {
                    borders1.Bottom = new Border(new Pen(ColorPenTBL, width));
                }
                if ((intBorde & LEFT_BORDER) > 0)
                {
                    borders1.Left = new Border(new Pen(ColorPenTBL, width));
                }
                if ((intBorde & RIGHT_BORDER) > 0)
                {
                    borders1.Right = new Border(new Pen(ColorPenTBL, width));
                }
                if ((intBorde & 1) > 0)
                {
                    borders1.Top = new Border(new Pen(ColorPenTBL, width));
                }
            }
            return borders1;
        }
        private Brush GetBrush(int red, int green, int blue)
        {
            return new SolidColorBrush(new Color((byte)red, (byte)green,
                (byte)blue));
        }
        private Infragistics.Documents.Reports.Graphics.FontStyle GetFontStyle(
            int Style)
        {
            // Starts from regular and ORs in each flag bit: 5 gives bold and underline, 3 bold and
            // italic.
            Infragistics.Documents.Reports.Graphics.FontStyle style1 =
                Infragistics.Documents.Reports.Graphics.FontStyle.Regular;

            if ((Style & BOLD) > 0)
            {
                style1 |= Infragistics.Documents.Reports.Graphics.FontStyle.Bold;
            }
            if ((Style & ITALIC) > 0)
            {
                style1 |= Infragistics.Documents.Reports.Graphics.FontStyle.Italic;
            }
            if ((Style & UNDERLINE) > 0)
            {
                style1 |= Infragistics.Documents.Reports.Graphics.FontStyle.Underline;
            }
            return style1;
        }
        private int AddImage(string Logotipo, int PosLogo, bool IsHeader, bool IsPie, ref float Height,
            Infragistics.Documents.Reports.Report.Section.ISectionHeader header,
            Infragistics.Documents.Reports.Report.Section.ISectionFooter footer)
        {
            int intReturn = 0;
            bool NewHeader = false;
            bool NewFooter = false;
            float width = 0f, _height = 0f, widthpage;
            // An empty name returns 0 at once and leaves Height unchanged.
            if (Logotipo.Length == 0) { return 0; }
            // Any error, such as an unreadable image file, is swallowed: the method returns 0 and
            // leaves Height unchanged.
            try
            {
                Infragistics.Documents.Reports.Report.Section.ISectionHeader hd = header;
                // With no header or footer given, one is created and flagged. Its height is then
                // set to fit the image and it is not repeated.
                if (IsHeader && ((hd == null)))
                {
                    NewHeader = true;
                    hd = document.AddHeader();
                }
                Infragistics.Documents.Reports.Report.Section.ISectionFooter fo = footer;
                if (IsPie && ((fo == null)))
                {
                    NewFooter = true;
                    fo = document.AddFooter();
                }
                float Offset = 0;
                _height = 0;
                widthpage = (document.PageSize.Width - document.PageMargins.Right - document.PageMargins.Left);
                // Header images are loaded, resized to the text width by ResizeImageFixedWidth and
                // wrapped. Footer images are loaded from the file as they are.
                System.Drawing.Image originalimage = System.Drawing.Image.FromFile(Logotipo);
                // wi is the text width converted to pixels; the same width in points is passed
                // beside it.
                int wi = Convert.ToInt32(Converter.PointsToPixels(widthpage));
                System.Drawing.Image image = ResizeImageFixedWidth(originalimage, Convert.ToInt32(widthpage), wi);
                Infragistics.Documents.Reports.Graphics.Image original = null;
                if (IsHeader)
                {
                    original = new Infragistics.Documents.Reports.Graphics.Image(image);
                }
                else
                {
                    original = new Infragistics.Documents.Reports.Graphics.Image(Logotipo);
                }
                int heightpixel = original.Height;
                int widthpixel = original.Width;
                // Image size in points, taken from its pixel size. This height is what the caller
                // gets back.
                _height = Converter.PixelsToPoints(heightpixel);
                width = Converter.PixelsToPoints(widthpixel);
                Offset = 0;
                // Narrower images are placed by PosLogo: 0 left, 1 centered, 2 right, and any
                // other value leaves 0. With a 500-wide text area and a 200-wide image, 1 gives
                // offset 150 and 2 gives 300.
                if (width < widthpage)
                {
                    switch (PosLogo)
                    {
                        case 0:
                            Offset = 0;
                            break;
                        case 1:
                            Offset = widthpage / 2 - width / 2;
                            break;
                        case 2:
                            Offset = widthpage - width;
                            break;
                    }
                }

                Infragistics.Documents.Reports.Report.IImage imgReport = null;
                if (IsHeader)
                {
                    imgReport = hd.AddImage(original, Offset, 0);
                }
                if (IsPie)
                {
                    // Footer images sit 2 header-font lines below the top of the footer, under its
                    // text line.
                    imgReport = fo.AddImage(original, Offset, 2 * CabeceraFont.Font.Size);
                }
                // Narrower images keep their natural width. Wider ones are fixed to the text width
                // with their ratio kept.
                if (width < widthpage)
                {
                    imgReport.Width = Infragistics.Documents.Reports.Report.AutoWidth.Instance;
                }
                else
                {
                    imgReport.Width = new Infragistics.Documents.Reports.Report.FixedWidth(widthpage);
                }
                imgReport.KeepRatio = true;

                if (NewHeader)
                {
                    hd.Height = _height;
                    hd.Repeat = false;
                }
                if (NewFooter)
                {
                    // A created footer is the image height plus those 2 header-font lines.
                    fo.Height = _height + (2 * CabeceraFont.Font.Size);
                    fo.Repeat = false;
                }
                intReturn = 1;
                Height = _height;

            }
            catch { }
            return intReturn;

        }
        public static System.Drawing.Image ResizeImageFixedWidth(System.Drawing.Image imgToResize, int width, int widthPoint)
        {
            int sourceWidth = imgToResize.Width;
            int sourceHeight = imgToResize.Height;

            // For images under 400 pixels high the target is widthPoint instead of width.
            if (sourceHeight < 400)
            {
                width = widthPoint;
            }
            // An image narrower than widthPoint is returned as it is, with no new bitmap.
            if (widthPoint > sourceWidth)
            {
                return imgToResize;
            }

            float nPercent = 0;
            float nPercentW = 0;


            // One factor scales both sides, so the ratio is kept. A 2000 by 1000 image with width
            // 500 scales by 0.25 to 500 by 250; a 2000 by 300 image with widthPoint 800 scales by
            // 0.4 to 800 by 120.
            nPercentW = ((float)width / (float)sourceWidth);


            nPercent = nPercentW;
            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            System.Drawing.Bitmap b = new System.Drawing.Bitmap(destWidth, destHeight);
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(b);
            // The scaled copy is drawn into a new bitmap with high-quality bicubic interpolation.
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            g.DrawImage(imgToResize, 0, 0, destWidth, destHeight);
            g.Dispose();
            return b;
        }
        //-------------------------------
        public void MessageError(string Message, bool Mostrar)
        {
            // Shows the message in a message box when Mostrar is true. Every call in this class
            // passes true.
            if (Mostrar)
            {
                MessageBox.Show(Message);
            }
        }
        #endregion METODOS PUBLICOS
    }
}
