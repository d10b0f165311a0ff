/*
 * Builds a report through one of two builders, ClassPDF or ClassDOCX, behind one set of PDF-named
 * methods. InicilizaPDF, CrearPDF and CrearPDF_INDEX take a format and store it in EsDOCX. Every
 * later call reads that field through Informe and runs only the matching builder's method, so a
 * report must be started with one of those three before anything else is added. Most methods just
 * forward their arguments. Where the builders differ, arguments such as Language, isKeepNext,
 * urx/ury, margen and image cells reach only the DOCX builder, and the PDF side gets a reduced
 * call.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace UtilNET
{
    /// <summary>
    /// Informes: el format de InicilizaPDF/CrearPDF/CrearPDF_INDEX elige ClassPDF (FORMATO_PDF) o ClassDOCX
    /// (FORMATO_DOCX), y los demás miembros van al elegido hasta el siguiente
    /// </summary>
    public partial class ManagedClass
    {
        /// <summary>
        /// Only FORMATO_DOCX selects Word output. Any other format value, such as 2 or -1, makes
        /// EsDOCX false and so selects PDF.
        /// </summary>
        public const int FORMATO_PDF = 0;
        public const int FORMATO_DOCX = 1;

        /// <summary>
        /// Both builders are created once with the ManagedClass and reused for every report, so
        /// state they keep between calls carries from one report to the next.
        /// </summary>
        private readonly ClassPDF pdf = new ClassPDF();
        private readonly ClassDOCX docx = new ClassDOCX();
        /// <summary>
        /// Shared switch read by every report method. It starts false, so calls made before any
        /// format is chosen go to the PDF builder. It changes only in the three methods that take a
        /// format.
        /// </summary>
        private bool EsDOCX;

        /// <summary>
        /// Picks one delegate by the current EsDOCX and hands only that one to Com, so the other
        /// builder is never touched. The lambdas capture the caller's arguments and run only when
        /// Com invokes them.
        /// </summary>
        private int Informe(Func<int> enPDF, Func<int> enDOCX) => Com(EsDOCX ? enDOCX : enPDF);

        /// <summary>
        /// Sets the format before resetting, so the reset reaches the builder that the next calls
        /// will use.
        /// </summary>
        public int InicilizaPDF(int format)
        {
            EsDOCX = format == FORMATO_DOCX;
            return Informe(pdf.InicilizaPDF, docx.InicilizaDOCX);
        }

        /// <summary>
        /// Language is passed only to the DOCX builder; the PDF builder is created without it.
        /// urx/ury and the four margins go to both unchanged.
        /// </summary>
        public int CrearPDF(int format, String Language, string m_File, float urx, float ury, float marginLeft, float marginRight, float marginTop, float marginBottom, int Border)
        {
            EsDOCX = format == FORMATO_DOCX;
            return Informe(() => pdf.CrearPDF(m_File, urx, ury, marginLeft, marginRight, marginTop, marginBottom, Border),
                () => docx.CrearDOCX(m_File, Language, urx, ury, marginLeft, marginRight, marginTop, marginBottom, Border));
        }

        /// <summary>
        /// Same format switch as CrearPDF, plus index and heading data. Logotipo/PosLogo are for
        /// the header logo and LogotipoPie/PosLogoPie/LinHorzPie for the footer, all passed through
        /// to either builder.
        /// </summary>
        public int CrearPDF_INDEX(int format, String Language, string m_File, float urx, float ury, float marginLeft, float marginRight, float marginTop, float marginBottom, int Border,
            String TextoIndice, String Titulo, String Texto_1, String Texto_2, String Texto_3, String Texto_4, String Texto_5, String Logotipo, int PosLogo, String LogotipoPie, int PosLogoPie, Boolean LinHorzPie)
        {
            EsDOCX = format == FORMATO_DOCX;
            return Informe(() => pdf.CrearPDF_INDEX(m_File, urx, ury, marginLeft, marginRight, marginTop, marginBottom, Border, TextoIndice, Titulo, Texto_1, Texto_2, Texto_3, Texto_4, Texto_5, Logotipo, PosLogo, LogotipoPie, PosLogoPie, LinHorzPie),
                () => docx.CrearDOCX_INDEX(m_File, Language, urx, ury, marginLeft, marginRight, marginTop, marginBottom, Border, TextoIndice, Titulo, Texto_1, Texto_2, Texto_3, Texto_4, Texto_5, Logotipo, PosLogo, LogotipoPie, PosLogoPie, LinHorzPie));
        }

        /// <summary>
        /// Header text with optional page numbering. Alignment and Border are passed as given to
        /// the active builder.
        /// </summary>
        public int CabeceraPDF(string Texto, bool numbered, int Alignment, int Border) => Informe(() => pdf.CabeceraPDF(Texto, numbered, Alignment, Border), () => docx.CabeceraDOCX(Texto, numbered, Alignment, Border));
        /// <summary>
        /// Header made of a title and five text lines, with TemplatePag passed through unchanged.
        /// </summary>
        public int CabeceraPDF_2(string Titulo, string Texto_1, string Texto_2, string Texto_3, string Texto_4, string Texto_5, bool numbered, string TemplatePag)
            => Informe(() => pdf.CabeceraPDF_2(Titulo, Texto_1, Texto_2, Texto_3, Texto_4, Texto_5, numbered, TemplatePag), () => docx.CabeceraDOCX_2(Titulo, Texto_1, Texto_2, Texto_3, Texto_4, Texto_5, numbered, TemplatePag));
        /// <summary>
        /// Header with logos. texcab and texpie are extra header and footer texts, forwarded
        /// together with the logo positions.
        /// </summary>
        public int CabeceraPDF_LOGO(string Titulo, string Texto_1, string Texto_2, string Texto_3, string Texto_4, string Texto_5, bool numbered, string TemplatePag, String Logotipo, int PosLogo,
            String LogotipoPie, int PosLogoPie, Boolean LinHorzPie, String texcab, String texpie)
            => Informe(() => pdf.CabeceraPDF_LOGO(Titulo, Texto_1, Texto_2, Texto_3, Texto_4, Texto_5, numbered, TemplatePag, Logotipo, PosLogo, LogotipoPie, PosLogoPie, LinHorzPie, texcab, texpie),
                () => docx.CabeceraDOCX_LOGO(Titulo, Texto_1, Texto_2, Texto_3, Texto_4, Texto_5, numbered, TemplatePag, Logotipo, PosLogo, LogotipoPie, PosLogoPie, LinHorzPie, texcab, texpie));
        /// <summary>
        /// Footer with text before and after the page number, when numbered.
        /// </summary>
        public int PiePDF(string Texto_antes, bool numbered, int Alignment, int Border, String Texto_despues)
            => Informe(() => pdf.PiePDF(Texto_antes, numbered, Alignment, Border, Texto_despues), () => docx.PieDOCX(Texto_antes, numbered, Alignment, Border, Texto_despues));
        /// <summary>
        /// Forwarded with no arguments to the active builder.
        /// </summary>
        public int OpenPDF() => Informe(pdf.OpenPDF, docx.OpenDOCX);

        /// <summary>Cierra el informe; con SavePdf false no queda archivo: el PDF no se escribe y el DOCX, que ya existe, se borra</summary>
        public int ClosePDF(bool SavePdf) => Informe(() => SavePdf ? pdf.ClosePDF() : pdf.InicilizaPDF(), () =>
        {
            // The DOCX file name is captured before CloseDOCX, so the delete below uses the name
            // of the document just closed.
            string archivo = docx.NameDOCX;
            // CloseDOCX runs even when the file is going to be discarded, and its result is what
            // the caller gets.
            int r = docx.CloseDOCX();
            // The delete happens only when the file exists. The caller still receives CloseDOCX's
            // result, not a delete status.
            if (!SavePdf && File.Exists(archivo)) File.Delete(archivo);
            return r;
        });

        /// <summary>
        /// All the Font... setters share one shape: font name, size, style and an RGB text colour
        /// in ints, passed unchanged to the same-named setter of the active builder.
        /// </summary>
        public int FontCabeceraPDF(string fontname, float size, int style, int red, int green, int blue) => Informe(() => pdf.FontCabeceraPDF(fontname, size, style, red, green, blue), () => docx.FontCabeceraDOCX(fontname, size, style, red, green, blue));
        public int FontNormalPDF(string fontname, float size, int style, int red, int green, int blue) => Informe(() => pdf.FontNormalPDF(fontname, size, style, red, green, blue), () => docx.FontNormalDOCX(fontname, size, style, red, green, blue));
        public int FontBoldPDF(string fontname, float size, int style, int red, int green, int blue) => Informe(() => pdf.FontBoldPDF(fontname, size, style, red, green, blue), () => docx.FontBoldDOCX(fontname, size, style, red, green, blue));
        public int FontPiePDF(string fontname, float size, int style, int red, int green, int blue) => Informe(() => pdf.FontPiePDF(fontname, size, style, red, green, blue), () => docx.FontPieDOCX(fontname, size, style, red, green, blue));
        public int FontCapituloPDF(string fontname, float size, int style, int red, int green, int blue) => Informe(() => pdf.FontCapituloPDF(fontname, size, style, red, green, blue), () => docx.FontCapituloDOCX(fontname, size, style, red, green, blue));
        public int FontSubCapituloPDF(string fontname, float size, int style, int red, int green, int blue) => Informe(() => pdf.FontSubCapituloPDF(fontname, size, style, red, green, blue), () => docx.FontSubCapituloDOCX(fontname, size, style, red, green, blue));
        public int FontSeccionPDF(string fontname, float size, int style, int red, int green, int blue) => Informe(() => pdf.FontSeccionPDF(fontname, size, style, red, green, blue), () => docx.FontSeccionDOCX(fontname, size, style, red, green, blue));
        public int FontSubSeccionPDF(string fontname, float size, int style, int red, int green, int blue) => Informe(() => pdf.FontSubSeccionPDF(fontname, size, style, red, green, blue), () => docx.FontSubSeccionDOCX(fontname, size, style, red, green, blue));
        public int FontTextoPDF(string fontname, float size, int style, int red, int green, int blue) => Informe(() => pdf.FontTextoPDF(fontname, size, style, red, green, blue), () => docx.FontTextoDOCX(fontname, size, style, red, green, blue));
        public int FontTextoTBLPDF(string fontname, float size, int style, int red, int green, int blue) => Informe(() => pdf.FontTextoTBLPDF(fontname, size, style, red, green, blue), () => docx.FontTextoTBLDOCX(fontname, size, style, red, green, blue));
        public int FontTextoCabTBLPDF(string fontname, float size, int style, int red, int green, int blue) => Informe(() => pdf.FontTextoCabTBLPDF(fontname, size, style, red, green, blue), () => docx.FontTextoCabTBLDOCX(fontname, size, style, red, green, blue));
        /// <summary>
        /// Left inner margin for table cells in the active builder.
        /// </summary>
        public int SetMarginLeftCellPDF(float Margin) => Informe(() => pdf.SetMarginLeftCellPDF(Margin), () => docx.SetMarginLeftCellDOCX(Margin));
        /// <summary>
        /// Table colours set as RGB ints. CabTBL is for the header rows, TBL for the body and
        /// PenTBL for the border pen.
        /// </summary>
        public int ColorCabTBLPDF(int red, int green, int blue) => Informe(() => pdf.ColorCabTBLPDF(red, green, blue), () => docx.ColorCabTBLDOCX(red, green, blue));
        public int ColorTBLPDF(int red, int green, int blue) => Informe(() => pdf.ColorTBLPDF(red, green, blue), () => docx.ColorTBLDOCX(red, green, blue));
        public int ColorPenTBLPDF(int red, int green, int blue) => Informe(() => pdf.ColorPenTBLPDF(red, green, blue), () => docx.ColorPenTBLDOCX(red, green, blue));
        /// <summary>
        /// Adds an index entry with no logos. The logo names are empty, the positions 0 and the
        /// footer line flag false.
        /// </summary>
        public int AddIndicePDF(string TextoIndice) => Informe(() => pdf.AddIndicePDF(TextoIndice, "", 0, "", 0, false), () => docx.AddIndiceDOCX(TextoIndice, "", 0, "", 0, false));
        /// <summary>
        /// Chapter number and text are passed as given. Closing is a separate call,
        /// CloseCapituloPDF.
        /// </summary>
        public int OpenCapituloPDF(string Texto, int number) => Informe(() => pdf.OpenCapituloPDF(Texto, number), () => docx.OpenCapituloDOCX(Texto, number));
        public int CloseCapituloPDF() => Informe(pdf.CloseCapituloPDF, docx.CloseCapituloDOCX);
        /// <summary>
        /// IsNumber decides, inside each builder, whether the subchapter heading is numbered.
        /// </summary>
        public int AddSubCapituloPDF(string Texto, Boolean IsNumber) => Informe(() => pdf.AddSubCapituloPDF(Texto, IsNumber), () => docx.AddSubCapituloDOCX(Texto, IsNumber));
        /// <summary>
        /// Like AddSubCapituloPDF, with an explicit Nivel for deeper heading levels.
        /// </summary>
        public int AddSubCapituloPDF_Nivel(string Texto, Boolean IsNumber, int Nivel) => Informe(() => pdf.AddSubCapituloPDF_Nivel(Texto, IsNumber, Nivel), () => docx.AddSubCapituloDOCX_Nivel(Texto, IsNumber, Nivel));
        public int AddSeccionPDF(string Texto, Boolean IsNumber) => Informe(() => pdf.AddSeccionPDF(Texto, IsNumber), () => docx.AddSeccionDOCX(Texto, IsNumber));
        public int AddSubSeccionPDF(string Texto, Boolean IsNumber) => Informe(() => pdf.AddSubSeccionPDF(Texto, IsNumber), () => docx.AddSubSeccionDOCX(Texto, IsNumber));
        /// <summary>
        /// Adds a text run with subscript, superscript or Greek-character flags. EndFrasePDF takes
        /// the alignment and indentation.
        /// </summary>
        public int AddFrasePDF(string Texto, bool IsSubindice, bool IsSuperindice, bool IsCarGriego) => Informe(() => pdf.AddFrasePDF(Texto, IsSubindice, IsSuperindice, IsCarGriego), () => docx.AddFraseDOCX(Texto, IsSubindice, IsSuperindice, IsCarGriego));
        /// <summary>
        /// Same as AddFrasePDF, with the run's own font, size, style and RGB colour.
        /// </summary>
        public int AddFraseFontPDF(string Texto, bool IsSubindice, bool IsSuperindice, bool IsCarGriego, string fontname, float size, int style, int red, int green, int blue)
            => Informe(() => pdf.AddFraseFontPDF(Texto, IsSubindice, IsSuperindice, IsCarGriego, fontname, size, style, red, green, blue), () => docx.AddFraseFontDOCX(Texto, IsSubindice, IsSuperindice, IsCarGriego, fontname, size, style, red, green, blue));
        /// <summary>
        /// Alignment and Indentation are given here rather than per run.
        /// </summary>
        public int EndFrasePDF(int Alignment, int Indentation) => Informe(() => pdf.EndFrasePDF(Alignment, Indentation), () => docx.EndFraseDOCX(Alignment, Indentation));
        /// <summary>
        /// isKeepNext reaches only the DOCX builder. The PDF paragraph call has no such parameter.
        /// </summary>
        public int AddParrafoPDF(string Texto, int Alignment, int Indentation, bool isKeepNext) => Informe(() => pdf.AddParrafoPDF(Texto, Alignment, Indentation), () => docx.AddParrafoDOCX(Texto, Alignment, Indentation, isKeepNext));
        /// <summary>
        /// Overload with isKeepNext and a font. The PDF side again drops isKeepNext; on the DOCX
        /// side it moves to the last argument.
        /// </summary>
        public int AddParrafoFontPDF(string Texto, int Alignment, int Indentation, bool isKeepNext, string fontname, float size, int style, int red, int green, int blue)
            => Informe(() => pdf.AddParrafoFontPDF(Texto, Alignment, Indentation, fontname, size, style, red, green, blue), () => docx.AddParrafoFontDOCX(Texto, Alignment, Indentation, fontname, size, style, red, green, blue, isKeepNext));
        /// <summary>
        /// Overload without isKeepNext. It calls the DOCX method without that argument, unlike the
        /// overload above, which forwards it.
        /// </summary>
        public int AddParrafoFontPDF(string Texto, int Alignment, int Indentation, string fontname, float size, int style, int red, int green, int blue)
            => Informe(() => pdf.AddParrafoFontPDF(Texto, Alignment, Indentation, fontname, size, style, red, green, blue), () => docx.AddParrafoFontDOCX(Texto, Alignment, Indentation, fontname, size, style, red, green, blue));

        /// <summary>Con FormatoRTF el texto es RTF; si no, es un párrafo normal</summary>
        public int AddParrafoPDF_RTF(string Texto, int Alignment, int Indentation, bool FormatoRTF)
            => FormatoRTF ? Informe(() => pdf.AddParrafoPDF_RTF(Texto, Alignment, Indentation), () => docx.AddParrafoDOCX_RTF(Texto, Alignment, Indentation)) : AddParrafoPDF(Texto, Alignment, Indentation, false);

        /// <summary>
        /// Párrafo con el contenido de un archivo (o de Texto si no hay archivo) de tipo ext. En PDF un RTF va
        /// como párrafo RTF y otro tipo como texto (un HTML sin sus etiquetas)
        /// </summary>
        public int AddParrafoPDF_FILE(string ext, string NameFile, string Texto, int Alignment, int Indentation) => Informe(() =>
        {
            // PDF branch only; the DOCX branch passes ext, NameFile and Texto to
            // AddParrafoDOCX_FILE unchanged. A non-empty NameFile wins over Texto. A missing file
            // makes ReadAllText throw inside this delegate.
            string contenido = string.IsNullOrEmpty(NameFile) ? Texto : File.ReadAllText(NameFile);
            // Normalises the type so ".RTF", "Rtf" and "rtf" all compare as "rtf". A null ext
            // becomes an empty string and falls through to plain text.
            string tipo = (ext ?? "").TrimStart('.').ToLowerInvariant();
            // RTF content keeps its formatting through the RTF paragraph call, and the HTML step
            // below is skipped.
            if (tipo == "rtf") return pdf.AddParrafoPDF_RTF(contenido, Alignment, Indentation);
            // Matches both "htm" and "html". Tags are stripped before entities are decoded, so
            // "<b>A &amp; B</b>" becomes "A & B", and an encoded "&lt;x&gt;" survives as the text
            // "<x>" instead of being removed as a tag.
            if (tipo.StartsWith("htm")) contenido = WebUtility.HtmlDecode(Regex.Replace(contenido, "<[^>]*>", ""));
            // Every other type, and the stripped HTML, is added as a plain paragraph with the
            // given alignment and indentation.
            return pdf.AddParrafoPDF(contenido, Alignment, Indentation);
        }, () => docx.AddParrafoDOCX_FILE(ext, NameFile, Texto, Alignment, Indentation));

        /// <summary>
        /// urx and ury, the image size, reach only the DOCX builder. The PDF call gets the file,
        /// Border and BorderWidth.
        /// </summary>
        public int AddImagenPDF(string FileImagen, int Border, float BorderWidth, float urx, float ury) => Informe(() => pdf.AddImagenPDF(FileImagen, Border, BorderWidth), () => docx.AddImagenDOCX(FileImagen, Border, BorderWidth, urx, ury));
        /// <summary>
        /// margen and drawborderinterior reach only the DOCX table. headerwidths is passed as the
        /// caller's string to both builders.
        /// </summary>
        public int AddTablaPDF(int columns, string headerwidths, Boolean AjustWidth, int Alignment, int Border, float Padding, float Offset, Boolean HayHeaders, int NRowHeaders, Boolean margen, Boolean drawborderinterior)
            => Informe(() => pdf.AddTablaPDF(columns, headerwidths, AjustWidth, Alignment, Border, Padding, Offset, HayHeaders, NRowHeaders),
                () => docx.AddTablaDOCX(columns, headerwidths, AjustWidth, Alignment, Border, Padding, Offset, HayHeaders, NRowHeaders, margen, drawborderinterior));
        /// <summary>
        /// Table placed under a tree node. parentNode is an opaque object handed unchanged to the
        /// active builder.
        /// </summary>
        public int AddTablaPDF_Arbol(int columns, string headerwidths, Boolean AjustWidth, int Alignment, int Border, float Padding, float Offset, Boolean HayHeaders, int NRowHeaders, Object parentNode, Boolean margen, Boolean drawborderinterior)
            => Informe(() => pdf.AddTablaPDF_Arbol(columns, headerwidths, AjustWidth, Alignment, Border, Padding, Offset, HayHeaders, NRowHeaders, parentNode),
                () => docx.AddTablaDOCX_Arbol(columns, headerwidths, AjustWidth, Alignment, Border, Padding, Offset, HayHeaders, NRowHeaders, parentNode, margen, drawborderinterior));
        /// <summary>
        /// RepetirPag is forwarded as given to the active builder's header-row call.
        /// </summary>
        public int EndCabeceraTablaPDF(Boolean RepetirPag) => Informe(() => pdf.EndCabeceraTablaPDF(RepetirPag), () => docx.EndCabeceraTablaDOCX(RepetirPag));
        /// <summary>
        /// Plain cell with no vertical value, Vertical = 0, through AddCellPDF_Vertical.
        /// </summary>
        public int AddCellPDF(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column)
            => AddCellPDF_Vertical(Texto, Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column, 0);

        /// <summary>Celda con imagen; en PDF la celda queda vacía (ClassPDF no tiene celdas de imagen), así la tabla no se descuadra</summary>
        public int AddCellImagePDF(String StrImage, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column, int HeightRow)
            => Informe(() => pdf.AddCellPDF("", Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column, 0), () => docx.AddCellImageDOCX(StrImage, Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column, 0, HeightRow));
        /// <summary>
        /// row and column, along with the spans and alignments, are forwarded unchanged to the
        /// active builder's cell call. Vertical is a float here.
        /// </summary>
        public int AddCellPDF_Vertical(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column, float Vertical)
            => Informe(() => pdf.AddCellPDF(Texto, Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column, Vertical), () => docx.AddCellDOCX(Texto, Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column, Vertical));
        /// <summary>
        /// Bold, header-style and grey cell variants share the same arguments and forward them to
        /// the matching builder method.
        /// </summary>
        public int AddCellPDF_BOLD(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column)
            => Informe(() => pdf.AddCellPDF_BOLD(Texto, Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column), () => docx.AddCellDOCX_BOLD(Texto, Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column));
        public int AddCellPDF_CAB(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column)
            => Informe(() => pdf.AddCellPDF_CAB(Texto, Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column), () => docx.AddCellDOCX_CAB(Texto, Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column));
        public int AddCellPDF_GRAY(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column)
            => Informe(() => pdf.AddCellPDF_GRAY(Texto, Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column), () => docx.AddCellDOCX_GRAY(Texto, Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column));
        /// <summary>
        /// Forwarded with no arguments to the active builder.
        /// </summary>
        public int AddRowPDF() => Informe(pdf.AddRowPDF, docx.AddRowDOCX);
        /// <summary>
        /// Cell with its own Border value, forwarded to both builders.
        /// </summary>
        public int AddCellPDFConBorde(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column, int Border)
            => Informe(() => pdf.AddCellPDFConBorde(Texto, Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column, Border), () => docx.AddCellDOCXConBorde(Texto, Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column, Border));

        /// <summary>Celda con borde y estilo; en PDF, sin estilo ni alto (ClassPDF no los tiene)</summary>
        public int AddValorCell(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column, int Border, int style, int HeightRow = 0)
            => Informe(() => pdf.AddCellPDFConBorde(Texto, Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column, Border),
                () => docx.AddCellDOCXConBorde_style(Texto, Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column, Border, style, HeightRow));
        /// <summary>
        /// Text colour is given as int RGB and background colour as float RGB. Both are passed
        /// unchanged to the active builder.
        /// </summary>
        public int AddCellFontPDF(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column, string fontname, float size, int style, int red, int green, int blue,
            float red_fondo, float green_fondo, float blue_fondo)
            => Informe(() => pdf.AddCellFontPDF(Texto, Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column, fontname, size, style, red, green, blue, red_fondo, green_fondo, blue_fondo),
                () => docx.AddCellFontDOCX(Texto, Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column, fontname, size, style, red, green, blue, red_fondo, green_fondo, blue_fondo));
        /// <summary>
        /// Adds a text run to the current cell with subscript, superscript or Greek flags. The cell
        /// is placed by EndTextCellPDF.
        /// </summary>
        public int AddTextCellPDF(String Texto, Boolean IsSubindice, Boolean IsSuperindice, Boolean IsCarGriego)
            => Informe(() => pdf.AddTextCellPDF(Texto, IsSubindice, IsSuperindice, IsCarGriego), () => docx.AddTextCellDOCX(Texto, IsSubindice, IsSuperindice, IsCarGriego));
        /// <summary>
        /// Same as AddTextCellPDF, with its own font, size, style and RGB colour.
        /// </summary>
        public int AddTextCellFontPDF(String Texto, Boolean IsSubindice, Boolean IsSuperindice, Boolean IsCarGriego, string fontname, float size, int style, int red, int green, int blue)
            => Informe(() => pdf.AddTextCellFontPDF(Texto, IsSubindice, IsSuperindice, IsCarGriego, fontname, size, style, red, green, blue), () => docx.AddTextCellFontDOCX(Texto, IsSubindice, IsSuperindice, IsCarGriego, fontname, size, style, red, green, blue));
        /// <summary>
        /// Gives the cell built from text runs its spans, alignment and position.
        /// </summary>
        public int EndTextCellPDF(int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column)
            => Informe(() => pdf.EndTextCellPDF(Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column), () => docx.EndTextCellDOCX(Colspan, Rowspan, HorizontalAlignment, VerticalAlignment, row, column));
        /// <summary>
        /// Table and tree calls with no arguments, forwarded to the active builder.
        /// </summary>
        public int EndTablaPDF() => Informe(pdf.EndTablaPDF, docx.EndTablaDOCX);
        public int AddArbolPDF() => Informe(pdf.AddArbolPDF, docx.AddArbolDOCX);
        /// <summary>
        /// Returns an object instead of an int, so it calls Com directly with null as the second
        /// argument rather than going through Informe. EsDOCX is read inside the lambda when Com
        /// runs it.
        /// </summary>
        public object AddNodoArbolPDF(object parentNode, string Texto, Boolean IsBold, Boolean IsRel)
            => Com(() => EsDOCX ? docx.AddNodoArbolDOCX(parentNode, Texto, IsBold, IsRel) : pdf.AddNodoArbolPDF(parentNode, Texto, IsBold, IsRel), null);
        /// <summary>
        /// Page break and blank line, forwarded with no arguments.
        /// </summary>
        public int SaltoPaginaPDF() => Informe(pdf.SaltoPaginaPDF, docx.SaltoPaginaDOCX);
        public int LineaBlancoPDF() => Informe(pdf.LineaBlancoPDF, docx.LineaBlancoDOCX);
    }
}
