using System;

namespace UtilNET
{
    /// <summary>
    /// Mientras GestDoc y PantCentro no están en la compilación, sus miembros (ManagedClass.GestDoc.cs)
    /// devuelven el valor de fallo; este archivo se quita cuando entran
    /// </summary>
    public partial class ManagedClass
    {
        public IntPtr ShowGestDoc(IntPtr ptr, int win_act, IntPtr hWndNewParent, int Width, int Height, IntPtr hModuleInstance, String Titulo) => IntPtr.Zero;
        public int MoveGestDoc(int win_act, int Width, int Height) => 0;
        public int CloseGestDoc(int win_act) => 0;
        public int VisibleGestDoc(int win_act, Boolean Visible) => 0;
        public int ConfigurarBaseCentro(IntPtr hWndParent, String m_strDatabaseName) => 0;
        public int UsuariosBaseCentro(IntPtr Parent) => 0;
    }
}
