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
        private const int UNICA = 0;
        private readonly Dictionary<int, RTFDocument> rtf = new Dictionary<int, RTFDocument>();
        private readonly Dictionary<int, RTFDocument> rtfMult = new Dictionary<int, RTFDocument>();
        private readonly Dictionary<int, HTMLDocument> html = new Dictionary<int, HTMLDocument>();
        private readonly Dictionary<int, Diagrama> diagrama = new Dictionary<int, Diagrama>();
        private readonly Dictionary<int, DiagramaVG> diagramasVG = new Dictionary<int, DiagramaVG>();
        private readonly Dictionary<int, GraficoRPREC> graficosRPREC = new Dictionary<int, GraficoRPREC>();

        #region Editores RTF

        public IntPtr ShowRTF(IntPtr hWndNewParent, int Width, int Height) => ShowRTF_Mult(rtf, hWndNewParent, 0, 0, Width, Height, UNICA);
        public int SetToolTipText(IntPtr hModuleInstance, string Key, int ids) => SetToolTipText_Mult(rtf, UNICA, hModuleInstance, Key, ids);
        public int MoveRTF(IntPtr hWndNewParent, int Width, int Height) => MoveRTF_Mult(rtf, hWndNewParent, 0, 0, Width, Height, UNICA);
        public int SetDatosRTF(string TextRTF) => Con(rtf, UNICA, (RTFDocument f) => f.SetDatos(TextRTF));
        public long GetNumCarRTF() => GetNumCarRTF_Mult(rtf, UNICA);
        public string GetDatosRTF(ref string TextRTF) => GetDatosRTF_Mult(rtf, ref TextRTF, UNICA);
        public int CloseRTF() => Cerrar(rtf, UNICA);

        public IntPtr ShowRTF_Mult(IntPtr hWndNewParent, int Width, int Height, int nvenrtf) => ShowRTF_Mult(rtfMult, hWndNewParent, 0, 0, Width, Height, nvenrtf);
        public int SetToolTipText_Mult(int nvenrtf, IntPtr hModuleInstance, string Key, int ids) => SetToolTipText_Mult(rtfMult, nvenrtf, hModuleInstance, Key, ids);
        public int MoveRTF_Mult(IntPtr hWndNewParent, int x, int y, int Width, int Height, int nvenrtf) => MoveRTF_Mult(rtfMult, hWndNewParent, x, y, Width, Height, nvenrtf);
        public int SetDatosRTF_Mult(string TextRTF, int nvenrtf) => Con(rtfMult, nvenrtf, (RTFDocument f) => f.SetDatos(TextRTF));
        public long GetNumCarRTF_Mult(int nvenrtf) => GetNumCarRTF_Mult(rtfMult, nvenrtf);
        public string GetDatosRTF_Mult(ref string TextRTF, int nvenrtf) => GetDatosRTF_Mult(rtfMult, ref TextRTF, nvenrtf);
        public int CloseRTF_Mult(int nvenrtf) => Cerrar(rtfMult, nvenrtf);

        private static IntPtr ShowRTF_Mult(Dictionary<int, RTFDocument> tabla, IntPtr hWndNewParent, int x, int y, int Width, int Height, int nvenrtf)
            => Mostrar(tabla, nvenrtf, () => new RTFDocument(), hWndNewParent, x, y, Width, Height);
        private static int SetToolTipText_Mult(Dictionary<int, RTFDocument> tabla, int nvenrtf, IntPtr hModuleInstance, string Key, int ids)
            => Con(tabla, nvenrtf, (RTFDocument f) => f.SetToolTipText(hModuleInstance, Key, ids) ? 1 : 0);
        private static int MoveRTF_Mult(Dictionary<int, RTFDocument> tabla, IntPtr hWndNewParent, int x, int y, int Width, int Height, int nvenrtf)
            => Con(tabla, nvenrtf, (RTFDocument f) => Util.Incrustar(f, hWndNewParent, x, y, Width, Height));
        private static long GetNumCarRTF_Mult(Dictionary<int, RTFDocument> tabla, int nvenrtf)
            => Com(() => tabla.TryGetValue(nvenrtf, out RTFDocument f) ? f.GetNumCar() : 0);

        /// <summary>El texto RTF, en TextRTF y como valor devuelto (null si no hay ventana)</summary>
        private static string GetDatosRTF_Mult(Dictionary<int, RTFDocument> tabla, ref string TextRTF, int nvenrtf)
        {
            string texto = Com(() => tabla.TryGetValue(nvenrtf, out RTFDocument f) ? f.GetDatos() : null);
            if (texto != null) TextRTF = texto;
            return texto;
        }

        #endregion

        #region Visor HTML

        public int CreateHTML(int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height, string FileHTML)
            => Mostrar(html, win_act, () => new HTMLDocument(), hWndNewParent, x, y, Width, Height) != IntPtr.Zero ? ShowHTML(win_act, FileHTML) : 0;
        public int ShowHTML(int win_act, string FileHTML) => Con(html, win_act, (HTMLDocument f) => f.Mostrar(FileHTML));
        public int MoveHTML(int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height) => Con(html, win_act, (HTMLDocument f) => Util.Incrustar(f, hWndNewParent, x, y, Width, Height));
        public int CloseHTML(int win_act) => Cerrar(html, win_act);

        #endregion

        #region Gráficos

        public int ShowDiagrama(IntPtr hWndNewParent, int Width, int Height, string TitleBottom, string TitleTop, string TitleLeft, string TitleRight, string Meses, string TitlePresup, string TitleHaber,
            string TitleDebe, string TitleGrafLin, string TitleGrafCol, string TitleGrafLinAcu, string TitleGrafColAcu)
            => Mostrar(diagrama, UNICA, () => new Diagrama(TitleBottom, TitleTop, TitleLeft, TitleRight, Meses, TitlePresup, TitleHaber, TitleDebe, TitleGrafLin, TitleGrafCol, TitleGrafLinAcu, TitleGrafColAcu),
                hWndNewParent, 0, 0, Width, Height) != IntPtr.Zero ? 1 : 0;
        public int MoveDiagrama(IntPtr hWndNewParent, int Width, int Height) => Con(diagrama, UNICA, (Diagrama f) => Util.Incrustar(f, hWndNewParent, 0, 0, Width, Height));
        public int SetDatosDiagrama(string StrPresup, string StrHaber, string StrDebe, string StrAcu) => Con(diagrama, UNICA, (Diagrama f) => f.SetDatos(StrPresup, StrHaber, StrDebe, StrAcu));
        public int CloseDiagrama() => Cerrar(diagrama, UNICA);

        public int ShowDiagramaVG(int win_act, IntPtr hWndNewParent, int Width, int Height) => Mostrar(diagramasVG, win_act, () => new DiagramaVG(), hWndNewParent, 0, 0, Width, Height) != IntPtr.Zero ? 1 : 0;
        public int MoveDiagramaVG(int win_act, IntPtr hWndNewParent, int Width, int Height) => Con(diagramasVG, win_act, (DiagramaVG f) => Util.Incrustar(f, hWndNewParent, 0, 0, Width, Height));
        public int SetDatosDiagramaVG(int win_act, string TitleBottom, string TitleTop, string TitleLeft, string TitleRight, string Meses, string TitlePV, string TitleEV, string TitleAC, string TitleEAC,
            string TitleIEAC, string StrPV, string StrEV, string StrAC, string StrEAC, string StrIEAC)
            => Con(diagramasVG, win_act, (DiagramaVG f) => f.SetDatos(TitleBottom, TitleTop, TitleLeft, TitleRight, Meses, TitlePV, TitleEV, TitleAC, TitleEAC, TitleIEAC, StrPV, StrEV, StrAC, StrEAC, StrIEAC));
        public int CloseDiagramaVG(int win_act) => Cerrar(diagramasVG, win_act);

        public int ShowGraficoRPREC(int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height, string TitleBottom, string TitleTop, string Obra, string Fecha, string TitleLeft, string TitleRight,
            string Meses, string TitleBar, int TipoGrafico, int idioma)
            => Mostrar(graficosRPREC, win_act, () => new GraficoRPREC(TitleBottom, TitleTop, Obra, Fecha, TitleLeft, TitleRight, Meses, TitleBar, TipoGrafico, idioma), hWndNewParent, x, y, Width, Height) != IntPtr.Zero ? 1 : 0;
        public int SetDatosGraficoRPREC(int win_act, string StrValBar) => Con(graficosRPREC, win_act, (GraficoRPREC f) => f.SetDatos(StrValBar));
        public int MoveGraficoRPREC(int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height) => Con(graficosRPREC, win_act, (GraficoRPREC f) => Util.Incrustar(f, hWndNewParent, x, y, Width, Height));
        public int CloseGraficoRPREC(int win_act) => Cerrar(graficosRPREC, win_act);
        public int PrintGraficoRPREC(int win_act) => Con(graficosRPREC, win_act, (GraficoRPREC f) => f.Imprimir());
        public int SaveAsGraficoRPREC(int win_act, string File) => Con(graficosRPREC, win_act, (GraficoRPREC f) => f.Guardar(File));
        public int PreviewGraficoRPREC(int win_act) => Con(graficosRPREC, win_act, (GraficoRPREC f) => f.Previsualizar());

        #endregion
    }
}
