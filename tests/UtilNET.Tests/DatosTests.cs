/*
 * Runs the ManagedClass database calls against a SQL server whose port, user and password come
 * from the UTILNET_SQL_* environment variables. Each test first calls Configurar, which writes a
 * config file for this run and loads it through IniconfigBase. The tests then create, search and
 * drop a work base, open the Centro session, and store users and licences. File, base and login
 * names carry Id, so names from different runs differ.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using UtilNET;
using Xunit;

namespace UtilNET.Tests
{
    /// <summary>SQL bases, the record cursor and the Centro session through ManagedClass, on the SQL Server stand-in (README).</summary>
    public class DatosTests
    {
        readonly IManagedInterface m = new ManagedClass();
        /// <summary>
        /// Static, so every test in one run shares the same eight hex characters in its file, base
        /// and login names.
        /// </summary>
        static readonly string Id = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>The host's config file with the GEST server and the Centro server (base Centro_D...), read by IniconfigBase.</summary>
        void Configurar()
        {
            string port = Environment.GetEnvironmentVariable("UTILNET_SQL_PORT");
            // Fails the test with this message before any connection is tried.
            Assert.False(string.IsNullOrEmpty(port), "UTILNET_SQL_PORT is not set: start MariaDB and stubs/SqlServer as the README says");
            Util.Sesion.MostrarErrores = false;
            string cfg = Path.Combine(Path.GetTempPath(), "UtilNET_datos_" + Id + ".xml");
            ConfigBase.FileName = cfg;
            ConfigBase.Read();
            // "host,port" is the SQL Server address form, so both servers point to the same local
            // instance.
            Util.dbSrc.Servidor = Util.dbSrc_CENTRO.Servidor = "127.0.0.1," + port;
            Util.dbSrc.SSPI = Util.dbSrc_CENTRO.SSPI = false;
            Util.dbSrc.SQLDatabase = true;
            Util.dbSrc.Usuario = Util.dbSrc_CENTRO.Usuario = Environment.GetEnvironmentVariable("UTILNET_SQL_USER");
            Util.dbSrc.Contraseña = Util.dbSrc_CENTRO.Contraseña = Environment.GetEnvironmentVariable("UTILNET_SQL_PWD");
            // The connection settings are saved before the Centro database name is set, and
            // ConfigBase.Save then writes everything to cfg for IniconfigBase to read.
            Util.SaveBaseDatosActual();
            Util.SaveBaseDatosActual_CENTRO();
            Cfg.SetValue("CENTRO", "DatabaseName", "Centro_D" + Id);
            ConfigBase.Save();
            // IniconfigBase answers 1 when it loads the file.
            Assert.Equal(1, m.IniconfigBase(cfg));
        }

        [Fact]
        public void VersionDelServidorYArchivoQueNoAbre()
        {
            Configurar();
            Assert.Equal(2014, m.GetVersionServer()); // the stand-in answers as version 12
            Assert.Equal(IntPtr.Zero, m.OpenFileNET("NoExiste_" + Id, ""));
            // A base that fails to open must not be left in the session's list.
            Assert.DoesNotContain(Util.Sesion.m_ListGest, c => c.m_FileGest == "NoExiste_" + Id);
        }

        [Fact]
        public void CursorConIndiceDeSuTablaYFiltroDeAccess()
        {
            Configurar();
            string b = "Obra_" + Id;
            Assert.Equal(1, m.CreateBase(b));
            m.EjecutarSQL("INSERT INTO Precios (Precio, Ud, Resumen) VALUES ('P1', 'm2', 'Solado')", b, false);
            // The rows are inserted out of order ('01.02' first), so the first row after
            // SetCurrentIndex shows whether the index order is applied.
            m.EjecutarSQL("INSERT INTO Partidas (Partida, Precio, Meduni_0) VALUES ('01.02', 'P1', 12.5), ('01.01', 'P1', 3)", b, false);
            m.EjecutarSQL("CREATE INDEX IX_Codigo ON Precios (Ud, Precio)", b, false); // the same index name on two tables, as Access's PrimaryKey
            m.EjecutarSQL("CREATE INDEX IX_Codigo ON Partidas (Partida)", b, false);

            IntPtr f = m.OpenFileNET(b, "");
            IntPtr r = m.OpenRecord(f, "SELECT Partida, Meduni_0 FROM Partidas");
            // IX_Codigo exists on both tables, and the cursor must take the one on Partidas, the
            // table in its SELECT, so '01.01' comes first.
            Assert.Equal(1, m.SetCurrentIndex(r, "IX_Codigo"));
            Assert.Equal("01.01", Marshal.PtrToStringAnsi(m.GetFieldValue(r, "Partida")));
            // The filter uses Access syntax, with the literal in double quotes.
            Assert.True(m.FindFirst(r, "Partida = \"01.02\""));
            Assert.Equal("01.02", Marshal.PtrToStringAnsi(m.GetFieldValue(r, "Partida")));
            // The file is closed before DeleteBase drops the base.
            m.CloseFileNET(b, f);
            Assert.Equal(1, m.DeleteBase(b));
        }

        [Fact]
        public void SesionCentroAbreLaBaseDeObra()
        {
            Configurar();
            // Closing first makes OpenMasterGarratix start from a fresh session.
            m.CloseMasterGarratix();
            m.OpenMasterGarratix();
            int version = -1;
            // Buffers of MAX_BUFFER bytes for OpenBaseCentro to write into, freed in finally even
            // if an assert fails.
            IntPtr texto = Marshal.AllocHGlobal(Util.MAX_BUFFER), resumen = Marshal.AllocHGlobal(Util.MAX_BUFFER);
            try
            {
                Assert.True(m.OpenBaseCentro("OBRA_" + Id, ref version, texto, resumen));
                Assert.Equal(0, version);
            }
            finally
            {
                Marshal.FreeHGlobal(texto);
                Marshal.FreeHGlobal(resumen);
            }
        }

        [Fact]
        public void UsuariosActivosYUsuariosDeCentroAnterior()
        {
            Configurar();
            m.OpenMasterGarratix();
            Assert.True(new dbUsuariosProg.Usuario(0) { Login = "alta" + Id }.Guardar());
            Assert.True(new dbUsuariosProg.Usuario(0) { Login = "baja" + Id, IsActivo = false }.Guardar());
            // The asserts show that this call lists the active user and leaves out the inactive
            // one.
            string[] activos = dbUsuariosProg.GetUsuarios(false, false, true).Select(u => u.Login).ToArray();
            Assert.Contains("alta" + Id, activos);
            Assert.DoesNotContain("baja" + Id, activos);

            // a company with users of Centro 2021_v1 and a 2021_v2 licence, here the only (last) one, gets them copied there (AddUsuariosCentro)
            int Licencia(int emp, string idbase)
            {
                var l = new dbGarratixWeb.LicenciasWeb(0) { idEmpresaWeb = emp, IDBASE = idbase };
                Assert.True(l.Guardar());
                // NewIde is the id that Guardar gave the new licence.
                return l.NewIde;
            }
            var a = new dbGarratixWeb.EmpresaWeb(0) { Login = "a" + Id };
            Assert.True(a.Guardar());
            // Ana holds a 2021_v1 licence of company a, and the 2021_v2 licence is created
            // afterwards.
            Assert.True(new dbUsuariosProg.Usuario(0) { Login = "ana", idLicenciaWeb = Licencia(a.NewIde, "Centro2021_v1") }.Guardar());
            int v2 = Licencia(a.NewIde, "Centro2021_v2");
            Assert.True(dbUtil.AddUsuariosCentro());
            // After AddUsuariosCentro, ana must be the only user under the v2 licence.
            Assert.Equal(new[] { "ana" }, dbUsuariosProg.GetUsuariosLicencia(v2).Select(u => u.Login));
        }
    }
}
