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
    }
}
