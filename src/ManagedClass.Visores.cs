/*
 * Shows RTF editors, an HTML viewer, charts and the budget list as windows embedded in host
 * windows. Each family has its own table and uses the shared Mostrar, Con and Cerrar helpers. The
 * single-window calls always use key UNICA; the others take win_act or nvenrtf from the host. A
 * window must be shown before any Set, Move or Close call reaches it, and those calls return 0
 * otherwise. The budget list's long positional parameter lists are packed into arrays, in their
 * declared order, before reaching RelPresup.
 */
using System;
using System.Collections.Generic;

namespace UtilNET
{
    /// <summary>
    /// Editores RTF, visor HTML, gráficos y relación de presupuestos que el anfitrión incrusta en sus ventanas.
    /// Las ventanas únicas (ShowRTF, ShowDiagrama) van en su propia tabla con la clave UNICA
    /// </summary>
    public partial class ManagedClass
    {
        /// <summary>
        /// Fixed key for the tables that hold a single window.
        /// </summary>
        private const int UNICA = 0;
        /// <summary>
        /// Kept apart from rtfMult, so the single editor never collides with a multiple editor
        /// numbered 0.
        /// </summary>
        private readonly Dictionary<int, RTFDocument> rtf = new Dictionary<int, RTFDocument>();
        private readonly Dictionary<int, RTFDocument> rtfMult = new Dictionary<int, RTFDocument>();
        private readonly Dictionary<int, HTMLDocument> html = new Dictionary<int, HTMLDocument>();
        private readonly Dictionary<int, Diagrama> diagrama = new Dictionary<int, Diagrama>();
        private readonly Dictionary<int, DiagramaVG> diagramasVG = new Dictionary<int, DiagramaVG>();
        /// <summary>
        /// One table per chart kind, so the same win_act can hold one chart of each kind.
        /// </summary>
        private readonly Dictionary<int, GraficoRPREC> graficosRPREC = new Dictionary<int, GraficoRPREC>();
        private readonly Dictionary<int, RelPresup> relPresup = new Dictionary<int, RelPresup>();

        #region Editores RTF

        /// <summary>
        /// A second ShowRTF closes the first editor and replaces it.
        /// </summary>
        public IntPtr ShowRTF(IntPtr hWndNewParent, int Width, int Height) => Mostrar(rtf, UNICA, () => new RTFDocument(), hWndNewParent, 0, 0, Width, Height);
        /// <summary>
        /// Gives 1 only when the editor exists and SetToolTipText reports success.
        /// </summary>
        public int SetToolTipText(IntPtr hModuleInstance, string Key, int ids) => ToolTipRTF(rtf, UNICA, hModuleInstance, Key, ids);
        public int MoveRTF(IntPtr hWndNewParent, int Width, int Height) => Con(rtf, UNICA, (RTFDocument f) => Util.Incrustar(f, hWndNewParent, 0, 0, Width, Height));
        public int SetDatosRTF(string TextRTF) => Con(rtf, UNICA, (RTFDocument f) => f.SetDatos(TextRTF));
        /// <summary>
        /// Gives 0 when no editor is open, the same result as an empty text.
        /// </summary>
        public long GetNumCarRTF() => NumCarRTF(rtf, UNICA);
        public string GetDatosRTF(ref string TextRTF) => DatosRTF(rtf, ref TextRTF, UNICA);
        public int CloseRTF() => Cerrar(rtf, UNICA);

