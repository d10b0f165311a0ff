/*
 * Declares one COM-visible interface through which COM clients call a large set of services:
 * dialogs, database and record access, PDF and chart generation, embedded windows, invoice data,
 * mail and file utilities. Callers get IntPtr handles from Show, Open and Create members and pass
 * them back to the matching Move, Close and query members. Many window families are keyed instead
 * by an int win_act, sometimes with a Tipo, that each call in the family repeats. Results come
 * back through ref parameters, return values or caller-supplied memory pointers. Warnings about
 * use of obsolete members are suppressed around the declaration.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;

using System.Data.OleDb;
using MimeKit;

using System.Net.NetworkInformation;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms.VisualStyles;

using System.Security.Principal;
using System.DirectoryServices.AccountManagement;

using System.Security.AccessControl;
using System.Web.UI.WebControls;

using System.Web.Configuration;
using System.Data.Common;
using System.Web.Profile;
using System.Security.Policy;
using System.Xml.Serialization;
using System.Web.UI;

namespace UtilNET
{
    #region LIBSQLDMO
#pragma warning disable CS0618 // El tipo o el miembro están obsoletos
    /// <summary>
    /// The fixed Guid gives the interface a stable COM identity, and with no InterfaceType
    /// attribute it is exposed as a dual interface. Early-bound COM clients call members by vtable
    /// slot, which follows declaration order. Inserting, removing, reordering or re-typing a member
    /// therefore breaks clients already built against this Guid. New members belong at the end of
    /// the interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("AFD973E4-DF8F-47E2-940E-2F374E3629AB")]
    public interface IManagedInterface
    {
        //  INTERFACE ManagedInterface IExamDis: UTILDOTX1.DLL/******************
        int GetVersion(ref String Version);
        int isAdmin();
        //legacy
        int IsURLValida(String DirURL);
        //legacy
        int DescargarArchivo(String ImageURL, String ImageLocal);
        int ConvertXLStoXLSX(String FileXLS);
        int AddToRecentDocs(String path,String pszAppID);
        int GetCodigoQR(String text, String strFile);
        void GetRecursos(IntPtr hBitmap);
        /// <summary>
        /// The IntPtr and the int after it are the only size information the caller passes, so the
        /// memory behind lstr must be at least lon units long.
        /// </summary>
        void GetNewModuloPack(String Modulo,IntPtr lstr, int lon);
        /// <summary>
        /// Has exactly the same parameter list, in the same order, as DlgAcercaCentro. Every
        /// argument is passed by value, so nothing is handed back to the caller.
        /// </summary>
        void DlgModulos(IntPtr Parent, int nApp, int landCode,
            String Modulo, String Programa,String Limites,String serialNumber, 
            String appVersion, String appVersionWelvidex, String logo);
        void DlgBasesGratuitas(IntPtr Parent, String logo);
        void DlgAcercaCentro(IntPtr Parent, int nApp, int landCode,
            String Modulo, String Programa,String Limites,String serialNumber,
            String appVersion, String appVersionWelvidex, String logo);
        /// <summary>
        /// In COM interop a bool parameter or return value is marshalled by default as a
        /// VARIANT_BOOL, not as a one-byte or four-byte C bool.
        /// </summary>
        bool IsDateExpire(String strdate);
        /// <summary>
        /// The parameters follow the order of the Win32 CreateWindow function, and the new window
        /// handle is returned as a pointer-sized IntPtr.
        /// </summary>
        IntPtr CreateWindow_NET(string lpClassName, string lpWindowName, int dwStyle, int x, int y, int nWidth, int nHeight, IntPtr hWndParent,
            IntPtr hMenu, IntPtr hInstance ,  IntPtr lpParam);
        /// <summary>
        /// This member and the next four address a control by its parent dialog handle plus an
        /// integer id, not by the control's own handle.
        /// </summary>
        bool CheckDlgButton_NET(IntPtr hDlg, int nIDButton, bool uCheck);
        bool SetWindowText_NET(IntPtr hDlg, int nID, string lpString);
        bool SetWindowTextBC3_NET(IntPtr hDlg, int nID, string lpStringBC3);
        bool EnableWindow_NET(IntPtr hDlg, int nID, bool Enable);
        IntPtr GetGrid(IntPtr hDlg, int nIDB);
        /// <summary>
        /// C# long is 64-bit, so a COM caller must pass two 64-bit values here, not two 32-bit
        /// window handles.
        /// </summary>
        void SetDockFill(long Parent, long Child);
        // Control vinculos entre capitulos y partidas en la ventana del grafico GANTT
        bool GetVinculoGantt(IntPtr Parent, ref int TipoVinculo, ref int LimiteNivel, ref bool SinVincularCap);
        // Mensajes de aviso en outlook sobre las obras cercanas a su fecha de finalizacion y las caducadas
        bool GetOutlookNoVenc(IntPtr Parent, ref int Dias, IntPtr lstrAsunto, int lonAsunto, IntPtr lstrContenido, int lonContenido);
        /// <summary>
        /// Takes the same subject and content buffer pairs as GetOutlookNoVenc, each pointer
        /// followed by its own length, but no ref Dias count.
        /// </summary>
        bool GetOutlookVenc(IntPtr Parent, IntPtr lstrAsunto, int lonAsunto, IntPtr lstrContenido, int lonContenido);
        /// <summary>
        /// Returns the hash as a String, so a caller compares text rather than raw bytes.
        /// </summary>
        String GetFileHash256(String fullFileName);
        /// <summary>
        /// Int64 lets the position address offsets beyond the 2 GB limit of a 32-bit int.
        /// </summary>
        Boolean StoreFileHash256InPos(String fullFileName, Int64 position);
        /// <summary>
        /// Locates its target with a search string instead of the explicit Int64 offset that
        /// StoreFileHash256InPos takes. ChackFileHash256 takes the same two arguments.
        /// </summary>
        Boolean StoreFileHash256(String fullFileName, String findString);
        Boolean ChackFileHash256(String fullFileName, String findString);
        void EnviarCorreoSalidaMsOutlook(String mailDirection, String mailSubject, String Content);
        void CloseMsOutlook();
        bool OpenMsOutlook();
        /// <summary>
        /// CloseExcel takes no file name, so this call and CloseExcel can only be linked through
        /// state the implementation keeps between them.
        /// </summary>
        int OpenExcel(String FileXLS);
        int CloseExcel();
        /// <summary>
        /// row_ini and row_fin bound a row range in the named file.
        /// </summary>
        int AgrupaRows(String FileXLS, int row_ini, int row_fin);
        int AgruparExcel(String FileXLS, String str);
        /// <summary>
        /// The six font arguments match, name for name and in the same order, the font group near
        /// the end of Directorio_UtilNET.
        /// </summary>
        void SetFont_Dtbl_UtilNET(String lfFaceName,int point, bool IsBold, bool IsItalic, bool IsUnderline, bool IsStrikeOut );
        /// <summary>
        /// Takes 41 positional arguments. Only result is ref, so apart from the int return it is
        /// the sole value handed back. tdp and is_listado are Int16, unlike the other integers, and
        /// a COM caller must pass 16-bit values for them.
        /// </summary>
        int Directorio_UtilNET(IntPtr Parent, Int16 tdp, Int16 is_listado, bool list_mult_sel, 
                String Titulo, ref String result,String SepLis,bool IsProtec,
                int TipoBusqueda, String TipoDocConta,String ObraConta,String NumDocConta, 
                String fpContaName, String fpContaPassword,bool ContabilizarConta,
                String fpBusqName, String fpBusqPassword,
                String fpBaseBusqName, String fpBaseBusqPassword,
                String MascBusq, string fpAsiName, string fpAsiPassword,
                bool InGastos, bool InProveedor, String Categ, String Grupo, 
                String ObraCostes, String Proveedor,
                String ArchXLS, String HojaXLS,
                String lfFaceName,int point, bool IsBold, bool IsItalic, bool IsUnderline, bool IsStrikeOut,
                bool BusquedaSubPorNIF, bool for_clav, bool for_resu, bool for_desc, String thesauru);
        int SelectCodDirectorio(String cod_selec);
        void CloseFileNET(String fpName, IntPtr ptr);
        // legacy vago
        IntPtr OpenFileNET(String fpName, String fpPassword);
        void MarcaBaseActiva(IntPtr ptr);
        void LibBasesGarratix();
        /// <summary>
        /// wParam, lParam and the result are IntPtr, so they keep full pointer width on 64-bit
        /// processes.
        /// </summary>
        IntPtr SendMessage_Grid(IntPtr WinGrid, int Msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Returns a pointer-sized value of the same type that CloseRecord and the navigation and
        /// field members below take as pt_record.
        /// </summary>
        IntPtr OpenRecord(IntPtr ptr, String lpstrExec);
        void CloseRecord(IntPtr pt_record);
        int GetRecordCount(IntPtr pt_record);
        /// <summary>
        /// The index is selected by name as a string, and the int return is the only feedback.
        /// </summary>
        int SetCurrentIndex(IntPtr pt_record, String lpszIndex);
        // DATOS REGISTROS BASES DE DATOS:
        bool MoveFirst(IntPtr pt_record);
        /// <summary>
        /// Returns a bool, while IsEOF is a separate query. A loop can test either to stop.
        /// </summary>
        bool MoveNext(IntPtr pt_record);
        /// <summary>
        /// FindFirst and FindNext take a whole filter string, while FindFirstField takes a field
        /// name and a value as separate strings.
        /// </summary>
        bool FindFirst(IntPtr pt_record, String lpszFilter);
        bool FindFirstField(IntPtr pt_record, String Field, String val);
        bool FindNext(IntPtr pt_record, String lpszFilter);
        bool IsEOF(IntPtr pt_record);

        /// <summary>
        /// Three ways to read a field: this one returns a pointer, the dbDouble variant writes into
        /// caller memory with no size argument, and the dbText variant adds an explicit length.
        /// </summary>
        IntPtr GetFieldValue(IntPtr pt_record, String lpFieldName);
        /// <summary>
        /// No length is passed, so the caller's block at lstr must be large enough for whatever is
        /// written there.
        /// </summary>
        void GetFieldValue_dbDouble(IntPtr pt_record, String lpFieldName, IntPtr lstr);
        void GetFieldValue_dbText(IntPtr pt_record, String lpFieldName, IntPtr lstr,int lon);
        bool ExisteTable(IntPtr ptr, String strTableName);
        bool ExisteIndex(IntPtr ptr, String strTableName);

        void AlertasGestDoc(bool Activar);


        /// <summary>
        /// Takes a module handle, a window handle and an int language code, the same idioma
        /// parameter many Show members take later.
        /// </summary>
        int SetDLLResources(IntPtr hModuleInstance, IntPtr win_h, int idioma);
        void SetIsCENTRO(bool IsCentro);
        int SetWinhResources(IntPtr win_h, IntPtr win_hClient, int limitPart);
        // UTILBDDO.C Control de bases SQL
        // General
        /*BD DOS*************/
        int IniconfigBase(String ArchConfig);
        int IsSqlServer();
        /// <summary>
        /// Takes no arguments and returns nothing, so its only possible effect is on state held by
        /// the implementation. IsSqlServer, also argument-free, can only read that kind of state.
        /// </summary>
        void NOTSqlServer();
        int ConfigurarBase();
        int ConfigurarBaseCentro(IntPtr hWndParent, String m_strDatabaseName);
        int UsuariosBaseCentro(IntPtr Parent);
        /// <summary>
        /// Receives the base as an IntPtr, while OpenBaseCentro and ReloginBaseCentro take it as a
        /// string.
        /// </summary>
        int InicioSesionCentro(IntPtr Parent, IntPtr Base, ref Int32 Version);
        /// <summary>
        /// Texto and Descrip are bare pointers with no lengths, so their capacity must be agreed
        /// outside this signature.
        /// </summary>
        bool OpenBaseCentro(string Base,ref Int32 Version, IntPtr Texto, IntPtr Descrip);
        bool ReloginBaseCentro(String Base);
        /// <summary>
        /// LoginSesionCentro, CloseSesionCentro and ValidarSesionCentro take no parameters, so any
        /// session they act on is held inside the implementation.
        /// </summary>
        int LoginSesionCentro();
        void CloseSesionCentro();
        bool ValidarSesionCentro();
        bool DescargaFileCentro(String FileOutput);
        void AddEstadisticasCentro(String CodSel,String Resumen,String comerc);
        void AddEstadisticasCentroServer();
        /// <summary>
        /// Both outputs are pointers without lengths, as with OpenBaseCentro.
        /// </summary>
        void GetDatUpdate(IntPtr VersionApp,IntPtr FileNameApp);

        /// <summary>
        /// The connection text is returned through the ref string for the named base.
        /// </summary>
        int GetConnection(String Base, ref String Connection);
        int GetServer(ref String Server);
        int ExisteBase(String Base);
        int CreateBase(String Base);
        int DeleteBase(String Base);
        /// <summary>
        /// Count is a plain flag passed with the SQL text and base name. The int return is the only
        /// result.
        /// </summary>
        int EjecutarSQL(String m_SQL, String NameBase, bool Count);
        /// <summary>
        /// NameBaseIn goes in and NameBaseOut comes back. The two ref bools are in/out flags that
        /// the caller reads after the call.
        /// </summary>
        int SelectArchivoSQL(int TipoBase, String NameBaseIn, ref String NameBaseOut,
            bool crear, String ListBases, ref bool IsFiltrOpenSQL, ref bool IsArchEjemplOpenSQL);
        int SetUpdateTblBase(String NameBase, String NameTbl);
        /// <summary>
        /// Returns the server date as a double, the same type IsRequeryBase takes as date, so a
        /// value from this call can be passed there directly.
        /// </summary>
        double GetDateServer();
        int IsRequeryBase(String NameBase, String NameTbl, double date);
        /*GESTION ARCHIVOS*/
        int GetTipoArchivoGest(String NameBase);
        int SetTipoArchivoGest(String NameBase, int TipoBase);
        int SetFechaModArchivoGest(String NameBase);
        int SetSizeArchivoGest(String NameBase);
        int SetVinculoArchivoGest(String NameBase, String Vinculo);
        /// <summary>
        /// After NameBase come twelve values: eight strings, with an int Tipo as the eighth value,
        /// then three doubles for Presupuesto, Certificaciones and CosteReal.
        /// </summary>
        int SetDatosArchivoGest(String NameBase, String Nombre,	String CP,	String Contacto, String TlfContacto,
		    String Municipio, String Provincia, String JefeObra, int Tipo, String Observaciones,
            double Presupuesto, double Certificaciones, double CosteReal);
        int SetIsProtecArchivoGest(String NameBase, bool IsProtec);
        int SetIsFinalArchivoGest(String NameBase, bool IsFinal);
        int SetIsEjemploArchivoGest(String NameBase, bool IsEjemplo);

        /// <summary>
        /// Takes a module handle and an int resource id, and CloseMsgEspera takes nothing. Only one
        /// wait message can therefore be addressed at a time.
        /// </summary>
        void ShowMsgEspera(IntPtr hModuleInstance, int ids);
        void CloseMsgEspera();
        /// <summary>
        /// TipoBase is the same int parameter that SelectArchivoSQL and the Get/SetTipoArchivoGest
        /// pair use. The list comes back as a single string.
        /// </summary>
        int GetListBases(ref String List, int TipoBase);

        void OpenMasterGarratix();
        void CloseMasterGarratix();
        /*** COPIAR BASES MDB-SQL*/
        int CopyTbl_MDBToSQL(String NameBase_mdb, String Password, String NameBase_sql, String strTableName, bool DelData);
        int GetVersionServer();
        int ExisteView(String NameBase, String lpstrViewName);
        /// <summary>
        /// Opening and closing are keyed by the pair of base name and table name, with no handle
        /// returned.
        /// </summary>
        int OpenTblSQL(String NameBase, String strTable, String SQLSelect);
        int CloseTblSQL(String NameBase, String strTable);
        /// <summary>
        /// Takes two field names and returns their two values through the matching ref strings.
        /// </summary>
        int BuscaDatosTblSQL(String NameBase, String strTable, String SQLSelect, String campo1, String campo2, ref String valor1, ref String valor2);
        int ISRestoreBaseGest(String NameBase);
        /// <summary>
        /// Looks up by base and item code and returns three strings through ref.
        /// </summary>
        int GetDatosPartida(String NameBase, String CodPartida, ref String CodPrecio, ref String Ud, ref String Resumen);
        int ExistePartida(String NameBase, String CodPartida);
        /**Funciones Pantallas Integradas Centro-Obra a través de DLL**/
        //Costes
        IntPtr ShowPantCostes(int Tipo, int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height, String Obra);
        /// <summary>
        /// Like the other PantCostes members after ShowPantCostes, this is keyed by the Tipo and
        /// win_act pair passed to ShowPantCostes, not by the IntPtr it returned.
        /// </summary>
        int MovePantCostes(int Tipo, int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height);
        int ClosePantCostes(int Tipo, int win_act);
        /// <summary>
        /// ntab selects a tab by integer position, and the tab's window comes back as an IntPtr.
        /// </summary>
        IntPtr GetHWNDTabPantCostes(int Tipo, int win_act, int ntab);
        /// <summary>
        /// Obras is a single string, and SoloTodas is a flag sent with it.
        /// </summary>
        void SetObrasPantCostes(int Tipo,int win_act, String Obras,bool SoloTodas);
        void AddObraPantCostes(int Tipo,int win_act, String Obra);
        int GetNumTabsVisiblesPantCostes(int Tipo,int win_act);
        /// <summary>
        /// Writes the tab's value into the ref string and returns nothing.
        /// </summary>
        void GetObraTabPantCostes(int Tipo,int win_act,int ntab,ref String Obra);
        int SelectTabObraPantCostes(int Tipo,int win_act,String Obra);
        void SetSizePantCostes(int Tipo, int win_act);

        /// <summary>
        /// Same Show, Move, Close and GetHWNDTab shape as the PantCostes family, but without an
        /// Obra argument.
        /// </summary>
        IntPtr ShowDatosPrecio(int Tipo, int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height);
        int MoveDatosPrecio(int Tipo, int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height);
        int CloseDatosPrecio(int Tipo, int win_act);
        IntPtr GetHWNDTabDatosPrecio(int Tipo, int win_act, int ntab);
        /// <summary>
        /// Hides or shows one tab, chosen by ntab, according to Hidden.
        /// </summary>
        void HiddenTabDatosPrecio(int Tipo, int win_act, int ntab, bool Hidden);
        /// <summary>
        /// ShowPantCertif and ShowPantConta have the same parameter list as ShowPantCostes, and
        /// their families are keyed the same way.
        /// </summary>
        IntPtr ShowPantCertif(int Tipo, int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height, String Obra);
        int MovePantCertif(int Tipo, int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height);
        int ClosePantCertif(int Tipo, int win_act);
        IntPtr GetHWNDTabPantCertif(int Tipo, int win_act, int ntab);
        IntPtr ShowPantConta(int Tipo, int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height, String Obra);
        int MovePantConta(int Tipo, int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height);
        int ClosePantConta(int Tipo, int win_act);
        IntPtr GetHWNDTabPantConta(int Tipo, int win_act, int ntab);
        /// <summary>
        /// GridDscPrc is passed as an IntPtr, alongside the item's text fields and three doubles.
        /// </summary>
        int InfPrcPantConta(int Tipo, int win_act, String CodPrc, String UnidadPrc, String ResumenPrc,
                        String TextoPrc, double UnitarPrc, double ECO2, double CE, IntPtr GridDscPrc);
        // Exportación y Previsualización PDF
        int InicilizaPDF(int format);
        /// <summary>
        /// urx and ury give the page extent, and the four margins follow as floats. format is also
        /// the single argument of InicilizaPDF.
        /// </summary>
        int CrearPDF(int format, String Language, string m_File, float urx, float ury, float marginLeft, float marginRight, float marginTop, float marginBottom, int Border);
        /// <summary>
        /// Its first ten parameters match CrearPDF exactly. Index, title, five text lines and the
        /// logo group are added after them.
        /// </summary>
        int CrearPDF_INDEX(int format, String Language, string m_File, float urx, float ury, float marginLeft, float marginRight, float marginTop, float marginBottom, int Border,
                                String TextoIndice, String Titulo, 
                                String Texto_1, String Texto_2, String Texto_3, String Texto_4, String Texto_5, 
                                String Logotipo, int PosLogo, String LogotipoPie, int PosLogoPie,
                                Boolean LinHorzPie);
        /// <summary>
        /// Alignment and Border are ints, the same encoding taken by PiePDF and the cell and
        /// paragraph members.
        /// </summary>
        int CabeceraPDF(string Texto, bool numbered, int Alignment, int Border);
        int CabeceraPDF_2(string Titulo,
            string Texto_1, string Texto_2, string Texto_3, string Texto_4, string Texto_5,
            bool numbered, string TemplatePag);
        /// <summary>
        /// Begins with the same eight parameters as CabeceraPDF_2, then adds the logo group also
        /// found in CrearPDF_INDEX, plus header and footer texts.
        /// </summary>
        int CabeceraPDF_LOGO(string Titulo,
            string Texto_1, string Texto_2, string Texto_3, string Texto_4, string Texto_5,
            bool numbered, string TemplatePag, String Logotipo, int PosLogo, String LogotipoPie, int PosLogoPie,
            Boolean LinHorzPie, String texcab, String texpie);
        /// <summary>
        /// Takes text both before and after the page number, which numbered switches on or off.
        /// </summary>
        int PiePDF(string Texto_antes, bool numbered, int Alignment, int Border, String Texto_despues);
        int OpenPDF();
        /// <summary>
        /// SavePdf is the only argument, so a document can be closed without saving.
        /// </summary>
        int ClosePDF(bool SavePdf);
        /// <summary>
        /// Eleven Font*PDF members share this exact signature: face name, float size, int style and
        /// three int colour components.
        /// </summary>
        int FontCabeceraPDF(string fontname, float size, int style, int red, int green, int blue);
        int FontNormalPDF(string fontname, float size, int style, int red, int green, int blue);
        int FontBoldPDF(string fontname, float size, int style, int red, int green, int blue);
        int FontPiePDF(string fontname, float size, int style, int red, int green, int blue);
        int FontCapituloPDF(string fontname, float size, int style, int red, int green, int blue);
        int FontSubCapituloPDF(string fontname, float size, int style, int red, int green, int blue);
        int FontSeccionPDF(string fontname, float size, int style, int red, int green, int blue);
        int FontSubSeccionPDF(string fontname, float size, int style, int red, int green, int blue);
        int FontTextoPDF(string fontname, float size, int style, int red, int green, int blue);
        int FontTextoTBLPDF(string fontname, float size, int style, int red, int green, int blue);
        int FontTextoCabTBLPDF(string fontname, float size, int style, int red, int green, int blue);
        int SetMarginLeftCellPDF(float Margin);
        /// <summary>
        /// Colours for table header, table body and table pen are each given as three int
        /// components.
        /// </summary>
        int ColorCabTBLPDF(int red, int green, int blue);
        int ColorTBLPDF(int red, int green, int blue);
        int ColorPenTBLPDF(int red, int green, int blue);
        int AddIndicePDF(string TextoIndice);
        // CAPITULOS
        int OpenCapituloPDF(string Texto, int number);
        /// <summary>
        /// Takes no argument, so it can only close the chapter left open by OpenCapituloPDF.
        /// </summary>
        int CloseCapituloPDF();
        // SUBCAPITULOS
        int AddSubCapituloPDF(string Texto, Boolean IsNumber);
        /// <summary>
        /// Adds a Nivel int to the AddSubCapituloPDF arguments.
        /// </summary>
        int AddSubCapituloPDF_Nivel(string Texto, Boolean IsNumber, int Nivel);
        // SECCIONES
        int AddSeccionPDF(string Texto, Boolean IsNumber);
        //SUBSECCIONES
        int AddSubSeccionPDF(string Texto, Boolean IsNumber);
        //FRASES
        int AddFrasePDF(string Texto, bool IsSubindice, bool IsSuperindice, bool IsCarGriego);
        /// <summary>
        /// Phrase pieces are added one by one, and alignment and indentation are supplied only when
        /// EndFrasePDF closes the phrase.
        /// </summary>
        int AddFraseFontPDF(string Texto, bool IsSubindice, bool IsSuperindice, bool IsCarGriego, string fontname, float size, int style, int red, int green, int blue);
        int EndFrasePDF(int Alignment, int Indentation);
        //PÁRRAFOS
        int AddParrafoPDF(string Texto, int Alignment, int Indentation, bool isKeepNext);
        /// <summary>
        /// AddParrafoFontPDF is declared twice. COM has no overloading, so the second declaration
        /// is exported under a decorated name and COM callers must use that name to reach it.
        /// </summary>
        int AddParrafoFontPDF(string Texto, int Alignment, int Indentation, bool isKeepNext, string fontname, float size, int style, int red, int green, int blue);
        /// <summary>
        /// A flag selects whether Texto is treated as RTF.
        /// </summary>
        int AddParrafoPDF_RTF(string Texto, int Alignment, int Indentation, bool FormatoRTF);
        /// <summary>
        /// Builds the paragraph from a named file with an extension argument, plus text, alignment
        /// and indentation.
        /// </summary>
        int AddParrafoPDF_FILE(string ext, string NameFile, string Texto, int Alignment, int Indentation);
        /// <summary>
        /// Matches the earlier AddParrafoFontPDF but has no isKeepNext argument.
        /// </summary>
        int AddParrafoFontPDF(string Texto, int Alignment, int Indentation, string fontname, float size, int style, int red, int green, int blue);
        //IMÁGENES
        int AddImagenPDF(string FileImagen, int Border, float BorderWidth, float urx, float ury);
        //TABLES
        int AddTablaPDF(int columns, string headerwidths, Boolean AjustWidth, int Alignment, int Border,
                float Padding,	float Offset, Boolean HayHeaders, int NRowHeaders, Boolean margen, Boolean drawborderinterior);
        /// <summary>
        /// Same parameters as AddTablaPDF, with an Object parentNode inserted before margen. An
        /// object crosses COM as a VARIANT.
        /// </summary>
        int AddTablaPDF_Arbol(int columns, string headerwidths, Boolean AjustWidth, int Alignment, int Border,
            float Padding, float Offset, Boolean HayHeaders, int NRowHeaders, Object parentNode, Boolean margen, Boolean drawborderinterior);    

        /// <summary>
        /// RepetirPag is the only argument given when the header rows end.
        /// </summary>
        int EndCabeceraTablaPDF(Boolean RepetirPag);
        /// <summary>
        /// Each cell names its own row and column explicitly, together with its spans and
        /// alignments.
        /// </summary>
        int AddCellPDF(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column);
        /// <summary>
        /// HeightRow is an extra int, and the content is an image given by a string.
        /// </summary>
        int AddCellImagePDF(String StrImage, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment,
            int row, int column, int HeightRow);
        /// <summary>
        /// Vertical is an extra float after the usual cell arguments.
        /// </summary>
        int AddCellPDF_Vertical(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column, float Vertical);
        int AddCellPDF_BOLD(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column);
        int AddCellPDF_CAB(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column);
        int AddCellPDF_GRAY(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column);
        int AddRowPDF();
        int AddCellPDFConBorde(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column, int Border);
        /// <summary>
        /// C# callers may omit HeightRow, which then defaults to 0, and the default is carried into
        /// the COM type information.
        /// </summary>
        int AddValorCell(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column, int Border, int style, int HeightRow = 0);
        /// <summary>
        /// Text colour is given as three ints, but background colour as three floats, so the two
        /// use different numeric types.
        /// </summary>
        int AddCellFontPDF(String Texto, int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column,
            string fontname, float size, int style, int red, int green, int blue,
            float red_fondo, float green_fondo, float blue_fondo);
        /// <summary>
        /// Text runs are accumulated, and spans, alignment and position are given only in
        /// EndTextCellPDF.
        /// </summary>
        int AddTextCellPDF(String Texto, Boolean IsSubindice, Boolean IsSuperindice, Boolean IsCarGriego);
        int AddTextCellFontPDF(String Texto, Boolean IsSubindice, Boolean IsSuperindice, Boolean IsCarGriego, string fontname, float size, int style, int red, int green, int blue);
        int EndTextCellPDF(int Colspan, int Rowspan, int HorizontalAlignment, int VerticalAlignment, int row, int column);
        int EndTablaPDF();

        //Árboles

        int AddArbolPDF();
        /// <summary>
        /// Takes an object parentNode and returns an object, the same type AddTablaPDF_Arbol
        /// accepts as parentNode, so returned nodes can be passed back in as parents.
        /// </summary>
        object AddNodoArbolPDF(object parentNode, string Texto, Boolean IsBold, Boolean IsRel);

        int SaltoPaginaPDF();
        int LineaBlancoPDF();
        /// <summary>
        /// Takes the file name again, so preview depends on a file on disk, not on the document
        /// left open.
        /// </summary>
        int PrevisualizarPDF(String m_File, IntPtr hWndNewParent, int Width, int Height);
        // Diagramas
        int ShowDiagrama(IntPtr hWndNewParent, int Width, int Height, string TitleBottom, string TitleTop, string TitleLeft, string TitleRight,
            string Meses, string TitlePresup, string TitleHaber, string TitleDebe, string TitleGrafLin, string TitleGrafCol, string TitleGrafLinAcu, string TitleGrafColAcu);
        /// <summary>
        /// Unlike the VG variants, the plain diagram members take no win_act, so only one such
        /// diagram can be addressed.
        /// </summary>
        int MoveDiagrama(IntPtr hWndNewParent, int Width, int Height);
        /// <summary>
        /// All four series are passed as strings.
        /// </summary>
        int SetDatosDiagrama(string StrPresup, string StrHaber, string StrDebe, string StrAcu);
        int CloseDiagrama();
        /// <summary>
        /// Receives no titles. For this variant the titles are passed later, together with the
        /// data, in SetDatosDiagramaVG.
        /// </summary>
        int ShowDiagramaVG(int win_act,IntPtr hWndNewParent, int Width, int Height);
        int MoveDiagramaVG(int win_act,IntPtr hWndNewParent, int Width, int Height);
        /// <summary>
        /// Five series, PV, EV, AC, EAC and IEAC, each arrive as a title string followed later by a
        /// data string, in the same order.
        /// </summary>
        int SetDatosDiagramaVG(int win_act,string TitleBottom,string TitleTop,string TitleLeft, string TitleRight,	string Meses,
		string TitlePV, string TitleEV,	string	TitleAC, string TitleEAC, string TitleIEAC,
		string StrPV, string StrEV, string	StrAC, string StrEAC, string StrIEAC);
        int CloseDiagramaVG(int win_act);

        // RTF
        IntPtr ShowRTF(IntPtr hWndNewParent, int Width, int Height);
        /// <summary>
        /// Takes a module handle and an int resource id together with a string key.
        /// </summary>
        int SetToolTipText(IntPtr hModuleInstance, string Key, int ids);
        int MoveRTF(IntPtr hWndNewParent, int Width, int Height);
        int SetDatosRTF(string TextRTF);
        /// <summary>
        /// Returns a 64-bit long, so a COM caller must receive a 64-bit integer.
        /// </summary>
        long GetNumCarRTF();
        /// <summary>
        /// The text is both returned and written into the ref argument.
        /// </summary>
        string GetDatosRTF(ref string TextRTF);
        int CloseRTF();
        /// <summary>
        /// The plain text result comes back through txtText, and the int return is separate.
        /// </summary>
        int ConvertFromRTFToTXT(string rtfText, ref string txtText);

        // RTF MULTIPLE
        IntPtr ShowRTF_Mult(IntPtr hWndNewParent, int Width, int Height, int nvenrtf);
        /// <summary>
        /// nvenrtf comes first here but last in the other _Mult members.
        /// </summary>
        int SetToolTipText_Mult(int nvenrtf, IntPtr hModuleInstance, string Key, int ids);
        /// <summary>
        /// Unlike MoveRTF, this takes x and y as well as width and height.
        /// </summary>
        int MoveRTF_Mult(IntPtr hWndNewParent,int x, int y, int Width, int Height, int nvenrtf);
        int SetDatosRTF_Mult(string TextRTF, int nvenrtf);
        long GetNumCarRTF_Mult(int nvenrtf);
        string GetDatosRTF_Mult(ref string TextRTF, int nvenrtf);
        int CloseRTF_Mult(int nvenrtf);

        // GRID
        IntPtr ShowGRID(IntPtr hWndNewParent, int id, int posx, int posy, int Width, int Height, int Tipo, string fpName, string fpPassword,
                bool ConFiltro, bool del, bool insert);
        /// <summary>
        /// The WinGrid handle returned by ShowGRID is the argument for this and the other grid
        /// members below it.
        /// </summary>
        int CloseGRID(IntPtr WinGrid);
        int MoveGRID(IntPtr WinGrid,int x,int y,int Width, int Height);
        IntPtr GetParentGrid(IntPtr WinGrid);
        bool IsDatatableNET(IntPtr WinGrid);
        int PreviewGRID(IntPtr WinGrid);
        int ExportarGRID(IntPtr WinGrid);
        /// <summary>
        /// The file name is passed as an IntPtr, not a String.
        /// </summary>
        int ExportarGRIDConGEST(IntPtr WinGrid, IntPtr NameFile);

        // Previsualización de Informes PDF
        int ShowInforme(int win_act,IntPtr hWndNewParent, int Width, int Height, string FilePdf);
        /// <summary>
        /// The Informe members after ShowInforme are keyed by win_act alone.
        /// </summary>
        int MoveInforme(int win_act,IntPtr hWndNewParent, int Width, int Height);
        int PaintInforme(int win_act);
        int CloseInforme(int win_act);
        int ShowGraficoRPREC(int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height, string TitleBottom,
                string TitleTop,string Obra, string Fecha, string TitleLeft, string TitleRight, string Meses, string TitleBar,
                int TipoGrafico, int idioma);
        /// <summary>
        /// All bar values arrive in one string.
        /// </summary>
        int SetDatosGraficoRPREC(int win_act, string StrValBar);
        int MoveGraficoRPREC(int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height);
        int CloseGraficoRPREC(int win_act);
        int PrintGraficoRPREC(int win_act);
        /// <summary>
        /// Saves to the given file path, and the int return is the only result.
        /// </summary>
        int SaveAsGraficoRPREC(int win_act, string File);
        int PreviewGraficoRPREC(int win_act);
        // HTML Previsualización y Exportación (Informes y Listados)***
        int CreateHTML(int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height, string FileHTML);
        /// <summary>
        /// Takes FileHTML again, separately from the file given to CreateHTML.
        /// </summary>
        int ShowHTML(int win_act,string FileHTML);
        int MoveHTML(int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height);
        int CloseHTML(int win_act);

        /// <summary>
        /// ConvetXMLtoMDB and ConvetMDBtoXML both take the XML file first and the MDB file second,
        /// whatever the direction of conversion.
        /// </summary>
        int ConvetXMLtoMDB(string m_XmlFile, string m_MDBFile);
        int ConvetMDBtoXML(string m_XmlFile, string m_MDBFile);

        /// <summary>
        /// Nine ref parameters come back to the caller. Only PathComercial and idioma are input
        /// only.
        /// </summary>
        int ShowBusqOrzare(
                ref String id, ref String name, ref String description,
                ref String brand, ref double factoryPrice, ref String priceCurrency,
                ref double commercialUnitValue, ref String commercialUnit, ref String productImage,
                String PathComercial,
                int idioma);

        /// <summary>
        /// The many bool flags are positional, in the order given, and the window handle is
        /// returned as an IntPtr.
        /// </summary>
        IntPtr ShowRelPresup(int win_act,IntPtr hWndNewParent,int Width,int Height,
            IntPtr hModuleInstance,int idioma,
            String Titulo, String TitSolapa1,String TitSolapa2,String TitSolapa3,
            bool MostrarInicio,bool MostrarBarPresup,bool MostrarBarCost,bool MostrarBarProd,
            bool MostrarBarCert,bool MostrarBarGast,bool MostrarBarSaldo);
        /// <summary>
        /// Like the Move members of the CuadroMando, GestDoc and GanttNET families, this takes no
        /// parent handle, only win_act and a size.
        /// </summary>
        int MoveRelPresup(int win_act,int Width, int Height);
        int CloseRelPresup(int win_act);
        int VisibleRelPresup(int win_act, bool Visible);
        /// <summary>
        /// Thirty-four title strings, one for each column that SetDatosGenerales fills.
        /// </summary>
        int SetTitDatosGenerales(int win_act, String Col01, String Col02, String Col03, String Col04, String Col05, String Col06, String Col07, String Col08, String Col09, String Col10,
    String Col11, String Col12, String Col13, String Col14, String Col15, String Col16, String Col17, String Col18, String Col19, String Col20,
    String Col21, String Col22, String Col23, String Col24, String Col25, String Col26, String Col27, String Col28, String Col29, String Col30,
    String Col31, String Col32, String Col33, String Col34);
        /// <summary>
        /// Also thirty-four values, but not all strings: Col07 and Col34 are Boolean, Col11 is
        /// double and Col12 is Int64.
        /// </summary>
        int SetDatosGenerales(int win_act, String Col01, String Col02, String Col03, String Col04, String Col05, String Col06, Boolean Col07, String Col08, String Col09, String Col10, double Col11, Int64 Col12, String Col13, String Col14, String Col15, String Col16, String Col17, String Col18, String Col19, String Col20,
            String Col21, String Col22, String Col23, String Col24, String Col25, String Col26, String Col27, String Col28, String Col29, String Col30, String Col31, String Col32, String Col33, Boolean Col34);
        int MuestraDatosGenerales(int win_act);
        /// <summary>
        /// SetTitDatosEmpresa and SetDatosEmpresa each take 28 columns, all strings.
        /// </summary>
        int SetTitDatosEmpresa(int win_act, String Col01, String Col02, String Col03, String Col04, String Col05, String Col06, String Col07, String Col08, String Col09, String Col10, String Col11, String Col12, String Col13, String Col14, String Col15, String Col16, String Col17, String Col18, String Col19, String Col20, String Col21, String Col22, String Col23, String Col24, String Col25, String Col26, String Col27, String Col28);
        int SetDatosEmpresa(int win_act, String Col01, String Col02, String Col03, String Col04, String Col05, String Col06, String Col07, String Col08, String Col09, String Col10, String Col11, String Col12, String Col13, String Col14, String Col15, String Col16, String Col17, String Col18, String Col19, String Col20, String Col21, String Col22, String Col23, String Col24, String Col25, String Col26, String Col27, String Col28);
        int MuestraDatosEmpresa(int win_act);
        /// <summary>
        /// Nine title strings. In SetDatosImp, Col02 to Col07 are doubles and the rest are strings.
        /// </summary>
        int SetTitDatosImp(int win_act, String Col01, String Col02, String Col03, String Col04, String Col05, String Col06, String Col07, String Col08, String Col09);
        int SetDatosImp(int win_act, String Col01, double Col02, double Col03, double Col04, double Col05, double Col06, double Col07, String Col08, String Col09);
        int MuestraDatosImp(int win_act);
        //*** General
        int FirmarTexto(String texto, ref String resultado, String ChavePrivada);
        /// <summary>
        /// Takes original text, signed text and public key, and returns the outcome as an int.
        /// </summary>
        int VerificarFirma(String TextoOriginal, String TextoFirmado, String ChavePublica);

        //*** LIBWSSPI - Comunicaciones
        int Set_FileHeader(String InvoiceIssuerType, String NumFact, double TotalAmount, double Retencion);
        /// <summary>
        /// IsEmisor chooses which party the other arguments describe. PersonTypeCode and
        /// ResidenceTypeCode are strings here.
        /// </summary>
        int Set_Partis(bool IsEmisor, String Codigo, String PersonTypeCode, String ResidenceTypeCode,
		    String TaxIdentificationNumber, String CorporateName, String FirstSurname,	String SecondSurname,
            String Address,	String PostCode, String Town,  String Province, int CountryCode);
        /// <summary>
        /// Takes the number and period of the corrected invoice as strings alongside IsRectif.
        /// </summary>
        int Set_Invoices_InvoiceHeader(String InvoiceNumber, Boolean IsRectif, String InvoiceNumber_Rectif, String TaxPeriod_Rectif,
            int ReasonCode, int CorrectionMethod, String AdditionalReasonDescription);
        /// <summary>
        /// The issue date is passed as a string.
        /// </summary>
        int Set_Invoices_InvoiceIssueData(String IssueDate);
        /// <summary>
        /// ntax indexes the tax entry being set, and TaxesWithheld uses the same shape for a
        /// separate set of entries.
        /// </summary>
        int Set_Invoices_TaxesOutputs(int ntax, double TaxRate, double BaseImponible, double Cuota);
        int Set_Invoices_TaxesWithheld(int ntax, double TaxRate, double BaseImponible, double Cuota);
        /// <summary>
        /// Takes five totals as doubles, given in order from gross to executable amount.
        /// </summary>
        int Set_Invoices_InvoiceTotals(double TotalGross, double TotalDescuento,
			double TotalImpuestosRepercutidos,
			double TotalImpuestosRetenidos,
			double TotalExecutableAmount);
        /// <summary>
        /// ndsc indexes the discount entry being set.
        /// </summary>
        int Set_Invoices_Descuento(int ndsc, String DescuentoReason, double Descuento, double Importe);
        int Set_Invoices_Retencion(String RetencionReason, double Retencion, double Importe);
        /// <summary>
        /// nlin indexes the invoice line, and the same index is taken by Get_Invoices_InvoiceLine.
        /// </summary>
        int Set_Invoices_InvoiceLine(int nlin,
		    String Referencia, String Unidad, String Concepto, double Cantidad,	double Unitario,
		    double ImporteBruto);
        /// <summary>
        /// Line-level discounts and taxes reuse the header-level signatures, with their own
        /// indexes.
        /// </summary>
        int Set_Invoices_DescuentoLineas(int ndsc, String DescuentoReason, double Descuento, double Importe);
        int Set_Invoices_TaxesLine(int ntax, double TaxRate, double BaseImponible, double Cuota);
        int Set_Invoices_TaxesLineWithheld(int ntax, double TaxRate, double BaseImponible, double Cuota);
        /// <summary>
        /// nCen indexes the administrative centre entry.
        /// </summary>
        int Set_BuyerParty_AdministrativeCentre(int nCen, int RoleTypeCode, String Codigo, String Name,
        String Address, String PostCode, String Town, String Province, int CountryCode);
        int Set_Invoices_PaymentDetails(int ndsc, String Date, double Importe, String NumIBAN);
        /// <summary>
        /// SaveFacturaXML writes a file. GetFacturaXML reads one, after which the Get_ members
        /// return its values through ref.
        /// </summary>
        int SaveFacturaXML(String fichero);
        int GetFacturaXML(string fichero);

        /// <summary>
        /// Returns a Boolean and a summary string, both through ref.
        /// </summary>
        int Get_FileHeader(ref Boolean IsEmitida, ref string InfFact);
        /// <summary>
        /// Reading a party returns PersFisica as Boolean and ResidenceTypeCode as Int16, not the
        /// strings that Set_Partis takes.
        /// </summary>
        int Get_Partis(Boolean IsEmisor, ref String Codigo,	ref Boolean PersFisica, ref Int16 ResidenceTypeCode,
		    ref String TaxIdentificationNumber, ref String CorporateName,ref String FirstSurname,ref String SecondSurname,
            ref String Address,	ref String PostCode, ref String Town, ref String Province, ref int CountryCode);
        /// <summary>
        /// Returns IsRectif but not the corrected invoice number or tax period that
        /// Set_Invoices_InvoiceHeader accepts.
        /// </summary>
        int Get_Invoices_InvoiceHeader(ref String InvoiceNumber, ref Boolean IsRectif,
            ref int ReasonCode, ref int CorrectionMethod, ref String AdditionalReasonDescription);
        int Get_Invoices_InvoiceIssueData(ref String IssueDate);
        int Get_Invoices_Retencion(ref double Retencion);

        // CIRCE
        int Get_Invoices_InvoiceLine(int nlin, ref String Referencia, ref String Unidad, ref String Concepto, 
            ref double Cantidad, ref double Unitario, ref double Descuento, ref double IVA);
        /// <summary>
        /// Each of these two returns one double through ref.
        /// </summary>
        int Get_Invoices_InvoiceWithheld(ref double IRPF);
        int Get_Invoices_InvoiceTax(ref double IVA);
        /// <summary>
        /// Mirrors Set_Invoices_Descuento, with every value after ndsc returned by ref.
        /// </summary>
        int Get_Invoices_Descuento(int ndsc, ref String DescuentoReason, ref double Descuento, ref double Importe);
        int EjecutarPrograma(String Programa);

        // MSProject

        int MSProject_FileHeader(String StrDateIni, String StrDateFin);
        /// <summary>
        /// Tasks link to other tasks by int idParent and idPredecessor. AddAssignment later takes
        /// int task and resource ids.
        /// </summary>
        int MSProject_AddTask(int idParent, String Name, int duration, String DateStart, int idPredecessor);
        int MSProject_AddResource(String Name);
        int MSProject_AddAssignment(int idTask, int idResource, double Cost);

        /// <summary>
        /// Writes out everything added since MSProject_FileHeader to the given file.
        /// </summary>
        int MSProject_SaveFile(String filename);
        // Interface Para la VENTANA DE ELEMENTOS MODIFICADOS

        IntPtr ShowCurvasABC(int win_act, IntPtr hWndNewParent, int Width, int Height, IntPtr hModuleInstance, int idioma);
        /// <summary>
        /// Keyed by win_act, like the other CurvasABC members.
        /// </summary>
        int MoveCurvasABC(int win_act,int Width, int Height);
        int CloseCurvasABC(int win_act);
        int SetClasesCurvasABC(int win_act, String Name, String Valor);
        /// <summary>
        /// Each numeric column, Uni, Med, Imp, Parc and Acu, has an ids value and an nd value. Cod,
        /// Ud, Text and Clase have only ids. The four flags are repeated in the next two members.
        /// </summary>
        int CreateColCurvasABC(int win_act, int idsCod, int idsUd, int idsText, int idsUni, int ndUni, int idsMed, int ndMed,
		int idsImp, int ndImp, int idsParc, int ndParc, int idsAcu, int ndAcu, int idsClase, Boolean PorTotal,
        Boolean PorManoObra,Boolean PorMaqui,Boolean PorMat);
        /// <summary>
        /// Values arrive in the same column order as the ids in CreateColCurvasABC: four strings,
        /// five doubles, then Clase.
        /// </summary>
        int SetDatosImpCurvasABC(int win_act, String Cod, String Ud, String Text, double Uni, double Med,
		double Imp, double Parc, double Acu, String Clase,
        Boolean PorTotal,Boolean PorManoObra,Boolean PorMaqui,Boolean PorMat);
        /// <summary>
        /// Takes the same four flags again.
        /// </summary>
        int MuestraDatosImpCurvasABC(int win_act, Boolean PorTotal,Boolean PorManoObra,Boolean PorMaqui,Boolean PorMat);
        // Interface para subir documentos a un FTP
        int UploadFTP(String FilePath, String RemotePath, String Login, String Password);
        // Interface para enviar un correo por SMTP
        int EnviarCorreo(String From, String To, String Subject,
                String Body, String Host, int Port,
                bool UseDefaultCredentials,
                String userName, String password,
                bool EnableSsl, String FileAttachment);


        // Interface para subir documentos a un google drive
        int UploadFileGoogle(IntPtr hWndNewParent, String username, String password, String FileUpload, Boolean EsperarTerminar);
        // Intercfaz para el ccc y el iban
        int IsCorrectoIBAN(String iban);
        /// <summary>
        /// Unlike GetIBAN, also takes a module handle and a local denomination string. Both return
        /// the result through ref IBAN.
        /// </summary>
        int CalculaIBAN(IntPtr hModuleInstance,String CCC, String Pais, ref String IBAN, String DenominacionLocalIBAN);
        int GetIBAN(String CCC, String Pais, ref String IBAN);


        /// <summary>
        /// Returns the computed value through the ref string.
        /// </summary>
        int GetAT02(String NIF, String Pais, String sufijo, ref String AT02);

        // Cuadro de mando
        int SetCapetasCuadroMando(string CarpetaBase, string CarpetaConf);
        /// <summary>
        /// Nivel and idioma are ints, and the window handle comes back as an IntPtr.
        /// </summary>
        IntPtr ShowCuadroMando(int win_act, int Nivel, IntPtr hWndNewParent,
                int Width, int Height, IntPtr hModuleInstance,
                int idioma, String Titulo);
        int MoveCuadroMando(int win_act, int Width, int Height);
        int CloseCuadroMando(int win_act);
        int VisibleCuadroMando(int win_act, Boolean Visible);

        /// <summary>
        /// Takes four strings and returns an int.
        /// </summary>
        int ExisteGUI(String GUID, String Carpeta, String Obra, String Nivel);

        /// <summary>
        /// ptr is of the same type as the handle OpenFileNET returns.
        /// </summary>
        IntPtr ShowGestDoc(IntPtr ptr,int win_act, IntPtr hWndNewParent,
                int Width, int Height, IntPtr hModuleInstance, String Titulo);
        int MoveGestDoc(int win_act, int Width, int Height);
        int CloseGestDoc(int win_act);
        int VisibleGestDoc(int win_act, Boolean Visible);


        // GANTT
        IntPtr ShowGanttNET(int win_act, string fpGanttName, string fpGanttPassword, Boolean IsProtec, IntPtr hWndNewParent,
                int Width, int Height, IntPtr hModuleInstance, int idioma, String Titulo);
        /// <summary>
        /// MoveGanttNET, CloseGanttNET and VisibleGanttNET are keyed by win_act, like the other
        /// window families.
        /// </summary>
        int MoveGanttNET(int win_act, int Width, int Height);
        int CloseGanttNET(int win_act);
        int VisibleGanttNET(int win_act, Boolean Visible);
        /// <summary>
        /// Takes item and resource identifiers as strings and three doubles.
        /// </summary>
        int AddResourcesGantt(int win_act, string Partida, string Recurso, string Tipo, String Unidad, String Texto,
                    double prelin, double numuds, double parlin);
        /// <summary>
        /// Unitar is passed as a String, not as a number.
        /// </summary>
        int AddDatosPartida(int win_act, string Partida, string Recurso, String Unidad, String Texto, String Unitar, String Predes);
        /// <summary>
        /// The result is returned directly as a double, with no separate int status.
        /// </summary>
        double CalcCosteIndirecto(IntPtr hWndParent, string fpName, string fpPassword, double cosind0, double presto,int Dec_Porc);
        int ImportGastosPersonal(IntPtr hWndParent, string fpName, string fpPassword);
        int TotalPresupIFC(IntPtr hWndParent, double Presup, double PresupIFC,String fpGanttName,String fpGanttPassword);

        /// <summary>
        /// Several parameters share their names with CabeceraPDF_2 and CabeceraPDF_LOGO (Titulo,
        /// Texto_1 to Texto_5, texcab, texpie). The template here is called TemplatePag6.
        /// </summary>
        int SetVariablesListados(bool dibujar_logo, String nombre_logo, int pos_logo, String texcab,
            String texpro,String texpie,String texfin,bool imp_nomb_proy,String nomb_proy,
            String TituloIFC, String Titulo,
            String Texto_1, String Texto_2, String Texto_3, String Texto_4, String Texto_5, String TemplatePag6);
        /// <summary>
        /// Width and height are given separately for a bitmap logo and a DXF logo, all as doubles.
        /// </summary>
        int SetSizeLogo(double ancho_bmp_l, double alto_bmp_l,
            double ancho_dxf_l, double alto_dxf_l);
        /// <summary>
        /// Takes only a parent window handle, and returns nothing.
        /// </summary>
        void TraducirTexto(IntPtr hWndParent); 
    }
    #endregion
#pragma warning restore CS0618 // El tipo o el miembro están obsoletos
}
