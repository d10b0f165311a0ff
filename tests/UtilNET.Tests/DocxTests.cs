using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using UtilNET;
using Xunit;

namespace UtilNET.Tests
{
    public class DocxTests
    {
        [Fact]
        public void InformeConCapitulosTablaEIndice()
        {
            string f = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx");
            IManagedInterface d = new ManagedClass();
            Assert.Equal(1, d.CrearPDF_INDEX(ManagedClass.FORMATO_DOCX, "es-ES", f, 0, 0, 0, 0, 0, 0, 0, "Índice", "", "", "", "", "", "", "", 0, "", 0, false));
            Assert.Equal(1, d.PiePDF("Página ", true, 1, 0, ""));
            Assert.Equal(1, d.OpenCapituloPDF("Mediciones", 1));
            Assert.Equal(1, d.AddSubCapituloPDF("Detalle", true));
            Assert.Equal(1, d.AddParrafoPDF("Texto del informe", 3, 0, false));
            Assert.Equal(1, d.AddTablaPDF(2, "30,50", true, 0, 15, 0, 0, true, 1, true, true));
            d.AddCellPDF("Código", 1, 1, 0, 0, 0, 0);
            d.AddCellPDF("Importe", 1, 1, 0, 0, 0, 1);
            d.EndCabeceraTablaPDF(false);
            d.AddCellPDF("A01", 1, 1, 0, 0, 1, 0);
            d.AddCellPDF("12,50", 1, 1, 2, 0, 1, 1);
            Assert.Equal(1, d.EndTablaPDF());
            Assert.Equal(1, d.ClosePDF(true));

            using (WordprocessingDocument doc = WordprocessingDocument.Open(f, false))
            {
                Body body = doc.MainDocumentPart.Document.Body;
                Assert.Equal(new[] { "1. Mediciones", "1.1. Detalle", "Texto del informe" },
                             body.Elements<Paragraph>().Select(p => p.InnerText).Where(t => t.Length > 0));
                Table tabla = body.Elements<Table>().Single();
                Assert.Equal(new[] { "Código", "Importe", "A01", "12,50" }, tabla.Elements<TableRow>().SelectMany(r => r.Elements<TableCell>()).Select(c => c.InnerText));
                Assert.Equal("_Toc0", body.Descendants<BookmarkStart>().First().Name.Value);

                // The index lists each chapter as a link to its bookmark, at the level of its style.
                Paragraph[] entradas = body.Elements<SdtBlock>().Single().Descendants<Paragraph>().Where(p => p.Descendants<Hyperlink>().Any()).ToArray();
                Assert.Equal(new[] { "_Toc0", "_Toc1" }, entradas.Select(p => p.Descendants<Hyperlink>().Single().Anchor.Value));
                Assert.Equal(new[] { "1. Mediciones", "1.1. Detalle" }, entradas.Select(p => p.Descendants<Hyperlink>().Single().Descendants<Text>().Single().Text));
                Assert.Equal(new[] { "TDC1", "TDC2" }, entradas.Select(p => p.ParagraphProperties.ParagraphStyleId.Val.Value));
                Assert.Contains(" PAGE ", doc.MainDocumentPart.FooterParts.Single().Footer.InnerText);
            }
            File.Delete(f);
        }
    }
}
