/*
 * Integration tests that run the library's data layer against a server reached with the port, user
 * and password read from environment variables. Abrir is the shared setup: it points the config at
 * a per-run temp file, writes the CENTRO server, database and SMTP settings, loads them back and
 * opens the Centro bases. Obra does the same and also opens one project database. Each test saves
 * records with Guardar and reads them back through a fresh instance. The static Id, drawn once per
 * run, keeps database, file, server and archive names apart between runs, and PuertoSMTP is shared
 * state that the activation test sets before calling Abrir.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UtilNET;
using Xunit;

namespace UtilNET.Tests
{
    /// <summary>
    /// Jobs on the SQL Server stand-in (stubs/SqlServer, README): .ci/run starts it and gives its port, user and
    /// password in UTILNET_SQL_PORT, UTILNET_SQL_USER and UTILNET_SQL_PWD.
    /// </summary>
    public class SqlServerTests
    {
        /// <summary>
        /// This is null when the variable is unset; Abrir checks Port first, so the tests fail with
        /// that message rather than with a connection error.
        /// </summary>
        internal static readonly string Port = Environment.GetEnvironmentVariable("UTILNET_SQL_PORT");
        internal static readonly string Usuario = Environment.GetEnvironmentVariable("UTILNET_SQL_USER");
        internal static readonly string Clave = Environment.GetEnvironmentVariable("UTILNET_SQL_PWD");
        /// <summary>
        /// The first eight hex digits of a GUID in "N" format, which has no hyphens.
        /// </summary>
        internal static readonly string Id = Guid.NewGuid().ToString("N").Substring(0, 8);
        static readonly string Cfg_ = Path.Combine(Path.GetTempPath(), "UtilNET_sql_" + Id + ".xml");
        static readonly string Db = "Centro_" + Id;
        /// <summary>
        /// This stays 0 until the activation test binds a listener, and it keeps its value for any
        /// later Abrir call in the same run, since Abrir writes it to the config each time.
        /// </summary>
        static int PuertoSMTP;

        /// <summary>Saves the Centro server settings as the program does (config file) and opens the Centro bases.</summary>
        internal static void Abrir()
        {
            Assert.False(string.IsNullOrEmpty(Port), "UTILNET_SQL_PORT is not set: start MariaDB and stubs/SqlServer as the README says");
            Util.Sesion.MostrarErrores = false;
            // Setting the file name and reading it before any value is set makes every setting
            // below go into this per-run file.
            ConfigBase.FileName = Cfg_;
            ConfigBase.Read();
            // "host,port" is the SQL Server connection syntax for a server on a given port.
            Util.dbSrc_CENTRO.Servidor = "127.0.0.1," + Port;
            Util.dbSrc_CENTRO.SSPI = false;
            Util.dbSrc_CENTRO.Usuario = Usuario;
            Util.dbSrc_CENTRO.Contraseña = Clave;
            // The server settings are saved, the database name and SMTP values are added to the
            // same CENTRO section, and after ConfigBase.Save the settings are loaded back. The
            // bases are therefore opened from what went through the config file, not from the
            // fields set above.
            Util.SaveBaseDatosActual_CENTRO();
            Cfg.SetValue("CENTRO", "DatabaseName", Db);
            Cfg.SetValue("CENTRO", "ServidorSMTP", "127.0.0.1");
            Cfg.SetValue("CENTRO", "PuertoSMTP", PuertoSMTP);
            Cfg.SetValue("CENTRO", "FromSMTP", "centro@example.com");
            ConfigBase.Save();
            Util.LoadBaseDatosActual_CENTRO();
            dbUtil.OpenBaseGarratix();
            Assert.True(dbUtil.OpenBaseUsuarioWeb());
            Assert.True(dbUtil.OpenBaseActivacionesWeb());
        }

        internal static string Obra()
        {
            Abrir();
            // Project "1" is opened only when the session does not hold it yet, so every test that
            // calls Obra in a run shares the one database OBRA_ plus Id.
            if (Util.Sesion.GetdbSrcObra("1", null) == null) dbUtil.OpenArchivo("1", "OBRA_" + Id);
            return "1";
        }

        [Fact]
        public void BaseCentroSeCreaConSusTablasAlAbrirla()
        {
            Abrir();
            Assert.NotNull(Util.Sesion.GetBaseGarratix(false));
            Assert.True(dbUtil.ExisteDatabase(Db, Util.dbSrc_CENTRO.Servidor, false, Usuario, Clave, 2014));
            string[] tablas = dbUtil.NombresTablasSQL(Util.dbSrc_CENTRO.Servidor, Db, false, Usuario, Clave, 2014);
            // Except keeps the expected table names that are missing from the server's list, so an
            // empty result means every table of both lists was created when the bases were opened.
            Assert.Empty(dbUtil.namesTBL_GARRATIX.Concat(dbUtil.namesTBL_USUARIOWEB).Except(tablas));
            Assert.True(dbUtil.OpenBaseUsuarioWeb()); // abierta de nuevo: las tablas ya tienen todos sus campos
            // The port set apart from a server name without an instance.
            Util.dbSrc_CENTRO.Servidor = "127.0.0.1";
            // Here the port goes in its own field instead of after a comma in the server name; the
            // base must still open with it, once the settings have been saved again.
            Util.dbSrc_CENTRO.Puerto = int.Parse(Port);
            Util.SaveBaseDatosActual_CENTRO();
            Assert.True(dbUtil.OpenBaseUsuarioWeb());
        }

        [Fact]
        public void EmpresaConLicenciaYUsuariosSeBorraEntera()
        {
            Abrir();
            var emp = new dbGarratixWeb.EmpresaWeb(0) { Nombre = "Construcciones Pérez", NIF = "B12345678", Login = "perez" };
            Assert.True(emp.Guardar());
            // The records chain by NewIde: the licence refers to the company's new id and the user
            // to the licence's new id.
            var lic = new dbGarratixWeb.LicenciasWeb(0) { idEmpresaWeb = emp.NewIde, IDBASE = "OBRAS", Puestos = 2, Activo = true, FechaFinWeb = new DateTime(2030, 6, 30) };
            Assert.True(lic.Guardar());
            var usu = new dbUsuariosProg.Usuario(0) { Login = "Administrador", idLicenciaWeb = lic.NewIde };
            Assert.True(usu.Guardar());

            // The company is read back by its login rather than by its id.
            var leida = new dbGarratixWeb.EmpresaWeb(0, null, "perez");
            Assert.Equal(("Construcciones Pérez", "B12345678"), (leida.Nombre, leida.NIF));
            var licLeida = new dbGarratixWeb.LicenciasWeb(lic.NewIde);
            Assert.Equal((emp.NewIde, 2, true, new DateTime(2030, 6, 30)), (licLeida.idEmpresaWeb, licLeida.Puestos, licLeida.Activo, licLeida.FechaFinWeb));
            Assert.Single(dbGarratixWeb.GetUsuarios(lic.NewIde).Rows);

            // After EliminaEmpresa, reading the company by its old id gives id 0, and neither its
            // licences nor the users of its licence remain.
            Assert.True(dbGarratixWeb.EliminaEmpresa(emp.NewIde));
            Assert.Equal(0, new dbGarratixWeb.EmpresaWeb(emp.NewIde).idEmpresaWeb);
            Assert.Empty(dbGarratixWeb.GetLicencias(emp.NewIde).Rows);
            Assert.Empty(dbGarratixWeb.GetUsuarios(lic.NewIde).Rows);
        }

        [Fact]
        public async Task ActivacionPendienteCreaEmpresaLicenciaUsuariosYCorreo()
        {
            // Port 0 lets the system choose a free port; LocalEndpoint, read after Start, gives
            // the real port, which must be stored in PuertoSMTP before Abrir writes it to the
            // config.
            var smtp = new TcpListener(IPAddress.Loopback, 0);
            smtp.Start();
            PuertoSMTP = ((IPEndPoint)smtp.LocalEndpoint).Port;
            // The receiver runs on a pool thread so the mail can be accepted while
            // AddUsuarioCentro is sending it on the test thread.
            Task<string> correo = Task.Run(() => RecibirCorreo(smtp));
            Abrir();
            Assert.True(new dbArchivos.Archivo(0, "CENTRO_WEB").Guardar()); // producto protegido (IsLogin)
            // The mail template goes in the app folder in ISO-8859-1 with [VAR_...] placeholders;
            // the sent mail is later expected to contain the login.
            File.WriteAllText(Path.Combine(Util.GetAppPath(), "Centro on-line.htm"), "<p>[VAR_PRODUCTO]: [VAR_NOMBRE] / [VAR_CLAVE], [VAR_PUESTOS] puestos</p>", Encoding.GetEncoding("iso-8859-1"));
            var inter = new dbGarratixWeb.Intercambio(0)
            {
                Email = "cliente@example.com", Usuario = "gomez", Clave = "s3creta", Producto = "CENTRO_WEB", Puestos = 2,
                Inicio = DateTime.Today, Fin = DateTime.Today.AddYears(1), Pendiente = true,
            };
            Assert.True(inter.Guardar());

            bool nuevo = false;
            // The checks below show what handling the pending exchange produces. It creates a
            // company with the exchange's login, password and e-mail. It creates one active
            // licence for the product with 2 seats, and the users "Administrador" (a manager) and
            // "Usuario2". It sends one mail and leaves the exchange no longer pending, with a
            // result that ends in "OK.".
            Assert.True(dbUtil.AddUsuarioCentro(inter.NewIde, ref nuevo));
            Assert.True(nuevo);
            var emp = new dbGarratixWeb.EmpresaWeb(0, null, "gomez");
            Assert.Equal(("s3creta", "cliente@example.com"), (emp.PWD, emp.Email));
            var lic = Assert.Single(dbGarratixWeb.GetLicenciasEmpresasWeb(emp.idEmpresaWeb));
            Assert.Equal(("CENTRO_WEB", 2, true), (lic.IDBASE, lic.Puestos, lic.Activo));
            var usuarios = dbUsuariosProg.GetUsuariosLicencia(lic.idLicenciaWeb);
            Assert.Equal(new[] { "Administrador", "Usuario2" }, usuarios.Select(u => u.Login));
            Assert.True(usuarios[0].IsManager);
            // WhenAny against a 10-second delay bounds the wait: if no mail arrives, the delay
            // finishes first and Assert.Same fails instead of hanging.
            Assert.Same(correo, await Task.WhenAny(correo, Task.Delay(10000)));
            string mail = await correo;
            Assert.Contains("RCPT TO:<cliente@example.com>", mail);
            Assert.Contains("gomez", mail);
            var hecho = new dbGarratixWeb.Intercambio(inter.NewIde);
            Assert.False(hecho.Pendiente);
            Assert.EndsWith("OK.", hecho.Resultado.Trim());
        }

        /// <summary>A one-message SMTP receiver: returns the dialogue with the message text.</summary>
        internal static string RecibirCorreo(TcpListener l)
        {
            // Accepts one client and wraps its stream in an ASCII reader and writer. AutoFlush
            // sends each reply at once, and NewLine "\r\n" gives the CRLF line ends that SMTP
            // uses.
            using (TcpClient c = l.AcceptTcpClient())
            using (var r = new StreamReader(c.GetStream(), Encoding.ASCII))
            using (var w = new StreamWriter(c.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
            {
                var sb = new StringBuilder();
                // The greeting is sent first, because the client waits for it before sending any
                // command.
                w.WriteLine("220 localhost");
                // Every client line is logged and answered with 250, except QUIT, which gets 221
                // and ends the loop; a closed stream (null) also ends it.
                for (string s; (s = r.ReadLine()) != null;)
                {
                    sb.AppendLine(s);
                    // After DATA the receiver replies 354 and logs message lines up to the lone
                    // "." that ends the message. The reply below is then 250, sent for that dot.
                    if (s.StartsWith("DATA"))
                    {
                        w.WriteLine("354 go on");
                        while ((s = r.ReadLine()) != null && s != ".") sb.AppendLine(s);
                    }
                    w.WriteLine(s.StartsWith("QUIT") ? "221 bye" : "250 ok");
                    if (s.StartsWith("QUIT")) break;
                }
                // Stops the listener once its one message has been taken, which frees the port.
                l.Stop();
                return sb.ToString();
            }
        }

        [Fact]
        public void PrecioConDescomposicionSeGuardaYSeLee()
        {
            string obra = Obra();
            var p = new dbPrecios.Precio(obra, "E02AM010") { Ud = "m3", Resumen = "Excavación a máquina" };
            p.Desc.Add(new dbPrecios.DatLinPrc(obra) { CodPrecio = "O01OA070", Rendimiento = 0.015 });
            p.Desc.Add(new dbPrecios.DatLinPrc(obra) { CodPrecio = "M05EN030", Rendimiento = 0.03 });
            Assert.True(p.Guardar());

            var leido = new dbPrecios.Precio(obra, "E02AM010");
            Assert.Equal(("m3", "Excavación a máquina"), (leido.Ud, leido.Resumen));
            // Assert.Equal on sequences compares them item by item, so the decomposition lines
            // must come back in the order they were added, each with its own yield.
            Assert.Equal(new[] { ("O01OA070", 0.015), ("M05EN030", 0.03) }, leido.Desc.Select(d => (d.CodPrecio, d.Rendimiento)));
        }

        [Fact]
        public void ArticuloYFormulaDeMedicion()
        {
            string obra = Obra();
            var art = new dbArticulos.Articulo(obra, "ART-1") { Texto = "Artículo 1. Objeto" };
            Assert.True(art.Guardar());
            Assert.Equal("Artículo 1. Objeto", new dbArticulos.Articulo(obra, "ART-1").Texto);

            var f = new dbFormMed.FormMed(0) { NombreForm = "Volumen", TextoAForm = "Largo", FormulaMed = "A*B*C" };
            Assert.True(f.Guardar());
            Assert.Equal(("Volumen", "A*B*C"), (new dbFormMed.FormMed(f.NewIde).NombreForm, new dbFormMed.FormMed(f.NewIde).FormulaMed));
        }

        [Fact]
        public void UsuariosYGrupos()
        {
            Abrir();
            var g = new dbUsuariosProg.GrupoUsuario(0) { Nombre = "Oficina técnica", IsManager = true };
            Assert.True(g.Guardar());
            var u = new dbUsuariosProg.Usuario(0) { Login = "ana", PWD = "clave1", Nombre = "Ana" };
            Assert.True(u.Guardar());

            Assert.Equal(("Oficina técnica", true), (new dbUsuariosProg.GrupoUsuario(g.NewIde).Nombre, new dbUsuariosProg.GrupoUsuario(g.NewIde).IsManager));
            // The matching login and password give the user's new id, and a wrong password gives
            // 0.
            Assert.Equal(u.NewIde, dbUsuariosProg.GetUsuarioIDPorLogin("ana", "clave1"));
            Assert.Equal(0, dbUsuariosProg.GetUsuarioIDPorLogin("ana", "otra"));
        }

        [Fact]
        public void OpcionesDeArchivoYDeUsuario()
        {
            string obra = Obra();
            var opc = new dbGeneral.OpcArch(obra) { CI = 3.5, DEC_Import = 3, Cabecera = "Proyecto de ejecución" };
            Assert.True(opc.Guardar());
            var leida = new dbGeneral.OpcArch(obra);
            Assert.Equal((3.5, 3, "Proyecto de ejecución"), (leida.CI, leida.DEC_Import, leida.Cabecera));

            // The options are keyed by the 7 passed to the constructor, and the logo bytes read
            // back under the same key must be the same bytes.
            var ou = new dbGeneralUsuarioWeb.OpcUsuarioWeb(7) { Logo = new byte[] { 0x89, 0x50, 0x4E, 0x47 }, ImpLogo = true };
            Assert.True(ou.Guardar());
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, new dbGeneralUsuarioWeb.OpcUsuarioWeb(7).Logo);
        }

        [Fact]
        public void EstadisticaDeUso()
        {
            Abrir();
            var e = new dbGarratixWeb.Estadisticas(0)
            {
                Fechaconsulta = new DateTime(2024, 3, 1, 10, 30, 0), Baseprecios = "Centro 2024", Codigoconcepto = "E02AM010", Codigousuario = "ana", Modoacceso = "web",
            };
            Assert.True(e.Guardar());
            var leida = new dbGarratixWeb.Estadisticas(e.NewIde);
            Assert.Equal((new DateTime(2024, 3, 1, 10, 30, 0), "Centro 2024", "E02AM010"), (leida.Fechaconsulta, leida.Baseprecios, leida.Codigoconcepto));
        }

        [Fact]
        public void RegistroDeArchivo()
        {
            Abrir();
            var a = new dbArchivos.Archivo(0, "BASE_2024") { Titulo = "Base de precios 2024" };
            Assert.True(a.Guardar());
            int id = dbArchivos.GetArchivoPorNombre("BASE_2024");
            Assert.Equal(a.NewIde, id);
            var leido = new dbArchivos.Archivo(id, "");
            // NameDB is read back as the archive name with "CENTRO_" in front, and IsLogin comes
            // back true although the test never set it.
            Assert.Equal(("Base de precios 2024", "CENTRO_BASE_2024", true), (leido.Titulo, leido.NameDB, leido.IsLogin));

            // Deleting an entry drops its store on its server; a store that can't be dropped is a failure.
            Assert.True(new dbGarratixWeb.ServidoresWeb(0, "", "") { Identificador = "SRV" + Id, Servidor = Util.dbSrc_CENTRO.Servidor, Usuario = Usuario, PWD = Clave }.Guardar());
            // Two archives are registered on server SRV plus Id, but only A's store is created
            // below. Deleting A therefore drops an existing database, while B's store is missing,
            // so deleting B returns false.
            foreach (string cod in new[] { "A" + Id, "B" + Id })
                Assert.True(new dbArchivos.Archivo(0, cod) { Codigo = cod, Server = "SRV" + Id, NameDB = "ST_" + cod }.Guardar());
            // The store database is created through a connection to master, so it exists before
            // DeleteArchivo is asked to drop it.
            Assert.True(dbUtil.ExecuteNonQuery(dbUtil.GetCadenaConexion(false, "master", Util.dbSrc_CENTRO.Servidor, false, Usuario, Clave, 2014), "CREATE DATABASE [ST_A" + Id + "]"));
            Assert.True(dbArchivos.DeleteArchivo("A" + Id));
            Assert.False(dbUtil.ExisteDatabase("ST_A" + Id, Util.dbSrc_CENTRO.Servidor, false, Usuario, Clave, 2014));
            Assert.False(dbArchivos.DeleteArchivo("B" + Id));
        }

        [Fact]
        public void ClaveErroneaNoAbreLaBase()
        {
            Abrir();
            var src = new dbSrc_C { DatabaseName = Db, Servidor = Util.dbSrc_CENTRO.Servidor, SSPI = false, Usuario = Usuario, Contraseña = "no-es-la-clave" };
            // The connection string is built from the fields, including the wrong password, before
            // Verificar tries it.
            src.AsignarCadenaConexion();
            Assert.False(src.Verificar());
        }

        [Fact]
        public void BaseInexistente()
        {
            Abrir();
            Assert.False(dbUtil.ExisteDatabase("NoExiste_" + Id, Util.dbSrc_CENTRO.Servidor, false, Usuario, Clave, 2014));
            // GetDataTable_SQL returns null for a database that does not exist, rather than
            // throwing.
            Assert.Null(dbUtil.GetDataTable_SQL(Util.dbSrc_CENTRO.Servidor, "NoExiste_" + Id, false, Usuario, Clave, "EmpresasWeb", false, "", 2014));
        }
    }
}
