/*
 * Provides the table helpers used by every embedded window, plus thin wrappers for host dialog
 * helpers, ABC curves, report previews and the dashboard lookup. Mostrar, Con and Cerrar work on
 * any Dictionary keyed by the host's id: Mostrar replaces and stores a window, Con runs an action
 * only on a stored window, and Cerrar removes and closes it. Every Show/Move/Close family in the
 * partial class is built on these three, so a key holds at most one live window per table. The
 * single PDF preview is kept in a field, not in a table.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>
    /// Ventanas que el anfitrión incrusta en las suyas, en tablas con la clave con la que las nombran sus
    /// miembros (win_act; el handle de la rejilla), y ayudas para sus diálogos
    /// </summary>
    public partial class ManagedClass
    {
        /// <summary>
        /// ABC curves and embedded reports, each table keyed by win_act.
        /// </summary>
        private readonly Dictionary<int, CurvasABC> curvas = new Dictionary<int, CurvasABC>();
        private readonly Dictionary<int, PrevisPDF> informes = new Dictionary<int, PrevisPDF>();
        /// <summary>
        /// The only preview used by PrevisualizarPDF; each new preview closes the previous one.
        /// </summary>
        private PrevisPDF previsualizacion;

        #region Tablas de ventanas

        private static IntPtr Mostrar<K, T>(Dictionary<K, T> tabla, K win_act, Func<T> crear, IntPtr hWndNewParent, int x, int y, int Width, int Height) where T : Form => Com(() =>
        {
            // Any window already under the key is closed first, so a repeated Show never leaves an
            // orphaned form.
            Cerrar(tabla, win_act);
            T f = crear();
            Util.Incrustar(f, hWndNewParent, x, y, Width, Height);
            // The window is stored only after it has been embedded, so a creation or embed that
            // throws adds nothing to the table.
            tabla[win_act] = f;
            return f.Handle;
        });

        /// <summary>
        /// Gives 0 when the key has no window, so callers cannot tell a missing window from a
        /// function that returned 0.
        /// </summary>
        private static int Con<K, T>(Dictionary<K, T> tabla, K clave, Func<T, int> f) => Com(() => tabla.TryGetValue(clave, out T v) ? f(v) : 0);

        /// <summary>
        /// Wraps an action so that it reports 1 whenever it ran.
        /// </summary>
        private static int Con<K, T>(Dictionary<K, T> tabla, K clave, Action<T> f) => Con(tabla, clave, (T v) => { f(v); return 1; });

        private static int Cerrar<K, T>(Dictionary<K, T> tabla, K clave) where T : Form => Con(tabla, clave, (T f) =>
        {
            // The entry is removed before the window is closed, so even if closing throws, the
            // table no longer holds the entry.
            tabla.Remove(clave);
            Util.CerrarVentana(f);
        });

        #endregion

        #region Ayudas para los diálogos del anfitrión

        public IntPtr CreateWindow_NET(string lpClassName, string lpWindowName, int dwStyle, int x, int y, int nWidth, int nHeight, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr lpParam)
            => Com(() => Util.CreateWindow_NET(lpClassName, lpWindowName, dwStyle, x, y, nWidth, nHeight, hWndParent, hMenu, hInstance, lpParam));
        public bool CheckDlgButton_NET(IntPtr hDlg, int nIDButton, bool uCheck) => Com(() => Util.CheckDlgButton_NET(hDlg, nIDButton, uCheck), false);
        public bool SetWindowText_NET(IntPtr hDlg, int nID, string lpString) => Com(() => Util.SetWindowText_NET(hDlg, nID, lpString), false);
        /// <summary>
        /// Converts the text with Util.TextoBC3 before setting it.
        /// </summary>
        public bool SetWindowTextBC3_NET(IntPtr hDlg, int nID, string lpStringBC3) => Com(() => Util.SetWindowText_NET(hDlg, nID, Util.TextoBC3(lpStringBC3)), false);
        public bool EnableWindow_NET(IntPtr hDlg, int nID, bool Enable) => Com(() => Util.EnableWindow_NET(hDlg, nID, Enable), false);
        /// <summary>
        /// The handles arrive as 64-bit integers and are turned into IntPtr here.
        /// </summary>
        public void SetDockFill(long Parent, long Child) => Com(() => Util.SetDockFill(new IntPtr(Parent), new IntPtr(Child)));
        /// <summary>Mensaje a la ventana de una rejilla (a su procedimiento de ventana si es de este proceso)</summary>
        public IntPtr SendMessage_Grid(IntPtr WinGrid, int Msg, IntPtr wParam, IntPtr lParam) => Com(() => new IntPtr(Util.SendMessage(WinGrid, Msg, wParam, lParam)));

        #endregion

        #region Curvas ABC

        /// <summary>
        /// The curves are always placed at 0,0 of the parent, and the parent is also given to the
        /// form through hWndParent.
        /// </summary>
        public IntPtr ShowCurvasABC(int win_act, IntPtr hWndNewParent, int Width, int Height, IntPtr hModuleInstance, int idioma)
            => Mostrar(curvas, win_act, () => new CurvasABC(hModuleInstance, idioma, true) { hWndParent = hWndNewParent }, hWndNewParent, 0, 0, Width, Height);
        /// <summary>
        /// Only resizes the window inside its current parent; unlike the other Move calls, it
        /// cannot move it to another window.
        /// </summary>
        public int MoveCurvasABC(int win_act, int Width, int Height) => Con(curvas, win_act, (CurvasABC f) => f.SetBounds(0, 0, Width, Height));
        public int CloseCurvasABC(int win_act) => Cerrar(curvas, win_act);
        public int SetClasesCurvasABC(int win_act, String Name, String Valor) => Con(curvas, win_act, (CurvasABC f) => f.SetClases(Name, Valor));
        public int CreateColCurvasABC(int win_act, int idsCod, int idsUd, int idsText, int idsUni, int ndUni, int idsMed, int ndMed, int idsImp, int ndImp, int idsParc, int ndParc, int idsAcu, int ndAcu,
            int idsClase, Boolean PorTotal, Boolean PorManoObra, Boolean PorMaqui, Boolean PorMat)
            => Con(curvas, win_act, (CurvasABC f) => f.CreateCol(idsCod, idsUd, idsText, idsUni, ndUni, idsMed, ndMed, idsImp, ndImp, idsParc, ndParc, idsAcu, ndAcu, idsClase, PorTotal, PorManoObra, PorMaqui, PorMat));
        public int SetDatosImpCurvasABC(int win_act, String Cod, String Ud, String Text, double Uni, double Med, double Imp, double Parc, double Acu, String Clase, Boolean PorTotal, Boolean PorManoObra, Boolean PorMaqui, Boolean PorMat)
            => Con(curvas, win_act, (CurvasABC f) => f.SetDatosImp(Cod, Ud, Text, Uni, Med, Imp, Parc, Acu, Clase, PorTotal, PorManoObra, PorMaqui, PorMat));
        public int MuestraDatosImpCurvasABC(int win_act, Boolean PorTotal, Boolean PorManoObra, Boolean PorMaqui, Boolean PorMat) => Con(curvas, win_act, (CurvasABC f) => f.MuestraDatosImp(PorTotal, PorManoObra, PorMaqui, PorMat));

        #endregion

        #region Vista previa de informes

        /// <summary>Vista previa del archivo: un DOCX con su programa; un PDF en hWndNewParent o, sin él, en su ventana</summary>
        public int PrevisualizarPDF(String m_File, IntPtr hWndNewParent, int Width, int Height) => Com(() =>
        {
            // The DOCX check comes first and ignores hWndNewParent; the extension test is
            // case-insensitive.
            if (m_File.EndsWith(".docx", StringComparison.OrdinalIgnoreCase)) return docx.PrevisualizarDOCX(m_File);
            // Without a parent, the PDF opens in its own window instead of the single embedded
            // preview.
            if (hWndNewParent == IntPtr.Zero) return pdf.PrevisualizarPDF(m_File);
            // A missing file returns 0 and leaves any previous preview open.
            if (!File.Exists(m_File)) return 0;
            // The previous preview is closed before the new one is created, so at most one exists.
            Util.CerrarVentana(previsualizacion);
            previsualizacion = new PrevisPDF(m_File);
            Util.Incrustar(previsualizacion, hWndNewParent, 0, 0, Width, Height);
            return 1;
        });

        /// <summary>
        /// The file is checked before Mostrar is called, so a missing file returns 0 without
        /// closing the report already shown under win_act.
        /// </summary>
        public int ShowInforme(int win_act, IntPtr hWndNewParent, int Width, int Height, string FilePdf)
            => File.Exists(FilePdf) && Mostrar(informes, win_act, () => new PrevisPDF(FilePdf), hWndNewParent, 0, 0, Width, Height) != IntPtr.Zero ? 1 : 0;
        public int MoveInforme(int win_act, IntPtr hWndNewParent, int Width, int Height) => Con(informes, win_act, (PrevisPDF f) => Util.Incrustar(f, hWndNewParent, 0, 0, Width, Height));
        /// <summary>
        /// Forces a repaint; gives 0 if no report is stored.
        /// </summary>
        public int PaintInforme(int win_act) => Con(informes, win_act, (PrevisPDF f) => f.Refresh());
        public int CloseInforme(int win_act) => Cerrar(informes, win_act);

        #endregion

        #region Cuadro de mando

        /// <summary>
        /// Sets the dashboard's base and options folders; the result is always true.
        /// </summary>
        public int SetCapetasCuadroMando(string CarpetaBase, string CarpetaConf) => Com(() =>
        {
            CM.CarpetaBaseCM = CarpetaBase;
            CM.CarpetaOpcCM = CarpetaConf;
            return true;
        });

        /// <summary>Si la obra está en el cuadro de mando del nivel: por su GUID o, sin GUID, por su carpeta y nombre</summary>
        public int ExisteGUI(String GUID, String Carpeta, String Obra, String Nivel) => Com(() =>
        {
            // The connection is opened before the try block, so if Open throws there is nothing to
            // close.
            OleDbConnection cnn = new CM.DataHelper(CM.GetNameBaseCM()).cnn;
            cnn.Open();
            try
            {
                // The table name is "Obras" plus Nivel; for example, Nivel "2" reads Obras2. A
                // GUID wins over the folder and name when both are given.
                CM.DataHelper.ObrasCM obra = string.IsNullOrEmpty(GUID) ? new CM.DataHelper.ObrasCM(cnn, "Obras" + Nivel, Carpeta, Obra) : new CM.DataHelper.ObrasCM(cnn, "Obras" + Nivel, GUID);
                // The work exists when the lookup filled in a non-empty GUID.
                return !string.IsNullOrEmpty(obra.GUID);
            }
            finally
            {
                cnn.Close();
            }
        });

        #endregion
    }
}
