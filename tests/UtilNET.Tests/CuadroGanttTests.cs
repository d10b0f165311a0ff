/*
 * Drives the host windows only through IManagedInterface, the way a host would. Each Show call
 * gets an integer id and the handle of a visible host Form, and later Move, Visible and Close
 * calls name that same id. Config has to run first in every test: it gives the session a fresh
 * temporary XML config and either no SQL source or the SQL Server at UTILNET_SQL_PORT. The Gantt
 * test then makes its own GEST base, edits dates through the grid and checks them against rows
 * read straight from that base. It also reads the Outlook calendar through Interop.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Office.Interop.Outlook;
using UtilNET;
using Xunit;

namespace UtilNET.Tests
{
    /// <summary>The dashboard and Gantt windows, shown through the class the host creates in a host form.</summary>
    public class CuadroGanttTests
    {
        /// <summary>
        /// xUnit builds a new instance of the test class for each test, so every test gets its own
        /// ManagedClass.
        /// </summary>
        readonly IManagedInterface m = new ManagedClass();

        static void Config(bool sql)
        {
            Util.Sesion.MostrarErrores = false;
            // A new file name on every call, so settings saved by one test are never read by
            // another.
            ConfigBase.FileName = Path.Combine(Path.GetTempPath(), "UtilNET_cg_" + Guid.NewGuid().ToString("N") + ".xml");
            ConfigBase.Read();
            Util.dbSrc.SQLDatabase = sql;
            if (sql)
            {
                string port = Environment.GetEnvironmentVariable("UTILNET_SQL_PORT");
                // Fails with this message when the variable is missing, rather than with a later
                // connection error.
                Assert.False(string.IsNullOrEmpty(port), "UTILNET_SQL_PORT is not set: start MariaDB and stubs/SqlServer as the README says");
                Util.dbSrc.Servidor = "127.0.0.1," + port;
                Util.dbSrc.SSPI = false;
                Util.dbSrc.Usuario = Environment.GetEnvironmentVariable("UTILNET_SQL_USER");
                Util.dbSrc.Contraseña = Environment.GetEnvironmentVariable("UTILNET_SQL_PWD");
            }
            Util.SaveBaseDatosActual();
        }

        /// <summary>Without a store (an Access file Mono can't open) the level's window opens with its one panel and one table.</summary>
        [Fact]
        public void CuadroDeMandoSeAbreYSeCierra()
        {
            Config(false);
            CM.CarpetaBaseCM = Path.Combine(Path.GetTempPath(), "no_existe.pdg");
            // A copy taken before opening the window, so Except below finds only the entry this
            // test adds, whatever other tests left in the list.
            var antes = CM.m_ListControl.ToList();
            using Form host = new Form();
            host.Show();
            // Id 3 names this window in every later call; the 2 passed here is the level that the
            // test expects back as Nivel2.
            IntPtr h = m.ShowCuadroMando(3, 2, host.Handle, 600, 400, IntPtr.Zero, 0, "Obras");
            Form f = Control.FromHandle(h).FindForm();
            // The window's form is a child of host, not a top-level window.
            Assert.Same(host, f.Parent);
            CM.CUADRO c = Assert.Single(CM.m_ListControl.Except(antes));
            Assert.Equal("Nivel2", c.Nivel);
            CM.TBL tbl = Assert.Single(Assert.Single(c.m_ListConfig).m_TBL);
            Assert.Same(f, c.m_ListConfig[0].form.Parent.FindForm());
            Assert.True(tbl.Grid.Visible);
            Assert.Equal(1, m.MoveCuadroMando(3, 300, 200));
            Assert.Equal(1, m.VisibleCuadroMando(3, false));
            Assert.False(f.Visible);
            // Closing disposes the form and removes its entry, so the list equals the snapshot
            // again and a second Close of id 3 returns 0.
            Assert.Equal(1, m.CloseCuadroMando(3));
            Assert.True(f.IsDisposed);
            Assert.Equal(antes, CM.m_ListControl);
            Assert.Equal(0, m.CloseCuadroMando(3));
        }

        /// <summary>A GEST base on the SQL Server stand-in with two lines: shown as tasks, a start date edit saved (not when protected), a line sent to Outlook; a missing base gives no window.</summary>
        [Fact]
        public void GanttMuestraLasPartidasYGuardaSusCambios()
        {
            Config(true);
            Assert.Equal(1, m.IniconfigBase(ConfigBase.FileName));
            // An eight-character random suffix keeps each run on a base of its own.
            string b = "Gantt_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Equal(1, m.CreateBase(b));
            m.EjecutarSQL("CREATE TABLE Partida ([Código] VARCHAR(20), [Fecha Inicio] DATETIME, [Duración] FLOAT, Sucesor VARCHAR(20), TipoGantt INT, RetrasoGantt FLOAT, ImportBIM FLOAT, ImportSinBIM FLOAT)", b, false);
            Assert.Equal(2, m.EjecutarSQL("INSERT INTO Partida VALUES ('01.01', '2025-03-03', 5, '01.02', 0, 2, 300, 100), ('01.02', '2025-03-10', 3, '', 0, 0, 0, 50)", b, true));
            // Reads the stored start date straight from the base, so the checks see what was saved
            // rather than what the control shows.
            DateTime Inicio(string cod) => (DateTime)dbUtil.GetDatosConsulta(dbUtil.Get_cnnGest(b, ""), "SELECT [Fecha Inicio] FROM Partida WHERE [Código] = '" + cod + "'").Rows[0][0];
            using Form host = new Form();
            host.Show();

            GanttNET f = (GanttNET)Control.FromHandle(m.ShowGanttNET(5, b, "", false, host.Handle, 900, 500, IntPtr.Zero, 0, "Obra")).FindForm();
            UltraGanttView gantt = f.Controls.OfType<UltraGanttView>().Single();
            Assert.Equal(new[] { ("01.01", new DateTime(2025, 3, 3), 5.0), ("01.02", new DateTime(2025, 3, 10), 3.0) },
                gantt.CalendarInfo.Tasks.Select(t => (t.Name, t.StartDateTime, t.Duration.TotalDays)));
            var vinculo = Assert.Single(gantt.CalendarInfo.Tasks[1].Dependencies);
            Assert.Equal((gantt.CalendarInfo.Tasks[0], 2.0), (vinculo.Predecessor, vinculo.Lag.TotalDays));
            UltraGrid grid = gantt.Controls.OfType<UltraGrid>().Single();
            // No save call follows: editing the cell alone must write the new date into Partida.
            grid.Rows[0].Cells["Start"].Value = new DateTime(2025, 4, 7);
            Assert.Equal(new DateTime(2025, 4, 7), Inicio("01.01"));

            Assert.Equal(1, m.AddDatosPartida(5, "01.02", "E08", "m2", "Solado de gres", "12.5", ""));
            Assert.Equal(1, m.AddResourcesGantt(5, "01.02", "O01", "Mano de obra", "h", "Oficial", 20, 0.5, 10));
            // The second task is made active before EnviarPartida, and the appointment expected is
            // the one for 01.02, built from its AddDatosPartida description and set at 08:00 on
            // its start date.
            gantt.ActiveTask = gantt.CalendarInfo.Tasks[1];
            Assert.True(f.EnviarPartida());
            // Reads the default calendar of the local Outlook profile, so this test needs Outlook
            // installed.
            Assert.Contains(new Microsoft.Office.Interop.Outlook.Application().Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar).Items.Cast<AppointmentItem>(),
                a => a.Subject == "GEST: " + b + ": Solado de gres" && a.Start == new DateTime(2025, 3, 10, 8, 0, 0));
            Assert.Equal(1, m.CloseGanttNET(5));

            // Same base opened again, but with true as the fourth argument: the edit below changes
            // the task while Inicio still returns the date saved earlier.
            f = (GanttNET)Control.FromHandle(m.ShowGanttNET(6, b, "", true, host.Handle, 900, 500, IntPtr.Zero, 0, "Obra")).FindForm();
            gantt = f.Controls.OfType<UltraGanttView>().Single();
            Assert.Equal(new DateTime(2025, 4, 7), gantt.CalendarInfo.Tasks[0].StartDateTime);
            gantt.Controls.OfType<UltraGrid>().Single().Rows[0].Cells["Start"].Value = new DateTime(2025, 5, 5);
            Assert.Equal(new DateTime(2025, 5, 5), gantt.CalendarInfo.Tasks[0].StartDateTime);
            Assert.Equal(new DateTime(2025, 4, 7), Inicio("01.01"));
            Assert.Equal(1, m.CloseGanttNET(6));

            // For a base that doesn't exist, Show returns IntPtr.Zero and registers nothing, so
            // Move on id 7 returns 0 and host gets no child control.
            Assert.Equal(IntPtr.Zero, m.ShowGanttNET(7, b + "_no_existe", "", false, host.Handle, 900, 500, IntPtr.Zero, 0, "Obra"));
            Assert.Equal(0, m.MoveGanttNET(7, 300, 200));
            Assert.Empty(host.Controls);
        }
    }
}
