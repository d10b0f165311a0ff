/*
 * Exercises the data classes the way calling code does. Each test builds an object with 0 or a new
 * code, sets properties and calls Guardar, then changes them and calls Guardar again. It reads the
 * values back through fresh instances, which proves the second save updated the same record. Every
 * test starts from SqlServerTests.Abrir. File-level objects live in file 17, opened once through
 * Archivo, while users, groups and licences need no file. Two tests change session state as they
 * go: one sets the current login before opening file 18, and another switches the source to SQL
 * Server and creates a GEST base.
 */
using System.Data;
using System.Linq;
using UtilNET;
using Xunit;

namespace UtilNET.Tests
{
    /// <summary>
    /// The data classes as a caller uses them, on the Centro bases, a file and a GEST base of the SQL Server stand-in
    /// (opened as in SqlServerTests).
    /// </summary>
    public class DatosClasesTests
    {
        /// <summary>A file of its own, whose options no other test saves</summary>
        static string Archivo()
        {
            // Opens file 17 only when the session doesn't have it yet, so every test that calls
            // this shares one file per run.
            SqlServerTests.Abrir();
            if (Util.Sesion.GetdbSrcObra("17", null) == null) dbUtil.OpenArchivo("17", "OBRA17_" + SqlServerTests.Id);
            return "17";
        }

        [Fact]
        public void ObjetoNuevoDelArchivoSeGuardaOtraVez()
        {
            string obra = Archivo();
            dbGeneral.OpcArch opc = Util.Sesion.GetOPCObra(obra, null); // las que OpenArchivo guardó para el archivo nuevo
            var p = new dbPrecios.Precio(obra, "T17P1") { Resumen = "Solado" };
            var a = new dbArticulos.Articulo(obra, "T17-ART") { Texto = "Objeto" };
            // With &&, a failed Precio save stops the Articulo from being saved at all.
            Assert.True(p.Guardar() && a.Guardar());
            opc.Cabecera = "Reformado"; p.Resumen = "Solado de gres"; a.Texto = "Objeto y alcance";
            // An array instead of &&, so all three saves run even when one fails, and the
            // assertion shows which one did.
            Assert.Equal(new[] { true, true, true }, new[] { opc.Guardar(), p.Guardar(), a.Guardar() });
            // New instances read from the store, so the check doesn't just see the objects held in
            // memory.
            Assert.Equal(("Reformado", "Solado de gres", "Objeto y alcance"),
                (new dbGeneral.OpcArch(obra).Cabecera, new dbPrecios.Precio(obra, "T17P1").Resumen, new dbArticulos.Articulo(obra, "T17-ART").Texto));
        }

        [Fact]
        public void ObjetoNuevoDelCentroSeGuardaOtraVez()
        {
            SqlServerTests.Abrir();
            // Objects built with 0 are read back later by the NewIde they get when saved.
            var g = new dbUsuariosProg.GrupoUsuario(0) { Nombre = "Obra" };
            var u = new dbUsuariosProg.Usuario(0) { Login = "t17" };
            var f = new dbFormMed.FormMed(0) { NombreForm = "Área" };
            var gen = new dbGeneralUsuarioWeb.GenUsuarioWeb();
            var e = new dbGarratixWeb.EmpresaWeb(0) { Login = "t17" };
            var l = new dbGarratixWeb.LicenciasWeb(0) { IDBASE = "T17" };
            var a = new dbArchivos.Archivo(0, "T17_" + SqlServerTests.Id);
            Assert.True(g.Guardar() && u.Guardar() && f.Guardar() && gen.Guardar() && e.Guardar() && l.Guardar() && a.Guardar());
            // Keyed by the user's NewIde, so it can only be built once u has been saved.
            var o = new dbGeneralUsuarioWeb.OpcUsuarioWeb(u.NewIde);
            Assert.True(o.Guardar());
            g.Nombre = "Obra civil"; u.Nombre = "Luis"; f.NombreForm = "Superficie"; gen.VersionApp = "2.0"; o.FontName = "Arial";
            Assert.Equal(new[] { true, true, true, true, true }, new[] { g.Guardar(), u.Guardar(), f.Guardar(), gen.Guardar(), o.Guardar() });
            Assert.Equal(("Obra civil", "Luis", "Superficie", "2.0", "Arial"), (new dbUsuariosProg.GrupoUsuario(g.NewIde).Nombre, new dbUsuariosProg.Usuario(u.NewIde).Nombre,
                new dbFormMed.FormMed(f.NewIde).NombreForm, new dbGeneralUsuarioWeb.GenUsuarioWeb().VersionApp, new dbGeneralUsuarioWeb.OpcUsuarioWeb(u.NewIde).FontName));
            // EmpresaWeb, LicenciasWeb and Archivo go through their second save in a round of
            // their own.
            e.Nombre = "Ruiz"; l.Puestos = 3; a.Titulo = "Obras";
            Assert.True(e.Guardar() && l.Guardar() && a.Guardar());
            Assert.Equal(("Ruiz", 3, "Obras"), (new dbGarratixWeb.EmpresaWeb(e.NewIde).Nombre, new dbGarratixWeb.LicenciasWeb(l.NewIde).Puestos, new dbArchivos.Archivo(a.NewIde, "").Titulo));
        }

