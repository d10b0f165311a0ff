using System;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

namespace UtilNET
{
    /// <summary>
    /// Builds one paragraph: Crea, then any of AddFrase, AddTab, AddField, TabParrafo and
    /// AlineaParrafo, then getParrafo. The paragraph always holds ParagraphProperties, which the
    /// callers change directly. Each step reports failure by returning false rather than throwing.
    /// </summary>
    internal class Parrafo
    {
        private Paragraph paragraph1;

        public Parrafo()
        {
            paragraph1 = null;
        }

        public Paragraph getParrafo()
        {
            return paragraph1;
        }

        /// <summary>
        /// borde: 1 top, 2 bottom, 4 left, 8 right, drawn 1.5 pt thick when isBorderBold. idTOC of
        /// 0 or more marks a chapter: a "_Toc" + idTOC bookmark starts before the text, and the
        /// caller appends the BookmarkEnd.
        /// </summary>
        public bool Crea(string texto, string estiloId, int borde, bool isBorderBold = false, int idTOC = -1)
        {
            try
            {
                paragraph1 = new Paragraph();
                ParagraphProperties pPr = new ParagraphProperties();
                if (!string.IsNullOrEmpty(estiloId))
                    pPr.ParagraphStyleId = new ParagraphStyleId() { Val = estiloId };
                if (borde != 0)
                {
                    UInt32Value size = isBorderBold ? 12U : 4U;
                    ParagraphBorders bordes = new ParagraphBorders();
                    if (Convert.ToBoolean(borde & 1)) bordes.Append(new TopBorder() { Val = BorderValues.Single, Color = "auto", Size = size, Space = 1U });
                    if (Convert.ToBoolean(borde & 4)) bordes.Append(new LeftBorder() { Val = BorderValues.Single, Color = "auto", Size = size, Space = 4U });
                    if (Convert.ToBoolean(borde & 2)) bordes.Append(new BottomBorder() { Val = BorderValues.Single, Color = "auto", Size = size, Space = 1U });
                    if (Convert.ToBoolean(borde & 8)) bordes.Append(new RightBorder() { Val = BorderValues.Single, Color = "auto", Size = size, Space = 4U });
                    pPr.ParagraphBorders = bordes;
                }
                paragraph1.Append(pPr);
                if (idTOC >= 0)
                    paragraph1.Append(new BookmarkStart() { Name = "_Toc" + idTOC.ToString(), Id = idTOC.ToString() });
                if (!string.IsNullOrEmpty(texto))
                    return AddFrase(texto, "", 0, false, false, false, false, 0, "");
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Adds a run. Empty fName or fColor and fSize 0 leave those to the style; fSize is in
        /// half-points; fLine is the vertical position: below 0 subscript, above 0 superscript.
        /// </summary>
        public bool AddFrase(string texto, string fName, int fSize, bool bold, bool italic, bool underline, bool strike, int fLine, string fColor)
        {
            try
            {
                RunProperties rPr = new RunProperties();
                if (!string.IsNullOrEmpty(fName)) rPr.RunFonts = new RunFonts() { Ascii = fName, HighAnsi = fName, ComplexScript = fName };
                if (bold) rPr.Bold = new Bold();
                if (italic) rPr.Italic = new Italic();
                if (strike) rPr.Strike = new Strike();
                if (!string.IsNullOrEmpty(fColor)) rPr.Color = new Color() { Val = fColor };
                if (fSize > 0)
                {
                    rPr.FontSize = new FontSize() { Val = fSize.ToString() };
                    rPr.FontSizeComplexScript = new FontSizeComplexScript() { Val = fSize.ToString() };
                }
                if (underline) rPr.Underline = new Underline() { Val = UnderlineValues.Single };
                if (fLine != 0) rPr.VerticalTextAlignment = new VerticalTextAlignment() { Val = fLine < 0 ? VerticalPositionValues.Subscript : VerticalPositionValues.Superscript };

                Run run = new Run();
                if (rPr.HasChildren) run.Append(rPr);
                run.Append(new Text(texto ?? "") { Space = SpaceProcessingModeValues.Preserve });
                paragraph1.Append(run);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool AddTab()
        {
            try
            {
                paragraph1.Append(new Run(new TabChar()));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Adds a complex field with the given instruction, e.g. " PAGE \* MERGEFORMAT "; the word
        /// processor computes its result.
        /// </summary>
        public bool AddField(string instr)
        {
            try
            {
                paragraph1.Append(new Run(new FieldChar() { FieldCharType = FieldCharValues.Begin }),
                                  new Run(new FieldCode(instr) { Space = SpaceProcessingModeValues.Preserve }),
                                  new Run(new FieldChar() { FieldCharType = FieldCharValues.Separate }),
                                  new Run(new FieldChar() { FieldCharType = FieldCharValues.End }));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Adds the text of a page template, e.g. "Page [Page #] of [TotalPages]": [Page #] becomes a
        /// PAGE field and [TotalPages] a NUMPAGES field.
        /// </summary>
        public bool AddPlantillaPag(string plantilla)
        {
            foreach (string trozo in System.Text.RegularExpressions.Regex.Split(plantilla, @"(\[Page #\]|\[TotalPages\])"))
            {
                if (trozo == "[Page #]") AddField(" PAGE   \\* MERGEFORMAT ");
                else if (trozo == "[TotalPages]") AddField(" NUMPAGES   \\* MERGEFORMAT ");
                else if (trozo.Length > 0) AddFrase(trozo, "", 0, false, false, false, false, 0, "");
            }
            return true;
        }

        /// <summary>
        /// Tab stop at pos_mm, as in EstiloParrafo.AddTab: val below 0 left, 0 centre, above 0
        /// right; relleno 1 dots, 2 underscore, otherwise none.
        /// </summary>
        public bool TabParrafo(float pos_mm, int val = -1, byte relleno = 0)
        {
            try
            {
                ParagraphProperties pPr = paragraph1.ParagraphProperties;
                if (pPr.Tabs == null) pPr.Tabs = new Tabs();
                TabStop tabStop1 = new TabStop() { Position = Utilidades.mm_a_pt20(pos_mm) };
                tabStop1.Val = val < 0 ? TabStopValues.Left : (val == 0 ? TabStopValues.Center : TabStopValues.Right);
                if (relleno == 1) tabStop1.Leader = TabStopLeaderCharValues.Dot;
                if (relleno == 2) tabStop1.Leader = TabStopLeaderCharValues.Underscore;
                pPr.Tabs.Append(tabStop1);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// -1 keeps the style's alignment; 0 left, 2 right, 1 or 5 centre, any other value justifies.
        /// </summary>
        public bool AlineaParrafo(int alineacion)
        {
            try
            {
                if (alineacion == -1) return true;
                JustificationValues val;
                switch (alineacion)
                {
                    case 0: val = JustificationValues.Left; break;
                    case 2: val = JustificationValues.Right; break;
                    case 1:
                    case 5: val = JustificationValues.Center; break;
                    default: val = JustificationValues.Both; break;
                }
                paragraph1.ParagraphProperties.Justification = new Justification() { Val = val };
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