        /// <summary>
        /// Each nvenrtf holds its own editor; showing the same number again replaces the editor
        /// under it.
        /// </summary>
        public IntPtr ShowRTF_Mult(IntPtr hWndNewParent, int Width, int Height, int nvenrtf) => Mostrar(rtfMult, nvenrtf, () => new RTFDocument(), hWndNewParent, 0, 0, Width, Height);
        public int SetToolTipText_Mult(int nvenrtf, IntPtr hModuleInstance, string Key, int ids) => ToolTipRTF(rtfMult, nvenrtf, hModuleInstance, Key, ids);
        /// <summary>
        /// Unlike MoveRTF, this takes x and y, so these editors need not sit at the parent's
        /// corner.
        /// </summary>
        public int MoveRTF_Mult(IntPtr hWndNewParent, int x, int y, int Width, int Height, int nvenrtf) => Con(rtfMult, nvenrtf, (RTFDocument f) => Util.Incrustar(f, hWndNewParent, x, y, Width, Height));
        public int SetDatosRTF_Mult(string TextRTF, int nvenrtf) => Con(rtfMult, nvenrtf, (RTFDocument f) => f.SetDatos(TextRTF));
        public long GetNumCarRTF_Mult(int nvenrtf) => NumCarRTF(rtfMult, nvenrtf);
        public string GetDatosRTF_Mult(ref string TextRTF, int nvenrtf) => DatosRTF(rtfMult, ref TextRTF, nvenrtf);
        public int CloseRTF_Mult(int nvenrtf) => Cerrar(rtfMult, nvenrtf);

        /// <summary>
        /// Shared by both tooltip calls; the table passed in decides which editor family is used.
        /// </summary>
        private static int ToolTipRTF(Dictionary<int, RTFDocument> tabla, int nvenrtf, IntPtr hModuleInstance, string Key, int ids)
            => Con(tabla, nvenrtf, (RTFDocument f) => f.SetToolTipText(hModuleInstance, Key, ids) ? 1 : 0);
        private static long NumCarRTF(Dictionary<int, RTFDocument> tabla, int nvenrtf)
            => Com(() => tabla.TryGetValue(nvenrtf, out RTFDocument f) ? f.GetNumCar() : 0);

        /// <summary>El texto RTF, en TextRTF y como valor devuelto (null si no hay ventana)</summary>
        private static string DatosRTF(Dictionary<int, RTFDocument> tabla, ref string TextRTF, int nvenrtf)
        {
            string texto = Com(() => tabla.TryGetValue(nvenrtf, out RTFDocument f) ? f.GetDatos() : null);
            // TextRTF keeps the caller's value when there is no editor.
            if (texto != null) TextRTF = texto;
            return texto;
        }

        #endregion

        #region Visor HTML

        /// <summary>Visor del archivo FileHTML; si no se puede mostrar, el visor se cierra y no queda en la tabla</summary>
        public int CreateHTML(int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height, string FileHTML)
        {
            // A zero handle from Mostrar means no viewer was stored, so there is nothing to close.
            if (Mostrar(html, win_act, () => new HTMLDocument(), hWndNewParent, x, y, Width, Height) == IntPtr.Zero) return 0;
            // The viewer is kept only when loading the file gives exactly 1.
            if (ShowHTML(win_act, FileHTML) == 1) return 1;
            CloseHTML(win_act);
            return 0;
        }
        /// <summary>
        /// Loads another file into an existing viewer; gives 0 when no viewer is stored under
        /// win_act.
        /// </summary>
        public int ShowHTML(int win_act, string FileHTML) => Con(html, win_act, (HTMLDocument f) => f.Mostrar(FileHTML));
        public int MoveHTML(int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height) => Con(html, win_act, (HTMLDocument f) => Util.Incrustar(f, hWndNewParent, x, y, Width, Height));
        public int CloseHTML(int win_act) => Cerrar(html, win_act);

        #endregion

        #region Gráficos

