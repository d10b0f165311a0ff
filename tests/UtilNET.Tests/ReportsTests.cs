/*
 * Tests the report side of UtilNET through IManagedInterface. They build PDFs from chapters,
 * paragraphs, phrases and tables and then read the drawn texts and their positions back out of the
 * file bytes. They also host the report viewer and the ABC-curve control inside a WinForms parent
 * found by its window handle, and they group a DataTable with CM.DataSetHelper. The PDF tests keep
 * one call order: create the PDF, open a chapter, add content, end the table, close the chapter,
 * close the PDF, and only then read the file. Every call that returns a status is expected to
 * return 1.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using UtilNET;
using Xunit;

namespace UtilNET.Tests
{
    public class ReportsTests
    {
        [Fact]
        public void InformePDFConCapituloParrafoYTabla()
        {
            // A GUID name keeps repeated or parallel runs from writing the same temp file.
            string f = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            IManagedInterface pdf = new ManagedClass();
            Assert.Equal(1, pdf.InicilizaPDF(ManagedClass.FORMATO_PDF));
            Assert.Equal(1, pdf.CrearPDF(ManagedClass.FORMATO_PDF, "", f, 595, 842, 40, 40, 40, 40, 0));
            string logo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            // A blank 200×80 bitmap is saved to disk so CabeceraPDF_LOGO has a real image file to
            // load; the using block disposes the bitmap once it is written.
            using (var bmp = new System.Drawing.Bitmap(200, 80)) bmp.Save(logo, System.Drawing.Imaging.ImageFormat.Png);
            Assert.Equal(1, pdf.CabeceraPDF_LOGO("Presupuesto", "", "", "", "", "", false, "", "", 0, logo, 0, false, "", "")); // a footer logo only
            Assert.Equal(1, pdf.OpenPDF());
            Assert.Equal(1, pdf.OpenCapituloPDF("Mediciones", 1));
            Assert.Equal(1, pdf.AddParrafoPDF("Excavación en zanja", 0, 0, false));
            Assert.Equal(1, pdf.AddTablaPDF(2, "30,70", true, 0, 1, 2, 0, true, 1, false, false));
            // The cells of this first row make the header row, which EndCabeceraTablaPDF closes
            // before the data row starts; the expected text order at the end shows both header
            // cells drawn before the data cells.
            pdf.AddRowPDF();
            pdf.AddCellPDF("Código", 1, 1, 0, 0, 0, 0);
            pdf.AddCellPDF("Importe", 1, 1, 0, 0, 0, 1);
            pdf.EndCabeceraTablaPDF(false);
            pdf.AddRowPDF();
            pdf.AddCellPDF("E02ZA", 1, 1, 0, 0, 1, 0);
            pdf.AddCellPDF("1.250,00", 1, 1, 2, 0, 1, 1);
            // The table is ended before its chapter is closed, because the table sits inside the
            // chapter opened above.
            Assert.Equal(1, pdf.EndTablaPDF());
            Assert.Equal(1, pdf.CloseCapituloPDF());
            // The file is read only after ClosePDF(true), once the document has been written out.
            Assert.Equal(1, pdf.ClosePDF(true));

            // Texts in the order they are drawn, with the PDF string escapes undone.
            string pdfTexto = Encoding.GetEncoding(1252).GetString(File.ReadAllBytes(f));
            // Both temp files are deleted before the checks, since the bytes are already in
            // memory; a failed assertion then leaves nothing behind.
            File.Delete(f);
            File.Delete(logo);
            Assert.StartsWith("%PDF-", pdfTexto);
            // The footer is as tall as its logo: the logo stays above the bottom margin.
            Assert.True(float.Parse(Regex.Match(pdfTexto, @"([\d.-]+) cm /Im").Groups[1].Value, CultureInfo.InvariantCulture) >= 40);
            // Each "(text) Tj" operator draws one string, and the lazy (.*?) stops at the first ")
            // Tj". The replace turns each three-digit octal escape into its character: for example
            // \351 is octal 351, which is 233, which is é.
            string[] textos = System.Text.RegularExpressions.Regex.Matches(pdfTexto, @"\((.*?)\) Tj").Cast<System.Text.RegularExpressions.Match>()
                .Select(m => System.Text.RegularExpressions.Regex.Replace(m.Groups[1].Value, @"\\([0-7]{3})", o => ((char)Convert.ToInt32(o.Groups[1].Value, 8)).ToString())).ToArray();
            // The chapter title comes out with "1." in front, and the footer text passed as
            // "Presupuesto" comes out in upper case and last, after the whole body.
            Assert.Equal(new[] { "1.Mediciones", "Excavación en zanja", "Código", "Importe", "E02ZA", "1.250,00", "PRESUPUESTO" }, textos);
        }

        [Fact]
        public void InformePDFConCeldasTextoEnCeldaYSuperindice()
        {
            Util.Sesion.MostrarErrores = false;
            string f = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            IManagedInterface pdf = new ManagedClass();
            Assert.Equal(1, pdf.CrearPDF(ManagedClass.FORMATO_PDF, "", f, 595, 842, 40, 40, 40, 40, 0));
            Assert.Equal(1, pdf.AddParrafoFontPDF("Resumen", 0, 0, "Arial", 10, 0, 0, 0, 0));
            Assert.Equal(1, pdf.OpenCapituloPDF("Mediciones", 1));
            // The three phrases make one paragraph, which EndFrasePDF writes out. Only the middle
            // phrase passes true as its third argument, and the checks below show it drawn raised
            // above the line.
            pdf.AddFrasePDF("Superficie 20 m", false, false, false);
            pdf.AddFrasePDF("2", false, true, false);
            pdf.AddFrasePDF(" útil", false, false, false);
            Assert.Equal(1, pdf.EndFrasePDF(0, 0));
            Assert.Equal(1, pdf.AddTablaPDF(3, "20,20,60", true, 0, 1, 2, 0, true, 1, false, false));
            // The array elements are evaluated left to right while the array is built, so the
            // calls run in this order, which is the table's build order, before any check is made.
            // Assert.All then requires each result to be 1.
            Assert.All(new[] {
                pdf.AddCellPDF_CAB("Código", 1, 1, 0, 0, 0, 0), pdf.AddCellPDF_CAB("Ud", 1, 1, 0, 0, 0, 1), pdf.AddCellPDF_CAB("Texto", 1, 1, 0, 0, 0, 2), pdf.EndCabeceraTablaPDF(false),
                pdf.AddRowPDF(), pdf.AddCellPDF("E02", 1, 1, 0, 0, 1, 0), pdf.AddCellPDF_BOLD("m3", 1, 1, 0, 0, 1, 1), pdf.AddCellPDF_GRAY("Excavación", 1, 1, 0, 0, 1, 2),
                pdf.AddRowPDF(), pdf.AddCellPDFConBorde("E03", 1, 1, 0, 0, 2, 0, 15), pdf.AddCellFontPDF("m2", 1, 1, 0, 0, 2, 1, "Arial", 9, 0, 0, 0, 0, 255, 255, 255), pdf.AddValorCell("Solera", 1, 1, 0, 0, 2, 2, 15, 0),
                pdf.AddRowPDF(), pdf.AddCellImagePDF("", 1, 1, 0, 0, 3, 0, 0), pdf.AddTextCellPDF("m", false, false, false), pdf.AddTextCellPDF("3", false, true, false), pdf.EndTextCellPDF(2, 1, 0, 0, 3, 1) },
                r => Assert.Equal(1, r));
            Assert.Equal(1, pdf.EndTablaPDF());
            Assert.Equal(1, pdf.CloseCapituloPDF());
            Assert.Equal(1, pdf.ClosePDF(true));

            // ToDictionary keyed by text throws on a repeated string, so every string drawn in
            // this PDF must be unique; here "m", "m2", "2" and "3" all differ.
            var t = TextosPDF(f).ToDictionary(x => x.Texto);
            File.Delete(f);
            Assert.Contains("Resumen", t.Keys);
            // The text after the superscript is back on the line; the text cell is in the column after the image cell, one row down.
            Assert.Equal(t["Superficie 20 m"].Y, t[" útil"].Y);
            Assert.True(t["2"].Y > t[" útil"].Y);
            // The text cell built from phrases ("m" followed by a raised "3") is in column 1 of
            // the image row, so it starts at the same X as "m2" in column 1 of the row above. PDF
            // Y values grow upward, so the lower row has the smaller Y.
            Assert.Equal(t["m2"].X, t["m"].X);
            Assert.True(t["m"].Y < t["m2"].Y && t["3"].Y > t["m"].Y);
        }

        /// <summary>Texts of a PDF in the order they are drawn, with their place, the PDF string escapes undone.</summary>
        static (float X, float Y, string Texto)[] TextosPDF(string f) =>
            Regex.Matches(Encoding.GetEncoding(1252).GetString(File.ReadAllBytes(f)), @"([\d.]+) ([\d.]+) Td \((.*?)\) Tj").Cast<Match>()
                .Select(m => (float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture),
                    Regex.Replace(m.Groups[3].Value, @"\\([0-7]{3})", o => ((char)Convert.ToInt32(o.Groups[1].Value, 8)).ToString()))).ToArray();

        [Fact]
        public void VisorDeInformeQuedaEnSuPanel()
        {
            Util.Sesion.MostrarErrores = false;
            // GetTempFileName creates an empty file, whose path is given to ShowInforme.
            string f = Path.GetTempFileName();
            using (Form anfitrion = new Form { ClientSize = new System.Drawing.Size(900, 700) })
            {
                anfitrion.Show();
                IManagedInterface m = new ManagedClass();
                // The viewer is placed in the form found by its window handle and sized 400×300.
                // The same number 3 is later passed to CloseInforme to close this viewer.
                Assert.Equal(1, m.ShowInforme(3, anfitrion.Handle, 400, 300, f));
                // Single() fails if the form holds no PrevisPDF or more than one, so this also
                // checks that exactly one viewer was added.
                Assert.Equal(new System.Drawing.Rectangle(0, 0, 400, 300), anfitrion.Controls.OfType<PrevisPDF>().Single().Bounds);
                Assert.Equal(1, m.CloseInforme(3));
            }
            File.Delete(f);
        }

        [Fact]
        public void CurvasABCOrdenaPorImporteYAsignaClases()
        {
            using (Form anfitrion = new Form())
            {
                IManagedInterface m = new ManagedClass();
                // ShowCurvasABC returns a window handle, and Control.FromHandle maps it back to
                // the managed CurvasABC so the test can check its parent, its size and its grid.
                CurvasABC abc = (CurvasABC)Control.FromHandle(m.ShowCurvasABC(7, anfitrion.Handle, 600, 400, IntPtr.Zero, 0));
                Assert.Same(anfitrion, abc.Parent);
                Assert.Equal(1, m.CreateColCurvasABC(7, 1, 2, 3, 4, 2, 5, 2, 6, 2, 7, 2, 8, 2, 9, true, true, false, false));
                // Classes and their shares are passed as bar-separated lists: A 70, B 20, C 10.
                m.SetClasesCurvasABC(7, "A|B|C", "70|20|10");
                // The three totals are 10×3=30, 60×1=60 and 10×1=10. They add up to 100, so each
                // total is also its percentage of the sum.
                m.SetDatosImpCurvasABC(7, "P1", "m2", "Solera", 10, 3, 30, 0, 0, "", true, false, false, false);
                m.SetDatosImpCurvasABC(7, "P2", "m3", "Hormigón", 60, 1, 60, 0, 0, "", true, false, false, false);
                m.SetDatosImpCurvasABC(7, "P3", "ud", "Puerta", 10, 1, 10, 0, 0, "", true, false, false, false);
                // A row of the labour breakdown does not count in the shares of the total one.
                m.SetDatosImpCurvasABC(7, "MO1", "h", "Oficial", 20, 5, 100, 0, 0, "", false, true, false, false);
                Assert.Equal(1, m.MuestraDatosImpCurvasABC(7, true, false, false, false));
                Assert.Equal(1, m.MoveCurvasABC(7, 300, 200));
                Assert.Equal(new System.Drawing.Size(300, 200), abc.Size);

                // The grid's DataSource is a DataView, and ToTable copies its rows in the view's
                // order, which is the sorted order checked below.
                DataTable dt = ((DataView)GridDe(abc).DataSource).ToTable();
                // The rows are ordered by amount, largest first: P2 60 (running total 60, within
                // A's 70), P1 30 (running total 90, within 70+20, so B) and P3 10 (running total
                // 100, so C). MO1's 100 is not counted, because the running total ends at 100 and
                // not at 200.
                Assert.Equal(new object[] { "P2", 60.0, 60.0, "A" }, Fila(dt, 0));
                Assert.Equal(new object[] { "P1", 30.0, 90.0, "B" }, Fila(dt, 1));
                Assert.Equal(new object[] { "P3", 10.0, 100.0, "C" }, Fila(dt, 2));
                // Once closed, the control is disposed and id 7 is no longer known, so
                // MoveCurvasABC on it returns 0.
                Assert.Equal(1, m.CloseCurvasABC(7));
                Assert.True(abc.IsDisposed);
                Assert.Equal(0, m.MoveCurvasABC(7, 300, 200));
            }
        }

        /// <summary>
        /// Reads the non-public instance field GridDatosImp by reflection. Renaming that field
        /// breaks this helper at run time, not at compile time.
        /// </summary>
        static Infragistics.Win.UltraWinGrid.UltraGrid GridDe(CurvasABC abc) =>
            (Infragistics.Win.UltraWinGrid.UltraGrid)typeof(CurvasABC).GetField("GridDatosImp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(abc);

        /// <summary>
        /// Picks the code, amount, running total and class of row n, using the column-name
        /// constants of CurvasABC.
        /// </summary>
        static object[] Fila(DataTable dt, int n) =>
            new[] { dt.Rows[n][CurvasABC.COL_COD], dt.Rows[n][CurvasABC.COL_PAR], dt.Rows[n][CurvasABC.COL_ACU], dt.Rows[n][CurvasABC.COL_CLASE] };

        [Fact]
        public void CuadroDeMandoAgrupaYSuma()
        {
            DataTable t = new DataTable("Datos");
            t.Columns.Add("Capitulo", typeof(string));
            t.Columns.Add("Importe", typeof(double));
            t.Rows.Add("01", 10.0);
            t.Rows.Add("02", 5.0);
            t.Rows.Add("01", 2.5);
            // Rows "01" (10 and 2.5) fold into one group with Total 12.5, and "02" stays at 5,
            // which gives two rows in the order checked below.
            DataTable g = new CM.DataSetHelper().SelectGroupByInto("Grupos", t, "Capitulo,sum(Importe) Total", "", "Capitulo");
            Assert.Equal(2, g.Rows.Count);
            Assert.Equal(("01", 12.5), ((string)g.Rows[0]["Capitulo"], (double)g.Rows[0]["Total"]));
            Assert.Equal(("02", 5.0), ((string)g.Rows[1]["Capitulo"], (double)g.Rows[1]["Total"]));
        }
    }
}
