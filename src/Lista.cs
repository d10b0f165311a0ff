/*
 * Loads one row of a database table chosen by name into an OleDb-backed DataTable and exposes its
 * columns as typed properties that can be read, edited, inserted or deleted. Each constructor
 * builds a SELECT, fills dt, runs AsignarTipos, chooses or creates the row held in dr, and then
 * derives the change commands through CrearComandoUpdate. Guardar and Borrar send dt's pending
 * changes back through the same adapter. For a row created by GetLista, the RowUpdated handler
 * copies the new identity value into the key column and into NewIde.
 */
namespace UtilNET
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    public class Lista : ILista
    {
        /// <summary>
        /// Table filled by the constructor's query. Borrar works on its first row, and Guardar
        /// sends every pending change in it.
        /// </summary>
        public DataTable dt;
        /// <summary>
        /// Current row behind every property, either a fresh Added row from GetLista or the first
        /// row a lookup returned.
        /// </summary>
        public DataRow dr;
        /// <summary>
        /// Adapter built over the constructor's SELECT, whose text also drives the commands
        /// generated in CrearComandoUpdate.
        /// </summary>
        public OleDbDataAdapter da;

        public Util.cnnGest db;

        public String IDLista = "";
        public String NombreLista = "";
        /// <summary>
        /// Key of the current row: 0 for a blank row until Actualizando stores the identity after
        /// an insert, otherwise taken from the constructor's id argument or from the found row's
        /// key.
        /// </summary>
        public Int32 NewIde;

        /// <summary>
        /// Prepares an unsaved blank row for the named table, with its key column named by
        /// NameIDLista.
        /// </summary>
        public Lista(Util.cnnGest cnn, String NameLista, String NameIDLista)
        {
            db = cnn;

            GetLista(NameLista, NameIDLista);
        }

        /// <summary>
        /// Queries for key 0 to get the table schema, then appends a new row with starting values
        /// picked by table name. Every table except ValTerritorios gets an empty Nombre, and the
        /// tables listed below also get their own columns preset. The row is in the Added state, so
        /// the next Guardar sends an INSERT.
        /// </summary>
        public void GetLista(String NameLista, String NameIDLista)
        {
            NombreLista = NameLista;
            IDLista = NameIDLista;
            dt = new DataTable(NameLista.ToString());
            var q = dbUtil.FiltraSQL("SELECT * FROM " + NameLista.ToString() + " WHERE " + NameIDLista.ToString() + "=0");
            da = new OleDbDataAdapter(q, db.cnn);
            // AddWithKey also loads key and read-only column info into dt, which is why
            // Actualizando has to lift ReadOnly before writing the identity.
            da.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            da.Fill(dt);
			// Column types are settled before NewRow, so the blank row is built against the final
			// schema.
			AsignarTipos();
			dr = dt.NewRow();
            if(NameLista.ToString()!="ValTerritorios") dr["Nombre"] = "";
            if(NameLista.ToString()=="CPostales")
            {
                dr["idPoblacion"] = 0;
                dr["idProvincia"] = 0;
            }
            if(NameLista.ToString()=="CategoriasNotas") dr["Color"] = 0;
            if(NameLista.ToString()=="Codigos") dr["Descripcion"] = "";
            if(NameLista.ToString()=="CamposProd" || NameLista.ToString()=="CamposSeg" || NameLista.ToString()=="CamposOper" || NameLista.ToString()=="CamposContac")
            {
                dr["Descripcion"] = "";
                dr["Tipo"] = 0;
                dr["Mostrar"] = true;
                dr["Decimales"] = 0;
            }
            if(NameLista.ToString()=="TiposCaractVivi" || NameLista.ToString()=="TiposPlanPagoProd" )dr["Mostrar"] = true;
            if(NameLista.ToString()=="TiposDistribVivi")
            {
                dr["Mostrar"] = true;
                dr["Tipo"] = 0;
            }
            if(NameLista.ToString()=="TiposPlanPagoProd" || NameLista.ToString()=="TiposVivienda") dr["Tipo"] = 0;
            if(NameLista.ToString()=="TipologiaSolar" || NameLista.ToString()=="GrupoEntidad") dr["Tipo"] = 1;
            if(NameLista.ToString()=="Territorios")
            {
                dr["Tipo"] = 0;
                dr["idPadre"] = 0;
            }
            if(NameLista.ToString()=="ValTerritorios")
            {
                dr["idTerritorio"] = 0;
                dr["IBITipGrav"] = 0d;
                dr["IBIBonif"] = 0d;
                dr["LicActImporte"] = 0d;
                dr["ITTipGrav"] = 0d;
                dr["ICIODerriboTipGrav"] = 0d;
                dr["ICIOdifTipGrav"] = 0d;
                dr["LPViviCuota"] = 0d;
                dr["LPAparCuota"] = 0d;
                dr["ITPObraPorc"] = 0d;
                dr["ITPPropPorc"] = 0d;
                dr["ITPHipoPorc"] = 0d;
                dr["CertImporte"] = 0d;
                dr["LFIImp"] = 0d;
                dr["ITPTPOPorc"] = 0d;
                dr["ANEscImp"] = 0d;
                dr["ANFormImp"] = 0d;
                dr["ANONImp"] = 0d;
                dr["ANDHImp"] = 0d;
                dr["ARInsImp"] = 0d;
                dr["ARFormImp"] = 0d;
                dr["ARONImp"] = 0d;
                dr["ARDHImp"] = 0d;
                dr["VPOPorc"] = 0d;
            }
            if(NameLista.ToString()=="MBE") dr["Valor"] = 0d;
			dt.Rows.Add(dr);
            // Stays 0 until Actualizando records the generated key after the first successful
            // insert.
            NewIde = 0;
            CrearComandoUpdate();
            // The identity handler is attached only on this path, so rows loaded by the other
            // constructors never update NewIde on save.
            da.RowUpdated += Actualizando;
            return;
        }
        
		/// <summary>
		/// Loads the row whose key column equals idLista and throws if none exists. The argument
		/// becomes NewIde.
		/// </summary>
		public Lista(Util.cnnGest cnn, String NameLista, String NameIDLista, Int32 idLista)
		{
			db = cnn;
			NombreLista = NameLista;
			IDLista = NameIDLista;
			dt = new DataTable(NameLista.ToString());
			var q =dbUtil.FiltraSQL("SELECT * FROM " + NameLista.ToString() + " WHERE " + NameIDLista.ToString() + "=" + idLista.ToString());
			da = new OleDbDataAdapter(q, db.cnn);
			da.Fill(dt);
			AsignarTipos();
            if(dt.Rows.Count==0) throw new Exception("No se ha encontrado el elemento en la lista");
			dr = dt.Rows[0];
			NewIde = idLista;
			CrearComandoUpdate();
            return;
		}

        /// <summary>
        /// Selects by the idTerritorio column alone and takes the first match. NewIde comes from
        /// the idLista argument rather than from the row.
        /// </summary>
        public Lista(Util.cnnGest cnn, String NameLista, String NameIDLista, Int32 idLista, Int32 Tipo, Int32 idTerritorio)
        {
            db = cnn;
            NombreLista = NameLista;
            IDLista = NameIDLista;
            dt = new DataTable(NameLista.ToString());
            var q = dbUtil.FiltraSQL("SELECT * FROM " + NameLista.ToString() + " WHERE idTerritorio =" + idTerritorio.ToString());
            da = new OleDbDataAdapter(q, db.cnn);
            da.Fill(dt);
            AsignarTipos();
            if(dt.Rows.Count==0) throw new Exception("No se ha encontrado el elemento en la lista");
            dr = dt.Rows[0];
            NewIde = idLista;
            CrearComandoUpdate();
            return;
        } 
        
        /// <summary>
        /// Finds a row by exact name through a positional ? parameter. For Productos the match is
        /// on Codigo instead, and only idProducto and Codigo are loaded, so properties for other
        /// columns cannot be used on that instance.
        /// </summary>
        public Lista(Util.cnnGest cnn, String NameLista, String NameIDLista, String Nombre)
        {
            db = cnn;
            NombreLista = NameLista;
            IDLista = NameIDLista;
            dt = new DataTable(NameLista.ToString());
            var q = "";
            if(NameLista=="Productos"){
                q = dbUtil.FiltraSQL("SELECT Productos.idProducto, Productos.Codigo FROM " + NameLista.ToString() + " WHERE Codigo=?");
            }else{
                q = dbUtil.FiltraSQL("SELECT * FROM " + NameLista.ToString() + " WHERE Nombre=?");
            }
            var cmdSel = new OleDbCommand(q, db.cnn);
            // OleDb binds parameters by position, so the @Nombre label does not have to match
            // anything in the SQL text.
            cmdSel.Parameters.AddWithValue("@Nombre", Nombre.ToString());
            da = new OleDbDataAdapter(cmdSel);
            da.Fill(dt);
            AsignarTipos();
            if(dt.Rows.Count==0) throw new Exception("No se ha encontrado el elemento");
            dr = dt.Rows[0];
            // No idLista parameter exists here, so this reads the idLista property, that is, the
            // key of the row just found.
            NewIde = idLista;
            CrearComandoUpdate();
            return;
        }
        
        /// <summary>
        /// Like the name lookup, but the row must also have the given Tipo. The name is passed as a
        /// parameter and Tipo is written into the SQL text.
        /// </summary>
        public Lista(Util.cnnGest cnn, String NameLista, String NameIDLista, String Nombre, Int32 Tipo)
        {
            db = cnn;
            NombreLista = NameLista;
            IDLista = NameIDLista;
            dt = new DataTable(NameLista.ToString());
            var q = dbUtil.FiltraSQL("SELECT * FROM " + NameLista.ToString() + " WHERE Nombre=? AND Tipo=" + Tipo.ToString() + "");
            var cmdSel = new OleDbCommand(q, db.cnn);
            cmdSel.Parameters.AddWithValue("@Nombre", Nombre.ToString());
            da = new OleDbDataAdapter(cmdSel);
            da.Fill(dt);
            AsignarTipos();
            if(dt.Rows.Count==0) throw new Exception("No se ha encontrado el elemento");
            dr = dt.Rows[0];
            // Reads the found row's key through the idLista property.
            NewIde = idLista;
            CrearComandoUpdate();
            return;
        }
        
        /// <summary>
        /// Takes the first row with the given Tipo, whatever its key. NewIde comes from the idLista
        /// argument.
        /// </summary>
        public Lista(Util.cnnGest cnn, String NameLista, String NameIDLista, Int32 idLista, Int32 Tipo)
        {
            db = cnn;
            NombreLista = NameLista;
            IDLista = NameIDLista;
            dt = new DataTable(NameLista.ToString());
            var q = dbUtil.FiltraSQL("SELECT * FROM " + NameLista.ToString() + " WHERE Tipo=" + Tipo.ToString());
            da = new OleDbDataAdapter(q, db.cnn);
            da.Fill(dt);
            AsignarTipos();
            if(dt.Rows.Count==0) throw new Exception("No se ha encontrado el elemento en la lista");
            dr = dt.Rows[0];
            NewIde = idLista;
            CrearComandoUpdate();
            return;
        }  

        /// <summary>
        /// OleDbCommandBuilder derives UPDATE, INSERT and DELETE from the adapter's SELECT, so it
        /// has to run after da exists. Generating UPDATE and DELETE fails when that SELECT returns
        /// no key or unique column.
        /// </summary>
        private void CrearComandoUpdate()
        {
			var cmb = new OleDbCommandBuilder(da);
			da.UpdateCommand = cmb.GetUpdateCommand();
			da.InsertCommand = cmb.GetInsertCommand();
			da.DeleteCommand = cmb.GetDeleteCommand();
        }
        
		/// <summary>
		/// Marks dt.Rows[0] deleted and sends the change. On failure it reports through
		/// Util.MessageError and returns false. A row that was never saved is simply dropped from
		/// dt by Delete, and no SQL is sent.
		/// </summary>
		public bool Borrar()
		{
			bool devolver = false;
			try
			{
                dt.Rows[0].Delete();
                da.Update(dt);
                dt.AcceptChanges();
                devolver= true;
			}
			catch (Exception exp)
			{
                Util.MessageError(exp, true);
			}
			return devolver;
		}
		
		/// <summary>
		/// Outside ValTerritorios, writes the trimmed name back to the row before saving. For
		/// example, "  Rojo " is stored as "Rojo", while "   " makes it return false without
		/// contacting the database. Update then runs INSERT or UPDATE according to the row's state.
		/// </summary>
		public bool Guardar()
		{
			bool devolver = false;
			if(NombreLista!="ValTerritorios"){
				Nombre = Nombre.Trim();
				if(Nombre.Length==0) return devolver;
			}
			try
			{
                da.Update(dt);
                dt.AcceptChanges();
                devolver = true;
			}
			catch (Exception exp)
			{
                Util.MessageError(exp, true);
			}
            return devolver;
        }

        public void Actualizando(Object sender, OleDbRowUpdatedEventArgs e)
        {
            OleDbConnection cnn1 = null;
            cnn1 = db.cnn;
            OleDbCommand cmd = new OleDbCommand("SELECT @@IDENTITY AS " + IDLista.ToString(), cnn1);
            if(e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Insert)
            {
                NewIde = Util.ToInt32(cmd.ExecuteScalar().ToString());
                var colId = e.Row.Table.Columns[IDLista.ToString()];
                // The key column may be read-only once the schema comes from AddWithKey. Its flag
                // is lifted only for this write and then put back.
                bool soloLectura = colId.ReadOnly;
                colId.ReadOnly = false;
                e.Row[colId] = NewIde;
                colId.ReadOnly = soloLectura;
            }
        }

        /// <summary>
        /// Each property reads and writes dr by column name, so it works only on tables that have
        /// that column; otherwise the DataRow indexer throws. Getters go through ToString and the
        /// Util converters, and setters leave type conversion to the DataColumn.
        /// </summary>
        public String Nombre
        {
            get{return dr["Nombre"].ToString();}
            set{dr["Nombre"] = value;}
        }   
        
        public Int32 idPoblacion
        {
            get{return Util.ToInt32(dr["idPoblacion"].ToString());}
            set{dr["idPoblacion"] = value;}
        }

        public Int32 idProvincia
        {
            get{return Util.ToInt32(dr["idProvincia"].ToString());}
            set{dr["idProvincia"] = value;}
        }

        public String Descripcion
        {
            get{return dr["Descripcion"].ToString();}
            set{dr["Descripcion"] = value;}
        }

        public Int32 Color
        {
            get{ return Util.ToInt32(dr["Color"].ToString()); }
            set{ dr["Color"] = value; }
        }

        public Int32 Tipo
        {
            get{ return Util.ToInt32(dr["Tipo"].ToString()); }
            set{ dr["Tipo"] = value; }
        }

        public Boolean Mostrar
        {
            get{ return Util.ToBoolean(dr["Mostrar"].ToString()); }
            set{ dr["Mostrar"] = value; }
        }

        public Int32 Decimales
        {
            get{ return Util.ToInt32(dr["Decimales"].ToString()); }
            set{ dr["Decimales"] = value; }
        }

        public Int32 idPadre
        {
            get{ return Util.ToInt32(dr["idPadre"].ToString()); }
            set{ dr["idPadre"] = value; }
        }

        public Int32 idTerritorio
        {
            get{ return Util.ToInt32(dr["idTerritorio"].ToString()); }
            set{ dr["idTerritorio"] = value; }
        }

        /// <summary>
        /// The Double properties from here down follow the same pattern. ValTerritorios presets all
        /// of them except Valor, which only MBE presets, to 0d.
        /// </summary>
        public Double Valor
        {
            get{ return Util.ToDouble(dr["Valor"].ToString()); }
            set{ dr["Valor"] = value; }
        }

        public Double IBITipGrav
        {
            get{ return Util.ToDouble(dr["IBITipGrav"].ToString()); }
            set{ dr["IBITipGrav"] = value; }
        }
        
        public Double IBIBonif
        {
            get{ return Util.ToDouble(dr["IBIBonif"].ToString()); }
            set{ dr["IBIBonif"] = value; }
        }

        public Double LicActImporte
        {
            get{ return Util.ToDouble(dr["LicActImporte"].ToString()); }
            set{ dr["LicActImporte"] = value; }
        }

        public Double ITTipGrav
        {
            get{ return Util.ToDouble(dr["ITTipGrav"].ToString()); }
            set{ dr["ITTipGrav"] = value; }
        }

        public Double ICIODerriboTipGrav
        {
            get{ return Util.ToDouble(dr["ICIODerriboTipGrav"].ToString()); }
            set{ dr["ICIODerriboTipGrav"] = value; }
        }

        public Double ICIOdifTipGrav
        {
            get{ return Util.ToDouble(dr["ICIOdifTipGrav"].ToString()); }
            set{ dr["ICIOdifTipGrav"] = value; }
        }

        public Double LPViviCuota
        {
            get{ return Util.ToDouble(dr["LPViviCuota"].ToString()); }
            set{ dr["LPViviCuota"] = value; }
        }

        public Double LPAparCuota
        {
            get{ return Util.ToDouble(dr["LPAparCuota"].ToString()); }
            set{ dr["LPAparCuota"] = value; }
        }
        
        public Double ITPObraPorc
        {
            get{ return Util.ToDouble(dr["ITPObraPorc"].ToString()); }
            set{ dr["ITPObraPorc"] = value; }
        }
        
        public Double ITPPropPorc
        {
            get{ return Util.ToDouble(dr["ITPPropPorc"].ToString()); }
            set{ dr["ITPPropPorc"] = value; }
        }
        
        public Double ITPHipoPorc
        {
            get{ return Util.ToDouble(dr["ITPHipoPorc"].ToString()); }
            set{ dr["ITPHipoPorc"] = value; }
        }

        public Double CertImporte
        {
            get{ return Util.ToDouble(dr["CertImporte"].ToString()); }
            set{ dr["CertImporte"] = value; }
        }

        public Double LFIImp
        {
            get{ return Util.ToDouble(dr["LFIImp"].ToString()); }
            set{ dr["LFIImp"] = value; }
        }
        
        public Double ITPTPOPorc
        {
            get{ return Util.ToDouble(dr["ITPTPOPorc"].ToString()); }
            set{ dr["ITPTPOPorc"] = value; }
        }

        public Double ANEscImp
        {
            get{ return Util.ToDouble(dr["ANEscImp"].ToString()); }
            set{ dr["ANEscImp"] = value; }
        }

        public Double ANFormImp
        {
            get{ return Util.ToDouble(dr["ANFormImp"].ToString()); }
            set{ dr["ANFormImp"] = value; }
        }

        public Double ANONImp
        {
            get{ return Util.ToDouble(dr["ANONImp"].ToString()); }
            set{ dr["ANONImp"] = value; }
        }

        public Double ANDHImp
        {
            get{ return Util.ToDouble(dr["ANDHImp"].ToString()); }
            set{ dr["ANDHImp"] = value; }
        }
        
        public Double ARInsImp
        {
            get{ return Util.ToDouble(dr["ARInsImp"].ToString()); }
            set{ dr["ARInsImp"] = value; }
        }

        public Double ARFormImp
        {
            get{ return Util.ToDouble(dr["ARFormImp"].ToString()); }
            set{ dr["ARFormImp"] = value; }
        }

        public Double ARONImp
        {
            get{ return Util.ToDouble(dr["ARONImp"].ToString()); }
            set{ dr["ARONImp"] = value; }
        }

        public Double ARDHImp
        {
            get{ return Util.ToDouble(dr["ARDHImp"].ToString()); }
            set{ dr["ARDHImp"] = value; }
        }
        
        public Double VPOPorc
        {
            get{ return Util.ToDouble(dr["VPOPorc"].ToString()); }
            set{ dr["VPOPorc"] = value; }
        }

		/// <summary>
		/// Read-only key of the current row, taken from the column named by IDLista. The
		/// name-lookup constructors use it to fill NewIde.
		/// </summary>
		public Int32 idLista
		{
            get{ return Util.ToInt32(dr[IDLista.ToString()].ToString()); }
		}

		/// <summary>
		/// Reassigns each column's DataType from the type found by its own full name. It runs after
		/// Fill and before any row is created or read.
		/// </summary>
		private void AsignarTipos()
		{
			for(int t = 0; t<dt.Columns.Count; t++)
			{
				dt.Columns[t].DataType = Type.GetType(dt.Columns[t].DataType.FullName);
			}
		}
    }
}
