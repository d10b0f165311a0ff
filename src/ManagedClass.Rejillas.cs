using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>Rejillas (GRIDDocument) en las ventanas del anfitrión</summary>
    public partial class ManagedClass
    {
        private readonly Dictionary<IntPtr, GRIDDocument> grids = new Dictionary<IntPtr, GRIDDocument>();

        #region Rejillas

        /// <summary>Rejilla con su descripción (dtGRID): id de sus avisos WM_COMMAND a hWndParent (y de sus filtros guardados), archivo y una entrada por banda</summary>
        private GRIDDocument NuevoGrid(IntPtr hWndParent, int id, Util.cnnGest cnn, int Tipo, bool ConFiltro, bool del, bool insert)
        {
            GRIDDocument g = new GRIDDocument(hWndParent);
            g.dtGRID = new Util.DTNET { id = id, cnn = cnn, m_NameTbl = "GRID" + id, Message = true, del = del, insert = insert, ConFiltro = new[] { ConFiltro, ConFiltro }, Style = new[] { Tipo, Tipo } };
            g.dtGRID.form_GRID = g;
            g.RellenarConsulta();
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
            grids[g.hWndGrid] = g;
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
            grids[g.hWndGrid] = g;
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
    }
}
