/*
 * Builds SQL text for lookup tables and runs it through dbUtil.GetDatosConsulta, leaving the
 * result in each class's public dr field. Every class does its work in its constructor, either
 * directly or through a method that uses the stored connection, so a caller only constructs the
 * object and then reads its public fields. GetDataSetLista fills lists for combo boxes.
 * GetNameLista and GetIdLista translate between an id and a name or code, in opposite directions.
 * The remaining classes load fixed column sets for configured products, territories and MBE.
 */
using System;
using System.Data;

namespace UtilNET
{
    /// <summary>
    /// Obtenemos las listas para los combobox
    /// </summary>
    public class GetDataSetLista
    {
        /// <summary>
        /// Holds the query result; for ArbolDoc it also ends with one extra blank row appended
        /// after the query.
        /// </summary>
        public DataTable dr;
        /// <summary>
        /// NameLista is used both as the table name and, when All is false, as the alias of the
        /// single returned column. For example ("Paises", false) gives "SELECT Nombre as Paises
        /// FROM Paises ORDER BY Nombre".
        /// </summary>
        public GetDataSetLista(Util.cnnGest db, string NameLista, bool All, Boolean PorPais = true)
        {
            try
            {
                string sql = "";
                // Each case picks the columns and ordering for a known table; any other name falls
                // to default, which expects the table to have a Nombre column.
                switch (NameLista)
                {
                    // The LEFT JOINs keep postal codes that have no matching population or
                    // province, and those rows get null names.
                    case "CPostales":
                        if (All)
                            sql = "SELECT CPostales.idCP, CPostales.Nombre AS Código, Poblaciones.Nombre AS Población, Provincias.Nombre AS Província FROM (CPostales LEFT JOIN Poblaciones ON CPostales.idPoblacion = Poblaciones.idPoblacion) LEFT JOIN Provincias ON CPostales.idProvincia = Provincias.idProvincia ORDER BY CPostales.Nombre, Provincias.Nombre, Poblaciones.Nombre";
                        else
                            sql = "SELECT Nombre as " + NameLista.ToString() + " FROM " + NameLista.ToString() + " ORDER BY Nombre";
                        break;
                    // Usuarios has no Nombre column, so both its query and its sort use Login.
                    case "Usuarios":
                        if (All)
                            sql = "SELECT * FROM " + NameLista.ToString() + " ORDER BY Login";
                        else
                            sql = "SELECT Login as " + NameLista.ToString() + " FROM " + NameLista.ToString() + " ORDER BY Login";
                        break;
                    // Both modes sort by Tipo and then id, so the rows stay grouped by type
                    // instead of being sorted alphabetically.
                    case "TipologiaSolar":
                        if (All)
                            sql = "SELECT * FROM " + NameLista.ToString() + " ORDER BY Tipo, idTipologiaSolar";
                        else
                            sql = "SELECT Nombre as " + NameLista.ToString() + " FROM " + NameLista.ToString() + " ORDER BY Tipo, idTipologiaSolar"; ;
                        break;
                    // All is ignored here: every column is always returned.
                    case "GrupoEntidad":
                        sql = "SELECT * FROM " + NameLista.ToString() + " ORDER BY Tipo, idGrupoEntidad";
                        break;
                    case "TiposDistribVivi":
                        if (All)
                            sql = "SELECT * FROM " + NameLista.ToString() + " ORDER BY idTiposDistribVivi";
                        else
                            sql = "SELECT Nombre as " + NameLista.ToString() + " FROM " + NameLista.ToString() + " ORDER BY Nombre";
                        break;
                    case "TiposVivienda":
                        if (All)
                            sql = "SELECT * FROM " + NameLista.ToString() + " ORDER BY idTipoVivienda";
                        else
                            sql = "SELECT Nombre as " + NameLista.ToString() + " FROM " + NameLista.ToString() + " ORDER BY Nombre";
                        break;
                    case "TiposCaractVivi":
                        if (All)
                            sql = "SELECT * FROM " + NameLista.ToString() + " ORDER BY idTiposCaractVivi";
                        else
                            sql = "SELECT Nombre as " + NameLista.ToString() + " FROM " + NameLista.ToString() + " ORDER BY Nombre";
                        break;
                    case "TiposPlanPagoProd":
                        if (All)
                            sql = "SELECT * FROM " + NameLista.ToString() + " ORDER BY idTiposPlanPagoProd";
                        else
                            sql = "SELECT Nombre as " + NameLista.ToString() + " FROM " + NameLista.ToString() + " ORDER BY Nombre";
                        break;
                    case "TipologiaSolarCRM":
                        if (All)
                            sql = "SELECT * FROM " + NameLista.ToString() + " ORDER BY Tipo, idTipologiaSolar";
                        else
                            sql = "SELECT Nombre as " + NameLista.ToString() + " FROM " + NameLista.ToString() + " ORDER BY Tipo, idTipologiaSolar";
                        break;
                    // Sorted descending, unlike the other lists.
                    case "Codigos":
                        if (All)
                            sql = "SELECT * FROM " + NameLista.ToString() + " ORDER BY Nombre DESC";
                        else
                            sql = "SELECT Nombre as " + NameLista.ToString() + " FROM " + NameLista.ToString() + " ORDER BY Nombre DESC";
                        break;
                    // With All, only idGrupo and Nombre are selected, so the table has exactly the
                    // two columns that the added row fills.
                    case "ArbolDoc":
                        if (All)
                            sql = "SELECT idGrupo, Nombre FROM " + NameLista.ToString() + " ORDER BY Nombre";
                        else
                            sql = "SELECT Nombre as " + NameLista.ToString() + " FROM " + NameLista.ToString() + " ORDER BY Nombre";
                        break;
                    default:
                        if (All)
                            sql = "SELECT * FROM " + NameLista.ToString() + " ORDER BY Nombre";
                        else
                            sql = "SELECT Nombre as " + NameLista.ToString() + " FROM " + NameLista.ToString() + " ORDER BY Nombre";
                        break;
                }
                dr = dbUtil.GetDatosConsulta(db, sql, NameLista, null);
                // The blank row is added after the ordered query, so it comes last in the table.
                if (NameLista == "ArbolDoc" && All == true)
                {
                    // The values follow the column order: idGrupo 0, Nombre " ".
                    dr.Rows.Add(new Object[] { 0, " " });
                }
                else if (NameLista == "ArbolDoc" && All == false)
                {
                    // A single value, because with All false the table has only the one aliased
                    // column.
                    dr.Rows.Add(new Object[] { " " });
                }
            }
            catch
            {
                // Any failure, including a null dr reaching Rows.Add, becomes this generic
                // exception without the original one attached.
                throw new Exception("No se ha encontrado ningún elemento");
            }
        }
    }

