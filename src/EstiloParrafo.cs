/*
 * Builds one Word paragraph style (an Open XML Style element) in memory, piece by piece, and hands
 * it back for the caller to insert into a styles part. Crear must run first: it starts a new style
 * and discards any parts left from the previous one. AddFont, AddParrafo and AddTab then fill run,
 * paragraph and tab settings that are held in separate fields, and each returns false if no style
 * exists yet. getEstiloParrafo attaches whichever of those parts were created to the style and
 * returns it. Every public method catches any exception, so failures show only as false or an
 * unfinished style.
 */
using System;
using System.Linq;
using System.Text;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace UtilNET
{
    class EstiloParrafo
    {
        /// <summary>
        /// The style being built; null until Crear succeeds, and the Add methods use it only as a
        /// "Crear was called" check.
        /// </summary>
        private DocumentFormat.OpenXml.Wordprocessing.Style style1;
        /// <summary>
        /// Run (font) settings, created on the first AddFont call and attached to the style only by
        /// getEstiloParrafo.
        /// </summary>
        private DocumentFormat.OpenXml.Wordprocessing.StyleRunProperties styleRunProperties1;
        private DocumentFormat.OpenXml.Wordprocessing.StyleParagraphProperties styleParagraphProperties1;
        /// <summary>
        /// Tab stops gathered across AddTab calls; they are attached to the paragraph properties,
        /// so they reach the style only if those properties exist.
        /// </summary>
        private DocumentFormat.OpenXml.Wordprocessing.Tabs tabs1;

        public EstiloParrafo ()
        {
            reset();
        }

        private void reset() // Todas las propiedades del estilo son opcionales, hay que comprobarlo
        {
            this.style1 = null;
            this.styleRunProperties1 = null;
            this.styleParagraphProperties1 = null;
            this.tabs1 = null;
        }

        /// <summary>
        /// Attaches the collected parts to the style and returns it; before any Crear call every
        /// field is null, so nothing is attached and null is returned.
        /// </summary>
        public DocumentFormat.OpenXml.Wordprocessing.Style getEstiloParrafo()
        {
            try
            {
                if (this.styleRunProperties1 != null)
                {
                    this.style1.StyleRunProperties = this.styleRunProperties1;
                }
                if (this.styleParagraphProperties1 != null)
                {
                    // Tabs go inside the paragraph properties, so they are attached only in this
                    // branch; AddTab always creates the paragraph properties too, so its stops are
                    // not lost.
                    if (this.tabs1 != null)
                    {
                        this.styleParagraphProperties1.Tabs = this.tabs1;
                    }
                    this.style1.StyleParagraphProperties = this.styleParagraphProperties1;
                }
            }
            catch
            {
            }
                
            return this.style1;
        }

        /// <summary>
        /// Starts a new paragraph style with the given id and display name; returns false only if
        /// building the elements throws.
        /// </summary>
        public bool Crear (string estiloId, string estiloName, string basadoEn = "", bool esDefault = false)
        {
            try
            {
                // Clearing first keeps fonts, paragraph settings or tabs from an earlier style
                // from leaking into this one.
                this.reset();

                this.style1 = new DocumentFormat.OpenXml.Wordprocessing.Style() { Type = DocumentFormat.OpenXml.Wordprocessing.StyleValues.Paragraph, StyleId = estiloId, Default = esDefault };
                DocumentFormat.OpenXml.Wordprocessing.StyleName styleName1 = new DocumentFormat.OpenXml.Wordprocessing.StyleName() { Val = estiloName }; //      <w:name w:val="normal-hp"/>
                DocumentFormat.OpenXml.Wordprocessing.PrimaryStyle primaryStyle1 = new DocumentFormat.OpenXml.Wordprocessing.PrimaryStyle(); //         <w:qFormat />
                // Naming the style's own id as the next style means a paragraph after one in this
                // style keeps the same style.
                DocumentFormat.OpenXml.Wordprocessing.NextParagraphStyle nextParagraphStyle1 = new DocumentFormat.OpenXml.Wordprocessing.NextParagraphStyle() { Val = estiloId };

                this.style1.StyleName = styleName1;
                this.style1.PrimaryStyle = primaryStyle1;
                this.style1.NextParagraphStyle = nextParagraphStyle1;

                // BasedOn is written only for a non-empty, non-null parent id; otherwise the style
                // has no parent.
                if (basadoEn != "" && basadoEn != null)
                {
                    DocumentFormat.OpenXml.Wordprocessing.BasedOn basedOn1 = new DocumentFormat.OpenXml.Wordprocessing.BasedOn() { Val = basadoEn };
                    this.style1.BasedOn = basedOn1;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the font on the shared run properties; it returns false when Crear has not been
        /// called.
        /// </summary>
        public bool AddFont(string fName, int fSize = 24, bool fBold = false, bool fItalic = false, bool fUnderline = false, bool fStrike = false, string fColor = "")
        {
            try
            {
                if (this.style1 == null)
                {
                    return false;
                }

                if (this.styleRunProperties1 == null)
                {
                    this.styleRunProperties1 = new DocumentFormat.OpenXml.Wordprocessing.StyleRunProperties();
                }

                // Convertir wsFonts a StyleRunProperties

                RunFonts runFonts1 = new RunFonts() { Ascii = fName, HighAnsi = fName, ComplexScript = fName };
                // Open XML font sizes are in half-points, so the default 24 gives a 12 pt font;
                // the same value is used for complex-script text.
                FontSize fontSize1 = new FontSize() { Val = fSize.ToString() };
                FontSizeComplexScript fontSizeComplexScript1 = new FontSizeComplexScript() { Val = fSize.ToString() };

                this.styleRunProperties1.RunFonts = runFonts1;
                this.styleRunProperties1.FontSize = fontSize1;
                this.styleRunProperties1.FontSizeComplexScript = fontSizeComplexScript1;

                // Bold, italic, underline, strike and colour are only ever set, never removed, so
                // a second AddFont call with false leaves an earlier true in place, while name and
                // size are replaced.
                if (fBold) // 2013.05.08 Correción de errores, conforme a nueva clase wsFont
                {
                    Bold bold1 = new Bold();
                    BoldComplexScript boldComplexScript1 = new BoldComplexScript();
                    this.styleRunProperties1.Bold = bold1;
                    this.styleRunProperties1.BoldComplexScript = boldComplexScript1;
                }

                if (fItalic)
                {
                    Italic italic1 = new Italic();
                    ItalicComplexScript italicComplexScript1 = new ItalicComplexScript();
                    this.styleRunProperties1.Italic = italic1;
                    this.styleRunProperties1.ItalicComplexScript = italicComplexScript1;
                }

                if (fUnderline)
                {
                    Underline underline1 = new Underline() { Val = UnderlineValues.Single };
                    this.styleRunProperties1.Underline = underline1;
                }

                if (fStrike)
                {
                    Strike strike1 = new Strike();
                    this.styleRunProperties1.Strike = strike1;
                }

                // An empty colour string writes no Color element, so the colour is inherited.
                if (fColor != "")
                {
                    Color color1 = new Color() { Val = fColor };
                    this.styleRunProperties1.Color = color1;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets spacing, indentation, outline level, alignment, borders and page break on the
        /// shared paragraph properties; every distance is given in millimetres and converted by
        /// Utilidades.mm_a_pt20.
        /// </summary>
        public bool AddParrafo(int pNvCapitulo = 9, float pBefore_mm = 0, float pAfter_mm = 0, float pLeft_mm = 0, float pRight_mm = 0, float pFirstLine_mm = 0, bool SaltoPag = false, int pJustificado = 0, float pEspaciado = 1, int Border = 0)
        {
            try
            {
                if (this.style1 == null)
                {
                    return false;
                }

                if (this.styleParagraphProperties1 == null)
                {
                    this.styleParagraphProperties1 = new DocumentFormat.OpenXml.Wordprocessing.StyleParagraphProperties();
                }

                // KeepNext and KeepLines are set on every call, with no parameter to turn them
                // off.
                KeepNext keepNext1 = new KeepNext();
                KeepLines keepLines1 = new KeepLines();
                // En cm, 0:antes/2:despues, 0:izq/0:der, 0:sangriaIzda/0:SangriaColgante, 0:Izq/1:Centrado/2:Dcho/3:Justificado
                SpacingBetweenLines spacingBetweenLines1 = new SpacingBetweenLines()
                {
                    Before = Utilidades.mm_a_pt20 (pBefore_mm).ToString(),
                    After = Utilidades.mm_a_pt20 (pAfter_mm).ToString(),
                    Line = ((int)(pEspaciado * 240)).ToString(),
                    LineRule = LineSpacingRuleValues.Auto
                }; // Line:240=simple, LineRule:euAuto
                // The level is clamped to the range 0 to 9, so 12 becomes 9 and -1 becomes 0; the
                // default 9 is kept as given.
                OutlineLevel outlineLevel1 = new OutlineLevel() { Val = Math.Max (0, Math.Min (9, pNvCapitulo))}; // 1er nivel indentado para el corpus
                Indentation indentation1 = new Indentation()
                {
                    Left = Utilidades.mm_a_pt20 (pLeft_mm).ToString(),
                    Right  = Utilidades.mm_a_pt20 (pRight_mm).ToString()
                };

                // The sign of pFirstLine_mm picks the kind of indent: 5 gives a 5 mm first-line
                // indent, -5 a 5 mm hanging indent, and 0 neither.
                if (pFirstLine_mm > 0)
                {
                    indentation1.FirstLine = Utilidades.mm_a_pt20(pFirstLine_mm).ToString();
                }
                if (pFirstLine_mm < 0)
                {
                    indentation1.Hanging = Utilidades.mm_a_pt20(-pFirstLine_mm).ToString();
                }

                Justification justification1 = new Justification();
                // 0 is left, 2 right, 1 or 5 centred, and any other value (3 included) fully
                // justified.
                switch (pJustificado)
                {
                    case 0:
                        justification1.Val = JustificationValues.Left;
                        break;
                    case 2:
                        justification1.Val = JustificationValues.Right;
                        break;
                    case 1:
                    case 5:
                        justification1.Val = JustificationValues.Center;
                        break;
                    default: // 3:
                        justification1.Val = JustificationValues.Both;
                        break;
                }

                ParagraphBorders paragraphBorders1 = new ParagraphBorders();
                TopBorder topBorder1 = new TopBorder() { Val = BorderValues.Single, Color = "auto", Size = 4, Space = 1 };
                LeftBorder leftBorder1 = new LeftBorder() { Val = BorderValues.Single, Color = "auto", Size = 4, Space = 4 };
                BottomBorder bottomBorder1 = new BottomBorder() { Val = BorderValues.Single, Color = "auto", Size = 4, Space = 1 };
                RightBorder rightBorder1 = new RightBorder() { Val = BorderValues.Single, Color = "auto", Size = 4, Space = 4 };

                // Border is a bit mask: 1 top, 2 bottom, 4 left, 8 right; for example 5 adds top
                // and left. Borders are appended in the order top, left, bottom, right whatever
                // the bits' order.
                if (Convert.ToBoolean(Border & 0x01)) { paragraphBorders1.Append(topBorder1     ); }
                if (Convert.ToBoolean(Border & 0x04)) { paragraphBorders1.Append(leftBorder1    ); }
                if (Convert.ToBoolean(Border & 0x02)) { paragraphBorders1.Append(bottomBorder1  ); }
                if (Convert.ToBoolean(Border & 0x08)) { paragraphBorders1.Append(rightBorder1   ); }

                // The page break is only added, so a later call with SaltoPag false does not
                // remove one set before.
                if (SaltoPag)
                {
                    PageBreakBefore pageBreakBefore1 = new PageBreakBefore();
                    this.styleParagraphProperties1.PageBreakBefore = pageBreakBefore1;
                }

                // The borders element is assigned even when Border is 0, giving an empty
                // ParagraphBorders element.
                this.styleParagraphProperties1.ParagraphBorders = paragraphBorders1;
                this.styleParagraphProperties1.KeepNext = keepNext1;
                this.styleParagraphProperties1.KeepLines = keepLines1;
                this.styleParagraphProperties1.SpacingBetweenLines = spacingBetweenLines1;
                this.styleParagraphProperties1.OutlineLevel = outlineLevel1;
                this.styleParagraphProperties1.Indentation = indentation1;
                this.styleParagraphProperties1.Justification = justification1;


                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Adds one tab stop; repeated calls accumulate stops in the order given, and none are ever
        /// removed before the next Crear.
        /// </summary>
        public bool AddTab (float pos_mm, int val = -1, byte relleno = 0) // TabCharAlignment: Izda<0, Centro=0, Dcha>0
                                                               // TabCharRelleno: Ninguno=0, Puntos=1, Guion bajo=2
        {
            try
            {
                if (this.style1 == null)
                {
                    return false;
                }

                // Paragraph properties are created here too, since getEstiloParrafo only attaches
                // the tabs through them.
                if (this.styleParagraphProperties1 == null)
                {
                    this.styleParagraphProperties1 = new DocumentFormat.OpenXml.Wordprocessing.StyleParagraphProperties();
                }

                if (this.tabs1 == null)
                {
                    this.tabs1 = new DocumentFormat.OpenXml.Wordprocessing.Tabs();
                }
                // Conversion de parámetros
                DocumentFormat.OpenXml.Wordprocessing.TabStop tabStop1 = new DocumentFormat.OpenXml.Wordprocessing.TabStop() { Position = Utilidades.mm_a_pt20(pos_mm) };

                // Only the sign of val matters: any negative value is left, zero is centred, any
                // positive value is right.
                if (val < 0) { tabStop1.Val = TabStopValues.Left; }
                else if (val == 0) { tabStop1.Val = TabStopValues.Center; }
                else { tabStop1.Val = TabStopValues.Right; }

                // 1 gives a dotted leader and 2 an underscore; 0 and any other value leave no
                // leader.
                switch (relleno)
                {
                    case (byte)1: tabStop1.Leader = TabStopLeaderCharValues.Dot; break;
                    case (byte)2: tabStop1.Leader = TabStopLeaderCharValues.Underscore; break;
                    case (byte)0: break;
                }

                this.tabs1.Append(tabStop1);

                return true;
            }
            catch
            {
                return false;
            }
        }

    }

}
