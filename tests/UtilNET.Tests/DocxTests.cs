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

        [Fact]
        public void InformeConPortadaImagenesCeldasYCamposDePagina()
        {
            Util.Sesion.MostrarErrores = false;
            string f = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx"), logo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(40, 20)) b.Save(logo, System.Drawing.Imaging.ImageFormat.Png);
            IManagedInterface d = new ManagedClass();
            Assert.Equal(1, d.CrearPDF_INDEX(ManagedClass.FORMATO_DOCX, "es-ES", f, 595, 842, 0, 0, 0, 0, 0, "", "Informe", "Obra: Nave", "Promotor: Ayuntamiento", "", "", "", logo, 1, "", 0, false));
            Assert.Equal(1, d.CabeceraPDF_2("Informe", "Obra: Nave", "", "", "", "", true, "Pág. [Page #] de [TotalPages]"));
            Assert.Equal(1, d.AddTablaPDF(2, "30,50", true, 0, 15, 0, 0, true, 1, true, true));
            Assert.All(new[] {
                d.AddCellPDF_CAB("Código", 1, 1, 0, 0, 0, 0), d.AddCellPDF_BOLD("Texto", 1, 1, 0, 0, 0, 1), d.EndCabeceraTablaPDF(false),
                d.AddCellPDF("E02", 1, 1, 0, 0, 1, 0), d.AddCellPDF_GRAY("Excavación", 1, 1, 0, 0, 1, 1), d.AddCellPDFConBorde("E03", 1, 1, 0, 0, 2, 0, 15),
                d.AddCellFontPDF("Solera", 1, 1, 0, 0, 2, 1, "Arial", 9, 0, 0, 0, 0, 255, 255, 255), d.AddValorCell("E04", 1, 1, 0, 0, 3, 0, 15, 0), d.AddCellImagePDF("", 1, 1, 0, 0, 3, 1, 0),
                d.AddTextCellPDF("m", false, false, false), d.AddTextCellPDF("2", false, true, false), d.EndTextCellPDF(2, 1, 0, 0, 4, 0) },
                r => Assert.Equal(1, r));
            Assert.Equal(1, d.EndTablaPDF());
            Assert.Equal(1, d.AddImagenPDF(logo, 0, 0, 0, 0));
            Assert.Equal(1, d.AddImagenPDF(logo, 0, 0, 0, 0));
            Assert.Equal(1, d.ClosePDF(true));

            using (WordprocessingDocument doc = WordprocessingDocument.Open(f, false))
            {
                Assert.Empty(new DocumentFormat.OpenXml.Validation.OpenXmlValidator(DocumentFormat.OpenXml.FileFormatVersions.Office2010).Validate(doc));
                Body body = doc.MainDocumentPart.Document.Body;
                Assert.Equal(3, body.Descendants<DocumentFormat.OpenXml.Drawing.Wordprocessing.DocProperties>().Select(p => p.Id.Value).Distinct().Count());
                PageSize tamaño = body.Elements<SectionProperties>().Single().GetFirstChild<PageSize>();
                Assert.Equal((11900U, 16840U), (tamaño.Width.Value, tamaño.Height.Value));
                Assert.Equal(3, doc.MainDocumentPart.ImageParts.Count());
                Assert.Equal(new[] { "INFORME", "Obra: Nave", "Promotor: Ayuntamiento" }, body.Elements<Paragraph>().Select(p => p.InnerText).Where(t => t.Trim().Length > 0).Take(3));
                Assert.Equal("m2", body.Elements<Table>().Single().Elements<TableRow>().Last().InnerText);
                Footer pie = doc.MainDocumentPart.FooterParts.Single().Footer;
                Assert.Equal(new[] { "Pág. ", " de " }, pie.Descendants<Text>().Select(t => t.Text));
                Assert.Equal(new[] { "PAGE", "NUMPAGES" }, pie.Descendants<FieldCode>().Select(c => c.Text.Split(' ')[1]));
            }
            File.Delete(f);
            File.Delete(logo);
        }

        [Fact]
        public void LogotipoDelPieYParrafoRTF()
        {
            Util.Sesion.MostrarErrores = false;
            string f = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx"), logo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(40, 20)) b.Save(logo, System.Drawing.Imaging.ImageFormat.Png);
            IManagedInterface d = new ManagedClass();
            Assert.Equal(1, d.CrearPDF(ManagedClass.FORMATO_DOCX, "es-ES", f, 0, 0, 0, 0, 0, 0, 0));
            Assert.Equal(1, d.CabeceraPDF_LOGO("Informe", "Obra: Nave", "", "", "", "", true, "Pág. [Page #] de [TotalPages]", "", 0, logo, 2, false, "", ""));
            Assert.Equal(1, d.AddParrafoPDF_RTF(@"{\rtf1\ansi Texto {\b en negrita}.\par}", 0, 0, true));
            Assert.Equal(1, d.ClosePDF(true));

            using (WordprocessingDocument doc = WordprocessingDocument.Open(f, false))
            {
                Assert.Empty(new DocumentFormat.OpenXml.Validation.OpenXmlValidator(DocumentFormat.OpenXml.FileFormatVersions.Office2010).Validate(doc));
                Assert.Single(doc.MainDocumentPart.FooterParts.Single().Footer.Descendants<Drawing>());
                Assert.Single(doc.MainDocumentPart.Document.Body.Elements<AltChunk>());
            }
            File.Delete(f);
            File.Delete(logo);
        }

        [Fact]
        public void DosInformesEnUnaSesion()
        {
            Util.Sesion.MostrarErrores = false;
            string[] f = { Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx"), Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".docx") };
            IManagedInterface d = new ManagedClass();
            Assert.Equal(1, d.CrearPDF_INDEX(ManagedClass.FORMATO_DOCX, "", f[0], 0, 0, 0, 0, 0, 0, 0, "Índice", "", "", "", "", "", "", "", 0, "", 0, false));
            Assert.Equal(1, d.OpenCapituloPDF("Primero", 1));
            Assert.Equal(1, d.ClosePDF(true));
            Assert.Equal(1, d.CrearPDF(ManagedClass.FORMATO_DOCX, "", f[1], 0, 0, 0, 0, 0, 0, 0));
            Assert.Equal(1, d.CabeceraPDF("Segundo", true, 2, 0));
            Assert.Equal(1, d.AddParrafoPDF("Texto", 0, 0, false));
            Assert.Equal(1, d.ClosePDF(true));

            using (WordprocessingDocument doc = WordprocessingDocument.Open(f[1], false))
            {
                Assert.Equal("Texto", doc.MainDocumentPart.Document.Body.Elements<Paragraph>().Single(p => p.InnerText.Length > 0).InnerText);
                Header cabecera = doc.MainDocumentPart.HeaderParts.Single().Header;
                Assert.Equal(new[] { "Segundo", "Página ", " de " }, cabecera.Descendants<Text>().Select(t => t.Text).Where(t => t.Length > 0));
                Assert.Equal(new[] { "PAGE", "NUMPAGES" }, cabecera.Descendants<FieldCode>().Select(c => c.Text.Split(' ')[1]));
            }

            Array.ForEach(f, File.Delete);
        }
    }
}