    /// <summary>
    /// Obtenemos el nombre de la lista 
    /// </summary>
    public class GetNameLista
    {
        public DataTable dr;
        /// <summary>
        /// Stays "" when no row matches or when reading the row fails.
        /// </summary>
        public string Nombre = "";

        public GetNameLista(Util.cnnGest db, string NameLista, string NameIDLista, int idLista)
        {
            // The id is inserted as an unquoted number. For example ("Provincias", "idProvincia",
            // 8) gives "SELECT * FROM Provincias WHERE idProvincia=8".
            string sql = "SELECT * FROM " + NameLista.ToString() + " WHERE " + NameIDLista + "=" + idLista.ToString();
            // This call is outside the try, so errors from the query reach the caller; only errors
            // while reading the row are swallowed.
            dr = dbUtil.GetDatosConsulta(db, sql, NameLista, null);
            try
            {
                if (dr != null && dr.Rows.Count > 0)
                {
                    // Productos is read by its Codigo column instead of Nombre.
                    if (NameLista.ToString() == "Productos")
                        Nombre = Util.GetValdb(dr.Rows[0], "Codigo", "");
                    else
                        Nombre = Util.GetValdb(dr.Rows[0], "Nombre", "");
                }
            }
            catch { }
        }
    }

    /// <summary>
    /// Obtenemos el id de la lista 
    /// </summary>
    public class GetIdLista
    {
        public DataTable dr;
        /// <summary>
        /// Left at 0 when no row is found.
        /// </summary>
        public int idLista;
        /// <summary>
        /// Kept so that GetDatosIdLista can run again on the same instance. Each call replaces dr,
        /// but idLista changes only when a row is found, so a lookup that misses keeps the previous
        /// id.
        /// </summary>
        public Util.cnnGest db;

