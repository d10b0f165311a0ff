/*
 * Drives host-facing dialogs, the Centro session, the per-base work-file register and the Drive
 * upload through IManagedInterface, as a caller holding only a window handle would. The dialogs
 * are modal, so each test opens them through Contestando. Contestando's timer finds the dialog
 * while the call is blocked, fills its controls and accepts or cancels it. Config gives a test its
 * own settings file before anything is saved. The database tests also need the server port, user
 * and password from the UTILNET_SQL_* variables. Each run tags its databases, licences and works
 * with a fresh Id so runs do not collide.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UtilNET;
using Xunit;

namespace UtilNET.Tests
{
    /// <summary>The host's dialogs, the Centro session, the work-file register and the Google Drive upload, through ManagedClass.</summary>
    public class SesionCentroTests
    {
        /// <summary>
        /// Each xUnit test gets a new instance of the class, so every test also gets its own
        /// ManagedClass.
        /// </summary>
        readonly IManagedInterface m = new ManagedClass();
        static readonly string Port = Environment.GetEnvironmentVariable("UTILNET_SQL_PORT");
        /// <summary>
        /// The first eight hex characters of a GUID are used as a suffix on database, licence and
        /// work names, so a rerun on the same server creates new objects instead of hitting
        /// existing ones.
        /// </summary>
        static readonly string Id = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>Runs the call with a host window and answers its modal dialog with answer(dialog).</summary>
        static void Contestando(Action<Form> answer, Action<IntPtr> call)
        {
            using Form host = new Form();
            // The host must be shown so its Handle is a real window that the dialogs can use as
            // owner.
            host.Show();
            // The WinForms Timer ticks on the UI thread. It keeps ticking while the modal loop
            // started inside call pumps messages, which is how the answer reaches a dialog that
            // call is blocked on.
            using var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The timer takes the first open form that is modal. It returns on null, so ticks
                // that come before the dialog appears do nothing.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal);
                if (f == null) return;
                // The timer is stopped before answer runs, so a dialog is answered only once, even
                // if answer shows another message loop.
                timer.Stop();
                answer(f);
            };
            timer.Start();
            // The call blocks here until the dialog closes. Contestando returns only after answer
            // has accepted, cancelled or closed it.
            call(host.Handle);
        }

        static T[] Controles<T>(Form f) => f.Controls.OfType<T>().ToArray();
        /// <summary>
        /// The form's AcceptButton is clicked when it has one. Otherwise the first button whose
        /// DialogResult is OK is clicked, and First throws if there is none.
        /// </summary>
        static void Aceptar(Form f) => ((Button)f.AcceptButton ?? Controles<Button>(f).First(b => b.DialogResult == DialogResult.OK)).PerformClick();
        /// <summary>
        /// The text is read as a zero-terminated ANSI string, so it stops at the first 0 that
        /// CopiarABuffer or the dialog wrote.
        /// </summary>
        static string Leer(IntPtr p) => Marshal.PtrToStringAnsi(p);

        static void Config()
        {
            Util.Sesion.MostrarErrores = false;
            // A new GUID-named path in the temp folder means the settings start with nothing saved
            // by other tests.
            ConfigBase.FileName = Path.Combine(Path.GetTempPath(), "UtilNET_sesion_" + Guid.NewGuid().ToString("N") + ".xml");
            // Read runs after FileName is set, so later Cfg values and saves use this file.
            ConfigBase.Read();
        }

        [Fact]
        public void DialogosDeModulosYAcercaMuestranLoDado()
        {
            string[] vistos = null;
            Contestando(f => { vistos = Controles<Label>(f).Select(l => l.Text).ToArray(); Aceptar(f); },
                h => m.DlgModulos(h, 1, 34, "Mediciones", "Obras 2026", "500 partidas", "SN-0042", "26.1", "3.2", "no-existe.png"));
            Assert.Contains("Obras 2026", vistos);
            Assert.Contains("SN-0042", vistos);
            // The two version strings appear joined as "26.1 / 3.2" in a single label, so they are
            // checked together.
            Assert.Contains("26.1 / 3.2", vistos);
            bool cerrado = false;
            // The about dialog is closed instead of accepted. The test only checks that it became
            // modal and could be dismissed.
            Contestando(f => { f.Close(); cerrado = true; }, h => m.DlgAcercaCentro(h, 1, 34, "Centro", "Obras 2026", "", "SN-0042", "26.1", "", ""));
            Assert.True(cerrado);
        }

        [Fact]
        public void AvisosDeOutlookEnLosBuferes()
        {
            // The sizes given here match the lengths passed later, 8 and 64 bytes, so the calls
            // never write beyond what was allocated.
            IntPtr asunto = Marshal.AllocHGlobal(8), contenido = Marshal.AllocHGlobal(64);
            try
            {
                Util.CopiarABuffer("Aviso", asunto, 8);
                Util.CopiarABuffer("Texto previo", contenido, 64);
                int dias = 15;
                string previo = null;
                Contestando(f =>
                {
                    TextBox[] t = Controles<TextBox>(f);
                    previo = t[0].Text + "|" + t[1].Text + "|" + Controles<NumericUpDown>(f)[0].Value;
                    Controles<NumericUpDown>(f)[0].Value = 30;
                    t[0].Text = "Fin de obra";
                    t[1].Text = "La obra termina pronto";
                    Aceptar(f);
                }, h => Assert.True(m.GetOutlookNoVenc(h, ref dias, asunto, 8, contenido, 64)));
                // The dialog is pre-filled from both buffers and from dias before anything is
                // edited.
                Assert.Equal("Aviso|Texto previo|15", previo);
                // "Fin de obra" does not fit in 8 bytes. It is cut to its first 7 characters, "Fin
                // de ", and the 8th byte holds the terminating 0.
                Assert.Equal((30, "Fin de ", "La obra termina pronto"), (dias, Leer(asunto), Leer(contenido))); // cut to the buffer, ended with 0

                Contestando(f =>
                {
                    // The GetOutlookVenc dialog has no day counter.
                    Assert.Empty(Controles<NumericUpDown>(f));
                    Controles<TextBox>(f)[0].Text = "Otro";
                    f.CancelButton.PerformClick();
                }, h => Assert.False(m.GetOutlookVenc(h, asunto, 8, contenido, 64)));
                Assert.Equal("Fin de ", Leer(asunto));
            }
            finally
            {
                Marshal.FreeHGlobal(asunto);
                Marshal.FreeHGlobal(contenido);
            }
        }

        [Fact]
        public void ConfigurarBaseGuardaLaConexion()
        {
            Config();
            string cfg = ConfigBase.FileName;
            // IniconfigBase takes the settings path and returns 1 when it has loaded it.
            Assert.Equal(1, m.IniconfigBase(cfg));
            Contestando(f =>
            {
                CheckBox[] c = Controles<CheckBox>(f);
                TextBox[] t = Controles<TextBox>(f);
                c[0].Checked = true; // SQL Server
                c[1].Checked = false; // SQL authentication
                t[0].Text = "servidor\\OBRAS";
                t[1].Text = "gest";
                t[2].Text = "clave";
                Aceptar(f);
            }, h => { m.SetDLLResources(IntPtr.Zero, h, 0); Assert.Equal(1, m.ConfigurarBase()); });

            Util.dbSrc.Servidor = Util.dbSrc.Usuario = "";
            Assert.Equal(1, m.IniconfigBase(cfg));
            string srv = "";
            Assert.Equal(1, m.GetServer(ref srv));
            // IsSqlServer is 1 because the first check box was ticked. SSPI is false because the
            // second one was cleared.
            Assert.Equal(("servidor\\OBRAS", 1, false, "gest", "clave"), (srv, m.IsSqlServer(), Util.dbSrc.SSPI, Util.dbSrc.Usuario, Util.dbSrc.Contraseña));
        }

        /// <summary>On the SQL Server stand-in (see SqlServerTests): log in, open and reopen the base, take seats of a 2-seat licence until it is full, free one, download the base.</summary>
        [Fact]
        public void SesionDelCentro()
        {
            // Fails with a clear message, not a connection error, when the server's port was not
            // provided.
            Assert.False(string.IsNullOrEmpty(Port), "UTILNET_SQL_PORT is not set: start MariaDB and stubs/SqlServer as the README says");
            Config();
            // The server is written as "host,port", so no separate port field is needed.
            Util.dbSrc_CENTRO.Servidor = "127.0.0.1," + Port;
            Util.dbSrc_CENTRO.SSPI = false;
            Util.dbSrc_CENTRO.Usuario = Environment.GetEnvironmentVariable("UTILNET_SQL_USER");
            Util.dbSrc_CENTRO.Contraseña = Environment.GetEnvironmentVariable("UTILNET_SQL_PWD");
            Util.SaveBaseDatosActual_CENTRO();
            Cfg.SetValue("CENTRO", "DatabaseName", "Sesion_" + Id);
            Assert.True(dbUtil.OpenBaseUsuarioWeb());
            var lic = new dbGarratixWeb.LicenciasWeb(0) { Nombre = "Lic_" + Id, PWD = "l'1", Puestos = 2, Activo = true };
            Assert.True(lic.Guardar());
            foreach (string login in new[] { "luis", "ana", "pepe" })
                Assert.True(new dbUsuariosProg.Usuario(0) { Login = login, PWD = "clave1", idLicenciaWeb = lic.NewIde }.Guardar());
            // Puestos lists the user of every seat now held on the licence, sorted so the order of
            // the assertions does not depend on the order of the database rows.
            string[] Puestos() => dbGarratixWeb.GetPuestos(lic.NewIde).Rows.Cast<System.Data.DataRow>().Select(r => (string)r["Usuario"]).OrderBy(u => u).ToArray();
            string obra = "OBRA_" + Id;
            Assert.True(new dbArchivos.Archivo(0, obra) { Vers_V = 4 }.Guardar());

            IntPtr b = Marshal.AllocHGlobal(Util.MAX_BUFFER);
            try
            {
                int version = 0;
                // Login answers the login dialog with user, password and work name.
                // InicioSesionCentro must return 1 only for the right password and 0 for any
                // other.
                void Login(string clave, string usuario = "luis") => Contestando(f =>
                {
                    TextBox[] t = Controles<TextBox>(f);
                    t[0].Text = usuario;
                    t[1].Text = clave;
                    Controles<ComboBox>(f)[0].Text = obra;
                    Aceptar(f);
                }, h => Assert.Equal(clave == "clave1" ? 1 : 0, m.InicioSesionCentro(h, b, ref version)));
                // A wrong password makes InicioSesionCentro return 0.
                Login("otra");
                Login("clave1");
                // After a good login, the buffer holds the chosen work's name and version holds
                // its Vers_V.
                Assert.Equal((obra, 4), (Leer(b), version));
                Assert.True(new dbPrecios.Precio(obra, "E02AM010") { Ud = "m3", Resumen = "Excavación" }.Guardar());
                Assert.True(m.ReloginBaseCentro(obra));
                // Reopening the base does not validate the session by itself. ValidarSesionCentro
                // stays false until LoginSesionCentro takes a seat.
                Assert.False(m.ValidarSesionCentro());
                Assert.Equal(1, m.LoginSesionCentro());
                Assert.Equal(1, m.LoginSesionCentro()); // the seat held already
                Assert.True(m.ValidarSesionCentro());
                Login("clave1", "ana");
                // A second user logs in and takes the licence's second seat, so both seats are now
                // held.
                Assert.Equal(1, m.LoginSesionCentro());
                Assert.Equal(new[] { "ana", "luis" }, Puestos());
                Login("clave1", "pepe");
                // The third user gets 0 because both seats are taken, and the session stays
                // invalid.
                Assert.Equal(0, m.LoginSesionCentro()); // both seats taken
                Assert.False(m.ValidarSesionCentro());
                // A licence login by name and password also gets 0 while all seats are held.
                Assert.Equal(0, dbUtil.LoginLicenciaWeb("Lic_" + Id, "l'1"));
                Login("clave1");
                // The first user logs in again, and CloseSesionCentro then frees that user's seat,
                // leaving only the second user's seat.
                m.CloseSesionCentro();
                Assert.False(m.ValidarSesionCentro());
                Assert.Equal(new[] { "ana" }, Puestos());
                // With a free seat, LoginLicenciaWeb returns 1 for the right password and 0 for a
                // wrong one.
                Assert.Equal((1, 0), (dbUtil.LoginLicenciaWeb("Lic_" + Id, "l'1"), dbUtil.LoginLicenciaWeb("Lic_" + Id, "otra")));
                Assert.Equal(new[] { "ana" }, Puestos()); // asking takes no seat
                string xml = Path.Combine(Path.GetTempPath(), obra + ".xml");
                Assert.True(m.DescargaFileCentro(xml));
                Assert.Contains("<Precio>E02AM010</Precio>", File.ReadAllText(xml));
            }
            finally
            {
                Marshal.FreeHGlobal(b);
            }
        }

        /// <summary>The register kept in each work base on the SQL Server stand-in, written and read back for two bases.</summary>
        [Fact]
        public void RegistroDeArchivosDeDosBases()
        {
            Assert.False(string.IsNullOrEmpty(Port), "UTILNET_SQL_PORT is not set: start MariaDB and stubs/SqlServer as the README says");
            Config();
            Util.dbSrc.Servidor = "127.0.0.1," + Port;
            Util.dbSrc.SSPI = false;
            // SQLDatabase is switched on so that CreateBase and the register calls below work
            // against this server.
            Util.dbSrc.SQLDatabase = true;
            Util.dbSrc.Usuario = Environment.GetEnvironmentVariable("UTILNET_SQL_USER");
            Util.dbSrc.Contraseña = Environment.GetEnvironmentVariable("UTILNET_SQL_PWD");
            string a = "RegA_" + Id, b = "RegB_" + Id;
            // Two separate bases are created so the test can check that each one keeps its own
            // register row.
            Assert.Equal((1, 1), (m.CreateBase(a), m.CreateBase(b)));
            // Reading the type of a base with no register returns 0.
            Assert.Equal(0, m.GetTipoArchivoGest(a)); // no register yet

            Assert.Equal(1, m.SetTipoArchivoGest(a, 1));
            Assert.Equal(1, m.SetTipoArchivoGest(b, 2));
            Assert.Equal(1, m.SetVinculoArchivoGest(a, "C:\\Obras\\a.pdf"));
            Assert.Equal(1, m.SetDatosArchivoGest(b, "Colegio", "28001", "Ana", "600000000", "Madrid", "Madrid", "Luis", 3, "Sin notas", 1000.5, 200, 150));
            Assert.Equal(1, m.SetIsProtecArchivoGest(a, true));
            Assert.Equal(1, m.SetIsFinalArchivoGest(b, true));
            Assert.Equal(1, m.SetIsEjemploArchivoGest(b, false));
            Assert.Equal(1, m.SetFechaModArchivoGest(a));
            Assert.Equal(1, m.SetSizeArchivoGest(a));

            Assert.Equal((1, 2), (m.GetTipoArchivoGest(a), m.GetTipoArchivoGest(b)));
            string v1 = "", v2 = "";
            // BuscaDatosTblSQL reads the first row that matches the filter and returns two named
            // fields by ref. The name comes back empty because it was never set for the first
            // base.
            Assert.Equal(1, m.BuscaDatosTblSQL(a, "ArchivosGest", "IsProtec = true AND Size > 0 AND FechaMod IS NOT NULL", "Vinculo", "Nombre", ref v1, ref v2));
            Assert.Equal(("C:\\Obras\\a.pdf", ""), (v1, v2));
            Assert.Equal(1, m.BuscaDatosTblSQL(b, "ArchivosGest", "IsFinal = true AND Presupuesto = 1000.5", "Nombre", "JefeObra", ref v1, ref v2));
            Assert.Equal(("Colegio", "Luis"), (v1, v2));
        }

        [Fact]
        public void SubidaAGoogleDrive()
        {
            string archivo = Path.Combine(Path.GetTempPath(), "informe_" + Id + ".pdf");
            File.WriteAllText(archivo, "%PDF-1.4 informe");
            using Form host = new Form();
            Assert.Equal(1, m.UploadFileGoogle(host.Handle, "ana@example.com", "clave", archivo, true));
            Assert.Equal("%PDF-1.4 informe", File.ReadAllText(Path.Combine(GoogleDrive.DriveClient.Carpeta, "ana@example.com", Path.GetFileName(archivo))));
            // An empty password means no sign-in, so the upload returns 0.
            Assert.Equal(0, m.UploadFileGoogle(host.Handle, "ana@example.com", "", archivo, false)); // not signed in
        }
    }
}
