using System;
using System.Linq;
using System.Xml.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace UtilNET
{
    public partial class Docx
    {
        /// <summary>
        /// Creates the styles part of a new document: the same document defaults EstiloParrafo_End
        /// writes, a default "Normal" style, the table of contents styles GenerateSdtBlock refers to
        /// (TtulodeTDC, TDC1..TDC4, Hipervnculo) and ZFillTabla, the spacer before each table.
        /// </summary>
        private void GenerateStyleDefinitionsDefecto()
        {
            MainDocumentPart main = wordDocument.MainDocumentPart;
            if (main.StyleDefinitionsPart != null) return;
            StyleDefinitionsPart part = main.AddNewPart<StyleDefinitionsPart>("rId1");
            Styles styles = new Styles(
                new DocDefaults(
                    new RunPropertiesDefault(new RunPropertiesBaseStyle(
                        new RunFonts() { AsciiTheme = ThemeFontValues.MinorHighAnsi, HighAnsiTheme = ThemeFontValues.MinorHighAnsi, EastAsiaTheme = ThemeFontValues.MinorHighAnsi, ComplexScriptTheme = ThemeFontValues.MinorBidi },
                        new FontSize() { Val = "22" }, new FontSizeComplexScript() { Val = "22" },
                        new Languages() { Val = LanguagePDF, EastAsia = "en-US", Bidi = "ar-SA" })),
                    new ParagraphPropertiesDefault(new ParagraphPropertiesBaseStyle(
                        new SpacingBetweenLines() { After = "120", Line = "220", LineRule = LineSpacingRuleValues.Auto }))),
                new Style(new StyleName() { Val = "Normal" }, new PrimaryStyle()) { Type = StyleValues.Paragraph, StyleId = "Normal", Default = true },
                EstiloDefecto("TtulodeTDC", "TOC Heading", new StyleParagraphProperties(new KeepNext(), new SpacingBetweenLines() { Before = "240", After = "120" }),
                              new StyleRunProperties(new Bold(), new FontSize() { Val = "28" })),
                EstiloDefecto("Hipervnculo", "Hyperlink", null, new StyleRunProperties(new Color() { Val = "0000FF" }, new Underline() { Val = UnderlineValues.Single })),
                EstiloDefecto("ZFillTabla", "ZFillTabla", new StyleParagraphProperties(new SpacingBetweenLines() { After = "0" }), null));
            for (int n = 1; n <= 4; n++)
                styles.Append(EstiloDefecto("TDC" + n, "toc " + n, new StyleParagraphProperties(
                    new SpacingBetweenLines() { After = "100" }, new Indentation() { Left = ((n - 1) * 220).ToString() }), null));
            part.Styles = styles;
        }

        /// <summary>
        /// A paragraph style based on Normal, or a character style when it has no paragraph
        /// properties.
        /// </summary>
        private static Style EstiloDefecto(string id, string nombre, StyleParagraphProperties pPr, StyleRunProperties rPr)
        {
            Style s = new Style(new StyleName() { Val = nombre }) { Type = pPr == null ? StyleValues.Character : StyleValues.Paragraph, StyleId = id };
            if (pPr != null) s.Append(new BasedOn() { Val = "Normal" }, new NextParagraphStyle() { Val = "Normal" }, pPr);
            if (rPr != null) s.Append(rPr);
            return s;
        }

        /// <summary>
        /// Replaces the entries of the table of contents block sdtNode (all paragraphs after its
        /// title) with one entry per "_Toc" bookmark of the body, in document order: a link to the
        /// bookmark with the chapter text and a PAGEREF field, at level TDC1..TDC9 from the outline
        /// level of the chapter's style. The page numbers are left to the word processor, which
        /// refreshes the fields on opening (AddTablaContenido sets UpdateFieldsOnOpen).
        /// </summary>
        private void GenerateTOC(XDocument xmlDoc, XElement sdtNode)
        {
            XElement contenido = sdtNode.Element(ns + "sdtContent");
            contenido.Elements(ns + "p").Skip(1).Remove();
            var estilos = wordDocument.MainDocumentPart.StyleDefinitionsPart?.Styles.Elements<Style>().ToList();
            XElement R(params object[] c) => new XElement(ns + "r", c);
            XElement Fld(string tipo) => R(new XElement(ns + "fldChar", new XAttribute(ns + "fldCharType", tipo)));
            XElement Instr(string s) => R(new XElement(ns + "instrText", new XAttribute(XNamespace.Xml + "space", "preserve"), s));

            object inicio = new[] { Fld("begin"), Instr(" TOC \\o \"1-3\" \\h \\z \\u "), Fld("separate") };
            foreach (XElement marca in xmlDoc.Descendants(ns + "bookmarkStart").Where(b => ((string)b.Attribute(ns + "name") ?? "").StartsWith("_Toc")).ToList())
            {
                string nombre = (string)marca.Attribute(ns + "name");
                XElement p = marca.Parent;
                string estilo = (string)p.Element(ns + "pPr")?.Element(ns + "pStyle")?.Attribute(ns + "val");
                Style st = estilos?.FirstOrDefault(s => s.StyleId?.Value == estilo);
                int nivel = Math.Max(1, Math.Min(9, (st?.StyleParagraphProperties?.OutlineLevel?.Val?.Value ?? 0) + 1));
                contenido.Add(new XElement(ns + "p",
                    new XElement(ns + "pPr", new XElement(ns + "pStyle", new XAttribute(ns + "val", "TDC" + nivel)),
                        new XElement(ns + "tabs", new XElement(ns + "tab", new XAttribute(ns + "val", "right"), new XAttribute(ns + "leader", "dot"), new XAttribute(ns + "pos", "10004")))),
                    inicio,
                    new XElement(ns + "hyperlink", new XAttribute(ns + "anchor", nombre), new XAttribute(ns + "history", "1"),
                        R(new XElement(ns + "rPr", new XElement(ns + "rStyle", new XAttribute(ns + "val", "Hipervnculo"))),
                          new XElement(ns + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), string.Concat(p.Descendants(ns + "t").Select(t => t.Value)))),
                        R(new XElement(ns + "tab")), Fld("begin"), Instr(" PAGEREF " + nombre + " \\h "), Fld("separate"), Fld("end"))));
                inicio = null;
            }
            contenido.Add(new XElement(ns + "p", inicio, Fld("end")));
        }
    }
}