        public GetIdLista(Util.cnnGest cnn, string NameLista, string NameIDLista, string Nombre)
        {
            db = cnn;
            GetDatosIdLista(NameLista, NameIDLista, Nombre);
        }

        public void GetDatosIdLista(string NameLista, string NameIDLista, string Nombre)
        {
            string sql = "";
            // Productos and Licencias match on their code column, and every other table matches on
            // Nombre.
            switch (NameLista)
            {
                // The value goes between double quotes, with its double and single quotes doubled,
                // and the whole text goes through dbUtil.FiltraSQL. For example, Codigo A"B
                // becomes Codigo="A""B".
                case "Productos": sql = dbUtil.FiltraSQL("SELECT Productos.idProducto, Productos.Codigo FROM " + NameLista.ToString() + " WHERE Codigo=\"" + Nombre.ToString().Replace("\"", "\"\"").Replace("'", "''") + "\""); break;
                case "Licencias": sql = dbUtil.FiltraSQL("SELECT Licencias.idLicencia, Licencias.CodLicencia FROM " + NameLista.ToString() + " WHERE CodLicencia=\"" + Nombre.ToString().Replace("\"", "\"\"").Replace("'", "''") + "\""); break;
                default: sql = dbUtil.FiltraSQL("SELECT * FROM " + NameLista.ToString() + " WHERE Nombre=\"" + Nombre.ToString().Replace("\"", "\"\"").Replace("'", "''") + "\""); break;
            }
            dr = dbUtil.GetDatosConsulta(db, sql, NameLista, null);
            try
            {
                if (dr != null && dr.Rows.Count > 0)
                {
                    // Only the first row is read. The query has no ORDER BY, so with duplicate
                    // names the chosen id is whichever row the database returns first.
                    idLista = Util.GetValdb(dr.Rows[0], NameIDLista, 0);
                }

            }
            catch { }
        }
    }

    /// <summary>
    /// Obtenemos el id de la lista 
    /// </summary>
    public class GetIdListaConfigProd
    {
        public DataTable dr;
        public int idLista;
        public Util.cnnGest db;

        public GetIdListaConfigProd(Util.cnnGest cnn, int idProducto, string NameLista, string NameIDLista, string Nombre)
        {
            db = cnn;
            GetDatosIdLista(idProducto, NameLista, NameIDLista, Nombre);
        }

        public void GetDatosIdLista(int idProducto, string NameLista, string NameIDLista, string Nombre)
        {
            // The query always reads ConfigProductos; NameLista only names the result table, and
            // NameIDLista names the column read for the id.
            string sql = "SELECT * FROM ConfigProductos";
            // The row must match both the product id and the code, quoted in the same way as in
            // GetIdLista.
            sql = sql + " WHERE ConfigProductos.idProducto=" + idProducto.ToString() + " And Codigo=\"" + Nombre.ToString().Replace("\"", "\"\"").Replace("'", "''") + "\"";
            dr = dbUtil.GetDatosConsulta(db, sql, NameLista, null);
            try
            {
                if (dr != null && dr.Rows.Count > 0)
                {
                    idLista = Util.GetValdb(dr.Rows[0], NameIDLista, 0);
                }

            }
            catch { }
        }
    }

