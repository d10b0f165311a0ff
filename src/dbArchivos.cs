/*
 * Loads, edits, saves and deletes rows of the Archivos_CONS table through a disconnected
 * DataTable. It also offers static lookups by code, name and database name. Archivo fills one row
 * through a SqlDataAdapter on the session's web user connection, or builds a default row when
 * nothing matches. Its property setters write into that row, and Guardar sends it back with
 * commands built by SqlCommandBuilder. For a new row, a RowUpdated handler picks up the identity
 * the server assigned. Most methods report errors through Util.MessageError and return false, 0,
 * null or an empty list rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace UtilNET
{
    public class dbArchivos
    {
        public interface IArchivo
        {
            /// <summary>
            /// Read-only because the value is assigned by the server on insert and copied back into
            /// the row by Archivo's update handler.
            /// </summary>
            int idArchivo { get; }
            string Codigo { get; set; }
            string Nombre { get; set; }
            string Resumen { get; set; }
            string Server { get; set; }
            string Carpeta { get; set; }
            string NameDB { get; set; }
            bool IsLogin { get; set; }
            string Titulo { get; set; }
            string Logo { get; set; }
            string Web { get; set; }
            DateTime Publicado { get; set; }
            DateTime Public_V { get; set; }
            int Vers_V { get; set; }
        };
        
        public class Archivo : IArchivo
        {
            /// <summary>
            /// dt, da and cnn work as a unit: Guardar and Borrar call da.Update(dt), which sends
            /// dt's pending row changes over cnn. dr is dt's first row, and every property reads
            /// and writes it.
            /// </summary>
            public DataTable dt;
            public DataRow dr;
            public SqlDataAdapter da;
            /// <summary>
            /// Identity of the row. It is 0 for an unsaved row until the insert handler stores the
            /// server's value.
            /// </summary>
            public int NewIde;
            public SqlConnection cnn;
            /// <summary>
            /// A non-empty IDBASE searches by Codigo and ignores idArchivo. For example, (5, "ABC")
            /// loads Codigo='ABC', while (5, "") loads idArchivo=5.
            /// </summary>
            public Archivo(int idArchivo, string IDBASE)
            {
                dt = new DataTable("Archivos_CONS");
                String SQL = "";
                if (!string.IsNullOrEmpty(IDBASE))
                {
                    // Single quotes are doubled so the code stays inside the string literal:
                    // O'Neil becomes O''Neil.
                    SQL = dbUtil.FiltraSQL("SELECT * FROM Archivos_CONS WHERE Codigo='" + IDBASE.Replace("'", "''") + "'");
                }
                else
                {
                    SQL = dbUtil.FiltraSQL("SELECT * FROM Archivos_CONS WHERE idArchivo=" + idArchivo.ToString());
                }

                cnn = Util.Sesion.GetBaseUsuarioWeb().cnn;
                da = new SqlDataAdapter(SQL, cnn);
                // AddWithKey loads key and column schema along with the data, and the identity
                // column comes in marked read-only. That is why Actualizando clears ReadOnly
                // before it writes the new id.
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                try
                {
                    // A failed fill is shown to the user but not rethrown, so construction goes on
                    // with whatever dt holds.
                    da.Fill(dt);
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, false);
                }
                AsignarTipos();
                // With no match, a default row is built. Codigo is IDBASE, or a generated unique
                // id when IDBASE is empty. Nombre and Resumen take IDBASE, so they are empty when
                // the object was built by id.
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["idArchivo"] = 0;
                    if (string.IsNullOrEmpty(IDBASE))
                        dr["Codigo"] = Util.GetIdentificadorUnico();
                    else
                        dr["Codigo"] = IDBASE;
                    dr["Nombre"] = IDBASE;
                    dr["Resumen"] = IDBASE;
                    // Codigo is read through dr, which was assigned and filled just above, so this
                    // line must stay after the Codigo assignment. With IDBASE "ABC", NameDB
                    // becomes "CENTRO_ABC".
                    dr["NameDB"] = "CENTRO_" + this.Codigo;
                    dr["Server"] = "";
                    dr["Carpeta"] = "";
                    dr["IsLogin"] = true;
                    dr["Titulo"] = "";
                    dr["Logo"] = "";
                    dr["Web"] = "";
                    dr["Publicado"] = DateTime.Now;
                    dr["Public_V"] = DateTime.Now;
                    dr["Vers_V"] = 0;
                    dt.Rows.Add(dr);
                    NewIde = 0;
                    // Commands are derived only after the fill, so the builder works from the
                    // adapter's loaded select.
                    CrearComandoUpdate();
                    // The handler is attached only for a new row. After the insert runs, it
                    // records the server's new identity in NewIde and in the row's idArchivo.
                    da.RowUpdated += new SqlRowUpdatedEventHandler(Actualizando);
                }
                else
                {
                    dr = dt.Rows[0];
                    NewIde = idArchivo;
                    CrearComandoUpdate();
                }
            }
            public override bool Equals(object o)
            {
                // this is never null inside an instance method, so a null argument gives false.
                if (o == null) return (this == null);

                try
                {
                    // Compares every column but the first as strings, so two rows that differ only
                    // in the first column count as equal.
                    for (int i = 1; i < dr.Table.Columns.Count; i++)
                    {
                        if (((Archivo)o).dr[i].ToString() != dr[i].ToString()) 
                            return false;
                    }

                }
                catch { }
                return true;
            }
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            private void CrearComandoUpdate()
            {
                // SqlCommandBuilder builds INSERT, UPDATE and DELETE statements from the adapter's
                // SELECT and its key columns. Assigning them here fixes the commands that Update
                // will use.
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.UpdateCommand = cb.GetUpdateCommand();
                da.InsertCommand = cb.GetInsertCommand();
                da.DeleteCommand = cb.GetDeleteCommand();
            }
            public bool Borrar()
            {
                bool OK = false;
                try
                {
                    // Delete only marks the row. Update then sends the DELETE, and AcceptChanges
                    // removes the row from dt. If Update throws, the row stays marked deleted and
                    // false is returned.
                    dt.Rows[0].Delete();
                    da.Update(dt);
                    dt.AcceptChanges();
                    OK = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return OK;
            }
            public bool Guardar()
            {
                bool OK = false;
                try
                {
                    // Update sends an INSERT for a new row, an UPDATE for a changed one, and
                    // nothing for an unchanged one. Afterwards the row is unchanged, so calling
                    // Guardar again sends nothing until a property is set.
                    da.Update(dt);
                    dt.AcceptChanges();
                    OK = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return OK;
            }
            /// <summary>
            /// Copies every column but the first from another Archivo's row, so this row's first
            /// column is kept. A null source does nothing. An exception stops the copy silently,
            /// and the columns copied so far remain.
            /// </summary>
            public void Copiar(Object OSource)
            {
                if (OSource == null) return;
                try
                {
                    for (int i = 1; i < dr.Table.Columns.Count; i++)
                    {
                        dr[i] = ((Archivo)OSource).dr[i];
                    }
                }
                catch { }
            }
            public void Actualizando(object sender, SqlRowUpdatedEventArgs e)
            {
                SqlCommand cmd = new SqlCommand("SELECT @@IDENTITY AS idArchivo", cnn);
                if (e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Insert)
                {
                    NewIde = Util.ToInt32(cmd.ExecuteScalar().ToString());
                    dt.Columns["idArchivo"].ReadOnly = false;
                    dr["idArchivo"] = NewIde;
                }
            }
            #region Propiedades
            
            /// <summary>
            /// Reads 0 for a new row until Guardar inserts it and the handler writes back the
            /// identity.
            /// </summary>
            public int idArchivo
            {
                get { return Util.ToInt32(dr["idArchivo"].ToString()); }
            }
            public string Codigo
            {
                get
                {
                    return dr["Codigo"].ToString();
                }
                set
                {
                    dr["Codigo"] = value;
                }
            }
            public string Nombre
            {
                get
                {
                    return dr["Nombre"].ToString();
                }
                set
                {
                    dr["Nombre"] = value;
                }
            }
            public string Resumen
            {
                get
                {
                    return dr["Resumen"].ToString();
                }
                set
                {
                    dr["Resumen"] = value;
                }
            }
            public string NameDB
            {
                get
                {
                    // An empty or DBNull column falls back to "CENTRO_" plus Codigo. For example,
                    // an empty NameDB with Codigo "X1" reads "CENTRO_X1", but the column itself
                    // stays empty.
                    string res = dr["NameDB"].ToString();
                    if (res.Length == 0)
                        res = "CENTRO_" + this.Codigo;
                    return res;
                }
                set
                {
                    dr["NameDB"] = value;
                }
            }
            public string Server
            {
                get
                {
                    return dr["Server"].ToString();
                }
                set
                {
                    dr["Server"] = value;
                }
            }
            public string Carpeta
            {
                get
                {
                    return dr["Carpeta"].ToString();
                }
                set
                {
                    dr["Carpeta"] = value;
                }
            }
            public bool IsLogin
            {
                get
                {
                    return Util.ToBoolean(dr["IsLogin"].ToString());
                }
                set
                {
                    dr["IsLogin"] = value;
                }
            }    
            public string Titulo
            {
                get
                {
                    return dr["Titulo"].ToString();
                }
                set
                {
                    dr["Titulo"] = value;
                }
            }
            public string Logo
            {
                get
                {
                    return dr["Logo"].ToString();
                }
                set
                {
                    dr["Logo"] = value;
                }
            }
            public string Web
            {
                get
                {
                    return dr["Web"].ToString();
                }
                set
                {
                    dr["Web"] = value;
                }
            }

            public DateTime Publicado
            {
                get
                {
                    return Util.ToDateTime(dr["Publicado"].ToString(), DateTime.MinValue);
                }
                // DateTime.MinValue stands for no date. Writing it stores DBNull, and the getter
                // passes MinValue as the fallback for a value that cannot be read as a date.
                set
                {
                    if (value == DateTime.MinValue)
                    {
                        dr["Publicado"] = DBNull.Value;
                        return;
                    }
                    dr["Publicado"] = value;
                }
            }
            public DateTime Public_V
            {
                get
                {
                    return Util.ToDateTime(dr["Public_V"].ToString(), DateTime.MinValue);
                }
                set
                {
                    // As with Publicado, MinValue is written as DBNull.
                    if (value == DateTime.MinValue)
                    {
                        dr["Public_V"] = DBNull.Value;
                        return;
                    }
                    dr["Public_V"] = value;
                }
            }
            public int Vers_V
            {
                get
                {
                    return Util.ToInt32(dr["Vers_V"].ToString());
                }
                set
                {
                    dr["Vers_V"] = value;
                }
            }
            #endregion

            void AsignarTipos()
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    dc.DataType = Type.GetType(dc.DataType.FullName);
                }
            }
        }

        #region Métodos Estáticos
        
        /// <summary>
        /// The aliases rename columns for display. The result's Nombre column holds Codigo values,
        /// and Protegido holds IsLogin. Returns null when the query fails.
        /// </summary>
        static public DataTable GetTBLArchivos()
        {
            DataTable dt = null;
            try
            {
                String SQL = "SELECT  idArchivo, Codigo As Nombre, IsLogin As Protegido, Titulo As Título, Logo As Logotipo, Web As Web, Publicado, Public_V, Vers_V FROM Archivos_CONS ORDER BY Nombre";
                dt = dbUtil.GetDataTable(Util.Sesion.GetBaseUsuarioWeb(), SQL, "Archivos_CONS");
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return dt;
        }
        static public List<Archivo> GetArchivos()
        {
            List<Archivo> A = new List<Archivo>();
            try
            {
                // A null table from a failed query makes dt.Rows throw; the catch below reports it
                // and an empty list is returned.
                DataTable dt = GetTBLArchivos();
                
                for (int i = dt.Rows.Count, t = 0; t < i; t++)
                {
                    // Each Archivo runs its own query by id, so n listed rows cost n + 1 queries.
                    Archivo r = new Archivo(dbUtil.GetValdb(dt.Rows[t], "idArchivo", 0), "");
                    A.Add(r);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return A;
        }
        /// <summary>
        /// Returns the first matching id, or 0 for an empty name, no match, or any error, including
        /// a null name.
        /// </summary>
        static public int GetArchivoPorNombre(string Nombre)
        {
            int res = 0;
            try
            {
                if (Nombre.Length == 0)return 0;

                String SQL = "SELECT idArchivo FROM Archivos_CONS WHERE Nombre='" + Nombre.Replace("'", "''") + "'";
                DataTable dt = dbUtil.GetDataTable(Util.Sesion.GetBaseUsuarioWeb(), SQL, "Archivo");
                if (dt != null && dt.Rows.Count > 0)
                {
                    res = dbUtil.GetValdb(dt.Rows[0], "idArchivo", 0);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return res;
        }
        /// <summary>
        /// Same lookup as by name but on Codigo. An empty code gives 0 without querying.
        /// </summary>
        static public int GetArchivoIDPorCodigo(string Codigo)
        {
            int res = 0;
            try
            {
                if (Codigo.Length == 0) return 0;

                String SQL = "SELECT idArchivo FROM Archivos_CONS WHERE Codigo='" + Codigo.Replace("'", "''") + "'";
                DataTable dt = dbUtil.GetDataTable(Util.Sesion.GetBaseUsuarioWeb(), SQL, "Archivo");
                if (dt != null && dt.Rows.Count > 0)
                {
                    res = dbUtil.GetValdb(dt.Rows[0], "idArchivo", 0);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return res;
        }
        /// <summary>
        /// Matches only the stored NameDB column. A row whose NameDB is empty, and which therefore
        /// reads as "CENTRO_" plus its code, is not found by that derived name.
        /// </summary>
        static public int GetArchivoIDPorNameDB(string Codigo)
        {
            int res = 0;
            try
            {
                if (Codigo.Length == 0) return 0;

                String SQL = "SELECT idArchivo FROM Archivos_CONS WHERE NameDB='" + Codigo.Replace("'", "''") + "'";
                DataTable dt = dbUtil.GetDataTable(Util.Sesion.GetBaseUsuarioWeb(), SQL, "Archivo");
                if (dt != null && dt.Rows.Count > 0)
                {
                    res = dbUtil.GetValdb(dt.Rows[0], "idArchivo", 0);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return res;
        }
        static public int GetArchivoIDPorNombre(string Nombre)
        {
            int res = 0;
            try
            {
                if (Nombre.Length == 0) return 0;

                String SQL = "SELECT idArchivo FROM Archivos_CONS WHERE Nombre='" + Nombre.Replace("'", "''") + "'";
                DataTable dt = dbUtil.GetDataTable(Util.Sesion.GetBaseUsuarioWeb(), SQL, "Archivo");
                if (dt != null && dt.Rows.Count > 0)
                {
                    res = dbUtil.GetValdb(dt.Rows[0], "idArchivo", 0);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return res;
        }
        /// <summary>
        /// With Alm false, an empty code or an unknown code gives null. With Alm true, an unknown
        /// code creates and saves a new entry. That entry gets the code searched for, or a
        /// generated code when the code is empty.
        /// </summary>
        static public Archivo GetArchivoPorCodigo(string Codigo, bool Alm = false)
        {
            Archivo rec = null;
            try
            {
                if (Codigo.Length == 0 && !Alm) return null;
                int Ide = GetArchivoIDPorCodigo(Codigo);
                if (Ide == 0 && !Alm) return null;
                // Passing the code makes an unknown code become the new row's Codigo, Nombre and
                // Resumen. An empty code gets a generated unique Codigo.
                rec = new Archivo(Ide, Codigo);

                if (Ide == 0 & Alm)
                {
                    // A new entry whose save fails gives null rather than an unsaved object.
                    if (!rec.Guardar())
                        return null;
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return rec;
        }
        static public Archivo GetArchivoPorNameDB(string Codigo, bool Alm = false)
        {
            Archivo rec = null;
            try
            {
                if (Codigo.Length == 0 && !Alm) return null;
                int Ide = GetArchivoIDPorNameDB(Codigo);
                if (Ide == 0 && !Alm) return null;
                // Built with an empty code, a new row gets a generated Codigo and a default NameDB
                // of "CENTRO_" plus that code. The next step replaces that default with the
                // requested name when one is given.
                rec = new Archivo(Ide, "");
                if (Ide == 0 & Alm)
                {
                    if (Codigo.Length > 0)
                        rec.NameDB = Codigo;
                    if (!rec.Guardar())
                        return null;
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return rec;
        }
        static public bool CrearArchivoEjemplo(dbSrc_C src)
        {
            return false;
        }
        static public bool DeleteArchivo(string Codigo)
        {
            try
            {
                // Stops with false when the code is unknown, when no server record matches
                // arc.Server, or when the row delete fails.
                Archivo arc = GetArchivoPorCodigo(Codigo, false);
                if (arc == null) return false;
                dbGarratixWeb.ServidoresWeb srv = new dbGarratixWeb.ServidoresWeb(0, "", arc.Server, null);
                // A server record with id 0 ends the method before anything is removed.
                if (srv.idServerWeb == 0) return false;

                // Closing brackets are doubled for a bracketed identifier: a]b becomes [a]]b].
                string nameDB = arc.NameDB.Replace("]", "]]");
                // Connection details are copied from the server record before the row is deleted.
                string server = srv.Servidor;
                string user = srv.Usuario;
                string pwd = srv.PWD;
                bool sspi = srv.SSPI;
                int sql = srv.SQL;

                if (!arc.Borrar())
                    return false;

                string cadena = dbUtil.GetCadenaConexion(false, "master", server, sspi, user, pwd, sql);
                // Single-user mode with immediate rollback ends other sessions so the DROP can
                // proceed. The result of this statement is not checked.
                string SQL = "ALTER DATABASE [" + nameDB + "] SET  SINGLE_USER WITH ROLLBACK IMMEDIATE";
                dbUtil.ExecuteNonQuery(cadena, SQL);

                SQL = "DROP DATABASE [" + nameDB + "]";
                // Runs against master on the record's server. The DROP's success is the method's
                // result.
                return dbUtil.ExecuteNonQuery(cadena, SQL);
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
            }
            return false;
        }
        static public bool ExisteArchivo(string Codigo = "", string Nombre = "")
        {
            bool OK = false;
            try
            {
                try
                {
                    int IDENTIF = 0;

                    // A code takes precedence over a name. With neither given, the id stays 0 and
                    // the result is false.
                    if (Codigo.Length > 0)
                        IDENTIF = GetArchivoIDPorCodigo(Codigo);
                    else if (Nombre.Length > 0)
                        IDENTIF = GetArchivoIDPorNombre(Nombre);

                    if (IDENTIF > 0)
                        OK = true;

                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, false);
                }
            }
            catch { }
            return OK;
        }
        #endregion
    }
}
