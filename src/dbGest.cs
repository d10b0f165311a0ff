/*
 * Reads and writes two OleDb tables: ArbolDoc holds document groups, listed by parent through
 * idPadre and ordered by Orden, and ContenidoDoc holds documents with their alert fields. GrpDoc
 * and Documentos each keep a DataTable, the adapter that filled it and the current DataRow; their
 * properties read and write that row, and Guardar or Borrar send it back through commands built by
 * OleDbCommandBuilder. For a new record the adapter's RowUpdated event runs Actualizando, which
 * fetches the identity the insert produced and stores it in NewIde and in the row. The listing
 * classes run queries into DataTables, ListaGrpDocs hands rows out as read-only GrpDocEnListado
 * snapshots, and the static helpers count alerts or mark one as read.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace UtilNET
{
	public class dbGest
	{
		/// <summary>
		/// Does nothing: dbGest has no fields, and the nested classes and static helpers take the
		/// connection wrapper as an argument.
		/// </summary>
		public dbGest()
		{



		}
        #region Contactos
        #region GrpDoc /// Clase para un registro de ArbolDoc
        /// <summary>
        /// Para modificar los datos de la tabla
        /// </summary>
        public class GrpDoc : IGrpDoc
        {
            /// <summary>
            /// Table that backs every property; GetGrpDoc replaces it, together with dr and da,
            /// each time it runs.
            /// </summary>
            internal DataTable dt;
            /// <summary>
            /// The row that all properties read and write: the default row added by GetGrpDoc() for
            /// a new group, or row 0 of a loaded group.
            /// </summary>
            internal DataRow dr;
            /// <summary>
            /// Adapter whose select statement is also the source for the command builder, so its
            /// update, insert and delete commands target the same ArbolDoc rows.
            /// </summary>
            internal OleDbDataAdapter da;

            /// <summary>
            /// Identity of the record: 0 for a new group until an insert succeeds and Actualizando
            /// stores the generated value, or the idGrupo given to the loading path.
            /// </summary>
            public int NewIde;
            private Util.cnnGest db;

            /// <summary>
            /// Clase para un registro de la tabla ArbolDoc del grupo de Documentos
            /// </summary>
            public GrpDoc(Util.cnnGest cnn)
            {
                // The connection wrapper must be set before GetGrpDoc runs, because the adapter is
                // built on db.cnn.
                this.db = cnn;
                GetGrpDoc();
            }

            /// <summary>
            /// Prepara un registro nuevo de grupo con los valores por defecto
            /// </summary>
            public void GetGrpDoc()
            {                
                dt = new System.Data.DataTable("ArbolDoc");
                // The filter idGrupo=0 is used to read the ArbolDoc column schema into dt, and
                // AddWithKey adds the primary key and column constraints to it, before a fresh row
                // is built below.
                String sql = dbUtil.FiltraSQL("SELECT * FROM ArbolDoc WHERE idGrupo=0");
                da = new System.Data.OleDb.OleDbDataAdapter(sql, db.cnn);
                da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                try
                {
                    da.Fill(dt);
                }
                catch (Exception ex)
                {
                    // A failed Fill is only reported through Util.MessageError; the method carries
                    // on with whatever columns dt has, so the named assignments below depend on
                    // the schema having loaded.
                    Util.MessageError(ex, true);
                }
                
                AsignarTipos();

                // Defaults are written before Rows.Add, and Rows.Add puts the row in the Added
                // state, which is what makes a later Guardar send an INSERT.
                dr = dt.NewRow();

                // Asigno los valores por defecto
                dr["Nombre"] = "";
                // idGrupo is not set here; its value comes from the database after the insert,
                // through Actualizando.
                dr["idPadre"] = 0;
                dr["Orden"] = 0;
                dr["Descripcion"] = "";

                dt.Rows.Add(dr);

                NewIde = 0;
                // The commands are built only after the adapter exists for this table, because the
                // builder reads da.SelectCommand.
                CrearComandoUpdate();

                // The identity handler is attached in this new-record path; after Guardar inserts
                // the row, NewIde and the row's idGrupo hold the generated id.
                da.RowUpdated += new OleDbRowUpdatedEventHandler(Actualizando);
            }

            /// <summary>
            /// Clase para un registro de la tabla ArbolDoc del grupo de Documentos
            /// </summary>
            public GrpDoc(Util.cnnGest cnn, int idGrupo)
            {
                this.db = cnn;

                // idGrupo 0 selects the new-record path; any other value must exist in ArbolDoc or
                // GetGrpDoc(int) throws out of the constructor.
                if (idGrupo == 0)
                {
                    GetGrpDoc();
                    return;
                }

                GetGrpDoc(idGrupo);
            }


            /// <summary>
            /// Carga el registro del grupo indicado
            /// </summary>
            public void GetGrpDoc(int idGrupo)
            {
                dt = new DataTable("ArbolDoc");
                // The id is concatenated as integer text, so the query selects at most the rows
                // with that idGrupo.
                String sql = dbUtil.FiltraSQL("SELECT * FROM ArbolDoc WHERE idGrupo=" + idGrupo.ToString());
                da = new OleDbDataAdapter(sql, db.cnn);

                try
                {
                    da.Fill(dt);
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }

                AsignarTipos();

                // A missing group is an exception for the caller, unlike a Fill error which is
                // only reported; for example new GrpDoc(cnn, 99) with no group 99 throws here.
                if (dt.Rows.Count == 0)
                {
                    throw new Exception("No se ha encontrado el grupo de Contactos");
                }

                // Only the first returned row is bound, and NewIde takes the requested id so it
                // matches the loaded record from the start.
                dr = dt.Rows[0];
                NewIde = idGrupo;

                CrearComandoUpdate();                                
            }


            /// <summary>
            /// Must run after da is created for the current dt, since the builder derives every
            /// statement from the adapter's select command.
            /// </summary>
            void CrearComandoUpdate()
            {
                // The three commands are fetched from the builder and assigned to the adapter so
                // that Guardar and Borrar use them directly in da.Update.
                OleDbCommandBuilder cb = new OleDbCommandBuilder(da);

                da.UpdateCommand = cb.GetUpdateCommand();
                da.InsertCommand = cb.GetInsertCommand();
                da.DeleteCommand = cb.GetDeleteCommand();
            }

            /// <summary>
            /// Copiar el contenido del objeto
            /// </summary>
            public void Copiar(object OSource)
            {
                // A null source leaves the row unchanged.
                if (OSource == null) return;

                // la primera columna es id
                try
                {
                    // Copying starts at column 1 so column 0, the id, keeps its own value; both
                    // rows must share column order. A source that isn't a GrpDoc, or any failing
                    // column, raises an exception that the empty catch swallows, so columns copied
                    // before the failure stay copied.
                    for (int i=1; i<this.dr.Table.Columns.Count; i++)
                    {
                        this.dr[i] = ((GrpDoc)OSource).dr[i];
                    }
                }
                catch
                {

                }
            }

            /// <summary>
            /// Borrar el contenido de grupo de documentos en curso en la tabla
            /// </summary>
            public bool Borrar()
            {
                bool r = false;
                try
                {
                    // Delete marks the row, Update sends the DELETE through da.DeleteCommand, and
                    // AcceptChanges then drops the row from dt. For a row never saved, Delete
                    // removes it at once and Update has nothing to send.
                    this.dt.Rows[0].Delete();
                    this.da.Update(this.dt);
                    this.dt.AcceptChanges();
                    r = true;
                }
                catch (Exception ex)
                {
                    // Any failure is shown in a message box and the method returns false.
                    System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                }

                return r;

            }

            /// <summary>
            /// Guarda el contenido del objecto en la tabla
            /// </summary>
            public bool Guardar()
            {
                bool r = false;
                
                try
                {
                    // Update sends an INSERT or UPDATE according to the row state; RowUpdated
                    // fires during this call, so for a new group NewIde is already set when Update
                    // returns. AcceptChanges then marks the row Unchanged, so the next Guardar
                    // sends an UPDATE only if the row was edited again.
                    da.Update(dt);
                    dt.AcceptChanges();
                    r = true;
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
                }

                return r;                
            }

            /// <summary>
            /// Recuperar el nuevo id Insertado
            /// </summary>
            public void Actualizando(object sender, System.Data.OleDb.OleDbRowUpdatedEventArgs e)
            {
                // @@IDENTITY returns the last identity value created on the connection, so it is
                // read on db.cnn, the same connection the insert used.
                OleDbCommand cmdIdent = new OleDbCommand("SELECT @@IDENTITY AS idGrupo", db.cnn);

                // Only successful inserts are handled; updates and deletes pass through without
                // changes.
                if (e.Status == System.Data.UpdateStatus.Continue && e.StatementType == System.Data.StatementType.Insert)
                {
                    // Example: the insert generates 42, so NewIde becomes 42 and the row's idGrupo
                    // is set to 42, which the idGrupo property then returns.
                    NewIde = Util.ToInt32(cmdIdent.ExecuteScalar().ToString());
                    DataColumn dcId = e.Row.Table.Columns["idGrupo"];
                    // The key column can be read-only in the schema loaded with AddWithKey; the
                    // flag is lifted only for this write and restored afterwards.
                    bool ro = dcId.ReadOnly;
                    dcId.ReadOnly = false;
                    e.Row["idGrupo"] = NewIde;
                    dcId.ReadOnly = ro;
                }
            }

            #region Propiedades

            public string Nombre
            {
                get { return this.dr["Nombre"].ToString(); }
                set { this.dr["Nombre"] = value; }
            }

            public int idPadre
            {
                // Integer columns are read back as text and converted through Util.ToInt32.
                get { return Util.ToInt32((this.dr["idPadre"].ToString())); }
                set { this.dr["idPadre"] = value; }
            }

            public int Orden
            {
                get { return Util.ToInt32((this.dr["Orden"].ToString())); }
                set { this.dr["Orden"] = value; }
            }

            public string Descripcion
            {
                get { return this.dr["Descripcion"].ToString(); }
                set { this.dr["Descripcion"] = value; }
            }

            /// <summary>
            /// No setter: the id changes only when a group is loaded or when Actualizando writes
            /// the generated value.
            /// </summary>
            public int idGrupo
            {
                get { return Util.ToInt32((this.dr["idGrupo"].ToString()));  }
            }

            /// <summary>
            /// Asigna los tipos de datos a la tabla
            /// </summary>
            private void AsignarTipos()
            {
                // Recorro una a una las columnas y la doy tipo          
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each column's type is looked up again by its own full name and assigned
                    // back; for framework types such as System.Int32 this yields the same type, so
                    // rows already in the table keep their values.
                    dc.DataType = System.Type.GetType(dc.DataType.FullName);
                }
            }

            #endregion Fin Propiedades
        }
        #endregion GrpDoc /// 

        #region ListaGrpDocs

        public class ListaGrpDocsPorNombre
        {
            public DataTable dr;
            public int idGrupo;

            public ListaGrpDocsPorNombre(Util.cnnGest cnn, String Nombre)
            {
                // Double quotes in Nombre are doubled so the name stays inside the quoted Like
                // literal, and a null name becomes an empty pattern; any Like wildcards in Nombre
                // are passed through as written.
                String strSQL = "SELECT * FROM ArbolDoc WHERE ( Nombre Like \"" + (Nombre == null ? "" : Nombre.Replace("\"", "\"\"")) + "\")";               
                dr = dbUtil.GetDatosConsulta(cnn, strSQL, "GetListGrupos", null);
                if (dr != null && dr.Rows.Count > 0)
                {
                    // idGrupo comes from the first matching row; with no table or no rows it keeps
                    // the int default of 0.
                    idGrupo = Util.GetValdb(dr.Rows[0], "idGrupo", 0);
                }
            }
        }

        /// <summary>
        /// Enumerador de una lista de grupos de documentos
        /// </summary>
        public class ListaGrpDocsEnumerator : System.Collections.IEnumerator
        {        
            private ListaGrpDocs lista;            
            /// <summary>
            /// -1 places the enumerator before the first item, as IEnumerator requires; Reset
            /// returns it there.
            /// </summary>
            private int pos = -1;

            internal ListaGrpDocsEnumerator(ListaGrpDocs l)
            {
                lista = l;            
            }

            public bool MoveNext()
            {
                // Count is read on each call. Example with 3 rows: pos goes from -1 to 0, 1 and 2
                // with true each time, and the fourth call returns false.
                if (pos < lista.Count - 1)
                {
                    pos++;
                    return true;                    
                }
                else
                {
                    return false;
                }
            }

            public void Reset()
            {
                pos = -1;
            }

            public object Current
            {
                get
                {
                    // Each read of Current builds a new snapshot from the list; reading before the
                    // first MoveNext uses position -1 and fails on the row lookup.
                    return(lista[pos]); 
                }
            }
        }

        
        /// <summary>
        /// Snapshot of one ArbolDoc row taken when ListaGrpDocs' indexer is read; every setter
        /// throws, so edits have to go through GrpDoc.
        /// </summary>
        public class GrpDocEnListado : IGrpDoc
        {
            private int _idPadre;
            private int _Orden;
            private int _idGrupo;
            private string _Nombre = "";
            private string _Descripcion = "";

            /// <summary>
            /// internal, so snapshots are created only inside the assembly, here by the
            /// ListaGrpDocs indexer.
            /// </summary>
            internal GrpDocEnListado(String Nombre, int idPadre, String Descripcion, int idGrupo, int Orden)
            {
                _Nombre     = Nombre;
                _idPadre    = idPadre;
                _Orden      = Orden;
                _Descripcion = Descripcion;
                _idGrupo    = idGrupo;
            }

            #region Propiedades
            public string Nombre
            {
                get { return _Nombre; }
                set { throw new System.Exception("La propiedad es de sólo lectura"); }
            }

            public int idPadre
            {
                get { return _idPadre; }
                set { throw new System.Exception("La propiedad es de sólo lectura"); }
            }

            public int Orden
            {
                get { return _Orden; }
                set { throw new System.Exception("La propiedad es de sólo lectura"); }
            }

            public string Descripcion
            {
                get { return _Descripcion; }
                set { throw new System.Exception("La propiedad es de sólo lectura"); }
            }

            public int idGrupo
            {
                get { return _idGrupo; }
                set { throw new System.Exception("La propiedad es de sólo lectura"); }
            }
            #endregion

        }


        public class ListaGrpDocs : System.Collections.IEnumerable
        {
            private DataTable dt;

            public ListaGrpDocs(Util.cnnGest db)
            {
                dt = new DataTable();
                // Loads every ArbolDoc row with no ORDER BY, so the row order is whatever the
                // provider returns.
                OleDbDataAdapter da = new OleDbDataAdapter(dbUtil.FiltraSQL("SELECT * FROM ArbolDoc"), db.cnn);                
                
                try
                {
                    da.Fill(dt);
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
            }

            /// <param name="idPadre">Siempre se formará a partir del idGrupo 0</param>
            public ListaGrpDocs(Util.cnnGest db, int idPadre)
            {                
                dt = new DataTable();
                // Loads only the direct children of idPadre, ordered by Orden; the whole tree
                // needs one list per level.
                OleDbDataAdapter da = new OleDbDataAdapter(dbUtil.FiltraSQL("SELECT * FROM ArbolDoc WHERE ( idPadre=" + idPadre.ToString() + ") ORDER BY ArbolDoc.Orden "), db.cnn);

                try
                {
                    da.Fill(dt);
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }
            }

                     
            public GrpDocEnListado this[int idx]
            {
                get
                {
                    // idx is the row position in this list, not an idGrupo.
                    DataRow dr = dt.Rows[idx];

                    // Each call builds a new snapshot from the table filled in the constructor, so
                    // changes made in the database later are not seen.
                    return new GrpDocEnListado(dr["Nombre"].ToString(), Util.ToInt32(dr["idPadre"].ToString()), dr["Descripcion"].ToString(), Util.ToInt32(dr["idGrupo"].ToString()), Util.ToInt32(dr["Orden"].ToString()));
                }
            }

            public int Count
            {
                get
                {
                    return dt.Rows.Count;
                }
            }


            #region IEnumerable Members

            public System.Collections.IEnumerator GetEnumerator()
            {
                // Every call starts a separate enumerator at position -1, so several foreach loops
                // over one list don't interfere.
                return new ListaGrpDocsEnumerator(this);
            }

            #endregion
        }
        #endregion ListaGrpDocs

        #region Documentos
        public class Documentos : IDocumentos
        {
            /// <summary>
            /// Table, row and adapter play the same roles as in GrpDoc, here on ContenidoDoc.
            /// </summary>
            internal DataTable dt;
            internal DataRow dr;
            internal OleDbDataAdapter da;

            /// <summary>
            /// 0 for a new document until Actualizando stores the generated id, otherwise the
            /// loaded document's id.
            /// </summary>
            public int NewIde;
            private Util.cnnGest db;

            /// <summary>
            /// Clase para un registro de documentos
            /// </summary>
            public Documentos(Util.cnnGest cnn)
            {
                this.db = cnn;
                GetDocumentos();
            }


            /// <summary>
            /// Clase para un registro de documentos
            /// </summary>
            public Documentos(Util.cnnGest cnn, int idDoc)
            {
                this.db = cnn;
                
                // idDoc 0 selects a new document; any other value must exist in ContenidoDoc or
                // the constructor throws.
                if (idDoc == 0)
                {
                    GetDocumentos();
                    return;
                }

                GetDocumentos(idDoc);
            }

            /// <summary>
            /// Prepara un registro nuevo de documento con los valores por defecto
            /// </summary>
            private void GetDocumentos()
            {
                dt = new System.Data.DataTable("Documentos");
                // The filter idDocumento=0 is used to read the ContenidoDoc schema, with keys
                // through AddWithKey, before a new row is built.
                String sql = dbUtil.FiltraSQL("SELECT * FROM ContenidoDoc WHERE idDocumento=0");

                da = new System.Data.OleDb.OleDbDataAdapter(sql, this.db.cnn);
                da.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                try
                {
                    da.Fill(dt);
                }
                catch (Exception ex)
                {
                    // As in GrpDoc, a failed Fill is only reported and the method continues with
                    // the schema it has.
                    Util.MessageError(ex, true);
                }

                AsignarTipos();

                dr = dt.NewRow();

                // Asigno los valores por defecto
                dr["idDocumento"]   = 0;
                // Every column of the new row gets a value here except DATOS, which stays null
                // until assigned.
                dr["idGrupo"]       = 0;
                dr["idTipoDoc"]     = 0;
                dr["Descripcion"]   = "";
                dr["NomDocumento"]  = "";
                // Fecha and FechaAlerta both start at today's date with no time part.
                dr["Fecha"]         = DateTime.Today;
                dr["Incrustado"]    = false;   
                dr["Notas"]         = "";
                dr["FechaAlerta"]   = DateTime.Today;
                // A new document has Recordar set but Alerta off, so it doesn't satisfy GetAlertas
                // until Alerta is switched on.
                dr["Recordar"]      = true;
                dr["Leido"]         = false;
                dr["Alerta"]        = false;
                dr["Comentario"]    = "";
                // Minutos starts at 15 for every new document.
                dr["Minutos"]       = 15;

                dt.Rows.Add(dr);

                NewIde = 0;
                CrearComandoUpdate();

                // As for groups, the identity handler is attached for a new record, so after its
                // insert NewIde and the row hold the generated idDocumento.
                da.RowUpdated += new OleDbRowUpdatedEventHandler(Actualizando);
            }

            /// <summary>
            /// Carga el registro del documento indicado
            /// </summary>
            private void GetDocumentos(int idDoc)
            {
                dt = new System.Data.DataTable("Documentos");
                String sql = dbUtil.FiltraSQL("SELECT * FROM ContenidoDoc WHERE idDocumento=" + idDoc.ToString());
                                
                da = new System.Data.OleDb.OleDbDataAdapter(sql, db.cnn);

                try
                {
                    da.Fill(dt);
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }

                AsignarTipos();

                if (dt.Rows.Count == 0)
                {
                    // The caller receives this exception when the document id doesn't exist, which
                    // LeeAlerta relies on catching.
                    throw new Exception("No se ha encontrado el documento del Seguimiento");
                }

                dr = dt.Rows[0];
                // NewIde is read through the idDocumento property, so it is whatever id the loaded
                // row holds.
                NewIde = idDocumento;

                CrearComandoUpdate();   
            }


            void CrearComandoUpdate()
            {
                OleDbCommandBuilder cb = new OleDbCommandBuilder(da);

                da.UpdateCommand = cb.GetUpdateCommand();
                da.InsertCommand = cb.GetInsertCommand();
                da.DeleteCommand = cb.GetDeleteCommand();

            }

            /// <summary>
            /// Copiar el contenido del objeto
            /// </summary>
            public void Copiar(object OSource)
            {
                if (OSource == null) return;

                // la primera columna es id
                try
                {
                    for (int i = 1; i < this.dr.Table.Columns.Count; i++)
                    {
                        // Skips column 0, the id; a source that isn't a Documentos, or any failing
                        // column, is swallowed by the empty catch and leaves the copy partial.
                        this.dr[i] = ((Documentos)OSource).dr[i];
                    }
                }
                catch
                {

                }
            }

            /// <summary>
            /// Borrar el contenido del documento en curso en la tabla
            /// </summary>
            public bool Borrar()
            {
                bool r = false;
                try
                {
                    this.dt.Rows[0].Delete();
                    this.da.Update(this.dt);
                    this.dt.AcceptChanges();
                    r = true;
                }
                catch (Exception ex)
                {
                    // Unlike GrpDoc, errors here go through Util.MessageError; the result is still
                    // false.
                    Util.MessageError(ex, true);
                }

                return r;

            }

            /// <summary>
            /// Guarda el contenido del objecto en la tabla
            /// </summary>
            public bool Guardar()
            {
                bool r = false;

                try
                {
                    // During Update the RowUpdated event sets NewIde for an inserted document;
                    // AcceptChanges then clears the pending state.
                    da.Update(dt);
                    dt.AcceptChanges();
                    r = true;
                }
                catch (Exception ex)
                {
                    Util.MessageError(ex, true);
                }

                return r;
            }

            /// <summary>
            /// Recuperar el nuevo id Insertado
            /// </summary>
            public void Actualizando(object sender, System.Data.OleDb.OleDbRowUpdatedEventArgs e)
            {
                // Same identity lookup as for groups, on the same connection, aliased as
                // idDocumento.
                OleDbCommand cmdIdent = new OleDbCommand("SELECT @@IDENTITY AS idDocumento", db.cnn);

                if (e.Status == System.Data.UpdateStatus.Continue && e.StatementType == System.Data.StatementType.Insert)
                {
                    NewIde = Util.ToInt32(cmdIdent.ExecuteScalar().ToString());
                    // The key column may be read-only in the schema, so its flag is cleared for
                    // this write and restored.
                    DataColumn dcId = e.Row.Table.Columns["idDocumento"];
                    bool ro = dcId.ReadOnly;
                    dcId.ReadOnly = false;
                    e.Row["idDocumento"] = NewIde;
                    dcId.ReadOnly = ro;
                }
            }


            #region Propiedades

            /// <summary>
            /// The attributes hide the id from a PropertyGrid and mark it read-only there; the
            /// property itself has no setter.
            /// </summary>
            [System.ComponentModel.BrowsableAttribute(false), System.ComponentModel.ReadOnlyAttribute(true), System.ComponentModel.DescriptionAttribute(""), System.ComponentModel.CategoryAttribute("Propiedades"), System.ComponentModel.DisplayNameAttribute("idDocumento")]
            public int idDocumento
            {
                get { return Util.ToInt32((this.dr["idDocumento"].ToString())); }               
            }

            [System.ComponentModel.BrowsableAttribute(false), System.ComponentModel.ReadOnlyAttribute(true), System.ComponentModel.DescriptionAttribute(""), System.ComponentModel.CategoryAttribute("Propiedades"), System.ComponentModel.DisplayNameAttribute("idGrupo")]
            public int idGrupo
            {
                get { return Util.ToInt32((this.dr["idGrupo"].ToString())); }
                set { this.dr["idGrupo"] = value; }
            }

            [System.ComponentModel.BrowsableAttribute(false), System.ComponentModel.ReadOnlyAttribute(true), System.ComponentModel.DescriptionAttribute(""), System.ComponentModel.CategoryAttribute("Propiedades"), System.ComponentModel.DisplayNameAttribute("idTipoDoc")]
            public int idTipoDoc
            {
                get { return Util.ToInt32((this.dr["idTipoDoc"].ToString())); }
                set { this.dr["idTipoDoc"] = value; }
            }

            [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.ReadOnlyAttribute(false), System.ComponentModel.DescriptionAttribute(""), System.ComponentModel.CategoryAttribute("Propiedades"), System.ComponentModel.DisplayNameAttribute("Descripción")]
            public string Descripcion
            {
                get { return this.dr["Descripcion"].ToString(); }
                set { this.dr["Descripcion"] = value; }
            }

            /// <summary>
            /// Shown as "Archivo" in a PropertyGrid; the value is the stored document file name.
            /// </summary>
            [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.ReadOnlyAttribute(false), System.ComponentModel.DescriptionAttribute(""), System.ComponentModel.CategoryAttribute("Propiedades"), System.ComponentModel.DisplayNameAttribute("Archivo")]
            public string NomDocumento
            {
                get { return this.dr["NomDocumento"].ToString(); }
                set { this.dr["NomDocumento"] = value; }
            }

            [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.ReadOnlyAttribute(false), System.ComponentModel.DescriptionAttribute(""), System.ComponentModel.CategoryAttribute("Propiedades"), System.ComponentModel.DisplayNameAttribute("Fecha")]
            public DateTime Fecha
            {
                get { return Util.ToDateTime(this.dr["Fecha"].ToString()); }
                set { this.dr["Fecha"] = value; }
            }

            [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.ReadOnlyAttribute(false), System.ComponentModel.DescriptionAttribute(""), System.ComponentModel.CategoryAttribute("Propiedades"), System.ComponentModel.DisplayNameAttribute("Incrustado")]
            public bool Incrustado
            {
                get { return Util.ToBoolean(this.dr["Incrustado"].ToString()); }
                set { this.dr["Incrustado"] = value; }
            }
            
            [System.ComponentModel.BrowsableAttribute(false), System.ComponentModel.ReadOnlyAttribute(true), System.ComponentModel.DescriptionAttribute(""), System.ComponentModel.CategoryAttribute("Propiedades"), System.ComponentModel.DisplayNameAttribute("DATOS")]
            public byte[] DATOS
            {
                get 
                {
                    // A database null is returned as null, so callers must test for null before
                    // using the bytes.
                    if (this.dr["DATOS"] == System.DBNull.Value)
                    {
                        return null;
                    }
                    else
                    {
                        return (byte[])this.dr["DATOS"];
                    }
                }
                set { this.dr["DATOS"] = value; }
            }

            [System.ComponentModel.BrowsableAttribute(true), System.ComponentModel.ReadOnlyAttribute(false), System.ComponentModel.DescriptionAttribute(""), System.ComponentModel.CategoryAttribute("Propiedades"), System.ComponentModel.DisplayNameAttribute("Notas")]
            public string Notas
            {
                get { return this.dr["Notas"].ToString(); }
                set { this.dr["Notas"] = value; }
            }

            public DateTime FechaAlerta
            {
                get 
                {   
                    // A null FechaAlerta is read as the current date and time.
                    if (dr["FechaAlerta"] == System.DBNull.Value)
                    {
                        return System.DateTime.Now;
                    }
                    else
                    {
                        return Util.ToDateTime(this.dr["FechaAlerta"].ToString()); 
                    }
                    
                }
                set { this.dr["FechaAlerta"] = value; }
            }

            public bool Recordar
            {
                get { return Util.ToBoolean(this.dr["Recordar"].ToString()); }
                set { this.dr["Recordar"] = value; }
            }

            public bool Leido
            {
                get { return Util.ToBoolean(this.dr["Leido"].ToString()); }
                set { this.dr["Leido"] = value; }
            }

            public bool Alerta
            {
                get { return Util.ToBoolean(this.dr["Alerta"].ToString()); }
                set { this.dr["Alerta"] = value; }
            }

            public string Comentario
            {
                get 
                {
                    return this.dr["Comentario"].ToString(); 
                }
                set { this.dr["Comentario"] = value; }
            }

            public int Minutos
            {
                get
                {
                    return Util.ToInt32(this.dr["Minutos"].ToString());
                }
                set { this.dr["Minutos"] = value; }            
            }


            /// <summary>
            /// Asigna los tipos de datos a la tabla
            /// </summary>
            private void AsignarTipos()
            {
                // Recorro una a una las columnas y la doy tipo          
                foreach (DataColumn dc in dt.Columns)
                {
                    dc.DataType = System.Type.GetType(dc.DataType.FullName);
                }
            }
            #endregion Fin Propiedades
        }


        public class GetListDocumentos
        {
            public DataTable dr;
            
            /// <param name="idGrupo">si es <0 no filtra por grupo</param>
            /// <param name="idDocumento">si es <0 no aplica ningún filtro</param>
            public GetListDocumentos(Util.cnnGest cnn, int idGrupo, int idDocumento, bool PasadasNoLeidas, bool PasadasLeidas, bool Futuras)
            {
                // sFecha is the present moment formatted by Util.FormatoFechaSQL; each date branch
                // below compares FechaAlerta with it.
                String sFecha = Util.FormatoFechaSQL(DateTime.Now);

                String strSQL = "SELECT ContenidoDoc.idDocumento, ContenidoDoc.idGrupo, ArbolDoc.Nombre AS Grupo, ContenidoDoc.Fecha, TiposDocumentos.Nombre AS Tipo, ContenidoDoc.Descripcion, ContenidoDoc.NomDocumento AS Documento, ContenidoDoc.Incrustado, ContenidoDoc.Notas ";
                // Both joins are LEFT JOINs, so documents without a type or group are still
                // returned with Tipo or Grupo empty.
                strSQL = strSQL + " FROM (ContenidoDoc LEFT JOIN TiposDocumentos ON ContenidoDoc.idTipoDoc = TiposDocumentos.idTipoDoc) LEFT JOIN ArbolDoc ON ContenidoDoc.idGrupo = ArbolDoc.idGrupo ";

                
                if (idGrupo >= 0)
                {
                    // With no date flag set, the only filter is the group, and documents are
                    // returned whether or not they have an alert.
                    if (!PasadasLeidas && !PasadasNoLeidas && !Futuras)
                    {
                        strSQL = strSQL + " WHERE (((ContenidoDoc.idGrupo)=" + idGrupo.ToString() + "))";
                    }
                    else
                    {
                        // Example, idGrupo 5 with PasadasNoLeidas and Futuras: WHERE (( (past
                        // alert And unread) Or (alert now or later) ) And idGrupo=5 And Alerta
                        // nonzero ).
                        strSQL = strSQL + " WHERE (( ";

                        // Unread means Leido equal to 0 or null; read means any nonzero Leido,
                        // tested as <0 or >0.
                        if (PasadasNoLeidas) strSQL = strSQL + "( ContenidoDoc.FechaAlerta < " + sFecha + " And ( ContenidoDoc.Leido=0 Or ContenidoDoc.Leido Is Null) ) ";
                        if (PasadasLeidas) strSQL = strSQL + ((PasadasNoLeidas) ? " Or " : "") + "( ContenidoDoc.FechaAlerta < " + sFecha + " And ( ContenidoDoc.Leido<0 Or ContenidoDoc.Leido>0 ) ) ";
                        // " Or " is inserted only when an earlier branch was written, so any mix
                        // of the three flags gives a valid expression.
                        if (Futuras) strSQL = strSQL + ((PasadasNoLeidas | PasadasLeidas) ? " Or " : "") + "( ContenidoDoc.FechaAlerta >= " + sFecha + " ) ";

                        strSQL = strSQL + " ) ";
                        strSQL = strSQL + " And ContenidoDoc.idGrupo=" + idGrupo.ToString();
                        // Whenever a date flag is given, only documents whose Alerta is nonzero
                        // are kept.
                        strSQL = strSQL + " And ( ContenidoDoc.Alerta<0 Or ContenidoDoc.Alerta>0 )";                                                
                        strSQL = strSQL + " ) ";
                    }                    
                }

                // When both ids are 0 or more, the document filter is joined to the first WHERE
                // clause with AND.
                if (idDocumento >= 0)
                {
                    // Example: idGrupo -1 and idDocumento 7 give WHERE
                    // (((ContenidoDoc.idDocumento)=7)); with both ids negative no WHERE is added
                    // and every document is listed.
                    strSQL = strSQL + ((idGrupo >= 0) ? " AND " : " WHERE ") + "(((ContenidoDoc.idDocumento)=" + idDocumento.ToString() + "))";
                }                            
                
                dr = dbUtil.GetDatosConsulta(cnn, strSQL, "Documentos", null); 
            }
        }

        public class GetAlertas
        {
            public System.Data.DataTable drAlertas;

            public GetAlertas(Util.cnnGest cnn)
            {
                try
                {
                    string strSQL = "SELECT ContenidoDoc.idDocumento, ContenidoDoc.Alerta, ContenidoDoc.Recordar, ContenidoDoc.Leido, ContenidoDoc.FechaAlerta, ContenidoDoc.Minutos, ContenidoDoc.Comentario ";
                    strSQL = strSQL + "FROM ContenidoDoc ";
                    // An alert is pending when Alerta and Recordar are both nonzero and Leido is 0
                    // or null.
                    strSQL = strSQL + "WHERE (((ContenidoDoc.Alerta)>0 Or (ContenidoDoc.Alerta)<0) AND ((ContenidoDoc.Recordar)>0 Or (ContenidoDoc.Recordar)<0) AND (([ContenidoDoc].[Leido])=0 Or ([ContenidoDoc].[Leido]) Is Null)) ";
                    // Oldest FechaAlerta first, so the most overdue alert is row 0.
                    strSQL = strSQL + "ORDER BY ContenidoDoc.FechaAlerta ";

                    drAlertas = dbUtil.GetDatosConsulta(cnn, strSQL, "Alertas", null);
                }
                catch (Exception ex)
                {
                    // Any exception goes on to the caller; drAlertas is not set in that case.
                    throw ex;
                }
            }
        }
        #endregion Fin Documentos

        #endregion Contactos


        /// <summary>
        /// cuantos documentos del grupo pedido tienen alerta
        /// </summary>
        /// <param name="idGrupo">0 si se quiere todos</param>
        public static int GetNumAlertasGrupo(Util.cnnGest cnn, int idGrupo)
        {
            DataTable dt = null;
            int r = 0;

            try
            {
                // The count is the number of rows returned; e.g. three documents of the group with
                // Alerta nonzero give 3.
                String strSQL = "SELECT ContenidoDoc.idGrupo, ContenidoDoc.Alerta FROM ContenidoDoc WHERE (((ContenidoDoc.idGrupo)=" + idGrupo.ToString() + ") AND ((ContenidoDoc.Alerta)>0 Or (ContenidoDoc.Alerta)<0))";
                
                // idGrupo 0 replaces the query with one over every group.
                if (idGrupo == 0) 
                {
                    strSQL = "SELECT ContenidoDoc.idGrupo, ContenidoDoc.Alerta FROM ContenidoDoc WHERE (((ContenidoDoc.Alerta)>0 Or (ContenidoDoc.Alerta)<0))";
                }

                dt = dbUtil.GetDatosConsulta(cnn,  strSQL, "GetNumAlertasGrupo", null);
                if (dt != null && dt.Rows.Count > 0)
                {
                    r = dt.Rows.Count;
                }                
            }
            catch { }
            
            // Any failure or empty result leaves r at 0, so callers can't tell an error from a
            // group without alerts.
            return r;
        }

        /// <summary>
        /// Marcar un documento con alerta como leido cancelando su alerta
        /// </summary>
        public static void LeeAlerta(Util.cnnGest cnn, int idDocumento)
        {
            // A null connection or id 0 does nothing; id 0 would otherwise create a new document.
            if (cnn == null || idDocumento == 0) return;

            try
            {
                // Loading a missing document throws inside the constructor and the catch below
                // swallows it; Guardar reports its own save errors and returns false.
                Documentos D = new Documentos(cnn, idDocumento);
                D.Leido = true;
                D.Guardar();
            }
            catch { }
        }

        /// <summary>
        /// Contract implemented by Documentos; idDocumento is read-only because the id only comes
        /// from the database.
        /// </summary>
        public interface IDocumentos
        {
            int idDocumento { get; }
            int idGrupo { get; set; }
            int idTipoDoc { get; set; }
            string Descripcion { get; set; }
            string NomDocumento { get; set; }
            DateTime Fecha { get; set; }
            bool Incrustado { get; set; }
            byte[] DATOS { get; set; }
            string Notas { get; set; }
            bool Alerta { get; set; }
            DateTime FechaAlerta { get; set; }
            bool Recordar { get; set; }
            bool Leido { get; set; }
            int Minutos { get; set; }
            string Comentario { get; set; }
        }

        /// <summary>
        /// Implemented by GrpDoc, which writes to its row, and by GrpDocEnListado, whose setters
        /// throw; idGrupo is read-only in both.
        /// </summary>
        public interface IGrpDoc
        {
            string Nombre { get; set; }
            int idPadre { get; set; }
            string Descripcion { get; set; }
            int Orden { get; set; }
            int idGrupo { get; }
        }
    }
}
