/*
 * Drives ManagedClass only through IManagedInterface, the way the host does. It covers grid
 * windows embedded in a host form, IBAN and SEPA identifier checks, licence date expiry, and mail
 * through a local SMTP listener. It also runs a full life cycle of a work database on SQL Server,
 * including its record cursor. Handles returned by one call (grid, file, record) are passed back
 * to later calls, and closing the owner makes them stop working. Error dialogs are switched off
 * through Util.Sesion.MostrarErrores, so a failure returns a code instead of waiting for a user.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using UtilNET;
using Xunit;

namespace UtilNET.Tests
{
    /// <summary>Jobs through the class the host creates, called as the host calls it (IManagedInterface).</summary>
    public class ManagedClassTests
    {
        readonly IManagedInterface m = new ManagedClass();

        /// <summary>The host's window: keeps the notifications (WM_COMMAND, WM_CONTEXTMENU) it receives.</summary>
        class Anfitrion : Form
        {
            /// <summary>
            /// Each entry holds the message number with its wParam and lParam, in the order
            /// received.
            /// </summary>
            public readonly System.Collections.Generic.List<(int msg, int wParam, IntPtr lParam)> Avisos = new System.Collections.Generic.List<(int, int, IntPtr)>();
            protected override void WndProc(ref Message msg)
            {
                // Only these two message numbers are recorded; every message still reaches the
                // base handler, so the form behaves normally.
                if (msg.Msg == 273 || msg.Msg == 123) Avisos.Add((msg.Msg, (int)msg.WParam, msg.LParam));
                base.WndProc(ref msg);
            }
        }

        [Fact]
        public void RejillaEnLaVentanaDelAnfitrionLeAvisa()
        {
            Util.Sesion.MostrarErrores = false;
            using Anfitrion host = new Anfitrion();
            host.Show();
            // The grid becomes a child form of the host; the returned handle belongs to a control
            // inside it, hence FindForm to reach the GRIDDocument.
            IntPtr g = m.ShowGRID(host.Handle, 7, 0, 0, 400, 300, 0x100, "", "", false, false, true);
            GRIDDocument grid = (GRIDDocument)Control.FromHandle(g).FindForm();
            Assert.Same(host, grid.Parent);
            Assert.True(m.IsDatatableNET(g));
            Assert.Equal(host.Handle, m.GetParentGrid(g));
            Assert.Equal(1, m.MoveGRID(g, 10, 20, 300, 200));
            Assert.Equal(new System.Drawing.Rectangle(10, 20, 300, 200), grid.Bounds);
            // A message sent through the grid reaches the host with wParam and lParam unchanged.
            m.SendMessage_Grid(g, 123, g, new IntPtr(0x00320064));
            Assert.Contains((123, g.ToInt32(), new IntPtr(0x00320064)), host.Avisos);
            Assert.Equal(1, m.CloseGRID(g));
            Assert.True(grid.IsDisposed);
            // Once CloseGRID has run, the handle is no longer recognised as a grid.
            Assert.False(m.IsDatatableNET(g));
        }

        [Fact]
        public void IbanYAT02()
        {
            string iban = "";
            Assert.Equal(1, m.IsCorrectoIBAN("ES91 2100 0418 4502 0005 1332"));
            // Changing the last digit breaks the mod-97 check, so this IBAN is rejected.
            Assert.Equal(0, m.IsCorrectoIBAN("ES91 2100 0418 4502 0005 1333"));
            // The dashes of the account number are dropped and the country code plus check digits
            // go in front; control digits 46 instead of 45 make the account invalid, so GetIBAN
            // returns 0.
            Assert.Equal(1, m.GetIBAN("2100-0418-45-0200051332", "ES", ref iban));
            Assert.Equal("ES9121000418450200051332", iban);
            Assert.Equal(0, m.GetIBAN("2100-0418-46-0200051332", "ES", ref iban));
            string at02 = "";
            Assert.Equal(1, m.GetAT02("09999999999", "DE", "ZZZ", ref at02));
            Assert.Equal("DE98ZZZ09999999999", at02);
            // With an empty business code, 000 is used and the dash of the national id is dropped:
            // B-12345678 gives ES97000B12345678.
            Assert.Equal(1, m.GetAT02("B-12345678", "ES", "", ref at02));
            Assert.Equal("ES97000B12345678", at02);
        }

        [Fact]
        public void FechaDeLicenciaVencida()
        {
            // A past date and text that is not a yyyyMMdd date both count as expired; a date one
            // year ahead does not.
            Assert.True(m.IsDateExpire("20000101"));
            Assert.False(m.IsDateExpire(DateTime.Today.AddYears(1).ToString("yyyyMMdd")));
            Assert.True(m.IsDateExpire("sin fecha"));
        }

        [Fact]
        public async Task CorreoPorSMTP()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for
            // the send call.
            var smtp = new TcpListener(IPAddress.Loopback, 0);
            smtp.Start();
            // The receiving side runs on its own task so it can answer while EnviarCorreo talks to
            // it.
            Task<string> correo = Task.Run(() => SqlServerTests.RecibirCorreo(smtp));
            Assert.Equal(1, m.EnviarCorreo("obra@example.com", "cliente@example.com", "Presupuesto", "Le enviamos el presupuesto.",
                "127.0.0.1", ((IPEndPoint)smtp.LocalEndpoint).Port, false, "", "", false, ""));
            // The 10-second limit makes a stuck exchange fail the test instead of hanging it.
            Assert.Same(correo, await Task.WhenAny(correo, Task.Delay(10000)));
            string mail = await correo;
            Assert.Contains("RCPT TO:<cliente@example.com>", mail);
            Assert.Contains("Subject: Presupuesto", mail);
            Assert.Contains("Le enviamos el presupuesto.", mail);
        }

        /// <summary>A work base on the SQL Server stand-in (README): created, filled, walked with the record cursor and dropped.</summary>
        [Fact]
        public void BaseSQLYCursorDeRegistros()
        {
            string port = Environment.GetEnvironmentVariable("UTILNET_SQL_PORT");
            // The server must be started beforehand; its port, user and password come from the
            // environment.
            Assert.False(string.IsNullOrEmpty(port), "UTILNET_SQL_PORT is not set: start MariaDB and stubs/SqlServer as the README says");
            Util.Sesion.MostrarErrores = false;
            // A fresh config file in the temp folder keeps this test's connection settings apart
            // from any other.
            string cfg = Path.Combine(Path.GetTempPath(), "UtilNET_host_" + Guid.NewGuid().ToString("N") + ".xml");
            ConfigBase.FileName = cfg;
            ConfigBase.Read();
            Util.dbSrc.Servidor = "127.0.0.1," + port;
            Util.dbSrc.SSPI = false;
            Util.dbSrc.SQLDatabase = true;
            Util.dbSrc.Usuario = Environment.GetEnvironmentVariable("UTILNET_SQL_USER");
            Util.dbSrc.Contraseña = Environment.GetEnvironmentVariable("UTILNET_SQL_PWD");
            // The settings are saved before IniconfigBase reads the same file, which is why it
            // then reports SQL Server.
            Util.SaveBaseDatosActual();

            Assert.Equal(1, m.IniconfigBase(cfg));
            Assert.Equal(1, m.IsSqlServer());
            // A random name keeps separate runs from colliding with an existing base.
            string b = "Obra_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Equal(0, m.ExisteBase(b));
            Assert.Equal(1, m.CreateBase(b));
            Assert.Equal(1, m.ExisteBase(b));
            // EjecutarSQL returns the number of rows affected: 1 here, and 2 for the two-row
            // insert below.
            Assert.Equal(1, m.EjecutarSQL("INSERT INTO Precios (Precio, Ud, Resumen) VALUES ('P1', 'm2', 'Solado de gres')", b, false));
            // 01.02 is inserted before 01.01 so that the cursor's ordering below can be seen.
            Assert.Equal(2, m.EjecutarSQL("INSERT INTO Partidas (Partida, Precio, Meduni_0) VALUES ('01.02', 'P1', 12.5), ('01.01', 'P1', 3)", b, true));
            string precio = "", ud = "", resumen = "";
            Assert.Equal(1, m.GetDatosPartida(b, "01.02", ref precio, ref ud, ref resumen));
            Assert.Equal(("P1", "m2", "Solado de gres"), (precio, ud, resumen));
            Assert.Equal(0, m.ExistePartida(b, "09.99"));

            IntPtr f = m.OpenFileNET(b, "");
            Assert.True(m.ExisteTable(f, "Partidas"));
            IntPtr r = m.OpenRecord(f, "SELECT Partida, Meduni_0 FROM Partidas");
            Assert.Equal(2, m.GetRecordCount(r));
            // Ordering by Partida puts 01.01 (quantity 3) first and 01.02 (12.5) second.
            Assert.Equal(1, m.SetCurrentIndex(r, "Partida"));
            // One 16-byte unmanaged buffer is reused for a text value and for an 8-byte double.
            IntPtr texto = Marshal.AllocHGlobal(16);
            try
            {
                Assert.True(m.MoveFirst(r));
                // Length 3 counts the terminator, so only the first two characters of 01.01, that
                // is 01, are copied.
                m.GetFieldValue_dbText(r, "Partida", texto, 3);
                Assert.Equal("01", Marshal.PtrToStringAnsi(texto));
                Assert.True(m.MoveNext(r));
                m.GetFieldValue_dbDouble(r, "Meduni_0", texto);
                // The double is read back from its 64-bit pattern.
                Assert.Equal(12.5, BitConverter.Int64BitsToDouble(Marshal.ReadInt64(texto)));
                Assert.False(m.MoveNext(r));
                Assert.True(m.IsEOF(r));
                // Only 01.01 has a quantity under 10, so FindNext finds nothing more.
                Assert.True(m.FindFirst(r, "Meduni_0 < 10"));
                Assert.Equal("01.01", Marshal.PtrToStringAnsi(m.GetFieldValue(r, "Partida")));
                Assert.False(m.FindNext(r, "Meduni_0 < 10"));
            }
            finally
            {
                Marshal.FreeHGlobal(texto);
            }
            m.CloseFileNET(b, f);
            // Closing the file also closes its record cursors, which then report no records.
            Assert.Equal(0, m.GetRecordCount(r));
            Assert.Equal(1, m.DeleteBase(b));
            Assert.Equal(0, m.ExisteBase(b));
        }
    }
}
