/*
 * Gives the host access to GEST files and record cursors, SQL Server databases, cached SQL tables,
 * the Centro on-line bases and query statistics. Open GEST connections and cursors live in Handles
 * tables and reach the host as IntPtr numbers, so later calls find them only by number;
 * CloseFileNET also closes every cursor opened on its file. Server work goes through Cadena,
 * Comando, Escalar and Ejecutar, which open a fresh connection for each call and bind values as
 * @n, @v1 and so on. Tables loaded by OpenTblSQL stay in tablasSQL until CloseTblSQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>Archivos GEST y sus registros, bases SQL Server, Centro on-line y estadísticas</summary>
    public partial class ManagedClass
    {
        /// <summary>Objetos que el anfitrión solo ve como un IntPtr: números desde 1, nunca reutilizados</summary>
        private sealed class Handles<T> where T : class
        {
            /// <summary>
            /// Numbers are stored as long and handed out as IntPtr; 0 is never assigned, so
            /// IntPtr.Zero always means no object.
            /// </summary>
            private readonly Dictionary<long, T> tabla = new Dictionary<long, T>();
            /// <summary>
            /// The last number handed out only grows, so a freed number is not reused: add A (1),
            /// add B (2), remove 1, and adding C gets 3.
            /// </summary>
            private long ultimo;

            public IntPtr Add(T o)
            {
                // Adding an object already in the table returns its old number. Otherwise
                // FirstOrDefault yields the default pair, whose key of 0 means not found.
                long h = tabla.FirstOrDefault(kv => kv.Value == o).Key;
                if (h == 0) tabla[h = ++ultimo] = o;
                return new IntPtr(h);
            }

            /// <summary>
            /// An unknown or zero handle reads as null, which callers treat as nothing to do.
            /// </summary>
            public T this[IntPtr h] => tabla.TryGetValue(h.ToInt64(), out T o) ? o : null;

            public void Remove(IntPtr h) => tabla.Remove(h.ToInt64());

            /// <summary>
            /// ToList copies the matching handles first, because CloseFileNET removes them from
            /// tabla while looping, and a Dictionary must not change during enumeration.
            /// </summary>
            public List<IntPtr> Where(Func<T, bool> f) => tabla.Where(kv => f(kv.Value)).Select(kv => new IntPtr(kv.Key)).ToList();
        }

        /// <summary>
        /// These hold the open GEST connections and the cursors opened on them; tablasSQL caches
        /// loaded tables under ClaveTabla keys.
        /// </summary>
        private readonly Handles<Util.cnnGest> archivos = new Handles<Util.cnnGest>();
        private readonly Handles<RegistrosGest> registros = new Handles<RegistrosGest>();
        private readonly Dictionary<string, DataTable> tablasSQL = new Dictionary<string, DataTable>();

        #region Archivos GEST y cursor de registros

        public IntPtr OpenFileNET(String fpName, String fpPassword) => Com(() =>
        {
            // If Get_cnnGestAbierto returns a connection already in the table, the host gets its
            // existing handle; null becomes IntPtr.Zero.
            Util.cnnGest cnn = dbUtil.Get_cnnGestAbierto(fpName, fpPassword);
            return cnn == null ? IntPtr.Zero : archivos.Add(cnn);
        });

        /// <summary>Cierra el archivo (si fpName es el suyo), sus registros abiertos y su handle</summary>
        public void CloseFileNET(String fpName, IntPtr ptr) => Com(() =>
        {
            Util.cnnGest cnn = archivos[ptr];
            // The name must match the connection's m_FileGest, ignoring case; otherwise nothing is
            // closed. Cursors are closed before the connections they read from.
            if (cnn == null || !string.Equals(cnn.m_FileGest, fpName, StringComparison.OrdinalIgnoreCase)) return;
            registros.Where(r => r.cnn == cnn).ForEach(CloseRecord);
            dbUtil.CloseFile_GEST(cnn.cnn_mdb);
            cnn.cnn_sql?.Close();
            // cnn may be the same object as cnn_mdb, which CloseFile_GEST has already handled, so
            // cnn is closed only when it is a different object.
            if (cnn.cnn != cnn.cnn_mdb) cnn.cnn?.Close();
            Util.Sesion.m_ListGest.Remove(cnn);
            archivos.Remove(ptr);
        });

        /// <summary>El archivo pasa a ser la base GEST actual de la sesión (Util.dbSrc)</summary>
        public void MarcaBaseActiva(IntPtr ptr) => Com(() =>
        {
            Util.cnnGest cnn = archivos[ptr];
            if (cnn != null) Util.dbSrc = cnn;
        });

        public void LibBasesGarratix() => Com(dbUtil.Lib_cnnGest);

        public IntPtr OpenRecord(IntPtr ptr, String lpstrExec) => Com(() =>
        {
            Util.cnnGest cnn = archivos[ptr];
            // Each call creates a new RegistrosGest, so every cursor gets its own handle, even for
            // the same query.
            return cnn == null ? IntPtr.Zero : registros.Add(new RegistrosGest(cnn, lpstrExec));
        });

        public void CloseRecord(IntPtr pt_record) => Com(() =>
        {
            registros[pt_record]?.Dispose();
            registros.Remove(pt_record);
        });

        /// <summary>
        /// An unknown cursor returns fallo without running f; otherwise f runs inside Com, which is
        /// also given fallo.
        /// </summary>
        private T Reg<T>(IntPtr pt_record, Func<RegistrosGest, T> f, T fallo = default)
        {
            RegistrosGest r = registros[pt_record];
            return r == null ? fallo : Com(() => f(r), fallo);
        }

        public int GetRecordCount(IntPtr pt_record) => Reg(pt_record, r => r.Count);
        public int SetCurrentIndex(IntPtr pt_record, String lpszIndex) => Reg(pt_record, r => r.SetCurrentIndex(lpszIndex) ? 1 : 0);
        public bool MoveFirst(IntPtr pt_record) => Reg(pt_record, r => r.MoveFirst());
        public bool MoveNext(IntPtr pt_record) => Reg(pt_record, r => r.MoveNext());
        public bool FindFirst(IntPtr pt_record, String lpszFilter) => Reg(pt_record, r => r.Find(lpszFilter, false));
        public bool FindFirstField(IntPtr pt_record, String Field, String val) => Reg(pt_record, r => r.FindField(Field, val));
        public bool FindNext(IntPtr pt_record, String lpszFilter) => Reg(pt_record, r => r.Find(lpszFilter, true));
        /// <summary>
        /// End of file is the fallback, so a host loop waiting for IsEOF stops on a closed or
        /// unknown cursor.
        /// </summary>
        public bool IsEOF(IntPtr pt_record) => Reg(pt_record, r => r.IsEOF, true);
        public IntPtr GetFieldValue(IntPtr pt_record, String lpFieldName) => Reg(pt_record, r => r.Buffer(lpFieldName));

        public void GetFieldValue_dbDouble(IntPtr pt_record, String lpFieldName, IntPtr lstr) => Reg(pt_record, r =>
        {
            object v = r.Valor(lpFieldName);
            // Writes the double's 8 IEEE bytes into host memory, e.g. 2.5 as 0x4004000000000000.
            // Null or DBNull becomes 0, and a zero pointer writes nothing. The returned 0 only
            // gives Reg a result type.
            if (lstr != IntPtr.Zero) Marshal.WriteInt64(lstr, BitConverter.DoubleToInt64Bits(v == null || v is DBNull ? 0 : Convert.ToDouble(v)));
            return 0;
        });

        public void GetFieldValue_dbText(IntPtr pt_record, String lpFieldName, IntPtr lstr, int lon) => Reg(pt_record, r => Util.CopiarABuffer(r.Texto(lpFieldName), lstr, lon));

        /// <summary>
        /// For Access, the restrictions are catalog, schema, TABLE_NAME and type TABLE; for SQL
        /// Server, the name is looked up in INFORMATION_SCHEMA.TABLES.
        /// </summary>
        public bool ExisteTable(IntPtr ptr, String strTableName) => Com(() => EsquemaGest(archivos[ptr], "INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @n", System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, strTableName, "TABLE" }, strTableName), false);

        /// <summary>Si existe un índice de ese nombre en el archivo</summary>
        public bool ExisteIndex(IntPtr ptr, String strTableName) => Com(() => EsquemaGest(archivos[ptr], "sys.indexes WHERE name = @n", System.Data.OleDb.OleDbSchemaGuid.Indexes, new object[] { null, null, strTableName, null, null }, strTableName), false);

        /// <summary>Si el esquema del archivo GEST tiene el objeto: en SQL Server por la consulta, en Access por el esquema OLE DB</summary>
        private static bool EsquemaGest(Util.cnnGest cnn, string desde, Guid esquema, object[] restricciones, string nombre)
        {
            // A null connection, as from an unknown handle, gives false.
            if (cnn == null) return false;
            // SQL Server files are queried in their DatabaseName with the name bound as @n; a
            // count above 0 means found.
            if (cnn.IsSQLDatabase) return Convert.ToInt32(Escalar(cnn.DatabaseName, "SELECT COUNT(*) FROM " + desde, nombre)) > 0;
            return cnn.cnn_mdb != null && cnn.cnn_mdb.GetOleDbSchemaTable(esquema, restricciones).Rows.Count > 0;
        }

        public void AlertasGestDoc(bool Activar) => Com(() => Util.AlertasGestDoc(Activar));

        #endregion

        #region Configuración y modo de la base

        public int IniconfigBase(String ArchConfig) => Com(() =>
        {
            // The steps run in order: set the file name, read the configuration, then load the
            // current base and the Centro base.
            ConfigBase.FileName = ArchConfig;
            ConfigBase.Read();
            Util.LoadBaseDatosActual();
            Util.LoadBaseDatosActual_CENTRO();
            return true;
        });

        public int IsSqlServer() => Com(() => Util.IsSqlServer(false));
        public void NOTSqlServer() => Util.dbSrc.SQLDatabase = false;

        public int GetConnection(String Base, ref String Connection)
        {
            try
            {
                // Unlike Cadena, this passes the session's SQLDatabase flag and true as the first
                // two arguments, so its string can differ from the one the private helpers open.
                Connection = Util.GetCadenaConexion(Util.dbSrc.SQLDatabase, true, Base, Util.dbSrc.Servidor, Util.dbSrc.SSPI, Util.dbSrc.Usuario, Util.dbSrc.Contraseña, Util.dbSrc.SQL);
                return 1;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
                return 0;
            }
        }

        public int GetServer(ref String Server)
        {
            Server = Util.GetServer();
            // Returns 1 when a server name was found and 0 when it is empty.
            return Server.Length > 0 ? 1 : 0;
        }

        #endregion

        #region Bases del servidor SQL

        /// <summary>
        /// Every server call here builds its string from the session's server, login and SQL
        /// settings, always with true and false as the first two arguments; only the database name
        /// changes.
        /// </summary>
        private static string Cadena(string Base) => Util.GetCadenaConexion(true, false, Base, Util.dbSrc.Servidor, Util.dbSrc.SSPI, Util.dbSrc.Usuario, Util.dbSrc.Contraseña, Util.dbSrc.SQL);

        private static SqlCommand Comando(SqlConnection c, string sql, string[] valores)
        {
            SqlCommand cmd = new SqlCommand(sql, c);
            // The first value binds to @n and the rest to @v1, @v2 and so on. A null value is sent
            // as an empty string, so it matches empty text, not NULL.
            for (int n = 0; n < valores.Length; n++) cmd.Parameters.AddWithValue(n == 0 ? "@n" : "@v" + n, valores[n] ?? "");
            return cmd;
        }

        /// <summary>Primer valor de la consulta en la base; los valores son los parámetros @n, @v1, @v2...</summary>
        private static object Escalar(string Base, string sql, params string[] valores)
        {
            // ExecuteScalar gives null when no row comes back, which Convert.ToInt32 turns into 0
            // for the COUNT checks.
            using (SqlConnection c = new SqlConnection(Cadena(Base)))
            {
                c.Open();
                using (SqlCommand cmd = Comando(c, sql, valores)) return cmd.ExecuteScalar();
            }
        }

        private static int Ejecutar(string Base, string sql, params string[] valores)
        {
            using (SqlConnection c = new SqlConnection(Cadena(Base)))
            {
                c.Open();
                using (SqlCommand cmd = Comando(c, sql, valores)) return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Quotes a name as a SQL Server identifier, doubling any closing bracket: Obra]1 becomes
        /// [Obra]]1], and null becomes [].
        /// </summary>
        private static string Corchetes(string nombre) => "[" + (nombre ?? "").Replace("]", "]]") + "]";

        public int ExisteBase(String Base) => Com(() => Util.ExisteBase(Base));

        /// <summary>Crea en el servidor la base de una obra con sus tablas (General, Precios, Partidas, HojaFinal, Articulos)</summary>
        public int CreateBase(String Base) => Com(() =>
        {
            // The SQL flag becomes version 2014 when set and 2000 otherwise, the same mapping that
            // GetListBases and OpenTblSQL use.
            dbSrc_C src = new dbSrc_C { DatabaseName = Base, Servidor = Util.dbSrc.Servidor, SSPI = Util.dbSrc.SSPI, Usuario = Util.dbSrc.Usuario, Contraseña = Util.dbSrc.Contraseña, SQL = Util.dbSrc.SQL ? 2014 : 2000 };
            Util.Sesion.m_ListBases.Clear();
            return dbUtil.CreateDatabase(src);
        });

        public int DeleteBase(String Base) => Com(() =>
        {
            if (!Util.ExisteBase(Base)) return false;
            Util.Sesion.m_ListBases.Clear();
            // Both commands run on master because a connection cannot drop the database it is
            // using. SINGLE_USER WITH ROLLBACK IMMEDIATE first rolls back and disconnects other
            // sessions, which would otherwise make DROP fail. The result then rechecks that the
            // base is gone.
            Ejecutar("master", "ALTER DATABASE " + Corchetes(Base) + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE");
            Ejecutar("master", "DROP DATABASE " + Corchetes(Base));
            return !Util.ExisteBase(Base);
        });

        /// <summary>Ejecuta la orden en la base; con Count devuelve las filas leídas o afectadas</summary>
        public int EjecutarSQL(String m_SQL, String NameBase, bool Count) => Com(() =>
        {
            using (SqlConnection c = new SqlConnection(Cadena(NameBase)))
            {
                c.Open();
                using (SqlCommand cmd = new SqlCommand(m_SQL, c))
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    int filas = 0;
                    // Reads every result set to count its rows. RecordsAffected is -1 for a plain
                    // SELECT, so Max picks the rows read: a SELECT of 5 rows gives 5 and an UPDATE
                    // of 3 rows gives 3. Without Count, the result is 1.
                    do { while (r.Read()) filas++; } while (r.NextResult());
                    return Count ? Math.Max(filas, r.RecordsAffected) : 1;
                }
            }
        });

        public int SelectArchivoSQL(int TipoBase, String NameBaseIn, ref String NameBaseOut, bool crear, String ListBases, ref bool IsFiltrOpenSQL, ref bool IsArchEjemplOpenSQL)
        {
            try
            {
                // The dialog starts from the host's values, and the ref outputs change only when a
                // base was chosen.
                using (OpenArchSQ f = new OpenArchSQ(TipoBase, NameBaseIn, IsFiltrOpenSQL, ListBases ?? "") { IsArchEjemplo = IsArchEjemplOpenSQL })
                {
                    if (f.ShowDialog() != DialogResult.OK || f.BaseResult.Length == 0) return 0;
                    NameBaseOut = f.BaseResult;
                    IsFiltrOpenSQL = f.IsFiltr;
                    IsArchEjemplOpenSQL = f.IsArchEjemplo;
                }
                // With crear in SQL Server mode, a base that does not exist yet is created and
                // CreateBase's result is returned; otherwise the result is 1.
                return crear && Util.dbSrc.SQLDatabase && !Util.ExisteBase(NameBaseOut) ? CreateBase(NameBaseOut) : 1;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
                return 0;
            }
        }

        private const string TBL_ACTUALIZACION = "ActualizacionTablas";

        /// <summary>Anota en la base la hora del servidor como última modificación de la tabla</summary>
        public int SetUpdateTblBase(String NameBase, String NameTbl) => Com(() =>
        {
            // The tracking table is created on first use. The table's row is then updated, or
            // inserted when the update touches no row.
            if (Convert.ToInt32(Escalar(NameBase, "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @n", TBL_ACTUALIZACION)) == 0)
                Ejecutar(NameBase, "CREATE TABLE " + TBL_ACTUALIZACION + " (NombreTabla NVARCHAR(128) NOT NULL PRIMARY KEY, Fecha DATETIME NOT NULL)");
            if (Ejecutar(NameBase, "UPDATE " + TBL_ACTUALIZACION + " SET Fecha = GETDATE() WHERE NombreTabla = @n", NameTbl) == 0)
                Ejecutar(NameBase, "INSERT INTO " + TBL_ACTUALIZACION + " (NombreTabla, Fecha) VALUES (@n, GETDATE())", NameTbl);
            return true;
        });

        /// <summary>
        /// Returns the server time as an OLE Automation date, or 0 on failure, taken from the same
        /// server as the GETDATE stamps that IsRequeryBase compares it with. There, a missing row
        /// or a NULL date fails the DateTime test and reads as no change.
        /// </summary>
        public double GetDateServer() => Com(() => Convert.ToDateTime(Escalar("master", "SELECT GETDATE()")).ToOADate(), 0.0);

        /// <summary>1 si la tabla se modificó después de date (fecha del servidor de GetDateServer)</summary>
        public int IsRequeryBase(String NameBase, String NameTbl, double date) => Com(() =>
            Escalar(NameBase, "SELECT Fecha FROM " + TBL_ACTUALIZACION + " WHERE NombreTabla = @n", NameTbl) is DateTime f && f.ToOADate() > date);

        public int GetListBases(ref String List, int TipoBase)
        {
            try
            {
                // A null list from dbUtil becomes empty, giving "" and 0; otherwise the names are
                // joined with | and their count is returned.
                string[] bases = dbUtil.basesDeDatosSQL(Util.dbSrc.Servidor, Util.dbSrc.SSPI, Util.dbSrc.Usuario, Util.dbSrc.Contraseña, Util.dbSrc.SQL ? 2014 : 2000) ?? new string[0];
                List = string.Join("|", bases);
                return bases.Length;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
                return 0;
            }
        }

        /// <summary>Versión del servidor como año (2000, 2005, 2008, 2012, 2014...)</summary>
        public int GetVersionServer() => Com(() =>
        {
            using (SqlConnection c = new SqlConnection(Cadena("master")))
            {
                c.Open();
                // The major version maps to a year: 8 to 2000, 9 to 2005, 12 to 2014 and 16 to
                // 2022. Anything past the table's end gives 2025, and anything below 8 is returned
                // as is.
                int v = Util.ToInt32(c.ServerVersion.Split('.')[0]);
                int[] años = { 2000, 2005, 2008, 2012, 2014, 2016, 2017, 2019, 2022, 2025 };
                return v < 8 ? v : años[Math.Min(v - 8, años.Length - 1)];
            }
        });

        public int ExisteView(String NameBase, String lpstrViewName) => Com(() => Convert.ToInt32(Escalar(NameBase, "SELECT COUNT(*) FROM INFORMATION_SCHEMA.VIEWS WHERE TABLE_NAME = @n", lpstrViewName)) > 0);

        /// <summary>
        /// The key is lower-cased so that lookups ignore case: Obra1 and Precios give
        /// obra1|precios.
        /// </summary>
        private static string ClaveTabla(string NameBase, string strTable) => (NameBase + "|" + strTable).ToLowerInvariant();

        /// <summary>Carga y guarda la tabla (o lo que devuelva SQLSelect, si viene) para BuscaDatosTblSQL</summary>
        public int OpenTblSQL(String NameBase, String strTable, String SQLSelect) => Com(() =>
        {
            DataTable dt;
            // Without SQLSelect, the whole table is loaded through dbUtil. With it, the query's
            // rows are cached under the same table key and replace any earlier load. A null result
            // leaves the cache as it was.
            if (string.IsNullOrEmpty(SQLSelect))
            {
                dt = dbUtil.GetDataTable_SQL(Util.dbSrc.Servidor, NameBase, Util.dbSrc.SSPI, Util.dbSrc.Usuario, Util.dbSrc.Contraseña, strTable, false, "", Util.dbSrc.SQL ? 2014 : 2000);
            }
            else
            {
                dt = new DataTable(strTable);
                using (SqlDataAdapter a = new SqlDataAdapter(SQLSelect, Cadena(NameBase))) a.Fill(dt);
            }
            if (dt == null) return false;
            tablasSQL[ClaveTabla(NameBase, strTable)] = dt;
            return true;
        });

        /// <summary>
        /// Remove gives false when nothing was cached under that key.
        /// </summary>
        public int CloseTblSQL(String NameBase, String strTable) => Com(() => tablasSQL.Remove(ClaveTabla(NameBase, strTable)));

        /// <summary>Primera fila de la tabla guardada (se abre si no lo está) que cumple el filtro SQLSelect; devuelve campo1 y campo2</summary>
        public int BuscaDatosTblSQL(String NameBase, String strTable, String SQLSelect, String campo1, String campo2, ref String valor1, ref String valor2)
        {
            try
            {
                // The table is loaded whole on first use. SQLSelect here is a DataTable.Select
                // filter expression, not SQL; a null or empty filter selects every row, so the
                // first row is used.
                if (!tablasSQL.ContainsKey(ClaveTabla(NameBase, strTable)) && OpenTblSQL(NameBase, strTable, "") == 0) return 0;
                DataRow fila = tablasSQL[ClaveTabla(NameBase, strTable)].Select(SQLSelect ?? "").FirstOrDefault();
                // With no matching row, the ref values keep what the host passed; an empty field
                // name yields an empty value.
                if (fila == null) return 0;
                valor1 = string.IsNullOrEmpty(campo1) ? "" : dbUtil.GetValdb(fila, campo1, "");
                valor2 = string.IsNullOrEmpty(campo2) ? "" : dbUtil.GetValdb(fila, campo2, "");
                return 1;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
                return 0;
            }
        }

        public int GetDatosPartida(String NameBase, String CodPartida, ref String CodPrecio, ref String Ud, ref String Resumen)
        {
            try
            {
                using (SqlConnection c = new SqlConnection(Cadena(NameBase)))
                {
                    c.Open();
                    // Only the first row with that code is read. The result is 0 when no partida
                    // with that code has a price in Precios, since the join is inner.
                    using (SqlCommand cmd = Comando(c, "SELECT Partidas.Precio, Precios.Ud, Precios.Resumen FROM Partidas INNER JOIN Precios ON Precios.Precio = Partidas.Precio WHERE Partidas.Partida = @n", new[] { CodPartida }))
                    using (SqlDataReader r = cmd.ExecuteReader())
                    {
                        if (!r.Read()) return 0;
                        CodPrecio = r[0].ToString();
                        Ud = r[1].ToString();
                        Resumen = r[2].ToString();
                        return 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
                return 0;
            }
        }

        public int ExistePartida(String NameBase, String CodPartida) => Com(() => Convert.ToInt32(Escalar(NameBase, "SELECT COUNT(*) FROM Partidas WHERE Partida = @n", CodPartida)) > 0);

        public int ISRestoreBaseGest(String NameBase) => 0;

        #endregion

        #region Centro on-line

        /// <summary>Abre la base de obra del Centro; Version, Texto y Descrip son la versión, el título y el resumen de su archivo</summary>
        public bool OpenBaseCentro(string Base, ref Int32 Version, IntPtr Texto, IntPtr Descrip)
        {
            try
            {
                // Base is passed as both arguments. Without a matching obra source in the session,
                // the method returns false before reading the archive's data into the host buffers
                // of Util.MAX_BUFFER.
                dbUtil.OpenArchivo(Base, Base);
                if (Util.Sesion.GetdbSrcObra(Base, null) == null) return false;
                dbArchivos.Archivo a = new dbArchivos.Archivo(dbArchivos.GetArchivoPorNombre(Base), Base);
                Version = a.Vers_V;
                Util.CopiarABuffer(a.Titulo, Texto, Util.MAX_BUFFER);
                Util.CopiarABuffer(a.Resumen, Descrip, Util.MAX_BUFFER);
                return true;
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
                return false;
            }
        }

        /// <summary>Anota una consulta (código del concepto y fabricante) en las estadísticas locales</summary>
        public void AddEstadisticasCentro(String CodSel, String Resumen, String comerc) => Com(() =>
        {
            // A record built with id 0 on the local statistics connection gets only the concept
            // code and the maker; null arguments are stored as empty text.
            Estadisticas.DataHelper.Estadisticas e = new Estadisticas.DataHelper.Estadisticas(new Estadisticas.DataHelper(Estadisticas.GetNameBaseEstadisticas()).cnn, 0);
            e.dr["Codigoconcepto"] = CodSel ?? "";
            e.dr["Fabricante"] = comerc ?? "";
            e.Guardar();
        });

        /// <summary>Pasa las estadísticas locales, campo a campo por su nombre, a la base de estadísticas del Centro y borra las pasadas</summary>
        public void AddEstadisticasCentroServer() => Com(() =>
        {
            // Nothing is sent when the Centro statistics base cannot be opened, and a missing
            // local table gives an empty loop.
            if (!dbUtil.OpenBaseEstadisticasWeb()) return;
            Estadisticas.DataHelper local = new Estadisticas.DataHelper(Estadisticas.GetNameBaseEstadisticas());
            foreach (DataRow fila in local.GetTable("Estadisticas", true)?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>())
            {
                Estadisticas.DataHelper.Estadisticas l = new Estadisticas.DataHelper.Estadisticas(local.cnn, Util.ToInt32(fila["ID"]));
                dbGarratixWeb.Estadisticas e = new dbGarratixWeb.Estadisticas(0);
                e.Fechaconsulta = l.Fechaconsulta; e.Baseprecios = l.Baseprecios; e.Fabricante = l.Fabricante;
                e.Codigoconcepto = l.Codigoconcepto; e.Codigousuario = l.Codigousuario; e.Modoacceso = l.Modoacceso;
                // Six fields are copied by name. The local row is deleted only after the Centro
                // save succeeds, so failed rows are tried again on the next call.
                if (e.Guardar()) l.Borrar();
            }
        });

        public void GetDatUpdate(IntPtr VersionApp, IntPtr FileNameApp) => Com(() =>
        {
            // The user base is opened only when the session does not hold one yet.
            if (Util.Sesion.GetBaseUsuarioWeb() == null) dbUtil.OpenBaseUsuarioWeb();
            dbGeneralUsuarioWeb.GenUsuarioWeb g = new dbGeneralUsuarioWeb.GenUsuarioWeb();
            Util.CopiarABuffer(dbUtil.GetValdb(g.dr, "VersionApp", ""), VersionApp, Util.MAX_BUFFER);
            Util.CopiarABuffer(dbUtil.GetValdb(g.dr, "NameApp", ""), FileNameApp, Util.MAX_BUFFER);
        });

        public void OpenMasterGarratix() => Com(() =>
        {
            dbUtil.OpenBaseGarratix();
            if (Util.Sesion.GetBaseUsuarioWeb() == null) dbUtil.OpenBaseUsuarioWeb();
        });

        /// <summary>Cierra y olvida las bases del Centro que abrió OpenMasterGarratix</summary>
        public void CloseMasterGarratix() => Com(() =>
        {
            // Null bases or connections are skipped. Clearing the four session slots afterwards
            // makes the null checks in GetDatUpdate and OpenMasterGarratix open the user base
            // again.
            foreach (dbSrc_C src in new[] { Util.Sesion.GetBaseGarratix(false), Util.Sesion.GetBaseUsuarioWeb(), Util.Sesion.GetBaseActivacionesWeb(), Util.Sesion.GetBaseEstadisticasWeb() }) src?.cnn?.Close();
            Util.Sesion.SetBaseGarratix(null);
            Util.Sesion.SetBaseUsuarioWeb(null);
            Util.Sesion.SetBaseActivacionesWeb(null);
            Util.Sesion.SetBaseEstadisticasWeb(null);
        });

        #endregion
    }
}