        /// <summary>
        /// A single chart under UNICA: all titles go to the constructor, and the data comes later
        /// through SetDatosDiagrama. The returned handle is turned into 1 or 0.
        /// </summary>
        public int ShowDiagrama(IntPtr hWndNewParent, int Width, int Height, string TitleBottom, string TitleTop, string TitleLeft, string TitleRight, string Meses, string TitlePresup, string TitleHaber,
            string TitleDebe, string TitleGrafLin, string TitleGrafCol, string TitleGrafLinAcu, string TitleGrafColAcu)
            => Mostrar(diagrama, UNICA, () => new Diagrama(TitleBottom, TitleTop, TitleLeft, TitleRight, Meses, TitlePresup, TitleHaber, TitleDebe, TitleGrafLin, TitleGrafCol, TitleGrafLinAcu, TitleGrafColAcu),
                hWndNewParent, 0, 0, Width, Height) != IntPtr.Zero ? 1 : 0;
        public int MoveDiagrama(IntPtr hWndNewParent, int Width, int Height) => Con(diagrama, UNICA, (Diagrama f) => Util.Incrustar(f, hWndNewParent, 0, 0, Width, Height));
        /// <summary>
        /// Takes four series as strings; gives 0 when ShowDiagrama has not been called.
        /// </summary>
        public int SetDatosDiagrama(string StrPresup, string StrHaber, string StrDebe, string StrAcu) => Con(diagrama, UNICA, (Diagrama f) => f.SetDatos(StrPresup, StrHaber, StrDebe, StrAcu));
        public int CloseDiagrama() => Cerrar(diagrama, UNICA);

        /// <summary>
        /// Created empty; titles and series arrive only through SetDatosDiagramaVG.
        /// </summary>
        public int ShowDiagramaVG(int win_act, IntPtr hWndNewParent, int Width, int Height) => Mostrar(diagramasVG, win_act, () => new DiagramaVG(), hWndNewParent, 0, 0, Width, Height) != IntPtr.Zero ? 1 : 0;
        public int MoveDiagramaVG(int win_act, IntPtr hWndNewParent, int Width, int Height) => Con(diagramasVG, win_act, (DiagramaVG f) => Util.Incrustar(f, hWndNewParent, 0, 0, Width, Height));
        /// <summary>
        /// Sends the titles and the five series together in one call.
        /// </summary>
        public int SetDatosDiagramaVG(int win_act, string TitleBottom, string TitleTop, string TitleLeft, string TitleRight, string Meses, string TitlePV, string TitleEV, string TitleAC, string TitleEAC,
            string TitleIEAC, string StrPV, string StrEV, string StrAC, string StrEAC, string StrIEAC)
            => Con(diagramasVG, win_act, (DiagramaVG f) => f.SetDatos(TitleBottom, TitleTop, TitleLeft, TitleRight, Meses, TitlePV, TitleEV, TitleAC, TitleEAC, TitleIEAC, StrPV, StrEV, StrAC, StrEAC, StrIEAC));
        public int CloseDiagramaVG(int win_act) => Cerrar(diagramasVG, win_act);

        /// <summary>
        /// Titles, work, date, chart type and language are fixed at creation; the bar values come
        /// later through SetDatosGraficoRPREC.
        /// </summary>
        public int ShowGraficoRPREC(int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height, string TitleBottom, string TitleTop, string Obra, string Fecha, string TitleLeft, string TitleRight,
            string Meses, string TitleBar, int TipoGrafico, int idioma)
            => Mostrar(graficosRPREC, win_act, () => new GraficoRPREC(TitleBottom, TitleTop, Obra, Fecha, TitleLeft, TitleRight, Meses, TitleBar, TipoGrafico, idioma), hWndNewParent, x, y, Width, Height) != IntPtr.Zero ? 1 : 0;
        public int SetDatosGraficoRPREC(int win_act, string StrValBar) => Con(graficosRPREC, win_act, (GraficoRPREC f) => f.SetDatos(StrValBar));
        public int MoveGraficoRPREC(int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height) => Con(graficosRPREC, win_act, (GraficoRPREC f) => Util.Incrustar(f, hWndNewParent, x, y, Width, Height));
        public int CloseGraficoRPREC(int win_act) => Cerrar(graficosRPREC, win_act);
        /// <summary>
        /// Print, save and preview act on the stored chart and give 0 when none exists.
        /// </summary>
        public int PrintGraficoRPREC(int win_act) => Con(graficosRPREC, win_act, (GraficoRPREC f) => f.Imprimir());
        public int SaveAsGraficoRPREC(int win_act, string File) => Con(graficosRPREC, win_act, (GraficoRPREC f) => f.Guardar(File));
        public int PreviewGraficoRPREC(int win_act) => Con(graficosRPREC, win_act, (GraficoRPREC f) => f.Previsualizar());

