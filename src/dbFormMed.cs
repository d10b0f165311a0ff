/*
 * Loads rows of FormMed_CONS from the session's web-user database and wraps each one in a FormMed
 * that edits a single DataRow in place. GetTBLFormulas reads the whole table, and GetFormMed turns
 * it into a list by constructing one FormMed per idFormMed, so each object runs its own keyed
 * query. Each FormMed owns its DataTable, adapter and row. Its properties read and write dr, and
 * Guardar and Borrar push the row's pending state through generated commands. For a new row,
 * Actualizando copies the identity back after the insert.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;
namespace UtilNET
{
    public class dbFormMed
    {
        #region Static methods

        /// <summary>
        /// Returns every row, or null when the query throws, because the catch leaves dt at its
        /// initial value.
        /// </summary>
        public static DataTable GetTBLFormulas()
        {
            DataTable dt = null;
            try
            {
                string SQL = "SELECT * FROM FormMed_CONS";
               
                dt = dbUtil.GetDataTable(Util.Sesion.GetBaseUsuarioWeb(), SQL, "FormMed_CONS");
            }

            catch (Exception ex)
            {
                Util.MessageError(ex);
            }

            return dt;
        }
        /// <summary>
        /// Rereads each row by its idFormMed, so n rows cost n+1 queries. If the table came back
        /// null, reading Rows throws and an empty list is returned.
        /// </summary>
        public static List<FormMed> GetFormMed()
        {
            List<FormMed> lst = new List<FormMed>();
           
            try
            {
                FormMed o;
                foreach (DataRow dr in GetTBLFormulas().Rows)
                {
                    o = new FormMed(dbUtil.GetValdb(dr, "idFormMed", 0));
                    lst.Add(o);
                }
                
            }
            catch (Exception ex)
            {
                Util.MessageError(ex);
            }
            return lst;


        }
  

        #endregion

        #region clase: FormMed
        public class FormMed : IFormMed
        {
            /// <summary>
            /// dr is always the single row of dt, whether loaded or created as a default, and every
            /// property reads and writes through it.
            /// </summary>
            public DataTable dt;
            public DataRow dr;
            public SqlDataAdapter da;
            /// <summary>
            /// Holds the loaded id, or 0 for a new row until Actualizando stores the identity from
            /// the insert.
            /// </summary>
            public int NewIde;
            public SqlConnection cnn;

            #region Constructor
            public FormMed(int idFormMed)
            {
                dt = new DataTable("FormMed_CONS");
                String SQL = "";


                SQL = dbUtil.FiltraSQL("SELECT * FROM FormMed_CONS WHERE idFormMed=" + idFormMed.ToString());



                cnn = Util.Sesion.GetBaseUsuarioWeb().cnn;
                da = new SqlDataAdapter(SQL, cnn);
                // AddWithKey makes Fill bring in the primary key and identity settings.
                // SqlCommandBuilder needs the key to build UPDATE and DELETE, and the identity
                // column arrives read-only.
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
                // No row has that id, so a default row in the Added state is appended and the
                // first Guardar sends an INSERT. Only this path attaches Actualizando.
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["idFormMed"] = 0;
                    dr["NombreForm"] = "";
                    dr["TextoAForm"] = "";
                    dr["TextoBForm"] = "";
                    dr["TextoCForm"] = "";
                    dr["TextoDForm"] = "";
                    dr["FormMed"] = "";
                    dt.Rows.Add(dr);
                    NewIde = 0;
                    CrearComandoUpdate();
                    da.RowUpdated += new SqlRowUpdatedEventHandler(Actualizando);
                    return;
                }
                dr = dt.Rows[0];
                NewIde = idFormMed;
                CrearComandoUpdate();

            }


            #endregion
            #region Métodos sobreescritos

            public override bool Equals(object o)
            {
                if (o == null) return this == null;
                try
                {
                    // Compares values by ordinal from index 1, leaving column 0 out, and compares
                    // them as text, so DBNull equals an empty string.
                    for (int i = 1; i < dr.Table.Columns.Count; i++)
                    {
                        if (((FormMed)o).dr[i].ToString() != dr[i].ToString())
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

            /// <summary>
            /// Builds insert, update and delete commands from the adapter's SELECT; both
            /// constructor paths call it after Fill.
            /// </summary>
            private void CrearComandoUpdate()
            {
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.UpdateCommand = cb.GetUpdateCommand();
                da.InsertCommand = cb.GetInsertCommand();
                da.DeleteCommand = cb.GetDeleteCommand();
            }


            /// <summary>
            /// For a row never saved, Delete detaches it at once, nothing is sent and true is still
            /// returned. Either way, dr cannot be read afterwards.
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
            /// Sends the row's pending change (INSERT, UPDATE, or nothing if unchanged), then marks
            /// the row unchanged so a repeat call sends nothing. On failure it returns false and
            /// the row keeps its pending state.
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
            /// Copies values by ordinal from column 1 on, so the target keeps its own column 0 and
            /// the source needs the same layout. Any exception ends the copy silently, keeping the
            /// columns already copied.
            /// </summary>
            public void Copiar(object OSource)
            {
                if (OSource == null) return;
                try
                {
                    for (int i = 1; i < dr.Table.Columns.Count; i++)
                    {
                        dr[i] = ((FormMed)OSource).dr[i];
                    }
                }
                catch { }


            }

            #endregion
            #region EventHandlers
            public void Actualizando(object sender, SqlRowUpdatedEventArgs e)
            {
                SqlCommand cmd = new SqlCommand("SELECT @@IDENTITY AS idFormMed", cnn);
                if (e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Insert)
                {
                    NewIde = Util.ToInt32(cmd.ExecuteScalar().ToString());
                    dt.Columns["idFormMed"].ReadOnly = false;
                    dr["idFormMed"] = NewIde;
                }


            }
            #endregion
            #region Propiedades

            public int idFormMed
            {
                get
                {
                    return Util.ToInt32(dr["idFormMed"].ToString());
                }

            }
            /// <summary>
            /// Text getters use ToString, so a DBNull column reads as an empty string.
            /// </summary>
            public string NombreForm
            {
                get
                {
                    return dr["NombreForm"].ToString();
                }
                set
                {
                    dr["NombreForm"] = value;
                }
            }
            public string TextoAForm
            {
                get
                {
                    return dr["TextoAForm"].ToString();
                }
                set
                {
                    dr["TextoAForm"] = value;
                }
            }
            public string TextoBForm
            {
                get
                {
                    return dr["TextoBForm"].ToString();
                }
                set
                {
                    dr["TextoBForm"] = value;
                }
            }
            public string TextoCForm
            {
                get
                {
                    return dr["TextoCForm"].ToString();
                }
                set
                {
                    dr["TextoCForm"] = value;
                }
            }
            public string TextoDForm
            {
                get
                {
                    return dr["TextoDForm"].ToString();
                }
                set
                {
                    dr["TextoDForm"] = value;
                }
            }

            public string FormulaMed
            {
                get
                {
                    return dr["FormMed"].ToString();
                }
                set
                {
                    dr["FormMed"] = value;
                }
            }
            #endregion
            #region Métodos privados

            /// <summary>
            /// Reassigns each column's DataType from the Type found by its full name; it runs after
            /// Fill and before the default row is built.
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
        #region interface: IFormMed
        /// <summary>
        /// idFormMed has no setter because its value comes from the database.
        /// </summary>
        public interface IFormMed
        {
            int idFormMed { get; }
            String NombreForm { get; set; }
            String TextoAForm { get; set; }
            String TextoBForm { get; set; }
            String TextoCForm { get; set; }
            String TextoDForm { get; set; }

            String FormulaMed { get; set; }



        }
        #endregion

    }
}
