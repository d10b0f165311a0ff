/*
 * Opens the Centro online administration window in two ways. The first goes through the host call
 * with an unreachable server. The second opens the window directly against the SQL Server test
 * server. Connection settings go into a fresh config file in the temp folder and must be saved
 * before the window or the database helpers read them. The second test creates a web company and a
 * product row, then edits the company's licence row in the window's grid and checks that a licence
 * record was written and its new id shown.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using UtilNET;
using Xunit;

namespace UtilNET.Tests
{
    /// <summary>The Centro online administration window.</summary>
    public class PantCentroTests
    {
        /// <summary>Through the host's call: with no server reachable the window still opens (after its message) and closes.</summary>
        [Fact]
        public void CentroSinServidorSeAbre()
        {
            ConfigBase.FileName = Path.Combine(Path.GetTempPath(), "centro_" + Guid.NewGuid().ToString("N") + ".xml");
            ConfigBase.Read();
            Util.dbSrc_CENTRO.Servidor = "127.0.0.1,1"; // nothing listens there
            Util.SaveBaseDatosActual_CENTRO();
            // Errors are shown here so the message about the missing server appears among the
            // closed dialogs; they are switched off again at the end.
            Util.Sesion.MostrarErrores = true;
            IManagedInterface m = new ManagedClass();
            using (Form host = new Form())
            {
                host.Show();
                int r = 0;
                var avisos = Dialogs.Closing(() => r = m.ConfigurarBaseCentro(host.Handle, ""));
                // The call still reports 1 even though the server cannot be reached.
                Assert.Equal(1, r);
                Assert.Contains("UtilNET", avisos); // the server could not be reached
                Assert.Contains("Centro online", avisos);
            }
            Util.Sesion.MostrarErrores = false;
        }

        /// <summary>On the SQL Server stand-in (see SqlServerTests): a product with no licence yet gets one when its row is edited.</summary>
        [Fact]
        public void LicenciaEditadaSeCreaParaLaEmpresa()
        {
            string port = Environment.GetEnvironmentVariable("UTILNET_SQL_PORT"), usuario = Environment.GetEnvironmentVariable("UTILNET_SQL_USER"), clave = Environment.GetEnvironmentVariable("UTILNET_SQL_PWD");
            Assert.False(string.IsNullOrEmpty(port), "UTILNET_SQL_PORT is not set: start MariaDB and stubs/SqlServer as the README says");
            string id = Guid.NewGuid().ToString("N").Substring(0, 8), srv = "127.0.0.1," + port;
            ConfigBase.FileName = Path.Combine(Path.GetTempPath(), "centro_" + id + ".xml");
            ConfigBase.Read();
            Util.Sesion.MostrarErrores = false;
            Util.dbSrc_CENTRO.Servidor = srv;
            Util.dbSrc_CENTRO.SSPI = false;
            Util.dbSrc_CENTRO.Usuario = usuario;
            Util.dbSrc_CENTRO.Contraseña = clave;
            Util.SaveBaseDatosActual_CENTRO();
            // A unique database name keeps each run's data apart.
            Cfg.SetValue("CENTRO", "DatabaseName", "PantCentro_" + id);
            // The program's saved connection to that server, from which the window takes user and password
            Cfg.SetValue("Archivo1", "Servidor", srv);
            Cfg.SetValue("Archivo1", "SSPI", false);
            Cfg.SetValue("Archivo1", "Usuario", usuario);
            Cfg.SetValue("Archivo1", "Contraseña", clave, "UtilNET.Config");
            dbUtil.OpenBaseGarratix();
            // OpenBaseUsuarioWeb must succeed before the company and product rows can be saved.
            Assert.True(dbUtil.OpenBaseUsuarioWeb());
            var emp = new dbGarratixWeb.EmpresaWeb(0) { Nombre = "Construcciones Ruiz", Login = "ruiz", PWD = "pw" };
            Assert.True(emp.Guardar());
            // An Archivo with id 0 and OBRAS is a new product row; its IDBASE later picks out the
            // licence row.
            Assert.True(new dbArchivos.Archivo(0, "OBRAS").Guardar());

            using (PantCentro p = new PantCentro(new Size(1000, 700)))
            {
                p.Show();
                // DoEvents lets the window finish loading its grids before they are read.
                Application.DoEvents();
                UltraGrid emps = Grid(p, "GridEmp"), lics = Grid(p, "GridLic");
                // Selecting the company row loads that company's licences into GridLic.
                Util.SelectRowGrid(emps, Util.ExisteEnTable(emps, "idEmpresaWeb", emp.NewIde));
                UltraGridRow fila = lics.Rows.Cast<UltraGridRow>().Single(r => Util.GetValueCelda(r, "IDBASE", "") == "OBRAS");
                // An idLicenciaWeb of 0 marks a product that has no licence yet.
                Assert.Equal(0, Util.GetValueCelda(fila, "idLicenciaWeb", -1));
                // Setting Puestos saves a new licence for the company, with the company's login as
                // Nombre, and writes its id back into the row.
                fila.Cells["Puestos"].Value = 3;
                var lic = Assert.Single(dbGarratixWeb.GetLicenciasEmpresasWeb(emp.NewIde));
                Assert.Equal(("OBRAS", 3, "ruiz", lic.idLicenciaWeb), (lic.IDBASE, lic.Puestos, lic.Nombre, Util.GetValueCelda(fila, "idLicenciaWeb", 0)));
                p.Close();
            }
        }

        /// <summary>
        /// Reads a private grid field of the window by name through reflection, so renaming GridEmp
        /// or GridLic in PantCentro breaks these tests.
        /// </summary>
        static UltraGrid Grid(PantCentro p, string nombre) =>
            (UltraGrid)typeof(PantCentro).GetField(nombre, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(p);
    }
}
