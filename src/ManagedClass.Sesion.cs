/*
 * Shows the host's modal dialogs, opens and checks the Centro on-line session, keeps a
 * per-database register of work files, and uploads files to Google Drive. Every dialog goes
 * through Dialogo, which disposes the form once it closes; callers read the form's properties
 * afterwards. Text crosses to the host through fixed-size ANSI buffers: DeBuffer reads them, and
 * Util.CopiarABuffer writes the edited text back into the same buffers. Session state lives in
 * Util.CENTRO and is copied into Cfg only after the chosen base has opened. All register writes go
 * through RegistroArchivo, which creates the ArchivosGest table and the base's row on first use.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using GoogleDrive;

namespace UtilNET
{
    /// <summary>Diálogos del anfitrión, sesión del Centro on-line, registro de archivos de obra y subida a Google Drive</summary>
    public partial class ManagedClass
    {
        #region Diálogos

        /// <summary>Diálogo modal del anfitrión Parent; devuelve true si se acepta</summary>
        private static bool Dialogo(Form f, IntPtr Parent)
        {
            // The host window handle is wrapped as the owner so the dialog stays modal over it.
            // Any result other than OK, including Cancel or closing the window, gives false.
            using (f) return f.ShowDialog(new PartidaClass.WindowWrapper(Parent)) == DialogResult.OK;
        }

        public void DlgModulos(IntPtr Parent, int nApp, int landCode, String Modulo, String Programa, String Limites, String serialNumber, String appVersion, String appVersionWelvidex, String logo)
            => Com(() => Dialogo(new DlgAcerca(Util.LS("Módulos"), Programa, Modulo, Limites, serialNumber, appVersion, appVersionWelvidex, logo), Parent));

        public void DlgAcercaCentro(IntPtr Parent, int nApp, int landCode, String Modulo, String Programa, String Limites, String serialNumber, String appVersion, String appVersionWelvidex, String logo)
            => Com(() => Dialogo(new DlgAcerca(Util.LS("Acerca de Centro on-line"), Programa, Modulo, Limites, serialNumber, appVersion, appVersionWelvidex, logo), Parent));

        /// <summary>Texto que el anfitrión deja en su búfer de lon bytes (ANSI, terminado en 0)</summary>
        private static string DeBuffer(IntPtr buffer, int lon)
        {
            // A null buffer or a length of zero or less gives an empty string without reading any
            // memory.
            if (buffer == IntPtr.Zero || lon <= 0) return "";
            byte[] b = new byte[lon];
            Marshal.Copy(buffer, b, 0, lon);
            // The text ends at the first zero byte; if there is no zero byte, the whole buffer is
            // used. Example: lon 8 holding "Hola", a 0 and three more bytes gives n = 4 and the
            // text "Hola".
            int n = Array.IndexOf(b, (byte)0);
            // Encoding.Default must match the code page the host used to write the bytes.
            return Encoding.Default.GetString(b, 0, n < 0 ? lon : n);
        }

        public bool GetOutlookNoVenc(IntPtr Parent, ref int Dias, IntPtr lstrAsunto, int lonAsunto, IntPtr lstrContenido, int lonContenido)
        {
            // Handles its own errors instead of going through Com, so a failure shows the error
            // and returns false.
            try
            {
                DlgAvisoOutlook f = new DlgAvisoOutlook(true, Dias, DeBuffer(lstrAsunto, lonAsunto), DeBuffer(lstrContenido, lonContenido));
                if (!Dialogo(f, Parent)) return false;
                // Dias and the two buffers are written only after the user accepts; on cancel the
                // caller's values stay as they were.
                Dias = f.Dias;
                // The edited text is written back using the size the host gave for each buffer.
                Util.CopiarABuffer(f.StrAsunto, lstrAsunto, lonAsunto);
                Util.CopiarABuffer(f.StrContenido, lstrContenido, lonContenido);
                return true;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
                return false;
            }
        }

        public bool GetOutlookVenc(IntPtr Parent, IntPtr lstrAsunto, int lonAsunto, IntPtr lstrContenido, int lonContenido) => Com(() =>
        {
            // The same dialog without the days value: false as the first argument and 0 days.
            DlgAvisoOutlook f = new DlgAvisoOutlook(false, 0, DeBuffer(lstrAsunto, lonAsunto), DeBuffer(lstrContenido, lonContenido));
            if (!Dialogo(f, Parent)) return false;
            Util.CopiarABuffer(f.StrAsunto, lstrAsunto, lonAsunto);
            Util.CopiarABuffer(f.StrContenido, lstrContenido, lonContenido);
            return true;
        }, false);

        /// <summary>Conexión de la base GEST (servidor SQL Server local o archivo); al aceptar se guarda en la configuración</summary>
        public int ConfigurarBase() => Com(() => Dialogo(new DlgConfigBase(), Util.Sesion.win_h));

        #endregion

        #region Sesión del Centro on-line

        /// <summary>
        /// Entrada en el Centro: usuario y contraseña de Usuarios_CONS y la base elegida, que se abre
        /// (OpenBaseCentro) y se escribe en Base; Version es la de su archivo
        /// </summary>
        public int InicioSesionCentro(IntPtr Parent, IntPtr Base, ref Int32 Version)
        {
            try
            {
                // The users base is opened before the dialog, which is then filled with the last
                // login, the last base and the list of files.
                if (!dbUtil.OpenBaseUsuarioWeb()) return 0;
                DlgSesionCentro f = new DlgSesionCentro(Util.CENTRO.Login, Util.CENTRO.Base, dbUtil.GetListaArchivos());
                if (!Dialogo(f, Parent)) return 0;
                // A null user means the login and password did not match. The warning appears only
                // when Util.Sesion.MostrarErrores is set, and 0 is returned either way.
                dbUsuariosProg.Usuario u = dbUsuariosProg.GetUsuarioPorLogin(f.StrLogin, f.StrPWD);
                if (u == null)
                {
                    if (Util.Sesion.MostrarErrores) MessageBox.Show(Util.LS("Usuario o contraseña no válidos"), Util.LS("Centro on-line"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return 0;
                }
                // The base is opened before anything is saved, so a failed open leaves the stored
                // login and base untouched. Version receives whatever OpenBaseCentro writes into
                // it.
                if (!OpenBaseCentro(f.StrBase, ref Version, IntPtr.Zero, IntPtr.Zero)) return 0;
                Util.CENTRO.Login = f.StrLogin;
                Util.CENTRO.Base = f.StrBase;
                Cfg.SetValue("CENTRO", "Login", f.StrLogin);
                Cfg.SetValue("CENTRO", "Base", f.StrBase);
                // The chosen base name goes into the host buffer Base, which is written as
                // Util.MAX_BUFFER bytes long.
                Util.CopiarABuffer(f.StrBase, Base, Util.MAX_BUFFER);
                return 1;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
                return 0;
            }
        }

        public bool ReloginBaseCentro(String Base)
        {
            // OpenBaseCentro needs a Version argument, but the value is thrown away here.
            int Version = 0;
            return OpenBaseCentro(Base, ref Version, IntPtr.Zero, IntPtr.Zero);
        }

        public int LoginSesionCentro() => Com(() => dbUtil.LoginConstructoWeb());

        public void CloseSesionCentro() => Com(() => { dbUtil.LogoutConstructoWeb(); });

        /// <summary>Libera los puestos vencidos y controla login y tamaño; la sesión vale si su usuario ocupa un puesto de su licencia</summary>
        public bool ValidarSesionCentro() => Com(() =>
        {
            // Expired seats are released before the seat count below, so the count reflects the
            // release.
            dbUtil.ValidaSesiones();
            dbUtil.ControlLoginAndSize();
            // Without an open users base, no lookup is made and the session is invalid. Otherwise
            // the session is valid only if the current login holds at least one seat of its
            // license.
            dbUsuariosProg.Usuario u = Util.Sesion.GetBaseUsuarioWeb() == null ? null : dbUsuariosProg.GetUsuarioPorLogin(Util.CENTRO.Login);
            return u != null && dbGarratixWeb.GetNumPuestoOcupadosUsuario(u.idLicenciaWeb, Util.CENTRO.Login) > 0;
        }, false);

        /// <summary>Guarda en FileOutput las tablas de la base del Centro abierta (Util.CENTRO.Base), en el XML de ClassXML.ConvetMDBtoXML</summary>
        public bool DescargaFileCentro(String FileOutput) => Com(() =>
        {
            // If there is no source for the open Centro base, the method gives false and writes no
            // file.
            dbSrc_C src = Util.Sesion.GetdbSrcObra(Util.CENTRO.Base, null);
            if (src == null) return false;
            DataSet ds = new DataSet(Util.CENTRO.Base);
            // Adds one DataTable per name in dbUtil.namesTBL_ARCHIVO, each named after its table
            // and filled with all its rows.
            foreach (string t in dbUtil.namesTBL_ARCHIVO) ds.Tables.Add(dbUtil.GetDataTable(src, "SELECT * FROM " + t, t));
            // IgnoreSchema writes the data without an inline schema.
            ds.WriteXml(FileOutput, XmlWriteMode.IgnoreSchema);
            return true;
        }, false);

        #endregion

        #region Registro de archivos de obra

        /// <summary>
        /// Name of the register table, which is created inside each work database itself.
        /// </summary>
        private const string TBL_ARCHIVOS = "ArchivosGest";

        /// <summary>
        /// Escribe en el registro de la base (tabla ArchivosGest de la propia base, una fila por NameBase; se crean
        /// al hacer falta) los campos dados con sus valores: campo1, valor1, campo2, valor2...
        /// </summary>
        private static int RegistroArchivo(string NameBase, params object[] campos) => Com(() =>
        {
            // Creates the table the first time a register call reaches a base that does not have
            // it; the table name is passed as the @n value.
            if (Convert.ToInt32(Escalar(NameBase, "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @n", TBL_ARCHIVOS)) == 0)
                Ejecutar(NameBase, "CREATE TABLE " + TBL_ARCHIVOS + " (NameBase NVARCHAR(128) NOT NULL PRIMARY KEY, TipoBase INT, FechaMod DATETIME, Size FLOAT, Vinculo NVARCHAR(255), " +
                    "Nombre NVARCHAR(255), CP NVARCHAR(50), Contacto NVARCHAR(255), TlfContacto NVARCHAR(50), Municipio NVARCHAR(255), Provincia NVARCHAR(255), JefeObra NVARCHAR(255), " +
                    "Tipo INT, Observaciones TEXT, Presupuesto FLOAT, Certificaciones FLOAT, CosteReal FLOAT, IsProtec BIT, IsFinal BIT, IsEjemplo BIT)");
            // Makes sure there is one row per NameBase, the primary key, so the UPDATE below has a
            // row to change.
            if (Convert.ToInt32(Escalar(NameBase, "SELECT COUNT(*) FROM " + TBL_ARCHIVOS + " WHERE NameBase = @n", NameBase)) == 0)
                Ejecutar(NameBase, "INSERT INTO " + TBL_ARCHIVOS + " (NameBase) VALUES (@n)", NameBase);
            using (SqlConnection c = new SqlConnection(Cadena(NameBase)))
            using (SqlCommand cmd = new SqlCommand("", c))
            {
                string sets = "";
                // campos must come in name, value pairs, and each parameter is numbered by the
                // position of its name. Example: ("Nombre", "Obra 1", "CP", "28001") gives "Nombre
                // = @v0, CP = @v2". An odd count reads past the end of campos.
                for (int n = 0; n < campos.Length; n += 2)
                {
                    sets += (n == 0 ? "" : ", ") + campos[n] + " = @v" + n;
                    // A null value is stored as an empty string, not as DBNull.
                    cmd.Parameters.AddWithValue("@v" + n, campos[n + 1] ?? "");
                }
                cmd.CommandText = "UPDATE " + TBL_ARCHIVOS + " SET " + sets + " WHERE NameBase = @n";
                cmd.Parameters.AddWithValue("@n", NameBase ?? "");
                c.Open();
                // Success means the UPDATE changed at least one row.
                return cmd.ExecuteNonQuery() > 0;
            }
        });

        /// <summary>
        /// Only reads: unlike the setters, it never creates the table or the row.
        /// </summary>
        public int GetTipoArchivoGest(String NameBase) => Com(() => Util.ToInt32(Escalar(NameBase, "SELECT TipoBase FROM " + TBL_ARCHIVOS + " WHERE NameBase = @n", NameBase)));
        public int SetTipoArchivoGest(String NameBase, int TipoBase) => RegistroArchivo(NameBase, "TipoBase", TipoBase);
        /// <summary>
        /// Stores the local time of the call.
        /// </summary>
        public int SetFechaModArchivoGest(String NameBase) => RegistroArchivo(NameBase, "FechaMod", DateTime.Now);

        /// <summary>Tamaño de la base en MB, medido como dbUtil.GetSizeBase (sp_spaceused)</summary>
        public int SetSizeArchivoGest(String NameBase) => Com(() =>
        {
            double size_arch = 0, size_db = 0;
            // Copies the connection settings of Util.dbSrc but points them at NameBase. The SQL
            // flag becomes version 2014 when set and 2000 otherwise.
            dbSrc_C src = new dbSrc_C { DatabaseName = NameBase, Servidor = Util.dbSrc.Servidor, SSPI = Util.dbSrc.SSPI, Usuario = Util.dbSrc.Usuario, Contraseña = Util.dbSrc.Contraseña, SQL = Util.dbSrc.SQL ? 2014 : 2000 };
            // The register is written only when the size could be read, and only size_arch is
            // stored.
            return dbUtil.GetSizeBase(NameBase, ref size_arch, ref size_db, src) && RegistroArchivo(NameBase, "Size", size_arch) == 1;
        });

        public int SetVinculoArchivoGest(String NameBase, String Vinculo) => RegistroArchivo(NameBase, "Vinculo", Vinculo);

        public int SetDatosArchivoGest(String NameBase, String Nombre, String CP, String Contacto, String TlfContacto, String Municipio, String Provincia, String JefeObra, int Tipo, String Observaciones,
            double Presupuesto, double Certificaciones, double CosteReal) => RegistroArchivo(NameBase, "Nombre", Nombre, "CP", CP, "Contacto", Contacto, "TlfContacto", TlfContacto, "Municipio", Municipio,
            "Provincia", Provincia, "JefeObra", JefeObra, "Tipo", Tipo, "Observaciones", Observaciones, "Presupuesto", Presupuesto, "Certificaciones", Certificaciones, "CosteReal", CosteReal);

        public int SetIsProtecArchivoGest(String NameBase, bool IsProtec) => RegistroArchivo(NameBase, "IsProtec", IsProtec);
        public int SetIsFinalArchivoGest(String NameBase, bool IsFinal) => RegistroArchivo(NameBase, "IsFinal", IsFinal);
        public int SetIsEjemploArchivoGest(String NameBase, bool IsEjemplo) => RegistroArchivo(NameBase, "IsEjemplo", IsEjemplo);

        #endregion

        #region Google Drive

        /// <summary>Sube el archivo a la unidad de Google Drive del usuario; con EsperarTerminar, con la ventana de espera mientras dura</summary>
        public int UploadFileGoogle(IntPtr hWndNewParent, String username, String password, String FileUpload, Boolean EsperarTerminar) => Com(() =>
        {
            // The waiting window exists only when EsperarTerminar is set. Otherwise espera stays
            // null and the upload runs with no window.
            DlgMsg espera = EsperarTerminar ? new DlgMsg(Util.LS("Subiendo a Google Drive...")) : null;
            try
            {
                espera?.Show();
                // Lets the waiting window paint before the upload blocks the thread.
                Application.DoEvents();
                // Success means Upload returned a non-empty result.
                return new DriveClient(username, password).Upload(FileUpload).Length > 0;
            }
            finally
            {
                // Runs even when the upload throws, so the waiting window never stays open. It
                // receives null when no window was shown.
                Util.CerrarVentana(espera);
            }
        });

        #endregion
    }
}
