/*
 * Adds fonts and paragraph styles to the main part of the open wordDocument. Paragraph styles are
 * built in three stages that share the estiloParrafo1 field. EstiloParrafo_Begin creates the
 * pending style, the EstiloParrafo_Add methods pass settings to it, and EstiloParrafo_End puts it
 * into the style definitions part, creating that part first when it is missing. Every public
 * method catches all exceptions and reports failure by returning false.
 */
namespace UtilNET
{
    public partial class Docx
    {
        /// <summary>
        /// Appends a font entry named nameFont to the document's font table and creates the font
        /// table part when the main part has none. Returns true on success and false on any
        /// exception.
        /// </summary>
        public bool AddFont(string nameFont)
        {
            try
            {
                string panose1 = "";
                DocumentFormat.OpenXml.Wordprocessing.FontPitchValues pitch = DocumentFormat.OpenXml.Wordprocessing.FontPitchValues.Default;
                DocumentFormat.OpenXml.Wordprocessing.FontFamilyValues family = DocumentFormat.OpenXml.Wordprocessing.FontFamilyValues.Auto;

                // wordDocument must already hold a main part. If the main part is null, the next
                // line throws and the catch turns that into false.
                var main = wordDocument.MainDocumentPart;
                DocumentFormat.OpenXml.Packaging.FontTablePart fontTablePart;
                DocumentFormat.OpenXml.Wordprocessing.Fonts fonts;

                // A new font table part is added under relationship id "rId4" with a fresh Fonts
                // root that declares the r and w prefixes. An existing part's Fonts root is
                // reused, so the new font goes beside the fonts already there.
                if (main.FontTablePart == null)
                {
                    fontTablePart = main.AddNewPart<DocumentFormat.OpenXml.Packaging.FontTablePart>("rId4");
                    fonts = new DocumentFormat.OpenXml.Wordprocessing.Fonts();
                    fonts.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                    fonts.AddNamespaceDeclaration("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                }
                else
                {
                    fontTablePart = main.FontTablePart;
                    fonts = fontTablePart.Fonts;
                }

                var font = new DocumentFormat.OpenXml.Wordprocessing.Font();
                font.Name = nameFont;
                var panose = new DocumentFormat.OpenXml.Wordprocessing.Panose1Number() { Val = panose1 };
                var fontSign = new DocumentFormat.OpenXml.Wordprocessing.FontCharSet() { Val = "00" };
                var fontGenre = new DocumentFormat.OpenXml.Wordprocessing.FontFamily() { Val = family };
                var fontPitch = new DocumentFormat.OpenXml.Wordprocessing.Pitch() { Val = pitch };
                var fontSignature = new DocumentFormat.OpenXml.Wordprocessing.FontSignature()
                {
                    UnicodeSignature0 = "A00002EF",
                    UnicodeSignature1 = "4000207B",
                    UnicodeSignature2 = "00000000",
                    UnicodeSignature3 = "00000000",
                    CodePageSignature0 = "0000009F",
                    CodePageSignature1 = "00000000"
                };

                // The panose child is appended only when its value is non-empty. This keeps panose
                // ahead of the charset, family and pitch children, which follow in that order.
                if (((string)panose.Val) != "")
                    font.Append(panose);

                font.Append(fontSign);
                font.Append(fontGenre);
                font.Append(fontPitch);
                fonts.Append(font);

                // For a newly created part, the Fonts root is attached only here, after the font
                // has been added to it. An existing part already owns its root, so nothing is
                // reassigned.
                if (fontTablePart.Fonts == null)
                    fontTablePart.Fonts = fonts;

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Starts a paragraph style. Returns whatever EstiloParrafo.Crear reports, or false if it
        /// throws.
        /// </summary>
        public bool EstiloParrafo_Begin(string estiloId, string estiloName, string basadoEn = "", bool esDefault = false)
        {
            var ret = true;
            try
            {
                // This replaces any style still pending, so calling Begin twice without End drops
                // the first style. If Crear returns false, the field still holds the new object,
                // and later Add calls go to it.
                estiloParrafo1 = new EstiloParrafo();
                ret = estiloParrafo1.Crear(estiloId, estiloName, basadoEn, esDefault);
            }
            catch { ret = false; }
            return ret;
        }

        /// <summary>
        /// Finishes the pending style by appending it to the document's Styles root. Returns false
        /// on any exception.
        /// </summary>
        public bool EstiloParrafo_End()
        {
            try
            {
                var main = wordDocument.MainDocumentPart;

                DocumentFormat.OpenXml.Packaging.StyleDefinitionsPart styleDefinitionsPart;
                DocumentFormat.OpenXml.Wordprocessing.Styles styles;
                // With no style definitions part, one is added under "rId1" with document
                // defaults. These are theme minor fonts, size "22" in half-points (11 pt), and the
                // language from LanguagePDF with fixed East Asian and bidi tags. Paragraphs get
                // 120 twentieths of a point (6 pt) of spacing after, and an auto line value of
                // 220, which is 220/240 of a single line.
                if (main.StyleDefinitionsPart == null)
                {
                    styleDefinitionsPart = main.AddNewPart<DocumentFormat.OpenXml.Packaging.StyleDefinitionsPart>("rId1");
                    styles = new DocumentFormat.OpenXml.Wordprocessing.Styles();
                    styles.AddNamespaceDeclaration("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                    styles.AddNamespaceDeclaration("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

                    var docDefaults1 = new DocumentFormat.OpenXml.Wordprocessing.DocDefaults();

                    var runPropertiesDefault1 = new DocumentFormat.OpenXml.Wordprocessing.RunPropertiesDefault();

                    var runPropertiesBaseStyle1 = new DocumentFormat.OpenXml.Wordprocessing.RunPropertiesBaseStyle();
                    var runFonts1 = new DocumentFormat.OpenXml.Wordprocessing.RunFonts()
                    {
                        AsciiTheme = DocumentFormat.OpenXml.Wordprocessing.ThemeFontValues.MinorHighAnsi,
                        HighAnsiTheme = DocumentFormat.OpenXml.Wordprocessing.ThemeFontValues.MinorHighAnsi,
                        EastAsiaTheme = DocumentFormat.OpenXml.Wordprocessing.ThemeFontValues.MinorHighAnsi,
                        ComplexScriptTheme = DocumentFormat.OpenXml.Wordprocessing.ThemeFontValues.MinorBidi
                    };
                    var fontSize1 = new DocumentFormat.OpenXml.Wordprocessing.FontSize() { Val = "22" };

                    var fontSizeComplexScript1 = new DocumentFormat.OpenXml.Wordprocessing.FontSizeComplexScript() { Val = "22" };

                    var languages1 = new DocumentFormat.OpenXml.Wordprocessing.Languages() { Val = LanguagePDF, EastAsia = "en-US", Bidi = "ar-SA" };

                    runPropertiesBaseStyle1.Append(runFonts1);
                    runPropertiesBaseStyle1.Append(fontSize1);
                    runPropertiesBaseStyle1.Append(fontSizeComplexScript1);
                    runPropertiesBaseStyle1.Append(languages1);

                    runPropertiesDefault1.Append(runPropertiesBaseStyle1);

                    var paragraphPropertiesDefault1 = new DocumentFormat.OpenXml.Wordprocessing.ParagraphPropertiesDefault();

                    var paragraphPropertiesBaseStyle1 = new DocumentFormat.OpenXml.Wordprocessing.ParagraphPropertiesBaseStyle();
                    var spacingBetweenLines1 = new DocumentFormat.OpenXml.Wordprocessing.SpacingBetweenLines() { After = "120", Line = "220", LineRule = DocumentFormat.OpenXml.Wordprocessing.LineSpacingRuleValues.Auto };

                    paragraphPropertiesBaseStyle1.Append(spacingBetweenLines1);

                    paragraphPropertiesDefault1.Append(paragraphPropertiesBaseStyle1);

                    docDefaults1.Append(runPropertiesDefault1);
                    docDefaults1.Append(paragraphPropertiesDefault1);

                    styles.Append(docDefaults1);
                    styleDefinitionsPart.Styles = styles;
                }
                else
                {
                    // For an existing part, only the default run language changes, and only when
                    // the part already has DocDefaults. A missing Languages element is appended
                    // first, then set to languages1, and the styles are saved back to the part.
                    // DocDefaults without RunPropertiesDefault or its base style throws and ends
                    // in false.
                    var languages1 = new DocumentFormat.OpenXml.Wordprocessing.Languages() { Val = LanguagePDF, EastAsia = "en-US", Bidi = "ar-SA" };

                    styleDefinitionsPart = main.StyleDefinitionsPart;
                    if (styleDefinitionsPart != null)
                    {
                        var docDefaults = styleDefinitionsPart.Styles.DocDefaults;
                        if (docDefaults != null)
                        {
                            if (docDefaults.RunPropertiesDefault.RunPropertiesBaseStyle.Languages == null)
                                docDefaults.RunPropertiesDefault.RunPropertiesBaseStyle.Append(new DocumentFormat.OpenXml.Wordprocessing.Languages());
                            docDefaults.RunPropertiesDefault.RunPropertiesBaseStyle.Languages = languages1;
                            styleDefinitionsPart.Styles.Save();
                        }
                    }
                    // styles points at the part's own root, so the style appended below lands in
                    // the existing part rather than in a copy.
                    styles = styleDefinitionsPart.Styles;
                }

                // Without a prior Begin, End still creates or updates the part and returns true,
                // but appends no style.
                if (estiloParrafo1 != null)
                {
                    var estilo1 = estiloParrafo1.getEstiloParrafo();
                    styles.Append(estilo1);
                }

                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Passes font settings to the pending style. Returns false when Begin has not been called,
        /// otherwise returns EstiloParrafo.AddFont's own result.
        /// </summary>
        public bool EstiloParrafo_AddFont(string fName, int fSize = 24, bool fBold = false, bool fItalic = false, bool fUnderline = false, bool fStrike = false, string fColor = "")
        {
            try
            {
                if (estiloParrafo1 == null)
                    return false;
                return estiloParrafo1.AddFont(fName, fSize, fBold, fItalic, fUnderline, fStrike, fColor);
            }
            catch { return false; }
        }
        /// <summary>
        /// Passes the paragraph layout arguments unchanged to the pending style. Their units and
        /// ranges are decided by EstiloParrafo.AddParrafo; this method only adds the missing-Begin
        /// guard and the exception catch.
        /// </summary>
        public bool EstiloParrafo_AddParrafo(int pNvCapitulo = 9, float pBefore_mm = 0, float pAfter_mm = 0, float pLeft_mm = 0, float pRight_mm = 0, float pFirstLine_mm = 0, bool SaltoPag = false, int pJustificado = 0, float pEspaciado = 1, int Border = 0)
        {
            try
            {
                if (estiloParrafo1 == null)
                    return false;
                return estiloParrafo1.AddParrafo(pNvCapitulo, pBefore_mm, pAfter_mm, pLeft_mm, pRight_mm, pFirstLine_mm, SaltoPag, pJustificado, pEspaciado, Border);
            }
            catch { return false; }
        }

        /// <summary>
        /// Adds a tab stop at pos_mm to the pending style, with the same guard. It returns false
        /// when Begin has not been called or the call throws.
        /// </summary>
        public bool EstiloParrafo_AddTab(float pos_mm, int val = -1, byte relleno = 0)
        {
            try
            {
                if (estiloParrafo1 == null)
                    return false;
                return estiloParrafo1.AddTab(pos_mm, val, relleno);
            }
            catch { return false; }
        }
    }
}
