/*
 * Loads, edits and saves rows of the SQL Precios table for one obra. Each Precio wraps a one-row
 * DataTable filled by its own SqlDataAdapter, with insert, update and delete commands generated
 * from that select. Its properties read and write the DataRow columns directly, and delimited list
 * columns are turned into lists through Util helpers. Which numbered PreDes_, RendDes_ and Preuni_
 * columns a Precio uses comes from NumDesc, or from GetNumDesc applied to NDesc and the obra
 * options. Decomposition lines are parsed into DatLinPrc items by GetDesc at load, edited through
 * Desc and written back by SetDesc inside Guardar; the static methods query Precios and build one
 * Precio per code or id, each doing its own load.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using UtilNET;

namespace UtilNET
{
    /// <summary>
    /// Holds the price record types plus static queries and maintenance routines over Precios; each
    /// static method takes the obra name and an optional source object that is passed on to the
    /// data helpers.
    /// </summary>
    public class dbPrecios
    {
        /// <summary>
        /// Column-level contract implemented by Precio: TextoCompleto, ResumenTexto, CodUdRes and
        /// IsElemental are derived from other columns, OPC and OPC_USU come from the source, and
        /// the rest map to stored columns. idPrecio has no setter; after an insert Actualizando
        /// writes the new identity into the row.
        /// </summary>
        public interface IPrecio
        {
            int idPrecio { get; }

            bool IsRaiz { get; set; }
            bool IsPrcAux { get; set; }
            bool IsPrcEle { get; set; }

            string CodPrecio { get; set; }
            string Ud { get; set; }
            string Resumen { get; set; }
            string Descripcion { get; set; }
            string DefParam { get; set; }
            string TextoCompleto { get; }
            string ResumenTexto { get; }
            string CodUdRes { get; }

            double Preuni { get; set; }
            double PreuniNum { get; set; }

            string MultiPreuni { get; set; }
            string MultiPrecio_0 { get; set; }
            string MultiPrecio_1 { get; set; }
            string MultiPrecio_2 { get; set; }
            string MultiPrecio_3 { get; set; }

            List<dbPrecios.DatLinPrc> Desc { get; set; }
            List<string> PreDes { get; set; }
            string PreDes_0 { get; set; }
            string PreDes_1 { get; set; }
            string PreDes_2 { get; set; }
            string PreDes_3 { get; set; }

            List<double> RendDes { get; set; }
            string RendDes_0 { get; set; }
            string RendDes_1 { get; set; }
            string RendDes_2 { get; set; }
            string RendDes_3 { get; set; }

            List<double> prelin { get; set; }
            List<double> parlin { get; set; }

            double Unitar { get; set; }
            double medici_ELE { get; set; }
            double import_ELE { get; set; }

            bool IsElemental { get; }

            int TipoPrecio { get; set; }

            List<string> Imagenes { get; set; }
            List<string> URLImagenes { get; set; }
            List<int> TipoDoc { get; set; }
            List<string> ArchDoc { get; set; }
            List<string> DesDoc { get; set; }

            List<string> Parrafo { get; set; }
            List<string> Seccion { get; set; }
            List<string> Ambito { get; set; }

            double CE { get; set; }
            double ECO2 { get; set; }
            string Fabricante { get; set; }

            dbGeneral.OpcArch OPC { get; }
            dbGeneralUsuarioWeb.OpcUsuarioWeb OPC_USU { get; }
        }

        /// <summary>
        /// One row of Precios held in memory. Changes stay in dr until Guardar or Borrar pushes
        /// them through da; the blank row built for a missing price is inserted on the first
        /// Guardar, after which NewIde holds the new key.
        /// </summary>
        public class Precio : IPrecio
        {
            /// <summary>
            /// Obra name, passed on to GetNumDesc, GetTipoPrcPorCod and each DatLinPrc that GetDesc
            /// builds.
            /// </summary>
            public string Obra = "";
            public int NumDesc = 0; // En qué PreDes y RendDes se almacenan los componentes    
            public int NDesc = -1; // de descomposición de otro precio    
                                   // -1 = Ndesc (Son los grupos de desc. usados en arc DESDM)
                                   // 0 = PreDes_0     RendDes_0
                                   // 1 = PreDes_1     RendDes_1
            public bool IsParam = false;
            /// <summary>
            /// Scratch buffer of up to 256 multiple prices parsed from a '|'-separated Preuni_
            /// column. It is filled by the Preuni getter, GetListPreuni and the PreuniNum setter
            /// and read back by the Preuni setter, so its contents depend on whichever of those ran
            /// last.
            /// </summary>
            public double[] ListPreuni = new double[256];
            /// <summary>
            /// dt holds the single row loaded by GetPrecio, or the blank row added when none
            /// matched; dr points at that row and every column property goes through it.
            /// </summary>
            public System.Data.DataTable dt;
            public System.Data.DataRow dr;
            /// <summary>
            /// Adapter built from the select in GetPrecio; CrearComandoUpdate attaches the
            /// generated commands that Guardar and Borrar use.
            /// </summary>
            public System.Data.SqlClient.SqlDataAdapter da;
            /// <summary>
            /// Key of the row when loaded by id, 0 when loaded by code or created blank, and the
            /// identity returned by the database once the blank row has been inserted.
            /// </summary>
            public int NewIde;
            public System.Data.SqlClient.SqlConnection cnn;
            /// <summary>
            /// Source resolved through Util.Sesion; supplies cnn, OPC, OPC_USU and the AlmDatos
            /// switch that Guardar checks.
            /// </summary>
            public dbSrc_C src;
            /// <summary>
            /// Decomposition lines; replaced by GetDesc and serialized by SetDesc, so edits made
            /// through Desc reach the database only via Guardar with AlmDsc true.
            /// </summary>
            private List<DatLinPrc> m_Desc = new List<DatLinPrc>();

            public Precio() { }
            /// <summary>
            /// Only dr is set; dt, da, src and cnn stay null, so the column properties that read dr
            /// work but members that go through src or the adapter do not.
            /// </summary>
            public Precio(System.Data.DataRow drow)
            {
                dr = drow;
            }

            /// <summary>
            /// Loads with every GetPrecio default: idPrecio 0, no code and the session source. When
            /// no row has idPrecio 0 the result is a new blank row, which is how
            /// ComprobarPrecioRaiz creates the root price.
            /// </summary>
            public Precio(string ObraAct)
            {
                GetPrecio(ObraAct);
            }

            /// <summary>
            /// Loads by key. NDescPrec picks the numbered column set (-1 leaves it to the obra
            /// options), and GetDsc false skips parsing the decomposition lines.
            /// </summary>
            public Precio(string ObraAct, int idPrecio = 0, int NDescPrec = -1, dbSrc_C srcObra = null, bool GetDsc = true)
            {
                GetPrecio(ObraAct, idPrecio, "", NDescPrec, srcObra, GetDsc);
            }
            /// <summary>
            /// Loads by code; a code with no row yields a blank row carrying that code, ready to be
            /// inserted by Guardar.
            /// </summary>
            public Precio(string ObraAct, string Codigo = "", int NDescPrec = -1, dbSrc_C srcObra = null, bool GetDsc = true)
            {
                GetPrecio(ObraAct, 0, Codigo, NDescPrec, srcObra, GetDsc);
            }

            /// <summary>
            /// Shared loader: builds the select, fills dt through a new adapter on the source
            /// connection, and either adopts the found row or builds a blank one, then generates
            /// the update commands. NDesc is stored before GetNumDesc runs so that NumDesc reflects
            /// the requested set.
            /// </summary>
            private void GetPrecio(string ObraAct, int idPrecio = 0, string Codigo = "", int NDescPrec = -1, dbSrc_C srcObra = null, bool GetDsc = true)
            {
                Obra = ObraAct;
                NDesc = NDescPrec;
                dt = new System.Data.DataTable("Precios");
                string SQLSelect = "";
                // A non-empty code selects by Precio with single quotes doubled; otherwise the
                // numeric id is used, so when both are given only the code counts.
                if (Codigo.Length > 0)
                {
                    SQLSelect = dbUtil.FiltraSQL("SELECT * FROM Precios WHERE Precio='" + Codigo.Replace("'", "''") + "'");
                }
                else
                {
                    SQLSelect = dbUtil.FiltraSQL("SELECT * FROM Precios WHERE idPrecio=" + idPrecio.ToString());
                }
                // The source passed in goes through Util.Sesion, and the returned source supplies
                // the connection and options this Precio uses from here on.
                src = Util.Sesion.GetdbSrcObra(ObraAct, srcObra);
                cnn = src.cnn;
                da = new System.Data.SqlClient.SqlDataAdapter(SQLSelect, cnn);
                // AddWithKey brings the primary-key schema into dt; SqlCommandBuilder needs a key
                // to generate update and delete commands.
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                try
                {
                    da.Fill(dt);
                }
                catch (System.Exception e)
                {
                    // A failed fill is reported without rethrowing, and loading carries on with
                    // whatever dt then holds.
                    Util.MessageError(e, false);
                }

                AsignarTipos();

                // NumDesc is resolved once here and is used by PreDes, RendDes, GetDesc and
                // SetDesc, while Preuni and MultiPreuni call GetNumDesc again with NDesc.
                NumDesc = GetNumDesc(Obra, NDesc);

                // No row matched: build one with every column set to an empty string or zero, so
                // Guardar can insert it as it stands.
                if (dt.Rows.Count == 0)
                {
                    dr = dt.NewRow();
                    dr["idPrecio"] = 0;
                    // IsRaiz comes from the code through Calc.is_cod_first; when the row was
                    // requested by id the code is empty, so GetPrecioPorCodigo sets IsRaiz again
                    // after assigning CodPrecio.
                    dr["IsRaiz"] = Calc.is_cod_first(Codigo);
                    dr["IsPrcAux"] = false;
                    dr["IsPrcEle"] = false;
                    dr["Precio"] = Codigo;
                    dr["Ud"] = "";
                    dr["Resumen"] = "";
                    dr["Descripcion"] = "";
                    dr["DefParam"] = "";
                    dr["Preuni_0"] = "";    // Precio unitario del código o precio cuando no es descompuesto
                    dr["Preuni_1"] = "";    // inferior a sus componentes Desc
                    dr["Preuni_2"] = "";    // en los casos en que en el PreCod hay precios multiples, 
                    dr["Preuni_3"] = "";    // aquí se guarda el múltiple.
                    dr["PreDes_0"] = "";    // Lista de los códigos en los que se desc.el Precio
                    dr["PreDes_1"] = "";
                    dr["PreDes_2"] = "";
                    dr["PreDes_3"] = "";
                    dr["RendDes_0"] = "";  // Rendimientos de los componentes en los codigos desc.
                    dr["RendDes_1"] = "";
                    dr["RendDes_2"] = "";
                    dr["RendDes_3"] = "";
                    dr["prelin"] = "";
                    dr["parlin"] = "";
                    dr["Unitar"] = 0; // unitario sintético no invalidado;
                    dr["medici_ELE"] = 0;
                    dr["import_ELE"] = 0;
                    dr["TipoPrecio"] = 0; // 0 Material, 1 Mano Obra, 2 Maquinaria
                    dr["Imagenes"] = "";
                    dr["URLImagenes"] = "";

                    dr["TipoDoc"] = "";
                    dr["ArchDoc"] = "";
                    dr["DesDoc"] = "";
                    dr["Parrafo"] = "";
                    dr["Seccion"] = "";
                    dr["Ambito"] = "";

                    dr["CE"] = 0;
                    dr["ECO2"] = 0;
                    dr["Fabricante"] = "";


                    // Adding the row marks it Added, so the first da.Update issues an insert.
                    dt.Rows.Add(dr);
                    NewIde = 0;
                    CrearComandoUpdate();
                    // The identity handler is attached only on this path, the only one that leaves
                    // an Added row for Guardar to insert.
                    da.RowUpdated += new System.Data.SqlClient.SqlRowUpdatedEventHandler(Actualizando);
                }
                else
                {
                    // Existing row: the first match is used, and NewIde takes the requested id,
                    // which is 0 when the row was loaded by code.
                    dr = dt.Rows[0];
                    NewIde = idPrecio;
                    CrearComandoUpdate();

                    // With GetDsc false, Desc stays empty; a later Guardar with AlmDsc true then
                    // writes empty strings to the current set's decomposition columns and to
                    // prelin and parlin.
                    if (GetDsc) GetDesc();
                }
            }

            /// <summary>
            /// Compares two Precio objects column by column as strings, starting at the second
            /// column; a null argument gives false.
            /// </summary>
            public override bool Equals(Object o)
            {
                if (o == null) return (this == null);

                try
                {
                    for (int i = 1; i < dr.Table.Columns.Count; i++)
                    {
                        if (((Precio)o).dr[i].ToString() != dr[i].ToString()) return false;
                    }
                }
                catch
                {
                    return true;
                }

                return true;
            }
#pragma warning disable RCS1046
            public override int GetHashCode()
#pragma warning restore RCS1046
            {
                return base.GetHashCode();
            }

            /// <summary>
            /// Builds the insert, update and delete commands from da's select and sets them on da
            /// for Guardar and Borrar.
            /// </summary>
            private void CrearComandoUpdate()
            {
                System.Data.SqlClient.SqlCommandBuilder cb = new System.Data.SqlClient.SqlCommandBuilder(da);
                da.UpdateCommand = cb.GetUpdateCommand();
                da.InsertCommand = cb.GetInsertCommand();
                da.DeleteCommand = cb.GetDeleteCommand();
            }

            /// <summary>
            /// Marks the row deleted and sends the delete through da. On error it reports it and
            /// returns false, leaving dt uncommitted.
            /// </summary>
            public bool Borrar()
            {
                bool Res = false;

                try
                {
                    dt.Rows[0].Delete();
                    da.Update(dt);
                    dt.AcceptChanges();
                    Res = true;
                }
                catch (System.Exception e)
                {
                    Util.MessageError(e, true);
                }

                return Res;
            }

            /// <summary>
            /// Returns false without writing when the source has AlmDatos off. Otherwise it
            /// serializes Desc into the current set (unless AlmDsc is false), runs the insert or
            /// update and accepts the changes; errors are reported and give false.
            /// </summary>
            public bool Guardar(bool AlmDsc = true)
            {
                bool Res = false;
                try
                {
                    if (src != null && !src.AlmDatos) return false;

                    if (AlmDsc) SetDesc();
                    da.Update(dt);
                    dt.AcceptChanges();
                    Res = true;
                }
                catch (System.Exception e)
                {
                    Util.MessageError(e, true);
                }
                return Res;
            }

            /// <summary>
            /// Copies every column except the first from another Precio into dr. Any exception,
            /// including a source that is not a Precio, stops the copy silently, and the columns
            /// already copied keep their new values.
            /// </summary>
            public void Copiar(Object OSource)
            {
                if (OSource == null) return;

                try
                {
                    for (int i = 1; i < dr.Table.Columns.Count; i++)
                    {
                        dr[i] = ((Precio)OSource).dr[i];
                    }
                }
                catch
                {
                }

            }

            public void Actualizando(object sender, SqlRowUpdatedEventArgs e)
            {
                System.Data.SqlClient.SqlCommand cmdNewID = new System.Data.SqlClient.SqlCommand("SELECT @@IDENTITY AS idPrecio", cnn);
                if (e.Status == UpdateStatus.Continue)
                {
                    if (e.StatementType == System.Data.StatementType.Insert)
                    {
                        NewIde = Util.ToInt32(cmdNewID.ExecuteScalar().ToString());
                        // The key schema loaded with AddWithKey can leave idPrecio read-only, so
                        // the column is unlocked before the new key is written.
                        dt.Columns["idPrecio"].ReadOnly = false;
                        dr["idPrecio"] = NewIde;
                    }
                }
            }

            /// <summary>
            /// Parses the current set's Preuni_ string (via MultiPreuni) into all 256 slots of
            /// ListPreuni and zero-fills the slots past the parsed values. Example: values read as
            /// 3 and 0.2 with DEC_Ele 0 give 3, 1, 0, 0 and so on, because anything between 0 and
            /// 0.5 is raised to 1.
            /// </summary>
            public void GetListPreuni()
            {
                try
                {
                    string[] Mult = MultiPreuni.Split('|');

                    for (int i = 0; i < 256; i++)
                    {
                        if (i < Mult.Length)
                        {
                            ListPreuni[i] = Util.GetNumBase(Mult[i]);
                        }
                        else
                        {
                            ListPreuni[i] = 0;
                        }

                        if (OPC.DEC_Ele == 0 && ListPreuni[i] > 0 && ListPreuni[i] < 0.5)
                        {
                            ListPreuni[i] = 1;
                        }
                    }
                }
                catch (System.Exception e)
                {
                    Util.MessageError(e, true);
                }
            }

            /// <summary>
            /// Rebuilds Desc from the current set's PreDes and RendDes and the shared prelin and
            /// parlin columns, pairing items by position. If ndes is -1, the set is empty and both
            /// OPC.DescPrec and OPC.AntDescPrec are on, NumDesc steps down one set at a time until
            /// it finds a non-empty set or reaches set 0.
            /// </summary>
            public void GetDesc(int ndes = -1)
            {
                m_Desc = new List<DatLinPrc>();

                // The saved value is taken before the loop changes NumDesc. A given ndes replaces
                // it, so NumDesc ends equal to ndes, and SetDesc later writes to that set.
                int NumDescSave = NumDesc;
                if (ndes != -1) NumDescSave = ndes;

                List<string> PreDes;
                List<double> RendDes;
                List<double> PreLin;
                List<double> ParLin;

                while (true)
                {
                    PreDes = this.PreDes;
                    RendDes = this.RendDes;
                    PreLin = this.prelin;
                    ParLin = this.parlin;

                    if (ndes != -1 || PreDes.Count != 0 ||
                        NumDesc == -1 || NumDesc <= 0 || !OPC.DescPrec || !OPC.AntDescPrec) break;

                    // Example: NumDesc 2, PreDes_2 empty and PreDes_1 "A|B": one step down reads
                    // set 1 and gives two lines, and NumDesc is then restored to 2.
                    NumDesc--;
                }

                // The loop count comes from PreDes alone; the other three lists are read through
                // Util.GetValList with the same index.
                for (int i = 0; i < PreDes.Count; i++)
                {
                    DatLinPrc dtLinPrc = new DatLinPrc(Obra, src);

                    dtLinPrc.CodPrecio = Util.GetValList(PreDes, i);
                    dtLinPrc.Rendimiento = Util.GetValList(RendDes, i);
                    dtLinPrc.prelin = Util.GetValList(PreLin, i);
                    dtLinPrc.parlin = Util.GetValList(ParLin, i);
                    Desc.Add(dtLinPrc);
                }

                NumDesc = NumDescSave;
            }

            /// <summary>
            /// Serializes Desc into '|'-joined strings in line order. Codes and yields go to the
            /// PreDes_ and RendDes_ columns of set ndes, or NumDesc when ndes is -1. Example: lines
            /// A with yield 2 and B with 0.5 give PreDes "A|B" and RendDes holding the two
            /// formatted yields joined by '|'. An empty Desc writes empty strings, which is how
            /// DeleteDescPrec clears a set.
            /// </summary>
            public void SetDesc(int ndes = -1)
            {
                string P = "", R = "", PL = "", PA = "";


                for (int i = 0; i < m_Desc.Count; i++)
                {
                    // The separator goes before every item but the first, so n lines produce n-1
                    // bars in each string.
                    if (i > 0)
                    {
                        P += "|";
                        R += "|";
                        PL += "|";
                        PA += "|";
                    }

                    P += m_Desc[i].CodPrecio;
                    R += Util.SetNumBase(m_Desc[i].Rendimiento);
                    PL += Util.SetNumBase(m_Desc[i].prelin);
                    PA += Util.SetNumBase(m_Desc[i].parlin);
                }

                // ndes lets a caller write a set other than NumDesc without changing NumDesc.
                int red = NumDesc;
                if (ndes != -1) red = ndes;

                dr["PreDes_" + red.ToString()] = P;
                dr["RendDes_" + red.ToString()] = R;
                // prelin and parlin are single columns that are not tied to a set, so they are
                // rewritten whichever set is chosen.
                dr["prelin"] = PL;
                dr["parlin"] = PA;
            }
            private void AsignarTipos()
            {
                foreach (DataColumn dcol in dt.Columns)
                {
                    dcol.DataType = Type.GetType(dcol.DataType.FullName);
                }
            }
            #region Interface implementation

            /// <summary>
            /// Key of the row; 0 marks a blank row that has not been inserted, which the static
            /// helpers test to detect a missing price.
            /// </summary>
            public int idPrecio
            {
                get { return Util.ToInt32(dr["idPrecio"].ToString()); }
            }

            public bool IsRaiz
            {
                get { return (Util.ToBoolean(dr["IsRaiz"].ToString())); }
                set { dr["IsRaiz"] = value; }
            }

            public bool IsPrcAux
            {
                get { return (Util.ToBoolean(dr["IsPrcAux"].ToString())); }
                set { dr["IsPrcAux"] = value; }
            }
            public bool IsPrcEle
            {
                get { return (Util.ToBoolean(dr["IsPrcEle"].ToString())); }
                set { dr["IsPrcEle"] = value; }
            }
            public string CodPrecio
            {
                get { return dr["Precio"].ToString(); }
                set
                {
                    dr["Precio"] = value;
                    // Setting the code also recomputes TipoPrecio from it and overwrites any type
                    // set earlier, so a different type has to be assigned after CodPrecio.
                    TipoPrecio = GetTipoPrcPorCod(Obra, value, src);
                }

            }

            /// <summary>
            /// A stored 0 is treated as unset and replaced in the returned value, without writing
            /// to the row, by the type that GetTipoPrcPorCod derives from the code.
            /// </summary>
            public int TipoPrecio
            {
                get
                {
                    int TipoPrecioRet = Util.ToInt32(dr["TipoPrecio"].ToString());
                    if (TipoPrecioRet == 0)
                    {
                        TipoPrecioRet = GetTipoPrcPorCod(Obra, CodPrecio, src);
                    }
                    return TipoPrecioRet;
                }
                set { dr["TipoPrecio"] = value; }
            }

            public string Ud
            {
                get { return dr["Ud"].ToString(); }
                set { dr["Ud"] = value; }
            }
            public string Resumen
            {
                get { return dr["Resumen"].ToString(); }
                set { dr["Resumen"] = value; }
            }
            public string Descripcion
            {
                get { return dr["Descripcion"].ToString(); }
                set { dr["Descripcion"] = value; }
            }
            public string DefParam
            {
                get { return dr["DefParam"].ToString(); }
                set { dr["DefParam"] = value; }
            }
            /// <summary>
            /// Joins Resumen, Descripcion and the code in parentheses with &lt;br /&gt;, each part
            /// included only when its web option is on, then strips '@' and '#' unless CarEsp is
            /// on. Example: Resumen "Muro", empty Descripcion, CodAso on and code "A1" give
            /// "Muro&lt;br /&gt;(A1)". Any exception, such as reading options with no source,
            /// yields an empty string.
            /// </summary>
            public string TextoCompleto
            {
                get
                {
                    try
                    {
                        string t = "";
                        if (Resumen.Length > 0 && OPC_USU.TxtResumen)
                        {
                            t = Resumen;
                        }
                        if (Descripcion.Length > 0 && OPC_USU.TxtDescrip)
                        {
                            if (t.Length > 0) t += "<br />";
                            t += Descripcion;
                        }
                        if (OPC_USU.CodAso)
                        {
                            if (t.Length > 0) t += "<br />";
                            t += "(" + CodPrecio + ")";
                        }

                        if (!OPC_USU.CarEsp)
                        {
                            t = t.Replace("@", string.Empty);
                            t = t.Replace("#", string.Empty);
                        }

                        return t;
                    }
                    catch
                    {
                    }

                    return "";
                }
            }

            /// <summary>
            /// Built the same way as TextoCompleto but without the code part.
            /// </summary>
            public string ResumenTexto
            {
                get
                {
                    try
                    {
                        string t = "";
                        if (Resumen.Length > 0 && OPC_USU.TxtResumen)
                        {
                            t = Resumen;
                        }
                        if (Descripcion.Length > 0 && OPC_USU.TxtDescrip)
                        {
                            if (t.Length > 0) t += "<br />";
                            t += Descripcion;
                        }

                        if (!OPC_USU.CarEsp)
                        {
                            t = t.Replace("@", string.Empty);
                            t = t.Replace("#", string.Empty);
                        }

                        return t;
                    }
                    catch
                    {
                    }

                    return "";
                }
            }

            /// <summary>
            /// HTML snippet: the code in bold followed by Resumen.
            /// </summary>
            public string CodUdRes
            {
                get
                {
                    return "<b>" + CodPrecio + "    </b>" + Resumen;
                }
            }
            /// <summary>
            /// Reads a Preuni_ column and returns the highest-index nonzero slot at or below
            /// NPrec-1, clamped to 0. Example: with NPrec 3, "10|0|5" returns 5, and "10|0|0" falls
            /// back to slot 0 and returns 10. An empty column returns 0.
            /// </summary>
            public double Preuni
            {
                get
                {
                    double Res = 0;
                    int rd;
                    rd = GetNumDesc(Obra, NDesc);
                    string t;
                    // With an explicit NDesc and both DescPrec and AntDescPrec on, an empty set
                    // falls back to lower-numbered sets down to set 0; with NDesc -1 only the set
                    // chosen by GetNumDesc is read.
                    while ((t = dr["Preuni_" + rd.ToString()].ToString()).Length == 0 &&
                            dr != null && NDesc != -1 && rd > 0 && OPC.DescPrec && OPC.AntDescPrec)
                    { rd--; };

                    if (t.Length == 0) return 0;

                    string[] p = t.Split('|');
                    int n;
                    // Only the parsed slots are overwritten, at most 256; when DEC_Ele is 0,
                    // values between 0 and 0.5 become 1.
                    for (n = 0; n < p.Length && n < 256; n++)
                    {
                        ListPreuni[n] = Util.GetNumBase(p[n]);
                        if (OPC.DEC_Ele == 0 && ListPreuni[n] > 0 && ListPreuni[n] < 0.5)
                        {
                            ListPreuni[n] = 1;
                        }
                    }
                    int np = OPC.NPrec - 1;
                    if (np < 0) np = 0;
                    for (int i = np; i >= 0; i--)
                    {
                        if (!Util.ISCERO(ListPreuni[i]))
                        {
                            Res = ListPreuni[i]; break;
                        }
                    }
                    return Res;
                }
                // For a decomposed price, the column receives only the new value. For an elemental
                // price the value goes into slot NPrec-1 of ListPreuni, and slots 0 through the
                // last nonzero one are written back joined by '|'. The other slots come from the
                // last parse, so read Preuni or call GetListPreuni first.
                set
                {
                    string m = "";
                    int rd;
                    rd = GetNumDesc(Obra, NDesc);

                    if (!IsElemental)
                    {
                        m = Util.SetNumBase(value);
                    }
                    else
                    {
                        int np = OPC.NPrec - 1;
                        if (np < 0) np = 0;
                        ListPreuni[np] = value;

                        // Example: buffer 4, 0, 0 with NPrec 3 and value 7 leaves slot 2 as the
                        // last nonzero slot, so "4|0|7" is written.
                        int nn = 0;
                        for (nn = 255; nn >= 0; nn--)
                        {
                            if (!Util.ISCERO(ListPreuni[nn])) break;
                        };

                        // nn becomes the number of slots to write: the last nonzero index plus
                        // one, or 1 when every slot is zero.
                        if (nn < 0) nn = 0; nn++;

                        for (int n = 0; n < nn; n++)
                        {
                            if (n > 0) m += "|";
                            m += Util.SetNumBase(ListPreuni[n]);
                        }
                    }

                    // Written to the set GetNumDesc picks, without the fallback to lower sets that
                    // the getter uses.
                    dr["Preuni_" + rd.ToString()] = m;

                }
            }

            /// <summary>
            /// First multiple price of set 0, whatever NDesc and the options say, with the same
            /// raise to 1 for values between 0 and 0.5 when DEC_Ele is 0; 0 when the column is
            /// empty.
            /// </summary>
            public double PreuniNum
            {
                get
                {
                    double Res = 0;
                    int i = 0, rd;
                    rd = i;

                    string m = dr["Preuni_" + rd.ToString()].ToString();
                    if (m.Length > 0)
                    {
                        {
                            string[] p = m.Split('|');
                            int s = 1;
                            if (p.Length >= s)
                            {
                                Res = Util.GetNumBase(p[s - 1]);
                                if (OPC.DEC_Ele == 0 && Res > 0 && Res < 0.5)
                                {
                                    Res = 1;
                                }
                            }
                        }
                    }

                    return Res;
                }
                // Writes set 0 the same way as the Preuni setter but always into slot 0, after
                // reloading the buffer from the column so the other stored slots are kept.
                // Example: stored "4|6" and value 5 give "5|6".
                set
                {
                    string m = "";
                    int i = 0, rd;
                    rd = i;

                    if (!IsElemental)
                    {
                        m = Util.SetNumBase(value);
                    }
                    else
                    {
                        int s = 1;
                        // The list is reloaded from Preuni_0, the same set it is written back to
                        // below.
                        int NDescSave = NDesc;
                        // GetNumDesc returns any NDesc other than -1 unchanged, so setting it to 0
                        // makes GetListPreuni read set 0; NDesc is restored right after.
                        NDesc = 0;
                        GetListPreuni();
                        NDesc = NDescSave;
                        ListPreuni[s - 1] = value;

                        int nn = 0;
                        for (nn = 255; nn >= 0; nn--)
                        {
                            if (!Util.ISCERO(ListPreuni[nn])) break;
                        };

                        if (nn < 0) nn = 0; nn++;

                        for (int n = 0; n < nn; n++)
                        {
                            if (n > 0) m += "|";
                            m += Util.SetNumBase(ListPreuni[n]);
                        }
                    }

                    dr["Preuni_" + rd.ToString()] = m;
                }
            }

            /// <summary>
            /// Raw '|'-separated Preuni_ string of the set GetNumDesc picks for NDesc, with no
            /// fallback to lower sets.
            /// </summary>
            public string MultiPreuni
            {
                get
                {
                    int rd = GetNumDesc(Obra, NDesc);
                    return (dr["Preuni_" + rd.ToString()].ToString());
                }
                set
                {
                    int rd = GetNumDesc(Obra, NDesc);
                    dr["Preuni_" + rd.ToString()] = value;
                }
            }

            /// <summary>
            /// Direct access to set 0's price string, independent of NDesc and NumDesc; the _1 to
            /// _3 members do the same for their sets.
            /// </summary>
            public string MultiPrecio_0
            {
                get { return (dr["Preuni_0"].ToString()); }
                set { dr["Preuni_0"] = value; }
            }
            public string MultiPrecio_1
            {
                get { return (dr["Preuni_1"].ToString()); }
                set { dr["Preuni_1"] = value; }
            }
            public string MultiPrecio_2
            {
                get { return (dr["Preuni_2"].ToString()); }
                set { dr["Preuni_2"] = value; }
            }
            public string MultiPrecio_3
            {
                get { return (dr["Preuni_3"].ToString()); }
                set { dr["Preuni_3"] = value; }
            }
            /// <summary>
            /// Returns the live list, so callers can add or remove lines in place, as DeletePrec
            /// does; the setter replaces it wholesale.
            /// </summary>
            public List<DatLinPrc> Desc
            {
                get { return this.m_Desc; }
                set { this.m_Desc = value; }
            }
            /// <summary>
            /// Uses the set chosen by NumDesc, which GetPrecio fixes at load; the _0 to _3 members
            /// below reach each set directly.
            /// </summary>
            public List<string> PreDes
            {
                // Lista de códigos en los que se desc. el precio
                get { return Util.GetListStrBase(dr["PreDes_" + NumDesc.ToString()].ToString()); }
                set { dr["PreDes_" + NumDesc.ToString()] = Util.SetListStrBase(value); }
            }

            public string PreDes_0
            {
                get { return (dr["PreDes_0"].ToString()); }
                set { dr["PreDes_0"] = value; }
            }
            public string PreDes_1
            {
                get { return (dr["PreDes_1"].ToString()); }
                set { dr["PreDes_1"] = value; }
            }
            public string PreDes_2
            {
                get { return (dr["PreDes_2"].ToString()); }
                set { dr["PreDes_2"] = value; }
            }
            public string PreDes_3
            {
                get { return (dr["PreDes_3"].ToString()); }
                set { dr["PreDes_3"] = value; }
            }
            /// <summary>
            /// Reads the same set as PreDes; GetDesc pairs the two lists by position.
            /// </summary>
            public List<double> RendDes
            {
                get
                {
                    return Util.GetListValBase(dr["RendDes_" + NumDesc.ToString()].ToString());
                }
                set { dr["RendDes_" + NumDesc.ToString()] = Util.SetListValBase(value); }
            }

            public string RendDes_0
            {
                get { return (dr["RendDes_0"].ToString()); }
                set { dr["RendDes_0"] = value; }
            }
            public string RendDes_1
            {
                get { return (dr["RendDes_1"].ToString()); }
                set { dr["RendDes_1"] = value; }
            }
            public string RendDes_2
            {
                get { return (dr["RendDes_2"].ToString()); }
                set { dr["RendDes_2"] = value; }
            }
            public string RendDes_3
            {
                get { return (dr["RendDes_3"].ToString()); }
                set { dr["RendDes_3"] = value; }
            }
            /// <summary>
            /// Parsed anew from the column on each read, so a change only sticks when a whole list
            /// is assigned back.
            /// </summary>
            public List<double> prelin
            {
                get
                {
                    return Util.GetListValBase(dr["prelin"].ToString());
                }
                set { dr["prelin"] = Util.SetListValBase(value); }
            }

            public List<double> parlin
            {
                get
                {
                    return Util.GetListValBase(dr["parlin"].ToString());
                }
                set { dr["parlin"] = Util.SetListValBase(value); }
            }

            public double Unitar
            {
                get { return Util.ToDouble(dr["Unitar"].ToString()); }
                set { dr["Unitar"] = value; }
            }

            public double medici_ELE
            {
                get { return Util.ToDouble(dr["medici_ELE"].ToString()); }
                set { dr["medici_ELE"] = value; }
            }
            public double import_ELE
            {
                get { return Util.ToDouble(dr["import_ELE"].ToString()); }
                set { dr["import_ELE"] = value; }
            }
            /// <summary>
            /// True only when none of the four PreDes columns holds text, whatever the current set;
            /// the Preuni setters use this to decide how to store a value.
            /// </summary>
            public bool IsElemental
            {
                get
                {
                    if (PreDes_0.Length > 0 || PreDes_1.Length > 0 ||
                        PreDes_2.Length > 0 || PreDes_3.Length > 0) return (false);
                    else return (true);
                }
            }
            /// <summary>
            /// Each read parses the column into a new list, so adding to the returned list changes
            /// nothing until the list is assigned back.
            /// </summary>
            public List<string> Imagenes
            {
                get { return Util.GetListStrBase(dr["Imagenes"].ToString()); }
                set { dr["Imagenes"] = Util.SetListStrBase(value); }
            }
            public List<string> URLImagenes
            {
                get { return Util.GetListStrBase(dr["URLImagenes"].ToString()); }
                set { dr["URLImagenes"] = Util.SetListStrBase(value); }
            }

            /// <summary>
            /// TipoDoc, ArchDoc and DesDoc live in separate columns; nothing here keeps their
            /// lengths equal.
            /// </summary>
            public List<int> TipoDoc
            {
                get { return Util.GetListValIntBase(dr["TipoDoc"].ToString()); }
                set { dr["TipoDoc"] = Util.SetListValIntBase(value); }
            }
            public List<string> ArchDoc
            {
                get { return Util.GetListStrBase(dr["ArchDoc"].ToString()); }
                set { dr["ArchDoc"] = Util.SetListStrBase(value); }
            }
            public List<string> DesDoc
            {
                get { return Util.GetListStrBase(dr["DesDoc"].ToString()); }
                set { dr["DesDoc"] = Util.SetListStrBase(value); }
            }
            public List<string> Parrafo
            {
                get { return Util.GetListStrBase(dr["Parrafo"].ToString()); }
                set { dr["Parrafo"] = Util.SetListStrBase(value); }
            }
            public List<string> Seccion
            {
                get { return Util.GetListStrBase(dr["Seccion"].ToString()); }
                set { dr["Seccion"] = Util.SetListStrBase(value); }
            }
            public List<string> Ambito
            {
                get { return Util.GetListStrBase(dr["Ambito"].ToString()); }
                set { dr["Ambito"] = Util.SetListStrBase(value); }
            }

            public double CE
            {
                get { return Util.ToDouble(dr["CE"].ToString()); }
                set { dr["CE"] = value; }
            }
            public double ECO2
            {
                get { return Util.ToDouble(dr["ECO2"].ToString()); }
                set { dr["ECO2"] = value; }
            }
            public string Fabricante
            {
                get { return dr["Fabricante"].ToString(); }
                set { dr["Fabricante"] = value; }
            }
            /// <summary>
            /// Options read from the source; the set fallback, the DEC_Ele raise and the NPrec slot
            /// rules above all read them, while GetNumDesc reads the options through Util.Sesion.
            /// </summary>
            public dbGeneral.OpcArch OPC
            {
                get { return src.OPC; }
            }
            public dbGeneralUsuarioWeb.OpcUsuarioWeb OPC_USU
            {
                get { return src.OPC_USU_WEB; }
            }
            #endregion
        }

        /// <summary>
        /// One decomposition line: component code, yield and the two per-line values taken from
        /// prelin and parlin. Obra is kept for the lookup properties, which build a new Precio from
        /// the code on each read.
        /// </summary>
        public class DatLinPrc
        {
            private string m_ID = "";
            private string m_CodPrecio = "";
            private double m_Rendimiento = 0;
            private double m_prelin = 0;
            private double m_parlin = 0;
            private string Obra = "";
            private dbSrc_C src;

            public DatLinPrc() { }

            public DatLinPrc(string ObraAct, dbSrc_C srcObra = null)
            {
                Obra = ObraAct;
                src = srcObra;
            }

            /// <summary>
            /// A line counts as empty when it has no code and Util.ISCERO treats its yield as zero.
            /// </summary>
            public bool IsVacia()
            {
                if (CodPrecio.Length == 0 && Util.ISCERO(Rendimiento)) return true;
                else return false;
            }

            /// <summary>
            /// Copies only the code and yield; ID, prelin and parlin keep their current values.
            /// </summary>
            public void Copiar(DatLinPrc OSource)
            {
                if (OSource == null) return;

                try
                {
                    CodPrecio = OSource.CodPrecio;
                    Rendimiento = OSource.Rendimiento;
                }
                catch
                {
                }
            }

            /// <summary>
            /// Resets all five values; Obra and src keep theirs.
            /// </summary>
            public void Iniciar()
            {
                ID = "";
                CodPrecio = "";
                Rendimiento = 0;
                prelin = 0;
                parlin = 0;
            }

            public string ID
            {
                get { return m_ID; }
                set { m_ID = value; }
            }

            public string CodPrecio
            {
                get { return m_CodPrecio; }
                set { m_CodPrecio = value; }
            }

            public double Rendimiento
            {
                get { return m_Rendimiento; }
                set { m_Rendimiento = value; }
            }

            public double prelin
            {
                get { return m_prelin; }
                set { m_prelin = value; }
            }

            public double parlin
            {
                get { return m_parlin; }
                set { m_parlin = value; }
            }

            /// <summary>
            /// Loads the component by code on each read, through the session source for Obra, and
            /// returns its Ud, or "" when no row has that code (idPrecio 0).
            /// </summary>
            public string unides
            {
                get
                {
                    Precio precio = new Precio(Obra, CodPrecio);
                    if (precio == null || precio.idPrecio == 0) return "";
                    return precio.Ud;
                }
            }

            /// <summary>
            /// Same lookup as unides, returning Resumen.
            /// </summary>
            public string textdes
            {
                get
                {
                    Precio precio = new Precio(Obra, CodPrecio);
                    if (precio == null || precio.idPrecio == 0) return "";
                    return precio.Resumen;
                }
            }

            /// <summary>
            /// Same lookup, returning the component's ResumenTexto, which is built from that
            /// component's source options.
            /// </summary>
            public string ResumenTexto
            {
                get
                {
                    Precio precio = new Precio(Obra, CodPrecio);
                    if (precio == null || precio.idPrecio == 0) return "";
                    return precio.ResumenTexto;
                }
            }
        }

        /// <summary>
        /// Loads the parent by id with its decomposition, then loads each component by code with
        /// the same set index and source. A code with no row still yields a blank Precio with
        /// idPrecio 0, so the result has one item per line. Errors are reported and return the
        /// items built so far.
        /// </summary>
        public static List<Precio> GetDscPrecio(string ObraAct, int idprecioPadre, dbSrc_C srcObra = null, int NDescPrec = -1)
        {
            List<Precio> Res = new List<Precio>();
            try
            {
                Precio precPadre = new Precio(ObraAct, idprecioPadre, NDescPrec, srcObra);
                foreach (DatLinPrc dato in precPadre.Desc)
                {
                    Res.Add(new Precio(ObraAct, dato.CodPrecio, NDescPrec, srcObra));
                }
            }
            catch (System.Exception e)
            {
                Util.MessageError(e, false);
            }

            return Res;
        }

        /// <summary>
        /// Reads every row once to collect ids and then loads each row again by id, so n rows cost
        /// n+1 queries; GetDsc false skips the decomposition parsing. Errors return the prices
        /// built so far.
        /// </summary>
        public static List<Precio> GetAllPrecios(string ObraAct, dbSrc_C srcObra = null, bool GetDsc = true)
        {
            List<Precio> Res = new List<Precio>();
            try
            {
                string cadsql = "SELECT * FROM Precios";
                System.Data.DataTable dtPrecios = dbUtil.GetDataTable(ObraAct, cadsql, "Precios", srcObra);
                foreach (DataRow row in dtPrecios.Rows)
                {
                    int ideAux = dbUtil.GetValdb(row, "idPrecio", 0);
                    Precio precAux = new Precio(ObraAct, ideAux, -1, srcObra, GetDsc);
                    Res.Add(precAux);
                }
            }
            catch (System.Exception e)
            {
                Util.MessageError(e, false);
            }

            return Res;
        }

        /// <summary>
        /// Whole table as returned by dbUtil.GetDataTable; null if that call throws.
        /// </summary>
        public static System.Data.DataTable GetDTAllPrecios(string ObraAct, dbSrc_C srcObra = null)
        {
            System.Data.DataTable Res = null;
            try
            {
                string cadsql = "SELECT * FROM Precios";
                Res = dbUtil.GetDataTable(ObraAct, cadsql, "Precios", srcObra);
            }
            catch (System.Exception e)
            {
                Util.MessageError(e, false);
            }

            return Res;
        }


        public static System.Data.DataTable GetDTDirect(string ObraAct, string dir = "", dbSrc_C srcObra = null)
        {
            System.Data.DataTable Res = null;

            return Res;
        }

        /// <summary>
        /// Same per-row loading as GetAllPrecios, limited to rows with IsRaiz = 1, and each load
        /// parses the decomposition.
        /// </summary>
        public static List<Precio> GetPreciosRaiz(string ObraAct, dbSrc_C srcObra = null)
        {
            List<Precio> Res = new List<Precio>();
            try
            {
                string cadsql = "SELECT * FROM Precios WHERE IsRaiz = 1";
                System.Data.DataTable dtPrecios = dbUtil.GetDataTable(ObraAct, cadsql, "Precios", srcObra);
                foreach (DataRow row in dtPrecios.Rows)
                {
                    int ideAux = dbUtil.GetValdb(row, "idPrecio", 0);
                    Precio precAux = new Precio(ObraAct, ideAux, -1, srcObra);
                    Res.Add(precAux);
                }
            }
            catch (System.Exception e)
            {
                Util.MessageError(e, false);
            }

            return Res;
        }

        /// <summary>
        /// Returns the price with this code. It returns null for an empty code, for a missing code
        /// with Alm false, and for a missing code for which Calc.cod_dir returns 0 or more. With
        /// Alm true, any other missing code is inserted and reloaded, so the result carries its new
        /// key.
        /// </summary>
        public static Precio GetPrecioPorCodigo(string ObraAct, string Codigo, bool Alm = false, dbSrc_C srcObra = null)
        {
            Precio Res = null;
            try
            {
                if (Codigo.Length == 0)
                {
                    return null;
                }

                int idPrecio = GetPrecioIDPorCodigo(ObraAct, Codigo, srcObra);
                if (idPrecio == 0 && !Alm) return null;
                if (idPrecio == 0 && Calc.cod_dir(Codigo) >= 0 && Alm) return null;

                // When no row matches id 0, this builds the blank row with an empty code, and
                // CodPrecio and IsRaiz are set next.
                Res = new Precio(ObraAct, idPrecio, -1, srcObra);
                if (idPrecio == 0 && Alm)
                {
                    Res.CodPrecio = Codigo;
                    Res.IsRaiz = Calc.is_cod_first(Codigo);
                    // A failed or skipped save (AlmDatos off) returns null instead of the unsaved
                    // blank row.
                    if (!Res.Guardar()) return null;
                    // Reloading by the identity captured in Actualizando gives the returned object
                    // the real key and an unchanged row.
                    Res = new Precio(ObraAct, Res.NewIde, -1, srcObra);
                }
            }
            catch (System.Exception e)
            {
                Util.MessageError(e, false);
            }

            return Res;
        }

        /// <summary>
        /// Returns 0 for an empty code, no match or any error; with duplicate codes the first row
        /// returned wins.
        /// </summary>
        public static int GetPrecioIDPorCodigo(string ObraAct, string Codigo, dbSrc_C srcObra = null)
        {
            int Res = 0;
            try
            {
                if (Codigo.Length == 0)
                {
                    return 0;
                }

                string cadsql = "SELECT idPrecio FROM Precios WHERE Precio='" + Codigo.Replace("'", "''") + "'";
                System.Data.DataTable dtPrecio = dbUtil.GetDataTable(ObraAct, cadsql, "Precio", srcObra);
                if (dtPrecio != null && dtPrecio.Rows.Count > 0)
                {
                    Res = dbUtil.GetValdb(dtPrecio.Rows[0], "idPrecio", 0);
                }
            }
            catch (System.Exception e)
            {
                Util.MessageError(e, false);
            }

            return Res;
        }

        /// <summary>
        /// An explicit NDescPrec (anything but -1) is returned as is. Otherwise the result is the
        /// obra's NDescPrec when DescPrec is on, and 0 when it is off. Example: -1 with DescPrec on
        /// and NDescPrec 2 gives 2, while an argument of 3 gives 3. Errors give 0.
        /// </summary>
        public static int GetNumDesc(string ObraAct, int NDescPrec = -1, dbSrc_C srcObra = null)
        {
            int Res = 0;
            try
            {
                if (NDescPrec != -1)
                {
                    Res = NDescPrec;
                }
                else
                {
                    dbGeneral.OpcArch Opc = Util.Sesion.GetOPCObra(ObraAct, srcObra);
                    if (Opc.DescPrec)
                    {
                        Res = Opc.NDescPrec;
                    }
                }

            }
            catch
            {
            }

            return Res;
        }

        /// <summary>
        /// Loads by code when idPrc is 0, otherwise by id; a missing price and any error both count
        /// as elemental.
        /// </summary>
        public static bool IsPrecElemental(string ObraAct, string Codigo, dbSrc_C srcObra = null, int idPrc = 0)
        {
            try
            {
                Precio prec = null;
                if (idPrc == 0)
                {
                    prec = new Precio(ObraAct, Codigo, -1, srcObra);
                }
                else
                {
                    prec = new Precio(ObraAct, idPrc, -1, srcObra);
                }

                if (prec == null || prec.idPrecio == 0) return true;

                return prec.IsElemental;
            }
            catch
            {
            }

            return true;
        }

        /// <summary>
        /// Deletes the price row, then strips its code from every decomposition that mentions it.
        /// Returns false only when Borrar fails; errors while cleaning decompositions are reported
        /// and the result is still true.
        /// </summary>
        public static bool DeletePrec(string ObraAct, string Codigo, dbSrc_C srcObra = null)
        {
            try
            {
                Precio PrecPadre = new Precio(ObraAct, Codigo, -1, srcObra);
                if (PrecPadre == null) return false;

                if (!PrecPadre.Borrar()) return false;

                // Actualiza la lista de descomposiciones
                try
                {
                    string CodigoSql = Codigo.Replace("'", "''");
                    // LIKE '%code%' also picks up rows whose codes merely contain this one; the
                    // exact comparison in Find below filters those out.
                    string cadsql = "SELECT * FROM Precios WHERE PreDes_0 Like '%" + CodigoSql + "%' OR PreDes_1 Like '%" + CodigoSql + "%' OR PreDes_2 Like '%" + CodigoSql + "%' OR PreDes_3 Like '%" + CodigoSql + "%'";
                    System.Data.DataTable dtPrecios = dbUtil.GetDataTable(ObraAct, cadsql, "Partidas", srcObra);
                    foreach (DataRow row in dtPrecios.Rows)
                    {
                        string PrecAux = dbUtil.GetValdb(row, "Precio", "");
                        for (int NumDesc = 0; NumDesc < 4; NumDesc++)
                        {
                            // Each set index gets its own Precio, so the SetDesc inside Guardar
                            // writes that set's columns.
                            Precio Prec = new Precio(ObraAct, PrecAux, NumDesc, srcObra);
                            if (Prec == null || Prec.Desc.Count == 0) continue;

                            // Only the first line carrying the code is removed in each set.
                            DatLinPrc dl = Prec.Desc.Find(x => x.CodPrecio == Codigo);
                            if (dl != null)
                            {
                                Prec.Desc.Remove(dl);
                                Prec.Guardar();
                            }
                        }
                    }
                }
                catch (System.Exception e)
                {
                    Util.MessageError(e, false);
                }
            }
            catch
            {
            }

            return true;
        }

        /// <summary>
        /// Clears the decomposition of a price loaded by code and saves it, writing empty strings
        /// to the current set's PreDes_ and RendDes_ columns and to the shared prelin and parlin
        /// columns.
        /// </summary>
        public static bool DeleteDescPrec(string ObraAct, string Codigo, dbSrc_C srcObra = null)
        {
            try
            {
                Precio Prec = new Precio(ObraAct, Codigo, -1, srcObra);
                Prec.Desc.Clear();
                if (Prec == null) return false;
                Prec.Guardar();
            }
            catch
            {
            }

            return true;
        }

        /// <summary>
        /// Same as the code overload, loading the price by id.
        /// </summary>
        public static bool DeleteDescPrec(string ObraAct, int idPrecio, dbSrc_C srcObra = null)
        {
            try
            {
                Precio Prec = new Precio(ObraAct, idPrecio, -1, srcObra);
                Prec.Desc.Clear();
                if (Prec == null) return false;
                Prec.Guardar();
            }
            catch
            {
            }

            return true;
        }

        /// <summary>
        /// Exact match on the code; a null code is searched as an empty string, and any error gives
        /// false.
        /// </summary>
        public static bool ExistePrecio(string ObraAct, string Codigo, dbSrc_C srcObra = null)
        {
            try
            {
                #region Comprobamos que exista el Precio
                try
                {
                    string cadsql = "SELECT Precio FROM Precios WHERE Precio = '" + (Codigo ?? "").Replace("'", "''") + "'";
                    System.Data.DataTable dtPrecios = dbUtil.GetDataTable(ObraAct, cadsql, "Precio", srcObra);
                    if (dtPrecios != null && dtPrecios.Rows.Count > 0)
                    {
                        return true;
                    }
                }
                catch { }
                #endregion
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Appends '#' unless Calc.IsCap already accepts the name, then checks whether that code
        /// exists.
        /// </summary>
        public static bool ExisteCapitulo(string ObraAct, string Capitulo, dbSrc_C srcObra = null)
        {
            try
            {
                string Cap = Capitulo;
                if (!Calc.IsCap(Cap))
                {
                    Cap += "#";
                }
                return (ExistePrecio(ObraAct, Cap, srcObra));
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Returns the first existing code among the name with '#' appended and with '##' appended,
        /// or else the name unchanged; a name Calc.IsCap accepts is returned without any lookup.
        /// Example: "C01" checks "C01#", then "C01##".
        /// </summary>
        public static string GetSinonimo(string ObraAct, string Codigo, dbSrc_C srcObra = null)
        {
            string CodOrig = Codigo;

            try
            {
                if (Calc.IsCap(Codigo))
                {
                    return Codigo;
                }

                Codigo += "#";
                if (ExistePrecio(ObraAct, Codigo, srcObra))
                {
                    return Codigo;
                }

                Codigo += "#";
                if (ExistePrecio(ObraAct, Codigo, srcObra))
                {
                    return Codigo;
                }
            }
            catch
            {
            }

            return CodOrig;
        }

        /// <summary>
        /// Takes, in code order, the first code ending in a single '#' (not '##' and not a bare
        /// '#') and returns Calc.cod_cap of it; 0 when there is none or on error.
        /// </summary>
        public static int GetNivelCapInferior(string ObraAct, dbSrc_C srcObra = null)
        {
            int Res = 0;
            try
            {
                string cadsql = "SELECT Precio FROM Precios WHERE (Precio LIKE '%#' And Precio NOT LIKE '%##' And Precio NOT LIKE '##' And Precio NOT LIKE '#') ORDER BY Precio";
                System.Data.DataTable dtPrecios = dbUtil.GetDataTable(ObraAct, cadsql, "Precio", srcObra);
                if (dtPrecios != null && dtPrecios.Rows.Count > 0)
                {
                    Res = Calc.cod_cap(dbUtil.GetValdb(dtPrecios.Rows[0], "Precio", ""));
                }
            }
            catch
            {
            }

            return Res;
        }

        /// <summary>
        /// Clears medici_ELE, import_ELE and both flags on each row flagged as elemental or
        /// auxiliary, saving each one. An exception ends the run silently, leaving the remaining
        /// rows untouched.
        /// </summary>
        public static void borra_elm_aux(string ObraAct, dbSrc_C srcObra = null)
        {
            try
            {
                string cadsql = "SELECT Precio FROM Precios WHERE IsPrcEle = 1 Or IsPrcAux = 1 ";
                System.Data.DataTable dtPrecios = dbUtil.GetDataTable(ObraAct, cadsql, "Precio", srcObra);
                foreach (DataRow row in dtPrecios.Rows)
                {
                    string PrecAux = dbUtil.GetValdb(row, "Precio", "");
                    Precio Prec = dbPrecios.GetPrecioPorCodigo(ObraAct, PrecAux, false, srcObra);

                    Prec.medici_ELE = 0;
                    Prec.import_ELE = 0;
                    Prec.IsPrcEle= false;
                    Prec.IsPrcAux = false;
                    Prec.Guardar();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds the given amounts to the stored totals and flags the price as elemental; missing
        /// codes are ignored. Totals grow across calls, for example a stored medici_ELE of 2 plus 3
        /// saves 5, so they restart from zero only after borra_elm_aux.
        /// </summary>
        public static void almacena_elemental(string ObraAct, string CodPrecio, double medici_ELE, double import_ELE, dbSrc_C srcObra = null)
        {
            try
            {
                Precio Prec = dbPrecios.GetPrecioPorCodigo(ObraAct, CodPrecio, false, srcObra);

                if (Prec == null || Prec.idPrecio == 0) return;

                Prec.medici_ELE = Prec.medici_ELE + medici_ELE;
                Prec.import_ELE = Prec.import_ELE + import_ELE;
                Prec.IsPrcEle = true;
                Prec.Guardar();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Flags an existing price as auxiliary; missing codes are ignored.
        /// </summary>
        public static void almacena_auxiliar(string ObraAct, string CodPrecio, dbSrc_C srcObra = null)
        {
            try
            {
                Precio Prec = dbPrecios.GetPrecioPorCodigo(ObraAct, CodPrecio, false, srcObra);

                if (Prec == null || Prec.idPrecio == 0) return;

                Prec.IsPrcAux = true;
                Prec.Guardar();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lists the codes matching dir as a LIKE pattern, sorted by code, skipping empty codes; an
        /// empty dir is replaced by "*" before use. Errors return the codes gathered so far.
        /// </summary>
        public static List<string> ela_prc(string ObraAct, int flag, string dir, int TipoOrden, dbSrc_C srcObra = null)
        {
            List<string> prcs = new List<string>();

            try
            {
                string cdir = dir;
                if (cdir.Length == 0) cdir = "*";
                string cadsql = "SELECT * FROM Precios WHERE Precio Like '" + cdir.Replace("'", "''") + "'";
                cadsql = cadsql + " ORDER BY Precio";
                System.Data.DataTable dtPrecios = dbUtil.GetDataTable(ObraAct, cadsql, "Precios", srcObra);
                foreach (DataRow row in dtPrecios.Rows)
                {
                    string PrecAux = dbUtil.GetValdb(row, "Precio", "");
                    if (PrecAux.Length > 0) prcs.Add(PrecAux);
                }
            }
            catch
            {
            }

            return prcs;
        }

        /// <summary>
        /// Same as ela_prc, limited to rows with IsPrcEle = 1.
        /// </summary>
        public static List<string> ela_elm(string ObraAct, int flag, string dir, int TipoOrden, dbSrc_C srcObra = null)
        {
            List<string> prcs = new List<string>();

            try
            {
                string cdir = dir;
                if (cdir.Length == 0) cdir = "*";
                string cadsql = "SELECT * FROM Precios WHERE Precio Like '" + cdir.Replace("'", "''") + "' And IsPrcEle = 1";
                cadsql = cadsql + " ORDER BY Precio";
                System.Data.DataTable dtPrecios = dbUtil.GetDataTable(ObraAct, cadsql, "Precios", srcObra);
                foreach (DataRow row in dtPrecios.Rows)
                {
                    string PrecAux = dbUtil.GetValdb(row, "Precio", "");
                    if (PrecAux.Length > 0) prcs.Add(PrecAux);
                }
            }
            catch
            {
            }

            return prcs;
        }

#pragma warning disable RCS1046
        /// <summary>
        /// Grid table of elemental prices: rows whose four PreDes columns are all empty and whose
        /// code matches dir, excluding codes that end in '#' or '$' or contain '%'. Each row gets a
        /// DB_ID numbered in code order, Codigo, Ud, Texto from Resumen, and an image path chosen
        /// by TipoPrecio. Returns null on error.
        /// </summary>
        public static System.Data.DataTable GetDTElementales(string ObraAct, string dir = "", dbSrc_C srcObra = null, bool TipoPrec = false, System.Data.DataTable dtOut = null)
#pragma warning restore RCS1046
        {
            System.Data.DataTable Res = null;
            try
            {
                string cdir = dir;
                if (cdir.Length == 0) cdir = "*";
                cdir = cdir.Replace("'", "''");
                string cadsql = "";
                // TipoPrec adds text flags from TipoPrecio (1 sets MDO, 2 sets MAQ, any other
                // value sets MAT) plus the raw value as Tipo; without it, Unitar is returned
                // twice, as Unitario_1 and Unitario_2.
                if (TipoPrec)
                {
                    cadsql = "SELECT ROW_NUMBER() OVER(ORDER BY Precios.Precio ASC) AS DB_ID, Precios.idPrecio AS idPrecio, Precios.Precio AS Codigo, ";
                    cadsql = cadsql + " Precios.Ud AS Ud, Precios.Resumen AS Texto, ";
                    cadsql = cadsql + " MDO = CASE Precios.TipoPrecio WHEN '1' THEN 'true' ELSE 'false' END,";
                    cadsql = cadsql + " MAQ = CASE Precios.TipoPrecio WHEN '2' THEN 'true' ELSE 'false' END,";
                    cadsql = cadsql + " MAT = CASE Precios.TipoPrecio WHEN '1' THEN 'false' WHEN '2' THEN 'false' ELSE 'true' END,";
                    cadsql = cadsql + " Precios.TipoPrecio AS Tipo,";
                    cadsql = cadsql + " Imagen = CASE Precios.TipoPrecio WHEN '1' THEN '~/library/img/ManoObra.png' WHEN '2' THEN '~/library/img/Maquinaria.png' ELSE '~/library/img/Materiales.png' END";
                    cadsql = cadsql + " FROM Precios";
                    // In SQL Server LIKE, '[%]' matches a literal percent sign, so these clauses
                    // drop codes that contain '%'.
                    cadsql = cadsql + " WHERE Precio Like '" + cdir + "' And PreDes_0 LIKE '' And PreDes_1 LIKE '' And PreDes_2 LIKE '' And PreDes_3 LIKE '' And Precio NOT LIKE '%#' And Precio NOT LIKE '%[%]' And Precio NOT LIKE '%[%]%' And Precio NOT LIKE '[%]%' And Precio NOT LIKE '%$' ";
                    cadsql = cadsql + " ORDER BY Codigo";
                }
                else
                {
                    cadsql = "SELECT ROW_NUMBER() OVER(ORDER BY Precios.Precio ASC) AS DB_ID, Precios.idPrecio AS idPrecio, Precios.Precio AS Codigo, Precios.Unitar AS Unitario_1, Precios.Unitar AS Unitario_2, ";
                    cadsql = cadsql + " Precios.Ud AS Ud, Precios.Resumen AS Texto, ";
                    cadsql = cadsql + " Imagen = CASE Precios.TipoPrecio WHEN '1' THEN '~/library/img/ManoObra.png' WHEN '2' THEN '~/library/img/Maquinaria.png' ELSE '~/library/img/Materiales.png' END";
                    cadsql = cadsql + " FROM Precios";
                    cadsql = cadsql + " WHERE Precio Like '" + cdir + "' And PreDes_0 LIKE '' And PreDes_1 LIKE '' And PreDes_2 LIKE '' And PreDes_3 LIKE '' And Precio NOT LIKE '%#' And Precio NOT LIKE '%[%]' And Precio NOT LIKE '%[%]%' And Precio NOT LIKE '[%]%' And Precio NOT LIKE '%$' ";
                    cadsql = cadsql + " ORDER BY Codigo";
                }
                Res = dbUtil.GetDataTable(ObraAct, cadsql, "Directorio", srcObra, dtOut);
            }
            catch (System.Exception e)
            {
                Util.MessageError(e, false);
            }
            return Res;
        }

        /// <summary>
        /// Same as ela_prc, limited to rows with IsPrcAux = 1.
        /// </summary>
        public static List<string> ela_aux(string ObraAct, int flag, string dir, int TipoOrden, dbSrc_C srcObra = null)
        {
            List<string> prcs = new List<string>();

            try
            {
                string cdir = dir;
                if (cdir.Length == 0) cdir = "*";
                string cadsql = "SELECT * FROM Precios WHERE Precio Like '" + cdir.Replace("'", "''") + "' And IsPrcAux = 1";
                cadsql = cadsql + " ORDER BY Precio";
                System.Data.DataTable dtPrecios = dbUtil.GetDataTable(ObraAct, cadsql, "Precios", srcObra);
                foreach (DataRow row in dtPrecios.Rows)
                {
                    string PrecAux = dbUtil.GetValdb(row, "Precio", "");
                    if (PrecAux.Length > 0) prcs.Add(PrecAux);
                }
            }
            catch
            {
            }

            return prcs;
        }

        /// <summary>
        /// Finds the first row whose current PreDes_ set holds the code as a whole '|'-separated
        /// item and returns its 1-based position there; returns 0 when no row has it or on error.
        /// Example: "A|B|C" with code B gives 2.
        /// </summary>
        public static int GetPosInDesc(string ObraAct, string Codigo, dbSrc_C srcObra = null)
        {
            try
            {
                int NumDetc = GetNumDesc(ObraAct, -1, srcObra);
                string NDesc = NumDetc.ToString();
                string CodigoSql = Codigo.Replace("'", "''");
                string cadsql = "SELECT idPrecio, Precio, PreDes_" + NDesc;
                cadsql += " FROM Precios";
                // The four patterns match the code as the only item, the first, a middle or the
                // last one, so a code that is only part of an item does not match.
                cadsql += " WHERE (PreDes_" + NDesc + " = '" + CodigoSql + "' or PreDes_" + NDesc + " LIKE '" + CodigoSql + "|%' Or PreDes_" + NDesc + " LIKE '%|" + CodigoSql + "|%' Or PreDes_" + NDesc + " LIKE '%|" + CodigoSql + "' )";
                System.Data.DataTable dtPrecios = dbUtil.GetDataTable(ObraAct, cadsql, "Precios", srcObra);
                if (dtPrecios != null && dtPrecios.Rows.Count > 0)
                {
                    // IndexOf compares whole items and is 0-based, hence the +1 that follows.
                    int npos = Util.GetListStrBase(dbUtil.GetValdb(dtPrecios.Rows[0], "PreDes_" + NDesc, "")).IndexOf(Codigo);
                    npos = npos + 1;
                    return npos;
                }
            }
            catch
            {
            }
            return 0;
        }

        /// <summary>
        /// On an empty Precios table, inserts a root price with code "##" and IsRaiz set; a table
        /// that already has rows is left alone.
        /// </summary>
        public static void ComprobarPrecioRaiz(string ObraAct, dbSrc_C srcObra = null)
        {
            try
            {
                dbSrc_C src = Util.Sesion.GetdbSrcObra(ObraAct, srcObra);

                if (dbUtil.GetRecordCount(src, "Precios") == 0)
                {
                    Precio Prec = new Precio(src.Obra);
                    Prec.CodPrecio = "##";
                    Prec.IsRaiz = true;
                    Prec.Guardar();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Derives the type from the code alone: 0 when empty, 20 when Calc.cod_cap returns 0 or
        /// more, 21 when Calc.cod_aux does, then 1 or 2 when the code starts with MASC_MObra or
        /// MASC_Maq, and 3 otherwise; errors give 0. The checks run in this order, so a code that
        /// passes the cod_cap test is 20 even if it starts with a mask.
        /// </summary>
        public static int GetTipoPrcPorCod(string ObraAct, string CodPrecio, dbSrc_C srcObra = null)
        {
            int Res = 0;

            try
            {
                if (CodPrecio.Length == 0) return 0;
                if (Calc.cod_cap(CodPrecio) >= 0) return 20;
                if (Calc.cod_aux(CodPrecio) >= 0) return 21;

                dbGeneral.OpcArch Opc = Util.Sesion.GetOPCObra(ObraAct, srcObra);

                // StartsWith with an empty mask is true, so an empty MASC_MObra makes every code
                // that reaches this point 1.
                if (CodPrecio.StartsWith(Opc.MASC_MObra)) return 1;
                if (CodPrecio.StartsWith(Opc.MASC_Maq)) return 2;

                return 3;

            }
            catch
            {
            }

            return Res;
        }

        public static bool Desparametriza(string ObraAct, string CodPrecio, dbSrc_C srcObra = null)
        {
            return false;
        }
    }
}
