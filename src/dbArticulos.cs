/*
 * Loads one Articulos row, looked up by code or by numeric id, into an in-memory DataTable, and
 * saves edits, inserts or deletes back through a SqlDataAdapter. GetArticulo either keeps the row
 * it found or adds a blank row. SqlCommandBuilder then derives the write commands from the select.
 * Property setters change only the in-memory row. Nothing reaches the database until Guardar or
 * Borrar call da.Update, and for a new row the RowUpdated handler copies the generated key back
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace UtilNET {
    public class dbArticulos {
        public interface IArticulo {
            int idArticulo { get; }
            string CodArticulo { get; set; }
            string Texto { get; set; }
            string TextoCTE { get; set; }
            List<string> CodigosAsociados { get; set; }
            dbGeneral.OpcArch OPC { get; }
            dbGeneralUsuarioWeb.OpcUsuarioWeb OPC_USU { get; }
        }
        public class Articulo : IArticulo {
            public DataTable dt;
            public DataRow dr;
            public SqlDataAdapter da;
            public int NewIde;
            public SqlConnection cnn;
            public dbSrc_C src;
            public string Obra = "";
            /// <summary>
            /// Wraps an existing row only: dt, da, cnn and src stay unset, so Guardar, Borrar, OPC
            /// and OPC_USU need an instance built by one of the Obra constructors.
            /// </summary>
            public Articulo(DataRow drow) {
                dr = drow;
            }
            /// <summary>
            /// With no id and no code, GetArticulo queries idArticulo=0, and when nothing matches a
            /// blank row is started.
            /// </summary>
            public Articulo(string ObraAct) {
                GetArticulo(ObraAct);
            }
            public Articulo(string ObraAct, int idArticulo = 0, dbSrc_C srcObra = null) {
                GetArticulo(ObraAct, idArticulo, "", srcObra);
            }
            public Articulo(string ObraAct, string Codigo = "", dbSrc_C srcObra = null) {
                GetArticulo(ObraAct, 0, Codigo, srcObra);
            }
            private void GetArticulo(string ObraAct, int idArticulo = 0, string Codigo = "", dbSrc_C srcObra = null) {
                Obra = ObraAct;
                dt = new DataTable("Articulos");
                string comStr = "";
                // A non-empty code takes precedence over idArticulo; the code is passed as the
                // @Articulo parameter, while the id is formatted into the query text.
                if (Codigo.Length > 0) {
                    comStr = dbUtil.FiltraSQL("SELECT * FROM Articulos WHERE "+"Articulo=@Articulo") ;
                } else {
                    comStr = dbUtil.FiltraSQL("SELECT * FROM Articulos WHERE idArticulo=" + idArticulo.ToString());
                }
                src = Util.Sesion.GetdbSrcObra(ObraAct, srcObra);
                cnn = src.cnn;
                da = new SqlDataAdapter(comStr, cnn);
                if (Codigo.Length > 0) {
                    da.SelectCommand.Parameters.AddWithValue("@Articulo", Codigo);
                }
                // AddWithKey loads the primary key into the schema, which SqlCommandBuilder needs
                // to produce the UPDATE and DELETE commands.
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                try {
                    da.Fill(dt);
                } catch (Exception ex) {
                    Util.MessageError(ex, false);
                }
                AsignarTipos();
                // Example: new Articulo(obra, "A1") with no match yields idArticulo 0, Articulo
                // "A1" and empty texts; the row is in Added state, so Guardar issues an INSERT.
                if (dt.Rows.Count == 0) {
                    dr = dt.NewRow();
                    dr["idArticulo"] = 0;
                    dr["Articulo"] = Codigo;
                    dr["Texto"] = "";
                    dr["TextoCTE"] = "";
                    dr["CodigosAsociados"] = "";
                    dt.Rows.Add(dr);
                    NewIde = 0;
                    CrearComandoUpdate();
                    // Only a new row subscribes, because only an insert produces a key that has to
                    // be read back.
                    da.RowUpdated += new SqlRowUpdatedEventHandler(Actualizando);
                } else {
                    dr = dt.Rows[0];
                    NewIde = idArticulo;
                    CrearComandoUpdate();
                }
            }
            public override bool Equals(object o) {
                if (o == null) return this == null;
                try {
                    // Comparison starts at index 1, so the first column is not compared, and
                    // values match by their string form.
                    for (int i = 1; i < dr.Table.Columns.Count; i++) {
                        if (((Articulo)o).dr[i].ToString() != dr[i].ToString()) {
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
                    // A row still in Added state is detached by Delete, so Update then sends
                    // nothing to the database.
                    dt.Rows[0].Delete();
                    da.Update(dt);
                    dt.AcceptChanges();
                    Ok = true;
                } catch (Exception ex) {
                    Util.MessageError(ex, true);
                }
                return Ok;
            }
            public bool Guardar(bool AlmDsc = true) {
                bool Ok = false;
                try {
                    // When the source reports that data may not be stored, the save is refused and
                    // false is returned before the database is touched.
                    if (src != null) {
                        if (!src.AlmDatos) {
                            return false;
                        }
                    }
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
                    for (int i = 1; i < dr.Table.Columns.Count; i++) {
                        // Column 0 is not copied, so the target keeps its own first-column value.
                        dr[i] = ((Articulo)OSource).dr[i];
                    }
                } catch { }
            }
            public void Actualizando(object sender, SqlRowUpdatedEventArgs e) {
                SqlCommand cmd = new SqlCommand("SELECT @@IDENTITY AS idArticulo", cnn);
                if (e.Status == System.Data.UpdateStatus.Continue && e.StatementType == StatementType.Insert) {
                    NewIde = Util.ToInt32(cmd.ExecuteScalar().ToString());
                    // The key schema can mark the key column read-only, so it is unlocked before
                    // the generated id is written into the row.
                    dt.Columns["idArticulo"].ReadOnly = false;
                    dr["idArticulo"] = NewIde;
                }
            }
            public int idArticulo { get => Util.ToInt32(dr["idArticulo"].ToString()); }
            public string CodArticulo { get => dr["Articulo"].ToString(); set => dr["Articulo"] = value; }
            public string Texto { get => dr["Texto"].ToString(); set => dr["Texto"] = value; }
            public string TextoCTE { get => dr["TextoCTE"].ToString(); set => dr["TextoCTE"] = value; }
            public List<string> CodigosAsociados {
                // The column holds a single string, and the Util helpers convert it to and from
                // the list.
                get => Util.GetListStrBase(dr["CodigosAsociados"].ToString());
                set => dr["CodigosAsociados"] = Util.SetListStrBase(value);
            }
            public dbGeneral.OpcArch OPC { get => src.OPC; }
            public dbGeneralUsuarioWeb.OpcUsuarioWeb OPC_USU { get => src.OPC_USU_WEB; }
            private void AsignarTipos() {
                foreach (DataColumn dc in dt.Columns) {
                    dc.DataType = Type.GetType(dc.DataType.FullName);
                }
            }
        }
    }
}
