/*
 * Copies data between Jet database files and XML through an ADO.NET DataSet, in both directions.
 * For database to XML, LoadDataSetXML reads every user table into one DataSet, which is then
 * written out without a schema. For XML to database, the XML is read into a DataSet, and
 * SaveDataSetMDB works in two phases. First CreateDatabase creates or widens each table, using
 * GetCreateFromDataTableSQL and SQLGetType. Then one connection is opened and CopyTablaSQL inserts
 * the rows, one parameterised command at a time. The remaining static helpers build connection
 * strings, query schema tables, and read values leniently, falling back to defaults; MessageError
 * is the single place errors are reported.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace UtilNET
{
    public class ClassXML
    {
        /// <summary>
        /// OleDbException.ErrorCode value that EjecutaComando and EjecutaComandoParametros hand
        /// back as their result, instead of 0, so callers can tell this error apart from other
        /// failures.
        /// </summary>
        private const int REG_REPETIDO = -2147467259;

        /// <summary>
        /// Returns 1 once the XML file is written, or 0 after any failure, which is shown in a
        /// message box.
        /// </summary>
        public int ConvetMDBtoXML(string m_XmlFile, string m_MDBFile)
        {
            int res = 0;
            try
            {
                DataSet myDataSet = new DataSet();
                // No password is passed, so the file is opened with the admin account. The data
                // set name "TABLA_XML" becomes the root element of the written XML.
                LoadDataSetXML(myDataSet, m_MDBFile, "", "TABLA_XML");
                // IgnoreSchema writes only the data, without an inline XSD, so column types are
                // not kept in the file.
                myDataSet.WriteXml(m_XmlFile, XmlWriteMode.IgnoreSchema);
                res = 1;
            }
            catch (Exception exception)
            {
                MessageError(exception, true);
            }
            return res;
        }

        /// <summary>
        /// Returns 1 even if table creation failed, because SaveDataSetMDB swallows those errors.
        /// Any exception thrown by ReadXml, or a failure to open the database or insert the rows,
        /// returns 0.
        /// </summary>
        public int ConvetXMLtoMDB(string m_XmlFile, string m_MDBFile)
        {
            int res = 0;
            try
            {
                DataSet myDataSet = new DataSet();
                myDataSet.ReadXml(m_XmlFile);
                SaveDataSetMDB(myDataSet, m_MDBFile);
                res = 1;
            }
            catch (Exception exception)
            {
                MessageError(exception, true);
            }
            return res;
        }

        /// <summary>
        /// Errors from the create phase are swallowed and end that phase early. Errors from the
        /// insert phase are rethrown to ConvetXMLtoMDB.
        /// </summary>
        private void SaveDataSetMDB(DataSet myDataSet, string m_MDBFile)
        {
            OleDbConnection connection = null;
            try
            {
                // A throw from CreateDatabase lands in the catch below and skips the remaining
                // tables. This happens, for example, with an unsupported column type from
                // SQLGetType or a bracket in a name from QuoteName. The insert phase still runs,
                // so inserts into those tables then fail.
                foreach (DataTable table in myDataSet.Tables)
                {
                    CreateDatabase(m_MDBFile, "", table, table.TableName);
                }
            }
            catch (Exception exception)
            {
                exception.Message.ToString();
            }
            try
            {
                connection = new OleDbConnection();
                string cadenaConexion = GetCadenaConexion(m_MDBFile, "");
                connection.ConnectionString = cadenaConexion;
                connection.Open();
                foreach (DataTable table in myDataSet.Tables)
                {
                    // A false result ends the copy at the first failing table. Tables copied
                    // before it, and rows already inserted into it, stay in the file, because no
                    // transaction wraps this loop.
                    if (!CopyTablaSQL(table, table.TableName, connection))
                    {
                        throw new Exception("Error copying table " + table.TableName);
                    }
                }
                connection.Close();
                // Setting the field to null after closing it keeps the finally block from closing
                // it a second time; the finally block only closes a connection left open by an
                // exception.
                connection = null;
            }
            catch (OleDbException exception)
            {
                string.Concat("Error: ", exception.ErrorCode, "\r\n\t\t\t\t", exception.Message);
                throw;
            }
            catch (Exception exception)
            {
                exception.Message.ToString();
                throw;
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// An empty password selects the admin account with a blank password; any other value is
        /// passed as the database password. strPassword must not be null, since its Length is read
        /// first.
        /// </summary>
        public static string GetCadenaConexion(string strDatabaseName, string strPassword)
        {
            if (strPassword.Length > 0)
            {
                return ("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDatabaseName + ";Jet OLEDB:Database Password=" + strPassword + ";");
            }
            return ("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDatabaseName + ";User Id=admin;Password=;");
        }

        /// <summary>
        /// Inserts every row of TableSource, one command per row, with one positional "?" parameter
        /// per column. OLE DB binds these by order, not by the "p" + k names, so the column list
        /// and the parameters must be added in the same column order. The method returns false as
        /// soon as EjecutaComandoParametros reports a failed insert.
        /// </summary>
        public bool CopyTablaSQL(DataTable TableSource, string nombreTabla, OleDbConnection connection)
        {
            bool res = false;
            // A null table name returns false before any row is read. An empty name or one
            // containing brackets makes QuoteName throw, which the generic catch also turns into
            // false.
            if (nombreTabla == null)
            {
                return res;
            }
            try
            {
                string cmdText = "";
                // The column list and placeholders are rebuilt for every row, and each row gets a
                // fresh command with its own parameter collection.
                for (int i = 0; i < TableSource.Rows.Count; i++)
                {
                    DataRow row = TableSource.Rows[i];
                    OleDbCommand command = new OleDbCommand { Connection = connection };
                    cmdText = "INSERT INTO " + QuoteName(nombreTabla) + " (";
                    for (int j = 0; j < TableSource.Columns.Count; j++)
                    {
                        if (j > 0)
                        {
                            cmdText = cmdText + ", ";
                        }
                        cmdText = cmdText + QuoteName(TableSource.Columns[j].ColumnName);
                    }
                    cmdText = cmdText + ") VALUES(";
                    for (int k = 0; k < TableSource.Columns.Count; k++)
                    {
                        if (k > 0)
                        {
                            cmdText = cmdText + ", ";
                        }
                        string texto = "";
                        // For Double columns the dot-replaced text is only used for the emptiness
                        // test below; the parameter still receives the original boxed row[k].
                        if (TableSource.Columns[k].DataType.Name == "Double")
                        {
                            texto = row[k].ToString();
                            texto = texto.Replace(",", ".");
                        }
                        else if (TableSource.Columns[k].DataType.Name == "Boolean")
                        {
                            // Only "True" or "true" count as true. A DBNull cell gives "", so it
                            // becomes "0", which means a Boolean column is never sent as DBNull.
                            if ((row[k].ToString() == "True") || (row[k].ToString() == "true"))
                            {
                                texto = "1";
                            }
                            else
                            {
                                texto = "0";
                            }
                        }
                        else
                        {
                            texto = row[k].ToString();
                        }
                        texto = texto.Trim();
                        object value;
                        // After trimming, an empty string sends DBNull. For example, a String cell
                        // of "   " or a DBNull cell in any non-Boolean column is inserted as NULL,
                        // while " abc " is inserted as "abc".
                        if (texto.Length == 0)
                        {
                            value = DBNull.Value;
                        }
                        else if (TableSource.Columns[k].DataType.Name == "Boolean")
                        {
                            value = (texto == "1") ? 1 : 0;
                        }
                        else if (TableSource.Columns[k].DataType.Name == "String")
                        {
                            value = texto;
                        }
                        else
                        {
                            // Numbers, dates and other types keep their original object, so the
                            // provider converts them itself.
                            value = row[k];
                        }
                        cmdText = cmdText + "?";
                        command.Parameters.Add(new OleDbParameter("p" + k, value));
                    }
                    cmdText = cmdText + ")";
                    command.CommandText = cmdText;
                    // EjecutaComandoParametros returns 0 or REG_REPETIDO on failure; both are
                    // treated alike here and stop the copy.
                    if (this.EjecutaComandoParametros(command) != 1)
                    {
                        return res;
                    }
                }
                return true;
            }
            catch (OleDbException exception)
            {
                string.Concat("Error: ", exception.ErrorCode, "\r\n\t\t\t\t", exception.Message);
                return res;
            }
            catch (Exception exception)
            {
                exception.Message.ToString();
                return res;
            }
        }

        /// <summary>
        /// Formats a cell as a literal. Only lowercase "true" and "false" map to "-1" and "". A
        /// Boolean cell's ToString gives "True" or "False", which falls through unchanged.
        /// </summary>
        public string GetValueString(DataTable TableSource, int Col, int Row)
        {
            string res = "";
            string texto = TableSource.Rows[Row].ItemArray[Col].ToString();
            if (texto == "true")
            {
                res = "-1";
                return res;
            }
            if (texto == "false")
            {
                return "";
            }
            // Only columns whose string form contains "_XX" are quoted. For example, "abc" in
            // column "NOMBRE_XX" becomes "'abc'", while an empty value stays "" with no quotes.
            if (TableSource.Columns[Col].ToString().IndexOf("_XX") == -1)
            {
                res = texto;
                return res;
            }
            if (texto.Length != 0)
            {
                res = "'" + texto + "'";
            }
            return res;
        }

        /// <summary>
        /// Runs one SQL string with ExecuteScalar. It returns 1 on success, REG_REPETIDO when the
        /// OleDbException carries that code, and 0 for every other error; none of these cases
        /// throws.
        /// </summary>
        public int EjecutaComando(string comando, OleDbConnection connection)
        {
            int res = 0;
            try
            {
                new OleDbCommand { CommandText = comando, Connection = connection }.ExecuteScalar();
                return 1;
            }
            catch (OleDbException exception)
            {
                string.Concat("Error: ", exception.ErrorCode, "\r\n\t\t\t\t", exception.Message);
                if (exception.ErrorCode == REG_REPETIDO)
                {
                    res = REG_REPETIDO;
                }
            }
            catch (Exception exception)
            {
                exception.Message.ToString();
            }
            return res;
        }

        /// <summary>
        /// Same result codes as EjecutaComando, but for a command already built with its
        /// connection, text and parameters.
        /// </summary>
        private int EjecutaComandoParametros(OleDbCommand command)
        {
            int res = 0;
            try
            {
                command.ExecuteScalar();
                return 1;
            }
            catch (OleDbException exception)
            {
                string.Concat("Error: ", exception.ErrorCode, "\r\n\t\t\t\t", exception.Message);
                if (exception.ErrorCode == REG_REPETIDO)
                {
                    res = REG_REPETIDO;
                }
            }
            catch (Exception exception)
            {
                exception.Message.ToString();
            }
            return res;
        }

        /// <summary>
        /// Wraps a table or column name in square brackets, so "Order Lines" becomes "[Order
        /// Lines]". Null, empty or bracket-containing names throw ArgumentException rather than
        /// being escaped.
        /// </summary>
        private static string QuoteName(string name)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOf('[') >= 0 || name.IndexOf(']') >= 0)
            {
                throw new ArgumentException("Invalid object name: " + name);
            }
            return "[" + name + "]";
        }

        /// <summary>
        /// A new table is made with GetCreateFromDataTableSQL; an existing one gets the DataTable's
        /// columns that it lacks, with this statement, one each. When the table already exists and
        /// its column count equals the DataTable's, the method returns true and changes nothing.
        /// Only the counts are compared, not the names.
        /// </summary>
        public static bool CreateDatabase(string databaseName, string strPassword, DataTable TableSource, string nombreTabla)
        {
            // An empty path returns false; a null path throws on the Length read.
            if (databaseName.Length == 0)
            {
                return false;
            }
            if (!ExisteDatabase(databaseName))
            {
                bool cadenaOk = false;
                try
                {
                    GetCadenaConexion(databaseName, "");
                    cadenaOk = true;
                }
                catch (Exception exception)
                {
                    MessageError(exception, true);
                }
                if (!cadenaOk)
                {
                    return false;
                }
            }
            OleDbConnection connection = new OleDbConnection(GetCadenaConexion(databaseName, ""));
            System.Collections.Generic.List<string> tablas = new System.Collections.Generic.List<string>();
            // GetNamesTbl_MDB opens its own connection. If that fails, it shows a message and
            // returns null, the list stays empty, and the table is treated as new.
            DataTable namesTbl_MDB = GetNamesTbl_MDB(databaseName, strPassword);
            if (namesTbl_MDB != null)
            {
                for (int i = 0; i < namesTbl_MDB.Rows.Count; i++)
                {
                    string valdb = GetValdb(namesTbl_MDB.Rows[i], "TABLE_NAME", "");
                    if (valdb.Length != 0)
                    {
                        tablas.Add(valdb);
                    }
                }
            }
            string cmdText = "";
            System.Collections.Generic.List<string> campos = new System.Collections.Generic.List<string>();
            // List.IndexOf compares table names case-sensitively, so "clientes" is not matched by
            // an existing "Clientes" and a CREATE is attempted.
            if (tablas.IndexOf(nombreTabla) == -1)
            {
                cmdText = "CREATE TABLE " + nombreTabla + " (";
            }
            else
            {
                // QuoteName runs outside any try here, so an invalid name throws to the caller.
                cmdText = "ALTER TABLE " + QuoteName(nombreTabla) + " ADD COLUMN ";
                DataTable namesCamposTbl = GetNamesCamposTbl(nombreTabla, databaseName, strPassword);
                if (namesCamposTbl != null)
                {
                    for (int j = 0; j < namesCamposTbl.Rows.Count; j++)
                    {
                        string campo = GetValdb(namesCamposTbl.Rows[j], "COLUMN_NAME", "");
                        if (campo.Length != 0)
                        {
                            campos.Add(campo);
                        }
                    }
                }
            }
            // For a new table campos stays empty, so a DataTable with zero columns returns here
            // without creating anything.
            if (TableSource.Columns.Count == campos.Count)
            {
                return true;
            }
            // Any error from the CREATE or ALTER statements is shown in a message box and swallowed,
            // and the method still returns true.
            string createFromDataTableSQL = GetCreateFromDataTableSQL(nombreTabla, TableSource);
            if (createFromDataTableSQL.Length > 0)
            {
                try
                {
                    connection.Open();
                    if (tablas.IndexOf(nombreTabla) == -1)
                    {
                        new OleDbCommand(createFromDataTableSQL, connection).ExecuteNonQuery();
                    }
                    else
                    {
                        foreach (DataColumn column in TableSource.Columns)
                        {
                            // Column names are compared without regard to case. For example, if
                            // the table has "ID" and "Nombre" and the DataTable has "id", "nombre"
                            // and "Edad", the counts 2 and 3 differ and only [Edad] is added. A
                            // failure partway stops the remaining ALTERs.
                            if (!campos.Exists(campo => string.Equals(campo, column.ColumnName, StringComparison.OrdinalIgnoreCase)))
                            {
                                new OleDbCommand(cmdText + QuoteName(column.ColumnName) + " " + SQLGetType(column), connection).ExecuteNonQuery();
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    MessageError(exception, true);
                }
                finally
                {
                    if (connection.State == ConnectionState.Open)
                    {
                        connection.Close();
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reports whether the path names an existing file; the file's contents are not checked.
        /// </summary>
        public static bool ExisteDatabase(string databaseName)
        {
            if (databaseName.Length == 0)
            {
                return false;
            }
            return File.Exists(databaseName);
        }

        /// <summary>
        /// Returns one schema row per user table, or null after showing the error; the "TABLE"
        /// restriction leaves out views and system tables.
        /// </summary>
        public static DataTable GetNamesTbl_MDB(string strDatabaseName, string strPassword)
        {
            DataTable oleDbSchemaTable = null;
            try
            {
                OleDbConnection connection = new OleDbConnection(GetCadenaConexion(strDatabaseName, strPassword));
                connection.Open();
                oleDbSchemaTable = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                connection.Close();
            }
            catch (Exception exception)
            {
                MessageError(exception, true);
            }
            return oleDbSchemaTable;
        }

        /// <summary>
        /// Returns "" for a null table or a bad row or column index, reporting the latter without a
        /// message box; otherwise it returns the raw cell object, which may be DBNull.
        /// </summary>
        public static object GetValueBase(DataTable dr, int Row, int Col)
        {
            object res = "";
            if (dr == null)
            {
                return res;
            }
            try
            {
                res = dr.Rows[Row].ItemArray[Col];
            }
            catch (Exception exception)
            {
                MessageError(exception, false);
            }
            return res;
        }

        /// <summary>
        /// Falls back to ValorDefault only when the column lookup throws. A DBNull cell yields ""
        /// rather than the default.
        /// </summary>
        public static string GetValdb(DataRow dt, string NameCampo, string ValorDefault)
        {
            string res = ValorDefault;
            try
            {
                res = dt[NameCampo].ToString();
            }
            catch
            {
                res = ValorDefault;
            }
            return res;
        }

        /// <summary>
        /// Same as the name-based string reader, but looks the column up by index.
        /// </summary>
        public static string GetValdb(DataRow dt, int NCampo, string ValorDefault)
        {
            string res = ValorDefault;
            try
            {
                res = dt[NCampo].ToString();
            }
            catch
            {
                res = ValorDefault;
            }
            return res;
        }

        /// <summary>
        /// Non-numeric text does not reach the catch, because ToInt32 swallows it and returns 0. So
        /// "abc" gives 0, and ValorDefault is used only for a missing column.
        /// </summary>
        public static int GetValdb(DataRow dt, string NameCampo, int ValorDefault)
        {
            int res = ValorDefault;
            try
            {
                res = ToInt32(dt[NameCampo].ToString());
            }
            catch
            {
                res = ValorDefault;
            }
            return res;
        }

        /// <summary>
        /// Index-based twin of the integer reader, with the same 0 result for unparseable text.
        /// </summary>
        public static int GetValdb(DataRow dt, int NCampo, int ValorDefault)
        {
            int res = ValorDefault;
            try
            {
                res = ToInt32(dt[NCampo].ToString());
            }
            catch
            {
                res = ValorDefault;
            }
            return res;
        }

        /// <summary>
        /// A DBNull or unparseable cell makes Convert.ToDateTime throw, so ValorDefault is
        /// returned; MessageError is called with false, so nothing is shown.
        /// </summary>
        public static DateTime GetValdb(DataRow dt, string NameCampo, DateTime ValorDefault)
        {
            DateTime time = ValorDefault;
            try
            {
                time = Convert.ToDateTime(dt[NameCampo]);
            }
            catch (Exception exception)
            {
                MessageError(exception, false);
                time = ValorDefault;
            }
            return time;
        }

        /// <summary>
        /// Index-based twin of the date reader, without the MessageError call.
        /// </summary>
        public static DateTime GetValdb(DataRow dt, int NumCampo, DateTime ValorDefault)
        {
            DateTime time = ValorDefault;
            try
            {
                time = Convert.ToDateTime(dt[NumCampo]);
            }
            catch
            {
                time = ValorDefault;
            }
            return time;
        }

        /// <summary>
        /// ToBoolean never throws, so the result is true only for "-1", "1", "True" or "true", and
        /// false for anything else; ValorDefault is used only when the column is missing.
        /// </summary>
        public static bool GetValdb(DataRow dt, string NameCampo, bool ValorDefault)
        {
            bool res = ValorDefault;
            try
            {
                res = ToBoolean(dt[NameCampo].ToString());
            }
            catch
            {
                res = ValorDefault;
            }
            return res;
        }

        /// <summary>
        /// Index-based twin of the Boolean reader.
        /// </summary>
        public static bool GetValdb(DataRow dt, int NumCampo, bool ValorDefault)
        {
            bool res = ValorDefault;
            try
            {
                res = ToBoolean(dt[NumCampo].ToString());
            }
            catch
            {
                res = ValorDefault;
            }
            return res;
        }

        public static double GetValdb(DataRow dt, string NameCampo, double ValorDefault)
        {
            double res = ValorDefault;
            try
            {
                res = ToDouble(dt[NameCampo].ToString());
            }
            catch
            {
                res = ValorDefault;
            }
            return res;
        }

        /// <summary>
        /// Index-based twin of the double reader.
        /// </summary>
        public static double GetValdb(DataRow dt, int NCampo, double ValorDefault)
        {
            double res = ValorDefault;
            try
            {
                res = ToDouble(dt[NCampo].ToString());
            }
            catch
            {
                res = ValorDefault;
            }
            return res;
        }

        /// <summary>
        /// Restricts the column schema to one table by putting NameTBL in the TABLE_NAME slot; it
        /// returns one row per column, or null after showing the error.
        /// </summary>
        public static DataTable GetNamesCamposTbl(string NameTBL, string strDatabaseName, string strPassword)
        {
            DataTable oleDbSchemaTable = null;
            try
            {
                OleDbConnection connection = new OleDbConnection(GetCadenaConexion(strDatabaseName, strPassword));
                connection.Open();
                oleDbSchemaTable = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, NameTBL, null });
                connection.Close();
            }
            catch (Exception exception)
            {
                MessageError(exception, true);
            }
            return oleDbSchemaTable;
        }

        /// <summary>
        /// Falls back to the current local time when the text cannot be converted.
        /// </summary>
        public static DateTime ToDateTime(string sfecha)
        {
            DateTime now = DateTime.Now;
            try
            {
                now = Convert.ToDateTime(sfecha);
            }
            catch (Exception exception)
            {
                MessageError(exception, false);
            }
            return now;
        }

        /// <summary>
        /// Same as the one-argument version, but falls back to the caller's valorDefecto.
        /// </summary>
        public static DateTime ToDateTime(string sfecha, DateTime valorDefecto)
        {
            DateTime time = valorDefecto;
            try
            {
                time = Convert.ToDateTime(sfecha);
            }
            catch (Exception exception)
            {
                MessageError(exception, false);
            }
            return time;
        }

        /// <summary>
        /// Returns 0 for text that is not a whole number from 0 to 255.
        /// </summary>
        public static byte ToByte(string sVal)
        {
            byte res = 0;
            try
            {
                res = Convert.ToByte(sVal);
            }
            catch (Exception exception)
            {
                MessageError(exception, false);
            }
            return res;
        }

        /// <summary>
        /// Returns 0 for text that is not an integer or is out of Int32 range, without showing
        /// anything.
        /// </summary>
        public static int ToInt32(string sVal)
        {
            int res = 0;
            try
            {
                res = Convert.ToInt32(sVal);
            }
            catch (Exception exception)
            {
                MessageError(exception, false);
            }
            return res;
        }

        /// <summary>
        /// Accepts exactly four spellings of true; any other text, including "TRUE" or null, gives
        /// false.
        /// </summary>
        public static bool ToBoolean(string sVal)
        {
            bool res = false;
            try
            {
                if ((((sVal == "-1") || (sVal == "1")) || (sVal == "True")) || (sVal == "true"))
                {
                    return true;
                }
                return false;
            }
            catch (Exception exception)
            {
                MessageError(exception, false);
            }
            return res;
        }

        public static double ToDouble(string sVal)
        {
            double res = 0.0;
            try
            {
                res = Convert.ToDouble(sVal);
            }
            catch (Exception exception)
            {
                MessageError(exception, false);
            }
            return res;
        }

        /// <summary>
        /// Converts through the object's text form; a null argument throws inside the try and gives
        /// 0.0.
        /// </summary>
        public static double ToDouble0bject(object sVal)
        {
            double res = 0.0;
            try
            {
                res = Convert.ToDouble(sVal.ToString());
            }
            catch (Exception exception)
            {
                MessageError(exception, false);
            }
            return res;
        }

        public static float ToSingle(string sVal)
        {
            float res = 0f;
            try
            {
                res = Convert.ToSingle(sVal);
            }
            catch (Exception exception)
            {
                MessageError(exception, false);
            }
            return res;
        }

        public static decimal ToDecimal(string sVal)
        {
            decimal res = new decimal();
            try
            {
                res = Convert.ToDecimal(sVal);
            }
            catch (Exception exception)
            {
                MessageError(exception, false);
            }
            return res;
        }

        /// <summary>
        /// Builds one line per column with the types from SQLGetType. For example, table "T" with
        /// Id (Int32) and Name (String, no MaxLength) gives "CREATE TABLE [T] (\n[Id] INT,\n[Name]
        /// VARCHAR(255)\n)\n".
        /// </summary>
        public static string GetCreateFromDataTableSQL(string tableName, DataTable table)
        {
            string sql = "CREATE TABLE " + QuoteName(tableName) + " (\n";
            foreach (DataColumn column in table.Columns)
            {
                sql = sql + QuoteName(column.ColumnName) + " " + SQLGetType(column) + ",\n";
            }
            // Trimming removes the trailing ",\n" after the last column. With zero columns it
            // removes only the "\n" after "(", which leaves "CREATE TABLE [T] (\n)\n".
            sql = sql.TrimEnd(new char[] { ',', '\n' }) + "\n";
            return (sql + ")\n");
        }

        /// <summary>
        /// Expects a schema table with IsKey and ColumnName columns. Without an IsKey column the
        /// result is empty, and each IsKey value must be a bool for the cast to succeed.
        /// </summary>
        public static string[] GetPrimaryKeys(DataTable schema)
        {
            System.Collections.Generic.List<string> columnas = new System.Collections.Generic.List<string>();
            foreach (DataRow row in schema.Rows)
            {
                if (schema.Columns.Contains("IsKey") && ((bool)row["IsKey"]))
                {
                    columnas.Add(row["ColumnName"].ToString());
                }
            }
            return columnas.ToArray();
        }

        /// <summary>
        /// Maps a .NET type name to a column type for the SQL built here. Types not listed below,
        /// such as Boolean, Byte or Guid, throw.
        /// </summary>
        public static string SQLGetType(object type, int columnSize, int numericPrecision, int numericScale)
        {
            string key = type.ToString();
            if (key != null)
            {
                // The switch on string length picks the group of candidate names to compare, for
                // example 12 for the Int types and 15 for System.DateTime.
                switch (key.Length)
                {
                    case 13:
                        switch (key)
                        {
                            case "System.String":
                                string tipo; int longitud;
                                tipo = "VARCHAR(";
                                // A columnSize of -1 means no limit was set, and 255 is used
                                // instead; any other value is copied as is, so a String column
                                // with MaxLength 50 gives VARCHAR(50).
                                if (columnSize != -1)
                                {
                                    longitud = columnSize;
                                }
                                else
                                {
                                    longitud = 0xff;
                                }
                                return (tipo + longitud + ")");
                            case "System.Double": return "REAL";
                            case "System.Single": return "REAL";
                        }
                        break;
                    case 12:
                        switch (key)
                        {
                            case "System.Int16": return "INT";
                            case "System.Int32": return "INT";
                            case "System.Int64": return "BIGINT";
                        }
                        break;
                    // For Decimal the scale is checked first: any scale above 0 gives REAL.
                    // Otherwise a precision of 11 or more gives BIGINT, and up to 10 gives INT.
                    case 14:
                        if (key != "System.Decimal") break;
                        if (numericScale > 0)
                        {
                            return "REAL";
                        }
                        if (numericPrecision > 10)
                        {
                            return "BIGINT";
                        }
                        return "INT";
                    case 15:
                        if (key != "System.DateTime") break;
                        return "DATETIME";
                }
            }
            // Reached by every type name that matched no case above.
            throw new Exception(type.ToString() + " not implemented.");
        }

        /// <summary>
        /// Reads type, size, precision and scale from a schema row. int.Parse needs each of the
        /// three numeric fields to hold a number, so a DBNull there throws FormatException.
        /// </summary>
        public static string SQLGetType(DataRow schemaRow)
        {
            return SQLGetType(schemaRow["DataType"], int.Parse(schemaRow["ColumnSize"].ToString()), int.Parse(schemaRow["NumericPrecision"].ToString()), int.Parse(schemaRow["NumericScale"].ToString()));
        }

        /// <summary>
        /// Precision 10 and scale 2 are fixed, so every Decimal column maps to REAL, and MaxLength
        /// -1 gives VARCHAR(255).
        /// </summary>
        public static string SQLGetType(DataColumn column)
        {
            return SQLGetType(column.DataType, column.MaxLength, 10, 2);
        }

        /// <summary>
        /// Fills one DataTable per user table, each under its database name, into a data set
        /// renamed to NameDataset. Errors stop the loop and are passed on to the caller.
        /// </summary>
        private void LoadDataSetXML(DataSet myDataSet, string m_MDBFile, string Password, string NameDataset)
        {
            OleDbConnection connection = null;
            // The name is set before the try, so it stays even if the load fails.
            myDataSet.DataSetName = NameDataset;
            try
            {
                connection = new OleDbConnection();
                string cadenaConexion = GetCadenaConexion(m_MDBFile, Password);
                connection.ConnectionString = cadenaConexion;
                connection.Open();
                DataTable oleDbSchemaTable = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                string[] strArray = new string[oleDbSchemaTable.Rows.Count];
                for (int i = 0; i < oleDbSchemaTable.Rows.Count; i++)
                {
                    strArray[i] = (string)oleDbSchemaTable.Rows[i]["TABLE_NAME"];
                    OleDbDataAdapter selectCommand = new OleDbDataAdapter("SELECT * FROM [" + strArray[i] + "]", connection);
                    // Fill creates or extends a DataTable with the same name as the database
                    // table. All rows are read into memory.
                    selectCommand.Fill(myDataSet, strArray[i]);
                }
                connection.Close();
                connection = null;
            }
            catch (OleDbException exception)
            {
                string.Concat("Error: ", exception.ErrorCode, "\r\n\t\t\t\t", exception.Message);
                throw;
            }
            catch (Exception exception)
            {
                exception.Message.ToString();
                throw;
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Shows the exception message in a Windows Forms message box only when draw_mesg is true;
        /// with false the error is dropped without any trace.
        /// </summary>
        public static void MessageError(Exception ex, bool draw_mesg)
        {
            if (draw_mesg)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
            }
        }
    }
}
