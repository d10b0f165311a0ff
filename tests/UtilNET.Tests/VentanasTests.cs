/*
 * Opens the RTF editors, HTML viewer, charts and budget list inside a host form through
 * IManagedInterface, then finds each created control either from the returned handle or in the
 * host's controls. Single RTF editors are addressed without an index. Multiple RTF editors and
 * most other windows are addressed by an integer id, and after Close that id returns 0 from every
 * call. Charts are checked through their DataSource tables and by counting pixels of the series
 * colours in rendered images.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinChart;
using UtilNET;
using Xunit;

namespace UtilNET.Tests
{
    /// <summary>Editores RTF, visor HTML, gráficos y relación de presupuestos en la ventana del anfitrión, por ManagedClass.</summary>
    public class VentanasTests
    {
        readonly IManagedInterface m = new ManagedClass();

        [Fact]
        public void RTFIdaYVueltaConSusCaracteresYVentanasMultSeparadas()
        {
            Util.Sesion.MostrarErrores = false;
            using Form host = new Form();
            host.Show();
            // ShowRTF returns the editor's window handle, and Control.FromHandle turns it back
            // into the RTFDocument, which is a child of the host.
            RTFDocument uno = (RTFDocument)Control.FromHandle(m.ShowRTF(host.Handle, 400, 300));
            Assert.Same(host, uno.Parent);
            Assert.Equal(1, m.SetDatosRTF(@"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 Hola {\b mundo}}"));
            string texto = "";
            // GetDatosRTF puts the text in its ref argument and also returns the same string.
            Assert.Same(m.GetDatosRTF(ref texto), texto);
            Assert.Contains(@"\b", texto);
            // "Hola mundo" has 10 characters, so the count ignores the RTF markup.
            Assert.Equal(10, m.GetNumCarRTF());
            m.ShowRTF_Mult(host.Handle, 200, 100, 1);
            m.ShowRTF_Mult(host.Handle, 200, 100, 2);
            Assert.Equal(1, m.SetDatosRTF_Mult(texto, 1));
            Assert.Equal(1, m.SetDatosRTF_Mult(@"{\rtf1\ansi Otra}", 2));
            string vuelta = "", plano = "";
            m.ConvertFromRTFToTXT(m.GetDatosRTF_Mult(ref vuelta, 1), ref plano);
            Assert.Equal("Hola mundo", plano.TrimEnd());
            // "Otra" gives 4 characters in editor 2.
            Assert.Equal(new long[] { 10, 4 }, new[] { m.GetNumCarRTF(), m.GetNumCarRTF_Mult(2) });
            Assert.Equal(1, m.MoveRTF_Mult(host.Handle, 10, 20, 150, 80, 2));
            Assert.Equal(1, m.SetToolTipText_Mult(2, IntPtr.Zero, "Negrita", 5));
            // SetToolTipText returns 0 for the name "NoExiste".
            Assert.Equal(0, m.SetToolTipText(IntPtr.Zero, "NoExiste", 5));
            Assert.Equal(1, m.CloseRTF_Mult(1));
            // A closed index reports 0 characters.
            Assert.Equal(0, m.GetNumCarRTF_Mult(1));
            Assert.Equal(10, m.GetNumCarRTF());
            Assert.Equal(1, m.CloseRTF());
            Assert.True(uno.IsDisposed);
            // After CloseRTF, GetDatosRTF returns null.
            Assert.Null(m.GetDatosRTF(ref texto));
            Assert.Equal(1, m.CloseRTF_Mult(2));
        }

        [Fact]
        public void HTMLCreadoSobreUnArchivoYCerradoYSinArchivoNoQueda()
        {
            Util.Sesion.MostrarErrores = false;
            string file = Path.Combine(Path.GetTempPath(), "informe_html_" + Guid.NewGuid().ToString("N") + ".htm");
            File.WriteAllText(file, "<html><body><h1>Informe</h1><p>Presupuesto 1.250,00</p></body></html>");
            using Form host = new Form();
            host.Show();
            Assert.Equal(1, m.CreateHTML(3, host.Handle, 5, 5, 300, 200, file));
            // The viewer is the host's only control, and it keeps the path it was created with.
            HTMLDocument visor = Assert.IsType<HTMLDocument>(Assert.Single(host.Controls.Cast<Control>()));
            Assert.Equal(file, visor.FileHTML);
            Assert.Equal(1, m.MoveHTML(3, host.Handle, 0, 0, 320, 240));
            Assert.Equal(new System.Drawing.Rectangle(0, 0, 320, 240), visor.Bounds);
            Assert.Equal(1, m.CloseHTML(3));
            Assert.True(visor.IsDisposed);
            // After closing, the id 3 no longer shows a file, so ShowHTML returns 0.
            Assert.Equal(0, m.ShowHTML(3, file));
            // With an empty file path, no viewer is created, later calls with that id return 0,
            // and the host stays empty.
            Assert.Equal(0, m.CreateHTML(4, host.Handle, 0, 0, 300, 200, ""));
            Assert.Equal(0, m.MoveHTML(4, host.Handle, 0, 0, 320, 240));
            Assert.Empty(host.Controls);
            File.Delete(file);
        }

        /// <summary>Píxeles de cada serie (los colores del gráfico del sustituto) en la imagen; la leyenda pone 100 de cada una</summary>
        static int[] PixelesDeSeries(System.Drawing.Bitmap b, int series)
        {
            System.Drawing.Color[] pal = { System.Drawing.Color.SteelBlue, System.Drawing.Color.IndianRed, System.Drawing.Color.SeaGreen, System.Drawing.Color.Goldenrod, System.Drawing.Color.MediumPurple };
            int[] n = new int[series];
            for (int x = 0; x < b.Width; x++)
                for (int y = 0; y < b.Height; y++)
                    for (int s = 0; s < series; s++)
                        if (b.GetPixel(x, y).ToArgb() == pal[s].ToArgb()) n[s]++;
            return n;
        }

        /// <summary>Los controles de tipo T de la ventana, en el orden de sus controles</summary>
        static T[] Descendientes<T>(Control c) where T : Control => c.Controls.Cast<Control>().SelectMany(h => h is T g ? new[] { g } : Descendientes<T>(h)).ToArray();

        static UltraChart[] Graficos(Control c) => Descendientes<UltraChart>(c);

        static System.Drawing.Bitmap Imagen(Control c)
        {
            // DrawToBitmap renders the control at its current size, so the bitmap is as large as
            // the chart.
            var b = new System.Drawing.Bitmap(c.Width, c.Height);
            c.DrawToBitmap(b, new System.Drawing.Rectangle(0, 0, c.Width, c.Height));
            return b;
        }

        [Fact]
        public void GraficosConVariosMesesGuardadosComoImagen()
        {
            Util.Sesion.MostrarErrores = false;
            using Form host = new Form { ClientSize = new System.Drawing.Size(500, 400) };
            host.Show();
            Assert.Equal(1, m.ShowDiagrama(host.Handle, 400, 300, "Meses", "Flujo de caja", "Importe", "", "Ene|Feb|Mar", "Presupuesto", "Haber", "Debe",
                "Líneas", "Columnas", "Líneas acumuladas", "Columnas acumuladas"));
            // Each argument is one series for the three months.
            Assert.Equal(1, m.SetDatosDiagrama("100|200|300", "50|150|250", "80|90|100", "-30|30|180"));
            Diagrama d = Assert.IsType<Diagrama>(Assert.Single(host.Controls.Cast<Control>()));
            UltraChart[] graficos = Graficos(d);
            Assert.Equal(4, graficos.Length);
            // The fourth chart accumulates the series. For March: 100+200+300 = 600, 50+150+250 =
            // 450, 80+90+100 = 270, and -30+30+180 = 180.
            Assert.Equal(new object[] { "Mar", 600.0, 450.0, 270.0, 180.0 }, ((System.Data.DataTable)graficos[3].DataSource).Rows[2].ItemArray);
            // Only the first three palette colours are counted in the first chart, each needing
            // more than 100 pixels.
            using (var b = Imagen(graficos[0])) Assert.All(PixelesDeSeries(b, 3), n => Assert.True(n > 100));
            Assert.Equal(1, m.MoveDiagrama(host.Handle, 300, 200));
            Assert.Equal(1, m.CloseDiagrama());
            Assert.True(d.IsDisposed);

            // The earned-value chart is addressed by id 4 and draws five series.
            Assert.Equal(1, m.ShowDiagramaVG(4, host.Handle, 400, 300));
            Assert.Equal(1, m.SetDatosDiagramaVG(4, "Meses", "Valor ganado", "Importe", "", "Ene|Feb", "PV", "EV", "AC", "EAC", "IEAC", "10|20", "8|18", "9|21", "30|31", "32|33"));
            DiagramaVG vg = Assert.IsType<DiagramaVG>(Assert.Single(host.Controls.Cast<Control>()));
            using (var b = Imagen(Assert.Single(Graficos(vg)))) Assert.All(PixelesDeSeries(b, 5), n => Assert.True(n > 100));
            Assert.Equal(1, m.CloseDiagramaVG(4));

            string png = Path.Combine(Path.GetTempPath(), "rprec_" + Guid.NewGuid().ToString("N") + ".png");
            Assert.Equal(1, m.ShowGraficoRPREC(5, host.Handle, 10, 10, 400, 300, "Meses", "Certificado", "Obra 1", "01/03/2026", "", "", "Ene|Feb|Mar", "Certificado", 0, 0));
            Assert.Equal(1, m.SetDatosGraficoRPREC(5, "1000|2500.5|1800"));
            Assert.Equal(1, m.MoveGraficoRPREC(5, host.Handle, 0, 0, 420, 320));
            Assert.Equal(1, m.SaveAsGraficoRPREC(5, png));
            using (var b = new System.Drawing.Bitmap(png))
            {
                Assert.Equal(new System.Drawing.Size(420, 320), b.Size);
                Assert.True(PixelesDeSeries(b, 1)[0] > 1000);
            }
            Assert.Equal(1, m.CloseGraficoRPREC(5));
            // After CloseGraficoRPREC, id 5 cannot save.
            Assert.Equal(0, m.SaveAsGraficoRPREC(5, png));
            File.Delete(png);
        }

        [Fact]
        public void RelacionDePresupuestosConTitulosYFilas()
        {
            Util.Sesion.MostrarErrores = false;
            using Form host = new Form { ClientSize = new System.Drawing.Size(800, 500) };
            host.Show();
            string[] t = Enumerable.Range(1, 34).Select(i => "T" + i).ToArray();
            // ShowRelPresup returns a handle to a hidden RelPresup, which VisibleRelPresup shows.
            IntPtr h = m.ShowRelPresup(2, host.Handle, 780, 480, IntPtr.Zero, 0, "Relación", "Generales", "Empresa", "Importes", false, true, false, true, false, false, true);
            RelPresup r = (RelPresup)Control.FromHandle(h);
            Assert.False(r.Visible);
            Assert.Equal(1, m.VisibleRelPresup(2, true));
            Assert.True(r.Visible);
            Assert.Equal(1, m.SetTitDatosGenerales(2, t[0], t[1], t[2], t[3], t[4], t[5], t[6], t[7], t[8], t[9], t[10], t[11], t[12], t[13], t[14], t[15], t[16], t[17], t[18], t[19],
                t[20], t[21], t[22], t[23], t[24], t[25], t[26], t[27], t[28], t[29], t[30], t[31], t[32], t[33]));
            Assert.Equal(1, m.SetDatosGenerales(2, "P1", "Obra nueva", "", "", "", "", true, "", "", "", 21.5, 1234567890123, "", "", "", "", "", "", "", "",
                "", "", "", "", "", "", "", "", "", "", "", "", "Madrid", false));
            Assert.Equal(1, m.MuestraDatosGenerales(2));
            Assert.Equal(1, m.SetTitDatosEmpresa(2, t[0], t[1], t[2], t[3], t[4], t[5], t[6], t[7], t[8], t[9], t[10], t[11], t[12], t[13], t[14], t[15], t[16], t[17], t[18], t[19],
                t[20], t[21], t[22], t[23], t[24], t[25], t[26], "Web"));
            Assert.Equal(1, m.SetDatosEmpresa(2, "Construcciones SA", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "example.com"));
            Assert.Equal(1, m.MuestraDatosEmpresa(2));
            Assert.Equal(1, m.SetTitDatosImp(2, "Código", "Presupuesto", "Coste", "Producción", "Certificación", "Gasto", "Saldo", "Notas", "Estado"));
            Assert.Equal(1, m.SetDatosImp(2, "P1", 1000, 800, 900, 700, 600, 100, "", "Abierto"));
            Assert.Equal(1, m.SetDatosImp(2, "P2", 2000, 1500, 1800, 1600, 1400, 200, "", "Cerrado"));
            Assert.Equal(1, m.MuestraDatosImp(2));
            Infragistics.Win.UltraWinGrid.UltraGrid[] grids = Descendientes<Infragistics.Win.UltraWinGrid.UltraGrid>(r);
            // The three grids are found in control order: general data with 34 columns, company
            // with 28, and amounts with 9. They hold 1, 1 and 2 rows.
            Assert.Equal(new[] { 34, 28, 9 }, grids.Select(g => g.DisplayLayout.Bands[0].Columns.Count));
            Assert.Equal(new[] { 1, 1, 2 }, grids.Select(g => g.Rows.Count));
            // The 12th column carries title T12, and its cell holds the 13-digit amount as a long.
            Assert.Equal(("T12", 1234567890123L), (grids[0].DisplayLayout.Bands[0].Columns[11].Header.Caption, grids[0].Rows[0].Cells[11].Value));
            Assert.Equal(("Web", "example.com"), (grids[1].DisplayLayout.Bands[0].Columns[27].Header.Caption, grids[1].Rows[0].Cells[27].Value));
            Assert.Equal(("Saldo", 200.0), (grids[2].DisplayLayout.Bands[0].Columns[6].Header.Caption, grids[2].Rows[1].Cells[6].Value));
            var barras = (System.Data.DataTable)Assert.Single(Graficos(r)).DataSource;
            // The bar chart takes only the code, budget, production and balance columns. For P2
            // these are 2000, 1800 and 200.
            Assert.Equal(new object[] { "P2", 2000.0, 1800.0, 200.0 }, barras.Rows[1].ItemArray);
            Assert.Equal("Producción", barras.Columns[2].ColumnName);
            Assert.Equal(1, m.MoveRelPresup(2, 600, 400));
            Assert.Equal(new System.Drawing.Size(600, 400), r.Size);
            Assert.Equal(1, m.CloseRelPresup(2));
            Assert.True(r.IsDisposed);
            // After CloseRelPresup, id 2 returns 0.
            Assert.Equal(0, m.MuestraDatosImp(2));
        }
    }
}
