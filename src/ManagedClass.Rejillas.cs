using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>Rejillas (GRIDDocument), gestor de documentos (GestDoc) y administración del Centro (PantCentro)</summary>
    public partial class ManagedClass
    {
        private readonly Dictionary<int, GestDoc> gestDocs = new Dictionary<int, GestDoc>();
        private readonly Dictionary<IntPtr, GRIDDocument> grids = new Dictionary<IntPtr, GRIDDocument>();

        #region Rejillas

        /// <summary>Rejilla con su descripción (dtGRID): id de sus avisos WM_COMMAND a hWndParent, archivo y una entrada por banda</summary>
        private GRIDDocument NuevoGrid(IntPtr hWndParent, int id, Util.cnnGest cnn, int Tipo, bool ConFiltro, bool del, bool insert)
        {
            GRIDDocument g = new GRIDDocument(hWndParent);
            g.dtGRID = new Util.DTNET
            {
                id = id, cnn = cnn, Message = true, del = del, insert = insert, form_GRID = g,
                SQL = new string[2], ConFiltro = new[] { ConFiltro, ConFiltro }, Style = new[] { Tipo, Tipo }, LabelIndex = new bool[2],
                m_ListCol_0 = new List<Util.COLUMNCFG>(), m_ListCol_1 = new List<Util.COLUMNCFG>(), m_ListRow_0 = new List<Util.ROWCFG>(), m_ListRow_1 = new List<Util.ROWCFG>()
            };
            g.RellenarConsulta();
            grids[g.hWndGrid] = g;
            return g;
        }

        /// <summary>
        /// Rejilla en hWndNewParent sobre el archivo GEST fpName; Tipo es el estilo de selección de sus bandas
        /// (0x100 simple, 0x200 extendida). Devuelve el handle de la rejilla, el lParam de sus avisos
        /// </summary>
        public IntPtr ShowGRID(IntPtr hWndNewParent, int id, int posx, int posy, int Width, int Height, int Tipo, string fpName, string fpPassword, bool ConFiltro, bool del, bool insert) => Com(() =>
        {
            GRIDDocument g = NuevoGrid(hWndNewParent, id, dbUtil.Get_cnnGest(fpName, fpPassword), Tipo, ConFiltro, del, insert);
            Util.Incrustar(g, hWndNewParent, posx, posy, Width, Height);
            return g.hWndGrid;
        });

        /// <summary>Rejilla que ocupa el control nIDB del diálogo hDlg, al que avisa con nIDB como id (la crea la primera vez)</summary>
        public IntPtr GetGrid(IntPtr hDlg, int nIDB) => Com(() =>
        {
            IntPtr h = Util.GetDlgItem(hDlg, nIDB);
            if (h == IntPtr.Zero) return IntPtr.Zero;
            foreach (GRIDDocument e in grids.Values)
            {
                if (e.dtGRID.id == nIDB && e.hWndParent == hDlg) return e.hWndGrid;
            }
            GRIDDocument g = NuevoGrid(hDlg, nIDB, null, 0, false, false, false);
            Util.SetDockFill(h, g.Handle);
            return g.hWndGrid;
        }, IntPtr.Zero);

        public int CloseGRID(IntPtr WinGrid) => Cerrar(grids, WinGrid);
        public int MoveGRID(IntPtr WinGrid, int x, int y, int Width, int Height) => Con(grids, WinGrid, (GRIDDocument g) => g.SetBounds(x, y, Width, Height));
        public IntPtr GetParentGrid(IntPtr WinGrid) => grids.TryGetValue(WinGrid, out GRIDDocument g) ? g.hWndParent : IntPtr.Zero;
        public bool IsDatatableNET(IntPtr WinGrid) => grids.ContainsKey(WinGrid);
        public int PreviewGRID(IntPtr WinGrid) => Con(grids, WinGrid, (GRIDDocument g) => g.PrintPreview());

        public int ExportarGRID(IntPtr WinGrid) => Con(grids, WinGrid, (GRIDDocument g) =>
        {
            string archivo = "";
            return g.ExportarGrid(false, ref archivo);
        });

        /// <summary>Exporta a un archivo GEST y escribe su nombre en NameFile (búfer de MAX_PATH)</summary>
        public int ExportarGRIDConGEST(IntPtr WinGrid, IntPtr NameFile) => Con(grids, WinGrid, (GRIDDocument g) =>
        {
            string archivo = "";
            int r = g.ExportarGrid(true, ref archivo);
            Util.CopiarABuffer(archivo, NameFile, Util.MAX_BUFFER);
            return r;
        });

        #endregion

        #region Gestor de documentos

        /// <summary>Gestor de documentos del archivo GEST ptr (de OpenFileNET)</summary>
        public IntPtr ShowGestDoc(IntPtr ptr, int win_act, IntPtr hWndNewParent, int Width, int Height, IntPtr hModuleInstance, String Titulo)
            => archivos[ptr] == null ? IntPtr.Zero : Mostrar(gestDocs, win_act, () => new GestDoc(Titulo) { cnn = archivos[ptr], hWndParent = hWndNewParent }, hWndNewParent, 0, 0, Width, Height);
        public int MoveGestDoc(int win_act, int Width, int Height) => Con(gestDocs, win_act, (GestDoc f) => f.SetBounds(0, 0, Width, Height));
        public int CloseGestDoc(int win_act) => Cerrar(gestDocs, win_act);
        public int VisibleGestDoc(int win_act, Boolean Visible) => Con(gestDocs, win_act, (GestDoc f) => f.Visible = Visible);

        #endregion

        #region Centro on-line

        /// <summary>Administración del Centro (servidor, empresas, licencias y usuarios) en un diálogo del anfitrión</summary>
        private static int PantallaCentro(IntPtr hWndParent) => Com(() =>
        {
            Size s = Util.TamañoVentana(hWndParent);
            using (PantCentro p = new PantCentro(s.IsEmpty ? new Size(1024, 768) : s)) p.ShowDialog(new PartidaClass.WindowWrapper(hWndParent));
            return true;
        });

        public int ConfigurarBaseCentro(IntPtr hWndParent, String m_strDatabaseName) => PantallaCentro(hWndParent);
        public int UsuariosBaseCentro(IntPtr Parent) => PantallaCentro(Parent);

        #endregion
    }
}
