/*
 * Reads Usuarios_CONS from the session's web-user database and wraps single rows of Usuarios_CONS
 * and GrupoUsuarios in objects that edit one DataRow in place. The static helpers build a filtered
 * query or look an id up by login, then construct one Usuario per id, so each object rereads its
 * own row. GetUsuarioPorLogin can also insert a new user that carries only a login, and
 * DeleteUsuario goes through it to find the row to remove. GrupoUsuario and Usuario share one
 * cycle: the constructor fills dt and prepares the adapter, properties edit dr, Guardar or Borrar
 * push the change, and Actualizando copies back the identity of a new row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;
namespace UtilNET
{
    public class dbUsuariosProg
    {
        #region Static methods

        /// <summary>
        /// With All true, IsManager is ignored; with All false, the IsManager column must be =0, or
        /// &lt;&gt;0 when IsManager is true. SoloActivos keeps rows whose IsActivo is nonzero or
        /// NULL, so only 0 drops a row. Example: All=false, IsManager=true, SoloActivos=true
        /// appends WHERE IsManager&lt;&gt;0 AND (IsActivo&gt;0 OR IsActivo&lt;0 OR IsActivo IS
        /// NULL). Returns null if the query throws.
        /// </summary>
        public static DataTable GetTBLUsuarios(bool All = true, bool IsManager = false, bool SoloActivos = false)
        {
            DataTable dt = null;
            try
            {
                string SQL = "SELECT * FROM Usuarios_CONS";
                if (!All)
                {
                    string wh = "=0";

                    if (IsManager)
                    {
                        wh = "<>0";

                    }
                    if (SoloActivos)
                    {
                        SQL += " WHERE  IsManager" + wh + " AND (IsActivo>0 OR IsActivo<0 OR IsActivo IS NULL) ";
                    }
                    else
                    {
                        SQL += " WHERE  IsManager" + wh + " ";
                    }
                }
                else if (SoloActivos)
                {
                    SQL += " WHERE IsActivo>0 OR IsActivo<0 OR IsActivo IS NULL ";
                }


                dt = dbUtil.GetDataTable(Util.Sesion.GetBaseUsuarioWeb(), SQL, "Usuarios_CONS");
            }

            catch (Exception ex)
            {
                Util.MessageError(ex);
            }

            return dt;
        }
        /// <summary>
        /// Takes the same filters as GetTBLUsuarios and rereads each row by idUsuario, one query
        /// per user. A null table makes Rows throw, and the list comes back empty.
        /// </summary>
        public static List<Usuario> GetUsuarios(bool All = true, bool IsManager = false, bool SoloActivos = false)
        {
            List<Usuario> lst = new List<Usuario>();

            try
            {
                Usuario o;
                foreach (DataRow dr in GetTBLUsuarios(All, IsManager, SoloActivos).Rows)
                {
                    o = new Usuario(dbUtil.GetValdb(dr, "idUsuario", 0));
                    lst.Add(o);
                }

            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return lst;


        }
        /// <summary>
        /// Returns the first matching idUsuario, or 0 when the login is empty, nothing matches or
        /// the query throws. A null Login throws on Length and also ends as 0.
        /// </summary>
        public static int GetUsuarioIDPorLogin(string Login, string password = null)
        {
            int Ide = 0;
            try
            {
                // Checked before the command is built, so an empty login never reaches the
                // database.
                if (Login.Length == 0) return 0;

                string SQL = "SELECT idUsuario FROM Usuarios_CONS WHERE Login=@Login";
                // A null password means a login-only lookup; any other value, an empty string
                // included, must also match PWD.
                if (password != null)
                {
                    SQL += " And PWD=@PWD";
                }

                // Login and password go in as parameters rather than as SQL text.
                SqlCommand cmd = new SqlCommand(SQL, Util.Sesion.GetBaseUsuarioWeb().cnn);
                cmd.Parameters.AddWithValue("@Login", Login);
                if (password != null)
                {
                    cmd.Parameters.AddWithValue("@PWD", password);
                }

                DataTable dt = new DataTable("Usuario");
                // Fill opens the connection if it is closed and returns it to its prior state;
                // using disposes the adapter afterwards.
                using (SqlDataAdapter daLogin = new SqlDataAdapter(cmd))
                {
                    daLogin.Fill(dt);
                }
                // If several rows share the login, only the first one is used.
                if (dt != null && dt.Rows.Count > 0)
                {
                    Ide = dbUtil.GetValdb(dt.Rows[0], "idUsuario", 0);
                }

            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }

            return Ide;
        }

        /// <summary>
        /// Builds a Usuario for each idUsuario carrying this idLicenciaWeb. If a step throws, the
        /// list keeps the users built before it.
        /// </summary>
        public static List<Usuario> GetUsuariosLicencia(int idLicenciaWeb)
        {
            List<Usuario> lst = new List<Usuario>();

            try
            {
                string SQL = "SELECT idUsuario FROM Usuarios_CONS WHERE idLicenciaWeb = " + idLicenciaWeb;




                DataTable dt = dbUtil.GetDataTable(Util.Sesion.GetBaseUsuarioWeb(), SQL, "Usuario");






                Usuario o;
                foreach (DataRow dr in dt.Rows)
                {
                    o = new Usuario(dbUtil.GetValdb(dr, "idUsuario", 0));
                    lst.Add(o);
                }

            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }

            return lst;
        }
        /// <summary>
        /// With Alm false this is a lookup: an empty login or no match returns null. With Alm true
        /// and no match, even for an empty login, a default Usuario gets this Login and is inserted
        /// by Guardar, and only a failed save returns null.
        /// </summary>
        public static Usuario GetUsuarioPorLogin(string Login, string password = null, bool Alm = false)
        {
            Usuario o = null;
            try
            {
                // Example: login x with no row and Alm true passes both guards, builds Usuario(0),
                // sets Login and inserts it; with Alm false the same call returns null at the next
                // guard.
                if (Login.Length == 0 && Alm == false) return null;

                int IdUsuario = GetUsuarioIDPorLogin(Login, password);

                if (IdUsuario == 0 && Alm == false) return null;

                // When IdUsuario is 0 and no row has that id, the constructor builds its default
                // row: active, every Acc_ flag true and PWD empty.
                o = new Usuario(IdUsuario);
                if (IdUsuario == 0 && Alm == true)
                {
                    o.Login = Login;
                    if (o.Guardar() == false)
                    {
                        return null;
                    }
                }


            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }

            return o;
        }
        /// <summary>
        /// Finds the user by login alone, without a password or creation, and removes its row.
        /// Returns false when no user matches or Borrar returns false.
        /// </summary>
        public static bool DeleteUsuario(string Login)
        {
            try
            {
                Usuario o = GetUsuarioPorLogin(Login);
                if (o == null) return false;

                if (o.Borrar() == false) return false;

            }
            catch
            {

            }
            return true;
        }
        public static void SetUsuario()
        {

        }
        #endregion

        #region clase: GrupoUsuario
        /// <summary>
        /// Edits one GrupoUsuarios row in place. dr is always the single row of dt, da holds the
        /// commands generated for it, cnn is the session connection also used for the identity
        /// query, and NewIde holds the loaded id or the identity set after an insert.
        /// </summary>
        public class GrupoUsuario : IGrupoUsuario
        {
            public DataTable dt;
            public DataRow dr;
            public SqlDataAdapter da;
            public int NewIde;
            public SqlConnection cnn;

            #region Constructor
            public GrupoUsuario(int idGrupoUsuario)
            {
                dt = new DataTable("GrupoUsuarios");
                String SQL = "";


                SQL = dbUtil.FiltraSQL("SELECT * FROM GrupoUsuarios WHERE idGrupoUsuario=" + idGrupoUsuario.ToString());



                cnn = Util.Sesion.GetBaseUsuarioWeb().cnn;
                da = new SqlDataAdapter(SQL, cnn);
                // AddWithKey brings the primary key and identity settings into dt;
                // SqlCommandBuilder needs that key for UPDATE and DELETE.
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                try
                {
                    da.Fill(dt);
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex);
                }

                AsignarTipos();
                // No group has that id, so a default row (idPadre 0, IsManager false, empty text)
                // is appended in the Added state and the first Guardar inserts it. Only this path
                // attaches Actualizando.
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["idGrupoUsuario"] = 0;
                    dr["Nombre"] = "";
                    dr["idPadre"] = 0;
                    dr["IsManager"] = false;
                    dr["Descripcion"] = "";
                    dt.Rows.Add(dr);
                    NewIde = 0;
                    CrearComandoUpdate();
                    da.RowUpdated += new SqlRowUpdatedEventHandler(Actualizando);
                    return;
                }
                // For an existing group, dr is the loaded row, and Guardar sends an UPDATE only
                // after a property changes it.
                dr = dt.Rows[0];
                NewIde = idGrupoUsuario;
                CrearComandoUpdate();

            }


            #endregion
            #region Métodos sobreescritos

            public override bool Equals(object o)
            {
                if (o == null) return this == null;
                try
                {
                    // Compares column values as text by ordinal from index 1, so column 0 is
                    // skipped and DBNull equals an empty string.
                    for (int i = 1; i < dr.Table.Columns.Count; i++)
                    {
                        if (((GrupoUsuario)o).dr[i].ToString() != dr[i].ToString())
                        {
                            return false;
                        }

                    }
                }
                catch { }

                return true;

            }
            /// <summary>
            /// Returns the reference-based hash from object; it is not computed from column values.
            /// </summary>
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            #endregion
            #region Métodos

            /// <summary>
            /// Generates the three commands from the adapter's SELECT once dt has its key; Guardar
            /// and Borrar depend on them.
            /// </summary>
            private void CrearComandoUpdate()
            {
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.UpdateCommand = cb.GetUpdateCommand();
                da.InsertCommand = cb.GetInsertCommand();
                da.DeleteCommand = cb.GetDeleteCommand();
            }


            /// <summary>
            /// Marks the row deleted and sends a DELETE. An unsaved row in the Added state is
            /// detached at once and nothing is sent. In both cases dr is unusable afterwards.
            /// </summary>
            public bool Borrar()
            {
                bool res = false;
                try
                {
                    dt.Rows[0].Delete();
                    da.Update(dt);
                    dt.AcceptChanges();
                    res = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return res;
            }

            /// <summary>
            /// Sends the pending INSERT or UPDATE and marks the row unchanged, so a second call
            /// with no edits sends nothing. On failure it returns false and the row keeps its
            /// pending state.
            /// </summary>
            public bool Guardar()
            {
                bool res = false;
                try
                {
                    da.Update(dt);
                    dt.AcceptChanges();
                    res = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return res;

            }
            /// <summary>
            /// Copies values by ordinal from column 1 on, keeping this object's column 0. Any
            /// exception, such as a source of another type, stops the copy silently, with earlier
            /// columns already changed.
            /// </summary>
            public void Copiar(object OSource)
            {
                if (OSource == null) return;
                try
                {
                    for (int i = 1; i < dr.Table.Columns.Count; i++)
                    {
                        dr[i] = ((GrupoUsuario)OSource).dr[i];
                    }
                }
                catch { }


            }

            #endregion
            #region EventHandlers
            public void Actualizando(object sender, SqlRowUpdatedEventArgs e)
            {
                SqlCommand cmd = new SqlCommand("SELECT @@IDENTITY AS idGrupoUsuario", cnn);
                if (e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Insert)
                {
                    NewIde = Util.ToInt32(cmd.ExecuteScalar().ToString());
                    dt.Columns["idGrupoUsuario"].ReadOnly = false;
                    dr["idGrupoUsuario"] = NewIde;
                }


            }
            #endregion
            #region Propiedades

            public int idGrupoUsuario
            {
                get
                {
                    return Util.ToInt32(dr["idGrupoUsuario"].ToString());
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
            /// <summary>
            /// Read by converting the column's text with Util.ToInt32, so a DBNull value reaches it
            /// as an empty string.
            /// </summary>
            public int idPadre
            {
                get
                {
                    return Util.ToInt32(dr["idPadre"].ToString());
                }
                set
                {
                    dr["idPadre"] = value;
                }
            }
            public bool IsManager
            {
                get
                {
                    // Written as a bool, but read back by passing the column's text to
                    // Util.ToBoolean.
                    return Util.ToBoolean(dr["IsManager"].ToString());
                }
                set
                {
                    dr["IsManager"] = value;
                }
            }
            public string Descripcion
            {
                get
                {
                    return dr["Descripcion"].ToString();
                }
                set
                {
                    dr["Descripcion"] = value;
                }
            }
            
            #endregion
            #region Métodos privados

            /// <summary>
            /// Reassigns each column's DataType from the Type found by its full name, after Fill
            /// and before the default row is built.
            /// </summary>
            private void AsignarTipos()
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    dc.DataType = System.Type.GetType(dc.DataType.FullName);
                }
            }

            #endregion
        }
        #endregion
        #region interface: IGrupoUsuario
        /// <summary>
        /// idGrupoUsuario is get-only because the database assigns it.
        /// </summary>
        public interface IGrupoUsuario
        {
            int idGrupoUsuario { get; }
            String Nombre { get; set; }
            int idPadre { get; set; }
            bool IsManager { get; set; }
            String Descripcion { get; set; }

        }
        #endregion

        #region clase: Usuario
        /// <summary>
        /// Edits one Usuarios_CONS row in place, with the same fields and the same load, save and
        /// delete cycle as GrupoUsuario.
        /// </summary>
        public class Usuario : IUsuario
        {
            public DataTable dt;
            public DataRow dr;
            public SqlDataAdapter da;
            public int NewIde;
            public SqlConnection cnn;

            #region Constructor
            public Usuario(int idUsuario)
            {
                dt = new DataTable("Usuarios_CONS");
                String SQL = "";


                SQL = dbUtil.FiltraSQL("SELECT * FROM Usuarios_CONS WHERE idUsuario=" + idUsuario.ToString());



                // The connection comes from the session and is shared with the identity query in
                // Actualizando.
                cnn = Util.Sesion.GetBaseUsuarioWeb().cnn;
                da = new SqlDataAdapter(SQL, cnn);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                try
                {
                    da.Fill(dt);
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex);
                }

                AsignarTipos();
                // A new user starts active, with every Acc_ flag true, idLicenciaWeb 0 and empty
                // text columns. Each name assigned here must be a column of Usuarios_CONS, or the
                // assignment throws.
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["idUsuario"] = 0;
                    dr["Login"] = "";
                    dr["PWD"] = "";
                    dr["IsManager"] = false;
                    dr["IsActivo"] = true;
                    dr["Nombre"] = "";
                    dr["Email1"] = "";
                    dr["Email2"] = "";
                    dr["NIF"] = "";
                    dr["TelefonoFijo"] = "";
                    dr["TelefonoMovil"] = "";
                    dr["Fax"] = "";
                    dr["Web"] = "";
                    dr["Calle"] = "";
                    dr["CP"] = "";
                    dr["Poblacion"] = "";
                    dr["Provincia"] = "";
                    dr["Pais"] = "";
                    dr["Foto"] = "";
                    dr["Cargo"] = "";
                    dr["Departamento"] = "";
                    dr["Acc_CrearArch"] = true;
                    dr["Acc_EliminarArch"] = true;
                    dr["Acc_CrearPrc"] = true;
                    dr["Acc_EliminarPrc"] = true;
                    dr["Acc_ModificarPrc"] = true;
                    dr["Acc_CrearPart"] = true;
                    dr["Acc_EliminarPart"] = true;
                    dr["Acc_ModificarPart"] = true;
                    dr["idLicenciaWeb"] = 0;

                    dt.Rows.Add(dr);
                    NewIde = 0;
                    CrearComandoUpdate();
                    // Attached only here, so the identity lookup runs only for users created as
                    // new rows, such as the one GetUsuarioPorLogin inserts.
                    da.RowUpdated += new SqlRowUpdatedEventHandler(Actualizando);
                    return;
                }
                // For an existing user, NewIde keeps the requested id and the RowUpdated handler
                // is not attached.
                dr = dt.Rows[0];
                NewIde = idUsuario;
                CrearComandoUpdate();

            }


            #endregion
            #region Métodos sobreescritos

            public override bool Equals(object o)
            {
                if (o == null) return this == null;
                try
                {
                    // Compares every column after column 0 as text, PWD and the Acc_ flags
                    // included.
                    for (int i = 1; i < dr.Table.Columns.Count; i++)
                    {
                        if (((Usuario)o).dr[i].ToString() != dr[i].ToString())
                        {
                            return false;
                        }

                    }
                }
                catch { }

                return true;

            }
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            #endregion
            #region Métodos

            private void CrearComandoUpdate()
            {
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.UpdateCommand = cb.GetUpdateCommand();
                da.InsertCommand = cb.GetInsertCommand();
                da.DeleteCommand = cb.GetDeleteCommand();
            }


            /// <summary>
            /// DeleteUsuario calls this and treats false as failure. Delete detaches a never-saved
            /// row, and nothing is sent to the database.
            /// </summary>
            public bool Borrar()
            {
                bool res = false;
                try
                {
                    dt.Rows[0].Delete();
                    da.Update(dt);
                    dt.AcceptChanges();
                    res = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return res;
            }

            /// <summary>
            /// GetUsuarioPorLogin returns null when this returns false for a new user. On success
            /// the row is marked unchanged, and after an insert Actualizando has already put the
            /// new idUsuario into dr.
            /// </summary>
            public bool Guardar()
            {
                bool res = false;
                try
                {
                    da.Update(dt);
                    dt.AcceptChanges();
                    res = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
                return res;

            }
            /// <summary>
            /// Copies every column after column 0 by ordinal, so the target keeps its own first
            /// column. Any exception stops the copy silently partway.
            /// </summary>
            public void Copiar(object OSource)
            {
                if (OSource == null) return;
                try
                {
                    for (int i = 1; i < dr.Table.Columns.Count; i++)
                    {
                        dr[i] = ((Usuario)OSource).dr[i];
                    }
                }
                catch { }


            }

            #endregion
            #region EventHandlers
            public void Actualizando(object sender, SqlRowUpdatedEventArgs e)
            {
                SqlCommand cmd = new SqlCommand("SELECT @@IDENTITY AS idUsuario", cnn);
                if (e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Insert)
                {
                    NewIde = Util.ToInt32(cmd.ExecuteScalar().ToString());
                    dt.Columns["idUsuario"].ReadOnly = false;
                    dr["idUsuario"] = NewIde;
                }


            }
            #endregion
            #region Propiedades

            public int idUsuario
            {
                get
                {
                    return Util.ToInt32(dr["idUsuario"].ToString());
                }

            }
            /// <summary>
            /// Text properties read through ToString, so a NULL column reads as an empty string.
            /// </summary>
            public string Login
            {
                get
                {
                    return dr["Login"].ToString();
                }
                set
                {
                    dr["Login"] = value;
                }
            }
            /// <summary>
            /// Stored and returned as given; GetUsuarioIDPorLogin compares the PWD column to its
            /// password argument by SQL equality.
            /// </summary>
            public string PWD
            {
                get
                {
                    return dr["PWD"].ToString();
                }
                set
                {
                    dr["PWD"] = value;
                }
            }
            public bool IsManager
            {
                get
                {
                    return Util.ToBoolean(dr["IsManager"].ToString());
                }
                set
                {
                    dr["IsManager"] = value;
                }
            }
            /// <summary>
            /// GetTBLUsuarios counts a NULL IsActivo as active, while this getter passes the
            /// column's text, empty for NULL, to Util.ToBoolean.
            /// </summary>
            public bool IsActivo
            {
                get
                {
                    return Util.ToBoolean(dr["IsActivo"].ToString());
                }
                set
                {
                    dr["IsActivo"] = value;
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
            public string Email1
            {
                get
                {
                    return dr["Email1"].ToString();
                }
                set
                {
                    dr["Email1"] = value;
                }
            }
            public string Email2
            {
                get
                {
                    return dr["Email2"].ToString();
                }
                set
                {
                    dr["Email2"] = value;
                }
            }
            public string NIF
            {
                get
                {
                    return dr["NIF"].ToString();
                }
                set
                {
                    dr["NIF"] = value;
                }
            }
            public string TelefonoFijo
            {
                get
                {
                    return dr["TelefonoFijo"].ToString();
                }
                set
                {
                    dr["TelefonoFijo"] = value;
                }
            }
            public string TelefonoMovil
            {
                get
                {
                    return dr["TelefonoMovil"].ToString();
                }
                set
                {
                    dr["TelefonoMovil"] = value;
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
            public string Calle
            {
                get
                {
                    return dr["Calle"].ToString();
                }
                set
                {
                    dr["Calle"] = value;
                }
            }
            public string CP
            {
                get
                {
                    return dr["CP"].ToString();
                }
                set
                {
                    dr["CP"] = value;
                }
            }
            public string Poblacion
            {
                get
                {
                    return dr["Poblacion"].ToString();
                }
                set
                {
                    dr["Poblacion"] = value;
                }
            }
            public string Provincia
            {
                get
                {
                    return dr["Provincia"].ToString();
                }
                set
                {
                    dr["Provincia"] = value;
                }
            }
            public string Pais
            {
                get
                {
                    return dr["Pais"].ToString();
                }
                set
                {
                    dr["Pais"] = value;
                }
            }
            public string Foto
            {
                get
                {
                    return dr["Foto"].ToString();
                }
                set
                {
                    dr["Foto"] = value;
                }
            }
            public string Cargo
            {
                get
                {
                    return dr["Cargo"].ToString();
                }
                set
                {
                    dr["Cargo"] = value;
                }
            }
            public string Departamento
            {
                get
                {
                    return dr["Departamento"].ToString();
                }
                set
                {
                    dr["Departamento"] = value;
                }
            }
            public string Fax
            {
                get
                {
                    return dr["Fax"].ToString();
                }
                set
                {
                    dr["Fax"] = value;
                }
            }
            /// <summary>
            /// An empty text, which is what a NULL column gives, reads as true; anything else goes
            /// to Util.ToBoolean. Example: a NULL Acc_CrearArch returns true, the same value a new
            /// row is given.
            /// </summary>
            public bool Acc_CrearArch
            {
                get
                {
                    if (dr["Acc_CrearArch"].ToString().Length == 0)
                    {
                        return true;
                    }
                    return Util.ToBoolean(dr["Acc_CrearArch"].ToString());
                }
                set
                {
                    dr["Acc_CrearArch"] = value;
                }
            }
            public bool Acc_EliminarArch
            {
                get
                {
                    if (dr["Acc_EliminarArch"].ToString().Length == 0)
                    {
                        return true;
                    }
                    return Util.ToBoolean(dr["Acc_EliminarArch"].ToString());
                }
                set
                {
                    dr["Acc_EliminarArch"] = value;
                }
            }
            public bool Acc_CrearPrc
            {
                get
                {
                    if (dr["Acc_CrearPrc"].ToString().Length == 0)
                    {
                        return true;
                    }
                    return Util.ToBoolean(dr["Acc_CrearPrc"].ToString());
                }
                set
                {
                    dr["Acc_CrearPrc"] = value;
                }
            }
            /// <summary>
            /// Same rule as Acc_CrearArch: NULL reads as true.
            /// </summary>
            public bool Acc_EliminarPrc
            {
                get
                {
                    if (dr["Acc_EliminarPrc"].ToString().Length == 0)
                    {
                        return true;
                    }
                    return Util.ToBoolean(dr["Acc_EliminarPrc"].ToString());
                }
                set
                {
                    dr["Acc_EliminarPrc"] = value;
                }
            }
            public bool Acc_ModificarPrc
            {
                get
                {
                    if (dr["Acc_ModificarPrc"].ToString().Length == 0)
                    {
                        return true;
                    }
                    return Util.ToBoolean(dr["Acc_ModificarPrc"].ToString());
                }
                set
                {
                    dr["Acc_ModificarPrc"] = value;
                }
            }
            /// <summary>
            /// Same rule: NULL reads as true.
            /// </summary>
            public bool Acc_CrearPart
            {
                get
                {
                    if (dr["Acc_CrearPart"].ToString().Length == 0)
                    {
                        return true;
                    }
                    return Util.ToBoolean(dr["Acc_CrearPart"].ToString());
                }
                set
                {
                    dr["Acc_CrearPart"] = value;
                }
            }
            /// <summary>
            /// Same NULL-as-true rule.
            /// </summary>
            public bool Acc_EliminarPart
            {
                get
                {
                    if (dr["Acc_EliminarPart"].ToString().Length == 0)
                    {
                        return true;
                    }
                    return Util.ToBoolean(dr["Acc_EliminarPart"].ToString());
                }
                set
                {
                    dr["Acc_EliminarPart"] = value;
                }
            }
            public bool Acc_ModificarPart
            {
                get
                {
                    if (dr["Acc_ModificarPart"].ToString().Length == 0)
                    {
                        return true;
                    }
                    return Util.ToBoolean(dr["Acc_ModificarPart"].ToString());
                }
                set
                {
                    dr["Acc_ModificarPart"] = value;
                }
            }



            /// <summary>
            /// GetUsuariosLicencia selects users by this column; new users start at 0.
            /// </summary>
            public int idLicenciaWeb
            {
                get
                {
                    return Util.ToInt32(dr["idLicenciaWeb"].ToString());
                }
                set
                {
                    dr["idLicenciaWeb"] = value;
                }
            }
            #endregion
            #region Métodos privados

            /// <summary>
            /// Runs right after Fill and resets each column's DataType from the Type found by its
            /// full name, before the default row is filled.
            /// </summary>
            private void AsignarTipos()
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    dc.DataType = System.Type.GetType(dc.DataType.FullName);
                }
            }

            #endregion
        }
        #endregion
        #region interface: IUsuario
        /// <summary>
        /// idUsuario is get-only because its value comes from the database, or from Actualizando
        /// after an insert.
        /// </summary>
        public interface IUsuario
        {
            int idUsuario { get; }
            String Login { get; set; }
            String PWD { get; set; }
            bool IsManager { get; set; }
            bool IsActivo { get; set; }
            String Nombre { get; set; }
            String Email1 { get; set; }
            String Email2 { get; set; }
            String NIF { get; set; }
            String TelefonoFijo { get; set; }
            String TelefonoMovil { get; set; }
            String Fax { get; set; }
            String Web { get; set; }
            String Calle { get; set; }
            String CP { get; set; }
            String Poblacion { get; set; }
            String Provincia { get; set; }
            String Pais { get; set; }


            String Foto { get; set; }
            String Cargo { get; set; }
            String Departamento { get; set; }

            bool Acc_CrearArch { get; set; }
            bool Acc_EliminarArch { get; set; }
            bool Acc_CrearPrc { get; set; }
            bool Acc_EliminarPrc { get; set; }
            bool Acc_ModificarPrc { get; set; }
            bool Acc_CrearPart { get; set; }
            bool Acc_EliminarPart { get; set; }
            bool Acc_ModificarPart { get; set; }

            int idLicenciaWeb { get; set; }




        }
        #endregion

    }
}
