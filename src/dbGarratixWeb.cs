/*
 * Loads, edits and deletes web records kept in SQL Server: companies, their licences, seats,
 * users, servers, folders and a configuration row, plus activation exchanges and usage statistics
 * held in two other session databases. Each nested record class fetches rows into its own
 * DataTable through a SqlDataAdapter. It keeps the first row in dr, or adds a blank row when none
 * match, and saves or deletes it with commands built by SqlCommandBuilder, reading the new
 * identity back after an insert. Static methods run grid and lookup queries, build record lists
 * one query per id, and cascade deletes from company to licences to users and seats.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace UtilNET
{
    public class dbGarratixWeb
    {

        /// <summary>
        /// Builds the company grid: one row per EmpresasWeb entry with its contact and login
        /// columns and the earliest end date among its active licences. When the query fails, the
        /// error is shown and null is returned.
        /// </summary>
        public static DataTable GetTBLEmpresasWeb()
        {
            DataTable TB = null;
            try
            {
                // The CASE turns the end date of each inactive licence into NULL, which MIN
                // ignores. A company with active licences ending on D1 and D2 (D2 earlier) and an
                // inactive one ending on D0 (earliest of all) gets FechaFinWeb D2. When no licence
                // is active the result is NULL. SelectCol is a constant four-space text column
                // placed before the data columns.
                string strSQL = "SELECT        '    ' AS SelectCol, EmpresasWeb.idEmpresaWeb, EmpresasWeb.Grupo, EmpresasWeb.CodCliente, EmpresasWeb.Nombre, EmpresasWeb.Login, EmpresasWeb.PWD, EmpresasWeb.NIF, EmpresasWeb.Email, EmpresasWeb.Telefono, EmpresasWeb.Direccion, MIN(CASE WHEN Activo = 0 THEN NULL ELSE dbo.LicenciasWeb.FechaFinWeb END) AS FechaFinWeb ";
                // The LEFT OUTER JOIN keeps companies that have no licence at all; they still get
                // one row, with FechaFinWeb NULL.
                strSQL += "FROM            EmpresasWeb LEFT OUTER JOIN LicenciasWeb ON EmpresasWeb.idEmpresaWeb = LicenciasWeb.idEmpresaWeb ";
                // Every non-aggregated column of the select list must be repeated here, so a
                // column added to the SELECT must also be added to this GROUP BY. Grouping on
                // idEmpresaWeb makes each company appear once, however many licences it has.
                strSQL += "GROUP BY EmpresasWeb.idEmpresaWeb, EmpresasWeb.Grupo, EmpresasWeb.CodCliente, EmpresasWeb.Nombre, EmpresasWeb.Login, EmpresasWeb.PWD, EmpresasWeb.NIF, EmpresasWeb.Email, EmpresasWeb.Telefono, EmpresasWeb.Direccion ";
                strSQL += "ORDER BY EmpresasWeb.Nombre";
                // Runs on the connection from Util.Sesion.GetBaseGarratix and names the result
                // table EmpresasWeb.
                TB = dbUtil.GetDataTable(Util.Sesion.GetBaseGarratix(), strSQL, "EmpresasWeb");
            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return TB;
        }

        /// <summary>
        /// Prefix search on one EmpresasWeb column. StrBusq names the column and CodBusq is the
        /// text its value must start with. Each result row holds idEmpresaWeb and the matching
        /// value aliased StrBusq. Returns null after showing the error when the query fails.
        /// </summary>
        public static DataTable BuscarEmpresasWeb(string StrBusq, string CodBusq)
        {
            DataTable TB = null;
            try
            {
                // A column name cannot be passed as a parameter, so it is bracket-quoted instead.
                // A name that is not a real column still reaches the server, fails there and ends
                // in the catch below.
                string colBusq = QuoteColumnName(StrBusq);
                // Single quotes in CodBusq are doubled and % is appended, so CodBusq "O'Br"
                // becomes LIKE 'O''Br%'. A null CodBusq becomes an empty prefix, which matches any
                // non-null value. Other wildcards such as _ or % typed into CodBusq keep their
                // LIKE meaning. Grouping by idEmpresaWeb with MIN returns one row per company even
                // if the column would repeat.
                string strSQL = "SELECT idEmpresaWeb, MIN(" + colBusq + ") AS StrBusq From EmpresasWeb WHERE (" + colBusq + " LIKE '" + (CodBusq ?? "").Replace("'", "''") + "%') GROUP BY idEmpresaWeb";
                TB = dbUtil.GetDataTable(Util.Sesion.GetBaseGarratix(), strSQL, "EmpresasWeb");
            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return TB;
        }

        /// <summary>
        /// Turns a possibly dotted column name into a bracket-quoted identifier, part by part. For
        /// example, "EmpresasWeb.Nombre" becomes "[EmpresasWeb].[Nombre]". A null name is treated
        /// as empty.
        /// </summary>
        private static string QuoteColumnName(string name)
        {
            // The builder is created without an adapter and used only for QuoteIdentifier.
            // QuoteIdentifier wraps a part in brackets and doubles any ] inside it.
            SqlCommandBuilder cb = new SqlCommandBuilder();
            string[] parts = (name ?? "").Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                // A part already in brackets is unwrapped, and its ]] turned back into ], before
                // quoting. This way "[Nombre]" stays "[Nombre]" instead of becoming "[[Nombre]]]",
                // and "[a]]b]" comes out unchanged. Each part is trimmed first, so "EmpresasWeb .
                // Nombre" gives the same result as "EmpresasWeb.Nombre".
                if (part.Length > 1 && part.StartsWith("[") && part.EndsWith("]")) part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                parts[i] = cb.QuoteIdentifier(part);
            }
            return string.Join(".", parts);
        }

        /// <summary>
        /// Returns one EmpresaWeb object per row of GetTBLEmpresasWeb, keeping its Nombre order.
        /// The list is empty when nothing is found or the query fails.
        /// </summary>
        public static List<EmpresaWeb> GetEmpresasWeb()
        {
            List<EmpresaWeb> ListaEmpresasWeb = new List<EmpresaWeb>();
            try
            {
                DataTable TB = GetTBLEmpresasWeb();
                // When GetTBLEmpresasWeb fails it returns null, so reading Rows throws here. The
                // catch below then shows a second message and the list is returned as built so
                // far.
                foreach (DataRow Row in TB.Rows)
                {
                    int idEmpresaWeb = dbUtil.GetValdb(Row, "idEmpresaWeb", 0);
                    // Each EmpresaWeb constructor runs its own SELECT by id, so a grid of n
                    // companies costs n + 1 queries in total.
                    EmpresaWeb empresaWeb = new EmpresaWeb(idEmpresaWeb);
                    ListaEmpresasWeb.Add(empresaWeb);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return ListaEmpresasWeb;
        }

        /// <summary>
        /// Lists the distinct user logins found under the licences of one company. Each is loaded
        /// as a dbUsuariosProg.Usuario from the smallest idUsuario seen for that login.
        /// </summary>
        public static List<dbUsuariosProg.Usuario> GetUsuariosEmpresasWeb(int idEmpresaWeb)
        {
            List<dbUsuariosProg.Usuario> ListaUsuariosWeb = new List<dbUsuariosProg.Usuario>();
            try
            {
                // Grouping by Login and company folds a login that exists under several licences
                // into one row. MIN picks the lowest licence id and the lowest user id
                // independently, so the two values can come from different source rows.
                string strSQL = "SELECT        MIN(Usuarios_CONS.idLicenciaWeb) AS idLicenciaWeb, MIN(Usuarios_CONS.idUsuario) AS idUsuario, Usuarios_CONS.Login, EmpresasWeb.idEmpresaWeb ";
                strSQL += "FROM            LicenciasWeb INNER JOIN ";
                strSQL += "EmpresasWeb ON LicenciasWeb.idEmpresaWeb = EmpresasWeb.idEmpresaWeb INNER JOIN ";
                strSQL += "Usuarios_CONS ON LicenciasWeb.idLicenciaWeb = Usuarios_CONS.idLicenciaWeb ";
                strSQL += "GROUP BY Usuarios_CONS.Login, EmpresasWeb.idEmpresaWeb ";
                // The company test sits in HAVING and is applied to the grouped rows. idEmpresaWeb
                // is an int, so its ToString yields only digits and an optional minus sign.
                strSQL += "HAVING        (EmpresasWeb.idEmpresaWeb = " + idEmpresaWeb.ToString() + " ) ";
                // ORDER BY uses the MIN aliases, so users are sorted by licence id first and then
                // by user id.
                strSQL += "ORDER BY idLicenciaWeb, idUsuario ";
                DataTable TB = dbUtil.GetDataTable(Util.Sesion.GetBaseGarratix(), strSQL, "Usuarios");
                foreach (DataRow Row in TB.Rows)
                {
                    int idUsuario = dbUtil.GetValdb(Row, "idUsuario", 0);
                    // Only the id is taken from the grouped row; every other user value comes from
                    // whatever the dbUsuariosProg.Usuario constructor loads.
                    dbUsuariosProg.Usuario usuarioWeb = new dbUsuariosProg.Usuario(idUsuario);
                    ListaUsuariosWeb.Add(usuarioWeb);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return ListaUsuariosWeb;
        }

        /// <summary>
        /// Lists the licences of one company whose IDBASE matches an Archivos_CONS row with IsLogin
        /// = 1. Each one is reloaded as a LicenciasWeb object by its id.
        /// </summary>
        public static List<LicenciasWeb> GetLicenciasEmpresasWeb(int idEmpresaWeb)
        {
            List<LicenciasWeb> ListaLicenciasWeb = new List<LicenciasWeb>();
            try
            {
                string strSQL = "SELECT        LicenciasWeb.idLicenciaWeb, LicenciasWeb.idEmpresaWeb, LicenciasWeb.Activo, Archivos_CONS.Codigo AS IDBASE, EmpresasWeb.Login AS Usuario, EmpresasWeb.PWD, LicenciasWeb.Puestos, LicenciasWeb.FechaIniWeb, LicenciasWeb.FechaFinWeb ";
                strSQL += "FROM            LicenciasWeb INNER JOIN ";
                // The WHERE tests LicenciasWeb.idEmpresaWeb, which is NULL for Archivos_CONS rows
                // the outer join adds without a licence. Those rows are therefore dropped, and
                // only files holding a licence of this company come back.
                strSQL += "EmpresasWeb ON LicenciasWeb.idEmpresaWeb = EmpresasWeb.idEmpresaWeb RIGHT OUTER JOIN Archivos_CONS ON LicenciasWeb.IDBASE = Archivos_CONS.Codigo ";
                strSQL += "WHERE        (LicenciasWeb.idEmpresaWeb = " + idEmpresaWeb.ToString() + " And IsLogin = 1 )";
                DataTable TB = dbUtil.GetDataTable(Util.Sesion.GetBaseGarratix(), strSQL, "Usuarios");
                foreach (DataRow Row in TB.Rows)
                {
                    int idLicenciaWeb = dbUtil.GetValdb(Row, "idLicenciaWeb", 0);
                    // The extra joined columns such as Usuario and PWD are not read here; each
                    // object re-reads its own complete LicenciasWeb row.
                    LicenciasWeb licenciasWeb = new LicenciasWeb(idLicenciaWeb);
                    ListaLicenciasWeb.Add(licenciasWeb);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return ListaLicenciasWeb;
        }

        /// <summary>
        /// Builds the licence grid for one company, with one row per Archivos_CONS entry with
        /// IsLogin = 1, ordered by IDBASE. A row holds that company's licence data where a licence
        /// exists, and zeros with empty dates otherwise.
        /// </summary>
        public static DataTable GetTBLLicenciaWeb(int idEmpresaWeb)
        {
            DataTable TB = null;
            try
            {
                // The placeholder query gives each login-enabled file a row with zero ids, Activo
                // 0, Puestos 0 and empty date strings. Its columns are in the same order as the
                // licence query below, and the index-based copy depends on that.
                string strSQL = "SELECT   '    ' As SelectCol, 0 As idLicenciaWeb, 0 As idEmpresaWeb, 0 As Activo, Archivos_CONS.Codigo As IDBASE, 0 As Puestos, '' As FechaIniWeb, '' As FechaFinWeb  ";
                strSQL += "FROM          Archivos_CONS ";
                strSQL += "WHERE        IsLogin = 1  ORDER BY IDBASE ";
                TB = dbUtil.GetDataTable(Util.Sesion.GetBaseGarratix(), strSQL, "LicenciasWeb");

                // Uses the same join as GetLicenciasEmpresasWeb, reshaped to the placeholder
                // layout: SelectCol first, then the licence columns in matching positions.
                strSQL = "SELECT        '    ' AS SelectCol, LicenciasWeb.idLicenciaWeb, LicenciasWeb.idEmpresaWeb, LicenciasWeb.Activo, Archivos_CONS.Codigo AS IDBASE, LicenciasWeb.Puestos, LicenciasWeb.FechaIniWeb, LicenciasWeb.FechaFinWeb ";
                strSQL += "FROM            LicenciasWeb INNER JOIN ";
                strSQL += "EmpresasWeb ON LicenciasWeb.idEmpresaWeb = EmpresasWeb.idEmpresaWeb RIGHT OUTER JOIN Archivos_CONS ON LicenciasWeb.IDBASE = Archivos_CONS.Codigo ";
                strSQL += "WHERE        (LicenciasWeb.idEmpresaWeb = " + idEmpresaWeb.ToString() + " And IsLogin = 1 )";
                DataTable TBLicencias = dbUtil.GetDataTable(Util.Sesion.GetBaseGarratix(), strSQL, "LicenciasWeb");

                // For each placeholder row, the licence row with the same IDBASE overwrites it
                // column by column. For example, file X with a 5-seat licence has its Puestos 0
                // turned into 5, while a file without a licence keeps its zeros.
                foreach (DataRow RTB in TB.Rows)
                {
                    string strTB = Util.GetValdb(RTB, "IDBASE", "");
                    foreach (DataRow RLic in TBLicencias.Rows)
                    {
                        string strLic = Util.GetValdb(RLic, "IDBASE", "");
                        if (strTB == strLic)
                        {
                            // Copying by index needs both tables to have the same columns in the
                            // same order. If a column is added to one query only, later values
                            // land in the wrong columns, or the loop indexes past the end of RLic
                            // when RTB is wider.
                            for (int cont = 0; cont < RTB.Table.Columns.Count; cont++)
                            {
                                RTB[cont] = RLic[cont];
                            }
                            // Stops at the first licence with that IDBASE. If a company has two
                            // licences on one file, only the first one returned appears in the
                            // grid.
                            break;
                        }
                    }
                }
                if (TB != null && TB.Rows.Count > 0)
                {
                    for (int cont = 0; cont < TB.Rows.Count; cont++)
                    {
                        bool activo = Util.GetValdb(TB.Rows[cont], "Activo", true);
                        Util.SetValdb(TB.Rows[cont], "Activo", activo);
                    }
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return TB;
        }

        /// <summary>
        /// Loads the Usuarios_CONS rows of one licence with their contact columns, renaming Nombre
        /// to NombreUsu and putting the constant SelectCol first. Returns null after showing the
        /// error when the query fails.
        /// </summary>
        public static DataTable GetTBLUsuariosWeb(int idLicenciaWeb)
        {
            DataTable TB = null;
            try
            {
                string strSQL = "SELECT  '    ' As SelectCol, idUsuario, idLicenciaWeb, Login, PWD, Nombre As NombreUsu, Email1, Email2, NIF, TelefonoFijo, TelefonoMovil, Fax, Web, Calle, CP, Poblacion, Provincia, Pais, Cargo, Departamento ";
                strSQL += "FROM  Usuarios_CONS ";
                strSQL += "WHERE idLicenciaWeb = " + idLicenciaWeb.ToString();
                TB = dbUtil.GetDataTable(Util.Sesion.GetBaseGarratix(), strSQL, "UsuariosWeb");
            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return TB;
        }

        /// <summary>
        /// Wraps the configuration row. The constructor fetches every ConfigWeb row with
        /// idConfigWeb &gt; 0 and keeps the first one, or prepares a blank row to insert when none
        /// exists.
        /// </summary>
        public class ConfigWeb : IConfigWeb
        {
            /// <summary>
            /// dt holds the fetched rows and dr is the row the properties read and write. da owns
            /// the generated insert, update and delete commands. NewIde holds the row id, 0 until a
            /// new row is inserted. cnn is shared by the adapter and the identity query.
            /// </summary>
            public DataTable dt;
            public DataRow dr;
            public SqlDataAdapter da;
            public int NewIde;
            public SqlConnection cnn;

            /// <summary>
            /// src supplies the connection. When src is null, the main Garratix database connection
            /// of the session is used.
            /// </summary>
            public ConfigWeb(dbSrc_C src = null)
            {
                dt = new DataTable("ConfigWeb");
                string sSQL = dbUtil.FiltraSQL("SELECT * FROM ConfigWeb WHERE idConfigWeb>0");
                // cnn is set before the adapter is created, because both da and Actualizando run
                // on it.
                if (src != null) cnn = src.cnn;
                else cnn = Util.Sesion.GetBaseGarratix().cnn;
                da = new SqlDataAdapter(sSQL, cnn);
                // AddWithKey copies primary key and identity settings into dt during Fill. That is
                // why Actualizando clears ReadOnly on the id column before writing the new
                // identity into it.
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                // A failed Fill is shown but not rethrown, so construction continues with whatever
                // schema dt received.
                try { da.Fill(dt); }
                catch (Exception ex) { Util.MessageError(ex); }
                AsignarTipos();
                // With no row found, a new one is added in the Added state with id 0 and empty
                // Server and Carpeta, so the first Guardar inserts it. RowUpdated is hooked only
                // on this path, because only an inserted row has an identity to read back.
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["idConfigWeb"] = 0;
                    dr["Server"] = "";
                    dr["Carpeta"] = "";
                    dt.Rows.Add(dr);
                    NewIde = 0;
                    CrearComandoUpdate();
                    da.RowUpdated += Actualizando;
                }
                else
                {
                    dr = dt.Rows[0];
                    // NewIde takes the id stored in the fetched row; the other record classes copy
                    // their constructor argument instead.
                    NewIde = idConfigWeb;
                    CrearComandoUpdate();
                }
            }

            /// <summary>
            /// Two configurations compare equal when each column from index 1 onward has the same
            /// string form. Column 0 is not compared. Because values are compared as strings, 5 and
            /// "5" match, and DBNull matches "" since DBNull prints as an empty string.
            /// </summary>
            public override bool Equals(object o)
            {
                if (o == null) return false;
                try
                {
                    ConfigWeb a = (ConfigWeb)o;
                    for (int cont = 1; cont < dr.Table.Columns.Count; cont++)
                    {
                        if (a.dr[cont].ToString() != dr[cont].ToString()) return false;
                    }
                }
                catch { }
                return true;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// SqlCommandBuilder derives the three commands from da.SelectCommand. Generation fails
            /// when the query returns no primary key or unique column. The statements cover exactly
            /// the columns the SELECT returns.
            /// </summary>
            private void CrearComandoUpdate()
            {
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.UpdateCommand = cb.GetUpdateCommand();
                da.InsertCommand = cb.GetInsertCommand();
                da.DeleteCommand = cb.GetDeleteCommand();
            }

            // métodos

            public bool Borrar()
            {
                // Marks row 0 deleted and sends the DELETE through da. A row still in the Added
                // state is removed from dt by Delete, so Update sends nothing and the call still
                // returns true. If the server refuses, the row stays marked deleted, the error is
                // shown and false is returned.
                bool Ret = false;
                try
                {
                    dt.Rows[0].Delete();
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ret = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return Ret;
            }

            /// <summary>
            /// da.Update chooses INSERT, UPDATE or DELETE from each row's state, so one call saves
            /// both new and edited rows. AcceptChanges afterwards marks every row unchanged, so a
            /// second Guardar sends nothing until a property changes again.
            /// </summary>
            public bool Guardar()
            {
                bool Ret = false;
                try
                {
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ret = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return Ret;
            }

            /// <summary>
            /// Copies each column from index 1 onward from another ConfigWeb into this row and
            /// leaves column 0 of this row as it was. A source of any other type throws on the
            /// cast, which is caught, so nothing is copied.
            /// </summary>
            public void Copiar(object OSource)
            {
                if (OSource == null) return;
                try
                {
                    ConfigWeb LSource = (ConfigWeb)OSource;
                    for (int cont = 1; cont < dr.Table.Columns.Count; cont++)
                    {
                        dr[cont] = LSource.dr[cont];
                    }
                }
                catch { }
            }

            /// <summary>
            /// Runs for every row the adapter sends. The identity is read only after a successful
            /// insert, on the same connection, and stored in NewIde and in the row, so that the next
            /// update finds it.
            /// </summary>
            public void Actualizando(object sender, SqlRowUpdatedEventArgs e)
            {
                SqlCommand cmdGetIdentity = new SqlCommand("SELECT @@IDENTITY AS idConfigWeb", cnn);
                // The identity SELECT is sent only after an insert that succeeded. RowUpdated
                // fires inside da.Update while the adapter holds cnn open, which lets
                // ExecuteScalar run on that connection.
                if (e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Insert)
                {
                    NewIde = Util.ToInt32(cmdGetIdentity.ExecuteScalar().ToString());
                    dt.Columns["idConfigWeb"].ReadOnly = false;
                    dr["idConfigWeb"] = NewIde;
                }
            }

            // Propiedades

            public int idConfigWeb
            {
                // The id has no setter; after construction it changes only when Actualizando
                // writes the inserted identity into dr.
                get { return Util.ToInt32(dr["idConfigWeb"].ToString()); }
            }

            public string Server
            {
                get { return dr["Server"].ToString(); }
                set { dr["Server"] = value; }
            }

            public string Carpeta
            {
                get { return dr["Carpeta"].ToString(); }
                set { dr["Carpeta"] = value; }
            }

            // Métodos privados

            private void AsignarTipos()
            {
                foreach (DataColumn c in dt.Columns)
                {
                    c.DataType = Type.GetType(c.DataType.FullName);
                }
            }
        }

        /// <summary>
        /// Holds one company row from EmpresasWeb. It is looked up by login when strLogin is given
        /// and by id otherwise; an unmatched lookup leaves a blank row that Guardar inserts.
        /// </summary>
        public class EmpresaWeb : IEmpresaWeb
        {
            public DataTable dt;
            public DataRow dr;
            public SqlDataAdapter da;
            public int NewIde;
            public SqlConnection cnn;

            // Constructores

            public EmpresaWeb(int idEmpresaWeb, dbSrc_C src = null, string strLogin = "")
            {
                // strLogin takes precedence over idEmpresaWeb. For example, new EmpresaWeb(7,
                // null, "abc") searches for Login 'abc' and ignores 7. Single quotes in the login
                // are doubled before being placed in the statement.
                dt = new DataTable("EmpresasWeb");
                string sSQL = "";
                if (!string.IsNullOrEmpty(strLogin)) sSQL = dbUtil.FiltraSQL("SELECT * FROM EmpresasWeb WHERE Login='" + strLogin.Replace("'", "''") + "'");
                else sSQL = dbUtil.FiltraSQL("SELECT * FROM EmpresasWeb WHERE idEmpresaWeb=" + idEmpresaWeb.ToString());
                // Without src, the main Garratix database connection of the session is used.
                if (src != null) cnn = src.cnn;
                else cnn = Util.Sesion.GetBaseGarratix().cnn;
                da = new SqlDataAdapter(sSQL, cnn);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                try { da.Fill(dt); }
                catch (Exception ex) { Util.MessageError(ex); }
                AsignarTipos();
                // Each text column of a new company starts as an empty string, so the INSERT sends
                // '' instead of NULL for fields the caller never sets.
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["idEmpresaWeb"] = 0;
                    dr["NIF"] = "";
                    dr["Nombre"] = "";
                    dr["Email"] = "";
                    dr["Telefono"] = "";
                    dr["Direccion"] = "";
                    dr["Login"] = "";
                    dr["PWD"] = "";
                    dr["Grupo"] = "";
                    dr["CodCliente"] = "";
                    dt.Rows.Add(dr);
                    NewIde = 0;
                    CrearComandoUpdate();
                    // Only a new row needs Actualizando, because only an insert produces an
                    // identity to read back.
                    da.RowUpdated += Actualizando;
                }
                else
                {
                    dr = dt.Rows[0];
                    // NewIde copies the constructor argument. After a lookup by login it therefore
                    // holds whatever id was passed, such as 7 in the example above, while
                    // idEmpresaWeb still reads the fetched row.
                    NewIde = idEmpresaWeb;
                    CrearComandoUpdate();
                }
            }

            /// <summary>
            /// Compares the string forms of columns 1 onward, the same way the other record classes
            /// do, so two objects loaded from different ids can be equal when their remaining
            /// values match.
            /// </summary>
            public override bool Equals(object o)
            {
                if (o == null) return false;
                try
                {
                    EmpresaWeb a = (EmpresaWeb)o;
                    for (int cont = 1; cont < dr.Table.Columns.Count; cont++)
                    {
                        if (a.dr[cont].ToString() != dr[cont].ToString()) return false;
                    }
                }
                catch { }
                return true;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// Called once in the constructor, after dr is set. The generated statements follow the
            /// columns that SELECT * returns.
            /// </summary>
            private void CrearComandoUpdate()
            {
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.UpdateCommand = cb.GetUpdateCommand();
                da.InsertCommand = cb.GetInsertCommand();
                da.DeleteCommand = cb.GetDeleteCommand();
            }

            // métodos

            public bool Borrar()
            {
                // Removes only the company row. EliminaEmpresa calls this first and deletes the
                // company's licences only when it returns true.
                bool Ret = false;
                try
                {
                    dt.Rows[0].Delete();
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ret = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return Ret;
            }

            /// <summary>
            /// For a new company, the insert triggers Actualizando. After that, idEmpresaWeb
            /// returns the database id and later Guardar calls send UPDATE statements.
            /// </summary>
            public bool Guardar()
            {
                bool Ret = false;
                try
                {
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ret = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return Ret;
            }

            /// <summary>
            /// Overwrites columns 1 onward with another EmpresaWeb's values. Any other object type
            /// is ignored through the caught cast.
            /// </summary>
            public void Copiar(object OSource)
            {
                if (OSource == null) return;
                try
                {
                    EmpresaWeb LSource = (EmpresaWeb)OSource;
                    for (int cont = 1; cont < dr.Table.Columns.Count; cont++)
                    {
                        dr[cont] = LSource.dr[cont];
                    }
                }
                catch { }
            }

            public void Actualizando(object sender, SqlRowUpdatedEventArgs e)
            {
                // The command object is created on every RowUpdated event but executed only for an
                // insert that succeeded.
                SqlCommand cmdGetIdentity = new SqlCommand("SELECT @@IDENTITY AS idEmpresaWeb", cnn);
                if (e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Insert)
                {
                    // Both NewIde and the row receive the identity, so the idEmpresaWeb property,
                    // which reads the row, reflects it immediately.
                    NewIde = Util.ToInt32(cmdGetIdentity.ExecuteScalar().ToString());
                    dt.Columns["idEmpresaWeb"].ReadOnly = false;
                    dr["idEmpresaWeb"] = NewIde;
                }
            }

            // Propiedades

            public int idEmpresaWeb
            {
                get { return Util.ToInt32(dr["idEmpresaWeb"].ToString()); }
            }

            public string NIF
            {
                get { return dr["NIF"].ToString(); }
                set { dr["NIF"] = value; }
            }

            public string Nombre
            {
                get { return dr["Nombre"].ToString(); }
                set { dr["Nombre"] = value; }
            }

            public string Email
            {
                get { return dr["Email"].ToString(); }
                set { dr["Email"] = value; }
            }

            public string Telefono
            {
                get { return dr["Telefono"].ToString(); }
                set { dr["Telefono"] = value; }
            }

            public string Direccion
            {
                get { return dr["Direccion"].ToString(); }
                set { dr["Direccion"] = value; }
            }

            public string Login
            {
                get { return dr["Login"].ToString(); }
                set { dr["Login"] = value; }
            }

            public string PWD
            {
                get { return dr["PWD"].ToString(); }
                set { dr["PWD"] = value; }
            }

            public string Grupo
            {
                get { return dr["Grupo"].ToString(); }
                set { dr["Grupo"] = value; }
            }

            public string CodCliente
            {
                get { return dr["CodCliente"].ToString(); }
                set { dr["CodCliente"] = value; }
            }

            // Métodos privados

            private void AsignarTipos()
            {
                foreach (DataColumn c in dt.Columns)
                {
                    c.DataType = Type.GetType(c.DataType.FullName);
                }
            }
        }

        /// <summary>
        /// Holds one licence row from LicenciasWeb, found by IDBASE when that argument is non-empty
        /// and by id otherwise. The static helpers in this class build it by id.
        /// </summary>
        public class LicenciasWeb : ILicenciasWeb
        {
            public DataTable dt;
            public DataRow dr;
            public SqlDataAdapter da;
            public int NewIde;
            public SqlConnection cnn;

            // Constructores

            public LicenciasWeb(int idLicenciaWeb, dbSrc_C src = null, string IDBASE = "")
            {
                dt = new DataTable("LicenciasWeb");
                string sSQL = "";
                // IDBASE takes precedence: new LicenciasWeb(9, null, "B1") looks for IDBASE 'B1'
                // and ignores 9, with any single quote in the value doubled.
                if (!string.IsNullOrEmpty(IDBASE)) sSQL = dbUtil.FiltraSQL("SELECT * FROM LicenciasWeb WHERE IDBASE='" + IDBASE.Replace("'", "''") + "'");
                else sSQL = dbUtil.FiltraSQL("SELECT * FROM LicenciasWeb WHERE idLicenciaWeb=" + idLicenciaWeb.ToString());
                if (src != null) cnn = src.cnn;
                else cnn = Util.Sesion.GetBaseGarratix().cnn;
                da = new SqlDataAdapter(sSQL, cnn);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                try { da.Fill(dt); }
                catch (Exception ex) { Util.MessageError(ex); }
                AsignarTipos();
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["idLicenciaWeb"] = 0;
                    // idEmpresaWeb here is this object's own property, which reads the new row's
                    // idEmpresaWeb column rather than a parameter. The constructor takes no
                    // company id, so the owning company is assigned through the setter before
                    // saving.
                    dr["idEmpresaWeb"] = idEmpresaWeb;
                    // Each new licence gets a freshly generated Guid string as its Identificador.
                    string g = Guid.NewGuid().ToString();
                    dr["Identificador"] = g;
                    dr["Nombre"] = "";
                    dr["PWD"] = "";
                    // Counters and flags get fixed starting values: Puestos, Modulos, NumArchivos,
                    // SIZE_DB and SIZE_ALL are 0, IsDemo and Activo are false, and Programa has
                    // its own fixed number. Both dates start as NULL.
                    dr["Programa"] = 3;
                    dr["Licencia"] = "";
                    dr["Puestos"] = 0;
                    dr["Modulos"] = 0;
                    dr["NumArchivos"] = 0;
                    dr["FechaIniWeb"] = DBNull.Value;
                    dr["FechaFinWeb"] = DBNull.Value;
                    dr["Server"] = "";
                    dr["Carpeta"] = "";
                    dr["SIZE_DB"] = 0;
                    dr["SIZE_ALL"] = 0;
                    dr["IsDemo"] = false;
                    dr["Activo"] = false;
                    dr["IDBASE"] = "";
                    dt.Rows.Add(dr);
                    NewIde = 0;
                    CrearComandoUpdate();
                    da.RowUpdated += Actualizando;
                }
                else
                {
                    dr = dt.Rows[0];
                    // NewIde copies the constructor argument even when the row was found by
                    // IDBASE.
                    NewIde = idLicenciaWeb;
                    CrearComandoUpdate();
                }
            }

            /// <summary>
            /// Equal when the string forms of columns 1 onward match. A licence with FechaFinWeb
            /// NULL therefore equals one with an empty string in that column.
            /// </summary>
            public override bool Equals(object o)
            {
                if (o == null) return false;
                try
                {
                    LicenciasWeb a = (LicenciasWeb)o;
                    for (int cont = 1; cont < dr.Table.Columns.Count; cont++)
                    {
                        if (a.dr[cont].ToString() != dr[cont].ToString()) return false;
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
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.UpdateCommand = cb.GetUpdateCommand();
                da.InsertCommand = cb.GetInsertCommand();
                da.DeleteCommand = cb.GetDeleteCommand();
            }

            // métodos

            public bool Borrar()
            {
                bool Ret = false;
                try
                {
                    // Deletes only the licence row. EliminaLicencia removes the licence's users
                    // and seats afterwards, and only when this returns true.
                    dt.Rows[0].Delete();
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ret = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return Ret;
            }

            public bool Guardar()
            {
                bool Ret = false;
                try
                {
                    // The first save of a new licence inserts it and, through Actualizando,
                    // replaces the 0 in idLicenciaWeb with the database identity.
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ret = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return Ret;
            }

            public void Copiar(object OSource)
            {
                if (OSource == null) return;
                try
                {
                    // Copies every column except column 0, in whatever order the table defines
                    // them. A source of another type leaves this row untouched.
                    LicenciasWeb LSource = (LicenciasWeb)OSource;
                    for (int cont = 1; cont < dr.Table.Columns.Count; cont++)
                    {
                        dr[cont] = LSource.dr[cont];
                    }
                }
                catch { }
            }

            public void Actualizando(object sender, SqlRowUpdatedEventArgs e)
            {
                SqlCommand cmdGetIdentity = new SqlCommand("SELECT @@IDENTITY AS idLicenciaWeb", cnn);
                if (e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Insert)
                {
                    // The identity is written to both NewIde and the row, so idLicenciaWeb reads
                    // the new value without another query.
                    NewIde = Util.ToInt32(cmdGetIdentity.ExecuteScalar().ToString());
                    dt.Columns["idLicenciaWeb"].ReadOnly = false;
                    dr["idLicenciaWeb"] = NewIde;
                }
            }

            // Propiedades

            public int idLicenciaWeb
            {
                // No setter: the licence id only comes from the database row or from Actualizando.
                get { return Util.ToInt32(dr["idLicenciaWeb"].ToString()); }
            }

            public int idEmpresaWeb
            {
                get { return Util.ToInt32(dr["idEmpresaWeb"].ToString()); }
                set { dr["idEmpresaWeb"] = value; }
            }

            public string Identificador
            {
                get { return dr["Identificador"].ToString(); }
                set { dr["Identificador"] = value; }
            }

            public string Nombre
            {
                get { return dr["Nombre"].ToString(); }
                set { dr["Nombre"] = value; }
            }

            public string PWD
            {
                get { return dr["PWD"].ToString(); }
                set { dr["PWD"] = value; }
            }

            public int Programa
            {
                get { return Util.ToInt32(dr["Programa"].ToString()); }
                set { dr["Programa"] = value; }
            }

            public string Licencia
            {
                get { return dr["Licencia"].ToString(); }
                set { dr["Licencia"] = value; }
            }

            public int Puestos
            {
                get { return Util.ToInt32(dr["Puestos"].ToString()); }
                set { dr["Puestos"] = value; }
            }

            public int Modulos
            {
                get { return Util.ToInt32(dr["Modulos"].ToString()); }
                set { dr["Modulos"] = value; }
            }

            public int NumArchivos
            {
                get { return Util.ToInt32(dr["NumArchivos"].ToString()); }
                set { dr["NumArchivos"] = value; }
            }

            /// <summary>
            /// A NULL column and DateTime.MinValue stand for each other. NULL reads as an empty
            /// string, which is passed to Util.ToDateTime with MinValue as the fallback. Assigning
            /// MinValue stores NULL, so a date is cleared by setting DateTime.MinValue.
            /// </summary>
            public DateTime FechaIniWeb
            {
                get { return Util.ToDateTime(dr["FechaIniWeb"].ToString(), DateTime.MinValue); }
                set
                {
                    if (value == DateTime.MinValue) dr["FechaIniWeb"] = DBNull.Value;
                    else dr["FechaIniWeb"] = value;
                }
            }

            /// <summary>
            /// Uses the same NULL/MinValue mapping as FechaIniWeb. GetTBLEmpresasWeb shows the
            /// smallest of these dates among a company's active licences.
            /// </summary>
            public DateTime FechaFinWeb
            {
                get { return Util.ToDateTime(dr["FechaFinWeb"].ToString(), DateTime.MinValue); }
                set
                {
                    if (value == DateTime.MinValue) dr["FechaFinWeb"] = DBNull.Value;
                    else dr["FechaFinWeb"] = value;
                }
            }

            public string Server
            {
                get { return dr["Server"].ToString(); }
                set { dr["Server"] = value; }
            }

            public string Carpeta
            {
                get { return dr["Carpeta"].ToString(); }
                set { dr["Carpeta"] = value; }
            }

            public int SIZE_DB
            {
                get { return Util.ToInt32(dr["SIZE_DB"].ToString()); }
                set { dr["SIZE_DB"] = value; }
            }

            public int SIZE_ALL
            {
                get { return Util.ToInt32(dr["SIZE_ALL"].ToString()); }
                set { dr["SIZE_ALL"] = value; }
            }

            public bool IsDemo
            {
                get { return Util.ToBoolean(dr["IsDemo"].ToString()); }
                set { dr["IsDemo"] = value; }
            }

            /// <summary>
            /// The stored value is converted from its string form, so DBNull reaches Util.ToBoolean
            /// as an empty string.
            /// </summary>
            public bool Activo
            {
                get { return Util.ToBoolean(dr["Activo"].ToString()); }
                set { dr["Activo"] = value; }
            }

            public string IDBASE
            {
                get { return dr["IDBASE"].ToString(); }
                set { dr["IDBASE"] = value; }
            }

            // Métodos privados

            private void AsignarTipos()
            {
                foreach (DataColumn c in dt.Columns)
                {
                    c.DataType = Type.GetType(c.DataType.FullName);
                }
            }
        }

        /// <summary>
        /// Holds one seat row from PuestosWeb. A seat is found either by its own id alone or by
        /// company, licence and seat id together, and a new seat records its user and the current
        /// UTC time.
        /// </summary>
        public class PuestosWeb : IPuestosWeb
        {
            public DataTable dt;
            public DataRow dr;
            public SqlDataAdapter da;
            public int NewIde;
            public SqlConnection cnn;

            public PuestosWeb(int idEmpresaWeb, int idLicenciaWeb, int idPuestoWeb, string UsuarioProg = "", dbSrc_C src = null)
            {
                dt = new DataTable("PuestosWeb");
                string sSQL = "";
                // The id-only query is used when both owner ids are 0 and the seat id is positive.
                // new PuestosWeb(0, 0, 12) finds seat 12 by id alone, while new PuestosWeb(3, 4,
                // 12) needs all three values to match. new PuestosWeb(3, 4, 0) finds nothing
                // unless some row has id 0, so it prepares a new seat for company 3 and licence 4.
                if (idEmpresaWeb == 0 && idLicenciaWeb == 0 && idPuestoWeb > 0) sSQL = dbUtil.FiltraSQL("SELECT * FROM PuestosWeb WHERE idPuestoWeb=" + idPuestoWeb.ToString());
                else
                    sSQL = dbUtil.FiltraSQL("SELECT * FROM PuestosWeb WHERE idEmpresaWeb=" + idEmpresaWeb.ToString() + " And idLicenciaWeb=" + idLicenciaWeb.ToString() + " And idPuestoWeb=" + idPuestoWeb.ToString());

                if (src != null) cnn = src.cnn;
                else cnn = Util.Sesion.GetBaseGarratix().cnn;

                da = new SqlDataAdapter(sSQL, cnn);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                try { da.Fill(dt); }
                catch (Exception ex) { Util.MessageError(ex); }
                AsignarTipos();
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["idPuestoWeb"] = 0;
                    dr["idLicenciaWeb"] = idLicenciaWeb;
                    dr["idEmpresaWeb"] = idEmpresaWeb;
                    dr["Usuario"] = UsuarioProg;
                    // Fecha and Timeout both start at the current UTC time, not local time.
                    // Estadisticas, by contrast, stamps local time.
                    dr["Fecha"] = DateTime.UtcNow;
                    dr["Timeout"] = DateTime.UtcNow;
                    dt.Rows.Add(dr);
                    NewIde = 0;
                    CrearComandoUpdate();
                    da.RowUpdated += Actualizando;
                }
                else
                {
                    dr = dt.Rows[0];
                    // NewIde copies the seat id passed in, which is 12 in both lookup examples
                    // above.
                    NewIde = idPuestoWeb;
                    CrearComandoUpdate();
                }
            }

            public override bool Equals(object o)
            {
                if (o == null) return false;
                try
                {
                    PuestosWeb a = (PuestosWeb)o;
                    for (int cont = 1; cont < dr.Table.Columns.Count; cont++)
                    {
                        if (a.dr[cont].ToString() != dr[cont].ToString()) return false;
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
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.UpdateCommand = cb.GetUpdateCommand();
                da.InsertCommand = cb.GetInsertCommand();
                da.DeleteCommand = cb.GetDeleteCommand();
            }

            // métodos

            public bool Borrar()
            {
                bool Ret = false;
                try
                {
                    dt.Rows[0].Delete();
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ret = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return Ret;
            }

            public bool Guardar()
            {
                bool Ret = false;
                try
                {
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ret = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return Ret;
            }

            public void Copiar(object OSource)
            {
                if (OSource == null) return;
                try
                {
                    PuestosWeb LSource = (PuestosWeb)OSource;
                    for (int cont = 1; cont < dr.Table.Columns.Count; cont++)
                    {
                        dr[cont] = LSource.dr[cont];
                    }
                }
                catch { }
            }

            /// <summary>
            /// Runs on each row the adapter sends, but queries the identity only after an insert
            /// succeeds.
            /// </summary>
            public void Actualizando(object sender, SqlRowUpdatedEventArgs e)
            {
                SqlCommand cmdGetIdentity = new SqlCommand("SELECT @@IDENTITY AS idPuestoWeb", cnn);
                if (e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Insert)
                {
                    // Writing the identity into the row updates idPuestoWeb immediately.
                    // GetListPuestos relies on that property to tell found seats from new ones.
                    NewIde = Util.ToInt32(cmdGetIdentity.ExecuteScalar().ToString());
                    dt.Columns["idPuestoWeb"].ReadOnly = false;
                    dr["idPuestoWeb"] = NewIde;
                }
            }

            // Propiedades

            public int idPuestoWeb
            {
                // No setter; it is 0 for a seat that has not been saved yet.
                get { return Util.ToInt32(dr["idPuestoWeb"].ToString()); }
            }

            public int idLicenciaWeb
            {
                get { return Util.ToInt32(dr["idLicenciaWeb"].ToString()); }
                set { dr["idLicenciaWeb"] = value; }
            }

            public int idEmpresaWeb
            {
                get { return Util.ToInt32(dr["idEmpresaWeb"].ToString()); }
                set { dr["idEmpresaWeb"] = value; }
            }

            public string HostAddress
            {
                get { return dr["HostAddress"].ToString(); }
                set { dr["HostAddress"] = value; }
            }

            public string HostName
            {
                get { return dr["HostName"].ToString(); }
                set { dr["HostName"] = value; }
            }

            public string Usuario
            {
                get { return dr["Usuario"].ToString(); }
                set { dr["Usuario"] = value; }
            }

            /// <summary>
            /// A NULL Fecha reads as DateTime.MinValue, and assigning MinValue stores NULL.
            /// </summary>
            public DateTime Fecha
            {
                get { return Util.ToDateTime(dr["Fecha"].ToString(), DateTime.MinValue); }
                set
                {
                    if (value == DateTime.MinValue) dr["Fecha"] = DBNull.Value;
                    else dr["Fecha"] = value;
                }
            }

            public string SessionID
            {
                get { return dr["SessionID"].ToString(); }
                set { dr["SessionID"] = value; }
            }


            /// <summary>
            /// Unlike Fecha, a NULL Timeout reads as the current UTC time through the fallback. The
            /// setter stores every value as given, DateTime.MinValue included, rather than turning
            /// it into NULL.
            /// </summary>
            public DateTime Timeout
            {
                get { return Util.ToDateTime(dr["Timeout"].ToString(), DateTime.UtcNow); }
                set { dr["Timeout"] = value; }
            }

            public string Path
            {
                get { return dr["Path"].ToString(); }
                set { dr["Path"] = value; }
            }

            // Métodos privados

            private void AsignarTipos()
            {
                foreach (DataColumn c in dt.Columns)
                {
                    c.DataType = Type.GetType(c.DataType.FullName);
                }
            }
        }

        /// <summary>
        /// Holds one ServidoresWeb row, found by Nombre, else by Identificador, else by id. An
        /// unmatched lookup leaves a blank row ready to insert.
        /// </summary>
        public class ServidoresWeb : IServidoresWeb
        {
            public DataTable dt;
            public DataRow dr;
            public SqlDataAdapter da;
            public int NewIde;
            public SqlConnection cnn;

            // Constructores

            public ServidoresWeb(int idServerWeb, string NombreServer, string IdenServer, dbSrc_C src = null)
            {
                dt = new DataTable("ServidoresWeb");
                string sSQL = "";
                // Both strings are read through .Length, so neither may be null. new
                // ServidoresWeb(5, "", "X") searches by Identificador 'X', and new
                // ServidoresWeb(5, "", "") falls back to idServerWeb 5. Quotes in either string
                // are doubled.
                if (NombreServer.Length > 0) sSQL = dbUtil.FiltraSQL("SELECT * FROM ServidoresWeb WHERE Nombre='" + NombreServer.Replace("'", "''") + "'");
                else if (IdenServer.Length > 0) sSQL = dbUtil.FiltraSQL("SELECT * FROM ServidoresWeb WHERE Identificador='" + IdenServer.Replace("'", "''") + "'");
                else sSQL = dbUtil.FiltraSQL("SELECT * FROM ServidoresWeb WHERE idServerWeb=" + idServerWeb.ToString());
                if (src != null) cnn = src.cnn;
                else cnn = Util.Sesion.GetBaseGarratix().cnn;
                da = new SqlDataAdapter(sSQL, cnn);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                try { da.Fill(dt); }
                catch (Exception ex) { Util.MessageError(ex); }
                AsignarTipos();
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["idServerWeb"] = 0;
                    dr["Identificador"] = "";
                    dr["Nombre"] = "";
                    dr["Servidor"] = "";
                    dr["Usuario"] = "";
                    dr["PWD"] = "";
                    // A new server starts with SSPI false and SQL set to a fixed number; every
                    // text column starts empty.
                    dr["SSPI"] = false;
                    dr["SQL"] = 2014;
                    dt.Rows.Add(dr);
                    NewIde = 0;
                    CrearComandoUpdate();
                    da.RowUpdated += Actualizando;
                }
                else
                {
                    dr = dt.Rows[0];
                    // NewIde copies the idServerWeb argument even when the row was found by name
                    // or identifier.
                    NewIde = idServerWeb;
                    CrearComandoUpdate();
                }
            }

            /// <summary>
            /// Equal when the string forms of columns 1 onward match.
            /// </summary>
            public override bool Equals(object o)
            {
                if (o == null) return false;
                try
                {
                    ServidoresWeb a = (ServidoresWeb)o;
                    for (int cont = 1; cont < dr.Table.Columns.Count; cont++)
                    {
                        if (a.dr[cont].ToString() != dr[cont].ToString()) return false;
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
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.UpdateCommand = cb.GetUpdateCommand();
                da.InsertCommand = cb.GetInsertCommand();
                da.DeleteCommand = cb.GetDeleteCommand();
            }

            // métodos

            public bool Borrar()
            {
                bool Ret = false;
                try
                {
                    dt.Rows[0].Delete();
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ret = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return Ret;
            }

            /// <summary>
            /// Inserts a new server or updates the fetched one. A new row receives its identity
            /// through Actualizando during this call.
            /// </summary>
            public bool Guardar()
            {
                bool Ret = false;
                try
                {
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ret = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return Ret;
            }

            public void Copiar(object OSource)
            {
                if (OSource == null) return;
                try
                {
                    ServidoresWeb LSource = (ServidoresWeb)OSource;
                    for (int cont = 1; cont < dr.Table.Columns.Count; cont++)
                    {
                        dr[cont] = LSource.dr[cont];
                    }
                }
                catch { }
            }

            public void Actualizando(object sender, SqlRowUpdatedEventArgs e)
            {
                SqlCommand cmdGetIdentity = new SqlCommand("SELECT @@IDENTITY AS idServerWeb", cnn);
                if (e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Insert)
                {
                    // NewIde and the row both receive the inserted identity, so idServerWeb
                    // reflects it immediately.
                    NewIde = Util.ToInt32(cmdGetIdentity.ExecuteScalar().ToString());
                    dt.Columns["idServerWeb"].ReadOnly = false;
                    dr["idServerWeb"] = NewIde;
                }
            }

            // Propiedades

            public int idServerWeb
            {
                // No setter; the id comes from the fetched row or from Actualizando.
                get { return Util.ToInt32(dr["idServerWeb"].ToString()); }
            }

            public string Identificador
            {
                get { return dr["Identificador"].ToString(); }
                set { dr["Identificador"] = value; }
            }

            public string Nombre
            {
                get { return dr["Nombre"].ToString(); }
                set { dr["Nombre"] = value; }
            }

            public string Servidor
            {
                get { return dr["Servidor"].ToString(); }
                set { dr["Servidor"] = value; }
            }

            public string Usuario
            {
                get { return dr["Usuario"].ToString(); }
                set { dr["Usuario"] = value; }
            }

            public string PWD
            {
                get { return dr["PWD"].ToString(); }
                set { dr["PWD"] = value; }
            }

            public bool SSPI
            {
                get { return Util.ToBoolean(dr["SSPI"].ToString()); }
                set { dr["SSPI"] = value; }
            }

            public int SQL
            {
                get { return Util.ToInt32(dr["SQL"].ToString()); }
                set { dr["SQL"] = value; }
            }

            // Métodos privados

            private void AsignarTipos()
            {
                foreach (DataColumn c in dt.Columns)
                {
                    c.DataType = Type.GetType(c.DataType.FullName);
                }
            }
        }

        /// <summary>
        /// Holds one CarpetasWeb row, found by Nombre, else by Identificador, else by id, with the
        /// same empty-string rules as ServidoresWeb.
        /// </summary>
        public class CarpetasWeb : ICarpetasWeb
        {
            public DataTable dt;
            public DataRow dr;
            public SqlDataAdapter da;
            public int NewIde;
            public SqlConnection cnn;

            // Constructores

            public CarpetasWeb(int idCarpetaWeb, string NombreCarpeta, string IdenCarpeta, dbSrc_C src = null)
            {
                dt = new DataTable("CarpetasWeb");
                string sSQL = "";
                // Both string arguments must be non-null because .Length is read on them. A
                // non-empty NombreCarpeta wins over IdenCarpeta, and the id is used only when both
                // are empty.
                if (NombreCarpeta.Length > 0) sSQL = dbUtil.FiltraSQL("SELECT * FROM CarpetasWeb WHERE Nombre='" + NombreCarpeta.Replace("'", "''") + "'");
                else if (IdenCarpeta.Length > 0) sSQL = dbUtil.FiltraSQL("SELECT * FROM CarpetasWeb WHERE Identificador='" + IdenCarpeta.Replace("'", "''") + "'");
                else sSQL = dbUtil.FiltraSQL("SELECT * FROM CarpetasWeb WHERE idCarpetaWeb=" + idCarpetaWeb.ToString());

                if (src != null) cnn = src.cnn;
                else cnn = Util.Sesion.GetBaseGarratix().cnn;
                da = new SqlDataAdapter(sSQL, cnn);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                try { da.Fill(dt); }
                catch (Exception ex) { Util.MessageError(ex); }
                AsignarTipos();
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["idCarpetaWeb"] = 0;
                    dr["Identificador"] = "";
                    dr["Nombre"] = "";
                    dr["Carpeta"] = "";
                    // A new folder gets id 0 and empty Identificador, Nombre and Carpeta, and is
                    // inserted on the first Guardar.
                    dt.Rows.Add(dr);
                    NewIde = 0;
                    CrearComandoUpdate();
                    da.RowUpdated += Actualizando;
                }
                else
                {
                    dr = dt.Rows[0];
                    // NewIde copies the idCarpetaWeb argument even when the row was found by name
                    // or identifier.
                    NewIde = idCarpetaWeb;
                    CrearComandoUpdate();
                }
            }

            public override bool Equals(object o)
            {
                if (o == null) return false;
                try
                {
                    CarpetasWeb a = (CarpetasWeb)o;
                    for (int cont = 1; cont < dr.Table.Columns.Count; cont++)
                    {
                        if (a.dr[cont].ToString() != dr[cont].ToString()) return false;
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
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.UpdateCommand = cb.GetUpdateCommand();
                da.InsertCommand = cb.GetInsertCommand();
                da.DeleteCommand = cb.GetDeleteCommand();
            }

            // métodos

            public bool Borrar()
            {
                bool Ret = false;
                try
                {
                    dt.Rows[0].Delete();
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ret = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return Ret;
            }

            /// <summary>
            /// Saves through the generated commands, then AcceptChanges, so a repeated call sends
            /// nothing until a property changes again.
            /// </summary>
            public bool Guardar()
            {
                bool Ret = false;
                try
                {
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ret = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return Ret;
            }

            public void Copiar(object OSource)
            {
                if (OSource == null) return;
                try
                {
                    CarpetasWeb LSource = (CarpetasWeb)OSource;
                    for (int cont = 1; cont < dr.Table.Columns.Count; cont++)
                    {
                        dr[cont] = LSource.dr[cont];
                    }
                }
                catch { }
            }

            public void Actualizando(object sender, SqlRowUpdatedEventArgs e)
            {
                SqlCommand cmdGetIdentity = new SqlCommand("SELECT @@IDENTITY AS idCarpetaWeb", cnn);
                if (e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Insert)
                {
                    // The identity becomes both NewIde and the row's idCarpetaWeb, read on the
                    // same open connection during Update.
                    NewIde = Util.ToInt32(cmdGetIdentity.ExecuteScalar().ToString());
                    dt.Columns["idCarpetaWeb"].ReadOnly = false;
                    dr["idCarpetaWeb"] = NewIde;
                }
            }

            // Propiedades

            public int idCarpetaWeb
            {
                get { return Util.ToInt32(dr["idCarpetaWeb"].ToString()); }
            }

            public string Identificador
            {
                get { return dr["Identificador"].ToString(); }
                set { dr["Identificador"] = value; }
            }

            public string Nombre
            {
                get { return dr["Nombre"].ToString(); }
                set { dr["Nombre"] = value; }
            }

            public string Carpeta
            {
                get { return dr["Carpeta"].ToString(); }
                set { dr["Carpeta"] = value; }
            }

            // Métodos privados

            private void AsignarTipos()
            {
                foreach (DataColumn c in dt.Columns)
                {
                    c.DataType = Type.GetType(c.DataType.FullName);
                }
            }
        }

        /// <summary>
        /// Id of the licence with this Nombre and PWD; 0 when there is none or the query fails.
        /// </summary>
        public static int GetLicenciaWeb(string Nombre, string password, dbSrc_C src = null)
        {
            int Ret = 0;
            try
            {
                // A null src falls back to the session's main database, as in the other static
                // helpers below.
                if (src == null) src = Util.Sesion.GetBaseGarratix();
                // Unlike most queries here, Nombre and PWD are passed as parameters, so their text
                // is never spliced into the statement.
                SqlCommand cmd = new SqlCommand("SELECT idLicenciaWeb FROM LicenciasWeb WHERE Nombre=@Nombre And PWD=@PWD", src.cnn);
                // Null arguments become empty strings, because a parameter whose value is null is
                // sent without a value and the server rejects the command.
                cmd.Parameters.AddWithValue("@Nombre", Nombre ?? "");
                cmd.Parameters.AddWithValue("@PWD", password ?? "");
                DataTable Tb = new DataTable("LicenciasWeb");
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    da.Fill(Tb);
                }
                // When several licences share the name and password, the first row returned wins.
                if (Tb.Rows.Count > 0)
                {
                    Ret = dbUtil.GetValdb(Tb.Rows[0], "idLicenciaWeb", 0);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return Ret;
        }

        /// <summary>
        /// Counts the seats recorded for one licence. Returns 0 when there are none or the query
        /// fails.
        /// </summary>
        public static int GetNumPuestosWeb(int idLicenciaWeb, dbSrc_C src = null)
        {
            int Ret = 0;
            try
            {
                // COUNT(*) always returns exactly one row, holding 0 when the licence has no
                // seats, so the Rows.Count test matters only when GetDataTable gives back no
                // table.
                string strSQL = "SELECT Count(*) AS NumPuestos FROM PuestosWeb WHERE (idLicenciaWeb = " + idLicenciaWeb.ToString() + ")";
                if (src == null) src = Util.Sesion.GetBaseGarratix();
                DataTable Tb = dbUtil.GetDataTable(src, strSQL, "PuestosWeb");
                if (Tb != null && Tb.Rows.Count > 0)
                {
                    Ret = dbUtil.GetValdb(Tb.Rows[0], "NumPuestos", 0);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return Ret;
        }

        /// <summary>
        /// Counts the seats carrying a given SessionID. A null SessionID is searched as an empty
        /// string, with quotes doubled.
        /// </summary>
        public static int GetNumPuestosWebSessionID(string SessionID, dbSrc_C src = null)
        {
            int Ret = 0;
            try
            {
                string strSQL = "SELECT Count(*) AS NumPuestos FROM PuestosWeb WHERE SessionID = '" + (SessionID ?? "").Replace("'", "''") + "'";
                if (src == null) src = Util.Sesion.GetBaseGarratix();
                DataTable Tb = dbUtil.GetDataTable(src, strSQL, "PuestosWeb");
                if (Tb != null && Tb.Rows.Count > 0)
                {
                    Ret = dbUtil.GetValdb(Tb.Rows[0], "NumPuestos", 0);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return Ret;
        }

        /// <summary>
        /// Returns Path from the first seat with the given SessionID, or an empty string when none
        /// exists or the query fails.
        /// </summary>
        public static string GetPathPuestosWebSessionID(string SessionID, dbSrc_C src = null)
        {
            string Ret = "";
            try
            {
                string strSQL = "SELECT Path FROM PuestosWeb WHERE SessionID = '" + (SessionID ?? "").Replace("'", "''") + "'";
                if (src == null) src = Util.Sesion.GetBaseGarratix();
                DataTable Tb = dbUtil.GetDataTable(src, strSQL, "PuestosWeb");
                if (Tb != null && Tb.Rows.Count > 0)
                {
                    // Without an ORDER BY, the row picked when several seats share a SessionID is
                    // whichever the server returns first.
                    Ret = dbUtil.GetValdb(Tb.Rows[0], "Path", "");
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return Ret;
        }

        /// <summary>
        /// Loads every PuestosWeb row and re-opens each as a PuestosWeb object. This costs one
        /// extra query per seat on top of the first.
        /// </summary>
        public static List<PuestosWeb> GetListPuestos(dbSrc_C src = null)
        {
            List<PuestosWeb> ListaPuestosWeb = new List<PuestosWeb>();
            try
            {
                string strSQL = "SELECT * FROM PuestosWeb";
                if (src == null) src = Util.Sesion.GetBaseGarratix();
                DataTable Tb = dbUtil.GetDataTable(src, strSQL, "PuestosWeb");
                foreach (DataRow Row in Tb.Rows)
                {

                    int idPuestoWeb = dbUtil.GetValdb(Row, "idPuestoWeb", 0);
                    int idEmpresaWeb = dbUtil.GetValdb(Row, "idEmpresaWeb", 0);
                    int idLicenciaWeb = dbUtil.GetValdb(Row, "idLicenciaWeb", 0);

                    // The object is built from the three ids of the row, which selects the
                    // company, licence and seat lookup. Its connection comes from the session's
                    // main database, not from src.
                    PuestosWeb puestoWeb = new PuestosWeb(idEmpresaWeb, idLicenciaWeb, idPuestoWeb);
                    // A seat whose re-read finds no row comes back as a blank object with id 0.
                    // Such seats are left out, so the list holds only rows that still exist.
                    if (puestoWeb.idPuestoWeb != 0) ListaPuestosWeb.Add(puestoWeb);
                }

            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return ListaPuestosWeb;
        }

        /// <summary>
        /// Counts the seats of one licence held by one user name. A null name is searched as an
        /// empty string, with quotes doubled.
        /// </summary>
        public static int GetNumPuestoOcupadosUsuario(int idLicenciaWeb, string UsuarioProg, dbSrc_C src = null)
        {
            int Ret = 0;
            try
            {
                string strSQL = "SELECT Count(*) AS NumPuestos FROM PuestosWeb WHERE idLicenciaWeb=" + idLicenciaWeb.ToString() + " And Usuario='" + (UsuarioProg ?? "").Replace("'", "''") + "'";
                if (src == null) src = Util.Sesion.GetBaseGarratix();
                DataTable Tb = dbUtil.GetDataTable(src, strSQL, "PuestosWeb");
                if (Tb != null && Tb.Rows.Count > 0)
                {
                    Ret = dbUtil.GetValdb(Tb.Rows[0], "NumPuestos", 0);
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return Ret;
        }

        public static DataTable GetLicencias(int idEmpresaWeb, dbSrc_C src = null)
        {
            DataTable Tb = null;
            try
            {
                // The three Get helpers that follow swallow every error without a message and
                // return null, so callers test for null before reading Rows.
                string strSQL = dbUtil.FiltraSQL("SELECT * FROM LicenciasWeb WHERE idEmpresaWeb=" + idEmpresaWeb.ToString());
                if (src == null) src = Util.Sesion.GetBaseGarratix();
                Tb = dbUtil.GetDataTable(src, strSQL, "LicenciasWeb");
            }
            catch { }
            return Tb;
        }

        public static DataTable GetPuestos(int idLicenciaWeb, dbSrc_C src = null)
        {
            DataTable Tb = null;
            try
            {
                string strSQL = dbUtil.FiltraSQL("SELECT * FROM PuestosWeb WHERE idLicenciaWeb=" + idLicenciaWeb.ToString());
                if (src == null) src = Util.Sesion.GetBaseGarratix();
                Tb = dbUtil.GetDataTable(src, strSQL, "PuestosWeb");
            }
            catch { }
            return Tb;
        }

        public static DataTable GetUsuarios(int idLicenciaWeb, dbSrc_C src = null)
        {
            DataTable Tb = null;
            try
            {
                string strSQL = dbUtil.FiltraSQL("SELECT * FROM Usuarios_CONS WHERE idLicenciaWeb=" + idLicenciaWeb.ToString());
                if (src == null) src = Util.Sesion.GetBaseGarratix();
                Tb = dbUtil.GetDataTable(src, strSQL, "UsuariosWeb");
            }
            catch { }
            return Tb;
        }

        // Eliminar Empresa

        public static bool EliminaEmpresa(int idEmpresaWeb)
        {
            // Deletes the company row first and, only if that succeeds, each of its licences
            // through EliminaLicencia, which in turn removes their users and seats.
            bool Ret = false;
            try
            {
                // Ids of 0 or below are refused before any object is built.
                if (idEmpresaWeb <= 0) return false;
                EmpresaWeb empresaWeb = new EmpresaWeb(idEmpresaWeb);
                if (empresaWeb.Borrar())
                {
                    try
                    {
                        DataTable TBLicencias = GetLicencias(idEmpresaWeb);
                        if (TBLicencias != null && TBLicencias.Rows.Count > 0)
                        {
                            foreach (DataRow Row in TBLicencias.Rows)
                            {
                                // The result of each EliminaLicencia is not checked. A licence
                                // that fails to delete is skipped, and the remaining ones are
                                // still attempted.
                                EliminaLicencia(Util.GetValdb(Row, "idLicenciaWeb", 0));
                            }
                        }
                        // True means the company row is gone and the licence loop finished,
                        // whatever each licence returned. A failure while listing licences shows
                        // the error and leaves Ret false.
                        Ret = true;
                    }
                    catch (Exception ex)
                    {
                        Util.MessageError(ex, true);
                    }
                }
            }
            catch { }
            return Ret;
        }

        public static bool EliminaLicencia(int idLicenciaWeb)
        {
            bool Ret = false;
            try
            {
                // Ids of 0 or below return false without touching the database.
                if (idLicenciaWeb <= 0) return false;
                LicenciasWeb licenciaWeb = new LicenciasWeb(idLicenciaWeb);
                if (licenciaWeb.Borrar())
                {
                    try
                    {
                        // Users and seats are deleted in separate try blocks, so an error while
                        // removing users still lets the seats be removed.
                        DataTable TBUsuarios = GetUsuarios(idLicenciaWeb);
                        if (TBUsuarios != null && TBUsuarios.Rows.Count > 0)
                        {
                            foreach (DataRow Row in TBUsuarios.Rows)
                            {
                                EliminaUsuario(Util.GetValdb(Row, "idUsuario", 0));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Util.MessageError(ex, true);
                    }
                    try
                    {
                        DataTable TBPuestos = GetPuestos(idLicenciaWeb);
                        if (TBPuestos != null && TBPuestos.Rows.Count > 0)
                        {
                            foreach (DataRow Row in TBPuestos.Rows)
                            {
                                EliminaPuesto(Util.GetValdb(Row, "idPuestoWeb", 0));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Util.MessageError(ex, true);
                    }
                    // True once the licence row is deleted, even if some user or seat deletions
                    // failed.
                    Ret = true;
                }
            }
            catch { }
            return Ret;
        }

        public static bool EliminaPuesto(int idPuestoWeb)
        {
            bool Ret = false;
            try
            {
                if (idPuestoWeb <= 0) return false;
                // Passing 0 for both owner ids selects the constructor's lookup by seat id alone.
                PuestosWeb puesto = new PuestosWeb(0, 0, idPuestoWeb);
                Ret = puesto.Borrar();
            }
            catch { }
            return Ret;
        }

        public static bool EliminaUsuario(int idUsuario)
        {
            bool Ret = false;
            try
            {
                if (idUsuario <= 0) return false;
                // Ids of 0 or below are refused above; the actual deletion is done by
                // dbUsuariosProg.Usuario.Borrar.
                dbUsuariosProg.Usuario usuarioWeb = new dbUsuariosProg.Usuario(idUsuario);
                Ret = usuarioWeb.Borrar();
            }
            catch { }
            return Ret;
        }

        /// <summary>
        /// Reads the Intercambio table from the activations database, either complete or restricted
        /// to pending rows. Returns null after showing the error when the query fails.
        /// </summary>
        public static DataTable GetTBLActivaciones(bool pendientes = false)
        {
            DataTable TBIntercambioDb = null;
            try
            {
                string strSQL = "SELECT idIntercambio, Email, Inicio, Fin, Usuario, Clave, Producto, Puestos, Pendiente, Resultado FROM Intercambio ";
                // Pending means any non-zero Pendiente: 1 and -1 both pass, and only 0 is left
                // out.
                if (pendientes) strSQL += "WHERE (Pendiente > 0 OR Pendiente < 0)";
                TBIntercambioDb = dbUtil.GetDataTable(Util.Sesion.GetBaseActivacionesWeb(), strSQL, "Activaciones");
            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return TBIntercambioDb;
        }

        /// <summary>
        /// Holds one row of the statistics table, found by ID, on the session's statistics database
        /// unless src is given.
        /// </summary>
        public class Estadisticas : IEstadisticas
        {
            public DataTable dt;
            public DataRow dr;
            public SqlDataAdapter da;
            public int NewIde;
            public SqlConnection cnn;

            // Constructores

            public Estadisticas(int ID, dbSrc_C src = null)
            {
                dt = new DataTable("Estadisticas");
                string sSQL = "";
                // The table and several of its columns carry accents and spaces. SqlCommandBuilder
                // brackets column names in the statements it generates, so names such as "Fecha de
                // consulta" work in updates too.
                sSQL = dbUtil.FiltraSQL("SELECT * FROM Estadísticas WHERE ID=" + ID.ToString());
                if (src != null) cnn = src.cnn;
                else cnn = Util.Sesion.GetBaseEstadisticasWeb().cnn;
                da = new SqlDataAdapter(sSQL, cnn);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                try { da.Fill(dt); }
                catch (Exception ex) { Util.MessageError(ex); }
                AsignarTipos();
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["ID"] = 0;
                    // A new statistics row is stamped with local time and gets "Programa" as its
                    // access mode; the other text columns start empty.
                    dr["Fecha de consulta"] = DateTime.Now;
                    dr["Fabricante"] = "";
                    dr["Base de precios"] = "";
                    dr["Código de concepto"] = "";
                    dr["Código de usuario"] = "";
                    dr["Modo de acceso"] = "Programa";
                    dt.Rows.Add(dr);
                    NewIde = 0;
                    CrearComandoUpdate();
                    da.RowUpdated += Actualizando;
                }
                else
                {
                    dr = dt.Rows[0];
                    // NewIde copies the ID argument; it is replaced by the identity if the blank
                    // row is inserted.
                    NewIde = ID;
                    CrearComandoUpdate();
                }
            }

            /// <summary>
            /// Equal when every column from index 1 onward has the same string form.
            /// </summary>
            public override bool Equals(object o)
            {
                if (o == null) return false;
                try
                {
                    Estadisticas a = (Estadisticas)o;
                    for (int cont = 1; cont < dr.Table.Columns.Count; cont++)
                    {
                        if (a.dr[cont].ToString() != dr[cont].ToString()) return false;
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
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.UpdateCommand = cb.GetUpdateCommand();
                da.InsertCommand = cb.GetInsertCommand();
                da.DeleteCommand = cb.GetDeleteCommand();
            }

            // métodos

            public bool Borrar()
            {
                bool Ret = false;
                try
                {
                    dt.Rows[0].Delete();
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ret = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return Ret;
            }

            /// <summary>
            /// The first save of a blank statistics row inserts it and reads its identity into ID
            /// through Actualizando.
            /// </summary>
            public bool Guardar()
            {
                bool Ret = false;
                try
                {
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ret = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return Ret;
            }

            public void Copiar(object OSource)
            {
                if (OSource == null) return;
                try
                {
                    Estadisticas LSource = (Estadisticas)OSource;
                    for (int cont = 1; cont < dr.Table.Columns.Count; cont++)
                    {
                        dr[cont] = LSource.dr[cont];
                    }
                }
                catch { }
            }

            public void Actualizando(object sender, SqlRowUpdatedEventArgs e)
            {
                SqlCommand cmdGetIdentity = new SqlCommand("SELECT @@IDENTITY AS ID", cnn);
                if (e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Insert)
                {
                    // The identity goes into both NewIde and the row, so the ID property returns
                    // the new value immediately.
                    NewIde = Util.ToInt32(cmdGetIdentity.ExecuteScalar().ToString());
                    dt.Columns["ID"].ReadOnly = false;
                    dr["ID"] = NewIde;
                }
            }

            // Propiedades

            public int ID
            {
                // No setter; the value comes from the row or from Actualizando.
                get { return Util.ToInt32(dr["ID"].ToString()); }
            }

            public DateTime Fechaconsulta
            {
                get { return Util.ToDateTime(dr["Fecha de consulta"].ToString(), DateTime.MinValue); }
                set { dr["Fecha de consulta"] = value; }
            }

            public string Fabricante
            {
                get { return dr["Fabricante"].ToString(); }
                set { dr["Fabricante"] = value; }
            }

            public string Baseprecios
            {
                get { return dr["Base de precios"].ToString(); }
                set { dr["Base de precios"] = value; }
            }

            public string Codigoconcepto
            {
                get { return dr["Código de concepto"].ToString(); }
                set { dr["Código de concepto"] = value; }
            }

            public string Codigousuario
            {
                get { return dr["Código de usuario"].ToString(); }
                set { dr["Código de usuario"] = value; }
            }

            public string Modoacceso
            {
                get { return dr["Modo de acceso"].ToString(); }
                set { dr["Modo de acceso"] = value; }
            }

            // Métodos privados

            private void AsignarTipos()
            {
                foreach (DataColumn c in dt.Columns)
                {
                    c.DataType = Type.GetType(c.DataType.FullName);
                }
            }
        }

        /// <summary>
        /// Holds one activation exchange row, found by idIntercambio, on the session's activations
        /// database unless src is given.
        /// </summary>
        public class Intercambio : IIntercambio
        {
            public DataTable dt;
            public DataRow dr;
            public SqlDataAdapter da;
            public int NewIde;
            public SqlConnection cnn;

            // Constructores

            public Intercambio(int idIntercambio, dbSrc_C src = null)
            {
                dt = new DataTable("Intercambio");
                string sSQL = "";
                sSQL = dbUtil.FiltraSQL("SELECT * FROM Intercambio WHERE idIntercambio=" + idIntercambio.ToString());
                if (src != null) cnn = src.cnn;
                else cnn = Util.Sesion.GetBaseActivacionesWeb().cnn;
                da = new SqlDataAdapter(sSQL, cnn);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                try { da.Fill(dt); }
                catch (Exception ex) { Util.MessageError(ex); }
                AsignarTipos();
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["idIntercambio"] = 0;
                    dr["Email"] = "";
                    dr["Inicio"] = DBNull.Value;
                    dr["Fin"] = DBNull.Value;
                    dr["Usuario"] = "";
                    dr["Clave"] = "";
                    dr["Producto"] = "";
                    // A new exchange starts pending, with 1 seat, empty text columns and NULL
                    // Inicio and Fin.
                    dr["Puestos"] = 1;
                    dr["Pendiente"] = true;
                    dr["Resultado"] = "";
                    dt.Rows.Add(dr);
                    NewIde = 0;
                    CrearComandoUpdate();
                    da.RowUpdated += Actualizando;
                }
                else
                {
                    dr = dt.Rows[0];
                    // NewIde copies the idIntercambio argument for a fetched row.
                    NewIde = idIntercambio;
                    CrearComandoUpdate();
                }
            }

            /// <summary>
            /// Equal when the string forms of columns 1 onward match.
            /// </summary>
            public override bool Equals(object o)
            {
                if (o == null) return false;
                try
                {
                    Intercambio a = (Intercambio)o;
                    for (int cont = 1; cont < dr.Table.Columns.Count; cont++)
                    {
                        if (a.dr[cont].ToString() != dr[cont].ToString()) return false;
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
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.UpdateCommand = cb.GetUpdateCommand();
                da.InsertCommand = cb.GetInsertCommand();
                da.DeleteCommand = cb.GetDeleteCommand();
            }

            // métodos

            public bool Borrar()
            {
                bool Ret = false;
                try
                {
                    dt.Rows[0].Delete();
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ret = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return Ret;
            }

            /// <summary>
            /// Inserts a new exchange or updates the fetched one. For an insert, Actualizando fills
            /// idIntercambio during this call.
            /// </summary>
            public bool Guardar()
            {
                bool Ret = false;
                try
                {
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ret = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return Ret;
            }

            public void Copiar(object OSource)
            {
                if (OSource == null) return;
                try
                {
                    Intercambio LSource = (Intercambio)OSource;
                    for (int cont = 1; cont < dr.Table.Columns.Count; cont++)
                    {
                        dr[cont] = LSource.dr[cont];
                    }
                }
                catch { }
            }

            public void Actualizando(object sender, SqlRowUpdatedEventArgs e)
            {
                SqlCommand cmdGetIdentity = new SqlCommand("SELECT @@IDENTITY AS idIntercambio", cnn);
                if (e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Insert)
                {
                    // NewIde and the row both receive the identity read back on the open
                    // connection.
                    NewIde = Util.ToInt32(cmdGetIdentity.ExecuteScalar().ToString());
                    dt.Columns["idIntercambio"].ReadOnly = false;
                    dr["idIntercambio"] = NewIde;
                }
            }

            // Propiedades

            public int idIntercambio
            {
                get { return Util.ToInt32(dr["idIntercambio"].ToString()); }
            }

            public string Email
            {
                get { return dr["Email"].ToString(); }
                set { dr["Email"] = value; }
            }

            public DateTime Inicio
            {
                // Inicio and Fin are converted by Util.ToDateTime without a fallback argument.
                // Their setters store DateTime.MinValue as given, with no NULL mapping as in
                // LicenciasWeb.
                get { return Util.ToDateTime(dr["Inicio"].ToString()); }
                set { dr["Inicio"] = value; }
            }

            public DateTime Fin
            {
                get { return Util.ToDateTime(dr["Fin"].ToString()); }
                set { dr["Fin"] = value; }
            }

            public string Usuario
            {
                get { return dr["Usuario"].ToString(); }
                set { dr["Usuario"] = value; }
            }

            public string Clave
            {
                get { return dr["Clave"].ToString(); }
                set { dr["Clave"] = value; }
            }

            public string Producto
            {
                get { return dr["Producto"].ToString(); }
                set { dr["Producto"] = value; }
            }

            public int Puestos
            {
                get
                {
                    // Seats are read through Util.ToInt16 and never reported below 1: a stored 0
                    // or -3 reads as 1, and 5 stays 5.
                    int iPue = Util.ToInt16(dr["Puestos"].ToString());
                    if (iPue < 1) iPue = 1;
                    return iPue;
                }
                set { dr["Puestos"] = value; }
            }

            public bool Pendiente
            {
                get { return Util.ToBoolean(dr["Pendiente"].ToString()); }
                set { dr["Pendiente"] = value; }
            }

            public string Resultado
            {
                get { return dr["Resultado"].ToString(); }
                set { dr["Resultado"] = value; }
            }

            // Métodos privados

            private void AsignarTipos()
            {
                foreach (DataColumn c in dt.Columns)
                {
                    c.DataType = Type.GetType(c.DataType.FullName);
                }
            }
        }

        /// <summary>
        /// Implemented by CarpetasWeb. The id is get-only because it comes from the database
        /// identity.
        /// </summary>
        public interface ICarpetasWeb
        {
            int idCarpetaWeb { get; }
            string Identificador { get; set; }
            string Nombre { get; set; }
            string Carpeta { get; set; }
        }

        /// <summary>
        /// Implemented by ConfigWeb; only Server and Carpeta are writable besides the get-only id.
        /// </summary>
        public interface IConfigWeb
        {
            int idConfigWeb { get; }
            string Server { get; set; }
            string Carpeta { get; set; }
        }

        /// <summary>
        /// Implemented by EmpresaWeb; every company field except the id can be written.
        /// </summary>
        public interface IEmpresaWeb
        {
            int idEmpresaWeb { get; }
            string Nombre { get; set; }
            string NIF { get; set; }
            string Email { get; set; }
            string Telefono { get; set; }
            string Direccion { get; set; }
            string Login { get; set; }
            string PWD { get; set; }
            string Grupo { get; set; }
            string CodCliente { get; set; }
        }

        /// <summary>
        /// Implemented by Estadisticas, whose properties map to the column names with spaces and
        /// accents.
        /// </summary>
        public interface IEstadisticas
        {
            int ID { get; }
            DateTime Fechaconsulta { get; set; }
            string Baseprecios { get; set; }
            string Fabricante { get; set; }
            string Codigoconcepto { get; set; }
            string Codigousuario { get; set; }
            string Modoacceso { get; set; }
        }

        /// <summary>
        /// Implemented by Intercambio; its Puestos getter never returns less than 1.
        /// </summary>
        public interface IIntercambio
        {
            int idIntercambio { get; }
            string Email { get; set; }
            DateTime Inicio { get; set; }
            DateTime Fin { get; set; }
            string Usuario { get; set; }
            string Clave { get; set; }
            string Producto { get; set; }
            int Puestos { get; set; }
            bool Pendiente { get; set; }
            string Resultado { get; set; }
        }

        /// <summary>
        /// Implemented by LicenciasWeb; in both date properties DateTime.MinValue stands for NULL.
        /// </summary>
        public interface ILicenciasWeb
        {
            int idLicenciaWeb { get; }
            int idEmpresaWeb { get; set; }
            string Identificador { get; set; }
            string Nombre { get; set; }
            string PWD { get; set; }
            int Programa { get; set; }
            string Licencia { get; set; }
            int Puestos { get; set; }
            int Modulos { get; set; }
            int NumArchivos { get; set; }
            DateTime FechaIniWeb { get; set; }
            DateTime FechaFinWeb { get; set; }
            string Server { get; set; }
            string Carpeta { get; set; }
            int SIZE_DB { get; set; }
            int SIZE_ALL { get; set; }
            bool IsDemo { get; set; }
            bool Activo { get; set; }
            string IDBASE { get; set; }
        }

        /// <summary>
        /// Implemented by PuestosWeb; Fecha maps DateTime.MinValue to NULL, while Timeout does not.
        /// </summary>
        public interface IPuestosWeb
        {
            int idPuestoWeb { get; }
            int idLicenciaWeb { get; set; }
            int idEmpresaWeb { get; set; }
            string HostAddress { get; set; }
            string HostName { get; set; }
            string Usuario { get; set; }
            DateTime Fecha { get; set; }
            string SessionID { get; set; }
            DateTime Timeout { get; set; }
            string Path { get; set; }
        }

        /// <summary>
        /// Implemented by ServidoresWeb; SQL and SSPI are stored as plain numeric and boolean
        /// columns.
        /// </summary>
        public interface IServidoresWeb
        {
            int idServerWeb { get; }
            string Identificador { get; set; }
            string Nombre { get; set; }
            string Servidor { get; set; }
            string Usuario { get; set; }
            string PWD { get; set; }
            bool SSPI { get; set; }
            int SQL { get; set; }
        }
    }

}
