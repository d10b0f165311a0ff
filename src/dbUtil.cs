/*
 * Static helpers that create, open and query the program's SQL Server databases, and that read
 * Access (Jet) and Excel files through OLE DB. Each Open* method fills a dbSrc_C from the centre
 * settings in Util.dbSrc_CENTRO and passes it to CreateDatabase. CreateDatabase creates the
 * database when it is missing, then adds any tables or columns that are absent, using the parallel
 * name, count and field arrays at the end of the class. The source is stored in Util.Sesion only
 * when that step and src.Verificar both succeed. Every connection string comes from
 * GetCadenaConexion, which may first write a client alias to the registry, and query text passes
 * through FiltraSQL to turn Access-style syntax into SQL Server syntax. The GEST helpers keep one
 * cnnGest per file in Util.Sesion.m_ListGest, and the licence and seat methods read and write the
 * web licence records.
 */
namespace UtilNET
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Librería de funciones para acceso a base de datos
    /// </summary>
    public class dbUtil
    {
        #region Base principal

        /// <summary>
        /// Servidor del Centro para la conexión: con su puerto tras el nombre, delante de la instancia,
        /// si se ha dado aparte con autenticación SQL y el nombre aún no lo lleva
        /// </summary>
        private static string ServidorCentro()
        {
            // Example: Servidor "srv\SQL2019" with Puerto 1500 and SQL authentication gives
            // "srv,1500\SQL2019", and a plain "srv" gives "srv,1500". The name is returned
            // unchanged with integrated security, with a port of zero or less, or with a name
            // containing "local" in any casing.
            string Server = Util.dbSrc_CENTRO.Servidor;
            if (Util.dbSrc_CENTRO.Puerto > 0 && !Util.dbSrc_CENTRO.SSPI && !Util.dbSrc_CENTRO.Servidor.ToLower().Contains("local"))
            {
                // This is a substring test on the whole name. A name that already holds the port
                // digits anywhere, such as "srv1500" with port 1500, is therefore left as it is.
                if (!Util.dbSrc_CENTRO.Servidor.Contains(Util.dbSrc_CENTRO.Puerto.ToString()))
                {
                    // Only the first backslash separates host from instance. With "a\b\c" the
                    // third part is dropped when the name is rebuilt.
                    string[] Server_P = Server.Split('\\');
                    Server = Server_P[0] + "," + Util.dbSrc_CENTRO.Puerto.ToString() + (Server_P.Length > 1 ? "\\" + Server_P[1] : "");
                }
            }
            return Server;
        }

        /// <summary>
        /// Abre en el servidor la base de datos de GARRATIX a partir de las variables de sesión
        /// </summary>
        public static void OpenBaseGarratix()
        {
            // Reloads the centre settings first, so that CENTRO and dbSrc_CENTRO hold current
            // values before they are copied into the new source.
            Util.LoadBaseDatosActual_CENTRO();
            dbSrc_C src = new dbSrc_C();
            // T_DB 0 makes CreateDatabase use the GARRATIX table set (EmpresasWeb, LicenciasWeb,
            // PuestosWeb, ServidoresWeb, CarpetasWeb, ConfigWeb).
            src.T_DB = 0;
            src.Obra = "0";
            // This is the same database name that OpenBaseUsuarioWeb uses. The GARRATIX table set
            // and the web-user table set are therefore created side by side in the centre
            // database.
            src.DatabaseName = Util.CENTRO.DatabaseName;
            src.Servidor = ServidorCentro();
            src.Usuario = Util.dbSrc_CENTRO.Usuario;
            src.Contraseña = Util.dbSrc_CENTRO.Contraseña;
            src.SSPI = Util.dbSrc_CENTRO.SSPI;
            // GetCadenaConexion reads SQL only when it builds an OLE DB string, where any value
            // other than 2000 selects SQLNCLI. Every connection string built in this class asks
            // for SqlClient instead.
            src.SQL = 2014;
            // The connection string must be assigned before CreateDatabase and Verificar run,
            // because both work from the fields of src.
            src.AsignarCadenaConexion();
            // The order of the two tests matters: Verificar runs only after the database and its
            // tables exist. The session takes the source only when both succeed; otherwise its
            // previous value stays.
            if (CreateDatabase(src) && src.Verificar())
            {
                Util.Sesion.SetBaseGarratix(src);
            }

            // This runs whether or not the GARRATIX base opened, so the statistics database is
            // also created or brought up to date on every call.
            OpenBaseEstadisticasWeb();
        }

        #endregion

        #region Abrir Bases de datos disponibles

        /// <summary>
        /// Si no existe la crea e inicializa las tablas necesarias. Tipo dbSrc=1
        /// </summary>
        /// <returns></returns>
        public static bool OpenBaseUsuarioWeb()
        {
            Util.LoadBaseDatosActual_CENTRO();
            try
            {
                dbSrc_C src = new dbSrc_C();
                src.DatabaseName = Util.CENTRO.DatabaseName; // Base de datos
                // In CreateDatabase this type selects the USUARIOWEB table set (General_CONS,
                // Opciones_CONS, Usuarios_CONS, Archivos_CONS, FormMed_CONS, GrupoUsuarios).
                src.T_DB = 1; //DBSRC_USUARIOWEB
                src.Obra = "0";
                src.Servidor = ServidorCentro();
                src.Usuario = Util.dbSrc_CENTRO.Usuario;
                src.Contraseña = Util.dbSrc_CENTRO.Contraseña;
                src.SSPI = Util.dbSrc_CENTRO.SSPI;
                // An empty Carpeta makes CreateDatabase issue a bare CREATE DATABASE, so the
                // server places the data and log files in its default folders.
                src.Carpeta = "";
                // Zero limits mean that no MAXSIZE clause is written, even when a folder is given.
                src.SIZE_DB = 0; // MBytes Límite tamaño base datos
                src.SIZE_ALL = 0; // MBytes Límite tamaño almacenado por el usuario
                src.NumArchivos = 0;
                src.DEMO = false;
                src.AsignarCadenaConexion();
                // On success the web-user source is stored first. GetBaseGarratix(false) is then
                // called on the session, so the GARRATIX source is fetched right after this one is
                // set.
                if (CreateDatabase(src) && src.Verificar())
                {
                    Util.Sesion.SetBaseUsuarioWeb(src);
                    Util.Sesion.GetBaseGarratix(false);
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one raised inside CreateDatabase or Verificar, is
                // passed to Util.MessageError with false, and the method returns false.
                Util.MessageError(ex, false);
            }
            return false;
        }

        /// <summary>
        /// Si no existe la crea e inicializa las tablas necesarias. Tipo dbSrc=3
        /// </summary>
        /// <returns></returns>
        public static bool OpenBaseActivacionesWeb()
        {
            Util.LoadBaseDatosActual_CENTRO();
            try
            {
                dbSrc_C src = new dbSrc_C();
                // This is a fixed name that does not depend on the centre's DatabaseName, so every
                // caller that reaches the same server opens the same database.
                src.DatabaseName = "GarratixIntercambio"; // Base de datos
                // In CreateDatabase this type selects the one-table Intercambio set. Its columns
                // (Email, Usuario, Clave, Producto, Puestos, Pendiente, Resultado) match the
                // fields that AddUsuarioCentro reads and writes.
                src.T_DB = 3; //DBSRC_ACTIVACIONESWEB
                src.Obra = "0";
                src.Servidor = ServidorCentro();
                src.Usuario = Util.dbSrc_CENTRO.Usuario;
                src.Contraseña = Util.dbSrc_CENTRO.Contraseña;
                src.SSPI = Util.dbSrc_CENTRO.SSPI;
                src.Carpeta = "";
                src.SIZE_DB = 0; // MBytes Límite tamaño base datos
                src.SIZE_ALL = 0; // MBytes Límite tamaño almacenado por el usuario
                src.NumArchivos = 0;
                src.DEMO = false;
                src.AsignarCadenaConexion();
                if (CreateDatabase(src) && src.Verificar())
                {
                    Util.Sesion.SetBaseActivacionesWeb(src);
                    Util.Sesion.GetBaseGarratix(false);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return false;
        }

        /// <summary>
        /// Si no existe la crea e inicializa las tablas necesarias. Tipo dbSrc=4
        /// </summary>
        /// <returns></returns>
        public static bool OpenBaseEstadisticasWeb()
        {
            Util.LoadBaseDatosActual_CENTRO();
            try
            {
                dbSrc_C src = new dbSrc_C();
                // The database has a fixed name with an accented character, and its only table has
                // the same name. CreateDatabase and AddCampo bracket every name, so the accent and
                // spaces pass through the generated SQL.
                src.DatabaseName = "Estadísticas"; // Base de datos
                // In CreateDatabase this type selects the seven-column Estadísticas table set.
                src.T_DB = 4; //DBSRC_ESTADISTICAS
                src.Obra = "0";
                src.Servidor = ServidorCentro();
                src.Usuario = Util.dbSrc_CENTRO.Usuario;
                src.Contraseña = Util.dbSrc_CENTRO.Contraseña;
                src.SSPI = Util.dbSrc_CENTRO.SSPI;
                src.Carpeta = "";
                src.SIZE_DB = 0; // MBytes Límite tamaño base datos
                src.SIZE_ALL = 0; // MBytes Límite tamaño almacenado por el usuario
                src.NumArchivos = 0;
                src.DEMO = false;
                src.AsignarCadenaConexion();
                if (CreateDatabase(src) && src.Verificar())
                {
                    // Unlike the web-user and activation methods, this one does not call
                    // GetBaseGarratix after storing its source.
                    Util.Sesion.SetBaseEstadisticasWeb(src);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return false;
        }

        #endregion

        #region Abrir Archivos disponibles

        /// <summary>
        /// Abre un archivo en la base de datos de servidor
        /// </summary>
        /// <param name="nobra"></param>
        /// <param name="Nombre"></param>
        /// <param name="SetActiva"></param>
        /// <param name="msg"></param>
        /// <param name="Borrar"></param>
        public static void OpenArchivo(string nobra, string Nombre, bool SetActiva = true, bool msg = true, bool Borrar = false)
        {
            // GetdbSrc also saves the Archivo record (Alm defaults to true), so opening a name
            // that is not yet registered registers it first.
            dbSrc_C src = GetdbSrc(Nombre, nobra);
            if (Borrar)
            {
                // With Borrar the server database is dropped first. OpenDatabase below then
                // recreates it empty, with every table of the ARCHIVO set.
                DeleteDatabase(src);
            }
            // OpenDatabase creates the database and any missing tables or columns before Verificar
            // runs. The obra is registered in the session, and its options loaded, only when that
            // succeeds.
            if (OpenDatabase(src))
            {
                // The obra is registered before OpcArch is built with a null source. GetDataTable
                // works the same way: with no source it falls back to Util.Sesion.cnn(Obra).
                Util.Sesion.SetObra(nobra, src);
                CrearCamposDefecto(src.Obra, src);

                try
                {
                    // Reads the file's options. Any failure from here to the end of the block is
                    // ignored and leaves OPC and OPC_USU_WEB unset on the source.
                    dbGeneral.OpcArch ope = new dbGeneral.OpcArch(src.Obra, null);
                    if (ope.NewIde == 0) //Forzar que almaceno la línea que falta
                    {
                        ope.Guardar();
                    }

                    // When the options name a price base that differs from nobra, that base is
                    // opened too, without activation. Its obra number is its position in
                    // GetListaArchivos plus one: if the base is the row at index 2 when ordered by
                    // idArchivo, ObraProy becomes "3". A base not in the list is skipped.
                    if (ope.BasePrecios.Length > 0 && ope.BasePrecios != nobra)
                    {
                        int idx = Util.GetIndexDataTable(dbUtil.GetListaArchivos(), "Nombre", ope.BasePrecios);
                        if (idx >= 0)
                        {
                            ope.ObraProy = (idx + 1).ToString();
                            // This call is recursive: the base's own OpenArchivo can open its own
                            // base in turn, each time with SetActiva false.
                            dbUtil.OpenArchivo(ope.ObraProy, ope.BasePrecios, false);
                        }
                    }

                    src.OPC = ope;
                    // The web-user options are loaded for the user id found from the session login
                    // in Util.CENTRO.Login.
                    src.OPC_USU_WEB = new dbGeneralUsuarioWeb.OpcUsuarioWeb(dbUsuariosProg.GetUsuarioIDPorLogin(Util.CENTRO.Login));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Recupera el tamaño ocupado por la base de datos de un archivo y su límite
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="size_arch"></param>
        /// <param name="size_db"></param>
        /// <param name="srcObra"></param>
        /// <returns></returns>
        public static bool GetSizeBase(string FileName, ref double size_arch, ref double size_db, dbSrc_C srcObra = null)
        {
            // Both outputs start at zero, so a caller sees 0 for each whenever the method returns
            // false.
            bool bReturn = false;
            size_arch = 0;
            size_db = 0;
            try
            {
                // A source passed in is used as it is. Otherwise one is built from the file name,
                // which also saves the Archivo record.
                dbSrc_C src = srcObra != null ? srcObra : GetdbSrc(FileName);
                if (src == null)
                {
                    return false;
                }
                // size_db is the configured limit taken from the source. It is set even when the
                // size query below fails.
                size_db = src.SIZE_DB;
                // The connection points at the file's own database, because sp_spaceused reports
                // on the current database of the connection.
                string cnn = GetCadenaConexion(false, src.DatabaseName, src.Servidor, src.SSPI, src.Usuario, src.Contraseña, src.SQL);
                try
                {
                    DataTable dtSize = new DataTable();
                    // With @updateusage set, sp_spaceused refreshes its space counters before
                    // reporting. The first result set carries database_size as text, such as
                    // "12.50 MB".
                    SqlDataAdapter adapterSize = new SqlDataAdapter("EXEC sp_spaceused @updateusage = N'TRUE'", cnn);
                    adapterSize.Fill(dtSize);
                    if (dtSize.Rows.Count > 0)
                    {
                        string strSize = GetValdb(dtSize.Rows[0], "database_size", "");
                        // Removing " MB" leaves "12.50", which Util.GetNumBase turns into the
                        // number. The method returns true only when a row came back.
                        size_arch = Util.GetNumBase(strSize.Replace(" MB", ""));
                        bReturn = true;
                    }
                }
                catch
                {
                }
            }
            catch
            {
            }
            return bReturn;
        }

        /// <summary>
        /// Crea una carpeta en el servidor de base de datos
        /// </summary>
        /// <param name="Carpeta"></param>
        /// <param name="src"></param>
        /// <returns></returns>
        public static bool CreateCarpetaServer(string Carpeta, dbSrc_C src)
        {
            bool bReturn = false;
            try
            {
                // An empty or null folder returns false without connecting. CreateDatabase then
                // leaves out the file-placement clause.
                if (string.IsNullOrEmpty(Carpeta))
                {
                    return false;
                }
                // The command runs on master with the source's server and credentials, so the
                // folder is created on the database server's file system, not on this machine.
                SqlConnection cnn = new SqlConnection(GetCadenaConexion(false, "master", src.Servidor, src.SSPI, src.Usuario, src.Contraseña, src.SQL));
                // xp_create_subdir creates every missing level of the path. The parameter is
                // declared as VARCHAR of size 100.
                SqlCommand cmd = new SqlCommand("EXEC master.dbo.xp_create_subdir @Path", cnn);
                cmd.Parameters.Add("@Path", SqlDbType.VarChar, 100).Value = Carpeta;
                try
                {
                    cnn.Open();
                    cmd.ExecuteNonQuery();
                    bReturn = true;
                }
                catch (Exception ex)
                {
                    // A failure is passed to Util.MessageError with true and the method returns
                    // false. The connection is closed in finally either way.
                    Util.MessageError(ex, true);
                }
                finally
                {
                    if (cnn.State == ConnectionState.Open)
                    {
                        cnn.Close();
                    }
                }
            }
            catch
            {
            }
            return bReturn;
        }

        /// <summary>
        /// Copia un fichero en el servidor de base de datos
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="destFileName"></param>
        /// <param name="src"></param>
        /// <returns></returns>
        public static bool CopyFileServer(string sourceFileName, string destFileName, dbSrc_C src)
        {
            bool bReturn = false;
            try
            {
                SqlConnection cnn = new SqlConnection(GetCadenaConexion(false, "master", src.Servidor, src.SSPI, src.Usuario, src.Contraseña, src.SQL));
                // The copy is a shell command run by the database server through xp_cmdshell, so
                // both paths are read on that server. Each path is wrapped in double quotes, as in
                // copy "D:\a.bak" "E:\b.bak". True means the batch ran without a SQL error; the
                // exit status of the copy itself is not read.
                SqlCommand cmd = new SqlCommand("DECLARE @Cmd varchar(8000) SET @Cmd = 'copy \"' + @Origen + '\" \"' + @Destino + '\"' EXEC xp_cmdshell @Cmd", cnn);
                // A null path becomes an empty string, so each parameter always has a value.
                cmd.Parameters.AddWithValue("@Origen", sourceFileName ?? "");
                cmd.Parameters.AddWithValue("@Destino", destFileName ?? "");
                try
                {
                    cnn.Open();
                    cmd.ExecuteNonQuery();
                    bReturn = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                finally
                {
                    if (cnn.State == ConnectionState.Open)
                    {
                        cnn.Close();
                    }
                }
            }
            catch
            {
            }
            return bReturn;
        }

        /// <summary>
        /// Recupera el tamaño total ocupado por las bases de datos
        /// </summary>
        /// <param name="size_Totalarch"></param>
        /// <param name="size_Totaldb"></param>
        /// <returns></returns>
        public static bool GetTotalSizeBase(ref double size_Totalarch, ref double size_Totaldb)
        {
            size_Totalarch = 0;
            size_Totaldb = 0;
            return false;
        }

        /// <summary>
        /// Recupera en un servidor la información del archivo
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="nobra"></param>
        /// <param name="Alm"></param>
        /// <returns></returns>
        public static dbSrc_C GetdbSrc(string FileName, string nobra = "", bool Alm = true)
        {
            dbSrc_C dbSrc = null;
            try
            {
                // Looks up the file's id by name. The Archivo record is built from that id and
                // name and, when Alm is true, saved before the source is built.
                int idArchivo = dbArchivos.GetArchivoPorNombre(FileName);
                dbArchivos.Archivo arch = new dbArchivos.Archivo(idArchivo, FileName);
                if (Alm)
                {
                    arch.Guardar();
                }
                dbSrc = new dbSrc_C();
                dbSrc.idArchivo = idArchivo;
                dbSrc.Obra = nobra.ToString();
                // Type 2 is not one of CreateDatabase's named cases, so file databases fall to the
                // default ARCHIVO table set (General, Precios, Partidas, HojaFinal, Articulos).
                dbSrc.T_DB = 2;
                // The server database name comes from the Archivo record's NameDB, not from
                // FileName.
                dbSrc.DatabaseName = arch.NameDB; // Base de datos
                // Server and credentials always come from the centre settings. Carpeta and the
                // size limits are left as dbSrc_C sets them when it is created.
                dbSrc.Servidor = ServidorCentro();
                dbSrc.Usuario = Util.dbSrc_CENTRO.Usuario;
                dbSrc.Contraseña = Util.dbSrc_CENTRO.Contraseña;
                dbSrc.SSPI = Util.dbSrc_CENTRO.SSPI;
            }
            catch
            {
            }
            // Returns null when the lookup or the save throws before the source exists. If a later
            // assignment throws, the partly filled source is returned.
            return dbSrc;
        }

        #endregion

        #region Manejo Bases de datos

        /// <summary>
        /// Abre una base de datos, o crear una nueva después de haber creado todas las tabla necesarias.
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static bool OpenDatabase(dbSrc_C src)
        {
            // The steps run in the same order as in the Open* methods: connection string, then
            // schema creation or update, then Verificar. Unlike those methods, this one stores
            // nothing in the session.
            src.AsignarCadenaConexion();
            if (CreateDatabase(src) && src.Verificar())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Borrar una base de datos de ficheros PRC
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static bool DeleteDatabase(dbSrc_C src)
        {
            src.AsignarCadenaConexion();
            try
            {
                // Only a database recorded as the NameDB of an Archivo is dropped; for any other
                // name the method returns false.
                dbArchivos.Archivo dbArch = dbArchivos.GetArchivoPorNameDB(src.DatabaseName, false);
                if (dbArch == null || dbArch.idArchivo == 0)
                {
                    return false;
                }

                // A registered name that does not exist on the server counts as already deleted,
                // and the method returns true.
                if (ExisteDatabase(src.DatabaseName, src.Servidor, src.SSPI, src.Usuario, src.Contraseña, src.SQL))
                {
                    // Both statements run on master, because SQL Server does not drop a database
                    // while the connection is using it.
                    string cnn = GetCadenaConexion(false, "master", src.Servidor, src.SSPI, src.Usuario, src.Contraseña, src.SQL);
                    // SINGLE_USER WITH ROLLBACK IMMEDIATE rolls back and disconnects every other
                    // session, so open connections do not block the DROP. The result of this step
                    // is not read; the method returns the DROP's result.
                    string sqlText = @"ALTER DATABASE [" + src.DatabaseName + "] SET  SINGLE_USER WITH ROLLBACK IMMEDIATE";
                    ExecuteNonQuery(cnn, sqlText);
                    sqlText = @"DROP DATABASE [" + src.DatabaseName + "]";
                    return ExecuteNonQuery(cnn, sqlText);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Crea una base de datos si no exstesen las tablas predeterminadas las crea
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static bool CreateDatabase(dbSrc_C src)
        {
            int[] NumFIELD;
            string[] InfFIELD;
            string[] namesTBL;

            // T_DB chooses three parallel definitions: table names, a field count per table, and a
            // flat list of "name|type|length" entries in which each table's fields follow the
            // previous table's. 0 is GARRATIX, 1 USUARIOWEB, 3 ACTIVACIONESWEB and 4 ESTADISTICAS.
            // Any other value, such as 2 from GetdbSrc, means ARCHIVO.
            switch (src.T_DB)
            {
                case 0:
                    NumFIELD = NumFIELD_GARRATIX;
                    InfFIELD = InfFIELD_GARRATIX;
                    namesTBL = namesTBL_GARRATIX;
                    break;

                case 1:
                    NumFIELD = NumFIELD_USUARIOWEB;
                    InfFIELD = InfFIELD_USUARIOWEB;
                    namesTBL = namesTBL_USUARIOWEB;
                    break;

                case 3:
                    NumFIELD = NumFIELD_ACTIVACIONESWEB;
                    InfFIELD = InfFIELD_ACTIVACIONESWEB;
                    namesTBL = namesTBL_ACTIVACIONESWEB;
                    break;

                case 4:
                    NumFIELD = NumFIELD_ESTADISTICAS;
                    InfFIELD = InfFIELD_ESTADISTICAS;
                    namesTBL = namesTBL_ESTADISTICAS;
                    break;

                default:
                    NumFIELD = NumFIELD_ARCHIVO;
                    InfFIELD = InfFIELD_ARCHIVO;
                    namesTBL = namesTBL_ARCHIVO;
                    break;
            }

            // An empty database name returns false before any server call.
            if (src.DatabaseName.Length == 0)
            {
                return false;
            }
            // The database is created only when its name is missing from the server's user
            // databases, matched without regard to case. An existing database goes straight to the
            // table check below.
            if (!ExisteDatabase(src.DatabaseName, src.Servidor, src.SSPI, src.Usuario, src.Contraseña, src.SQL)) //Crear nuevo obra.
            {
                bool b = false;
                if (src.DatabaseName.Length == 0 || src.Servidor.Length == 0)
                {
                    return false;
                }
                SqlConnection cnn = new SqlConnection(GetCadenaConexion(false, "master", src.Servidor, src.SSPI, src.Usuario, src.Contraseña, src.SQL));
                string sqlText = "CREATE DATABASE [" + src.DatabaseName + "]";
                // Files are placed in Carpeta only when the folder is non-empty and
                // xp_create_subdir succeeds. Otherwise the bare CREATE DATABASE leaves placement
                // to the server.
                if (src.Carpeta.Length > 0 && CreateCarpetaServer(src.Carpeta, src))
                {
                    // Example with DatabaseName Obra1, Carpeta D:\Datos and SIZE_DB 500: ON
                    // PRIMARY (NAME = 'Obra1', FILENAME = 'D:\Datos\Obra1.mdf', SIZE = 5MB,
                    // MAXSIZE = 500MB, FILEGROWTH = 10%) LOG ON (NAME = 'Obra1_Log', FILENAME =
                    // 'D:\Datos\Obra1_Log.ldf', SIZE = 1MB, MAXSIZE = 500MB, FILEGROWTH = 10%).
                    // With SIZE_DB 0, both MAXSIZE parts are left out.
                    sqlText += " ON PRIMARY ";
                    sqlText += "(NAME = '" + src.DatabaseName + "', ";
                    sqlText += "FILENAME = '" + src.Carpeta + "\\" + src.DatabaseName + ".mdf', ";
                    sqlText += "SIZE = 5MB, ";
                    if (src.SIZE_DB > 0)
                    {
                        sqlText += "MAXSIZE = " + src.SIZE_DB.ToString() + "MB, ";
                    }
                    sqlText += "FILEGROWTH = 10%) ";
                    sqlText += "LOG ON (NAME = '" + src.DatabaseName + "_Log', ";
                    sqlText += "FILENAME = '" + src.Carpeta + "\\" + src.DatabaseName + "_Log.ldf', ";
                    sqlText += "SIZE = 1MB, ";
                    if (src.SIZE_DB > 0)
                    {
                        sqlText += "MAXSIZE = " + src.SIZE_DB.ToString() + "MB, ";
                    }
                    sqlText += "FILEGROWTH = 10%)";
                }
                SqlCommand cmd = new SqlCommand(sqlText, cnn);
                try
                {
                    cnn.Open();
                    cmd.ExecuteNonQuery();
                    b = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                finally
                {
                    if (cnn.State == ConnectionState.Open)
                    {
                        cnn.Close();
                    }
                }
                // A failed CREATE stops here with false; the error has already gone to
                // Util.MessageError.
                if (!b)
                {
                    return false;
                }
            }

            //Esta en el servidor, compruebo tablas.
            List<string> namesTBLExist = new List<string>();
            // NombresTablasSQL prefixes the names of tables outside the dbo schema, as in
            // "ventas.Facturas". Only dbo tables can therefore match the plain names in namesTBL.
            // A null result counts as no tables.
            string[] namesTBLs = NombresTablasSQL(src.Servidor, src.DatabaseName, src.SSPI, src.Usuario, src.Contraseña, src.SQL);
            if (namesTBLs != null)
            {
                foreach (string name in namesTBLs)
                {
                    namesTBLExist.Add(name);
                }
            }
            // n indexes the flat InfFIELD array and must point at the next table's first field
            // each time a table is finished. For GARRATIX, EmpresasWeb uses entries 0–9,
            // LicenciasWeb 10–28 and PuestosWeb 29–38, and the counts 10+19+10+8+4+3 add up to its
            // 54 entries. A count that does not match its entries shifts every later table.
            int n = 0;
            for (int t = 0; t < namesTBL.Length; t++) //Comprueba todas las tabla.
            {
                bool IsAlter = false;
                string sqlTxt = "";
                List<string> NamesCampoExist = new List<string>();
                // A table that is absent gets a CREATE TABLE. A table that exists gets an ALTER
                // TABLE ADD that lists only the columns it lacks.
                if (namesTBLExist.IndexOf(namesTBL[t]) == -1)
                {
                    sqlTxt = "CREATE TABLE [" + namesTBL[t] + "] (";
                }
                else
                {
                    IsAlter = true;
                    sqlTxt = "ALTER TABLE [" + namesTBL[t] + "] ADD ";
                    // Existing column names come from COLUMN_NAME in the schema rows. A null
                    // result leaves the list empty, so every defined field is listed for that
                    // table.
                    DataTable dt = GetNamesCamposTbl(namesTBL[t], true, src.DatabaseName, src.Servidor, src.SSPI, src.Usuario, src.Contraseña, src.SQL);
                    if (dt != null)
                    {
                        for (int r = 0; r < dt.Rows.Count; r++)
                        {
                            string val = GetValdb(dt.Rows[r], "COLUMN_NAME", "");
                            if (val.Length != 0)
                            {
                                NamesCampoExist.Add(val);
                            }
                        }
                    }
                }
                // When the existing column count equals the defined count, the table is taken as
                // complete without comparing names, and n skips that table's entries. A new table
                // has 0 existing columns, so it always goes on to the field loop.
                if (NumFIELD[t] == NamesCampoExist.Count) //Comprueba si la tabla tiene todos los campos.
                {
                    n = n + NumFIELD[t];
                    continue;
                }
                string sq = "";
                for (int r = 0; r < NumFIELD[t]; r++) //Recorre los campos de cada tablas.
                {
                    // Each entry splits into name, type and length. For example,
                    // "Nombre|VARCHAR|255" gives campo Nombre, tipo VARCHAR and longit 255.
                    string[] Tmp = InfFIELD[n].Split('|');
                    string campo = Tmp[0];
                    string tipo = Tmp[1];
                    int longit = Util.ToInt32(Tmp[2]);
                    // Only fields missing by exact name are added. n advances for every field,
                    // present or not, so the index stays aligned.
                    if (NamesCampoExist.IndexOf(campo) == -1)
                    {
                        if (sq.Length > 0)
                        {
                            sq += ", ";
                        }
                        // r is the field's position within its table. AddCampo turns position 0
                        // into the IDENTITY primary key.
                        sq += AddCampo(campo, r, tipo, longit);
                    }
                    n++;
                }
                // When every defined field already exists, no statement runs, even though the
                // counts differed, as with a table that has extra columns.
                if (sq.Length > 0)
                {
                    if (!IsAlter)
                    {
                        // CREATE TABLE needs the closing parenthesis. ALTER TABLE ADD takes the
                        // bare comma-separated list, as in ALTER TABLE [Precios] ADD [CE] FLOAT,
                        // [ECO2] FLOAT.
                        sqlTxt = sqlTxt + " " + sq + ")";
                    }
                    else
                    {
                        sqlTxt = sqlTxt + " " + sq;
                    }
                    // The statement runs in the target database. The method returns true whatever
                    // its result; ExecuteNonQuery passes any failure to Util.MessageError.
                    ExecuteNonQuery(GetCadenaConexion(false, src.DatabaseName, src.Servidor, src.SSPI, src.Usuario, src.Contraseña, src.SQL), sqlTxt);
                }
            }
            return true;
        }

        /// <summary>
        /// Crea en una base de datos los campos necesarias con los valoes predeterminados
        /// </summary>
        /// <param name="Obra"></param>
        /// <param name="srcObra"></param>
        /// <returns></returns>
        public static bool CrearCamposDefecto(string Obra, dbSrc_C srcObra = null)
        {
            return true;
        }

        /// <summary>
        /// Comprueba si es necesario definir límites al tamaño de las base de datos
        /// </summary>
        /// <param name="Obra"></param>
        /// <param name="srcObra"></param>
        /// <returns></returns>
        public static bool ComprobarLimites(string Obra, dbSrc_C srcObra = null, bool mesg = false)
        {
            return true;
        }

        #endregion

        #region Cadena conexiones

        /// <summary>
        /// Genera cadena de conexión con el servidor
        /// </summary>
        /// <param name="IsOleDBConnection"></param>
        /// <param name="strDatabaseName"></param>
        /// <param name="strServerName"></param>
        /// <param name="SSPI"></param>
        /// <param name="strUserName"></param>
        /// <param name="strPassword"></param>
        /// <param name="SQL"></param>
        /// <returns></returns>
        public static string GetCadenaConexion(bool IsOleDBConnection, string strDatabaseName, string strServerName, bool SSPI, string strUserName, string strPassword, int SQL)
        {
            string strCnn = "";
            // Every connection string built here first lets CreateAliasServerGARRATIX add a
            // registry alias for the server name, so building a string can write to the registry.
            CreateAliasServerGARRATIX(strServerName);
            // For OLE DB strings the provider depends on SQL: 2000 gives sqloledb and any other
            // value SQLNCLI. The SqlClient branch below ignores SQL.
            if (IsOleDBConnection)
            {
                switch (SQL)
                {
                    case 2000:
                        if (SSPI)
                        {
                            strCnn = "Provider=sqloledb;Persist Security Info=False;Integrated Security=SSPI;Initial Catalog=" + strDatabaseName + ";Data Source=" + strServerName;
                        }
                        else
                        {
                            strCnn = "Provider=sqloledb;Data Source=" + strServerName + ";Initial Catalog=" + strDatabaseName + ";User id=" + strUserName + ";Password=" + strPassword;
                        }
                        break;
                    default:
                        if (SSPI)
                        {
                            strCnn = "Provider=SQLNCLI;Persist Security Info=False;Integrated Security=SSPI;Initial Catalog=" + strDatabaseName + ";Data Source=" + strServerName;
                        }
                        else
                        {
                            strCnn = "Provider=SQLNCLI;Data Source=" + strServerName + ";Initial Catalog=" + strDatabaseName + ";User id=" + strUserName + ";Password=" + strPassword;
                        }
                        break;
                }
            }
            else
            {
                // With SSPI the Windows identity is used and the user and password are left out.
                // Otherwise both are placed in the string as given, after Data Source and Initial
                // Catalog.
                if (SSPI)
                {
                    strCnn = "Persist Security Info=False;Integrated Security=SSPI;Initial Catalog=" + strDatabaseName + ";Data Source=" + strServerName;
                }
                else
                {
                    strCnn = "Data Source=" + strServerName + ";Initial Catalog=" + strDatabaseName + ";User id=" + strUserName + ";Password=" + strPassword;
                }
            }
            return strCnn;
        }

        /// <summary>
        /// Genera una tabla a partir de una consulta
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="NameTbl"></param>
        /// <param name="srcObra"></param>
        /// <param name="dtOut"></param>
        /// <returns></returns>
        public static DataTable GetDataTable(string Obra, string sql, string NameTbl, dbSrc_C srcObra = null, DataTable dtOut = null)
        {
            // The source's connection is tried first, then the session connection for Obra. With
            // neither, the method returns null without running the query.
            SqlConnection cnn = null;
            if (srcObra != null)
            {
                cnn = srcObra.cnn;
            }
            if (cnn == null)
            {
                cnn = Util.Sesion.cnn(Obra);
            }
            if (cnn == null)
            {
                return null;
            }

            // Passing dtOut fills an existing table, so the new rows are added to whatever it
            // already holds.
            DataTable dts = null;
            if (dtOut != null)
            {
                dts = dtOut;
            }
            else
            {
                dts = new DataTable(NameTbl);
            }

            // The text passes through FiltraSQL before it runs, so Access-style quotes, wildcards
            // and First( are converted.
            string strSQL = FiltraSQL(sql);
            try
            {
                // SqlDataAdapter.Fill opens a closed connection and closes it again afterwards; a
                // connection that is already open is left open. The command timeout is 3600
                // seconds.
                using (SqlDataAdapter m_Adapter = new SqlDataAdapter(new SqlCommand()
                {
                    CommandText = strSQL,
                    Connection = cnn,
                    CommandType = CommandType.Text,
                    CommandTimeout = 3600
                }))
                {   // Aumenta el timeout a 1 hora
                    m_Adapter.Fill(dts);
                }
            }
            catch (Exception ex)
            {
                // Errors are thrown on to the caller rather than reported here. GetRecordCount
                // catches them and turns them into -1.
                throw ex;
            }
            return dts;
        }

        /// <summary>
        /// Works like the overload above, but takes the connection only from src, with no session
        /// fallback and no dtOut. A null src or a null connection gives null.
        /// </summary>
        public static DataTable GetDataTable(dbSrc_C src, string sql, string NameTbl)
        {
            if (src == null)
            {
                return null;
            }
            SqlConnection cnn = src.cnn;

            if (cnn == null)
            {
                return null;
            }

            DataTable dts = new DataTable(NameTbl);

            string strSQL = FiltraSQL(sql);
            try
            {
                using (SqlDataAdapter m_Adapter = new SqlDataAdapter(new SqlCommand()
                {
                    CommandText = strSQL,
                    Connection = cnn,
                    CommandType = CommandType.Text,
                    CommandTimeout = 3600
                }))
                {   // Aumenta el timeout a 1 hora
                    m_Adapter.Fill(dts);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dts;
        }

        /// <summary>
        /// Comprueba si es una instancia GARRATIX
        /// </summary>
        /// <param name="strServerName"></param>
        /// <returns></returns>
        public static bool IsInstaciaGARRATIX(string strServerName)
        {
            // True only for exactly one backslash with an instance named GARRATIX in that exact
            // case. "srv\GARRATIX" gives true; "srv\garratix" and "srv\GARRATIX\x" give false.
            string[] Server = strServerName.Split('\\');
            if (Server.Length == 2 && Server[1].CompareTo("GARRATIX") == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Crear un alias para el servidor y una instancia especifica.
        /// </summary>
        /// <param name="strServerName"></param>
        public static void CreateAliasServerGARRATIX(string strServerName)
        {
            try
            {
                // Acts only for names that do not contain "local" and that contain "GARRATIX"
                // after the first character. It also requires that no alias with that exact name
                // exists, so existing entries are never replaced.
                if (strServerName.IndexOf("local") < 0 && strServerName.IndexOf("GARRATIX") > 0)
                {
                    // Opens the SQL Server client alias list under HKEY_LOCAL_MACHINE for writing.
                    // If the key is missing, nothing happens, and any exception, such as denied
                    // access, is ignored.
                    Microsoft.Win32.RegistryKey bdgKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\MSSQLServer\\Client\\ConnectTo", true);
                    if (bdgKey != null)
                    {
                        if ((string)bdgKey.GetValue(strServerName) == null)
                        {
                            string[] Server = strServerName.Split('\\');
                            if (Server.Length != 0)
                            {
                                // A host part with more than three dots, such as the four parts of
                                // an IPv4 address, gets a TCP/IP alias (DBMSSOCN) on port 1433.
                                // Any other host, such as "srv" or "srv.dom.local", gets a
                                // named-pipe alias (DBNMPNTW) to the GARRATIX instance pipe on
                                // that host.
                                if (Server[0].Split('.').Length > 3)
                                {
                                    // The TCP alias value keeps the full name, including the
                                    // instance, as in DBMSSOCN,a.b.c.d\GARRATIX,1433.
                                    bdgKey.SetValue(strServerName, "DBMSSOCN," + strServerName + ",1433");
                                }
                                else
                                {
                                    bdgKey.SetValue(strServerName, "DBNMPNTW,\\\\" + Server[0] + "\\pipe\\MSSQL$GARRATIX\\sql\\query");
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Recupera la información de los campos de la tabla
        /// </summary>
        /// <param name="NameTBL"></param>
        /// <param name="IsOleDBConnection"></param>
        /// <param name="strDatabaseName"></param>
        /// <param name="strServerName"></param>
        /// <param name="SSPI"></param>
        /// <param name="strUserName"></param>
        /// <param name="strPassword"></param>
        /// <param name="SQL"></param>
        /// <returns></returns>
        public static DataTable GetNamesCamposTbl(string NameTBL, bool IsOleDBConnection, string strDatabaseName, string strServerName, bool SSPI, string strUserName, string strPassword, int SQL)
        {
            DataTable tbl = null;
            try
            {
                // Always opens a SqlClient connection to the named database. The restrictions ask
                // for catalog strDatabaseName, any schema and table NameTBL, which gives one row
                // per column, with its name in COLUMN_NAME.
                SqlConnection cnn = new SqlConnection(GetCadenaConexion(false, strDatabaseName, strServerName, SSPI, strUserName, strPassword, SQL));
                cnn.Open();
                tbl = cnn.GetSchema("Columns", new string[] { strDatabaseName, null, NameTBL });
                // On failure the error goes to Util.MessageError and null is returned.
                // CreateDatabase then treats the table as having no columns.
                cnn.Close();
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
            }
            return tbl;
        }

        /// <summary>
        /// Devuelve un array con las bases de datos que existen en un servidor menos las predeterminadas por el servidor.
        /// </summary>
        /// <param name="instancia"></param>
        /// <returns></returns>
        public static string[] basesDeDatosSQL(string instancia, bool SSPI, string strUserName, string strPassword, int SQL)
        {
            // The list in Util.Sesion.m_ListBases is reused while it is non-empty and the same
            // server is asked for. A different server or an empty list clears it, records the
            // server in ServidorSel and queries again.
            if (Util.Sesion.m_ListBases.Count == 0 || instancia != Util.Sesion.ServidorSel)
            {
                Util.Sesion.m_ListBases.Clear();
                Util.Sesion.ServidorSel = instancia;

                // These four system databases are never returned.
                string[] bdd = { "master", "model", "msdb", "tempdb" };
                DataTable dt = new DataTable();
                string cnn = GetCadenaConexion(false, "master", instancia, SSPI, strUserName, strPassword, SQL);
                string sqlTXT = "SELECT name FROM sysdatabases";
                try
                {
                    SqlDataAdapter a = new SqlDataAdapter(sqlTXT, cnn);
                    a.Fill(dt);
                    // The array is sized as the row count minus one, then trimmed after the loop
                    // to the n+1 names kept. Example: six databases, four of them system, give an
                    // array of 5; n ends at 1, and two names are returned and stored in
                    // m_ListBases.
                    string[] bases = new string[dt.Rows.Count - 1];
                    int n = -1;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string cad = dt.Rows[i]["name"].ToString();
                        if (Array.IndexOf(bdd, cad) == -1)
                        {
                            n++;
                            bases[n] = cad;
                        }
                    }
                    // With no user databases the method returns null and leaves the session list
                    // empty, so the next call queries again.
                    if (n == -1)
                    {
                        return null;
                    }
                    else
                    {
                        int nBdds = bases.Length;
                        string[] tmp = new string[nBdds];
                        Array.Copy(bases, tmp, nBdds);
                        bases = new string[n + 1];
                        Array.Copy(tmp, bases, n + 1);
                        for (int i = 0; i < bases.Length; i++)
                        {
                            Util.Sesion.m_ListBases.Add(bases[i]);
                        }
                        return bases;
                    }
                }
                catch (Exception ex)
                {
                    // A query error is reported and the method falls through to return null.
                    Util.MessageError(ex, false);
                }
            }
            else
            {
                string[] lst = new string[Util.Sesion.m_ListBases.Count];
                for (int i = 0; i < Util.Sesion.m_ListBases.Count; i++)
                {
                    lst[i] = Util.Sesion.m_ListBases[i];
                }
                return lst;
            }
            return null;
        }

        /// <summary>
        /// Comprueba si existe un base de datos.
        /// </summary>
        /// <param name="NameBase"></param>
        /// <param name="instancia"></param>
        /// <returns></returns>
        public static bool ExisteBasesDeDatosSQL(string NameBase, string instancia, bool SSPI, string strUserName, string strPassword, int SQL)
        {
            // Queries master on every call, without the session list. The match ignores case, and
            // system databases never count as existing, so "Master" gives false. After a query
            // error, false is returned.
            bool existe = false;
            string[] bdd = { "master", "model", "msdb", "tempdb" };
            DataTable dt = new DataTable();
            string cnn = GetCadenaConexion(false, "master", instancia, SSPI, strUserName, strPassword, SQL);
            string sqlTXT = "SELECT name FROM sysdatabases";
            try
            {
                SqlDataAdapter a = new SqlDataAdapter(sqlTXT, cnn);
                a.Fill(dt);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string cad = dt.Rows[i]["name"].ToString();
                    if (Array.IndexOf(bdd, cad) == -1)
                    {
                        if (NameBase.ToLower() == cad.ToLower())
                        {
                            existe = true;
                            break;
                        }
                    }
                }
                return existe;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return existe;
        }

        /// <summary>
        /// Devuelve un array con los nombres de las tablas en un servidor. Necesario indicar nombre del servidor y de la base de datos.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="NameBase"></param>
        /// <returns></returns>
        public static string[] NombresTablasSQL(string instancia, string NameBase, bool SSPI, string strUserName, string strPassword, int SQL)
        {
            // The session's m_ListTablas is returned when it is non-empty and both ServidorSel and
            // BaseSel match. Otherwise it is cleared, BaseSel is set to NameBase, and the database
            // is queried.
            if (Util.Sesion.m_ListTablas.Count == 0 || instancia != Util.Sesion.ServidorSel || NameBase != Util.Sesion.BaseSel)
            {
                Util.Sesion.m_ListTablas.Clear();
                Util.Sesion.BaseSel = NameBase;

                string[] Tablas = null;
                DataTable dt = new DataTable();
                SqlConnection cnn = new SqlConnection(GetCadenaConexion(false, NameBase, instancia, SSPI, strUserName, strPassword, SQL));
                try
                {
                    // If the connection cannot be opened, the error is reported and null is
                    // returned at once.
                    cnn.Open();
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, false);
                    return null;
                }

                try
                {
                    // Only base tables are listed; views are not.
                    SqlDataAdapter a = new SqlDataAdapter("SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'BASE TABLE' ORDER BY TABLE_TYPE", cnn);
                    a.Fill(dt);
                    int i = dt.Rows.Count - 1;
                    // An empty result leaves Tablas null. CreateDatabase reads that as no tables
                    // present, so every defined table gets a CREATE TABLE.
                    if (i > -1)
                    {
                        Tablas = new string[i + 1];
                        i = 0;
                        for (; i <= dt.Rows.Count - 1; i++)
                        {
                            // Tables in the dbo schema keep their plain name; tables in any other
                            // schema get the schema as a prefix, as in "ventas.Facturas".
                            if (dt.Rows[i]["TABLE_SCHEMA"].ToString().ToLower() != "dbo")
                            {
                                Tablas[i] = dt.Rows[i]["TABLE_SCHEMA"].ToString() + "." + dt.Rows[i]["TABLE_NAME"].ToString();
                            }
                            else
                            {
                                Tablas[i] = dt.Rows[i]["TABLE_NAME"].ToString();
                            }
                        }
                    }
                    return Tablas;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, false);
                }
                finally
                {
                    // The finally block closes the connection whether the return above was reached
                    // or an error was reported.
                    if (cnn.State == ConnectionState.Open)
                    {
                        cnn.Close();
                    }
                }
            }
            else
            {
                string[] lst = new string[Util.Sesion.m_ListTablas.Count];
                for (int i = 0; i < Util.Sesion.m_ListTablas.Count; i++)
                {
                    lst[i] = Util.Sesion.m_ListTablas[i];
                }
                return lst;
            }
            return null;
        }

        /// <summary>
        /// Devuelve un DataTable con los resultados de una consulta especificada en base de datos sql conectada con las propiedades por defecto de la sesión.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="NameBase"></param>
        /// <param name="TblSQL"></param>
        /// <returns></returns>
        public static DataTable GetDataTable_SQL(string instancia, string NameBase, bool SSPI, string strUserName, string strPassword, string TblSQL, bool IsCRM, string NameTblImport, int SQL)
        {
            DataTable Qry = null;
            try
            {
                // An empty server, database or table name returns null before any connection is
                // made.
                if (NameBase.Length == 0 || TblSQL.Length == 0 || instancia.Length == 0)
                {
                    return Qry;
                }
                SqlConnection cnn = new SqlConnection(GetCadenaConexion(false, NameBase, instancia, SSPI, strUserName, strPassword, SQL));
                cnn.Open();
                Qry = new DataTable(TblSQL);
                // Reads the whole table by its bracketed name. Errors go to Util.MessageError, and
                // Qry is returned as it stood: null if the failure came before the table was
                // created.
                SqlDataAdapter a = new SqlDataAdapter("SELECT * FROM [" + TblSQL.ToString() + "]", cnn);
                a.Fill(Qry);
                cnn.Close();
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
            }
            return Qry;
        }

        #endregion

        #region Querys predeterminadas

        /// <summary>
        /// Recupera el número de registro de Tabla
        /// </summary>
        /// <param name="NameTbl"></param>
        /// <param name="Obra"></param>
        /// <param name="srcObra"></param>
        /// <returns></returns>
        public static int GetRecordCount(string NameTbl, string Obra, dbSrc_C srcObra = null)
        {
            // An empty table name gives 0 without a query.
            if (NameTbl.Length == 0)
            {
                return 0;
            }

            DataTable dt = null;
            string strSQL = "";
            int nRegs = 0;
            try
            {
                // The name is inserted as given, so it can carry brackets or a schema prefix when
                // needed.
                strSQL = "SELECT Count(*) AS Total FROM " + NameTbl;
                dt = dbUtil.GetDataTable(Obra, strSQL, NameTbl, srcObra);
                if (dt != null)
                {
                    // The count is read from the Total column of the first row. A null DataTable
                    // (no connection) leaves 0, and a query exception gives -1. So -1 means
                    // failure, while 0 can mean an empty table or no connection.
                    nRegs = dbUtil.GetValdb(dt.Rows[0], "Total", 0);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
                nRegs = -1;
            }
            return nRegs;
        }

        /// <summary>
        /// Recupera el número de registro de Tabla
        /// </summary>
        /// <param name="NameTbl"></param>
        /// <param name="src"></param>
        /// <returns></returns>
        public static int GetRecordCount(dbSrc_C src, string NameTbl)
        {
            if (NameTbl.Length == 0)
            {
                return 0;
            }

            string strSQL = "";
            int nRegs = 0;
            try
            {
                strSQL = "SELECT Count(*) AS Total FROM " + NameTbl;
                // Same rules as the obra overload, except that a null result from GetDataTable
                // makes .Rows throw, which also ends in -1.
                nRegs = dbUtil.GetValdb(dbUtil.GetDataTable(src, strSQL, NameTbl).Rows[0], "Total", 0);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
                nRegs = -1;
            }
            return nRegs;
        }

        /// <summary>
        /// Función que devuelva la línea que indica la sql pasada como parametro adaptada al servidor utilizado.
        /// </summary>
        /// <param name="sqlIN"></param>
        /// <returns></returns>
        public static string FiltraSQL(string sqlIN)
        {
            // Applies plain text replacements in order, without parsing. Example: SELECT First(Ud)
            // FROM Precios WHERE Precio LIKE "*H*" becomes SELECT Min(Ud) FROM Precios WHERE
            // Precio LIKE '%H%'. Every double quote becomes a single quote, including quotes
            // inside literals, and every '* or *' pair anywhere in the text is rewritten.
            string sqlOUT = sqlIN;
            sqlOUT = sqlOUT.Replace('"', '\'');
            sqlOUT = sqlOUT.Replace("First(", "Min(");
            sqlOUT = sqlOUT.Replace("'*", "'%");
            sqlOUT = sqlOUT.Replace("*'", "%'");
            // The varchar(1) cast is added only when the current source is SQL Server, and only
            // where the text matches Min(Precio.Bloq) exactly.
            if (Util.dbSrc.SQLDatabase)
            {
                sqlOUT = sqlOUT.Replace("Min(Precio.Bloq)", "Min(cast(Precio.Bloq as varchar(1)))");
            }

            return sqlOUT;
        }

        #endregion

        /// <summary>
        /// Comprueba si existe una base de datos en un servidor
        /// </summary>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static bool ExisteDatabase(string databaseName, string strServerName, bool SSPI, string strUserName, string strPassword, int SQL)
        {
            // An empty name gives false without a connection. Otherwise ExisteBasesDeDatosSQL
            // queries master, ignoring case and skipping the system databases.
            if (databaseName.Length == 0)
            {
                return false;
            }
            return ExisteBasesDeDatosSQL(databaseName, strServerName, SSPI, strUserName, strPassword, SQL);
        }

        #region Funciones para campos

        /// <summary>
        /// Recupera el valor de un campo de una tabla
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="Row"></param>
        /// <param name="Col"></param>
        /// <returns></returns>
        public static object GetValueBase(DataTable dr, int Row, int Col)
        {
            // Returns "" for a null table. An out-of-range row or column also returns "", after
            // the error is reported. ItemArray builds a new array of the row's values on each
            // call.
            object ret = "";

            if (dr == null)
            {
                return ret;
            }

            try
            {
                ret = dr.Rows[Row].ItemArray[Col];
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return ret;
        }

        /// <summary>
        /// Recupera el valor de un campo de una tabla
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorDefault"></param>
        /// <returns></returns>
        public static string GetValdb(DataRow dt, string NameCampo, string ValorDefault)
        {
            // Any exception, such as an unknown column, returns ValorDefault. A DBNull value does
            // not: its ToString is "", so "" is returned, not the default.
            string strValue = ValorDefault;
            try
            {
                strValue = dt[NameCampo].ToString();
            }
            catch
            {
                strValue = ValorDefault;
            }
            return strValue;
        }

        /// <summary>
        /// Recupera el valor de un campo de una tabla
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorDefault"></param>
        /// <returns></returns>
        public static string GetValdb(DataRow dt, int NCampo, string ValorDefault)
        {
            string strValue = ValorDefault;
            try
            {
                strValue = dt[NCampo].ToString();
            }
            catch
            {
                strValue = ValorDefault;
            }
            return strValue;
        }

        /// <summary>
        /// Recupera el valor de un campo de una tabla
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorDefault"></param>
        /// <returns></returns>
        public static int GetValdb(DataRow dt, string NameCampo, int ValorDefault)
        {
            // The value is read as text and converted by Util.ToInt32. A missing column, or a
            // conversion that throws, gives ValorDefault.
            int intValue = ValorDefault;
            try
            {
                intValue = Util.ToInt32(dt[NameCampo].ToString());
            }
            catch
            {
                intValue = ValorDefault;
            }
            return intValue;
        }

        /// <summary>
        /// Recupera el valor de un campo de una tabla
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorDefault"></param>
        /// <returns></returns>
        public static int GetValdb(DataRow dt, int NCampo, int ValorDefault)
        {
            // Same as the by-name overload, with the column chosen by its zero-based index.
            int intValue = ValorDefault;
            try
            {
                intValue = Util.ToInt32(dt[NCampo].ToString());
            }
            catch
            {
                intValue = ValorDefault;
            }
            return intValue;
        }

        /// <summary>
        /// Recupera el valor de un campo de una tabla
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorDefault"></param>
        /// <returns></returns>
        public static DateTime GetValdb(DataRow dt, string NameCampo, DateTime ValorDefault)
        {
            // Convert.ToDateTime throws on DBNull, so a null column gives ValorDefault. Among the
            // GetValdb overloads, this one alone also reports the error through Util.MessageError.
            DateTime strValue = ValorDefault;
            try
            {
                strValue = Convert.ToDateTime(dt[NameCampo]);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
                strValue = ValorDefault;
            }
            return strValue;
        }

        /// <summary>
        /// Recupera el valor de un campo de una tabla
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="NumCampo"></param>
        /// <param name="ValorDefault"></param>
        /// <returns></returns>
        public static DateTime GetValdb(DataRow dt, int NumCampo, DateTime ValorDefault)
        {
            DateTime strValue = ValorDefault;
            try
            {
                // Same conversion as the by-name overload, but a failure returns ValorDefault
                // silently.
                strValue = Convert.ToDateTime(dt[NumCampo]);
            }
            catch
            {
                strValue = ValorDefault;
            }
            return strValue;
        }

        /// <summary>
        /// Recupera el valor de un campo de una tabla
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorDefault"></param>
        /// <returns></returns>
        public static bool GetValdb(DataRow dt, string NameCampo, bool ValorDefault)
        {
            // The value is converted from its text with Util.ToBoolean; any failure gives
            // ValorDefault.
            bool bolValue = ValorDefault;
            try
            {
                bolValue = Util.ToBoolean(dt[NameCampo].ToString());
            }
            catch
            {
                bolValue = ValorDefault;
            }
            return bolValue;
        }

        /// <summary>
        /// Recupera el valor de un campo de una tabla
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorDefault"></param>
        /// <returns></returns>
        public static bool GetValdb(DataRow dt, int NumCampo, bool ValorDefault)
        {
            bool bolValue = ValorDefault;
            try
            {
                bolValue = Util.ToBoolean(dt[NumCampo].ToString());
            }
            catch
            {
                bolValue = ValorDefault;
            }
            return bolValue;
        }

        /// <summary>
        /// Recupera el valor de un campo de una tabla
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorDefault"></param>
        /// <returns></returns>
        public static double GetValdb(DataRow dt, string NameCampo, double ValorDefault)
        {
            double dblValue = ValorDefault;
            try
            {
                dblValue = Util.ToDouble(dt[NameCampo].ToString());
            }
            catch
            {
                dblValue = ValorDefault;
            }
            return dblValue;
        }

        /// <summary>
        /// Recupera el valor de un campo de una tabla
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorDefault"></param>
        /// <returns></returns>
        public static double GetValdb(DataRow dt, int NCampo, double ValorDefault)
        {
            double dblValue = ValorDefault;
            try
            {
                dblValue = Util.ToDouble(dt[NCampo].ToString());
            }
            catch
            {
                dblValue = ValorDefault;
            }
            return dblValue;
        }

        /// <summary>
        /// Define el valor de un campo de una tabla
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="NameCampo"></param>
        /// <param name="Valor"></param>
        public static void SetValdb(DataRow dt, string NameCampo, int Valor)
        {
            try
            {
                // Assignment errors, such as an unknown column or a value the column rejects, are
                // ignored, and the row keeps its previous value.
                dt[NameCampo] = Valor;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Define el valor de un campo de una tabla
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="NameCampo"></param>
        /// <param name="Valor"></param>
        public static void SetValdb(DataRow dt, string NameCampo, double Valor)
        {
            try
            {
                dt[NameCampo] = Valor;
            }
            catch
            {
            }
        }

        public static void SumaValdb(DataRow dt, int n, double Valor)
        {
            try
            {
                // Adds to the current value read back as text: a cell holding 2.5 with Valor 1
                // becomes 3.5. Any error leaves the cell unchanged.
                dt[n] = Util.ToDouble(dt[n].ToString()) + Valor;
            }
            catch
            {
            }
        }

        public static void SumaValdb(DataRow dt, int n, int Valor)
        {
            try
            {
                // Integer form: the current text goes through Util.ToInt32 before the sum, and any
                // error leaves the cell unchanged.
                dt[n] = Util.ToInt32(dt[n].ToString()) + Valor;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Define el valor de un campo de una tabla
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorDefault"></param>
        public static void SetValdb(DataRow dt, string NameCampo, bool Valor)
        {
            try
            {
                dt[NameCampo] = Valor;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Almacena un valor especificado en un campo
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="NameCampo"></param>
        /// <param name="Valor"></param>
        public static void SetValdb(DataRow dt, string NameCampo, object Valor)
        {
            try
            {
                dt[NameCampo] = Valor;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Devuelve un DBNull si el valor es el precio en la base de datos se almacena como NULL
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static object DB_VALOR(double val, bool draw_ceros = false)
        {
            try
            {
                // A value that Util.ISCERO reports as zero becomes DBNull, so it is stored as
                // NULL, unless draw_ceros asks for zeros to be kept. Any other value is returned
                // as the text from Util.FormatNum, called with 6 as its second argument.
                if (!draw_ceros && Util.ISCERO(val))
                {
                    return DBNull.Value;
                }
            }
            catch
            {
            }
            return Util.FormatNum(val, 6, true, "");
        }

        #endregion

        #region Función relaciona Site - Web.

        /// <summary>
        /// Comprueba si existe un puesto libre para hacer login
        /// </summary>
        /// <param name="idName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static int LoginLicenciaWeb(string idName, string password)
        {
            int Ret = 0;
            try
            {
                // Returns 1 only when the name and password give a licence id above zero and that
                // licence has a free seat. Otherwise it returns 0, including after a reported
                // exception. No seat is taken here.
                int idLicenciaWeb = dbGarratixWeb.GetLicenciaWeb(idName, password);
                if (idLicenciaWeb > 0 && PuestoLibre(new dbGarratixWeb.LicenciasWeb(idLicenciaWeb))) Ret = 1;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return Ret;
        }

        /// <summary>
        /// La licencia tiene un puesto libre: ocupa menos puestos (PuestosWeb) que sus Puestos; una licencia que no existe no tiene ninguno
        /// </summary>
        private static bool PuestoLibre(dbGarratixWeb.LicenciasWeb licencia)
        {
            // Example: a licence with Puestos 3 and two seats taken has a free seat; with three
            // taken it has none. A licence with Puestos 0 never has a free seat.
            return dbGarratixWeb.GetNumPuestosWeb(licencia.idLicenciaWeb) < licencia.Puestos;
        }

        /// <summary>
        /// Comprueba si existe un puesto libre para hacer login
        /// </summary>
        /// <returns>1 si el usuario de la sesión (Util.CENTRO.Login) ya ocupa un puesto de su licencia o se le da uno libre; 0 si no</returns>
        public static int LoginConstructoWeb()
        {
            int Ret = 0;
            try
            {
                dbUsuariosProg.Usuario usuario = dbUsuariosProg.GetUsuarioPorLogin(Util.CENTRO.Login);
                // A missing user, or a licence id of zero or less, gives 0 without any seat being
                // read or written.
                if (usuario == null || usuario.idLicenciaWeb <= 0) return 0;
                // A user who already holds a seat on the licence gets 1 without a second seat, so
                // repeated logins with the same login do not use more seats.
                if (dbGarratixWeb.GetNumPuestoOcupadosUsuario(usuario.idLicenciaWeb, Util.CENTRO.Login) > 0) return 1;
                dbGarratixWeb.LicenciasWeb licencia = new dbGarratixWeb.LicenciasWeb(usuario.idLicenciaWeb);
                if (!PuestoLibre(licencia)) return 0;
                // The new seat carries the licence's company and id, the session login and this
                // machine's name. The method returns 1 only if Guardar succeeds.
                dbGarratixWeb.PuestosWeb puesto = new dbGarratixWeb.PuestosWeb(licencia.idEmpresaWeb, licencia.idLicenciaWeb, 0, Util.CENTRO.Login);
                puesto.HostName = Environment.MachineName;
                if (puesto.Guardar()) Ret = 1;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return Ret;
        }

        /// <summary>
        /// Salir del site
        /// </summary>
        /// <returns>true si se liberan los puestos de su licencia que ocupa el usuario de la sesión</returns>
        public static bool LogoutConstructoWeb(dbSrc_C src = null)
        {
            bool Ret = false;
            try
            {
                dbUsuariosProg.Usuario usuario = dbUsuariosProg.GetUsuarioPorLogin(Util.CENTRO.Login);
                if (usuario == null) return false;
                DataTable TBPuestos = dbGarratixWeb.GetPuestos(usuario.idLicenciaWeb, src);
                if (TBPuestos == null) return false;
                // The result starts at true, so a user with no seats logs out successfully. Each
                // of the user's seats is removed, and any failed removal turns the result false
                // without stopping the others.
                Ret = true;
                foreach (DataRow Row in TBPuestos.Rows)
                {
                    // Only rows whose Usuario equals the session login exactly are removed; other
                    // users' seats on the same licence stay.
                    if (GetValdb(Row, "Usuario", "") == Util.CENTRO.Login) Ret &= dbGarratixWeb.EliminaPuesto(GetValdb(Row, "idPuestoWeb", 0));
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return Ret;
        }

        /// <summary>
        /// Comprueba si alguna sesión ha expirado, el puesto esta libre para iniciar nuevo login
        /// </summary>
        public static void ControlLoginAndSize(bool ControlLogin = true, bool ControlSize = true, dbSrc_C src = null, bool draw_msg = false, bool ControlPdfInf = true, bool ControlZip = true)
        {
        }

        /// <param name="srcObra"></param>
        /// <param name="draw_msg"></param>
        /// <returns></returns>
        public static bool SuperadoLimiteFile(dbSrc_C srcObra, bool draw_msg = false)
        {
            return false;
        }

        /// <summary>
        /// Comprueba si alguna sesión ha expirado, el puesto esta libre para iniciar nuevo login
        /// </summary>
        public static void ValidaSesiones()
        {
        }

        /// <summary>
        /// Archivos registrados del usuario, en el orden de su número de obra (posición + 1)
        /// </summary>
        public static DataTable GetListaArchivos()
        {
            // Reads the web-user base. The ORDER BY idArchivo fixes the positions that OpenArchivo
            // turns into obra numbers, so a change in order changes which file an obra number
            // points to.
            return GetDataTable(Util.Sesion.GetBaseUsuarioWeb(), "SELECT * FROM Archivos_CONS ORDER BY idArchivo", "Archivos_CONS");
        }

        #endregion

        #region Comandos

        /// <summary>
        /// Ejecuta en el servidor un comando sql
        /// </summary>
        /// <param name="connString"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static bool ExecuteNonQuery(string connString, string sql)
        {
            bool bReturn = false;
            try
            {
                // Each call opens its own connection from the string and closes it in finally. The
                // result is true only if the statement ran; failures go to Util.MessageError.
                SqlConnection cnn = new SqlConnection(connString);
                if (cnn != null)
                {
                    SqlCommand cmd = new SqlCommand(sql, cnn);
                    try
                    {
                        cnn.Open();
                        cmd.ExecuteNonQuery();
                        bReturn = true;
                    }
                    catch (Exception ex)
                    {
                        Util.MessageError(ex, true);
                    }
                    finally
                    {
                        if (cnn.State == ConnectionState.Open)
                        {
                            cnn.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return bReturn;
        }

        #endregion

        #region Base de Datos GEST

        /// <summary>
        /// Recupera los datos de una tabla de un fichero GEST
        /// </summary>
        /// <param name="FileGest"></param>
        /// <param name="DbPassword"></param>
        /// <param name="NameTbl"></param>
        /// <returns></returns>
        public static DataTable GetDataTable_GEST(string FileGest, string DbPassword, string NameTbl)
        {
            DataTable dt = null;
            try
            {
                // The mode chooses the reader: an Access file through Jet when
                // Util.dbSrc.SQLDatabase is false, otherwise a table of that name through the
                // shared SQL source.
                if (!Util.dbSrc.SQLDatabase)
                {
                    return dbUtil.GetDataTable_GEST_Access(FileGest, DbPassword, NameTbl);
                }
                return dbUtil.GetDataTable_GEST_SQL(FileGest, DbPassword, NameTbl);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return dt;
        }

        /// <summary>
        /// Actualiza las conexiones con la Base de Datos GEST establecidas
        /// </summary>
        /// <param name="FileGest"></param>
        /// <param name="DbPassword"></param>
        /// <returns></returns>
        public static Util.cnnGest Get_cnnGest(string FileGest, string DbPassword)
        {
            Util.cnnGest cnngest = null;
            try
            {
                // An empty or null file name returns null without touching the session list.
                if (string.IsNullOrEmpty(FileGest))
                {
                    return cnngest;
                }

                // The session list holds one entry per file, matched without regard to case, so
                // repeated calls for the same file share one cnnGest.
                foreach (Util.cnnGest cnntemp in Util.Sesion.m_ListGest)
                {
                    if (FileGest.ToLower() == cnntemp.m_FileGest.ToLower())
                    {
                        cnngest = cnntemp;
                        break;
                    }
                }

                // A file not yet in the list gets a new entry, added before any connection is
                // tried, so it stays listed even if opening fails. Get_cnnGestAbierto removes such
                // entries.
                if (cnngest == null)
                {
                    cnngest = new Util.cnnGest();
                    Util.Sesion.m_ListGest.Add(cnngest);
                }

                // Reopens only a connection object that exists and is not open, and only the one
                // for the current mode.
                if (!Util.dbSrc.SQLDatabase && cnngest.cnn_mdb != null && cnngest.cnn_mdb.State != ConnectionState.Open)
                {
                    cnngest.IsSQLDatabase = false;
                    cnngest.m_FileGest = FileGest;
                    cnngest.m_DbPassword = DbPassword;
                    cnngest.SQLDatabase = false;

                    // The Access connection is also stored as cnn, so code that uses cnn works in
                    // either mode.
                    cnngest.cnn_mdb = OpenFile_GEST(FileGest, DbPassword);
                    cnngest.cnn = cnngest.cnn_mdb;
                }

                if (Util.dbSrc.SQLDatabase && cnngest.cnn_sql != null && cnngest.cnn_sql.State != ConnectionState.Open)
                {
                    cnngest.IsSQLDatabase = true;
                    cnngest.m_FileGest = FileGest;
                    cnngest.m_DbPassword = DbPassword;
                    // Reloads the current source settings and copies its server, credentials and
                    // SQL level. FileGest serves as the SQL database name.
                    Util.LoadBaseDatosActual();
                    cnngest.Servidor = Util.dbSrc.Servidor;
                    cnngest.SSPI = Util.dbSrc.SSPI;
                    cnngest.SQL = Util.dbSrc.SQL;
                    cnngest.Usuario = Util.dbSrc.Usuario;
                    cnngest.Contraseña = Util.dbSrc.Contraseña;
                    cnngest.DatabaseName = FileGest;
                    cnngest.SQLDatabase = true;
                    cnngest.AsignarCadenaConexion();
                    // The order matters here: AsignarCadenaConexion runs before cnn_sql is opened,
                    // and AsignarCadenaConexion_OleDb runs before cnn is opened.
                    cnngest.cnn_sql.Open();
                    cnngest.AsignarCadenaConexion_OleDb();
                    cnngest.cnn.Open();
                }
                // GetOpc runs for every entry that is returned, whether or not it was reopened.
                // Errors anywhere are reported, and the entry, possibly unopened, is still
                // returned.
                cnngest.GetOpc();
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return cnngest;
        }

        /// <summary>
        /// Como Get_cnnGest, pero solo si la conexión del modo actual queda abierta; si no, se quita de la sesión y da null
        /// </summary>
        public static Util.cnnGest Get_cnnGestAbierto(string FileGest, string DbPassword)
        {
            Util.cnnGest cnngest = Get_cnnGest(FileGest, DbPassword);
            // Checks cnn_sql in SQL mode and cnn_mdb otherwise; a null entry or connection counts
            // as not open. Remove does nothing when the entry is null or absent, and null is
            // returned.
            if ((Util.dbSrc.SQLDatabase ? (System.Data.Common.DbConnection)cnngest?.cnn_sql : cnngest?.cnn_mdb)?.State == ConnectionState.Open) return cnngest;
            Util.Sesion.m_ListGest.Remove(cnngest);
            return null;
        }

        /// <summary>
        /// Devuelve un datatable con los datos recuperados a través de una consulta
        /// </summary>
        /// <param name="cnn"></param>
        /// <param name="consulta"></param>
        /// <param name="NameTBL"></param>
        /// <param name="m_ListCol"></param>
        /// <returns></returns>
        public static DataTable GetDatosConsulta(Util.cnnGest cnn, string consulta, string NameTBL = "", List<Util.COLUMNCFG> m_ListCol = null)
        {
            DataTable dt = null;
            DataSet dsInfo = null;
            try
            {
                // The result table is named NameTBL, or "Directorio" when that is empty. A null
                // connection or an empty query returns it with no columns or rows.
                dt = new DataTable(NameTBL.Length > 0 ? NameTBL : "Directorio");
                if (cnn == null || string.IsNullOrEmpty(consulta))
                {
                    return dt;
                }
                if (!Util.dbSrc.SQLDatabase)
                {
                    if (cnn.cnn_mdb != null && cnn.cnn_mdb.State == ConnectionState.Open)
                    {
                        // The adapter is given the connection string, not the open connection, so
                        // it opens and closes a connection of its own for each Fill.
                        using (System.Data.OleDb.OleDbDataAdapter AdapterWord = new System.Data.OleDb.OleDbDataAdapter(FiltraSQL(consulta), cnn.cnn_mdb.ConnectionString))
                        {
                            try
                            {
                                // With a column list the schema is fixed first. A single record is
                                // read into a DataSet, its structure is cloned into dt, and column
                                // types are forced before the real Fill, because a DataColumn's
                                // DataType cannot change once the table holds data.
                                if (m_ListCol != null)
                                {
                                    dsInfo = new DataSet();
                                    // Reads at most one record, starting at zero-based record 1.
                                    // If that yields no table or columns, FillSchema takes the
                                    // columns from the source instead.
                                    AdapterWord.Fill(dsInfo, 1, 1, dt.TableName);
                                    if (dsInfo.Tables.Count > 0 && dsInfo.Tables[0].Columns.Count > 0)
                                    {
                                        dt = dsInfo.Tables[0].Clone();
                                        if (dt.Rows.Count > 0)
                                        {
                                            dt.Rows.Clear();
                                        }
                                    }
                                    else
                                    {
                                        AdapterWord.FillSchema(dt, SchemaType.Source);
                                    }
                                    // Columns are matched to m_ListCol by position, so the list
                                    // must follow the query's column order. ColType 132 or 133
                                    // makes the column Double, 136 to 138 makes it DateTime, and
                                    // any other value keeps the type the schema gave.
                                    for (int n = 0; n < m_ListCol.Count; n++)
                                    {
                                        int ct = m_ListCol[n].ColType;
                                        if (ct == 132 || ct == 133)
                                        {
                                            dt.Columns[n].DataType = Type.GetType("System.Double");
                                        }
                                        else if (ct >= 136 && ct <= 138)
                                        {
                                            dt.Columns[n].DataType = Type.GetType("System.DateTime");
                                        }
                                    }
                                }
                                // Loads the rows into the typed columns. A failure here is
                                // reported, and dt is returned with whatever rows were already
                                // loaded.
                                AdapterWord.Fill(dt);
                            }
                            catch (Exception ex)
                            {
                                Util.MessageError(ex, true);
                            }
                        }
                    }
                }
                else
                {
                    if (cnn.cnn_sql != null && cnn.cnn_sql.State == ConnectionState.Open)
                    {
                        // The SQL branch uses the cnnGest's own ConnectionString, while the Access
                        // branch uses that of cnn_mdb.
                        using (System.Data.SqlClient.SqlDataAdapter AdapterSql = new System.Data.SqlClient.SqlDataAdapter(FiltraSQL(consulta), cnn.ConnectionString))
                        {
                            try
                            {
                                if (m_ListCol != null)
                                {
                                    dsInfo = new DataSet();
                                    AdapterSql.Fill(dsInfo, 1, 1, dt.TableName);
                                    if (dsInfo.Tables.Count > 0 && dsInfo.Tables[0].Columns.Count > 0)
                                    {
                                        dt = dsInfo.Tables[0].Clone();
                                        if (dt.Rows.Count > 0)
                                        {
                                            dt.Rows.Clear();
                                        }
                                    }
                                    else
                                    {
                                        AdapterSql.FillSchema(dt, SchemaType.Source);
                                    }
                                    for (int n = 0; n < m_ListCol.Count; n++)
                                    {
                                        int ct = m_ListCol[n].ColType;
                                        if (ct == 132 || ct == 133)
                                        {
                                            dt.Columns[n].DataType = Type.GetType("System.Double");
                                        }
                                        else if (ct >= 136 && ct <= 138)
                                        {
                                            dt.Columns[n].DataType = Type.GetType("System.DateTime");
                                        }
                                    }
                                }
                                AdapterSql.Fill(dt);
                            }
                            catch (Exception ex)
                            {
                                Util.MessageError(ex, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
            }
            return dt;
        }

        /// <summary>
        /// Almacena los datos de un gantt
        /// </summary>
        /// <param name="cnn"></param>
        /// <param name="CodPartida"></param>
        /// <param name="Inicio"></param>
        /// <param name="Duracion"></param>
        /// <param name="Sucesor"></param>
        /// <param name="TipoGantt"></param>
        /// <param name="RetrasoGantt"></param>
        /// <returns></returns>
        public static int SetDatosGantt(Util.cnnGest cnn, string CodPartida, string Inicio, string Duracion, string Sucesor, string TipoGantt, string RetrasoGantt)
        {
            int nRows = 0;
            try
            {
                if (cnn == null || string.IsNullOrEmpty(CodPartida))
                {
                    return 0;
                }
                // An empty Sucesor is stored as a single space. A null Sucesor throws here and the
                // method returns 0.
                if (Sucesor.Length == 0)
                {
                    Sucesor = " ";
                }
                // All values go in as parameters. Column names with accents or spaces are
                // bracketed.
                string sqlText = "UPDATE Partida SET [Fecha Inicio] = @Inicio, [Duración] = @Duracion, [Sucesor] = @Sucesor, [TipoGantt] = @TipoGantt, [RetrasoGantt] = @RetrasoGantt WHERE [Código] = @CodPartida";

                if (!Util.dbSrc.SQLDatabase)
                {
                    if (cnn.cnn_mdb != null && cnn.cnn_mdb.State == ConnectionState.Open)
                    {
                        // OLE DB binds parameters by position, not by name. The AddWithValue calls
                        // must therefore stay in the order the names appear in the statement, with
                        // @CodPartida last.
                        using (System.Data.OleDb.OleDbCommand updCI = new System.Data.OleDb.OleDbCommand(sqlText, cnn.cnn_mdb))
                        {
                            updCI.Parameters.AddWithValue("@Inicio", Inicio ?? "");
                            updCI.Parameters.AddWithValue("@Duracion", Duracion ?? "");
                            updCI.Parameters.AddWithValue("@Sucesor", Sucesor);
                            updCI.Parameters.AddWithValue("@TipoGantt", TipoGantt ?? "");
                            updCI.Parameters.AddWithValue("@RetrasoGantt", RetrasoGantt ?? "");
                            updCI.Parameters.AddWithValue("@CodPartida", CodPartida);
                            // Returns the number of rows updated: 0 if no Partida has that Código,
                            // or if the connection for the current mode is not open.
                            nRows = updCI.ExecuteNonQuery();
                            updCI.Parameters.Clear();
                        }
                    }
                }
                else
                {
                    if (cnn.cnn_sql != null && cnn.cnn_sql.State == ConnectionState.Open)
                    {
                        using (System.Data.SqlClient.SqlCommand updCI = new System.Data.SqlClient.SqlCommand(sqlText, cnn.cnn_sql))
                        {
                            updCI.Parameters.AddWithValue("@Inicio", Inicio ?? "");
                            updCI.Parameters.AddWithValue("@Duracion", Duracion ?? "");
                            updCI.Parameters.AddWithValue("@Sucesor", Sucesor);
                            updCI.Parameters.AddWithValue("@TipoGantt", TipoGantt ?? "");
                            updCI.Parameters.AddWithValue("@RetrasoGantt", RetrasoGantt ?? "");
                            updCI.Parameters.AddWithValue("@CodPartida", CodPartida);
                            nRows = updCI.ExecuteNonQuery();
                            updCI.Parameters.Clear();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return nRows;
        }

        /// <summary>
        /// Almacena la línea de venga a cuenta en el fichero
        /// </summary>
        /// <param name="cnn"></param>
        /// <param name="strCalcCI"></param>
        /// <returns></returns>
        public static int SetDatosCalcCI(Util.cnnGest cnn, string strCalcCI)
        {
            int nRows = 0;
            try
            {
                if (cnn == null)
                {
                    return 0;
                }
                // Empty text is stored as one space; null text throws, and 0 is returned.
                if (strCalcCI.Length == 0)
                {
                    strCalcCI = " ";
                }
                // Only the General2 row with Id 1 changes. A result of 0 rows means that row does
                // not exist.
                string sqlText = "UPDATE General2 SET [CalcCI] = @CalcCI WHERE [Id] = 1"; //Por campo id=1
                if (!Util.dbSrc.SQLDatabase)
                {
                    if (cnn.cnn_mdb != null && cnn.cnn_mdb.State == ConnectionState.Open)
                    {
                        using (System.Data.OleDb.OleDbCommand updCI = new System.Data.OleDb.OleDbCommand(sqlText, cnn.cnn_mdb))
                        {
                            updCI.Parameters.AddWithValue("@CalcCI", strCalcCI);
                            nRows = updCI.ExecuteNonQuery();
                            updCI.Parameters.Clear();
                        }
                    }
                }
                else
                {
                    if (cnn.cnn_sql != null && cnn.cnn_sql.State == ConnectionState.Open)
                    {
                        using (System.Data.SqlClient.SqlCommand updCI = new System.Data.SqlClient.SqlCommand(sqlText, cnn.cnn_sql))
                        {
                            updCI.Parameters.AddWithValue("@CalcCI", strCalcCI);
                            nRows = updCI.ExecuteNonQuery();
                            updCI.Parameters.Clear();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return nRows;
        }

        /// <summary>
        /// Almacena una consulta en el fichero especificado
        /// </summary>
        /// <param name="cnn"></param>
        /// <param name="lpszName"></param>
        /// <param name="lpszSQL"></param>
        /// <returns></returns>
        public static int CreateQuery(Util.cnnGest cnn, string lpszName, string lpszSQL)
        {
            int nRows = 0;
            try
            {
                if (cnn == null || string.IsNullOrEmpty(lpszSQL))
                {
                    return nRows;
                }
                // The view body is FiltraSQL's output, so Access-style quotes and wildcards are
                // converted first.
                string strSQL = FiltraSQL(lpszSQL);
                // SQL Server rejects ORDER BY inside a view unless TOP is present, so an ORDER
                // clause makes the code add TOP 99999999. Example: Select Nombre FROM Precios
                // ORDER BY Nombre becomes SELECT TOP 99999999 Nombre FROM Precios ORDER BY Nombre.
                // The test reads the original text in upper case, so any casing of ORDER counts.
                if (lpszSQL.ToUpper().Contains("ORDER "))
                {
                    // With DISTINCT the TOP must follow it, which gives SELECT DISTINCT TOP
                    // 99999999. Only the exact spellings "Select " and "SELECT " are rewritten, at
                    // every place they occur, subqueries included.
                    if (strSQL.Contains("DISTINCT"))
                    {
                        strSQL = strSQL.Replace("Select ", "SELECT ");
                        strSQL = strSQL.Replace("SELECT DISTINCT", "SELECT DISTINCT TOP 99999999 ");
                    }
                    else
                    {
                        strSQL = strSQL.Replace("Select ", "SELECT ");
                        strSQL = strSQL.Replace("SELECT ", "SELECT TOP 99999999 ");
                    }
                }

                // The result reads CREATE VIEW [name] AS followed by the converted query. A view
                // that already has the name makes the statement fail; the error is reported and 0
                // is returned.
                string sqlText = "CREATE VIEW [";
                sqlText = sqlText + lpszName;
                sqlText = sqlText + "] AS " + strSQL;
                if (!Util.dbSrc.SQLDatabase)
                {
                    if (cnn.cnn_mdb == null || cnn.cnn_mdb.State != ConnectionState.Open)
                    {
                        return nRows;
                    }
                    using (System.Data.OleDb.OleDbCommand updCI = new System.Data.OleDb.OleDbCommand(sqlText, cnn.cnn_mdb))
                    {
                        nRows = updCI.ExecuteNonQuery();
                    }
                }
                else
                {
                    if (cnn.cnn_sql == null || cnn.cnn_sql.State != ConnectionState.Open)
                    {
                        return nRows;
                    }
                    using (System.Data.SqlClient.SqlCommand updCI = new System.Data.SqlClient.SqlCommand(sqlText, cnn.cnn_sql))
                    {
                        // For a statement such as CREATE VIEW, SqlCommand.ExecuteNonQuery returns
                        // -1 rather than a row count, so the result does not report rows affected.
                        nRows = updCI.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return nRows;
        }

        /// <summary>
        /// Cierra todas las bases de datos.GEST abiertas
        /// </summary>
        public static void Lib_cnnGest()
        {
            try
            {
                // Closes every connection of every entry but leaves the entries in m_ListGest, so
                // Get_cnnGest can reopen them later. In Access mode cnn and cnn_mdb can be the
                // same object, and the State checks keep it from being closed twice.
                foreach (Util.cnnGest cnn in Util.Sesion.m_ListGest)
                {
                    if (cnn.cnn_mdb != null && cnn.cnn_mdb.State == ConnectionState.Open)
                    {
                        cnn.cnn_mdb.Close();
                    }
                    if (cnn.cnn_sql != null && cnn.cnn_sql.State == ConnectionState.Open)
                    {
                        cnn.cnn_sql.Close();
                    }

                    if (cnn.cnn != null && cnn.cnn.State == ConnectionState.Open)
                    {
                        cnn.cnn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
        }

        /// <summary>
        /// Recupera los datos de un datatable
        /// </summary>
        /// <param name="FileGest"></param>
        /// <param name="DbPassword"></param>
        /// <param name="NameTbl"></param>
        /// <returns></returns>
        public static DataTable GetDataTable_GEST_SQL(string FileGest, string DbPassword, string NameTbl)
        {
            DataTable dt = new DataTable(NameTbl);
            try
            {
                // Uses the shared Util.dbSrc connection: its string is reassigned, it is opened
                // here and closed in finally. It must therefore be closed when this method is
                // called.
                Util.dbSrc.AsignarCadenaConexion();
                Util.dbSrc.cnn_sql.Open();

                string strSQL = FiltraSQL("SELECT * FROM [" + NameTbl + "]"); // Crea un sql que carga la tabla pasada por parámetro o access, utiliza en la sql la función FiltraSQL
                try
                {
                    using (SqlDataAdapter m_Adapter = new SqlDataAdapter(new SqlCommand()
                    {
                        CommandText = strSQL,
                        Connection = Util.dbSrc.cnn_sql,
                        CommandType = CommandType.Text,
                        CommandTimeout = 3600
                    }))
                    {   // Aumenta el timeout a 1 hora
                        m_Adapter.Fill(dt);
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            catch (Exception ex1)
            {
                Util.MessageError(ex1, false);
            }
            finally
            {
                // The shared connection is closed whether the read succeeded or failed, so it is
                // left as it was found.
                if (Util.dbSrc.cnn_sql.State == ConnectionState.Open)
                {
                    Util.dbSrc.cnn_sql.Close();
                }
            }
            return dt;
        }

        /// <summary>
        /// Recupera los datos de un datatable
        /// </summary>
        /// <param name="FileGest"></param>
        /// <param name="DbPassword"></param>
        /// <param name="NameTbl"></param>
        /// <returns></returns>
        public static DataTable GetDataTable_GEST_Access(string FileGest, string DbPassword, string NameTbl)
        {
            DataTable dt = null;
            try
            {
                // An empty path or a missing file gives null without opening anything.
                if (FileGest.Length == 0 || !File.Exists(FileGest))
                {
                    return dt;
                }
                // Jet 4.0 opens the file with its database password, reads the named table whole,
                // then closes. On an error before the table is created the method returns null;
                // after that, it returns the table as filled so far.
                System.Data.OleDb.OleDbConnection cnn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FileGest + ";Jet OLEDB:Database Password=" + DbPassword + ";");
                cnn.Open();
                dt = new DataTable(FileGest);
                System.Data.OleDb.OleDbDataAdapter AdapterGest = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM [" + NameTbl + "]", cnn);
                AdapterGest.Fill(dt);
                cnn.Close();
            }
            catch (Exception ex1)
            {
                Util.MessageError(ex1, false);
            }
            return dt;
        }

        /// <summary>
        /// Devuelve un objeto OleDbConnection de un fichero GEST determinado.
        /// Si no puede devuelve el objeto nulo
        /// </summary>
        /// <param name="FileGest"></param>
        /// <param name="DbPassword"></param>
        /// <returns></returns>
        public static System.Data.OleDb.OleDbConnection OpenFile_GEST(string FileGest, string DbPassword)
        {
            System.Data.OleDb.OleDbConnection cnn = null;
            try
            {
                // Returns null for an empty path or a missing file. The connection goes back open,
                // and the caller closes it with CloseFile_GEST. If Open fails, the error is
                // reported and the unopened connection object is returned, not null.
                if (FileGest.Length == 0 || !File.Exists(FileGest))
                {
                    return null;
                }
                cnn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;OLE DB Services=-4;Data Source=" + FileGest + ";Jet OLEDB:Database Password=" + DbPassword + ";");
                cnn.Open();
            }
            catch (Exception ex1)
            {
                Util.MessageError(ex1, false);
            }
            return cnn;
        }

        /// <summary>
        /// Cierra un archivo de base de datos GEST
        /// </summary>
        /// <param name="cnn"></param>
        public static void CloseFile_GEST(System.Data.OleDb.OleDbConnection cnn)
        {
            try
            {
                if (cnn == null)
                {
                    return;
                }
                // Close and Dispose end this connection. ReleaseObjectPool lets the OLE DB pool go
                // once no connection is left, and GC.Collect forces a collection so that
                // unreferenced objects are cleaned up.
                cnn.Close();
                cnn.Dispose();
                System.Data.OleDb.OleDbConnection.ReleaseObjectPool();
                System.GC.Collect();
            }
            catch (Exception ex1)
            {
                Util.MessageError(ex1, false);
            }
        }

        /// <summary>
        /// Almacena en una base de datos ACCESS un registro
        /// </summary>
        /// <param name="NameTbl"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorCampo"></param>
        /// <returns></returns>
        public static bool InsertRow_GEST(System.Data.OleDb.OleDbConnection cnn, string NameTbl, string NameCampo, string ValorCampo)
        {
            bool bReturn = false;
            try
            {
                if (cnn == null)
                {
                    return false;
                }
                // Inserts a row that sets a single column. The value is bound to the ?
                // placeholder, with null stored as an empty string; the table and column names are
                // used as given. The connection must already be open.
                string sqlText = "Insert into " + NameTbl + " (" + NameCampo + ") values(?)";
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
                cmd.Connection = cnn;
                cmd.CommandText = sqlText;
                cmd.Parameters.Add("@ValorCampo", System.Data.OleDb.OleDbType.VarChar).Value = ValorCampo ?? "";
                cmd.ExecuteNonQuery();
                bReturn = true;
            }
            catch (Exception ex1)
            {
                Util.MessageError(ex1, false);
            }
            return bReturn;
        }

        /// <summary>
        /// Actualiza en una base de datos un registro
        /// </summary>
        /// <param name="NameTbl"></param>
        /// <param name="NameID"></param>
        /// <param name="ValorID"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorCampo"></param>
        /// <returns></returns>
        public static bool UpdateRow_GEST(System.Data.OleDb.OleDbConnection cnn, string NameTbl, string NameID, string ValorID, string NameCampo, string ValorCampo)
        {
            bool bReturn = false;
            try
            {
                // An empty key or value returns false without running anything. The result is true
                // only when at least one row changed. The parameters are added in SET-then-WHERE
                // order because OLE DB binds them by position.
                if (cnn == null || ValorID.Length == 0 || ValorCampo.Length == 0)
                {
                    return false;
                }
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("UPDATE [" + NameTbl + "] SET [" + NameCampo + "] = @ValorCampo WHERE [" + NameID + "] = @ValorID", cnn);

                cmd.Parameters.Add("@ValorCampo", System.Data.OleDb.OleDbType.VarChar).Value = ValorCampo;
                cmd.Parameters.Add("@ValorID", System.Data.OleDb.OleDbType.VarChar).Value = ValorID;
                if (cmd.ExecuteNonQuery() > 0)
                {
                    bReturn = true;
                }
            }
            catch (Exception ex1)
            {
                Util.MessageError(ex1, false);
            }
            return bReturn;
        }

        /// <summary>
        /// Actualiza en una base de datos un registro
        /// </summary>
        /// <param name="NameTbl"></param>
        /// <param name="NameID"></param>
        /// <param name="ValorID"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorCampo"></param>
        /// <returns></returns>
        public static bool UpdateRow_GEST(System.Data.OleDb.OleDbConnection cnn, string NameTbl, string NameID, string ValorID, string NameCampo, double ValorCampo)
        {
            bool bReturn = false;
            try
            {
                // Same as the string form, but any number, including 0, is written; only an empty
                // key is refused.
                if (cnn == null || ValorID.Length == 0)
                {
                    return false;
                }
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("UPDATE [" + NameTbl + "] SET [" + NameCampo + "] = @ValorCampo WHERE [" + NameID + "] = @ValorID", cnn);

                cmd.Parameters.Add("@ValorCampo", System.Data.OleDb.OleDbType.Double).Value = ValorCampo;
                cmd.Parameters.Add("@ValorID", System.Data.OleDb.OleDbType.VarChar).Value = ValorID;
                if (cmd.ExecuteNonQuery() > 0)
                {
                    bReturn = true;
                }
            }
            catch (Exception ex1)
            {
                Util.MessageError(ex1, false);
            }
            return bReturn;
        }

        /// <summary>
        /// Actualiza en una base de datos un registro
        /// </summary>
        /// <param name="NameTbl"></param>
        /// <param name="NameID"></param>
        /// <param name="ValorID"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorCampo"></param>
        /// <returns></returns>
        public static bool UpdateRow_GEST(System.Data.OleDb.OleDbConnection cnn, string NameTbl, string NameID, string ValorID, string NameCampo, int ValorCampo)
        {
            bool bReturn = false;
            try
            {
                // Integer value with a text key: only an empty key or a null connection is
                // refused.
                if (cnn == null || ValorID.Length == 0)
                {
                    return false;
                }
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("UPDATE [" + NameTbl + "] SET [" + NameCampo + "] = @ValorCampo WHERE [" + NameID + "] = @ValorID", cnn);

                cmd.Parameters.Add("@ValorCampo", System.Data.OleDb.OleDbType.Integer).Value = ValorCampo;
                cmd.Parameters.Add("@ValorID", System.Data.OleDb.OleDbType.VarChar).Value = ValorID;
                if (cmd.ExecuteNonQuery() > 0)
                {
                    bReturn = true;
                }
            }
            catch (Exception ex1)
            {
                Util.MessageError(ex1, false);
            }
            return bReturn;
        }

        /// <summary>
        /// Actualiza en una base de datos un registro
        /// </summary>
        /// <param name="NameTbl"></param>
        /// <param name="NameID"></param>
        /// <param name="ValorID"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorCampo"></param>
        /// <returns></returns>
        public static bool UpdateRow_GEST(System.Data.OleDb.OleDbConnection cnn, string NameTbl, string NameID, string ValorID, string NameCampo, bool ValorCampo)
        {
            bool bReturn = false;
            try
            {
                // Boolean value with a text key: only an empty key or a null connection is
                // refused.
                if (cnn == null || ValorID.Length == 0)
                {
                    return false;
                }
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("UPDATE [" + NameTbl + "] SET [" + NameCampo + "] = @ValorCampo WHERE [" + NameID + "] = @ValorID", cnn);

                cmd.Parameters.Add("@ValorCampo", System.Data.OleDb.OleDbType.Boolean).Value = ValorCampo;
                cmd.Parameters.Add("@ValorID", System.Data.OleDb.OleDbType.VarChar).Value = ValorID;
                if (cmd.ExecuteNonQuery() > 0)
                {
                    bReturn = true;
                }
            }
            catch (Exception ex1)
            {
                Util.MessageError(ex1, false);
            }
            return bReturn;
        }

        /// <summary>
        /// Actualiza en una base de datos un registro
        /// </summary>
        /// <param name="NameTbl"></param>
        /// <param name="NameID"></param>
        /// <param name="ValorID"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorCampo"></param>
        /// <returns></returns>
        public static bool UpdateRow_GEST(System.Data.OleDb.OleDbConnection cnn, string NameTbl, string NameID, int ValorID, string NameCampo, string ValorCampo)
        {
            bool bReturn = false;
            try
            {
                // Integer key: only an empty value is refused, and key 0 is accepted.
                if (cnn == null || ValorCampo.Length == 0)
                {
                    return false;
                }
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("UPDATE [" + NameTbl + "] SET [" + NameCampo + "] = @ValorCampo WHERE [" + NameID + "] = @ValorID", cnn);

                cmd.Parameters.Add("@ValorCampo", System.Data.OleDb.OleDbType.VarChar).Value = ValorCampo;
                cmd.Parameters.Add("@ValorID", System.Data.OleDb.OleDbType.Integer).Value = ValorID;
                if (cmd.ExecuteNonQuery() > 0)
                {
                    bReturn = true;
                }
            }
            catch (Exception ex1)
            {
                Util.MessageError(ex1, false);
            }
            return bReturn;
        }

        /// <summary>
        /// Actualiza en una base de datos un registro
        /// </summary>
        /// <param name="NameTbl"></param>
        /// <param name="NameID"></param>
        /// <param name="ValorID"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorCampo"></param>
        /// <returns></returns>
        public static bool UpdateRow_GEST(System.Data.OleDb.OleDbConnection cnn, string NameTbl, string NameID, int ValorID, string NameCampo, double ValorCampo)
        {
            bool bReturn = false;
            try
            {
                // Numeric key and value: apart from the connection, nothing is checked, so 0 is a
                // valid key and a valid value.
                if (cnn == null)
                {
                    return false;
                }
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("UPDATE [" + NameTbl + "] SET [" + NameCampo + "] = @ValorCampo WHERE [" + NameID + "] = @ValorID", cnn);

                cmd.Parameters.Add("@ValorCampo", System.Data.OleDb.OleDbType.Double).Value = ValorCampo;
                cmd.Parameters.Add("@ValorID", System.Data.OleDb.OleDbType.Integer).Value = ValorID;
                if (cmd.ExecuteNonQuery() > 0)
                {
                    bReturn = true;
                }
            }
            catch (Exception ex1)
            {
                Util.MessageError(ex1, false);
            }
            return bReturn;
        }

        /// <summary>
        /// Actualiza en una base de datos un registro
        /// </summary>
        /// <param name="NameTbl"></param>
        /// <param name="NameID"></param>
        /// <param name="ValorID"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorCampo"></param>
        /// <returns></returns>
        public static bool UpdateRow_GEST(System.Data.OleDb.OleDbConnection cnn, string NameTbl, string NameID, int ValorID, string NameCampo, int ValorCampo)
        {
            bool bReturn = false;
            try
            {
                // Integer key and value: apart from the connection, nothing is checked.
                if (cnn == null)
                {
                    return false;
                }
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("UPDATE [" + NameTbl + "] SET [" + NameCampo + "] = @ValorCampo WHERE [" + NameID + "] = @ValorID", cnn);

                cmd.Parameters.Add("@ValorCampo", System.Data.OleDb.OleDbType.Integer).Value = ValorCampo;
                cmd.Parameters.Add("@ValorID", System.Data.OleDb.OleDbType.Integer).Value = ValorID;
                if (cmd.ExecuteNonQuery() > 0)
                {
                    bReturn = true;
                }
            }
            catch (Exception ex1)
            {
                Util.MessageError(ex1, false);
            }
            return bReturn;
        }

        /// <summary>
        /// Actualiza en una base de datos un registro
        /// </summary>
        /// <param name="NameTbl"></param>
        /// <param name="NameID"></param>
        /// <param name="ValorID"></param>
        /// <param name="NameCampo"></param>
        /// <param name="ValorCampo"></param>
        /// <returns></returns>
        public static bool UpdateRow_GEST(System.Data.OleDb.OleDbConnection cnn, string NameTbl, string NameID, int ValorID, string NameCampo, bool ValorCampo)
        {
            bool bReturn = false;
            try
            {
                // Integer key and boolean value: apart from the connection, nothing is checked.
                if (cnn == null)
                {
                    return false;
                }
                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand("UPDATE [" + NameTbl + "] SET [" + NameCampo + "] = @ValorCampo WHERE [" + NameID + "] = @ValorID", cnn);

                cmd.Parameters.Add("@ValorCampo", System.Data.OleDb.OleDbType.Boolean).Value = ValorCampo;
                cmd.Parameters.Add("@ValorID", System.Data.OleDb.OleDbType.Integer).Value = ValorID;
                if (cmd.ExecuteNonQuery() > 0)
                {
                    bReturn = true;
                }
            }
            catch (Exception ex1)
            {
                Util.MessageError(ex1, false);
            }
            return bReturn;
        }

        /// <summary>
        /// Devuelve un valor para la instrucción CREATE de sql para añadir un campo
        /// </summary>
        /// <param name="Campo"></param>
        /// <param name="nfield"></param>
        /// <param name="Type"></param>
        /// <param name="longit"></param>
        /// <returns></returns>
        public static string AddCampo(string Campo, int nfield, string Type, int longit)
        {
            string sql = "";

            try
            {
                // MEMO becomes VARCHAR(8000) with no length applied. Any other type is used as
                // written, with "(length)" only when longit is above 0. Example: ("Precio", 1,
                // "VARCHAR", 255) gives "[Precio] VARCHAR(255) NULL".
                if (Type == "MEMO")
                {
                    sql = sql + "[" + Campo + "] VARCHAR(8000)";
                }
                else
                {
                    sql = sql + "[" + Campo + "] " + Type;
                    if (longit > 0)
                    {
                        sql = sql + "(" + longit.ToString() + ")";
                    }
                }
                // Position 0 in the table becomes the auto-numbered key, so ("idPrecio", 0, "INT",
                // 0) gives "[idPrecio] INT IDENTITY (1, 1) PRIMARY KEY". In every definition list
                // below, each table's first entry is such an INT id.
                if (nfield == 0)
                {
                    sql = sql + " IDENTITY (1, 1) PRIMARY KEY";
                }
                else
                {
                    // Only VARCHAR and TEXT get an explicit NULL. Other types, MEMO included,
                    // follow the server's default nullability.
                    if (Type == "VARCHAR" || Type == "TEXT")
                    {
                        sql = sql + " NULL";
                    }
                }
            }
            catch
            {
            }
            return sql;
        }

        /// <summary>
        /// Recupera los datos de un doc Excel
        /// </summary>
        /// <param name="FileXLS"></param>
        /// <param name="TblXLS"></param>
        /// <returns></returns>
        public static DataTable GetDataTable_XLS(string FileXLS, string TblXLS, bool IsCabecera, string PwdXLS)
        {
            DataTable dt = null;
            try
            {
                // An empty path, an empty sheet name or a missing file gives null.
                if (FileXLS.Length == 0 || TblXLS.Length == 0 || !File.Exists(FileXLS))
                {
                    return dt;
                }

                string strConn = "";
                // .xlsx files use Excel 12.0 and every other extension uses Excel 8.0, both
                // through the ACE 12.0 provider. HDR says whether the first row holds column
                // names, and IMEX=1 reads mixed-type columns as text.
                if (Path.GetExtension(FileXLS).ToUpper() == ".XLSX")
                {
                    if (!IsCabecera)
                    {
                        strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + FileXLS.ToString() + ";Extended Properties=\"Excel 12.0;HDR=NO;IMEX=1\"";
                    }
                    else
                    {
                        strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + FileXLS.ToString() + ";Extended Properties=\"Excel 12.0;HDR=Yes;IMEX=1\"";
                    }
                    if (PwdXLS.Length > 0)
                    {
                        strConn = strConn + "Database Password=" + PwdXLS.ToString() + ";";
                    }
                }
                else
                {
                    if (!IsCabecera)
                    {
                        strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + FileXLS.ToString() + ";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";
                    }
                    else
                    {
                        strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + FileXLS.ToString() + ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\"";
                    }
                    if (PwdXLS.Length > 0)
                    {
                        strConn = strConn + "Database Password=" + PwdXLS.ToString() + ";";
                    }
                }
                System.Data.OleDb.OleDbConnection cnn = new System.Data.OleDb.OleDbConnection(strConn);
                cnn.Open();
                dt = new DataTable(FileXLS);
                // A constant column Importar with value 1 is placed before the sheet's columns.
                // The sheet name is bracketed as given, so it must be in the provider's form, such
                // as "Hoja1$".
                System.Data.OleDb.OleDbDataAdapter AdapterXLS = new System.Data.OleDb.OleDbDataAdapter("SELECT 1 As Importar, * FROM [" + TblXLS.ToString() + "]", cnn);
                AdapterXLS.Fill(dt);
                cnn.Close();
            }
            catch (Exception ex1)
            {
                Util.MessageError(ex1, true);
            }
            return dt;
        }

        /// <summary>
        /// Recupera los nombres de las tablas de un doc Excel
        /// </summary>
        /// <param name="FileXLS"></param>
        /// <param name="PwdXLS"></param>
        /// <returns></returns>
        public static DataTable GetNamesTbl_XLS(string FileXLS, string PwdXLS)
        {
            DataTable dt = null;
            try
            {
                string strConn = "";
                if (Path.GetExtension(FileXLS).ToUpper() == ".XLSX")
                {
                    strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + FileXLS.ToString() + ";";
                    if (PwdXLS.Length > 0)
                    {
                        strConn = strConn + "database Password=" + PwdXLS.ToString() + ";";
                    }
                    strConn = strConn + "Extended Properties=Excel 12.0;";
                }
                else
                {
                    strConn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + FileXLS.ToString() + ";";
                    if (PwdXLS.Length > 0)
                    {
                        strConn = strConn + "database Password=" + PwdXLS.ToString() + ";";
                    }
                    strConn = strConn + "Extended Properties=Excel 8.0;";
                }
                System.Data.OleDb.OleDbConnection cnn = new System.Data.OleDb.OleDbConnection(strConn);
                cnn.Open();
                // Returns the provider's schema rows of type TABLE, one per sheet or named range,
                // with the name in TABLE_NAME. Errors show a message box, then go to
                // Util.MessageError, and null is returned.
                dt = cnn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[]{null, null, null, "TABLE"});
                cnn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
                Util.MessageError(ex, true);
            }
            return dt;
        }
        #endregion

        /// <summary>
        /// Incluye un nuevo usuario en el servidor GARRATIX que ha recibido una licencia del centro
        /// </summary>
        /// <param name="idIntercambio"></param>
        /// <param name="AddNewUsu"></param>
        /// <returns></returns>
        public static bool AddUsuarioCentro(int idIntercambio, ref bool AddNewUsu)
        {
            bool bReturn = false;
            bool EsNuevo = true; // Creo una nueva licencia en el servidor
            string Resultado = "";
            dbGarratixWeb.Intercambio inter = null;
            // AddNewUsu is reset first, so callers see false on every early exit.
            AddNewUsu = false;

            // Id 0 returns false at once. Since inter is still null, the finally block writes
            // nothing.
            if (idIntercambio == 0)
            {
                return bReturn;
            }

            try
            {
                // Each empty required field stops the process with an error text. The finally
                // block writes that text into the record's log and leaves the record pending for a
                // later run.
                inter = new dbGarratixWeb.Intercambio(idIntercambio, null);
                if (string.IsNullOrEmpty(inter.Email))
                {
                    Resultado = "ERROR: El campo Email está vacío";
                    return bReturn;
                }
                if (string.IsNullOrEmpty(inter.Usuario))
                {
                    Resultado = "ERROR: El campo Usuario está vacío";
                    return bReturn;
                }
                if (string.IsNullOrEmpty(inter.Clave))
                {
                    Resultado = "ERROR: El campo Clave está vacío";
                    return bReturn;
                }
                if (string.IsNullOrEmpty(inter.Producto))
                {
                    Resultado = "ERROR: El campo Producto está vacío";
                    return bReturn;
                }

                // The product must be a registered archive with IsLogin set. Otherwise no company,
                // licence or user is changed.
                int idArch = dbArchivos.GetArchivoPorNombre(inter.Producto);
                if (idArch == 0)
                {
                    Resultado = "ERROR: Producto no existente";
                    return bReturn;
                }

                dbArchivos.Archivo archProd = new dbArchivos.Archivo(idArch, inter.Producto);
                if (!archProd.IsLogin)
                {
                    Resultado = "ERROR: Producto no protegido";
                    return bReturn;
                }

                // The company is looked up by the exchange's user name, then its password, email
                // and login are overwritten with the exchange values. An id of 0 after loading
                // means the company is new, which is reported through AddNewUsu.
                dbGarratixWeb.EmpresaWeb EW = new dbGarratixWeb.EmpresaWeb(0, null, inter.Usuario);
                EW.PWD = inter.Clave;
                EW.Email = inter.Email;
                EW.Login = inter.Usuario;
                if (EW.idEmpresaWeb == 0)
                {
                    AddNewUsu = true;
                }

                if (!EW.Guardar())
                {
                    Resultado = "ERROR: No es posible almacenar la empresa";
                    return bReturn;
                }

                // A new company's id is known only after Guardar, through NewIde; an existing
                // company keeps its id.
                int idEmpresaWeb = EW.idEmpresaWeb == 0 ? EW.NewIde : EW.idEmpresaWeb;
                int idLicencia = 0;
                // Every licence of the company gets the company login as its name and the company
                // password. The licence whose IDBASE matches the product, ignoring case, is also
                // reactivated with the new seats and dates and becomes idLicencia. If several
                // match, the last one wins.
                foreach (dbGarratixWeb.LicenciasWeb LW in dbGarratixWeb.GetLicenciasEmpresasWeb(idEmpresaWeb))
                {
                    if (LW.IDBASE.ToLower() == inter.Producto.ToLower())
                    {
                        EsNuevo = false; // Ya tiene licencia previamente, asignamos 
                        LW.Activo = true;
                        LW.IDBASE = inter.Producto;
                        LW.Puestos = inter.Puestos;
                        LW.FechaIniWeb = inter.Inicio;
                        LW.FechaFinWeb = inter.Fin;
                        idLicencia = LW.idLicenciaWeb;
                    }

                    LW.Nombre = EW.Login; //Actualizo el nombre de la licencia con el Login
                    LW.PWD = EW.PWD; //Actualizo PWD
                    LW.Guardar();
                }

                // With no matching licence, a new active one is created for the product, with
                // Licencia taken from its Identificador. A failed save stops the process with an
                // error.
                if (EsNuevo)
                {
                    dbGarratixWeb.LicenciasWeb LW = new dbGarratixWeb.LicenciasWeb(0, null, "");
                    LW.Activo = true;
                    LW.Nombre = EW.Login; //Actualizo el nombre de la licencia con el Login
                    LW.PWD = EW.PWD; //Actualizo PWD
                    LW.idEmpresaWeb = idEmpresaWeb;
                    LW.IDBASE = inter.Producto;
                    LW.Puestos = inter.Puestos;
                    LW.FechaIniWeb = inter.Inicio;
                    LW.FechaFinWeb = inter.Fin;
                    LW.Licencia = LW.Identificador;

                    if (!LW.Guardar())
                    {
                        Resultado = "ERROR: No es posible alamacenar la licencia";
                        return bReturn;
                    }
                    idLicencia = LW.idLicenciaWeb == 0 ? LW.NewIde : LW.idLicenciaWeb;
                }

                // lstusuA holds every user of the company and lstusu the users of this licence.
                // New users copy company users at the same position, so existing accounts are
                // carried over.
                List<dbUsuariosProg.Usuario> lstusuA = dbGarratixWeb.GetUsuariosEmpresasWeb(idEmpresaWeb);
                List<dbUsuariosProg.Usuario> lstusu = dbUsuariosProg.GetUsuariosLicencia(idLicencia);

                // The licence's users are brought to exactly Puestos. Example: 1 user and Puestos
                // 3 adds positions 1 and 2, copying company users 1 and 2 if they exist, otherwise
                // creating "Usuario2" and "Usuario3" as non-managers. With 4 users and Puestos 2,
                // positions 3 and then 2 are deleted from the end.
                if (lstusu.Count != inter.Puestos)
                {
                    //Añadir Nuevos
                    for (int n = lstusu.Count; n < inter.Puestos; n++)
                    {
                        dbUsuariosProg.Usuario U = new dbUsuariosProg.Usuario(0);
                        if (lstusuA.Count > n)
                        {
                            U.Copiar(lstusuA[n]);
                        }
                        else
                        {
                            // Position 0 is reached only when the licence has no users yet; that
                            // user is named Administrador and made manager.
                            U.Login = n == 0 ? "Administrador" : "Usuario" + (n + 1).ToString();
                            U.IsManager = n == 0;
                        }
                        U.idLicenciaWeb = idLicencia;
                        U.Guardar();
                    }

                    //Eliminar los sobrantes
                    for (int n = lstusu.Count - 1; n >= inter.Puestos; n--)
                    {
                        dbUsuariosProg.Usuario U = new dbUsuariosProg.Usuario(lstusu[n].idUsuario);
                        U.Borrar();
                    }

                    // With one seat, the remaining user is reset to Administrador with an empty
                    // password and no manager flag. With more seats, the first user is made
                    // manager. Both branches read the list again after the additions and
                    // deletions.
                    if (inter.Puestos == 1)
                    {
                        lstusu = dbUsuariosProg.GetUsuariosLicencia(idLicencia);
                        dbUsuariosProg.Usuario U = new dbUsuariosProg.Usuario(lstusu[0].idUsuario);
                        U.Login = "Administrador";
                        U.PWD = "";
                        U.IsManager = false;
                        U.Guardar();
                    }

                    if (inter.Puestos > 1)
                    {
                        lstusu = dbUsuariosProg.GetUsuariosLicencia(idLicencia);
                        dbUsuariosProg.Usuario U = new dbUsuariosProg.Usuario(lstusu[0].idUsuario);
                        U.IsManager = true;
                        U.Guardar();
                    }
                }

                // This runs even when the count already matched. A licence left with no users, for
                // example with Puestos 0, gets one Administrador manager with an empty password.
                if (dbUsuariosProg.GetUsuariosLicencia(idLicencia).Count == 0)
                {
                    dbUsuariosProg.Usuario U = new dbUsuariosProg.Usuario(0);
                    U.Login = "Administrador";
                    U.PWD = "";
                    U.IsManager = true;
                    U.idLicenciaWeb = idLicencia;
                    U.Guardar();
                }

                //Cargo HTML a enviar
                string Mensaje;
                // The email body comes from the Centro on-line.htm template in the application
                // folder, read as ISO-8859-1. A missing template stops with an error after the
                // company, licence and users have already been saved.
                string LeerPath = Util.GetAppPath() + "\\Centro on-line.htm";
                if (!System.IO.File.Exists(LeerPath))
                {
                    Resultado = "ERROR: No es existe la plantilla 'Centro on-line.htm'";
                    return bReturn;
                }

                Mensaje = System.IO.File.ReadAllText(LeerPath, System.Text.Encoding.GetEncoding("iso-8859-1"));
                // The placeholders are replaced with the product, the start and end dates in short
                // date form, the user name, the password and the seat count.
                Mensaje = Mensaje.Replace("[VAR_PRODUCTO]", inter.Producto);
                Mensaje = Mensaje.Replace("[VAR_INICIAL]", inter.Inicio.ToShortDateString());
                Mensaje = Mensaje.Replace("[VAR_FINAL]", inter.Fin.ToShortDateString());
                Mensaje = Mensaje.Replace("[VAR_NOMBRE]", inter.Usuario);
                Mensaje = Mensaje.Replace("[VAR_CLAVE]", inter.Clave);
                Mensaje = Mensaje.Replace("[VAR_PUESTOS]", inter.Puestos.ToString());

                // Sends through the centre's SMTP settings. A send failure leaves the result
                // false, so the record stays pending, and the next run repeats the whole process,
                // saving company, licence and users again.
                if (!Util.EnviarCorreo(
                    Util.dbSrc_CENTRO.FromSMTP,
                    inter.Email,
                    "Activación Centro on-line",
                    Mensaje,
                    Util.dbSrc_CENTRO.ServidorSMTP,
                    Util.dbSrc_CENTRO.PuertoSMTP,
                    Util.dbSrc_CENTRO.UseDefaultCredentials,
                    Util.dbSrc_CENTRO.UsuarioSMTP,
                    Util.dbSrc_CENTRO.PWDSMTP,
                    Util.dbSrc_CENTRO.EnableSsl,
                    "",
                    true))
                {
                    Resultado = "ERROR: No ha sido posible enviar el email a través de SMTP";
                    return bReturn;
                }

                bReturn = true; // Se ha creado o asignado la licencia el Centro Arktecweb on-line.
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, true);
            }
            finally
            {
                try
                {
                    if (inter != null)
                    {
                        // The log line reads "date time : OK." or "date time : ERROR…", with the
                        // current short date and time. It is inserted at the start of the existing
                        // Resultado, so the newest entry comes first, separated from older text by
                        // two spaces and a line break.
                        if (string.IsNullOrEmpty(Resultado))
                        {
                            Resultado = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " : " + "OK.";
                        }
                        else
                        {
                            Resultado = Resultado.Insert(0, DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " : ");
                        }

                        if (!string.IsNullOrEmpty(inter.Resultado))
                        {
                            Resultado += "  " + System.Environment.NewLine;
                        }

                        inter.Resultado = inter.Resultado.Insert(0, Resultado);
                        inter.Pendiente = (bReturn == false); //Se ejecutará de nuevo en siguiente proceso.
                        // An error while saving the record is reported and does not change the
                        // value returned.
                        inter.Guardar();
                    }
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
            }
            return bReturn;
        }

        /// <summary>
        /// Incluye los usuarios que accedieron al centro con versiones anteriores al 2021_v2
        /// </summary>
        /// <returns></returns>
        public static bool AddUsuariosCentro()
        {
            bool bReturn = false;
            int idLicenciaWeb2021 = 0;
            int idEmpresaWeb = 0;
            List<int> lstUsuarios = new List<int>();

            try
            {
                // Covers every licence of the two products, joined to its users, ordered by
                // company and then by IDBASE descending. Within a company, the Centro2021_v2 rows
                // therefore come before the Centro2021_v1 rows.
                string sqlC = "SELECT LicenciasWeb.idLicenciaWeb, LicenciasWeb.idEmpresaWeb, LicenciasWeb.IDBASE, Usuarios_CONS.idUsuario, Usuarios_CONS.Login, Usuarios_CONS.Nombre, LicenciasWeb.Puestos ";
                sqlC += "FROM   LicenciasWeb FULL OUTER JOIN Usuarios_CONS ON LicenciasWeb.idLicenciaWeb = Usuarios_CONS.idLicenciaWeb ";
                sqlC += "WHERE  (LicenciasWeb.IDBASE = 'Centro2021_v2') OR (LicenciasWeb.IDBASE = 'Centro2021_v1') ";
                sqlC += "ORDER BY LicenciasWeb.idEmpresaWeb, LicenciasWeb.IDBASE DESC ";
                DataTable dt = dbUtil.GetDataTable(Util.Sesion.GetBaseGarratix(false), sqlC, "Usuarios");

                for (int n = 0; n <= dt.Rows.Count; n++) // una fila vacía al final guarda la última empresa
                {
                    // Past the last row a new empty row is used. Its fields are DBNull, so it
                    // reads as company 0 and forces the last real company to be processed.
                    DataRow dr = n < dt.Rows.Count ? dt.Rows[n] : dt.NewRow();
                    string BASE = dbUtil.GetValdb(dr, "IDBASE", "");
                    int idLicenciaWeb = dbUtil.GetValdb(dr, "idLicenciaWeb", 0);
                    int idEW = dbUtil.GetValdb(dr, "idEmpresaWeb", 0);

                    // A change of company processes the previous one: if that company had a v2
                    // licence (bReturn true), each collected v1 user is copied into a new user on
                    // that licence. Example: company 5 with rows (v2, licence 20), (v1, user 7),
                    // (v1, user 8), followed by the empty row, copies users 7 and 8 to licence 20.
                    if (idEmpresaWeb != idEW)
                    {
                        // On the first row idEmpresaWeb is still 0, so this branch is taken there
                        // only when that row is also the last real row; bReturn is still false
                        // then, so nothing is copied.
                        if (idEmpresaWeb != 0 || n == dt.Rows.Count - 1) //Guardar
                        {
                            //Creo Nuevos Usuarios en Centro 2021
                            if (bReturn && idLicenciaWeb2021 > 0)
                            {
                                foreach (int idUsuario in lstUsuarios)
                                {
                                    dbUsuariosProg.Usuario Usu = new dbUsuariosProg.Usuario(idUsuario);
                                    dbUsuariosProg.Usuario UNew = new dbUsuariosProg.Usuario(0);
                                    UNew.Copiar(Usu);
                                    UNew.idLicenciaWeb = idLicenciaWeb2021;
                                    UNew.Guardar();
                                }
                            }
                            // Resets the state for the next company. lstUsuarios is cleared only
                            // when a v2 row is seen.
                            idLicenciaWeb2021 = 0;
                            bReturn = false;
                        }
                    }

                    // A v2 row marks the company as having the target licence and clears the user
                    // list, so only the v1 users that follow it are copied.
                    if (BASE == "Centro2021_v2")
                    {
                        idLicenciaWeb2021 = idLicenciaWeb;
                        bReturn = true;
                        lstUsuarios.Clear();
                    }

                    if (BASE == "Centro2021_v1")
                    {
                        int idUsuario = dbUtil.GetValdb(dr, "idUsuario", 0);
                        lstUsuarios.Add(idUsuario);
                    }
                    idEmpresaWeb = idEW;
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            // Returns true in every case; errors are only reported.
            return true;
        }

        #region Definición de tablas

        /// <summary>
        /// Table names for T_DB 0, in the same order as their field counts and their field entries.
        /// </summary>
        public static string[] namesTBL_GARRATIX = new string[] { "EmpresasWeb", "LicenciasWeb", "PuestosWeb", "ServidoresWeb", "CarpetasWeb", "ConfigWeb" };

        /// <summary>
        /// Fields per table, in table order. They add up to the 54 entries of InfFIELD_GARRATIX.
        /// </summary>
        public static int[] NumFIELD_GARRATIX = new int[] { 10, 19, 10, 8, 4, 3 };

        /// <summary>
        /// Each entry is "name|type|length", where a length of 0 means no size. The first entry of
        /// each table is the INT id that AddCampo turns into the key.
        /// </summary>
        public static string[] InfFIELD_GARRATIX = new string[]
        {
            "idEmpresaWeb|INT|0", "NIF|VARCHAR|255", "Nombre|VARCHAR|255", "Email|VARCHAR|255", "Telefono|VARCHAR|255", "Direccion|VARCHAR|255", "Login|VARCHAR|255", "PWD|VARCHAR|255", "Grupo|VARCHAR|255", "CodCliente|VARCHAR|255",
            "idLicenciaWeb|INT|0", "idEmpresaWeb|INT|0", "Identificador|VARCHAR|255", "Nombre|VARCHAR|255", "PWD|VARCHAR|255", "Programa|INT|0", "Licencia|VARCHAR|255", "Puestos|INT|0", "Modulos|INT|0", "NumArchivos|INT|0", "FechaIniWeb|DATETIME|0", "FechaFinWeb|DATETIME|0", "SIZE_DB|INT|0", "SIZE_ALL|INT|0", "IsDemo|BIT|0", "Server|VARCHAR|255", "Carpeta|VARCHAR|255", "Activo|BIT|0", "IDBASE|VARCHAR|255",
            "idPuestoWeb|INT|0", "idLicenciaWeb|INT|0", "idEmpresaWeb|INT|0", "HostAddress|VARCHAR|255", "HostName|VARCHAR|255", "Usuario|VARCHAR|255", "Fecha|DATETIME|0", "SessionID|VARCHAR|255", "Timeout|DATETIME|0", "Path|VARCHAR|255",
            "idServerWeb|INT|0", "Identificador|VARCHAR|255", "Nombre|VARCHAR|255", "Servidor|VARCHAR|255", "Usuario|VARCHAR|255", "PWD|VARCHAR|255", "SSPI|BIT|0", "SQL|INT|0",
            "idCarpetaWeb|INT|0", "Identificador|VARCHAR|255", "Nombre|VARCHAR|255", "Carpeta|VARCHAR|255",
            "idConfigWeb|INT|0", "Server|VARCHAR|255", "Carpeta|VARCHAR|255"
        };

        /// <summary>
        /// Tables for T_DB 1. GetListaArchivos reads Archivos_CONS from this set.
        /// </summary>
        public static string[] namesTBL_USUARIOWEB = new string[] { "General_CONS", "Opciones_CONS", "Usuarios_CONS", "Archivos_CONS", "FormMed_CONS", "GrupoUsuarios" };

        /// <summary>
        /// 4+36+30+14+7+5 add up to the 96 entries of InfFIELD_USUARIOWEB.
        /// </summary>
        public static int[] NumFIELD_USUARIOWEB = new int[] { 4, 36, 30, 14, 7, 5 };

        public static string[] InfFIELD_USUARIOWEB = new string[]
        {
            "idGeneral|INT|0", "Version|INT|0", "VersionApp|VARCHAR|255", "NameApp|VARCHAR|255",
            "idOpciones|INT|0", "idUsuario|INT|0", "CI|FLOAT|0", "NPrec|INT|0", "DEC_Ele|INT|0", "DEC_Rend|INT|0", "DEC_LDesc|INT|0", "DEC_Desc|INT|0", "DEC_Partid|INT|0", "DEC_NUni|INT|0", "DEC_LinMed|INT|0", "DEC_Medic|INT|0", "DEC_Import|INT|0", "DEC_Cap|INT|0", "DEC_Presup|INT|0", "DEC_Porc|INT|0", "MASC_MObra|VARCHAR|20", "MASC_Maq|VARCHAR|20", "MASC_Aux|VARCHAR|20", "MASC_Client|VARCHAR|20", "Logo|IMAGE|0", "ImpLogo|BIT|0", "TipoLogo|VARCHAR|20", "TxtResumen|BIT|0", "CarEsp|BIT|0", "CodAso|BIT|0", "TxtDescrip|BIT|0", "Fases|BIT|0", "Formulas|BIT|0", "CodPart|BIT|0", "OrdenList|INT|0", "MASC_Inform|VARCHAR|255", "FontName|VARCHAR|64", "FontSize|VARCHAR|64", "WidthLogo|FLOAT|0", "HeightLogo|FLOAT|0",
            "idUsuario|INT|0", "Login|VARCHAR|255", "PWD|VARCHAR|255", "IsManager|BIT|0", "IsActivo|BIT|0", "Nombre|VARCHAR|255", "Email1|VARCHAR|255", "Email2|VARCHAR|255", "NIF|VARCHAR|50", "TelefonoFijo|VARCHAR|50", "TelefonoMovil|VARCHAR|50", "Fax|VARCHAR|50", "Web|VARCHAR|50", "Calle|VARCHAR|255", "CP|VARCHAR|50", "Poblacion|VARCHAR|50", "Provincia|VARCHAR|50", "Pais|VARCHAR|50", "Foto|VARCHAR|255", "Cargo|VARCHAR|50", "Departamento|VARCHAR|50", "Acc_CrearArch|BIT|0", "Acc_EliminarArch|BIT|0", "Acc_CrearPrc|BIT|0", "Acc_EliminarPrc|BIT|0", "Acc_ModificarPrc|BIT|0", "Acc_CrearPart|BIT|0", "Acc_EliminarPart|BIT|0", "Acc_ModificarPart|BIT|0", "idLicenciaWeb|INT|0",
            "idArchivo|INT|0", "Codigo|VARCHAR|255", "Nombre|VARCHAR|255", "Resumen|VARCHAR|255", "NameDB|VARCHAR|255", "Server|VARCHAR|255", "Carpeta|VARCHAR|255", "IsLogin|BIT|0", "Titulo|VARCHAR|255", "Logo|VARCHAR|255", "Web|VARCHAR|255", "Publicado|DATETIME|0", "Public_V|DATETIME|0", "Vers_V|INT|0",
            "idFormMed|INT|0", "NombreForm|VARCHAR|255", "TextoAForm|VARCHAR|255", "TextoBForm|VARCHAR|255", "TextoCForm|VARCHAR|255", "TextoDForm|VARCHAR|255", "FormMed|VARCHAR|255",
            "idGrupoUsuario|INT|0", "Nombre|VARCHAR|255", "idPadre|INT|0", "IsManager|BIT|0", "Descripcion|VARCHAR|255"
        };

        /// <summary>
        /// Tables created in each file database: T_DB 2 and any type without its own case.
        /// </summary>
        public static string[] namesTBL_ARCHIVO = new string[] { "General", "Precios", "Partidas", "HojaFinal", "Articulos" };

        /// <summary>
        /// 33+38+52+5+5 add up to 133 entries. Partidas holds 16 fields plus four groups of nine,
        /// numbered _0 to _3.
        /// </summary>
        public static int[] NumFIELD_ARCHIVO = new int[] { 33, 38, 52, 5, 5 };

        /// <summary>
        /// MEMO entries become VARCHAR(8000) in AddCampo, while TEXT stays TEXT.
        /// </summary>
        public static string[] InfFIELD_ARCHIVO = new string[]
        {
            "idGeneral|INT|0", "Version|INT|0", "CI|FLOAT|0", "NPrec|INT|0", "DEC_Ele|INT|0", "DEC_Rend|INT|0", "DEC_LDesc|INT|0", "DEC_Desc|INT|0", "DEC_Partid|INT|0", "DEC_NUni|INT|0", "DEC_LinMed|INT|0", "DEC_Medic|INT|0", "DEC_Import|INT|0", "DEC_Cap|INT|0", "DEC_Presup|INT|0", "DEC_Porc|INT|0", "MASC_MObra|VARCHAR|20", "MASC_Maq|VARCHAR|20", "MASC_Aux|VARCHAR|20", "MASC_Client|VARCHAR|20", "DescPrec|BIT|0", "NDescPrec|INT|0", "AntDescPrec|BIT|0", "DescMed|BIT|0", "NDescMed|INT|0", "AntDescMed|BIT|0", "BasePrecios|VARCHAR|255", "p_a|BIT|0", "TextoFinal|TEXT|0", "Cabecera|VARCHAR|255", "Rotulos|TEXT|0", "VersionApp|VARCHAR|255", "NameApp|VARCHAR|255",
            "idPrecio|INT|0", "Precio|VARCHAR|255", "Ud|VARCHAR|255", "Resumen|VARCHAR|255", "IsRaiz|BIT|0", "Preuni_0|MEMO|0", "Preuni_1|MEMO|0", "Preuni_2|MEMO|0", "Preuni_3|MEMO|0", "Unitar|FLOAT|0", "Descripcion|TEXT|0", "medici_ELE|FLOAT|0", "import_ELE|FLOAT|0", "IsPrcAux|BIT|0", "IsPrcEle|BIT|0", "TipoPrecio|INT|0", "DefParam|TEXT|0", "PreDes_0|TEXT|0", "PreDes_1|TEXT|0", "PreDes_2|TEXT|0", "PreDes_3|TEXT|0", "RendDes_0|TEXT|0", "RendDes_1|TEXT|0", "RendDes_2|TEXT|0", "RendDes_3|TEXT|0", "prelin|TEXT|0", "parlin|TEXT|0", "Imagenes|TEXT|0", "TipoDoc|TEXT|0", "ArchDoc|TEXT|0", "DesDoc|TEXT|0", "URLImagenes|TEXT|0", "CE|FLOAT|0", "ECO2|FLOAT|0", "Parrafo|TEXT|0", "Seccion|TEXT|0", "Ambito|TEXT|0", "Fabricante|TEXT|0",
            "idPartida|INT|0", "Partida|VARCHAR|255", "Precio|VARCHAR|255", "Meduni_0|FLOAT|0", "Meduni_1|FLOAT|0", "Meduni_2|FLOAT|0", "Meduni_3|FLOAT|0", "Factor|FLOAT|0", "ImportCalc|FLOAT|0", "IsExpand|BIT|0", "NombreForm|VARCHAR|255", "TextoAForm|VARCHAR|255", "TextoBForm|VARCHAR|255", "TextoCForm|VARCHAR|255", "TextoDForm|VARCHAR|255", "FormMed|VARCHAR|255",
            "BIM_0|TEXT|0", "Fase_0|TEXT|0", "Formula_0|TEXT|0", "Texto_0|TEXT|0", "Numero_0|TEXT|0", "Largo_0|TEXT|0", "Ancho_0|TEXT|0", "Alto_0|TEXT|0", "Parmed_0|TEXT|0",
            "BIM_1|TEXT|0", "Fase_1|TEXT|0", "Formula_1|TEXT|0", "Texto_1|TEXT|0", "Numero_1|TEXT|0", "Largo_1|TEXT|0", "Ancho_1|TEXT|0", "Alto_1|TEXT|0", "Parmed_1|TEXT|0",
            "BIM_2|TEXT|0", "Fase_2|TEXT|0", "Formula_2|TEXT|0", "Texto_2|TEXT|0", "Numero_2|TEXT|0", "Largo_2|TEXT|0", "Ancho_2|TEXT|0", "Alto_2|TEXT|0", "Parmed_2|TEXT|0",
            "BIM_3|TEXT|0", "Fase_3|TEXT|0", "Formula_3|TEXT|0", "Texto_3|TEXT|0", "Numero_3|TEXT|0", "Largo_3|TEXT|0", "Ancho_3|TEXT|0", "Alto_3|TEXT|0", "Parmed_3|TEXT|0",
            "idHojaFinal|INT|0", "Concepto|VARCHAR|255", "CoefImp|FLOAT|0", "Clave|VARCHAR|32", "Orden|INT|0",
            "idArticulo|INT|0", "Articulo|VARCHAR|255", "Texto|TEXT|0", "CodigosAsociados|TEXT|0", "TextoCTE|TEXT|0"
        };

        /// <summary>
        /// The single table for T_DB 3.
        /// </summary>
        public static string[] namesTBL_ACTIVACIONESWEB = new string[] { "Intercambio" };

        /// <summary>
        /// One count for the single table, matching the ten entries below.
        /// </summary>
        public static int[] NumFIELD_ACTIVACIONESWEB = new int[] { 10 };

        public static string[] InfFIELD_ACTIVACIONESWEB = new string[]
        {
            "idIntercambio|INT|0", "Email|VARCHAR|255", "Inicio|DATETIME|0", "Fin|DATETIME|0", "Usuario|VARCHAR|255", "Clave|VARCHAR|255", "Producto|VARCHAR|255", "Puestos|INT|0", "Pendiente|BIT|0", "Resultado|TEXT|0"
        };

        /// <summary>
        /// The table has the same name as its database in OpenBaseEstadisticasWeb.
        /// </summary>
        public static string[] namesTBL_ESTADISTICAS = new string[] { "Estadísticas" };

        /// <summary>
        /// One count for the single table, matching the seven entries below.
        /// </summary>
        public static int[] NumFIELD_ESTADISTICAS = new int[] { 7 };

        /// <summary>
        /// Several column names contain spaces and accents; AddCampo brackets every name, so they
        /// are written as they stand.
        /// </summary>
        public static string[] InfFIELD_ESTADISTICAS = new string[]
        {
            "ID|INT|0", "Fecha de consulta|DATETIME|0", "Base de precios|TEXT|0", "Fabricante|TEXT|0", "Código de concepto|TEXT|0", "Código de usuario|TEXT|0", "Modo de acceso|TEXT|0"
        };

        #endregion
    }
}
