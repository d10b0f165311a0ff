/*
 * Loads the settings row of the General table from a project's database into a DataTable and
 * exposes each column as a typed property on that row. Changes go back to the database through a
 * SqlDataAdapter. The constructor fills the table. When no row with idGeneral>0 comes back, it
 * adds a row of defaults and hooks the RowUpdated handler so the key assigned on insert is copied
 * back into the row. Guardar and Borrar send pending changes through the adapter's generated
 * commands and then accept them locally. Every property reads and writes the shared dr row, so
 * properties work only once the constructor has set it.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace UtilNET
{
    public class dbGeneral
    {
        /// <summary>
        /// The contract for the general settings. idGeneral has no setter because its value comes
        /// from the stored row or, for a new row, from the key read back after the insert.
        /// </summary>
        public interface IOpcArch
        {
            int idGeneral { get; }
            int Version { get; set; }
            string VersionApp { get; set; }
            string NameApp { get; set; }
            double CI { get; set; }
            int NPrec { get; set; }
            int DEC_Ele { get; set; }
            int DEC_Rend { get; set; }
            int DEC_LDesc { get; set; }
            int DEC_Desc { get; set; }
            int DEC_Partid { get; set; }
            int DEC_NUni { get; set; }
            int DEC_LinMed { get; set; }
            int DEC_Medic { get; set; }
            int DEC_Import { get; set; }
            int DEC_Cap { get; set; }
            int DEC_Presup { get; set; }
            int DEC_Porc { get; set; }
            string MASC_MObra { get; set; }
            string MASC_Maq { get; set; }
            string MASC_Aux { get; set; }
            string MASC_Client { get; set; }
            bool DescPrec { get; set; }
            int NDescPrec { get; set; }
            bool AntDescPrec { get; set; }
            bool DescMed { get; set; }
            int NDescMed { get; set; }
            bool AntDescMed { get; set; }
            string BasePrecios { get; set; }
            string ObraProy { get; set; }
            bool p_a { get; set; }
            string TextoFinal { get; set; }
            string Cabecera { get; set; }
            string Rotulos { get; set; }
        }

        /// <summary>
        /// Implements IOpcArch over one DataRow. Setters change only the in-memory row, so nothing
        /// is persisted until Guardar runs.
        /// </summary>
        public class OpcArch : IOpcArch
        {
            public string Obra = "";
            public DataTable dt;
            /// <summary>
            /// The row every property works on: the first filled row, or the default row added when
            /// the query returned none.
            /// </summary>
            public DataRow dr;
            public SqlDataAdapter da;
            /// <summary>
            /// Key of the current row: the loaded idGeneral, or 0 until the insert sent by Guardar
            /// reports the new key through Actualizando.
            /// </summary>
            public int NewIde;
            public SqlConnection cnn;
            /// <summary>
            /// Stored by the ObraProy setter; the getter returns it only under the conditions
            /// checked there.
            /// </summary>
            public string _ObraPry = "";
            public dbSrc_C src;

            /// <summary>
            /// ObraAct and srcObra both go to Util.Sesion.GetdbSrcObra, and its result supplies the
            /// connection used by the adapter and by Actualizando.
            /// </summary>
            public OpcArch(string ObraAct, dbSrc_C srcObra = null)
            {
                Obra = ObraAct;                

                dt = new DataTable("OpcArch");

                string sSQL = "";
                // The filter can match several rows, but only row 0 is ever used below.
                sSQL = dbUtil.FiltraSQL("SELECT * FROM General WHERE idGeneral>0");
                src = Util.Sesion.GetdbSrcObra(ObraAct, srcObra);
                cnn = src.cnn;
                da = new SqlDataAdapter(sSQL, cnn);
                // AddWithKey loads the primary key into the table schema, which SqlCommandBuilder
                // needs to produce the update and delete statements.
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                try
                {
                    // A fill error is reported through Util.MessageError without rethrowing, and
                    // execution continues with the row setup below.
                    da.Fill(dt);
                }
                catch (Exception E)
                {
                    Util.MessageError(E, false);
                }

                AsignarTipos();

                // An empty result gets a default row built in memory; it reaches the database only
                // when Guardar calls da.Update, which then runs the insert command. Columns not
                // set here keep their DataColumn default value.
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    // Zero is a placeholder; after the insert the real key is read into NewIde
                    // and into this column.
                    dr["idGeneral"] = 0;
                    dr["Version"] = 1;
                    dr["VersionApp"] = "";
                    dr["NameApp"] = "";
                    dr["DescPrec"] = false;
                    dr["NDescPrec"] = 0;
                    dr["AntDescPrec"] = true;
                    dr["DescMed"] = false;
                    dr["NDescMed"] = 0;
                    dr["AntDescMed"] = true;
                    dr["BasePrecios"] = "";
                    dr["p_a"] = false;
                    dr["TextoFinal"] = "";
                    dr["Cabecera"] = "";
                    dr["Rotulos"] = "";

                    dt.Rows.Add(dr);
                    NewIde = 0;

                    CrearComandoUpdate();
                    // The handler is attached only in this branch, since only a newly added row
                    // produces an insert whose key must be read back.
                    da.RowUpdated += new SqlRowUpdatedEventHandler(Actualizando);
                }
                else
                {
                    // An existing row is reused, so NewIde starts as its stored key.
                    dr = dt.Rows[0];
                    NewIde = idGeneral;

                    CrearComandoUpdate();
                }
            }
            /// <summary>
            /// Compares the two rows column by column as text, starting at index 1. Column 0 is
            /// skipped, so rows whose other columns all render the same return true even if column
            /// 0 differs.
            /// </summary>
            public override bool Equals(Object o)
            {
                if (o == null) return this == null;
                try
                {
                    for (int n = 1; n < dr.Table.Columns.Count; n++)
                    {
                        if (((OpcArch)o).dr[n].ToString() != dr[n].ToString()) return false;
                    }
                }
                catch
                {
                    ;
                }
                return true;
            }
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            /// <summary>
            /// Asking the builder for each command fixes the insert, update and delete statements
            /// on the adapter, derived from its SELECT and the key schema. da.Update then uses
            /// them.
            /// </summary>
            private void CrearComandoUpdate()
            {
                SqlCommandBuilder Builder = new SqlCommandBuilder(da);

                da.UpdateCommand = Builder.GetUpdateCommand();
                da.InsertCommand = Builder.GetInsertCommand();
                da.DeleteCommand = Builder.GetDeleteCommand();
            }
            /// <summary>
            /// Marks row 0 as deleted and sends the delete through the adapter. AcceptChanges then
            /// removes the row from dt. If the update throws, the error is reported and false is
            /// returned.
            /// </summary>
            public bool Borrar()
            {
                bool bRet = false;
                try
                {
                    dt.Rows[0].Delete();
                    da.Update(dt);
                    dt.AcceptChanges();
                    bRet = true;
                }
                catch (Exception E)
                {
                    Util.MessageError(E, true);
                }
                return bRet;
            }
            /// <summary>
            /// Sends whatever dt holds: an insert for the default row built by the constructor, or
            /// an update for an edited loaded row. AcceptChanges afterwards marks the row
            /// unchanged, so a second call with no edits sends nothing.
            /// </summary>
            public bool Guardar()
            {
                bool bRet = false;

                try
                {
                    da.Update(dt);
                    dt.AcceptChanges();
                    bRet = true;
                }
                catch (Exception E)
                {
                    Util.MessageError(E, true);
                }

                return bRet;
            }
            /// <summary>
            /// Copies every column from index 1 onward out of another OpcArch's row, leaving column
            /// 0 of this row as it was. The copied values persist only when Guardar runs.
            /// </summary>
            public void Copiar(Object OSource)
            {
                if (OSource == null) return;
                try
                {
                    for (int n = 1; n < dr.Table.Columns.Count; n++)
                    {
                        dr[n] = ((OpcArch)OSource).dr[n];
                    }
                }
                catch
                {
                    ;
                }
            }
            public void Actualizando(Object sender, SqlRowUpdatedEventArgs e)
            {
                //Si actualizo nuevas filas busco la nueva clave primaria.                    
                SqlCommand tCmd = new SqlCommand("SELECT @@IDENTITY AS idGeneral", cnn);
                // Runs for each row the adapter writes, but acts only after a successful insert.
                // It reads the last identity value on the same connection, clears ReadOnly so the
                // column accepts the assignment, and stores the value in NewIde and the row.
                // Example: the first Guardar on an empty table inserts the default row; if the
                // identity returned is 5, both NewIde and idGeneral become 5.
                if (e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Insert)
                {
                    NewIde = Util.ToInt32(tCmd.ExecuteScalar().ToString());
                    dt.Columns["idGeneral"].ReadOnly = false;
                    dr["idGeneral"] = NewIde;
                }
            }
            /// <summary>
            /// Getters take the column's text and convert it with the Util helpers; setters store
            /// the value as given, which marks the row modified for the next Guardar.
            /// </summary>
            public int idGeneral => Util.ToInt32(dr["idGeneral"].ToString());
            public int Version { get { return Util.ToInt32(dr["Version"].ToString()); } set { dr["Version"] = value; } }
            public string VersionApp { get { return dr["VersionApp"].ToString(); } set { dr["VersionApp"] = value; } }
            public string NameApp { get { return dr["NameApp"].ToString(); } set { dr["NameApp"] = value; } }
            public double CI { get { return Util.ToDouble(dr["CI"].ToString()); } set { dr["CI"] = value; } }
            public int NPrec { get { return Util.ToInt32(dr["NPrec"].ToString()); } set { dr["NPrec"] = value; } }
            public int DEC_Ele { get { return Util.ToInt32(dr["DEC_Ele"].ToString()); } set { dr["DEC_Ele"] = value; } }
            public int DEC_Rend { get { return Util.ToInt32(dr["DEC_Rend"].ToString()); } set { dr["DEC_Rend"] = value; } }
            public int DEC_LDesc { get { return Util.ToInt32(dr["DEC_LDesc"].ToString()); } set { dr["DEC_LDesc"] = value; } }
            public int DEC_Desc { get { return Util.ToInt32(dr["DEC_Desc"].ToString()); } set { dr["DEC_Desc"] = value; } }
            public int DEC_Partid { get { return Util.ToInt32(dr["DEC_Partid"].ToString()); } set { dr["DEC_Partid"] = value; } }
            public int DEC_NUni { get { return Util.ToInt32(dr["DEC_NUni"].ToString()); } set { dr["DEC_NUni"] = value; } }
            public int DEC_LinMed { get { return Util.ToInt32(dr["DEC_LinMed"].ToString()); } set { dr["DEC_LinMed"] = value; } }
            public int DEC_Medic { get { return Util.ToInt32(dr["DEC_Medic"].ToString()); } set { dr["DEC_Medic"] = value; } }
            public int DEC_Import { get { return Util.ToInt32(dr["DEC_Import"].ToString()); } set { dr["DEC_Import"] = value; } }
            public int DEC_Cap { get { return Util.ToInt32(dr["DEC_Cap"].ToString()); } set { dr["DEC_Cap"] = value; } }
            public int DEC_Presup { get { return Util.ToInt32(dr["DEC_Presup"].ToString()); } set { dr["DEC_Presup"] = value; } }
            public int DEC_Porc { get { return Util.ToInt32(dr["DEC_Porc"].ToString()); } set { dr["DEC_Porc"] = value; } }
            public string MASC_MObra { get { return dr["MASC_MObra"].ToString(); } set { dr["MASC_MObra"] = value; } }
            public string MASC_Maq { get { return dr["MASC_Maq"].ToString(); } set { dr["MASC_Maq"] = value; } }
            public string MASC_Aux { get { return dr["MASC_Aux"].ToString(); } set { dr["MASC_Aux"] = value; } }
            public string MASC_Client { get { return dr["MASC_Client"].ToString(); } set { dr["MASC_Client"] = value; } }
            public bool DescPrec { get { return Util.ToBoolean(dr["DescPrec"].ToString()); } set { dr["DescPrec"] = value; } }
            public int NDescPrec { get { return Util.ToInt32(dr["NDescPrec"].ToString()); } set { dr["NDescPrec"] = value; } }
            public bool AntDescPrec { get { return Util.ToBoolean(dr["AntDescPrec"].ToString()); } set { dr["AntDescPrec"] = value; } }
            public bool DescMed { get { return Util.ToBoolean(dr["DescMed"].ToString()); } set { dr["DescMed"] = value; } }
            public int NDescMed { get { return Util.ToInt32(dr["NDescMed"].ToString()); } set { dr["NDescMed"] = value; } }
            public bool AntDescMed { get { return Util.ToBoolean(dr["AntDescMed"].ToString()); } set { dr["AntDescMed"] = value; } }
            public string BasePrecios { get { return dr["BasePrecios"].ToString(); } set { dr["BasePrecios"] = value; } }
            public string TextoFinal { get { return dr["TextoFinal"].ToString(); } set { dr["TextoFinal"] = value; } }
            public string Cabecera { get { return dr["Cabecera"].ToString(); } set { dr["Cabecera"] = value; } }
            public string Rotulos { get { return dr["Rotulos"].ToString(); } set { dr["Rotulos"] = value; } }
            public bool p_a { get { return Util.ToBoolean(dr["p_a"].ToString()); } set { dr["p_a"] = value; } }
            public string ObraProy
            {
                // Example: with Obra "A", _ObraPry "B" and BasePrecios "C", this returns "B". If
                // _ObraPry or BasePrecios is empty, or BasePrecios equals "A", it returns "A".
                get { return (_ObraPry.Length == 0 || BasePrecios.Length == 0 || BasePrecios == Obra) ? Obra : _ObraPry; }
                set { _ObraPry = value; }
            }        
            /// <summary>
            /// Runs after Fill has created the columns. Sets each column's DataType to the type
            /// resolved from the full name of its current type.
            /// </summary>
            private void AsignarTipos()
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    dc.DataType = Type.GetType(dc.DataType.FullName);
                }
            }
        }
    }
}