        #endregion

        #region Relación de presupuestos

        /// <summary>La ventana queda visible si MostrarInicio; VisibleRelPresup la muestra o la oculta</summary>
        public IntPtr ShowRelPresup(int win_act, IntPtr hWndNewParent, int Width, int Height, IntPtr hModuleInstance, int idioma, String Titulo, String TitSolapa1, String TitSolapa2, String TitSolapa3,
            bool MostrarInicio, bool MostrarBarPresup, bool MostrarBarCost, bool MostrarBarProd, bool MostrarBarCert, bool MostrarBarGast, bool MostrarBarSaldo) => Com(() =>
        {
            // Mostrar replaces any list already stored under win_act.
            IntPtr h = Mostrar(relPresup, win_act, () => new RelPresup(hModuleInstance, idioma, Titulo, TitSolapa1, TitSolapa2, TitSolapa3, MostrarBarPresup, MostrarBarCost, MostrarBarProd, MostrarBarCert,
                MostrarBarGast, MostrarBarSaldo), hWndNewParent, 0, 0, Width, Height);
            // The window is read back from the table because Mostrar returns only the handle.
            // Visibility is set after embedding, and only when a window was made.
            if (h != IntPtr.Zero) relPresup[win_act].Visible = MostrarInicio;
            return h;
        });
        /// <summary>
        /// Resizes the list at 0,0 inside its current parent only.
        /// </summary>
        public int MoveRelPresup(int win_act, int Width, int Height) => Con(relPresup, win_act, (RelPresup f) => f.SetBounds(0, 0, Width, Height));
        public int CloseRelPresup(int win_act) => Cerrar(relPresup, win_act);
        /// <summary>
        /// The assignment runs as an action, so 1 means only that the window exists.
        /// </summary>
        public int VisibleRelPresup(int win_act, bool Visible) => Con(relPresup, win_act, (RelPresup f) => f.Visible = Visible);
        /// <summary>
        /// The titles go in a string array, from Col01 at index 0 to Col34 at index 33.
        /// </summary>
        public int SetTitDatosGenerales(int win_act, String Col01, String Col02, String Col03, String Col04, String Col05, String Col06, String Col07, String Col08, String Col09, String Col10,
            String Col11, String Col12, String Col13, String Col14, String Col15, String Col16, String Col17, String Col18, String Col19, String Col20,
            String Col21, String Col22, String Col23, String Col24, String Col25, String Col26, String Col27, String Col28, String Col29, String Col30,
            String Col31, String Col32, String Col33, String Col34)
            => Con(relPresup, win_act, (RelPresup f) => f.SetTitDatosGenerales(new[] { Col01, Col02, Col03, Col04, Col05, Col06, Col07, Col08, Col09, Col10, Col11, Col12, Col13, Col14, Col15, Col16, Col17, Col18, Col19, Col20, Col21, Col22, Col23, Col24, Col25, Col26, Col27, Col28, Col29, Col30, Col31, Col32, Col33, Col34 }));
        /// <summary>
        /// The values are boxed into an object array in the same order and keep their types: Col07
        /// and Col34 as bool, Col11 as double, Col12 as Int64, and the rest as strings.
        /// </summary>
        public int SetDatosGenerales(int win_act, String Col01, String Col02, String Col03, String Col04, String Col05, String Col06, Boolean Col07, String Col08, String Col09, String Col10, double Col11, Int64 Col12,
            String Col13, String Col14, String Col15, String Col16, String Col17, String Col18, String Col19, String Col20, String Col21, String Col22, String Col23, String Col24, String Col25, String Col26,
            String Col27, String Col28, String Col29, String Col30, String Col31, String Col32, String Col33, Boolean Col34)
            => Con(relPresup, win_act, (RelPresup f) => f.SetDatosGenerales(new object[] { Col01, Col02, Col03, Col04, Col05, Col06, Col07, Col08, Col09, Col10, Col11, Col12, Col13, Col14, Col15, Col16, Col17, Col18, Col19, Col20, Col21, Col22, Col23, Col24, Col25, Col26, Col27, Col28, Col29, Col30, Col31, Col32, Col33, Col34 }));
        /// <summary>
        /// Passes no data of its own; gives 0 when no list is stored under win_act.
        /// </summary>
        public int MuestraDatosGenerales(int win_act) => Con(relPresup, win_act, (RelPresup f) => f.MuestraDatosGenerales());
        /// <summary>
        /// Company titles: 28 strings, with Col01 at index 0.
        /// </summary>
        public int SetTitDatosEmpresa(int win_act, String Col01, String Col02, String Col03, String Col04, String Col05, String Col06, String Col07, String Col08, String Col09, String Col10, String Col11, String Col12,
            String Col13, String Col14, String Col15, String Col16, String Col17, String Col18, String Col19, String Col20, String Col21, String Col22, String Col23, String Col24, String Col25, String Col26, String Col27, String Col28)
            => Con(relPresup, win_act, (RelPresup f) => f.SetTitDatosEmpresa(new[] { Col01, Col02, Col03, Col04, Col05, Col06, Col07, Col08, Col09, Col10, Col11, Col12, Col13, Col14, Col15, Col16, Col17, Col18, Col19, Col20, Col21, Col22, Col23, Col24, Col25, Col26, Col27, Col28 }));
        /// <summary>
        /// All 28 company values are strings, boxed as objects in the same order.
        /// </summary>
        public int SetDatosEmpresa(int win_act, String Col01, String Col02, String Col03, String Col04, String Col05, String Col06, String Col07, String Col08, String Col09, String Col10, String Col11, String Col12,
            String Col13, String Col14, String Col15, String Col16, String Col17, String Col18, String Col19, String Col20, String Col21, String Col22, String Col23, String Col24, String Col25, String Col26, String Col27, String Col28)
            => Con(relPresup, win_act, (RelPresup f) => f.SetDatosEmpresa(new object[] { Col01, Col02, Col03, Col04, Col05, Col06, Col07, Col08, Col09, Col10, Col11, Col12, Col13, Col14, Col15, Col16, Col17, Col18, Col19, Col20, Col21, Col22, Col23, Col24, Col25, Col26, Col27, Col28 }));
        public int MuestraDatosEmpresa(int win_act) => Con(relPresup, win_act, (RelPresup f) => f.MuestraDatosEmpresa());
        /// <summary>
        /// Nine amount titles, with Col01 at index 0.
        /// </summary>
        public int SetTitDatosImp(int win_act, String Col01, String Col02, String Col03, String Col04, String Col05, String Col06, String Col07, String Col08, String Col09)
            => Con(relPresup, win_act, (RelPresup f) => f.SetTitDatosImp(new[] { Col01, Col02, Col03, Col04, Col05, Col06, Col07, Col08, Col09 }));
        /// <summary>
        /// Col02 to Col07 stay doubles in the array; Col01, Col08 and Col09 are strings.
        /// </summary>
        public int SetDatosImp(int win_act, String Col01, double Col02, double Col03, double Col04, double Col05, double Col06, double Col07, String Col08, String Col09)
            => Con(relPresup, win_act, (RelPresup f) => f.SetDatosImp(new object[] { Col01, Col02, Col03, Col04, Col05, Col06, Col07, Col08, Col09 }));
        public int MuestraDatosImp(int win_act) => Con(relPresup, win_act, (RelPresup f) => f.MuestraDatosImp());

        #endregion
    }
}
