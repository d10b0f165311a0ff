using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace UtilNET.Tests
{
    public class GridDocumentTests
    {
        /// <summary>The host's window (a form of this process): keeps the WM_COMMAND notifications (wParam, lParam) it receives.</summary>
        class Anfitrion : Form
        {
            public readonly List<(int wParam, IntPtr lParam)> Comandos = new List<(int, IntPtr)>();
            protected override void WndProc(ref Message m)
            {
                if (m.Msg == 273) Comandos.Add(((int)m.WParam, m.LParam));
                base.WndProc(ref m);
            }
        }

        /// <summary>What the host does to show a grid: a GRIDDocument in its window, filled from the column settings.</summary>
        static GRIDDocument Rejilla(Anfitrion host)
        {
            Util.Sesion.MostrarErrores = false;
            Util.DTNET dt = new Util.DTNET { id = 7, Message = true, del = true, insert = true, Procesar = true, m_NameTbl = "Partidas" + Guid.NewGuid().ToString("N") };
            dt.m_ListCol_0.Add(new Util.COLUMNCFG { lpName = "Codigo", lpHeading = "Código", ColType = 135, DataLen = 21, wColWidth = 80 });
            dt.m_ListCol_0.Add(new Util.COLUMNCFG { lpName = "Resumen", lpHeading = "Resumen", ColType = 135, DataLen = 101, wColWidth = 200 });
            dt.m_ListCol_0.Add(new Util.COLUMNCFG { lpName = "Importe", lpHeading = "Importe", ColType = 133, lpFormat = "%.2f", ColStyle = 0x80, wColWidth = 90 });
            dt.m_ListCol_0.Add(new Util.COLUMNCFG { lpName = "Clave", lpHeading = "Clave", ColType = 129, ColStyle = 0x20 });
            host.Show();
            GRIDDocument grid = new GRIDDocument(host.Handle) { TopLevel = false, Dock = DockStyle.Fill, dtGRID = dt };
            dt.form_GRID = grid;
            host.Controls.Add(grid);
            grid.Show();
            grid.RellenarConsulta();
            return grid;
        }

        /// <summary>A grid shown through ShowGRID as the host calls it; then the host gives it its columns and fills it.</summary>
        static GRIDDocument RejillaDelAnfitrion(IManagedInterface m, Anfitrion host, int id)
        {
            host.Show();
            IntPtr h = m.ShowGRID(host.Handle, id, 0, 0, 400, 300, 0x100, "", "", false, true, true);
            Assert.NotEqual(IntPtr.Zero, h);
            GRIDDocument grid = (GRIDDocument)Control.FromHandle(h).FindForm();
            foreach (string c in new[] { "Codigo", "Resumen", "Importe" }) grid.dtGRID.m_ListCol_0.Add(new Util.COLUMNCFG { lpName = c, lpHeading = c, ColType = 135, DataLen = 101 });
            grid.RellenarConsulta();
            return grid;
        }

        static void Fila(GRIDDocument grid, string codigo, string resumen, double importe)
        {
            UltraGridRow row = grid.GridForm.Rows[grid.Grid_AddRow(0)];
            row.Cells["Codigo"].Value = codigo;
            row.Cells["Resumen"].Value = resumen;
            row.Cells["Importe"].Value = importe;
        }

        [Fact]
        public void RejillaMuestraLasColumnasDelAnfitrion()
        {
            using Anfitrion host = new Anfitrion();
            GRIDDocument grid = Rejilla(host);
            ColumnsCollection cols = grid.GridForm.DisplayLayout.Bands[0].Columns;
            Assert.Equal(new[] { "Código", "Resumen", "Importe" }, cols.Cast<UltraGridColumn>().Where(c => !c.Hidden).Select(c => c.Header.Caption));
            Assert.True(cols["Clave"].Hidden);
            Assert.Equal(typeof(double), cols["Importe"].DataType);
            Assert.Equal(20, cols["Codigo"].MaxLength);
        }

        [Fact]
        public void InsertarYBorrarFilaAvisanAlAnfitrion()
        {
            using Anfitrion host = new Anfitrion();
            GRIDDocument grid = Rejilla(host);
            Fila(grid, "01", "Movimiento de tierras", 1200);
            Fila(grid, "02", "Cimentación", 3400);
            host.Comandos.Clear();
            Assert.Equal(0, grid.Grid_InsertRow(0, 0));
            UltraGridRow otra = grid.GridForm.Rows.Cast<UltraGridRow>().First(r => r != grid.GridForm.ActiveRow);
            grid.Grid_DeleteRow(otra);
            Assert.Equal(2, grid.GridForm.Rows.Count);
            int[] codigos = host.Comandos.Where(c => c.wParam % 65536 == 7 && c.lParam == grid.hWndGrid).Select(c => Util.HiWord(c.wParam)).ToArray();
            Assert.Equal(new[] { 34, 32, 33, 31 }, codigos.Where(c => c >= 31 && c <= 34));
        }

        /// <summary>Deleting the active row tells the host (code 31, sent while a row is active).</summary>
        [Fact]
        public void BorrarLaFilaActivaAvisaAlAnfitrion()
        {
            using Anfitrion host = new Anfitrion();
            GRIDDocument grid = RejillaDelAnfitrion(new ManagedClass(), host, 9);
            Fila(grid, "01", "Movimiento de tierras", 1200);
            Fila(grid, "02", "Cimentación", 3400);
            grid.GridForm.Rows[0].Activate();
            host.Comandos.Clear();
            grid.Grid_DeleteRow(grid.GridForm.ActiveRow);
            Assert.Contains((Util.MakeLong(9, 31), grid.hWndGrid), host.Comandos);
        }

        /// <summary>The filter the user saved on a grid is applied when the host opens that grid again.</summary>
        [Fact]
        public void RejillaConFiltroGuardadoSeVuelveAAbrir()
        {
            ConfigBase.FileName = Path.Combine(Path.GetTempPath(), "grid_" + Guid.NewGuid().ToString("N") + ".xml");
            ConfigBase.Read();
            IManagedInterface m = new ManagedClass();
            using Anfitrion host = new Anfitrion();
            GRIDDocument grid = RejillaDelAnfitrion(m, host, 10);
            Fila(grid, "01", "Movimiento de tierras", 1200);
            grid.GridForm.Rows[0].Activate();
            Util.FiltrarPorValor(grid.GridForm, 0);
            Util.SaveFiltrosGRIG(grid.GridForm, grid.dtGRID.m_NameTbl); // as Grid_AfterRowFilterChanged saves it
            Assert.Equal(1, m.CloseGRID(grid.hWndGrid));
            grid = RejillaDelAnfitrion(m, host, 10);
            Assert.Equal("[Codigo] = '01'", ((DataSet)grid.GridForm.DataSource).Tables[0].DefaultView.RowFilter);
        }

        [Fact]
        public void BuscarActivaLaFilaQueCoincide()
        {
            using Anfitrion host = new Anfitrion();
            GRIDDocument grid = Rejilla(host);
            Fila(grid, "01", "Movimiento de tierras", 1200);
            Fila(grid, "02", "Cimentación", 3400);
            Fila(grid, "03", "Estructura", 5600);
            grid.GridForm.Rows[0].Activate();
            grid.BuscarPorConcepto();
            using frmSearchInfo buscar = Application.OpenForms.OfType<frmSearchInfo>().Single();
            buscar.Controls["txtBuscar"].Text = "CIMENT";
            ((Button)buscar.Controls["btnBuscar"]).PerformClick();
            Assert.Equal("02", grid.GridForm.ActiveRow.Cells["Codigo"].Value);
        }
    }
}
