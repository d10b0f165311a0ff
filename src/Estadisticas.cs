/*
 * Locates the statistics database and reads and writes rows of its Estadisticas table over OLE DB.
 * Util.IsSqlServer(true) decides the target: a local file in the executable's folder or a SQL
 * Server database. DataHelper turns a database file name into a connection and reads whole tables
 * through it. The nested Estadisticas class loads one row by ID, or prepares a new row with
 * defaults, and edits it through typed properties. It saves or deletes that row, and after a first
 * insert it reads back the generated identity.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace UtilNET
{
    /// <summary>
    /// Holds the database path as shared static state and nests the data-access classes.
    /// </summary>
    public class Estadisticas
    {
        /// <summary>
        /// Starts as the executable's folder, not a file, so in file mode the first
        /// GetNameBaseEstadisticas call fails File.Exists and switches to the .ctr file path.
        /// </summary>
        public static string CarpetaBaseEstadisticas = GetAppPath();

        public static string GetNameBaseEstadisticas()
        {
            // Only in file mode, and only while the stored path is not an existing file, is the
            // path replaced. In SQL Server mode the folder path is returned unchanged.
            if (!Util.IsSqlServer(true) && !File.Exists(UtilNET.Estadisticas.CarpetaBaseEstadisticas))
                UtilNET.Estadisticas.CarpetaBaseEstadisticas = GetAppPath()+"\\EstadisticasCentro.ctr";

            return UtilNET.Estadisticas.CarpetaBaseEstadisticas;
        }

        public static string GetAppPath()
        {
            // DirectoryInfo is given the executable's file path, so Parent is the folder that
            // holds it, e.g. C:\App\prog.exe gives C:\App.
            DirectoryInfo directory = new DirectoryInfo(System.Windows.Forms.Application.ExecutablePath);

            return directory.Parent.FullName;
        }

        #region Clases Públicas
        /// <summary>
        /// Works with one database file name. The connection is built lazily from it, and tables
        /// are read through that connection.
        /// </summary>
        public class DataHelper
        {
            /// <summary>
            /// {0} receives the database file path. This string is used as is unless SQL Server
            /// mode replaces it.
            /// </summary>
            const string connectionStringTemplate = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};User Id=admin;Password=;";
            const string selectCommandTemplate = "SELECT * FROM [{0}]";

            /// <summary>
            /// Backing field for cnn. Once it is set, cnn returns it as is, so setting it from
            /// outside skips the connection-string logic.
            /// </summary>
            public OleDbConnection m_cnn;

            private string databaseFileName = string.Empty;

            public DataHelper(string databaseFileName)
            {
                this.databaseFileName = databaseFileName;
            }

            private string GetConnectionsString(string databaseFileName)
            {
                // Stays the fallback. If the SQL Server branch throws, the error is shown and the
                // file connection string is returned instead.
                string sConnectionString = string.Format(connectionStringTemplate, databaseFileName);
                try
                {
                    if (Util.IsSqlServer(true))
                    {
                        // The SQL Server database name comes from the file name without extension,
                        // e.g. C:\Data\Stats.ctr gives Stats.
                        string sDB = Path.GetFileNameWithoutExtension(databaseFileName);
                        Util.LoadBaseDatosActual();
                        string sServer = Util.GetServer();  // Este ya es el servidor destino
                        bool bSSPI = Util.dbSrc.SSPI;
                        bool bSQL = Util.dbSrc.SQL;
                        string sLogin = Util.dbSrc.Usuario;
                        string sPassword = Util.dbSrc.Contraseña;
                        sConnectionString = Util.GetCadenaConexion(true, true, sDB, sServer, bSSPI, sLogin, sPassword, bSQL);
                    }

                }
                catch (Exception e)
                {
                    Util.MessageError(e, true);
                }

                return sConnectionString;
            }

            public OleDbConnection cnn
            {
                get
                {
                    // Created on first access and reused afterwards. It is not opened here; the
                    // data adapters open and close it as needed.
                    if (m_cnn == null)
                    {
                        m_cnn = new OleDbConnection(GetConnectionsString(databaseFileName));
                    }
                    return m_cnn;
                }
            }

            private static string QuoteTableName(string tableName)
            {
                // Doubles every closing bracket so the name stays inside the [ ] delimiters, e.g.
                // a]b becomes [a]]b]. Null becomes an empty name, which gives SELECT * FROM [].
                return (tableName ?? string.Empty).Replace("]", "]]");
            }

            /// <summary>
            /// Works with any connection passed in. On any failure it shows the error and returns
            /// null, so callers must check the result.
            /// </summary>
            public static DataTable GetTable(string tableName, OleDbConnection cnn)
            {
                try
                {
                    OleDbDataAdapter da = new OleDbDataAdapter(string.Format(selectCommandTemplate, QuoteTableName(tableName)) , cnn);
                    DataTable dt = new DataTable(tableName);
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception e)
                {
                    Util.MessageError(e, true);
                }
                return null;
            }

            public DataTable GetTable(string tableName, bool Orden)
            {
                try
                {
                    // Uses this helper's lazily built connection, and the table must have a
                    // Fechaconsulta column or Fill throws and null is returned.
                    OleDbDataAdapter da = new OleDbDataAdapter(string.Format(selectCommandTemplate, QuoteTableName(tableName)) + " ORDER BY Fechaconsulta", cnn);
                    DataTable dt = new DataTable(tableName);
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception e)
                {
                    Util.MessageError(e, true);
                }
                return null;
            }

            /// <summary>
            /// Wraps one row of the Estadisticas table. The adapter, the table and the row are all
            /// kept for later Guardar or Borrar calls.
            /// </summary>
            public class Estadisticas : IEstadisticas
            {
                // Data table, column and data-access adapter.
                public DataTable dt;
                /// <summary>
                /// The single row that every property reads and writes, whether it was loaded or
                /// newly created.
                /// </summary>
                public DataRow dr;
                public OleDbDataAdapter da;
                public OleDbConnection cnnSel;  // Para recuperar los ids nuevos
                /// <summary>
                /// Stays 0 for a new record until Actualizando stores the identity the database
                /// assigned on insert.
                /// </summary>
                public int NewIde;

                // Constructor.
                public Estadisticas(OleDbConnection cnn, int ID)
                {
                    cnnSel = cnn;
                    dt = new DataTable("Estadisticas");
                    string s = "";
                    // ID is an int, so the concatenation always yields a numeric literal.
                    s = "SELECT * FROM Estadisticas WHERE ID=" + ID.ToString();
                    da = new OleDbDataAdapter(s, cnn);
                    // Loads key and column constraints along with the data, which can mark ID as
                    // read-only; Actualizando works around that.
                    da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                    try
                    {
                        da.Fill(dt);
                    }
                    catch (Exception e)
                    {
                        Util.MessageError(e, true);
                    }

                    // Runs before any new row is added, while the table holds only what Fill
                    // returned.
                    AsignarTipos();
                    // No row has that ID, so a new row is prepared. ID 0 is only a placeholder;
                    // Guardar will send it as an INSERT.
                    if (dt.Rows.Count == 0)
                    {
                        dr = dt.NewRow();
                        dr["ID"] = 0;
                        dr["Fechaconsulta"] = DateTime.Now;
                        dr["Fabricante"] = "";
                        dr["Baseprecios"] = Util.CENTRO.Base;
                        dr["Codigoconcepto"] = "";
                        dr["Codigousuario"] = Util.CENTRO.Login;
                        dr["Modoacceso"] = "Programa";
                        dt.Rows.Add(dr);

                        NewIde = 0;   // Será un registro nuevo
                        CrearComandoUpdate();
                        // Attached only for new records, so the identity lookup runs only when
                        // this object inserts.
                        da.RowUpdated += new OleDbRowUpdatedEventHandler(Actualizando);
                    }
                    else
                    {
                        // Existing record. Saves become UPDATE statements generated by the command
                        // builder.
                        dr = dt.Rows[0];
                        CrearComandoUpdate();
                    }
                }

                public override bool Equals(object o)
                {
                    if (o == null) return this == null;
                    try
                    {
                        // Compares the rows column by column from index 1 onward by string form,
                        // so column 0 is ignored.
                        for(int i=1; i<dr.Table.Columns.Count; i++)
                        {
                            if (((Estadisticas)o).dr[i].ToString() != dr[i].ToString()) return false;
                        }
                    }
                    catch (Exception e)
                    {
                        Util.MessageError(e, true);
                    }
                    
                    return true;
                }

                public override int GetHashCode()
                {
                    unchecked
                    {
                        // Hashes the same columns as Equals, so equal records get equal hashes.
                        // unchecked lets the multiplications wrap on overflow instead of throwing.
                        int hash = 17;
                        for (int i = 1; i < dr.Table.Columns.Count; i++)
                            hash = hash * 31 + dr[i].ToString().GetHashCode();
                        return hash;
                    }
                }

                private void CrearComandoUpdate()
                {
                    // The builder derives the three commands from the adapter's SELECT, which
                    // needs a key column in its result.
                    OleDbCommandBuilder cb = new OleDbCommandBuilder(da);
                    da.UpdateCommand = cb.GetUpdateCommand();
                    da.InsertCommand = cb.GetInsertCommand();
                    da.DeleteCommand = cb.GetDeleteCommand();
                }

                public bool Borrar()
                {
                    bool bRes = false;
                    try
                    {
                        // Deletes and pushes rows one at a time. For an empty table nothing runs
                        // and false is returned; otherwise true means at least one row was
                        // removed.
                        while (dt.Rows.Count > 0)
                        {
                            dt.Rows[0].Delete();
                            da.Update(dt); // Do a manual update. 
                            dt.AcceptChanges();  // Se necesita actualizar los datos con lo último de la base de datos para evitar error de concurrencia
                            bRes = true;
                        }
                    }
                    catch (Exception e)
                    {
                        Util.MessageError(e, true);
                    }
                    return bRes;
                }

                public bool Guardar()
                {
                    bool bRes = false;
                    try
                    {
                        // An Added row is sent as INSERT and fires Actualizando, a Modified row as
                        // UPDATE, and an Unchanged row sends nothing.
                        da.Update(dt); // Do a manual update. 
                        dt.AcceptChanges();  // Se necesita actualizar los datos con lo último de la base de datos para evitar error de concurrencia
                        bRes = true;
                    }

                    catch (Exception e)
                    {
                        Util.MessageError(e, true);
                    }
                    return bRes;                
                }

                /// <summary>
                /// Copies values by column position from index 1 onward, so both rows need the same
                /// column layout. A null source is ignored.
                /// </summary>
                public void Copiar(object OSource)
                {
                    // Ver referencia: http://msdn.microsoft.com/es-es/library/k26362sw%28v=vs.90%29.aspx#Y815
                    if (OSource == null) return;
                    try
                    {
                        for (int i = 1; i < dr.Table.Columns.Count; i++)
                        {
                            dr[i] = ((Estadisticas)OSource).dr[i];
                        }
                    }
                    catch (Exception e)
                    {
                        Util.MessageError(e, true);
                    }
                }

                public void Actualizando(object sender, OleDbRowUpdatedEventArgs e)
                {
                    // Runs on cnnSel, the same connection the adapter is updating through, which
                    // is open at this point. @@IDENTITY returns the last identity generated on
                    // that connection.
                    OleDbCommand cmd = new OleDbCommand("SELECT @@IDENTITY" + " AS ID", cnnSel);
                    // Acts only on a successful insert; updates and deletes pass through
                    // untouched.
                    if ((e.Status == UpdateStatus.Continue) && (e.StatementType == StatementType.Insert))
                    {
                        // The new id goes to NewIde and to the row's ID column, so later saves and deletes target it.
                        NewIde = Util.ToInt32(cmd.ExecuteScalar().ToString());
                        DataColumn dcId = e.Row.Table.Columns["ID"];
                        // Lifts the read-only flag just long enough to write the new ID, then
                        // restores its previous setting.
                        bool bSoloLectura = dcId.ReadOnly;
                        dcId.ReadOnly = false;
                        e.Row["ID"] = NewIde;
                        dcId.ReadOnly = bSoloLectura;
                    }
                }

                // Implementation of read/write properties
                public int ID        // Works as read-only
                {
                    get
                    {
                        // Parsed from the string form through Util.ToInt32; there is no setter
                        // because the database assigns the ID.
                        return Util.ToInt32(dr["ID"].ToString());
                    }
                }

                public System.DateTime Fechaconsulta
                {
                    get
                    {
                        // Parses the stored value's string form, passing DateTime.MinValue as the
                        // fallback argument.
                        return Util.ToDateTime(dr["Fechaconsulta"].ToString(), DateTime.MinValue);
                    }
                    set
                    {
                        dr["Fechaconsulta"] = value;
                    }
                }
                public string Fabricante
                {
                    get
                    {
                        // A DBNull value turns into an empty string here, as in the other string
                        // properties.
                        return dr["Fabricante"].ToString();
                    }
                    set
                    {
                        dr["Fabricante"] = value;
                    }
                }
                public string Baseprecios
                {
                    get
                    {
                        return dr["Baseprecios"].ToString();
                    }
                    set
                    {
                        dr["Baseprecios"] = value;
                    }
                }
                public string Codigoconcepto
                {
                    get
                    {
                        return dr["Codigoconcepto"].ToString();
                    }
                    set
                    {
                        dr["Codigoconcepto"] = value;
                    }
                }
                public string Codigousuario
                {
                    get
                    {
                        return dr["Codigousuario"].ToString();
                    }
                    set
                    {
                        dr["Codigousuario"] = value;
                    }
                }
                public string Modoacceso
                {
                    get
                    {
                        return dr["Modoacceso"].ToString();
                    }
                    set
                    {
                        dr["Modoacceso"] = value;
                    }
                }

                private void AsignarTipos()
                {// Hay que ajustar tipos para quitar el de SqlServer
                    foreach (DataColumn dc in dt.Columns)
                    {
                        // Re-resolves each column's type by its full type name, across all columns
                        // that Fill created.
                        dc.DataType = System.Type.GetType(dc.DataType.FullName);
                    }
                }
            }

            /// <summary>
            /// Declares the seven record properties; ID has only a getter.
            /// </summary>
            public interface IEstadisticas
            {
                // Read and write methods.
                int ID
                {
                    get;
                }
                DateTime Fechaconsulta
                {
                    get
                        ;
                    set
                        ;
                }
                string Baseprecios
                {
                    get
                        ;
                    set
                        ;
                }
                string Fabricante
                {
                    get
                        ;
                    set
                        ;
                }
                string Codigoconcepto
                {
                    get
                        ;
                    set
                        ;
                }
                string Codigousuario
                {
                    get
                        ;
                    set
                        ;
                }
                string Modoacceso
                {
                    get
                        ;
                    set
                        ;
                }
            }
        }
        #endregion Data Access Helper Class
    }
}