    /// <summary>
    /// Obtenemos el id de la lista de los territorios
    /// </summary>
    public class GetListaTerritorios
    {
        public DataTable dr;
        public int idLista;
        public Util.cnnGest db;

        public GetListaTerritorios(Util.cnnGest cnn, int Tipo, int idPadre)
        {
            db = cnn;
            GetDatosIdLista(Tipo, idPadre);
        }

        public void GetDatosIdLista(int Tipo, int idPadre)
        {
            string sql = "SELECT idTerritorio, idPadre, Tipo, Nombre";
            sql += " FROM Territorios";
            // Selects the children of one parent at one level; for example Tipo 2 and idPadre 5
            // gives "WHERE (Tipo = 2) AND (idPadre = 5)".
            sql = sql + " WHERE (Tipo = " + Tipo.ToString() + ") AND (idPadre = " + idPadre.ToString() + ")";
            sql += " ORDER BY Nombre";
            dr = dbUtil.GetDatosConsulta(db, sql, "Territorios", null);
        }
    }

    /// <summary>
    /// Obtenemos los datos de los territorios
    /// </summary>
    public class GetListaDatosTerritorios
    {
        public DataTable dr;
        public int idLista;
        public Util.cnnGest db;

        public GetListaDatosTerritorios(Util.cnnGest cnn, TerritorioEnum Tipo, int idTerritorio)
        {
            db = cnn;
            GetDatosIdLista(Tipo, idTerritorio);
        }

        public void GetDatosIdLista(TerritorioEnum Tipo, int idTerritorio)
        {
            string sql = string.Empty;

            // Municipio and Comunidad read different tax columns from the same ValTerritorios
            // table.
            if (Tipo == TerritorioEnum.Municipio)
            {
                sql = "SELECT idValor, idTerritorio, IBITipGrav, IBIBonif, LicActImporte, ITTipGrav, ICIODerriboTipGrav, ICIOdifTipGrav, LPViviCuota, LPAparCuota";
                sql += " FROM ValTerritorios";
                sql = sql + " WHERE     (idTerritorio = " + idTerritorio.ToString() + ")";

            }
            if (Tipo == TerritorioEnum.Comunidad)
            {
                sql = "SELECT     idValor, idTerritorio, ITPObraPorc, ITPPropPorc, ITPHipoPorc, CertImporte, LFIImp, ITPTPOPorc, ";
                sql += " ANEscImp, ANFormImp, ANONImp, ANDHImp, ARInsImp, ARFormImp, ARONImp, ARDHImp, VPOPorc";
                sql += " FROM ValTerritorios";
                sql = sql + " WHERE     (idTerritorio = " + idTerritorio.ToString() + ")";

            }

            // For any other TerritorioEnum value sql stays empty, no query runs, and dr keeps its
            // previous value, which is null on the first call.
            if (sql != string.Empty)
                dr = dbUtil.GetDatosConsulta(db, sql, "ValTerritorios", null);
        }
    }

    /// <summary>
    /// Obtenemos los datos del MBE
    /// </summary>
    public class GetListaMBE
    {
        public DataTable dr;
        public int idLista;
        public Util.cnnGest db;

        public GetListaMBE(Util.cnnGest cnn)
        {
            db = cnn;
            GetDatosIdLista();
        }

        public void GetDatosIdLista()
        {
            string sql = string.Empty;
            // The aliases mean callers find the columns as NombreMBE and ValorMBE, not Nombre and
            // Valor.
            sql = "SELECT idMBE, Nombre As NombreMBE, Valor As ValorMBE";
            sql += " FROM MBE";


            // sql is always set just above, so the query always runs.
            if (sql != string.Empty)
                dr = dbUtil.GetDatosConsulta(db, sql, "MBE", null);
        }
    }
}
