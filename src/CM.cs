/*
 * Keeps the in-memory model of control panels and turns a loaded data table into grouped grids and
 * charts, stores per-project rows through OLE DB, and styles, filters and exports those grids and
 * charts. The static m_ListControl holds CUADRO objects. Each CUADRO owns CFG panels, and each CFG
 * owns an ordered list of TBL entries; the lookup methods find a TBL's panel and owner by
 * comparing UltraGrid references. Changing a table's field list through AddCampoTBL or
 * ColPosChanged calls SetDataSource. SetDataSource chains row filters from earlier tables when the
 * panel is related, builds a grouped table through GetCommandDT and DataSetHelper, sorts it and
 * binds it to both the grid and the chart. DataHelper connects to a Jet file or to a SQL Server
 * database depending on Util.IsSqlServer, and DatCM and ObrasCM load rows by key, expose the first
 * one through properties and write changes back with command-builder commands.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinPrintPreviewDialog;
using Infragistics.Win.UltraWinGrid.DocumentExport;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinCalcManager;
using Infragistics.Win.UltraWinGrid.WordWriter;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Shared;

using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;


using System.Resources;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices;

namespace UtilNET
{
    //========================================================================================================================================
    //METODOS CUADRO DE MANDO
    //========================================================================================================================================
    public class CM
    {
        /// <summary>
        /// Language codes compared against the idioma argument of SetAparienciaGrafico; within this
        /// file only PORTUGUES and BRASILENO are tested, to choose the chart legend's overflow
        /// text.
        /// </summary>
        public const int ESPANOL = 0, CATALAN = 1, INGLES = 2, PORTUGUES = 3, BRASILENO = 4, HISPANO = 5, FRANCES = 6;

        /// <summary>
        /// Values for TBL.Tipo. GetRowFilter skips entries marked TIPO_GRAF, so chart-only tables
        /// never add conditions to the filters of the tables after them.
        /// </summary>
        public const int TIPO_TBL = 0, TIPO_GRAF = 1;

        //========================================================================================================================================
        // DATOS EN MEMORIA CUADRO DE MANDO
        //========================================================================================================================================
        public class TBL
        {
            /// <summary>
            /// One grid or chart inside a panel. nTBL identifies the entry within its CFG:
            /// GetRowFilter stops walking the panel's list at the first entry whose nTBL equals the
            /// selected one, so numbers should be unique inside a panel.
            /// </summary>
            public int nTBL;
            /// <summary>
            /// Starts as TIPO_TBL from the constructor; set it to TIPO_GRAF to keep this entry out
            /// of chained row filters.
            /// </summary>
            public int Tipo;

            /// <summary>
            /// Default caption taken from Util.LS when the instance is created.
            /// </summary>
            public string Title = Util.LS("Datos", 9311);
            public string SQL;

            /// <summary>
            /// Grid is the identity key: GetConfig, GetControl and GetTBL find this entry by
            /// comparing Grid references. SetDataSource also binds to it without a null check, so
            /// it must be assigned before the entry is registered and used.
            /// </summary>
            public UltraGrid Grid;
            /// <summary>
            /// SetDataSource writes to Chart on every call, so a TBL passed to it needs a chart
            /// even when only the grid is shown.
            /// </summary>
            public UltraChart Chart;

            /// <summary>
            /// When true, SetDataSource adds a Sum summary for each value column (see IsCampoValor)
            /// in every band of the grid; when false, the summaries are just cleared.
            /// </summary>
            public bool Totales;
            public bool AgruparPor;
            public bool FijarCol;
            public bool UsarFiltro;
            public bool OcultarCol;
            public bool MesesNun;
			public bool Leyenda;
			public bool Valores;
            public bool BarrasTrid;
            public bool Agrupar;

            public int ntype_Graf;

            /// <summary>
            /// Ordered field names that drive everything shown. Names accepted by IsCampoValor are
            /// summed, the rest become GROUP BY keys and row-filter fields. The order sets the
            /// column order of the result, but not its sort, which SetDataSource fixes separately.
            /// </summary>
            public List<string> m_Campos = new List<string>();

            public string RowFilter = "";

            public bool MoverCol = true;
            public int PosLeyendas = 2;
            public int AnchLeyenda = 12;

            public bool Sombreado = true;

            public bool IsTitTop = true;
            public bool IsTitLeft = true;
            public bool IsTitRight;
            public bool IsTitBottom = true;

            public string TitTop = "";
            public string TitLeft = "";
            public string TitRight = "";
            public string TitBottom = "";

            public double EscalaX = 0.5;
            public double EscalaY = 0.5;

            public int MargenX = 30;
            public int MargenY = 50;

            public int DirecX = 1;
            public bool ScrollX;
            public bool ScrollY;
            public int DirecY;
            /// <summary>
            /// Grid and Chart start null; callers assign them before using the lookup methods,
            /// which match on those references.
            /// </summary>
            public TBL()
            {
                Tipo=TIPO_TBL;
                Grid = null;
                Chart = null;
            }
        }
        /// <summary>
        /// One panel of a control board: a set of TBL entries plus the form, tab, explorer bar and
        /// dock manager that host them.
        /// </summary>
        public class CFG
        {
            public int nConfig;
            /// <summary>
            /// When true, each table's data is narrowed by the rows selected in the tables listed
            /// before it in m_TBL (see GetRowFilter); when false, each table shows the whole
            /// filtered data set.
            /// </summary>
            public bool IsRela;

            public string Title = Util.LS("Panel", 9310);
            public string Key;

            public FormGrid form;
            public UltraTab Tab;
            public MdiTab mdi;
            public UltraExplorerBar ExplBar;
            public UltraDockManager ultraDock;

            /// <summary>
            /// Order matters: GetRowFilter builds a table's filter only from the entries that come
            /// before it in this list.
            /// </summary>
            public List<TBL> m_TBL = new List<TBL>();


            /// <summary>
            /// The constructor leaves every UI reference null and the panel unrelated; callers
            /// attach the controls they create.
            /// </summary>
            public CFG()
            {
                form = null;
                Tab = null;
                ExplBar = null;
                mdi = null;
                ultraDock = null;
                IsRela = false;
            }
        }
        /// <summary>
        /// One control board: the filter grid, the source data and the panels built on it.
        /// SetDataSource reads DatosTBLFiltr, not DatosTBL, so the filtered copy must be assigned
        /// before any table is bound.
        /// </summary>
        public class CUADRO
        {
            /// <summary>
            /// GetControl(UltraGrid) finds this board by comparing against this reference.
            /// </summary>
            public UltraGrid GridFiltro;

            public DataTable DatosTBL;
            /// <summary>
            /// Source for every SetDataSource call on this board's tables; while it is null those
            /// calls return without touching the grid or chart.
            /// </summary>
            public DataTable DatosTBLFiltr;

            public UltraTreeNode ActiveNode;

            public string Nivel = "Nivel1";

            /// <summary>
            /// Panels searched in order by GetConfig and GetControl(TBL).
            /// </summary>
            public List<CFG> m_ListConfig = new List<CFG>();

            public List<string> m_ListObras = new List<string>();
        }
        //========================================================================================================================================
        //VARIABLES PUBLICAS
        //========================================================================================================================================
        public static string CarpetaBaseCM = GetAppPath(), CarpetaOpcCM = GetAppPath();
        /// <summary>
        /// Global registry of boards. A TBL is reachable by SetDataSource only after its board is
        /// added here, since GetControl and GetConfig search this list by grid reference.
        /// CarpetaBaseCM and CarpetaOpcCM start as the executable's folder and are replaced lazily
        /// by the two getters below.
        /// </summary>
        public static List<CUADRO> m_ListControl = new List<CUADRO>();
        /// <summary>
        /// Holds the export title only while a PDF or XPS export runs in ExportarGridExcel, and is
        /// emptied right after, so code running during the export can read it.
        /// </summary>
        public static string TituloExport = "";
        //
        public static string GetNameBaseCM()
        {
            // In file mode the stored path must name an existing file; the initial folder value
            // fails File.Exists, so the first call switches to PanelControl.pdg next to the
            // executable. In SQL Server mode the value is returned unchanged, because only its
            // file name is used, as the database name.
            if (!Util.IsSqlServer(true) && !File.Exists(CarpetaBaseCM))
                CarpetaBaseCM = GetAppPath() + "\\PanelControl.pdg";

            return CarpetaBaseCM;
        }
        //
        public static string GetNameOpcCM()
        {
            // The path is replaced when it names an existing directory (as the initial value does)
            // or when its parent folder does not exist. Otherwise any file path, existing or not,
            // is kept.
            if (Directory.Exists(CarpetaOpcCM) || !Directory.Exists(Path.GetDirectoryName(CarpetaOpcCM)))
                CarpetaOpcCM = GetAppPath() + "\\PanelControl.pcg";

            return CarpetaOpcCM;
        }
        //
        public static string GetAppPath()
        {
            // DirectoryInfo accepts a file path, so Parent of the executable's path is the folder
            // that contains the executable.
            DirectoryInfo dir = new DirectoryInfo(System.Windows.Forms.Application.ExecutablePath);
            return dir.Parent.FullName;
        }
        //========================================================================================================================================
        //BASE DE DATOS CUADRO DE MANDO
        //========================================================================================================================================
        public class DataHelper
        {
            /// <summary>
            /// Default connection string for a Jet database file; {0} takes the database file path.
            /// GetConnectionsString replaces it when the application runs against SQL Server.
            /// </summary>
            private const string connectionStringTemplate = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};User Id=admin;Password=;";
            /// <summary>
            /// The brackets let table names with spaces work in the plain SELECT used by the
            /// GetTable overloads.
            /// </summary>
            private const string selectCommandTemplate= "SELECT * FROM [{0}]";

            private string databaseFileName = string.Empty;
            /// <summary>
            /// Created on first access to cnn and never opened there: data adapters open and close
            /// it around Fill and Update, and DeleteObra opens and closes it itself.
            /// </summary>
            public OleDbConnection m_cnn;
            //
            public DataHelper(string databaseFileName)
            {
                // Only the path is stored; no connection is made until cnn is first read.
                this.databaseFileName = databaseFileName;
            }
            //--------------------------------------------------------------------------------------------------------------------
            string GetConnectionsString(string databaseFileName)
            {
                // The Jet string is built first so it stays the result when the application is not
                // in SQL Server mode, or when building the server string throws (the error is
                // reported and the Jet string is returned).
                string connectionString = string.Format(connectionStringTemplate, databaseFileName);

                #region SERVIDOR
                try
                {
                    bool IsServer = Util.IsSqlServer(true);

                    if (IsServer)
                    {
                        // The database name is the file name without folder or extension, so a
                        // path ending in PanelControl.pdg selects a database named PanelControl.
                        string NombreBaseDatos = Path.GetFileNameWithoutExtension(databaseFileName);

                        // Runs before the server name and credentials are read from Util, which
                        // the following lines copy into the connection string.
                        Util.LoadBaseDatosActual();

                        string Server = Util.GetServer();
                        bool SSPI = Util.dbSrc.SSPI;
                        bool SQL = Util.dbSrc.SQL;
                        string Usuario = Util.dbSrc.Usuario;
                        string Contraseña = Util.dbSrc.Contraseña;

                        connectionString = Util.GetCadenaConexion(true, true, NombreBaseDatos, Server, SSPI, Usuario, Contraseña, SQL);
                    }
                }
                catch (Exception e)
                {
                    Util.MessageError(e, true);
                }
                #endregion

                return connectionString;
            }
            //
            public OleDbConnection cnn
            {
                get 
                {
                    // The connection string is fixed the first time this property is read; later
                    // changes to the database mode or path do not affect an instance that has
                    // already created its connection.
                    if (m_cnn == null)
                        m_cnn = new OleDbConnection(GetConnectionsString(databaseFileName));

                    return m_cnn; 
                }
            }
            //
            public DataTable GetTable(string tableName)
            {
                try
                {
                    // Fill opens a closed connection and closes it again afterwards, so no
                    // explicit Open is needed. On any error the message is shown and null is
                    // returned, so callers must check for null.
                    OleDbDataAdapter da = new OleDbDataAdapter(string.Format(selectCommandTemplate, tableName), cnn);
                    DataTable dt = new DataTable(tableName);
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception e)
                {
                    Util.MessageError(e, true);
                }
                return null;
            }
            //
            public DataTable GetTable(string tableName, bool Orden)
            {
                try
                {
                    // The sort columns are fixed, so the table must have Carpeta, Obra, Ano and
                    // Mes columns; the value of Orden is not read, only the overload choice
                    // matters.
                    OleDbDataAdapter da = new OleDbDataAdapter(string.Format(selectCommandTemplate, tableName) + " ORDER BY Carpeta, Obra, Ano, Mes", cnn);
                    DataTable dt = new DataTable(tableName);
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception e)
                {
                    Util.MessageError(e, true);
                }
                return null;
            }
            //
            public DataTable GetTable(string tableName, List<string> m_Campos, ref string SQL)
            {
                // SQL is cleared first so the caller receives an empty string, not a stale query,
                // when building the query fails.
                SQL = "";
                
                try
                {
                    // For example, fields Obra and PtoTotal give a query that sums PtoTotal per
                    // Obra over the Datos table (see GetCommandText). An empty field list gives an
                    // empty SQL, the adapter fails, and null is returned after the error is
                    // reported.
                    SQL = CM.GetCommandText(tableName, m_Campos);
                    OleDbDataAdapter da = new OleDbDataAdapter(SQL, cnn);

                    DataTable dt = new DataTable(tableName);
                    da.Fill(dt);
                    return dt;
                }
                catch (Exception e)
                {
                    Util.MessageError(e, true);
                }
                return null;
            }
            //
            public void DeleteObra(string Nivel, string File)
            {
                // Deletes one project from the panel database: finds its GUID by folder and name
                // in the Obras table of the given level, deletes its rows in the matching Datos
                // table, then deletes the Obras rows. It opens its own connection on
                // GetNameBaseCM() instead of this instance's file.
                OleDbConnection cnnObras = null;

                try
                {
                    CM.DataHelper db = new CM.DataHelper(GetNameBaseCM());

                    cnnObras = db.cnn;
                    cnnObras.Open();

                    // For a path such as folder\Casa.g13 the lookup uses Carpeta "folder" and Obra
                    // "Casa"; a bare name gives an empty Carpeta, which makes ObrasCM search by
                    // Obra only.
                    string Carpeta = Path.GetDirectoryName(File);
                    string Obra = Path.GetFileNameWithoutExtension(File);

                    string GUID = "";


                    try
                    {
                        // When no row matches, ObrasCM adds an unsaved row with an empty GUID
                        // instead of throwing, so an empty GUID here means the project is not
                        // registered.
                        CM.DataHelper.ObrasCM objObr = new CM.DataHelper.ObrasCM(cnnObras, "Obras" + Nivel, Carpeta, Obra);
                        GUID = objObr.GUID;
                    }
                    catch (Exception e)
                    {
                        Util.MessageError(e, true);
                    }

                    // Nothing is deleted for an unknown project; the finally block still closes
                    // the connection.
                    if (string.IsNullOrEmpty(GUID))
                        return;

                    try
                    {
                        // Each delete step has its own try block, so an error while deleting the
                        // data rows is reported and the Obras rows are still deleted.
                        CM.DataHelper.DatCM objDat = new CM.DataHelper.DatCM(cnnObras, "Datos" + Nivel, GUID);
                        objDat.Borrar();
                    }
                    catch (Exception e)
                    {
                        Util.MessageError(e, true);
                    }

                    try
                    {

                        // The Obras rows are reloaded by GUID, not by folder and name, so every
                        // row sharing that GUID is removed by Borrar.
                        CM.DataHelper.ObrasCM objObr = new CM.DataHelper.ObrasCM(cnnObras, "Obras" + Nivel, GUID);
                        objObr.Borrar();
                    }
                    catch (Exception e)
                    {
                        Util.MessageError(e, true);
                    }


                }
                catch (Exception e)
                {
                    Util.MessageError(e, true);
                }
                finally
                {
                    // The connection is closed only if Open succeeded, whichever step failed.
                    if (cnnObras != null && cnnObras.State == ConnectionState.Open)
                        cnnObras.Close();
                }
            }
            //
            //========================================================================================================================================
            // DATOS EN BASE DE DATOS CUADRO DE MANDO
            //========================================================================================================================================
            public class DatCM : IDatCM
            {
                /// <summary>
                /// Wraps the rows of a Datos table that share one GUID: dt holds all matching rows,
                /// dr is the first one (or a new row), and the properties below read and write dr.
                /// The fields are public, so callers can also work on the table directly.
                /// </summary>
                public DataTable dt;
                public DataRow dr;
                public OleDbDataAdapter da;
                public OleDbConnection cnnSel;

                /// <summary>
                /// Zero until a new row is inserted by Guardar; Actualizando then stores the
                /// identity value the database assigned.
                /// </summary>
                public int NewIde;
                //--------------------------------------------------------------------------------------------------------------------
                public DatCM(OleDbConnection cnn, string tableName, string GUID)
                {
                    // The connection is kept so Actualizando can ask for the identity on the same
                    // connection that ran the insert.
                    cnnSel = cnn;

                        //LOAD DATA
                        dt = new DataTable("CuadroMando");
                        string sqlString = "";
                        // The table name is joined into the text, while the GUID goes in as a
                        // parameter. The match uses LIKE, so a GUID without pattern characters
                        // matches only equal values.
                        sqlString = "SELECT * FROM " + tableName;
                        sqlString += " WHERE m_GUID like ?";
                        da = new OleDbDataAdapter(sqlString, cnn);
                        // OLE DB binds ? markers by position, so the parameter name does not
                        // matter. A null GUID is sent as an empty string.
                        da.SelectCommand.Parameters.AddWithValue("@GUID", GUID ?? "");
                        // AddWithKey loads the primary key into dt, which OleDbCommandBuilder
                        // needs to generate the UPDATE and DELETE commands in CrearComandoUpdate.
                        da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                        try
                        {
                            // A failed Fill is reported and leaves dt without rows, so the
                            // constructor goes on to create a new empty row.
                            da.Fill(dt);
                        }
                        catch (Exception e)
                        {
                            Util.MessageError(e, true);
                        }

                        AsignarTipos();

                        //Si no existe crea uno nuevo
                        if (dt.Rows.Count == 0)
                        {
                            // The new row is in the Added state and carries only the GUID, so the
                            // first Guardar inserts it. The RowUpdated handler is attached only on
                            // this path because only inserts need the generated ID.
                            dr = dt.NewRow();

                            dr["m_GUID"] = GUID;

                            dt.Rows.Add(dr);
                            NewIde = 0;

                            CrearComandoUpdate();
                            // The handler stays attached for the life of this instance; it acts
                            // only on inserts that succeeded.
                            da.RowUpdated += new OleDbRowUpdatedEventHandler(Actualizando);
                        }
                        else
                        {
                            // Only the first matching row is exposed through the properties. Any
                            // other rows with the same GUID stay in dt; Guardar updates them if
                            // changed, and Borrar deletes them too.
                            dr = dt.Rows[0];
                            CrearComandoUpdate();
                        }
                }

                //------------------------------------------------------------------------------------------------------------------------
                public override bool Equals(object o)
                {
                    // Compares column values from the second column on as strings, so the first
                    // column is left out of the comparison. A null argument gives false.
                    if (o == null)
                        return this == null;

                    try
                    {
                        for (int i = 1; i < dr.Table.Columns.Count; i++)
                        {
                            if (((DatCM)o).dr[i].ToString() != dr[i].ToString())
                                return false;
                        }
                    }
                    catch (Exception e)
                    {
                        Util.MessageError(e, true);
                    }

                    return true;
                }
                //------------------------------------------------------------------------------------------------------------------------
                public override int GetHashCode()
                {
                    return base.GetHashCode();
                }
                //--------------------------------------------------------------------------------------------------------------------
                private void CrearComandoUpdate()
                {
                    // The builder derives the INSERT, UPDATE and DELETE commands from the SELECT
                    // and the key loaded with AddWithKey; they are stored on the adapter so Update
                    // uses them.
                    OleDbCommandBuilder cb = new OleDbCommandBuilder(da);

                    da.UpdateCommand = cb.GetUpdateCommand();
                    da.InsertCommand = cb.GetInsertCommand();
                    da.DeleteCommand = cb.GetDeleteCommand();
                }
                //
                public bool Borrar()
                {
                    // Deletes the rows one at a time: Delete marks the first row, Update sends its
                    // DELETE, and AcceptChanges removes it from dt, so Rows.Count shrinks and the
                    // loop ends. With three matching rows it makes three round trips. A row that
                    // was only added in memory is removed by Delete without touching the database.
                    bool ret = false;

                    try
                    {
                        while (dt.Rows.Count > 0)
                        {
                            dt.Rows[0].Delete();

                            da.Update(dt);

                            dt.AcceptChanges();

                            ret = true;
                        }
                    }
                    catch (Exception e)
                    {
                        Util.MessageError(e, true);
                    }

                    // True when at least one row went through the loop; an error stops the loop,
                    // and rows deleted before it stay deleted.
                    return ret;
                }
                //
                public bool Guardar()
                {
                    // Sends all pending changes in dt, inserting a new row or updating existing
                    // ones; AcceptChanges marks the rows unchanged so the next Guardar sends only
                    // later edits.
                    bool ret = false;

                    try 
                    {
                        da.Update(dt);

                        dt.AcceptChanges();

                        ret = true;
                    }
                    catch (Exception e)
                    {
                        Util.MessageError(e, true);
                    }

                    return ret;
                }
                //
                public void Copiar(object OSource)
                {
                    // Copies every column except the first from another DatCM into dr, so the
                    // target keeps its own first column. The source must have the same column
                    // layout.
                    if (OSource == null)
                        return;

                    try
                    {
                        for (int i = 1; i < dr.Table.Columns.Count; i++)
                        {
                            dr[i] = ((DatCM)OSource).dr[i];
                        }
                    }
                    catch (Exception e)
                    {
                        Util.MessageError(e, true);
                    }
                }
                //--------------------------------------------------------------------------------------------------------------------
                public void Actualizando(object sender, OleDbRowUpdatedEventArgs e)
                {
                    // Runs after each row the adapter sends. For a successful insert it reads
                    // @@IDENTITY on the same connection, which returns the value generated by that
                    // insert.
                    OleDbCommand oSel = new OleDbCommand("SELECT @@IDENTITY AS ID", cnnSel);

                    if (e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Insert)
                    {
                        NewIde = Util.ToInt32(oSel.ExecuteScalar().ToString());
                        // Key columns loaded with AddWithKey can be read-only, so the flag is
                        // cleared before the new ID is written into dr; this makes the ID property
                        // return the stored value.
                        dt.Columns["ID"].ReadOnly = false;
                        dr["ID"] = NewIde;
                    }
                }
                //--------------------------------------------------------------------------------------------------------------------
                    #region CAMPOS
                    public int  ID   {
                            // Read-only here because the value comes from the database through
                            // Actualizando.
                            get { return Util.ToInt32(dr["ID"].ToString());}
                        }
                    //
                    public string Obra   {
                            // The string properties use ToString on the cell, so a DBNull value
                            // reads as an empty string. Setters write into dr only; nothing
                            // reaches the database until Guardar.
                            get { return dr["Obra"].ToString();}
                            set { dr["Obra"] = value; }
                        }
                    //
                    public string Carpeta   {
                            get { return dr["Carpeta"].ToString();}
                            set { dr["Carpeta"] = value; }
                        }
                    //
                    public string GUID   {
                            get { return dr["m_GUID"].ToString();}
                            set { dr["m_GUID"] = value; }
                        }
                    //
                    public string NIF   {
                            get { return dr["NIF"].ToString();}
                            set { dr["NIF"] = value; }
                        }
                    //
                    public string Nombre   {
                            get { return dr["Nombre"].ToString();}
                            set { dr["Nombre"] = value; }
                        }
                    //
                    public string Direccion   {
                            get { return dr["Direccion"].ToString();}
                            set { dr["Direccion"] = value; }
                        }
                    //
                    public string Municipio   {
                            get { return dr["Municipio"].ToString();}
                            set { dr["Municipio"] = value; }
                        }
                    //
                    public string CP   {
                            get { return dr["CP"].ToString();}
                            set { dr["CP"] = value; }
                        }
                    //
                    public string Provincia   {
                            get { return dr["Provincia"].ToString();}
                            set { dr["Provincia"] = value; }
                        }
                    //
                    public string Pais   {
                            get { return dr["Pais"].ToString();}
                            set { dr["Pais"] = value; }
                        }
                    //
                    public string Telefono   {
                            get { return dr["Telefono"].ToString();}
                            set { dr["Telefono"] = value; }
                        }
                    //
                    public string Email   {
                            get { return dr["Email"].ToString();}
                            set { dr["Email"] = value; }
                        }
                    //
                    public DateTime Entrada   {
                            // The date is rebuilt from the cell's string form through
                            // Util.ToDateTime.
                            get { return Util.ToDateTime(dr["Entrada"].ToString());}
                            set { dr["Entrada"] = value; }
                        }
                    //
                    public DateTime Entrega   {
                            get { return Util.ToDateTime(dr["Entrega"].ToString());}
                            set { dr["Entrega"] = value; }
                        }
                    //
                    public string Observaciones   {
                            get { return dr["Observaciones"].ToString();}
                            set { dr["Observaciones"] = value; }
                        }
                    //
                    public string JefeObra   {
                            get { return dr["JefeObra"].ToString();}
                            set { dr["JefeObra"] = value; }
                        }
                    //
                    public string Tipo   {
                            get { return dr["Tipo"].ToString();}
                            set { dr["Tipo"] = value; }
                        }
                    //
                    public string Variable1   {
                            get { return dr["Variable1"].ToString();}
                            set { dr["Variable1"] = value; }
                        }
                    //
                    public string Variable2   {
                            get { return dr["Variable2"].ToString();}
                            set { dr["Variable2"] = value; }
                        }
                    //
                    public string Variable3   {
                            get { return dr["Variable3"].ToString();}
                            set { dr["Variable3"] = value; }
                        }
                    //
                    public string Variable4   {
                            get { return dr["Variable4"].ToString();}
                            set { dr["Variable4"] = value; }
                        }
                    //
                    public string Variable5   {
                            get { return dr["Variable5"].ToString();}
                            set { dr["Variable5"] = value; }
                        }
                    //
                    public string Variable6   {
                            get { return dr["Variable6"].ToString();}
                            set { dr["Variable6"] = value; }
                        }
                    //
                    public string Variable7   {
                            get { return dr["Variable7"].ToString();}
                            set { dr["Variable7"] = value; }
                        }
                    //
                    public string Variable8   {
                            get { return dr["Variable8"].ToString();}
                            set { dr["Variable8"] = value; }
                        }
                    //
                    public string Variable9   {
                            get { return dr["Variable9"].ToString();}
                            set { dr["Variable9"] = value; }
                        }
                    //
                    public string Variable10   {
                            get { return dr["Variable10"].ToString();}
                            set { dr["Variable10"] = value; }
                        }
                    //
                    public string Variable11   {
                            get { return dr["Variable11"].ToString();}
                            set { dr["Variable11"] = value; }
                        }
                    //
                    public string Variable12   {
                            get { return dr["Variable12"].ToString();}
                            set { dr["Variable12"] = value; }
                        }
                    //
                    public string Variable13   {
                            get { return dr["Variable13"].ToString();}
                            set { dr["Variable13"] = value; }
                        }
                    //
                    public string Variable14   {
                            get { return dr["Variable14"].ToString();}
                            set { dr["Variable14"] = value; }
                        }
                    //
                    public string Variable15   {
                            get { return dr["Variable15"].ToString();}
                            set { dr["Variable15"] = value; }
                        }
                    //
                    public string Variable16   {
                            get { return dr["Variable16"].ToString();}
                            set { dr["Variable16"] = value; }
                        }
                    //
                    public string Variable17   {
                            get { return dr["Variable17"].ToString();}
                            set { dr["Variable17"] = value; }
                        }
                    //
                    public string Variable18   {
                            get { return dr["Variable18"].ToString();}
                            set { dr["Variable18"] = value; }
                        }
                    //
                    public string Variable19   {
                            get { return dr["Variable19"].ToString();}
                            set { dr["Variable19"] = value; }
                        }
                    //
                    public string Variable20   {
                            get { return dr["Variable20"].ToString();}
                            set { dr["Variable20"] = value; }
                        }
                    //
                    public double PtoTotal   {
                            get { return Util.ToDouble(dr["PtoTotal"].ToString());}
                            set { dr["PtoTotal"] = value; }
                        }
                    //
                    public double PtoTotalAA   {
                            get { return Util.ToDouble(dr["PtoTotalAA"].ToString());}
                            set { dr["PtoTotalAA"] = value; }
                        }
                    //
                    public double PtoTotalBB   {
                            get { return Util.ToDouble(dr["PtoTotalBB"].ToString());}
                            set { dr["PtoTotalBB"] = value; }
                        }
                    //
                    public double PtoTotalCC   {
                            get { return Util.ToDouble(dr["PtoTotalCC"].ToString());}
                            set { dr["PtoTotalCC"] = value; }
                        }
                    //
                    public double PtoTotalDD   {
                            get { return Util.ToDouble(dr["PtoTotalDD"].ToString());}
                            set { dr["PtoTotalDD"] = value; }
                        }
                    //
                    public double PtoEjec   {
                            get { return Util.ToDouble(dr["PtoEjec"].ToString());}
                            set { dr["PtoEjec"] = value; }
                        }
                    //
                    public double PtoEjecAA   {
                            get { return Util.ToDouble(dr["PtoEjecAA"].ToString());}
                            set { dr["PtoEjecAA"] = value; }
                        }
                    //
                    public double PtoEjecBB   {
                            get { return Util.ToDouble(dr["PtoEjecBB"].ToString());}
                            set { dr["PtoEjecBB"] = value; }
                        }
                    //
                    public double PtoEjecCC   {
                            get { return Util.ToDouble(dr["PtoEjecCC"].ToString());}
                            set { dr["PtoEjecCC"] = value; }
                        }
                    //
                    public double PtoEjecDD   {
                            get { return Util.ToDouble(dr["PtoEjecDD"].ToString());}
                            set { dr["PtoEjecDD"] = value; }
                        }
                    //
                    public double ManoObra   {
                            get { return Util.ToDouble(dr["ManoObra"].ToString());}
                            set { dr["ManoObra"] = value; }
                        }
                    //
                    public double Maquinaria   {
                            get { return Util.ToDouble(dr["Maquinaria"].ToString());}
                            set { dr["Maquinaria"] = value; }
                        }
                    //
                    public double Materiales   {
                            get { return Util.ToDouble(dr["Materiales"].ToString());}
                            set { dr["Materiales"] = value; }
                        }
                    //
                    public double Subcontratas   {
                            get { return Util.ToDouble(dr["Subcontratas"].ToString());}
                            set { dr["Subcontratas"] = value; }
                        }
                    //
                    public double Industriales   {
                            get { return Util.ToDouble(dr["Industriales"].ToString());}
                            set { dr["Industriales"] = value; }
                        }
                    //
                    public double ObjetivoCoste   {
                            get { return Util.ToDouble(dr["ObjetivoCoste"].ToString());}
                            set { dr["ObjetivoCoste"] = value; }
                        }
                    //
                    public double Produccion   {
                            get { return Util.ToDouble(dr["Produccion"].ToString());}
                            set { dr["Produccion"] = value; }
                        }
                    //
                    public double Certificacion   {
                            get { return Util.ToDouble(dr["Certificacion"].ToString());}
                            set { dr["Certificacion"] = value; }
                        }
                    //
                    public double Coste   {
                            get { return Util.ToDouble(dr["Coste"].ToString());}
                            set { dr["Coste"] = value; }
                        }
                    //
                    public double CosteMaterial   {
                            get { return Util.ToDouble(dr["CosteMaterial"].ToString());}
                            set { dr["CosteMaterial"] = value; }
                        }
                    //
                    public double CosteManoObra   {
                            get { return Util.ToDouble(dr["CosteManoObra"].ToString());}
                            set { dr["CosteManoObra"] = value; }
                        }
                    //
                    public double CosteMaquinaria   {
                            get { return Util.ToDouble(dr["CosteMaquinaria"].ToString());}
                            set { dr["CosteMaquinaria"] = value; }
                        }
                    //
                    public double CosteSubcontratas   {
                            get { return Util.ToDouble(dr["CosteSubcontratas"].ToString());}
                            set { dr["CosteSubcontratas"] = value; }
                        }
                    //
                    public double CosteIndustriales   {
                            get { return Util.ToDouble(dr["CosteIndustriales"].ToString());}
                            set { dr["CosteIndustriales"] = value; }
                        }
                    //
                    public int Mes   {
                            get { return Util.ToInt32(dr["Mes"].ToString());}
                            // Mes is stored as two-digit text, so 3 is written as "03" and month
                            // values sort correctly as text, for example when SetDataSource sorts
                            // by Mes.
                            set { int M = value; dr["Mes"] = M.ToString("D2"); }
                        }
                    //
                    public int Ano   {
                            get { return Util.ToInt32(dr["Ano"].ToString());}
                            set { dr["Ano"] = value; }
                        }
                    //
                    public string Fecha   {
                            get { return dr["Fecha"].ToString();}
                            set { dr["Fecha"] = value; }
                        }
                    //
                    #endregion
                    //
                    private void AsignarTipos()
                    {
                        foreach (DataColumn col in dt.Columns)
                        {
                            col.DataType = Type.GetType(col.DataType.FullName);
                        }
                    }
                    //
            }
            //========================================================================================================================================
            // DATOS OBRAS EN BASE DE DATOS CUADRO DE MANDO
            //========================================================================================================================================
            public class ObrasCM : IObrasCM
            {
                /// <summary>
                /// Same pattern as DatCM for the Obras table: one project record keyed by GUID, or
                /// by folder and project name, with only the first matching row exposed through the
                /// properties.
                /// </summary>
                public DataTable dt;
                public DataRow dr;
                public OleDbDataAdapter da;
                public OleDbConnection cnnSel;

                public int NewIde;

                //--------------------------------------------------------------------------------------------------------------------
                public ObrasCM(OleDbConnection cnn, string tableName, string GUID)
                {
                    // Identical in behaviour to the DatCM constructor: a parameterised LIKE on
                    // m_GUID, a new unsaved row when none matches, and the identity handler
                    // attached only for that new row.
                    cnnSel = cnn;

                    //LOAD DATA
                    dt = new DataTable("CuadroMando");
                    string sqlString = "";
                    sqlString = "SELECT * FROM " + tableName;
                    sqlString += " WHERE m_GUID like ?";
                    da = new OleDbDataAdapter(sqlString, cnn);
                    da.SelectCommand.Parameters.AddWithValue("@GUID", GUID ?? "");
                    da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                    try
                    {
                        da.Fill(dt);
                    }
                    catch (Exception e)
                    {
                        Util.MessageError(e, true);
                    }

                    AsignarTipos();

                    //Si no existe crea uno nuevo
                    if (dt.Rows.Count == 0)
                    {
                        dr = dt.NewRow();

                        dr["m_GUID"] = GUID;

                        dt.Rows.Add(dr);
                        NewIde = 0;

                        CrearComandoUpdate();
                        da.RowUpdated += new OleDbRowUpdatedEventHandler(Actualizando);
                    }
                    else
                    {
                        dr = dt.Rows[0];
                        CrearComandoUpdate();
                    }
                }
                //--------------------------------------------------------------------------------------------------------------------
                public ObrasCM(OleDbConnection cnn, string tableName, string Carpeta, string Obra)
                {
                    cnnSel = cnn;

                    //LOAD DATA
                    dt = new DataTable("CuadroMando");
                    string sqlString = "";

                    // Carpeta and Obra must not be null, because their lengths are read here
                    // before the null check on Obra below. The folder joins the match only when
                    // both values are non-empty.
                    bool conCarpeta = Carpeta.Length > 0 && Obra.Length > 0;

                    if (conCarpeta)
                        sqlString = "SELECT * FROM " + tableName + " WHERE Carpeta = ? And Obra = ?";
                    else
                        sqlString = "SELECT * FROM " + tableName + " WHERE Obra = ?";

                    da = new OleDbDataAdapter(sqlString, cnn);

                    // Parameters are added in the same order as the ? markers: Carpeta first, then
                    // Obra.
                    if (conCarpeta)
                        da.SelectCommand.Parameters.AddWithValue("@Carpeta", Carpeta);

                    da.SelectCommand.Parameters.AddWithValue("@Obra", Obra ?? "");
                    da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                    try
                    {
                        da.Fill(dt);
                    }
                    catch (Exception e)
                    {
                        Util.MessageError(e, true);
                    }

                    AsignarTipos();

                    //Si no existe crea uno nuevo
                    if (dt.Rows.Count == 0)
                    {
                        dr = dt.NewRow();

                        // A project not found by folder and name gets an empty GUID, which
                        // DeleteObra reads as "not registered".
                        dr["m_GUID"] = "";

                        dt.Rows.Add(dr);
                        NewIde = 0;

                        CrearComandoUpdate();
                        da.RowUpdated += new OleDbRowUpdatedEventHandler(Actualizando);
                    }
                    else
                    {
                        dr = dt.Rows[0];
                        CrearComandoUpdate();
                    }
                }

                //------------------------------------------------------------------------------------------------------------------------
                public override bool Equals(object o)
                {
                    if (o == null)
                        return this == null;

                    try
                    {
                        // Same comparison as DatCM.Equals: columns from the second on, compared as
                        // strings.
                        for (int i = 1; i < dr.Table.Columns.Count; i++)
                        {
                            if (((ObrasCM)o).dr[i].ToString() != dr[i].ToString())
                                return false;
                        }
                    }
                    catch (Exception e)
                    {
                        Util.MessageError(e, true);
                    }

                    return true;
                }
                //------------------------------------------------------------------------------------------------------------------------
                public override int GetHashCode()
                {
                    return base.GetHashCode();
                }
                //--------------------------------------------------------------------------------------------------------------------
                private void CrearComandoUpdate()
                {
                    // Same as in DatCM: the commands are derived from the SELECT and the key
                    // loaded with AddWithKey.
                    OleDbCommandBuilder cb = new OleDbCommandBuilder(da);

                    da.UpdateCommand = cb.GetUpdateCommand();
                    da.InsertCommand = cb.GetInsertCommand();
                    da.DeleteCommand = cb.GetDeleteCommand();
                }
                //
                public bool Borrar()
                {
                    // Same row-by-row delete as DatCM.Borrar; true when at least one row was
                    // processed.
                    bool ret = false;

                    try
                    {
                        while (dt.Rows.Count > 0)
                        {
                            dt.Rows[0].Delete();

                            da.Update(dt);

                            dt.AcceptChanges();

                            ret = true;
                        }
                    }
                    catch (Exception e)
                    {
                        Util.MessageError(e, true);
                    }

                    return ret;
                }
                //
                public bool Guardar()
                {
                    // Same as DatCM.Guardar: an insert for a new row, an update for a loaded one,
                    // then AcceptChanges.
                    bool ret = false;

                    try
                    {
                        da.Update(dt);

                        dt.AcceptChanges();

                        ret = true;
                    }
                    catch (Exception e)
                    {
                        Util.MessageError(e, true);
                    }

                    return ret;
                }
                //
                public void Copiar(object OSource)
                {
                    // Copies every column except the first from another ObrasCM with the same
                    // layout.
                    if (OSource == null)
                        return;

                    try
                    {
                        for (int i = 1; i < dr.Table.Columns.Count; i++)
                        {
                            dr[i] = ((ObrasCM)OSource).dr[i];
                        }
                    }
                    catch (Exception e)
                    {
                        Util.MessageError(e, true);
                    }
                }
                //--------------------------------------------------------------------------------------------------------------------
                public void Actualizando(object sender, OleDbRowUpdatedEventArgs e)
                {
                    // Same identity handling as DatCM.Actualizando, for inserts of a new project
                    // row.
                    OleDbCommand oSel = new OleDbCommand("SELECT @@IDENTITY AS ID", cnnSel);

                    if (e.Status == UpdateStatus.Continue && e.StatementType == StatementType.Insert)
                    {
                        NewIde = Util.ToInt32(oSel.ExecuteScalar().ToString());
                        dt.Columns["ID"].ReadOnly = false;
                        dr["ID"] = NewIde;
                    }
                }
                //--------------------------------------------------------------------------------------------------------------------
                #region CAMPOS
                public int ID
                {
                    // Filled by Actualizando after the first save of a new row.
                    get { return Util.ToInt32(dr["ID"].ToString()); }
                }
                //
                public string Obra
                {
                    get { return dr["Obra"].ToString(); }
                    set { dr["Obra"] = value; }
                }
                //
                public string Carpeta
                {
                    get { return dr["Carpeta"].ToString(); }
                    set { dr["Carpeta"] = value; }
                }
                //
                public string GUID
                {
                    get { return dr["m_GUID"].ToString(); }
                    set { dr["m_GUID"] = value; }
                }
                //
                public DateTime Actualizado
                {
                    // Parsed from the cell's string form through Util.ToDateTime.
                    get { return Util.ToDateTime(dr["Actualizado"].ToString()); }
                    set { dr["Actualizado"] = value; }
                }
                //
                #endregion
                //
                private void AsignarTipos()
                {
                    foreach (DataColumn col in dt.Columns)
                    {
                        col.DataType = Type.GetType(col.DataType.FullName);
                    }
                }
                //
            }
            //========================================================================================================================================
            // INTERFAZ DATOS DE BASE DE DATOS
            //========================================================================================================================================
            public interface IDatCM
            {
                #region CAMPOS
                /// <summary>
                /// Contract implemented by DatCM. ID has only a getter because its value is
                /// assigned by the database.
                /// </summary>
                int ID
                {
                    get;
                }
                //
                string Obra
                {
                    get;
                    set;
                }
                //
                string Carpeta
                {
                    get;
                    set;
                }
                //
                string GUID
                {
                    get;
                    set;
                }
                //
                string NIF
                {
                    get;
                    set;
                }
                //
                string Nombre
                {
                    get;
                    set;
                }
                //
                string Direccion
                {
                    get;
                    set;
                }
                //
                string Municipio
                {
                    get;
                    set;
                }
                //
                string CP
                {
                    get;
                    set;
                }
                //
                string Provincia
                {
                    get;
                    set;
                }
                //
                string Pais
                {
                    get;
                    set;
                }
                //
                string Telefono
                {
                    get;
                    set;
                }
                //
                string Email
                {
                    get;
                    set;
                }
                //
                DateTime Entrada
                {
                    get;
                    set;
                }
                //
                DateTime Entrega
                {
                    get;
                    set;
                }
                //
                string Observaciones
                {
                    get;
                    set;
                }
                //
                string JefeObra
                {
                    get;
                    set;
                }
                //
                string Tipo
                {
                    get;
                    set;
                }
                //
                string Variable1
                {
                    get;
                    set;
                }
                //
                string Variable2
                {
                    get;
                    set;
                }
                //
                string Variable3
                {
                    get;
                    set;
                }
                //
                string Variable4
                {
                    get;
                    set;
                }
                //
                string Variable5
                {
                    get;
                    set;
                }
                //
                string Variable6
                {
                    get;
                    set;
                }
                //
                string Variable7
                {
                    get;
                    set;
                }
                //
                string Variable8
                {
                    get;
                    set;
                }
                //
                string Variable9
                {
                    get;
                    set;
                }
                //
                string Variable10
                {
                    get;
                    set;
                }
                //
                string Variable11
                {
                    get;
                    set;
                }
                //
                string Variable12
                {
                    get;
                    set;
                }
                //
                string Variable13
                {
                    get;
                    set;
                }
                //
                string Variable14
                {
                    get;
                    set;
                }
                //
                string Variable15
                {
                    get;
                    set;
                }
                //
                string Variable16
                {
                    get;
                    set;
                }
                //
                string Variable17
                {
                    get;
                    set;
                }
                //
                string Variable18
                {
                    get;
                    set;
                }
                //
                string Variable19
                {
                    get;
                    set;
                }
                //
                string Variable20
                {
                    get;
                    set;
                }
                //
                double PtoTotal
                {
                    get;
                    set;
                }
                //
                double PtoTotalAA
                {
                    get;
                    set;
                }
                //
                double PtoTotalBB
                {
                    get;
                    set;
                }
                //
                double PtoTotalCC
                {
                    get;
                    set;
                }
                //
                double PtoTotalDD
                {
                    get;
                    set;
                }
                //
                double PtoEjec
                {
                    get;
                    set;
                }
                //
                double PtoEjecAA
                {
                    get;
                    set;
                }
                //
                double PtoEjecBB
                {
                    get;
                    set;
                }
                //
                double PtoEjecCC
                {
                    get;
                    set;
                }
                //
                double PtoEjecDD
                {
                    get;
                    set;
                }
                //
                double ManoObra
                {
                    get;
                    set;
                }
                //
                double Maquinaria
                {
                    get;
                    set;
                }
                //
                double Materiales
                {
                    get;
                    set;
                }
                //
                double Subcontratas
                {
                    get;
                    set;
                }
                //
                double Industriales
                {
                    get;
                    set;
                }
                //
                double ObjetivoCoste
                {
                    get;
                    set;
                }
                //
                double Produccion
                {
                    get;
                    set;
                }
                //
				double Certificacion
                {
                    get;
                    set;
                }
                //
				double Coste
                {
                    get;
                    set;
                }
                //
				double CosteMaterial
                {
                    get;
                    set;
                }
                //
				double CosteManoObra
                {
                    get;
                    set;
                }
                //
				double CosteMaquinaria
                {
                    get;
                    set;
                }
                //
				double CosteSubcontratas
                {
                    get;
                    set;
                }
                //
				double CosteIndustriales
                {
                    get;
                    set;
                }
                //
                int Mes
                {
                    get;
                    set;
                }
                //
                int Ano
                {
                    get;
                    set;
                }
                //
                string Fecha
                {
                    get;
                    set;
                }
                //
                #endregion
                //
            }
            //========================================================================================================================================
            // INTERFAZ OBRAS DE BASE DE DATOS
            //========================================================================================================================================
            public interface IObrasCM
            {
                #region CAMPOS
                /// <summary>
                /// Contract implemented by ObrasCM; ID is read-only for the same reason as in
                /// IDatCM.
                /// </summary>
                int ID
                {
                    get;
                }
                //
                string Obra
                {
                    get;
                    set;
                }
                //
                string Carpeta
                {
                    get;
                    set;
                }
                //
                string GUID
                {
                    get;
                    set;
                }
                //
                DateTime Actualizado
                {

                    get;
                    set;
                }
                //
                #endregion   
                //
            }

        }
        //
        public static bool IsCampoValor(string Campo)
        {
            // Field names treated as amounts. These are summed in queries and totals, and left out
            // of GROUP BY lists and row filters. The match is exact and case-sensitive, so any
            // other name, including null, is a grouping field.
            try
            {
                switch (Campo)
                {
                    case "Presupuesto":
                    case "Gasto":
                    case "Coste":
                    case "PtoTotal":
                    case "ManoObra":
                    case "PtoTotalAA":
                    case "PtoTotalBB":
                    case "PtoTotalCC":
                    case "PtoTotalDD":
                    case "Maquinaria":
                    case "Materiales":
                    case "Produccion":
                    case "PtoEjec":
                    case "PtoEjecAA":
                    case "PtoEjecBB":
                    case "PtoEjecCC":
                    case "PtoEjecDD":
                    case "Subcontratas":
                    case "Industriales":
                    case "ObjetivoCoste":
                    case "Certificacion":
                    case "CosteMaterial":
                    case "CosteManoObra":
                    case "CosteMaquinaria":
                    case "CosteSubcontratas":
                    case "CosteIndustriales":
                        return true;
                }
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return false;
        }
        //
        public static void AddCampoTBL(CFG cf, UltraGrid Grid, string Campo, int indexDestino)
        {
            // Adds a field to the table whose grid is Grid, then rebinds it. Does nothing when the
            // grid belongs to no table in cf or the field is already listed.
            try
            {
                TBL tbl = GetTBL(cf, Grid);

                if (tbl == null)
                    return;

                // Duplicates are rejected because a repeated name would produce a repeated column
                // in the grouped result.
                if (tbl.m_Campos.IndexOf(Campo) >= 0)
                    return;

                // A negative index appends. Otherwise the field is inserted at that position:
                // inserting Ano at 1 into [Obra, PtoTotal] gives [Obra, Ano, PtoTotal]. An index
                // beyond the list length throws, and the error is reported.
                if (indexDestino < 0)
                    tbl.m_Campos.Add(Campo);
                else
                    tbl.m_Campos.Insert(indexDestino, Campo);

                // Rebinding reruns the grouping, so adding a grouping field splits the rows and
                // adding a value field adds a summed column.
                SetDataSource(tbl);
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }
        }
        //
        public static void ColPosChanged(CFG cf, UltraGrid Grid)
        {
            // Rebuilds the field list from the grid's first band after the user moves, hides or
            // shows columns, then rebinds.
            try
            {
                TBL tbl = GetTBL(cf, Grid);

                if (tbl == null)
                    return;

                // The list is cleared and refilled, so hidden columns drop out of the query and
                // disappear from the next binding.
                tbl.m_Campos.Clear();

                // Fields are taken in the order of the band's Columns collection, keeping only
                // columns visible in the layout.
                for (int i = 0; i < Grid.DisplayLayout.Bands[0].Columns.Count; i++)
                {
                    if (Grid.DisplayLayout.Bands[0].Columns[i].IsVisibleInLayout)
                    {
                        tbl.m_Campos.Add(Grid.DisplayLayout.Bands[0].Columns[i].Key);
                    }
                }

                SetDataSource(tbl);
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }
        }
        //
        public static void SetDataSource(TBL tbl)
        {
            // Rebinds one table: finds its board and panel, builds a grouped table from the
            // board's filtered data, sorts it, binds it to the grid with captions, formats and
            // totals, then copies the rows the grid does not filter out into the chart. It returns
            // early, without touching the controls, when the table is not registered or the board
            // has no filtered data.
            try
            {
                string RowFilter = "";

                CUADRO cctl = GetControl(tbl);

                if (cctl == null)
                    return;

                // The board's filtered data is the source; DatosTBL is not read here.
                DataTable Datos = cctl.DatosTBLFiltr;

                if (Datos == null)
                    return;

                // Related panels narrow this table by the active rows of the tables before it;
                // other panels pass an empty filter, which selects all rows.
                CFG cf = GetConfig(tbl);

                if (cf == null)
                    return;

                //Si dependen las hojas
                if (cf.IsRela)
                    RowFilter = GetRowFilter(cf, tbl);

                // Returns null for an empty field list. In that case the grid is bound to null and
                // the chart is cleared below.
                DataTable dt = GetCommandDT("Datos", tbl.m_Campos, Datos, RowFilter);

                string Ordenar = "";

                // The sort order is fixed as Carpeta, Obra, Fecha, Ano, Mes, taking only the
                // fields present, whatever their position in m_Campos. For example [Mes, Obra,
                // PtoTotal] sorts by "Obra, Mes".
                if (tbl.m_Campos.Contains("Carpeta"))
                    Ordenar = "Carpeta";

                if (tbl.m_Campos.Contains("Obra"))
                {
                    if (Ordenar.Length > 0) Ordenar += ", ";
                    Ordenar += "Obra";
                }

                if (tbl.m_Campos.Contains("Fecha"))
                {
                    if (Ordenar.Length > 0) Ordenar += ", ";
                    Ordenar += "Fecha";
                }

                if (tbl.m_Campos.Contains("Ano"))
                {
                    if (Ordenar.Length > 0) Ordenar += ", ";
                    Ordenar += "Ano";
                }

                if (tbl.m_Campos.Contains("Mes"))
                {
                    if (Ordenar.Length > 0) Ordenar += ", ";
                    Ordenar += "Mes";
                }

                DataTable dtOrder = dt;

                // ToTable copies the view in sorted order, so row positions in dtOrder match the
                // grid rows, which GetFilter relies on when it reads the active row's index.
                if (Ordenar.Length > 0 && dt != null)
                {
                    System.Data.DataView vMatches = dt.DefaultView;
                    vMatches.Sort = Ordenar;
                    dtOrder = vMatches.ToTable();
                }

                // SetColumnName runs after binding because it edits the captions of the bound
                // DataTable's columns.
                tbl.Grid.DataSource = dtOrder;
                SetColumnName(tbl.Grid);
                // Clearing the active row means GetRowSel returns -1 for this grid, so tables
                // chained after it get no condition from it until a row is selected again.
                tbl.Grid.ActiveRow = null;

                SetColumnFormat(tbl.Grid);

                #region TOTALES
                // Summaries are cleared on each rebind so they do not pile up; a Sum is added for
                // each value column only when Totales is set.
                foreach (UltraGridBand band in tbl.Grid.DisplayLayout.Bands)
                {
                    band.Summaries.Clear();

                    foreach (UltraGridColumn col in band.Columns)
                    {
                        if (IsCampoValor(col.Key) && tbl.Totales)
                        {
                            // Totals appear to the right with two decimals and thousands
                            // separators.
                            SummarySettings summary = band.Summaries.Add(SummaryType.Sum, band.Columns[col.Key], SummaryPosition.Right);
                            summary.DisplayFormat = "{0:#,##0.00}";
                            summary.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
                        }
                    }
                }
                #endregion

                #region GRÁFICO
                // Empty text is set so an empty chart shows no placeholder message.
                tbl.Chart.EmptyChartText = "";

                if (dtOrder != null && dtOrder.Rows.Count > 0)
                {
                    // Clone copies the columns only; the loop below adds rows.
                    DataTable dtFilter = dtOrder.Clone();
                    int index = 0;

                    UltraGridRow row;

                    // index counts every top-level grid row, filtered out or not, and reads the
                    // row at the same position in dtOrder. The chart therefore shows exactly the
                    // rows the grid's own filter leaves visible.
                    for (row = tbl.Grid.GetRow(ChildRow.First); row != null; row = row.GetSibling(SiblingRow.Next))
                    {
                        if (!row.IsFilteredOut)
                            dtFilter.Rows.Add(dtOrder.Rows[index].ItemArray);

                        index++;
                    }

                    try
                    {
                        //Para que no aparezcan errores de columnas duplicadas en los nombres de columna.
                        for (int i = 0; i < dtFilter.Columns.Count; i++)
                        {
                            try
                            {
                                // Columns are renamed to their display names for the chart's
                                // labels. A rename that fails, for example when two columns would
                                // end up with the same name, is skipped and that column keeps its
                                // field name.
                                dtFilter.Columns[i].ColumnName = CM.GetColumnNameList(dtFilter.Columns[i].ColumnName);
                            }
                            catch
                            {
                            }
                        }

                        tbl.Chart.DataSource = dtFilter;
                    }
                    catch
                    {
                    }
                }
                else 
                {
                    // With no rows the chart is unbound, so it does not keep showing the previous
                    // data.
                    tbl.Chart.DataSource = null;
                }
                #endregion

                // DataBind runs in both cases, so the chart refreshes to the new source or to
                // empty.
                tbl.Chart.Data.DataBind();
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }
        }
        //
        public static CFG GetConfig(TBL tblSel)
        {
            // Searches every board, panel and table in list order and returns the panel holding a
            // table with the same Grid reference; null when none matches.
            try
            {
                foreach (CUADRO cctl in m_ListControl)
                {
                    foreach (CFG cf in cctl.m_ListConfig)
                    {
                        foreach (TBL tbl in cf.m_TBL)
                        {
                            if (tblSel.Grid == tbl.Grid)
                                return cf;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return null;
        }
        //
        public static CUADRO GetControl(TBL tblSel)
        {
            // Same search as GetConfig, returning the owning board instead of the panel.
            try
            {
                foreach (CUADRO cctl in m_ListControl)
                {
                    foreach (CFG cf in cctl.m_ListConfig)
                    {
                        foreach (TBL tbl in cf.m_TBL)
                        {
                            if (tblSel.Grid == tbl.Grid)
                                return cctl;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return null;
        }
        //
        public static CUADRO GetControl(UltraGrid grd)
        {
            // Finds a board by its filter grid, not by a table grid; null when none matches.
            try
            {
                foreach (CUADRO cctl in m_ListControl)
                {
                    if (cctl.GridFiltro == grd)
                        return cctl;
                }
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return null;
        }
        //
        public static string GetRowFilter(CFG cfSel, TBL tblSel)
        {
            // Joins with " And " the conditions from the active rows of the tables listed before
            // tblSel in the panel. For example, an earlier table with active Obra 'Casa' and
            // another with a numeric Ano of 2020 give "Obra = 'Casa' And Ano = 2020".
            string RowFilter = "";
            string tmp = "";

            try
            {
                foreach (TBL tbl in cfSel.m_TBL)
                {
                    // The walk stops at the selected table, matched by nTBL, so only earlier
                    // tables count. If no entry has that number, every table in the panel
                    // contributes.
                    if (tblSel.nTBL == tbl.nTBL)
                        break;

                    // Chart entries are skipped. Tables with no active row yield an empty
                    // condition and add nothing.
                    if (tbl.Tipo != CM.TIPO_GRAF)
                    {
                        int index = GetRowSel(tbl.Grid);

                        tmp = GetFilter(tbl, index);

                        // The separator is added only between two non-empty parts, so empty
                        // conditions leave no dangling "And".
                        if (tmp.Length > 0 && RowFilter.Length > 0)
                            RowFilter += " And ";

                        RowFilter += tmp;
                    }
                }
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return RowFilter;
        }
        //
        public static string GetFilter(TBL tbl, int index)
        {
            // Builds an equality filter from the row at index in the table's bound data, using
            // every non-value field in m_Campos. A negative index, meaning no selection, gives an
            // empty filter.
            string Filter = "";

            try
            {
                if (index < 0)
                    return "";

                // The grid's DataSource is the sorted table bound by SetDataSource, so the index
                // is a position in it. An index past its last row throws, and the error is
                // reported and the filter built so far is returned.
                DataTable Datos = (DataTable)tbl.Grid.DataSource;

                foreach (string Campo in tbl.m_Campos)
                {
                    // Value fields are summed amounts, so they are not used as keys for the
                    // dependent tables.
                    if (!IsCampoValor(Campo))
                    {
                        if (Filter.Length > 0)
                            Filter += " And ";

                        DataColumn column = Datos.Columns[Campo];
                        DataRow row = Datos.Rows[index];

                        object valor = row[Campo];

                        // Quotes in text are doubled, so O'Brien becomes 'O''Brien'. Dates use the
                        // #MM/dd/yyyy HH:mm:ss# form with the invariant culture. Other values are
                        // written with the invariant culture, so 2.5 stays "2.5" and does not
                        // become "2,5".
                        if (valor == null || valor == DBNull.Value)
                            Filter += Campo + " IS NULL";
                        else if (column.DataType == typeof(string))
                            Filter += Campo + " = '" + row[Campo].ToString().Replace("'", "''") + "'";
                        else if (valor is DateTime)
                            Filter += Campo + " = #" + ((DateTime)valor).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
                        else
                            Filter += Campo + " = " + Convert.ToString(valor, CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return Filter;
        }
        //
        public static DataTable GetCommandDT(string tableName, List<string> m_Campos, DataTable Datos, string RowFilter)
        {
            // Turns a field list into the arguments for DataSetHelper and groups the in-memory
            // data with them. For [Obra, PtoTotal] the field list is "Obra, Sum(PtoTotal)
            // PtoTotal" and the group list is "Obra".
            string SELECT = "";
            string GROUPBY = "";
            DataTable DatosGraf = null;
            bool GR = false;

            try
            {
                // With no fields there is nothing to select, so null is returned and SetDataSource
                // binds no data.
                if (m_Campos.Count == 0)
                    return null;

                foreach (string Campo in m_Campos)
                {
                    if (SELECT.Length > 0)
                        SELECT += ", ";

                    // The alias follows a single space, without AS, because DataSetHelper's parser
                    // accepts at most one space per field.
                    if (IsCampoValor(Campo))
                    {
                        SELECT += "Sum(" + Campo + ") " + Campo;
                    }
                    else
                    {
                        SELECT += Campo;
                        GR = true;
                    }
                }

                // With only value fields, GROUPBY stays empty and DataSetHelper folds all filtered
                // rows into one total row.
                if (GR)
                {
                    foreach (string Campo in m_Campos)
                    {
                        if (!IsCampoValor(Campo))
                        {
                            if (GROUPBY.Length > 0)
                                GROUPBY += ", ";

                            GROUPBY += Campo;
                        }

                    }
                }

                {
                    // A new helper per call, so the field lists it caches are never shared between
                    // tables.
                    DataSetHelper m_helper = new DataSetHelper();
                    DatosGraf = m_helper.SelectGroupByInto(tableName, Datos, SELECT, RowFilter, GROUPBY);
                }
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return DatosGraf;
        }
        //
        public static string GetCommandText(string tableName, List<string> m_Campos)
        {
            // Builds the database-side version of the same grouping. [Obra, Ano, PtoTotal] gives
            // "Select Datos.Obra, Datos.Ano, Sum(Datos.PtoTotal) AS PtoTotal From Datos GROUP BY
            // Datos.Obra, Datos.Ano" when tableName is Datos. An empty list gives an empty string.
            string SQL = "";

            try
            {
                bool primero = true;
                bool GR = false;

                #region CONSULTA A REALIZAR
                string SELECCION = "";

                foreach (string Campo in m_Campos)
                {
                    if (SELECCION.Length == 0)
                    {
                        SELECCION = "Select ";
                    }
                    else
                    {
                        SELECCION += ", ";
                    }

                    // Columns are qualified with the name Datos whatever tableName is, so the
                    // table queried must be named Datos.
                    if (IsCampoValor(Campo))
                    {
                        SELECCION += "Sum(Datos." + Campo + ") AS " + Campo;
                    }
                    else
                    {
                        SELECCION += "Datos." + Campo;
                        GR = true;
                    }
                }

                if (SELECCION.Length > 0)
                {
                    SQL = SELECCION + " From " + tableName;
                }

                // GROUP BY is added only when at least one grouping field exists; with only sums
                // the query returns one total row.
                if (GR)
                {
                    SQL += " GROUP BY ";

                    foreach (string Campo in m_Campos)
                    {
                        if (!IsCampoValor(Campo))
                        {
                            if (!primero)
                                SQL += ", ";

                            SQL += "Datos." + Campo;

                            primero = false;
                        }

                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return SQL;
        }
        //
        public static DataTable ConvertToDataTable<T>(IEnumerable<T> varlist)
        {
            // Builds a DataTable whose columns are the public properties of the first element's
            // runtime type, with one row per element. A null or empty sequence gives a table with
            // no columns.
            DataTable dtReturn = new DataTable();
            PropertyInfo[] oProps = null;

            if (varlist == null)
                return dtReturn;

            foreach (T rec in varlist)
            {
                // Use reflection to get property names, to create table, Only first time, others will follow
                if (oProps == null)
                {
                    // Later elements are read with the same PropertyInfo objects, so every element
                    // must be non-null and of that same type.
                    oProps = ((Type)rec.GetType()).GetProperties();

                    foreach (PropertyInfo pi in oProps)
                    {
                        Type colType = pi.PropertyType;

                        // DataColumn does not accept Nullable<T>, so int? becomes an int column
                        // and a null value is stored as DBNull.
                        if ((colType.IsGenericType) && (colType.GetGenericTypeDefinition() == typeof(Nullable<>)))
                        {
                            colType = colType.GetGenericArguments()[0];
                        }

                        dtReturn.Columns.Add(new DataColumn(pi.Name, colType));
                    }
                }

                DataRow dr = dtReturn.NewRow();

                foreach (PropertyInfo pi in oProps)
                {
                    dr[pi.Name] = pi.GetValue(rec, null) == null ? DBNull.Value : pi.GetValue(rec, null);
                }

                dtReturn.Rows.Add(dr);
            }

            return dtReturn;
        }
        //========================================================================================================================================
        #region GET TBL
        public static TBL GetTBL(CFG cf, UltraGrid Grid)
        {
            // Returns the table of cf whose grid is Grid, or null. A null Grid argument matches
            // nothing, because tables without a grid are skipped.
            try
            {
                foreach (TBL tbl in cf.m_TBL)
                {
                    if (tbl.Grid != null && tbl.Grid == Grid)
                        return tbl;
                }
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return null;
        }
        //
        public static TBL GetTBL(CFG cf, DockableControlPane pane)
        {
            // Matches the docked pane's control against either the grid or the chart of each
            // table; && binds tighter than ||, so each side is a separate null-checked comparison.
            try
            {
                foreach (TBL tbl in cf.m_TBL)
                {
                    if (tbl.Grid != null && tbl.Grid == pane.Control || tbl.Chart != null && tbl.Chart == pane.Control)
                        return tbl;
                }
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return null;
        }
        #endregion
        //========================================================================================================================================
        #region APARIENCIA
        public static void InitializeGrid(InitializeLayoutEventArgs e, bool ModeEdit, Infragistics.Win.UltraWinGrid.SelectType selrow, bool filtro, bool filtroHeader)
        {
            // Editing
            e.Layout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            // The same selection type applies to both cells and rows, while column selection is
            // switched off above.
            e.Layout.Override.SelectTypeCell = selrow;
            e.Layout.Override.SelectTypeRow = selrow;

            // In edit mode a click edits the cell and the active cell is bolded; otherwise a click
            // selects the whole row, editing is off and the active row is bolded.
            if (ModeEdit)
            {
                e.Layout.Override.CellClickAction = CellClickAction.Edit;
                e.Layout.Override.AllowUpdate = DefaultableBoolean.True;
                e.Layout.Override.ActiveCellAppearance.FontData.Bold = DefaultableBoolean.True;
            }
            else
            {
                e.Layout.Override.CellClickAction = CellClickAction.RowSelect;
                e.Layout.Override.AllowUpdate = DefaultableBoolean.False;
                e.Layout.Override.ActiveRowAppearance.FontData.Bold = DefaultableBoolean.True;
            }

            // Row summaries are turned off in the menu, so totals come only from code such as
            // SetDataSource.
            e.Layout.Override.AllowRowSummaries = AllowRowSummaries.False;
            e.Layout.ColumnChooserEnabled = Infragistics.Win.DefaultableBoolean.True;
            e.Layout.Override.ColumnAutoSizeMode = ColumnAutoSizeMode.Default;

            // Prohibit deleting
            e.Layout.Override.AllowDelete = DefaultableBoolean.False;

            e.Layout.Override.RowAppearance.BorderColor = Color.LightGray;

            e.Layout.Override.AllowAddNew = AllowAddNew.Yes;

            e.Layout.Override.ButtonStyle = UIElementButtonStyle.Default;

            // filtroHeader chooses a filter row above the data. Otherwise the grid uses header
            // icons, with the starts-with default and filtering on each cell change, and the
            // branch also sets the filter-row colours and separator.
            if (filtro)
            {
                e.Layout.Override.AllowRowFiltering = DefaultableBoolean.True;

                if (filtroHeader)
                {
                    e.Layout.Override.FilterUIType = FilterUIType.FilterRow;
                }
                else
                {
                    e.Layout.Override.FilterUIType = FilterUIType.HeaderIcons;
                    e.Layout.Override.FilterEvaluationTrigger = FilterEvaluationTrigger.OnCellValueChange;
                    e.Layout.Override.FilterOperatorLocation = FilterOperatorLocation.Hidden;
                    e.Layout.Override.FilterOperatorDefaultValue = FilterOperatorDefaultValue.StartsWith;
                    e.Layout.Override.FilterClearButtonLocation = FilterClearButtonLocation.Hidden;
                    e.Layout.Override.FilterRowAppearance.BackColor = Color.LightYellow;
                    e.Layout.Override.FilterRowPromptAppearance.BackColorAlpha = Alpha.Opaque;

                    // Set SpecialRowSeparator=Filter combo-row
                    e.Layout.Override.SpecialRowSeparator = SpecialRowSeparator.FilterRow;
                    e.Layout.Override.SpecialRowSeparatorAppearance.BackColor = Color.FromArgb(233, 242, 199);

                    // Show grid level filters
                    e.Layout.Override.RowFilterMode = RowFilterMode.AllRowsInBand;
                }

                e.Layout.Override.FilterOperandStyle = FilterOperandStyle.Edit;

            }
            else
            {
                e.Layout.Override.AllowRowFiltering = DefaultableBoolean.False;
            }

            e.Layout.Override.AllowColMoving = AllowColMoving.Default;
        }
        //
        public static void SetAparienciaGrafico(UltraChart Chart, int TipoGraf, bool Agrup, string TitleBottom, string TitleTop, string TitleLeft, string TitleRight, bool Leyenda, int PosLeyendas, bool Sombreado, bool BarrasTrid, bool Valores, bool IsTitleBottom, bool IsTitleTop, bool IsTitleLeft, bool IsTitleRight, bool decimales, int TamLegend, int idioma)
        {
            // Applies all chart options in one pass: titles, legend, effects, value labels,
            // tooltips, chart type and per-type axis labels. Errors are reported and leave the
            // chart partly configured.
            try
            {
                //Titles
                Chart.TitleBottom.Text = TitleBottom;
                Chart.TitleBottom.Visible = IsTitleBottom;
                Chart.TitleBottom.HorizontalAlign = StringAlignment.Center;
                Chart.TitleBottom.VerticalAlign = StringAlignment.Center;
                Chart.TitleBottom.WrapText = true;

                Chart.TitleTop.Text = TitleTop;
                Chart.TitleTop.Visible = IsTitleTop;
                Chart.TitleTop.WrapText = true;
                Chart.TitleTop.HorizontalAlign = StringAlignment.Center;
                Chart.TitleTop.VerticalAlign = StringAlignment.Center;

                Chart.TitleLeft.Text = TitleLeft;
                Chart.TitleLeft.Visible = IsTitleLeft;
                Chart.TitleLeft.HorizontalAlign = StringAlignment.Center;
                Chart.TitleLeft.VerticalAlign = StringAlignment.Center;

                Chart.TitleRight.Text = TitleRight;
                Chart.TitleRight.Visible = IsTitleRight;
                Chart.TitleRight.HorizontalAlign = StringAlignment.Center;
                Chart.TitleRight.VerticalAlign = StringAlignment.Center;

				// Default axis extents; types 21, 1 and 15 override the X extent further down.
				Chart.Axis.X.Extent = 15;
				Chart.Axis.Y.Extent = 40;

                //Legends
                Chart.Legend.Visible = Leyenda;
                // PosLeyendas is cast straight to LegendLocation, so it must be a value of that
                // enum. TamLegend sets the share of the chart given to the legend.
                Chart.Legend.Location = (LegendLocation)PosLeyendas;
                Chart.Legend.SpanPercentage = TamLegend; 

                // Only Portuguese and Brazilian use a different overflow text; every other
                // language code gets the Spanish one.
                if (idioma == PORTUGUES || idioma == BRASILENO)
                    Chart.Legend.MoreIndicatorText = "mais";
                else
                    Chart.Legend.MoreIndicatorText = "más";

                //Effects
                Chart.Effects.Effects.Clear();

                // The list is cleared first so repeated calls do not pile up effects. The three
                // effects are added in a fixed order, so the indexes 0, 1 and 2 below address
                // shadow, 3D and gradient.
                ShadowEffect shad = new ShadowEffect();
                shad.Angle = 45;
                ThreeDEffect efe3D = new ThreeDEffect();
                GradientEffect grad = new GradientEffect();
                grad.Style = Infragistics.UltraChart.Shared.Styles.GradientStyle.Diagonal;

                Chart.Effects.Effects.Add(shad);
                Chart.Effects.Effects.Add(efe3D);
                Chart.Effects.Effects.Add(grad);

                ((Effect)Chart.Effects.Effects[0]).Enabled = Sombreado;
                ((Effect)Chart.Effects.Effects[1]).Enabled = BarrasTrid;
                ((Effect)Chart.Effects.Effects[2]).Enabled = true;

                // Agrup swaps the roles of rows and columns, so series come from the columns
                // instead of the rows.
                Chart.Data.SwapRowsAndColumns = Agrup;

                ColumnChartAppearance columnAppearace = new ColumnChartAppearance();
                ChartTextAppearance chartTextAppearance = new ChartTextAppearance();
                chartTextAppearance.ChartTextFont = new Font("Arial", 8);
                chartTextAppearance.Column = -2;
                chartTextAppearance.VerticalAlign = StringAlignment.Far;
                chartTextAppearance.HorizontalAlign = StringAlignment.Center;

                // With decimales a value of 1234.5 is labelled with two decimals; without it the
                // value is rounded to whole units. Both formats use thousands separators.
                if (decimales)
                    chartTextAppearance.ItemFormatString = "<DATA_VALUE:#,##0.00>";
                else
                    chartTextAppearance.ItemFormatString = "<DATA_VALUE:#,##0>";

                chartTextAppearance.Row = -2;
                chartTextAppearance.Visible = Valores;
                chartTextAppearance.PositionFromRadius = 50;

                columnAppearace.ChartText.Add(chartTextAppearance);
                Chart.ColumnChart = columnAppearace;

                Chart.Tooltips.Format = TooltipStyle.FormattedByColumn;

                if (decimales)
                    Chart.Tooltips.FormatString = "<SERIES_LABEL>, <ITEM_LABEL>:<DATA_VALUE:#,##0.00>";
                else
                    Chart.Tooltips.FormatString = "<SERIES_LABEL>, <ITEM_LABEL>:<DATA_VALUE:#,##0>";

				// Bar-style types get their own appearance carrying the same value labels, since
				// ColumnChart only applies to column charts.
				if (TipoGraf == 1 || TipoGraf == 15)
				{
					BarChartAppearance barchartAppearance = new BarChartAppearance();
					barchartAppearance.ChartText.Add(chartTextAppearance);

					Chart.BarChart = barchartAppearance;
				}
               
				// TipoGraf is cast straight to ChartType, so it must be a valid member of that
				// enum.
				Chart.ChartType = (ChartType)TipoGraf;

				// Only types 3, 21 and 1/15 get explicit X-label settings and extents; other types
				// keep the X extent of 15 set above.
				if (TipoGraf == 3)
				{
					Chart.Axis.X.Labels.Orientation = TextOrientation.Stacked;
					Chart.Axis.X.Labels.HorizontalAlign = StringAlignment.Center;
					Chart.Axis.X.Labels.Visible = true;
				}
				else if (TipoGraf == 21)
				{
					Chart.Axis.X.Labels.Orientation = TextOrientation.Horizontal;
					Chart.Axis.X.Labels.HorizontalAlign = StringAlignment.Center;
					Chart.Axis.X.Labels.Visible = true;
					Chart.Axis.X.Extent = 50;
				}
				else if (TipoGraf == 1 || TipoGraf == 15)
				{
					Chart.Axis.X.Labels.Orientation = TextOrientation.Horizontal;
					Chart.Axis.X.Labels.HorizontalAlign = StringAlignment.Center;
					Chart.Axis.X.Labels.Visible = true;
					Chart.Axis.X.Extent = 120;
				}

                // ZeroAligned starts the value axis at zero.
                Chart.Data.ZeroAligned = true;
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }
        }
        //
        public static void SetAparenceGrid(UltraGrid Grid)
        {
            // Without bands there are no columns to style, so nothing is done.
            if (Grid == null || Grid.DisplayLayout.Bands.Count == 0)
                return;

            try
            {
                // Order: fonts and colours, then type formats, then the filter clear button, then
                // the Enter key mapping. An error in one step is reported and skips the rest of
                // this block.
                InitializeAppearance(Grid);
                SetColumnFormat(Grid);
                RowFilterChanged(Grid);
                MakeEnterActLikeTab(Grid);
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            try
            {
                // In its own try block, so the header fixing buttons are still set if the styling
                // above failed.
                for (int i = 0; i < Grid.DisplayLayout.Bands.Count; i++)
                {
                    for (int j = 0; j < Grid.DisplayLayout.Bands[i].Columns.Count; j++)
                    {
                        Grid.DisplayLayout.Bands[i].Columns[j].Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
                    }
                }
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }
        }
        //
        public static void InitializeAppearance(UltraGrid Grid)
        {
            if (Grid == null)
                return;

            try
            {
                // Font settings come from the AppearanceGrid section of the configuration, with
                // the defaults given here when a key is absent.
                bool Bold = Config.GetValue("AppearanceGrid", "Bold", false);
                bool Italic = Config.GetValue("AppearanceGrid", "Italic", false);
                bool Underline = Config.GetValue("AppearanceGrid", "Underline", false);
                bool Strikeout = Config.GetValue("AppearanceGrid", "Strikeout", false);
                float SizeInPoints = Config.GetValue("AppearanceGrid", "SizeInPoints", 8.25f);
                string Name = Config.GetValue("AppearanceGrid", "Name", "Arial");

                if (Bold)
                { Grid.DisplayLayout.Appearance.FontData.Bold = DefaultableBoolean.True; }
                else
                { Grid.DisplayLayout.Appearance.FontData.Bold = DefaultableBoolean.False; }

                if (Italic)
                { Grid.DisplayLayout.Appearance.FontData.Italic = DefaultableBoolean.True; }
                else
                { Grid.DisplayLayout.Appearance.FontData.Italic = DefaultableBoolean.False; }

                if (Underline)
                { Grid.DisplayLayout.Appearance.FontData.Underline = DefaultableBoolean.True; }
                else
                { Grid.DisplayLayout.Appearance.FontData.Underline = DefaultableBoolean.False; }

                if (Strikeout)
                { Grid.DisplayLayout.Appearance.FontData.Strikeout = DefaultableBoolean.True; }
                else
                { Grid.DisplayLayout.Appearance.FontData.Strikeout = DefaultableBoolean.False; }

                Grid.DisplayLayout.Appearance.FontData.Name = Name.ToString();
                Grid.DisplayLayout.Appearance.FontData.SizeInPoints = SizeInPoints;

                // Colours are stored as ARGB integers and rebuilt with Color.FromArgb.
                int ColorTexto = Config.GetValue("AppearanceGrid", "ColorTexto", Color.Black.ToArgb());
                int ColorFondo = Config.GetValue("AppearanceGrid", "ColorFondo", Color.White.ToArgb());
                int ColorTrama = Config.GetValue("AppearanceGrid", "ColorTrama", Color.FromArgb(224, 224, 224).ToArgb());
                int ColorAlternar = Config.GetValue("AppearanceGrid", "ColorAlternar", Color.WhiteSmoke.ToArgb());

                bool DrawTrama = Config.GetValue("AppearanceGrid", "DrawTrama", true);
                bool AlternarColor = Config.GetValue("AppearanceGrid", "AlternarColor", false);

                Grid.DisplayLayout.Override.RowAppearance.BackColor = Color.FromArgb(ColorFondo);
                Grid.DisplayLayout.Override.RowAppearance.ForeColor = Color.FromArgb(ColorTexto);
                Grid.DisplayLayout.Override.RowAppearance.BorderColor = Color.FromArgb(ColorTrama);
                Grid.DisplayLayout.Override.RowAppearance.TextVAlign = VAlign.Middle;

                if (DrawTrama)
                {       
                    Grid.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.Default;
                    Grid.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.Default;
                }
                else
                {
                    Grid.DisplayLayout.Override.BorderStyleRow = UIElementBorderStyle.None;
                    Grid.DisplayLayout.Override.BorderStyleCell = UIElementBorderStyle.None;
                }

                // Setting the alternate appearance to null switches alternating colours off
                // instead of leaving a previous colour in place.
                if (AlternarColor)
                {
                    Grid.DisplayLayout.Override.RowAlternateAppearance.BackColor = Color.FromArgb(ColorAlternar);
                }
                else
                {
                    Grid.DisplayLayout.Override.RowAlternateAppearance = null;
                }

                Grid.DisplayLayout.Override.RowSpacingAfter = -1;
                Grid.DisplayLayout.Override.RowSpacingBefore = -1;

                // Headers get the same font as the cells, column by column in every band.
                for (int i = 0; i < Grid.DisplayLayout.Bands.Count; i++)
                {
                    for (int j = 0; j < Grid.DisplayLayout.Bands[i].Columns.Count; j++)
                    {
                        if (Bold)
                        {Grid.DisplayLayout.Bands[i].Columns[j].Header.Appearance.FontData.Bold = DefaultableBoolean.True;}
                        else
                        {Grid.DisplayLayout.Bands[i].Columns[j].Header.Appearance.FontData.Bold = DefaultableBoolean.False;}

                        if (Italic)
                        {Grid.DisplayLayout.Bands[i].Columns[j].Header.Appearance.FontData.Italic = DefaultableBoolean.True;}
                        else
                        {Grid.DisplayLayout.Bands[i].Columns[j].Header.Appearance.FontData.Italic = DefaultableBoolean.False;}

                        if (Underline)
                        {Grid.DisplayLayout.Bands[i].Columns[j].Header.Appearance.FontData.Underline = DefaultableBoolean.True;}
                        else
                        {Grid.DisplayLayout.Bands[i].Columns[j].Header.Appearance.FontData.Underline = DefaultableBoolean.False;}

                        if (Strikeout)
                        {Grid.DisplayLayout.Bands[i].Columns[j].Header.Appearance.FontData.Strikeout = DefaultableBoolean.True;}
                        else
                        {Grid.DisplayLayout.Bands[i].Columns[j].Header.Appearance.FontData.Strikeout = DefaultableBoolean.False;}

                        Grid.DisplayLayout.Bands[i].Columns[j].Header.Appearance.FontData.Name = Name.ToString();
                        Grid.DisplayLayout.Bands[i].Columns[j].Header.Appearance.FontData.SizeInPoints = SizeInPoints;
                    }
                }

                // Row height follows the font size; the default 8.25 points gives 16 pixels, since
                // the cast drops the fraction of 16.5.
                Grid.DisplayLayout.Override.DefaultRowHeight = (int)(SizeInPoints * 2);
                Grid.DisplayLayout.Override.MinRowHeight = (int)(SizeInPoints * 2);
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }
        }
        #endregion
        //========================================================================================================================================
        //
        public static bool ExisteCol(UltraGrid Grid, string NameCol)
        {
            // Searches every band, so a key found in any child band also counts. A null grid gives
            // false.
            if (Grid == null)
                return false;

            foreach (UltraGridBand band in Grid.DisplayLayout.Bands)
            {
                foreach (UltraGridColumn col in band.Columns)
                {
                    if (NameCol == col.Key)
                        return true;
                }
            }

            return false;
        }
        //
        public static void SetColumnFormat(UltraGrid Grid)
        {
            // Centres every header and sets a style per data type; columns of other types keep
            // only the centred header.
            if (Grid == null)
                return;

            foreach (UltraGridBand band in Grid.DisplayLayout.Bands)
            {
                foreach (UltraGridColumn col in band.Columns)
                {
                    col.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;

                    col.DataType.ToString();

                    switch (col.DataType.ToString())
                    {
                        case "System.DateTime":
                            string Campo = col.Key;

                            // These four date fields show only the date; every other DateTime
                            // column shows date and time.
                            if (Campo == "F_Factura" || Campo == "F_Actual" || Campo == "F_Soporte" || Campo == "F_Versiones")
                                col.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Date;
                            else
                                col.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DateTime;
                            break;
                        case "System.Boolean":
                            col.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
                            break;
                        // Doubles are right-aligned with two decimals and thousands separators,
                        // matching the summary format in SetDataSource.
                        case "System.Double":
                            col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
                            col.Format = "#,##0.00";
                            break;
                    }
                }
            }
        }
        //
        public static void RowFilterChanged(UltraGrid Grid)
        {
            // Walks the bands in order and resets the clear-button appearance of each band that
            // has no filter; it stops at the first band with an active condition, leaving that
            // band and later ones unchanged.
            foreach (UltraGridBand Band in Grid.DisplayLayout.Bands)
            {
                if (HasFilterRow(Band))
                {
                    return;
                }
                else
                {
                    Band.Layout.Override.ResetFilterClearButtonAppearance();
                }
            }
        }
        //
        public static bool HasFilterRow(UltraGridBand Band)
        {
            // True when any column of the band has at least one filter condition.
            for (int i = 0; i < Band.Columns.Count; i++)
            {
                if (Band.ColumnFilters[i].FilterConditions.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }
        //
        public static void MakeEnterActLikeTab(UltraGrid Grid)
        {
            // Gives Enter the same grid actions as Tab by copying each Tab mapping with its state
            // and modifier requirements.
            GridKeyActionMapping enterActionMapping;

            // Search the key mappings for the entries bound to the Tab key
            foreach (GridKeyActionMapping actionMapping in Grid.KeyActionMappings)
            {
                if (actionMapping.KeyCode == Keys.Tab
           )
                {
                    // Clone the tab action mapping entry and change the key code to Keys.Enter
                    enterActionMapping = new Infragistics.Win.UltraWinGrid.GridKeyActionMapping(Keys.Enter, actionMapping.ActionCode, actionMapping.StateDisallowed,
                                                                                 actionMapping.StateRequired, actionMapping.SpecialKeysDisallowed,
                                                                                 actionMapping.SpecialKeysRequired);

                    // Add this mapping entry to the key mappings
                    Grid.KeyActionMappings.Add(enterActionMapping);
                }
            }
        }
        //
        public static int GetRowSel(UltraGrid Grid)
        {
            // Index of the active row within its own row collection, or -1 when the grid is null
            // or has no active row.
            if (Grid == null || Grid.ActiveRow == null)
                return -1;

            return Grid.ActiveRow.Index;
        }
        //
        public static int GetColSel(UltraGrid Grid)
        {
            // Index of the active cell's column, or -1 when there is no active cell.
            if (Grid == null || Grid.ActiveCell == null)
                return -1;

            return Grid.ActiveCell.Column.Index;
        }
        //
        public static int GetFirstRowVisible(UltraGrid Grid)
        {
            // Index of the first row that is neither filtered out nor a group-by row. When every
            // row is filtered out, the lookup of item 0 throws, the error is reported and -1 is
            // returned.
            if (Grid == null || Grid.Rows.Count == 0)
                return -1;

            int pos = -1;

            try
            {
                pos = Grid.Rows.GetFilteredInNonGroupByRows()[0].Index;
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return pos;
        }
        //
        public static int GetRowSel(UltraGrid Grid, int nBand)
        {
            // Maps the active row to band nBand: the row itself for its own band, its parent's
            // index for a lower band number, and for a higher one the index read from ChildBands
            // at nBand + 1. Errors give -1.
            if (Grid == null || Grid.ActiveRow == null)
                return -1;

            try
            {
                int pos = Grid.ActiveRow.Band.Index;

                if (nBand == pos)
                    return Grid.ActiveRow.Index;
                else if (nBand < pos)
                    return Grid.ActiveRow.ParentRow.Index;
                else
                    return Grid.ActiveRow.ChildBands[nBand + 1].Index;
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return -1;
        }
        //
        public static UltraGridRow GetRowSelActive(UltraGrid Grid, int nBand)
        {
            // Like GetRowSel(UltraGrid, int) but returns the row object; when there is no active
            // row, or an error occurs, the active row itself is returned.
            UltraGridRow Row = Grid.ActiveRow;

            if (Grid == null || Grid.ActiveRow == null)
                return Row;

            try
            {
                int pos = Grid.ActiveRow.Band.Index;

                if (nBand == pos)
                    return Grid.ActiveRow;
                else if (nBand < pos)
                    return Grid.ActiveRow.ParentRow;
                else
                    return Grid.ActiveRow.ChildBands[nBand + 1].ParentRow;
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return Row;
        }
        //
        public static int ToInt32(string sVal)
        {
            // An empty or null string gives 0 without an error. Text that Convert cannot parse,
            // such as "12abc", is reported and also gives 0.
            int tmp = 0;

            try
            {
                if (string.IsNullOrEmpty(sVal))
                return 0;

                tmp = Convert.ToInt32(sVal);
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return tmp;
        }
        //
        public static int ToInt32(object sVal)
        {
            // Convert.ToInt32 returns 0 for a null object; values that cannot be converted are
            // reported and give 0.
            int tmp = 0;

            try
            {
                tmp = Convert.ToInt32(sVal);
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return tmp;
        }
        //
        public static float ToSingle(string sVal)
        {
            // Empty text gives 0; unparsable text is reported and gives 0. Parsing follows the
            // current culture.
            float tmp = 0;

            try
            {
                if (string.IsNullOrEmpty(sVal))
                    return tmp;

                tmp = Convert.ToSingle(sVal);
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return tmp;
        }
        //
        public static byte ToByte(string sVal)
        {
            // Values outside 0 to 255, such as "300", overflow; the error is reported and 0 is
            // returned.
            byte tmp = 0;

            try
            {
                if (string.IsNullOrEmpty(sVal))
                    return tmp;

                tmp = Convert.ToByte(sVal);
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return tmp;
        }
        //
        public static int ExportarGridExcel(UltraGrid Grid, UltraGridExcelExporter GridExcel, SaveFileDialog saveFileDialog, UltraGridDocumentExporter GridDocumentExporter, 
                                            string Titulo, UltraGridWordWriter WordWriter, bool conGest, ref string strFile)
        {
            // Returns 0 when the user cancels, 2 when a .g13 target is picked (nothing is written
            // here, and the path is returned in strFile for the caller), and 1 in every other
            // case, even when the export itself failed and its error was reported.
            strFile = "";

            string filterString = "";

            // The file types offered depend on which exporters were passed: Excel only, then PDF
            // and XPS when a document exporter exists, then Word when a writer also exists.
            if (GridDocumentExporter == null)
            {
                filterString = "Documentos Microsoft Office Excel|*.xls";
            }
            else
            {
                if (WordWriter == null)
                {
                    filterString = "Documentos Microsoft Office Excel|*.xls|Documentos PDF|*.pdf|Documentos XPS|*.xps";
                }
                else
                {
                    filterString = "Documentos Microsoft Office Excel|*.xls|Documentos PDF|*.pdf|Documentos XPS|*.xps|Documento de Microsoft Office Word|*.docx";
                }
            }

            // The .g13 option is appended last, so its position in the dialog list follows the
            // other formats.
            if (conGest) //Exportar a gest
                filterString += "|Gest|*.g13"; //Estracto de Cálculo Gest 

            saveFileDialog.AddExtension = true;
            saveFileDialog.DefaultExt = "xls";

            // SelectFile returns an empty string on cancel, which ends the export.
            string sFileName = SelectFile(saveFileDialog, filterString);

            if (sFileName.Length == 0)
            {
                return 0;
            }


            try
            {

                // The extension is lower-cased so a name such as Report.XLS still matches a case.
                string strExtended = Path.GetExtension(sFileName);

                strExtended = strExtended.ToLower();

                strFile = sFileName;

                switch (strExtended)
                {
                    case ".xls":
                        GridExcel.Export(Grid, sFileName.ToString());
                        break;
                    case ".pdf":
                        // The title is published only for the duration of the export and emptied
                        // afterwards.
                        TituloExport = Titulo;
                        GridDocumentExporter.Export(Grid, sFileName, GridExportFileFormat.PDF);
                        TituloExport = "";
                        break;
                    case ".xps":
                        TituloExport = Titulo;
                        GridDocumentExporter.Export(Grid, sFileName, GridExportFileFormat.XPS);
                        TituloExport = "";
                        break;
                    case ".docx":
                        WordWriter.Export(Grid, sFileName);
                        break;
                    // Returns before opening a file, since no file was written for this choice.
                    case ".g13":
                        return 2;
                }

                // Opens the exported file with its associated program. An extension matching no
                // case skips the export but still reaches this call.
                System.Diagnostics.Process.Start(sFileName);
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return 1;
        }
        //
        public static void ExportarGraf(UltraChart Chart, SaveFileDialog saveFileDialog, string Titulo)
        {
            string filterString = "";

            // Offers PNG, BMP, JPEG and GIF; the chosen extension picks the image format.
            filterString = "Documentos Png|*.Png|Documentos Bmp|*.Bmp|Documentos Jpeg|*.Jpeg|Documentos Gif|*.Gif";

            saveFileDialog.AddExtension = true;
            saveFileDialog.DefaultExt = "Png";

            string sFileName = SelectFile(saveFileDialog, filterString);

            if (sFileName.Length == 0)
            {
                return;
            }

            string strExtended = Path.GetExtension(sFileName).ToLower();

            try
            {
                System.Drawing.Imaging.ImageFormat iFormat = System.Drawing.Imaging.ImageFormat.Png;

                // The checks look for substrings of the lower-cased extension, so .jpg and .jpeg
                // both give JPEG, and anything unmatched is saved as PNG.
                if (strExtended.Contains("bmp"))
                    iFormat = System.Drawing.Imaging.ImageFormat.Bmp;
                else if (strExtended.Contains("jpeg"))
                    iFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                else if (strExtended.Contains("jpg"))
                    iFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                else if (strExtended.Contains("gif"))
                    iFormat = System.Drawing.Imaging.ImageFormat.Gif;

                // Failures while saving are reported and the method returns normally.
                Chart.SaveTo(sFileName, iFormat);
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }
        }
        //
        public static string SelectFile(SaveFileDialog dlgSaveFile, string Filter)
        {

            // The file name is cleared so the dialog does not prefill the previous choice. The
            // chosen path is returned, or an empty string when the dialog is not confirmed.
            dlgSaveFile.Filter = Filter.ToString();
            dlgSaveFile.FileName = "";

            DialogResult dlgResult = dlgSaveFile.ShowDialog();

            if (DialogResult.OK == dlgResult)
            {
                return dlgSaveFile.FileName;
            }

            return "";
        }
        //
        public static string SelectFile(OpenFileDialog dlgOpenFile, string Filter)
        {

            // Same as the save-dialog overload: the name is cleared first, and an empty string is
            // returned when the user does not confirm.
            dlgOpenFile.Filter = Filter.ToString();
            dlgOpenFile.FileName = "";

            DialogResult dlgResult = dlgOpenFile.ShowDialog();

            if (DialogResult.OK == dlgResult)
            {
                return dlgOpenFile.FileName;
            }

            return "";
        }
        //
        public static bool SelectFileGrid(Infragistics.Win.UltraWinGrid.CellEventArgs e, OpenFileDialog dlgOpenFile, string Filter)
        {
            // Opens the dialog for a grid cell and writes the chosen path into that cell; returns
            // false, leaving the cell untouched, when cancelled.
            dlgOpenFile.Filter = Filter.ToString();
            dlgOpenFile.FileName = "";

            DialogResult dlgResult = dlgOpenFile.ShowDialog();

            if (DialogResult.OK == dlgResult)
            {
                // The cell receives the path without its extension, so folder\Casa.g13 becomes
                // folder\Casa, the form ExisteObra expects before it appends ".g13".
                e.Cell.Value = Path.Combine(Path.GetDirectoryName(dlgOpenFile.FileName), Path.GetFileNameWithoutExtension(dlgOpenFile.FileName));
                return true;
            }

            return false;
        }
        //
        public static void SetColumnName(UltraGrid Grid)
        {
            // Gives each bound column its display caption from GetColumnNameList and makes it
            // editable and nullable.
            if (Grid == null)
                return;

            try
            {
                // The cast requires the grid to be bound to a DataTable; any other source throws,
                // and the error is reported.
                DataTable dt = (DataTable)Grid.DataSource;

                if (dt == null)
                    return;

                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    try
                    {
                        // Only the caption changes; ColumnName keeps the field name, which the
                        // rest of this class uses to find columns. Errors on one column are
                        // reported and the loop moves on.
                        dt.Columns[i].Caption = GetColumnNameList(dt.Columns[i].ColumnName);
						dt.Columns[i].AllowDBNull = true;
						dt.Columns[i].ReadOnly = false;
                    }
                    catch (Exception e)
                    {
                        Util.MessageError(e, false);
                    }
                }
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }
        }
        //
        public static string GetColumnNameList(string Name)
        {
            // Maps a field name to a label from Util.LS; names without a case are returned
            // unchanged, so unknown fields show their raw name.
            string stmp = Name;

            switch (Name)
            {
                case "Carpeta":
                    stmp = Util.LS("Carpeta", 9211);
                    break;
                case "Obra":
                    stmp = Util.LS("Obra", 3656);
                    break;
                case "PtoTotal":
                    stmp = Util.LS("Presupuesto total", 9214);
                    break;
                case "PtoTotalAA":
                    stmp = Util.LS("Presupuesto total AA", 9215);
                    break;
                case "PtoTotalBB":
                    stmp = Util.LS("Presupuesto total BB", 9216);
                    break;
                case "PtoTotalCC":
                    stmp = Util.LS("Presupuesto total CC", 9217);
                    break;
                case "PtoTotalDD":
                    stmp = Util.LS("Presupuesto total DD", 9218);
                    break;
                case "PtoEjec":
                    stmp = Util.LS("Presupuesto de ejecución material", 9219);
                    break;
                case "PtoEjecAA":
                    stmp = Util.LS("Presupuesto de ejecución material AA", 9220);
                    break;
                case "PtoEjecBB":
                    stmp = Util.LS("Presupuesto de ejecución material BB", 9221);
                    break;
                case "PtoEjecCC":
                    stmp = Util.LS("Presupuesto de ejecución material CC", 9222);
                    break;
                case "PtoEjecDD":
                    stmp = Util.LS("Presupuesto de ejecución material DD", 9223);
                    break;
                case "ManoObra":
                    stmp = Util.LS("Mano de obra", 9224);
                    break;
                case "Maquinaria":
                    stmp = Util.LS("Maquinaria", 8908);
                    break;
                case "Materiales":
                    stmp = Util.LS("Materiales", 9226);
                    break;
                case "Subcontratas":
                    stmp = Util.LS("Subcontratas", 9227);
                    break;
                case "Industriales":
                    stmp = Util.LS("Industriales", 9228);
                    break;
                case "ObjetivoCoste":
                    stmp = Util.LS("Objetivo de coste", 9229);
                    break;
                case "Produccion":
                    stmp = Util.LS("Producción", 9230);
                    break;
				case "Certificacion":
                    stmp = Util.LS("Certificación", 9231);
                    break;
				case "Coste":
                    stmp = Util.LS("Coste real", 9232);
                    break;
				case "CosteMaterial":
                    stmp = Util.LS("Coste real de material", 9233);
                    break;
				case "CosteManoObra":
                    stmp = Util.LS("Coste real de mano de obra", 9234);
                    break;
				case "CosteMaquinaria":
                    stmp = Util.LS("Coste real de maquinaria", 9235);
                    break;
				case "CosteSubcontratas":
                    stmp = Util.LS("Coste real de subcontratas", 9600);
                    break;
				case "CosteIndustriales":
                    stmp = Util.LS("Coste real de industriales", 9601);
                    break;
				case "NIF":
                    stmp = Util.LS("NIF", 9237);
                    break;
				case "Nombre":
                    stmp = Util.LS("Nombre", 9238);
                    break;
				case "Direccion":
                    stmp = Util.LS("Dirección", 9239);
                    break;
				case "Municipio":
                    stmp = Util.LS("Municipio", 9240);
                    break;
				case "CP":
                    stmp = Util.LS("Código postal", 9241);
                    break;
				case "Provincia":
                    stmp = Util.LS("Provincia", 9242);
                    break;
				case "Pais":
                    stmp = Util.LS("País", 9243);
                    break;
				case "Telefono":
                    stmp = Util.LS("Teléfono", 9244);
                    break;
				case "Email":
                    stmp = Util.LS("Email", 9245);
                    break;
                case "Entrada":
                    stmp = Util.LS("Fecha de entrada", 9247);
                    break;
                case "Entrega":
                    stmp = Util.LS("Fecha de entrega", 9248);
                    break;
                case "Observaciones":
                    stmp = Util.LS("Observaciones", 9249);
                    break;
                case "JefeObra":
                    stmp = Util.LS("Jefe de obra", 9430);
                    break;
                case "Tipo":
                    stmp = Util.LS("Tipo", 1981);
                    break;
				case "Variable1":
                    stmp = Util.LS("Variable 1", 9251);
                    break;
				case "Variable2":
                    stmp = Util.LS("Variable 2", 9252);
                    break;
				case "Variable3":
                    stmp = Util.LS("Variable 3", 9253);
                    break;
				case "Variable4":
                    stmp = Util.LS("Variable 4", 9254);
                    break;
				case "Variable5":
                    stmp = Util.LS("Variable 5", 9255);
                    break;
				case "Variable6":
                    stmp = Util.LS("Variable 6", 9256);
                    break;
				case "Variable7":
                    stmp = Util.LS("Variable 7", 9257);
                    break;
				case "Variable8":
                    stmp = Util.LS("Variable 8", 9258);
                    break;
				case "Variable9":
                    stmp = Util.LS("Variable 9", 9259);
                    break;
				case "Variable10":
                    stmp = Util.LS("Variable 10", 9260);
                    break;
				case "Variable11":
                    stmp = Util.LS("Variable 11", 9261);
                    break;
				case "Variable12":
                    stmp = Util.LS("Variable 12", 9262);
                    break;
				case "Variable13":
                    stmp = Util.LS("Variable 13", 9263);
                    break;
				case "Variable14":
                    stmp = Util.LS("Variable 14", 9264);
                    break;
				case "Variable15":
                    stmp = Util.LS("Variable 15", 9265);
                    break;
				case "Variable16":
                    stmp = Util.LS("Variable 16", 9266);
                    break;
				case "Variable17":
                    stmp = Util.LS("Variable 17", 9267);
                    break;
				case "Variable18":
                    stmp = Util.LS("Variable 18", 9268);
                    break;
				case "Variable19":
                    stmp = Util.LS("Variable 19", 9269);
                    break;
				case "Variable20":
                    stmp = Util.LS("Variable 20", 9270);
                    break;
				case "Mes":
                    stmp = Util.LS("Mes", 9273);
                    break;
				case "Ano":
                    stmp = Util.LS("Año", 9274);
                    break;
				case "Fecha":
                    stmp = Util.LS("Fecha", 4282);
                    break;
            }

            return stmp;
        }
        //
        public static bool ExisteObra(string NameObra)
        {
            // In SQL Server mode the project is checked as a database through Util.ExisteBase;
            // otherwise the name is a path without extension, and the file with ".g13" appended
            // must exist.
            try
            {
                if (Util.IsSqlServer(true))
                {
                    return Util.ExisteBase(NameObra);
                }
                else
                {
                    return File.Exists(NameObra + ".g13");
                }
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return false;
        }
        //
        //
        public static string GetArchivoSQL(string NameBaseIn)
        {
            // Returns the input unchanged when the dialog is cancelled, returns an empty result or
            // throws; otherwise it returns the database chosen in the dialog.
            string Base = "";

            try
            {
                Base = NameBaseIn;

                // The dialog is opened in control-panel mode for the given database, with
                // filtering off and example files allowed.
                OpenArchSQ frmA = new OpenArchSQ((int)OpenArchSQ.TYPE.OPEN_CM, NameBaseIn, false, "");
                frmA.IsFiltr = false;
                frmA.IsArchEjemplo = true;

                if (frmA.ShowDialog() == DialogResult.OK && frmA.BaseResult.Length > 0)
                {
                    Base = frmA.BaseResult;
                }
            }
            catch (Exception e)
            {
                Util.MessageError(e, true);
            }

            return Base;
        }
        //========================================================================================================================================
        //========================================================================================================================================
        public class DataSetHelper 
        { 
            //  DataSet to which the DataTable belongs 
            public DataSet ds; 
            /// <summary>
            /// Parsed form of the last group-by list passed to ParseFieldList; m_FieldList is its
            /// cache key, so the same list is not parsed again.
            /// </summary>
            private ArrayList m_FieldInfo;       // FieldName,RelationName
            private string    m_FieldList; 
            /// <summary>
            /// Parsed form of the last field list passed to ParseGroupByFieldList, cached under
            /// GroupByFieldList.
            /// </summary>
            private ArrayList GroupByFieldInfo; // FieldName,Alias,Aggregate
            private string    GroupByFieldList;

            //========================================================================================================================================
            // CLASS FieldInfo
            //========================================================================================================================================
            private class FieldInfo
            {
                /// <summary>
                /// One parsed field. RelationName is set only for the "Relation.Field" form, and
                /// Aggregate only for the "agg(Field)" form, stored lower-cased.
                /// </summary>
                public string RelationName;     // For child table fields
                public string FieldName;        // For Child and Parent Table fields
                public string FieldAlias;       // For Child and Parent Table fields
                public string Aggregate;        // For GroupBy Fields
            }
            // 
            // Construction
            // 
            public DataSetHelper(ref DataSet DataSet) 
                { ds = DataSet; } 
            /// <summary>
            /// Without a DataSet, the tables created here are returned but not added to any
            /// DataSet.
            /// </summary>
            public DataSetHelper() 
                { ds = null; }
            // 
            // CreateGroupByTable
            // 
            // Purpose: Creates a DataTable built as a result of a Group By query
            //          on a table.
            // TableName:  Name of newly created table, also added to ds when a dataset is set
            // SourceTable: The table to use as the source for group by data
            // FieldList:   fieldnames and aggregate expressions
            //                 Format: FieldName, Aggregate(FieldName), Aggregate(FieldName) As Alias...
            // 
            public DataTable CreateGroupByTable(string TableName, DataTable SourceTable, string FieldList)
            {
                // Creates one destination column per parsed field, named by its alias and typed
                // like the source column. "Obra, Sum(PtoTotal) PtoTotal" gives the columns Obra
                // and PtoTotal.
                if (FieldList == null) throw new ArgumentException("You must specify at least one field in the field list.");
                DataTable dt = new DataTable(TableName);
                    
                // Add the individual fields
                ParseGroupByFieldList(FieldList);
                // Fields whose name is not a source column are skipped, so no column is created
                // for them.
                foreach(CM.DataSetHelper.FieldInfo f in GroupByFieldInfo)
                {
                    // Allow nulls, regardless of source setting
                    DataColumn ParentColumn = SourceTable.Columns[f.FieldName];
                    if (ParentColumn != null)
                    {
                        // Plain fields also copy the source column's Expression. Aggregated ones
                        // keep only the type, so a summed double stays double and a count takes
                        // the source type.
                        if (f.Aggregate == null)
                            dt.Columns.Add(f.FieldAlias, ParentColumn.DataType, ParentColumn.Expression);
                        else 
                            dt.Columns.Add(f.FieldAlias, ParentColumn.DataType);
                    }
                }

                // The table joins the helper's DataSet only when one was given to the constructor.
                if (ds != null) ds.Tables.Add(dt);
                return dt;
            }
            // 
            // ParseFieldList
            // 
            // Purpose to parse out a comma delimited field
            // list into a string array. Format can be:
            // 
            // "FieldName, FieldName, FieldName" or 
            // "RelationName.FieldName,RelationName.FieldName"
            //                
            // The parsed string is placed into the FieldInfo array
            // list as RelationName/FieldName pairs.
            // 
            // If no relationname is specified the RelationName slot is null.
            // 
            // If an alias is set, the format is:
            // 
            // "RelationName.FieldName Alias, FieldName Alias, FieldName Alias"
            // 
            private void ParseFieldList(string FieldList,bool AllowRelation) 
            {
                // Check for cached information
                if (m_FieldList == FieldList)
                    return;

                // Parses the group-by list into m_FieldInfo. An empty list splits into one empty
                // name, which is not added, leaving no grouping fields.
                m_FieldInfo = new ArrayList();
                m_FieldList = FieldList;


                string[] Fields,FieldParts; 
                CM.DataSetHelper.FieldInfo FieldInfo; 
                // Splitting on commas means field names cannot contain commas here.
                Fields = FieldList.Split(new char[] {','}); 
                for(int i=0; i <= Fields.Length - 1; i++)
                {
                    FieldInfo = new CM.DataSetHelper.FieldInfo(); 
                   
                    // Check for "As" Syntax
                    FieldParts = Fields[i].Trim().Split(new char[] {' '});

                    switch(FieldParts.Length)
                    {
                        case 1:break;
                        case 2:FieldInfo.FieldAlias = FieldParts[1];break;
                        default: throw(new System.Exception("Too many spaces in field definition: '" + Fields[i] + "'."));
                    }
  
                    // Table.Field
                    FieldParts = FieldParts[0].Split(new char[] {'.'});
                    // "Obras.Obra" splits into a relation and a field, allowed only when
                    // AllowRelation is true. More than one dot throws.
                    switch(FieldParts.Length)
                    {
                        case 1:FieldInfo.FieldName = FieldParts[0];break;
                        case 2:
                            if (AllowRelation == false)
                                throw(new System.Exception("Relation specifiers not permitted in field list: '" + Fields[i] + "'."));
                            FieldInfo.RelationName = FieldParts[0].Trim(); 
                            FieldInfo.FieldName = FieldParts[1].Trim();
                            break;
                        default: throw(new System.Exception("Invalid field definition: " + Fields[i] + "'."));
                    }                

                    // Without an alias, the column keeps the field's own name.
                    if (FieldInfo.FieldAlias == null)
                        FieldInfo.FieldAlias = FieldInfo.FieldName;

                    // Add the field list if necessary
                    if (FieldInfo.FieldName != "")
                        m_FieldInfo.Add(FieldInfo);
                }
            }
            // 
            // ParseGroupByFieldNameList
            // 
            // Purpose to parse out a comma delimited field name expression
            // list into a fieldname array. Format can be:
            // 
            //           "FieldName, Aggregate(FieldName), Aggregate(FieldName) As Alias...
            // 
            //               'LAST','FIRST','COUNT','SUM','MAX','MIN'
            //                
            // The parsed string is placed into the FieldInfo array
            // list as FieldName/Aggregate/Alias triplets.
            // 
            // If no aggregate is specified the aggregate type is set to null.
            // 
            // If no alias is specified, the alias is auto-generated as AggregateFieldName.
            // 
            private void ParseGroupByFieldList(string FieldList)
            {
                // Check for cached information
                if (GroupByFieldList == FieldList) return;

                // Parses the field list into name, aggregate and alias triples. GroupByFieldList
                // is stored only at the end, so a list that throws is parsed again next time.
                GroupByFieldInfo = new ArrayList();

                string[] Fields,FieldParts; 
                CM.DataSetHelper.FieldInfo FieldInfo; 

                Fields = FieldList.Split(new char[] {','}); 
                for(int i=0; i <= Fields.Length - 1; i++)
                {
                    FieldInfo = new CM.DataSetHelper.FieldInfo(); 
                   
                    // Check for "As" Syntax
                    FieldParts = Fields[i].Trim().Split(new char[] {' '});

                    // At most one space per field is allowed, which is why GetCommandDT writes
                    // "Sum(X) X" without AS.
                    switch(FieldParts.Length)
                    {
                        case 1:break;
                        case 2:FieldInfo.FieldAlias = FieldParts[1];break;
                        default: throw(new System.ArgumentException("Too many spaces in field definition: '" + Fields[i] + "'."));
                    }
  
                    // Aggregate(Field)
                    FieldParts = FieldParts[0].Split(new char[] {'('});
                    // "Sum(PtoTotal)" splits on "(" into "Sum" and "PtoTotal)". The aggregate
                    // becomes "sum" and the name is trimmed of spaces and ")" to "PtoTotal". A
                    // second "(" throws.
                    switch(FieldParts.Length)
                    {
                        case 1: 
                            FieldInfo.FieldName = FieldParts[0]; 
                            break;
                        case 2:
                            FieldInfo.Aggregate = FieldParts[0].Trim().ToLower(); 
                            FieldInfo.FieldName = FieldParts[1].Trim(new char[] {' ',')'});
                            break;
                        default: 
                            throw(new System.ArgumentException("Invalid field definition: '" + Fields[i] + "'."));
                    }                

                    // Without an alias, an aggregate gets its name plus "of" plus the field, so
                    // Sum(PtoTotal) alone becomes the column sumofPtoTotal.
                    if (FieldInfo.FieldAlias == null)
                    {
                        if (FieldInfo.Aggregate == null)
                            FieldInfo.FieldAlias = FieldInfo.FieldName;
                        else
                            FieldInfo.FieldAlias = FieldInfo.Aggregate + "of" + FieldInfo.FieldName;
                    }

                    GroupByFieldInfo.Add(FieldInfo);
                }
                GroupByFieldList = FieldList;
            }
            // 
            // SelectGroupByInto
            // 
            // Procedure that populates a table based on field list and 
            // group by list. Essentially performs a Group By func.
            //
            // TableName: The name of the new table in the DataSet. In order for a 
            //            table to appear in the DataSet both this class and the calling code 
            //            must create the table.
            //            Required
            // ds:        The DataSet to which the DataTable is added. May be null,
            //            in which case the DataTable is not discoverable in the 
            //            DataSet ListTables.
            //            Optional.
            // SourceTable: the DataTable to pull data from
            // FieldList: Comma-delimited field list that supplies the Group By Fields
            //            and aggregate expressions. The format is:
            // 
            //            FieldName, FieldName, Aggregate(FieldName) [, Aggregate(FieldName)]...
            // 
            //                'LAST','FIRST','COUNT','SUM','MAX','MIN'
            // 
            //            If fields contain spaces or commas you have to place the field name in ':
            //            
            //              'First Name','This,Field'
            // 
            // RowFilter: Same syntax as the Where clause in a Select statement:
            // 
            //            CountryRegionName = 'USA' and Subdivision = 'CO'
            //
            // GroupBy: Name of a Field on which to group by. This is
            //          straight field name, don't include expression here.
            //          Optional. Primarily used to control sorting.
            //
            // Returns: The grouped DataTable.

            public DataTable SelectGroupByInto(string TableName, DataTable SourceTable, string FieldList, string RowFilter, string GroupBy) 
            {
                // *** Create the destination table 
                DataTable dt = CreateGroupByTable(TableName, SourceTable, FieldList); 
                // Creates the destination table from the field list, then fills it with one row
                // per group.
                InsertGroupByInto(dt, SourceTable, FieldList, RowFilter, GroupBy);

                return dt;
            }
            // 
            // InsertGroupByInto
            // 
            // Purpose:  Performs the actual 'SELECT' operation. Inserts
            //           into a pre-created destination table.
            // Destination:  An already created and structured DataTable
            //               to receive data.
            // SourceTable: Source table to retrieve data from
            // FieldList: Field List (see SelectGroupBy).
            // RowFilter: A  row filter expression
            //            (see SelectGroupBy).
            // GroupBy:   A Group By listing
            //            (see SelectGroupBy).
            // See Also:  SelectGroupbyInto
            // 
            public void InsertGroupByInto(DataTable DestTable,DataTable SourceTable,string FieldList,string RowFilter,string GroupBy) 
            {
                // *** Must specify a valid field list
                if (FieldList == null)
                    throw new ArgumentException("You must specify at least one field in the field list.");

                // *** Parse both field lists so we have the info
                // *** for our queries. Note that we're parsing here
                // *** so we don't have to reparse the fields every time
                // *** we iterate below
                ParseGroupByFieldList(FieldList);
                // The group-by list is parsed for the key comparison and also used as the sort
                // order for the Select below.
                ParseFieldList(GroupBy,false);

                // Select the Rows from the UnBounded Table
                System.Data.DataRow[] SourceRows = SourceTable.Select(RowFilter,GroupBy);
                
                // Rows come sorted by the group fields, so equal keys are adjacent. Each source
                // row is compared with the previous one, and a change of key closes the current
                // output row. When no rows pass the filter, the result has no rows.
                System.Data.DataRow LastRow   = null;
                System.Data.DataRow DestRow = null;
            
                // RowCount counts the rows of the current group and drives "first", "count" and
                // "min". For rows sorted by Obra (A 10, A 5, B 7) summing PtoTotal gives A 15 and
                // B 7.
                int RowCount=0;
                foreach(System.Data.DataRow SourceRow in SourceRows)
                {
                    // *** Retrieve the data 
                    bool FieldsMatch = false;
                    // With no grouping fields every row after the first matches, so all rows fold
                    // into one output row.
                    if (LastRow != null)
                    {
                        FieldsMatch = true;
                        foreach(CM.DataSetHelper.FieldInfo f in m_FieldInfo)
                        {
                            if (ColumnEqual(LastRow[f.FieldName],SourceRow[f.FieldName]) == false)
                            {
                                FieldsMatch = false;
                                break;
                            }
                        }

                        // *** if it doesn't match insert the last row            
                        if (FieldsMatch == false)
                        {
                            // The finished row is added only when the key changes; the final group
                            // is added after the loop.
                            DestTable.Rows.Add(DestRow);
                        }
                    }    

                    // *** Check for change in header info
                    if (FieldsMatch == false)
                    {
                        // *** Create the new row
                        DestRow = DestTable.NewRow();
                        // A new output row starts with DBNull in every column, which Add and Max
                        // read as "no value yet".
                        RowCount = 0;
                    }
                    
                    // *** Count records
                    RowCount++;

                    // *** Write the detail information
                    foreach(CM.DataSetHelper.FieldInfo f in GroupByFieldInfo)
                    {
                        // Aggregates apply per field: "last" (or none) keeps the latest value,
                        // "first" the value of the group's first row, "count" the number of rows,
                        // and sum, max and min combine through the helpers below. Unknown names
                        // leave the column empty.
                        switch(f.Aggregate)
                        {
                            case null:
                            case "":
                            case "last":
                                DestRow[f.FieldAlias] = SourceRow[f.FieldName];
                                break;
                            case "first":
                                if (RowCount == 1)
                                    DestRow[f.FieldAlias] = SourceRow[f.FieldName];
                                break;
                            // Rewritten on every row, so the column ends with the group's row
                            // count.
                            case "count":
                                DestRow[f.FieldAlias] = RowCount;
                                break;
                            case "sum":
                                DestRow[f.FieldAlias] = Add(DestRow[f.FieldAlias],SourceRow[f.FieldName]);
                                break;
                            case "max":
                                DestRow[f.FieldAlias] = Max(DestRow[f.FieldAlias],SourceRow[f.FieldName]); 
                                break;
                            // The first row seeds the minimum, since Min would turn the starting
                            // DBNull into DBNull again.
                            case "min":
                                if (RowCount == 1)
                                    DestRow[f.FieldAlias] = SourceRow[f.FieldName];
                                else
                                    DestRow[f.FieldAlias] = Min(DestRow[f.FieldAlias], SourceRow[f.FieldName]);
                                break;
                        }                        
                    }                    
                    // *** Save off last row
                    LastRow   = SourceRow;
                }

                // *** Write the last (potentially partial) Row
                if (DestRow != null)
                    DestTable.Rows.Add(DestRow);
            }        
            //
            private CM.DataSetHelper.FieldInfo LocateFieldInfoByName(ArrayList FieldList, string Name)
            {
                // Linear search by exact field name; null when no entry matches.
                foreach(CM.DataSetHelper.FieldInfo f in FieldList)
                  if (f.FieldName == Name)
                     return f;

                return null;
            }
            //
            private bool ColumnEqual(object a, object b)
            {
                // Two DBNulls count as equal, while one DBNull against a value does not. Other
                // values use object.Equals, so boxed values of different types, such as 5 and 5.0,
                // differ.
                try
                {
                    if (a is DBNull && b is DBNull)
                        return true;

                    if (a is DBNull || b is DBNull)
                        return false;

                    return object.Equals(a, b);
                }
                catch (Exception e)
                {
                    Util.MessageError(e, true);
                }

                return false; 
            }    
            // 
            // Purpose: Determines the min of two values
            private object Min(object a, object b) 
            { 
                // Any DBNull gives DBNull. Otherwise a is returned only when CompareTo reports -1;
                // in every other case b is returned.
                if (a is DBNull || b is DBNull) 
                    return DBNull.Value;

                if (((IComparable)a).CompareTo(b) == -1)    // a is less
                    return a; 
                else 
                    return b; 
            } 
            // 
            // Max
            // 
            // Purpose: Determines the max of two values
            private object Max(object a, object b) 
            { 
             // DBNull on either side is ignored and the other value is returned; otherwise the
             // greater value wins, with b on ties.
             if (a is DBNull) 
                 return b; 
             if (b is DBNull)
                 return a; 
             if (((IComparable)a).CompareTo(b) == 1)
                return a; 
             else 
                return b;
            } 
            //
            // Add
            //
            // Purpose: To allow a cumulative add of numeric values
            private object Add(object a, object b) 
            { 
                // Running sum for the "sum" aggregate. A DBNull on either side returns the other
                // value unchanged, so the first row of a group seeds the total.
                double tmp=0;

                try
                {
                    if (a is DBNull) 
                        return b; 
                        
                    if (b is DBNull) 
                        return a;

                    // Both values are unboxed as double, so the summed columns must hold doubles;
                    // any other boxed type fails the cast, the error is reported and 0 is
                    // returned.
                    tmp = (double)a + (double)b;
                }
                catch (Exception e)
                {
                    Util.MessageError(e, true);
                }

                return tmp;
            } 
        }
    }
}
