/*
 * Holds two record wrappers over the user-web database, both reached through
 * Util.Sesion.GetBaseUsuarioWeb. GenUsuarioWeb keeps the first General_CONS row with a positive
 * idGeneral. OpcUsuarioWeb keeps one user's first Opciones_CONS row. Each constructor fills a
 * DataTable with key schema, then either takes the first row or adds a default row in Added state,
 * and builds its write commands with SqlCommandBuilder. Getters parse the row's string form and
 * setters write the row. Guardar and Borrar push the table through the adapter, and an insert
 * hands its identity value back through the Actualizando handler.
 */
using Microsoft.Win32;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace UtilNET {
    /// <summary>
    /// Acts only as a container for the two wrappers and their interfaces; it holds no state of its
    /// own.
    /// </summary>
    public class dbGeneralUsuarioWeb {
        public interface IGenUsuarioWeb {
            int idGeneral { get; }
            int Version { get; set; }
            string VersionApp { get; set; }
            string NameApp { get; set; }
        }
        /// <summary>
        /// Exposes a single general row that is not tied to any user; dt, dr and da stay together
        /// for the object's lifetime.
        /// </summary>
        public class GenUsuarioWeb : dbGeneralUsuarioWeb.IGenUsuarioWeb {
            public DataTable dt;
            public DataRow dr;
            public SqlDataAdapter da;
            public int NewIde;
            public SqlConnection cnn;

            public GenUsuarioWeb() {
                // The table is always left with exactly one row: either the first row fetched or
                // the default row added below.
                dt = new DataTable("GenUsuarioWeb");
                string comStr = "";
                {
                    // The idGeneral>0 filter leaves out rows whose key is zero or negative, and of
                    // several qualifying rows only the first is used.
                    comStr = dbUtil.FiltraSQL("SELECT * FROM General_CONS WHERE idGeneral>0");
                }
                cnn = Util.Sesion.GetBaseUsuarioWeb().cnn;
                da = new SqlDataAdapter(comStr, cnn);
                // Loading the primary key lets SqlCommandBuilder produce UPDATE and DELETE
                // commands, which need key columns to locate the row.
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                try {
                    da.Fill(dt);
                } catch (Exception ex) {
                    Util.MessageError(ex, false);
                }
                // Each column's DataType is reassigned to the type resolved from its own full
                // name.
                AsignarTipos();
                // If Fill failed or matched nothing, a default row starts with Version 1 and empty
                // text fields.
                if (dt.Rows.Count == 0) {
                    dr = dt.NewRow();
                    // The 0 is a placeholder. NewIde and idGeneral receive the
                    // database-assigned key after Guardar.
                    dr["idGeneral"] = 0;
                    dr["Version"] = 1;
                    dr["VersionApp"] = "";
                    dr["NameApp"] = "";
                    dt.Rows.Add(dr);
                    NewIde = 0;
                    CrearComandoUpdate();
                    // Subscribes only for the new row, since Actualizando acts only on inserts.
                    da.RowUpdated += new SqlRowUpdatedEventHandler(Actualizando);
                } else {
                    dr = dt.Rows[0];
                    // For an existing row, NewIde starts as its stored key, read through the
                    // idGeneral property.
                    NewIde = idGeneral;
                    CrearComandoUpdate();
                }
            }
            public override bool Equals(object o) {
                if (o == null) return this == null;
                try {
                    // Index 0 is skipped, and every other column is compared by its ToString form,
                    // so 2 and "2" count as equal.
                    for (int i = 1; i < dr.Table.Columns.Count; i++) {
                        if (((GenUsuarioWeb)o).dr[i].ToString() != dr[i].ToString()) {
                            return false;
                        }
                    }
                } catch { }
                return true;
            }
            public override int GetHashCode() => base.GetHashCode();
            private void CrearComandoUpdate() {
                // The generated commands follow the schema of the SELECT above, so they target the
                // same table and columns.
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.UpdateCommand = cb.GetUpdateCommand();
                da.InsertCommand = cb.GetInsertCommand();
                da.DeleteCommand = cb.GetDeleteCommand();
            }
            public bool Borrar() {
                bool Ok = false;
                try {
                    // Deleting a row still in Added state detaches it, and Update then has nothing
                    // to send.
                    dt.Rows[0].Delete();
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ok = true;
                } catch (Exception ex) {
                    Util.MessageError(ex, true);
                }
                return Ok;
            }
            public bool Guardar() {
                bool Ok = false;
                try {
                    // Unlike the article wrapper, no storage flag is checked here; the update runs
                    // whenever Guardar is called.
                    da.Update(dt);
                    // AcceptChanges leaves every row Unchanged, so a following Guardar sends only
                    // newer edits.
                    dt.AcceptChanges();
                    Ok = true;
                } catch (Exception ex) {
                    Util.MessageError(ex, true);
                }
                return Ok;
            }
            public void Copiar(object OSource) {
                if (OSource == null) return;
                try {
                    // Copies every column from index 1 onward, so the target's first column keeps
                    // its own value.
                    for (int i = 1; i < dr.Table.Columns.Count; i++) {
                        dr[i] = ((GenUsuarioWeb)OSource).dr[i];
                    }
                } catch { }
            }
            public void Actualizando(object sender, SqlRowUpdatedEventArgs e) {
                // The identity query runs on the same connection as the insert, inside the
                // adapter's update.
                SqlCommand cmd = new SqlCommand("SELECT @@IDENTITY AS idGeneral", cnn);
                if (e.Status == System.Data.UpdateStatus.Continue && e.StatementType == StatementType.Insert) {
                    NewIde = Util.ToInt32(cmd.ExecuteScalar().ToString());
                    // The key column may have been loaded as read-only from the key schema, so it
                    // is unlocked before the new id is written.
                    dt.Columns["idGeneral"].ReadOnly = false;
                    dr["idGeneral"] = NewIde;
                }
            }
            public int idGeneral { get => Util.ToInt32(dr["idGeneral"].ToString()); }
            /// <summary>
            /// Version is kept as the row value and parsed from its string form on each read.
            /// </summary>
            public int Version { get => Util.ToInt32(dr["Version"].ToString()); set=> dr["Version"]=value; }
            public string VersionApp { get => dr["VersionApp"].ToString(); set => dr["VersionApp"] = value; }
            public string NameApp { get => dr["NameApp"].ToString(); set => dr["NameApp"] = value; }
            private void AsignarTipos() {
                foreach (DataColumn dc in dt.Columns) {
                    dc.DataType = Type.GetType(dc.DataType.FullName);
                }
            }
        }
        public interface IOpcUsuarioWeb {
            int idOpciones { get; }
            int idUsuario { get; set; }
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
            byte[] Logo { get; set; }
            bool ImpLogo { get; set; }
            string TipoLogo { get; set; }
            bool TxtResumen { get; set; }
            bool CarEsp { get; set; }
            bool CodAso { get; set; }
            bool TxtDescrip { get; set; }
            bool Fases { get; set; }
            bool Formulas { get; set; }
            bool CodPart { get; set; }
            int OrdenList { get; set; }
            string MASC_Inform { get; set; }
            string FontName { get; set; }
            string FontSize { get; set; }
            double WidthLogo { get; set; }
            double HeightLogo { get; set; }
        }
        /// <summary>
        /// Holds one user's option row: decimal counts, code masks, logo data and report flags.
        /// </summary>
        public class OpcUsuarioWeb : dbGeneralUsuarioWeb.IOpcUsuarioWeb {
            public DataTable dt;
            public DataRow dr;
            public SqlDataAdapter da;
            public int NewIde;
            public SqlConnection cnn;

            public OpcUsuarioWeb(int idUsu) {
                dt = new DataTable("OpcUsuarioWeb");
                string comStr = "";
                {
                    // Filters by the user id passed in, and only options with a positive key are
                    // loaded.
                    comStr = dbUtil.FiltraSQL("SELECT * FROM Opciones_CONS WHERE idOpciones>0 And idUsuario=" + idUsu.ToString());
                }
                cnn = Util.Sesion.GetBaseUsuarioWeb().cnn;
                da = new SqlDataAdapter(comStr, cnn);
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                try {
                    da.Fill(dt);
                } catch (Exception ex) {
                    Util.MessageError(ex, false);
                }
                AsignarTipos();
                if (dt.Rows.Count == 0) {
                    // A user without options gets a default row, with 2 decimals everywhere, masks
                    // MOO, MAQ, AUX and 430, Verdana at 7pt and a zero logo size. Logo is not set,
                    // so it stays DBNull.
                    dr = dt.NewRow();
                    dr["idOpciones"] = 0;
                    dr["idUsuario"] = idUsu;
                    dr["CI"] = (double)3;
                    dr["NPrec"] = 1;
                    dr["DEC_Ele"] = 2;
                    dr["DEC_Rend"] = 2;
                    dr["DEC_LDesc"] = 2;
                    dr["DEC_Desc"] = 2;
                    dr["DEC_Partid"] = 2;
                    dr["DEC_NUni"] = 2;
                    dr["DEC_LinMed"] = 2;
                    dr["DEC_Medic"] = 2;
                    dr["DEC_Import"] = 2;
                    dr["DEC_Cap"] = 2;
                    dr["DEC_Presup"] = 2;
                    dr["DEC_Porc"] = 2;
                    dr["MASC_MObra"] = "MOO";
                    dr["MASC_Maq"] = "MAQ";
                    dr["MASC_Aux"] = "AUX";
                    dr["MASC_Client"] = "430";
                    dr["ImpLogo"] = true;
                    dr["TipoLogo"] = "Image/jpg";
                    dr["TxtResumen"] = true;
                    dr["CarEsp"] = true;
                    dr["CodAso"] = true;
                    dr["TxtDescrip"] = true;
                    dr["Fases"] = false;
                    dr["Formulas"] = false;
                    dr["CodPart"] = true;
                    dr["OrdenList"] =0;
                    dr["MASC_Inform"] = "";
                    dr["FontName"] = "Verdana";
                    dr["FontSize"] = "7pt";
                    dr["WidthLogo"] = (double)0;
                    dr["HeightLogo"] = (double)0;
                    dt.Rows.Add(dr);
                    NewIde = 0;
                    CrearComandoUpdate();
                    // Only this branch hooks RowUpdated, because only the new row will be
                    // inserted.
                    da.RowUpdated += new SqlRowUpdatedEventHandler(Actualizando);
                } else {
                    dr = dt.Rows[0];
                    // For a loaded row, NewIde starts as that row's stored idOpciones.
                    NewIde = idOpciones;
                    CrearComandoUpdate();
                }
            }
            public override bool Equals(object o) {
                if (o == null) return this == null;
                try {
                    // Compares columns from index 1 onward by their string form.
                    for (int i = 1; i < dr.Table.Columns.Count; i++) {
                        if (((OpcUsuarioWeb)o).dr[i].ToString() != dr[i].ToString()) {
                            return false;
                        }
                    }
                } catch { }
                return true;
            }
            public override int GetHashCode() => base.GetHashCode();
            private void CrearComandoUpdate() {
                SqlCommandBuilder cb = new SqlCommandBuilder(da);
                da.UpdateCommand = cb.GetUpdateCommand();
                da.InsertCommand = cb.GetInsertCommand();
                da.DeleteCommand = cb.GetDeleteCommand();
            }
            public bool Borrar() {
                bool Ok = false;
                try {
                    // Delete on an Added row detaches it, so nothing is sent, and an existing row
                    // is removed with the generated DELETE.
                    dt.Rows[0].Delete();
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ok = true;
                } catch (Exception ex) {
                    Util.MessageError(ex, true);
                }
                return Ok;
            }
            public bool Guardar() {
                bool Ok = false;
                try {
                    // Update sends an INSERT, UPDATE or DELETE according to the row state, and for
                    // inserts Actualizando fills in the new key.
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ok = true;
                } catch (Exception ex) {
                    Util.MessageError(ex, true);
                }
                return Ok;
            }
            public void Copiar(object OSource) {
                if (OSource == null) return;
                try {
                    // Index 0 is skipped, so the target keeps its own first-column value while all
                    // other fields are copied.
                    for (int i = 1; i < dr.Table.Columns.Count; i++) {
                        dr[i] = ((OpcUsuarioWeb)OSource).dr[i];
                    }
                } catch { }
            }
            /// <summary>
            /// Reads the new idOpciones into NewIde and into the row after an insert.
            /// </summary>
            public void Actualizando(object sender, SqlRowUpdatedEventArgs e) {
                SqlCommand cmd = new SqlCommand("SELECT @@IDENTITY AS idOpciones", cnn);
                if (e.Status == System.Data.UpdateStatus.Continue && e.StatementType == StatementType.Insert) {
                    // The scalar result is converted to text and parsed to the new key.
                    NewIde = Util.ToInt32(cmd.ExecuteScalar().ToString());
                    dt.Columns["idOpciones"].ReadOnly = false;
                    dr["idOpciones"] = NewIde;
                }
            }
            public int idOpciones { get => Util.ToInt32(dr["idOpciones"].ToString()); }
            public int idUsuario { get => Util.ToInt32(dr["idUsuario"].ToString()); set => dr["idUsuario"] = value; }
            public double CI { get => Util.ToDouble(dr["CI"].ToString()); set => dr["CI"] = value; }
            public int NPrec { get => Util.ToInt32(dr["NPrec"].ToString()); set => dr["NPrec"] = value; }
            public int DEC_Ele { get => Util.ToInt32(dr["DEC_Ele"].ToString()); set => dr["DEC_Ele"] = value; }
            public int DEC_Rend { get => Util.ToInt32(dr["DEC_Rend"].ToString()); set => dr["DEC_Rend"] = value; }
            public int DEC_LDesc { get => Util.ToInt32(dr["DEC_LDesc"].ToString()); set => dr["DEC_LDesc"] = value; }
            public int DEC_Desc { get => Util.ToInt32(dr["DEC_Desc"].ToString()); set => dr["DEC_Desc"] = value; }
            public int DEC_Partid { get => Util.ToInt32(dr["DEC_Partid"].ToString()); set => dr["DEC_Partid"] = value; }
            public int DEC_NUni { get => Util.ToInt32(dr["DEC_NUni"].ToString()); set => dr["DEC_NUni"] = value; }
            public int DEC_LinMed { get => Util.ToInt32(dr["DEC_LinMed"].ToString()); set => dr["DEC_LinMed"] = value; }
            public int DEC_Medic { get => Util.ToInt32(dr["DEC_Medic"].ToString()); set => dr["DEC_Medic"] = value; }
            public int DEC_Import { get => Util.ToInt32(dr["DEC_Import"].ToString()); set => dr["DEC_Import"] = value; }
            public int DEC_Cap { get => Util.ToInt32(dr["DEC_Cap"].ToString()); set => dr["DEC_Cap"] = value; }
            public int DEC_Presup { get => Util.ToInt32(dr["DEC_Presup"].ToString()); set => dr["DEC_Presup"] = value; }
            public int DEC_Porc { get => Util.ToInt32(dr["DEC_Porc"].ToString()); set => dr["DEC_Porc"] = value; }
            public string MASC_MObra { get => dr["MASC_MObra"].ToString(); set => dr["MASC_MObra"] = value; }
            public string MASC_Maq { get => dr["MASC_Maq"].ToString(); set => dr["MASC_Maq"] = value; }
            public string MASC_Aux { get => dr["MASC_Aux"].ToString(); set => dr["MASC_Aux"] = value; }
            public string MASC_Client { get => dr["MASC_Client"].ToString(); set => dr["MASC_Client"] = value; }
            public byte[] Logo {
                get {
                    try {
                        // When the column is DBNull, as in a fresh default row, the cast throws
                        // and the getter returns null.
                        return (byte[])dr["Logo"];
                    } catch {
                        return null;
                    }
                }
                set => dr["Logo"] = value;
            }
            public bool ImpLogo { get => Util.ToBoolean(dr["ImpLogo"].ToString()); set => dr["ImpLogo"] = value; }
            public string TipoLogo {
                get {
                    // An empty stored value falls back to "image/jpg" in lowercase, while a new
                    // default row stores "Image/jpg".
                    string siva = dr["TipoLogo"].ToString();
                    if (siva.Length == 0) {
                        siva = "image/jpg";
                    }
                    return siva;
                }
                set => dr["TipoLogo"] = value;
            }
            /// <summary>
            /// Both logo sizes default to 0 on a new row and are parsed from their string form.
            /// </summary>
            public double WidthLogo { get => Util.ToDouble(dr["WidthLogo"].ToString()); set => dr["WidthLogo"] = value; }
            public double HeightLogo { get => Util.ToDouble(dr["HeightLogo"].ToString()); set => dr["HeightLogo"] = value; }
            public bool TxtResumen { get => Util.ToBoolean(dr["TxtResumen"].ToString()); set => dr["TxtResumen"] = value; }
            public bool CarEsp { get => Util.ToBoolean(dr["CarEsp"].ToString()); set => dr["CarEsp"] = value; }
            public bool CodAso { get => Util.ToBoolean(dr["CodAso"].ToString()); set => dr["CodAso"] = value; }
            public bool TxtDescrip { get => Util.ToBoolean(dr["TxtDescrip"].ToString()); set => dr["TxtDescrip"] = value; }
            public bool Fases { get => Util.ToBoolean(dr["Fases"].ToString()); set => dr["Fases"] = value; }
            public bool Formulas { get => Util.ToBoolean(dr["Formulas"].ToString()); set => dr["Formulas"] = value; }
            public bool CodPart { get => Util.ToBoolean(dr["CodPart"].ToString()); set => dr["CodPart"] = value; }
            public int OrdenList { get => Util.ToInt32(dr["OrdenList"].ToString()); set => dr["OrdenList"] = value; }
            public string MASC_Inform { get => dr["MASC_Inform"].ToString(); set => dr["MASC_Inform"] = value; }
            public string FontName {
                get {
                    // An empty or DBNull value reads as an empty string, so the getter returns
                    // "Verdana" instead.
                    string siva = dr["FontName"].ToString();
                    if (siva.Length == 0) {
                        siva = "Verdana";
                    }
                    return siva;
                }
                set => dr["FontName"] = value;
            }
            public string FontSize {
                get {
                    // An empty stored size falls back to "7pt", the same value the default row
                    // writes.
                    string siva = dr["FontSize"].ToString();
                    if (siva.Length == 0) {
                        siva = "7pt";
                    }
                    return siva;
                }
                set => dr["FontSize"] = value;
            }
            private void AsignarTipos() {
                // Each column gets the type named by its own DataType.FullName.
                foreach (DataColumn dc in dt.Columns) {
                    dc.DataType = Type.GetType(dc.DataType.FullName);
                }
            }
        }
    }
}