        [Fact]
        public void TextoDelPrecioSegunLasOpcionesDelUsuarioDeLaSesion()
        {
            SqlServerTests.Abrir();
            var u = new dbUsuariosProg.Usuario(0) { Login = "maria" };
            Assert.True(u.Guardar());
            Assert.True(new dbGeneralUsuarioWeb.OpcUsuarioWeb(u.NewIde) { TxtDescrip = false, CarEsp = false }.Guardar());
            // Set before file 18 is opened; the test expects the price text to follow the options
            // saved for maria above.
            Util.CENTRO.Login = "maria";
            dbUtil.OpenArchivo("18", "OBRA18_" + SqlServerTests.Id);
            var p = new dbPrecios.Precio("18", "E28RA010") { Resumen = "Casco @de seguridad", Descripcion = "Homologado" };
            // With both options off, the @ is dropped from Resumen, and TextoCompleto is that text
            // plus <br /> and the code in brackets, without the Descripcion: "Casco @de seguridad"
            // gives "Casco de seguridad<br />(E28RA010)".
            Assert.Equal(("Casco de seguridad<br />(E28RA010)", "Casco de seguridad"), (p.TextoCompleto, p.ResumenTexto));
        }

        [Fact]
        public void UsuarioNuevoPorLoginLlevaEseLogin()
        {
            SqlServerTests.Abrir();
            // The assertion checks that the returned user carries the login and that
            // GetUsuarioIDPorLogin then finds it under its NewIde.
            dbUsuariosProg.Usuario u = dbUsuariosProg.GetUsuarioPorLogin("pedro", null, true);
            Assert.Equal(("pedro", u.NewIde), (u.Login, dbUsuariosProg.GetUsuarioIDPorLogin("pedro")));
        }

        [Fact]
        public void IdDeListaConApostrofo()
        {
            SqlServerTests.Abrir();
            // Points the session source at the SQL Server of SqlServerTests and saves it before
            // ManagedClass is built.
            Util.dbSrc.Servidor = "127.0.0.1," + SqlServerTests.Port;
            Util.dbSrc.SSPI = false;
            Util.dbSrc.SQLDatabase = true;
            Util.dbSrc.Usuario = SqlServerTests.Usuario;
            Util.dbSrc.Contraseña = SqlServerTests.Clave;
            Util.SaveBaseDatosActual();
            var m = new ManagedClass();
            string b = "GEST_" + SqlServerTests.Id;
            Assert.Equal(1, m.CreateBase(b));
            // Inside the SQL literals a doubled apostrophe stands for one, so the second rows
            // store Certificat d'obra and L'Hospitalet de Llobregat, each getting id 2 from
            // IDENTITY(1,1).
            Assert.Equal(1, m.EjecutarSQL("CREATE TABLE TiposDocumentos (idTipoDoc INT IDENTITY(1,1) PRIMARY KEY, Nombre VARCHAR(50));" +
                "CREATE TABLE ConfigProductos (idConfigProd INT IDENTITY(1,1) PRIMARY KEY, idProducto INT, Codigo VARCHAR(50));" +
                "INSERT INTO TiposDocumentos (Nombre) VALUES ('Acta'), ('Certificat d''obra');" +
                "INSERT INTO ConfigProductos (idProducto, Codigo) VALUES (3, 'Barcelona'), (3, 'L''Hospitalet de Llobregat')", b, false));
            Util.cnnGest cnn = dbUtil.Get_cnnGest(b, "");
            // Both lookups pass a name with a single apostrophe and must find id 2.
            Assert.Equal(2, Util.GetIdListaByName(cnn, "TiposDocumentos", "idTipoDoc", "Certificat d'obra"));
            Assert.Equal(2, new GetIdListaConfigProd(cnn, 3, "ConfigProductos", "idConfigProd", "L'Hospitalet de Llobregat").idLista);
        }

        [Fact]
        public void ElementalesConSuTipo()
        {
            string obra = Archivo();
            // TipoPrecio is set to 1 and 2, and the third price keeps its default; the expected
            // rows pair them with MDO, MAQ and MAT in that order.
            Assert.True(new dbPrecios.Precio(obra, "T17MO") { TipoPrecio = 1 }.Guardar());
            Assert.True(new dbPrecios.Precio(obra, "T17MQ") { TipoPrecio = 2 }.Guardar());
            Assert.True(new dbPrecios.Precio(obra, "T17MT").Guardar());
            DataTable dt = dbPrecios.GetDTElementales(obra, "T17M*", null, true);
            // Each row is joined into one string; the image path loses its first 14 characters and
            // .png, so only its name is compared.
            Assert.Equal(new[] { "T17MO true false false ManoObra", "T17MQ false true false Maquinaria", "T17MT false false true Materiales" },
                dt.Rows.Cast<DataRow>().Select(r => string.Join(" ", r["Codigo"], r["MDO"], r["MAQ"], r["MAT"], r["Imagen"].ToString().Substring(14).Replace(".png", ""))));
        }
    }
}
