using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using UtilNET;
using Xunit;

namespace UtilNET.Tests
{
    /// <summary>The document manager window; its data (a GEST file through OleDb) can't be had under Mono, so it opens without one.</summary>
    public class GestDocTests
    {
        [Fact]
        public void GestDocSeAbreYGuardaElFiltroAlCerrar()
        {
            ConfigBase.FileName = Path.Combine(Path.GetTempPath(), "gestdoc_" + Guid.NewGuid().ToString("N") + ".xml");
            ConfigBase.Read();
            Util.Sesion.MostrarErrores = false;
            using (GestDoc g = new GestDoc("Obra 1 - Documentos"))
            {
                g.Show();
                Application.DoEvents();
                Assert.Equal("Obra 1 - Documentos", g.Text); // the constructor ran to its end
                Assert.True(g.IsFiltr);
                var tb = (UltraToolbarsManager)typeof(GestDoc).GetField("TB_DOC", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(g);
                Assert.Equal("Columnas", tb.Tools["ColumnasContacto"].SharedProps.Caption);
                ((StateButtonTool)tb.Tools["Filtros"]).Checked = false; // the user's click on Filtros
                tb.OnToolClick(tb.Tools["Filtros"]);
                Assert.False(g.IsFiltr);
                g.Close();
            }
            Assert.False(Cfg.GetValue("AppearanceDoc", "IsFiltr", true));
            using (GestDoc g = new GestDoc("Obra 1")) Assert.False(g.IsFiltr);
        }

        /// <summary>
        /// The document manager as the host shows it for a base on the SQL Server stand-in: embedded in its window,
        /// moved, hidden and closed. The base is already open in the session, so OpenFileNET opens no OleDb connection.
        /// </summary>
        [Fact]
        public void GestDocEnLaVentanaDelAnfitrion()
        {
            string port = Environment.GetEnvironmentVariable("UTILNET_SQL_PORT");
            Assert.False(string.IsNullOrEmpty(port), "UTILNET_SQL_PORT is not set: start MariaDB and stubs/SqlServer as the README says");
            Util.Sesion.MostrarErrores = false;
            ConfigBase.FileName = Path.Combine(Path.GetTempPath(), "gestdoc_" + Guid.NewGuid().ToString("N") + ".xml");
            ConfigBase.Read();
            Util.dbSrc.Servidor = "127.0.0.1," + port;
            Util.dbSrc.SSPI = false;
            Util.dbSrc.SQLDatabase = true;
            Util.dbSrc.Usuario = Environment.GetEnvironmentVariable("UTILNET_SQL_USER");
            Util.dbSrc.Contraseña = Environment.GetEnvironmentVariable("UTILNET_SQL_PWD");
            IManagedInterface m = new ManagedClass();
            string b = "Docs_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Equal(1, m.CreateBase(b));
            Util.cnnGest c = new Util.cnnGest { m_FileGest = b, DatabaseName = b, Servidor = Util.dbSrc.Servidor, SSPI = false, Usuario = Util.dbSrc.Usuario, Contraseña = Util.dbSrc.Contraseña, IsSQLDatabase = true };
            c.AsignarCadenaConexion();
            c.cnn_sql.Open();
            Util.Sesion.m_ListGest.Add(c);
            StringWriter log = new StringWriter();
            TextWriterTraceListener l = new TextWriterTraceListener(log);
            Trace.Listeners.Add(l);
            using Form host = new Form();
            host.Show();
            GestDoc g = (GestDoc)Control.FromHandle(m.ShowGestDoc(m.OpenFileNET(b, ""), 3, host.Handle, 500, 400, IntPtr.Zero, "Obra 1 - Documentos"));
            Trace.Listeners.Remove(l);
            Assert.Same(host, g.Parent);
            Assert.Same(c, g.cnn);
            Assert.DoesNotContain("NullReferenceException", log.ToString()); // nothing ran before the window had its base
            Assert.Equal(1, m.MoveGestDoc(3, 300, 200));
            Assert.Equal(new Size(300, 200), g.Size);
            Assert.Equal(1, m.VisibleGestDoc(3, false));
            Assert.False(g.Visible);
            Assert.Equal(1, m.CloseGestDoc(3));
            Assert.True(g.IsDisposed);
            Assert.Equal(0, m.VisibleGestDoc(3, true));
        }
    }
}
