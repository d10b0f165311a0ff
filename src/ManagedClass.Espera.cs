using System;

namespace UtilNET
{
    /// <summary>
    /// Mientras GRIDDocument, GestDoc y PantCentro no están en la compilación, sus miembros (ManagedClass.Rejillas.cs)
    /// devuelven el valor de fallo; este archivo se quita cuando entran
    /// </summary>
    public partial class ManagedClass
    {
        public IntPtr ShowGRID(IntPtr hWndNewParent, int id, int posx, int posy, int Width, int Height, int Tipo, string fpName, string fpPassword, bool ConFiltro, bool del, bool insert) => IntPtr.Zero;
        public IntPtr GetGrid(IntPtr hDlg, int nIDB) => IntPtr.Zero;
        public int CloseGRID(IntPtr WinGrid) => 0;
        public int MoveGRID(IntPtr WinGrid, int x, int y, int Width, int Height) => 0;
        public IntPtr GetParentGrid(IntPtr WinGrid) => IntPtr.Zero;
        public bool IsDatatableNET(IntPtr WinGrid) => false;
        public int PreviewGRID(IntPtr WinGrid) => 0;
        public int ExportarGRID(IntPtr WinGrid) => 0;
        public int ExportarGRIDConGEST(IntPtr WinGrid, IntPtr NameFile) => 0;
        public IntPtr ShowGestDoc(IntPtr ptr, int win_act, IntPtr hWndNewParent, int Width, int Height, IntPtr hModuleInstance, String Titulo) => IntPtr.Zero;
        public int MoveGestDoc(int win_act, int Width, int Height) => 0;
        public int CloseGestDoc(int win_act) => 0;
        public int VisibleGestDoc(int win_act, Boolean Visible) => 0;
        public int ConfigurarBaseCentro(IntPtr hWndParent, String m_strDatabaseName) => 0;
        public int UsuariosBaseCentro(IntPtr Parent) => 0;
    }
}
