/*
 * Shows, sizes, hides and closes GestDoc document-manager windows inside a host window, and opens
 * the PantCentro administration dialog as a modal child of a host window. The GestDoc members
 * share the gestDocs dictionary and pass it with win_act to Mostrar, Con or Cerrar, so Move,
 * Visible and Close act on the window that ShowGestDoc created under the same win_act. ShowGestDoc
 * returns IntPtr.Zero, with no window, when archivos holds null for ptr.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>Gestor de documentos (GestDoc) y administración del Centro (PantCentro)</summary>
    public partial class ManagedClass
    {
        /// <summary>
        /// One GestDoc per win_act. Every GestDoc member uses this same dictionary.
        /// </summary>
        private readonly Dictionary<int, GestDoc> gestDocs = new Dictionary<int, GestDoc>();

        #region Gestor de documentos

        /// <summary>Gestor de documentos del archivo GEST ptr (de OpenFileNET)</summary>
        public IntPtr ShowGestDoc(IntPtr ptr, int win_act, IntPtr hWndNewParent, int Width, int Height, IntPtr hModuleInstance, String Titulo)
            => archivos[ptr] == null ? IntPtr.Zero : Mostrar(gestDocs, win_act, () => new GestDoc(Titulo) { cnn = archivos[ptr], hWndParent = hWndNewParent }, hWndNewParent, 0, 0, Width, Height);
        /// <summary>
        /// The new bounds always start at the host's top-left corner, 0,0, so the window only
        /// changes size.
        /// </summary>
        public int MoveGestDoc(int win_act, int Width, int Height) => Con(gestDocs, win_act, (GestDoc f) => f.SetBounds(0, 0, Width, Height));
        public int CloseGestDoc(int win_act) => Cerrar(gestDocs, win_act);
        public int VisibleGestDoc(int win_act, Boolean Visible) => Con(gestDocs, win_act, (GestDoc f) => f.Visible = Visible);

        #endregion

        #region Centro on-line

        /// <summary>Administración del Centro (servidor, empresas, licencias y usuarios) en un diálogo del anfitrión</summary>
        private static int PantallaCentro(IntPtr hWndParent) => Com(() =>
        {
            // When the host window's size comes back empty, the dialog opens at 1024 x 768 instead
            // of with a zero size.
            Size s = Util.TamañoVentana(hWndParent);
            // ShowDialog blocks until the dialog closes, with the host window as owner. The using
            // block then disposes the dialog.
            using (PantCentro p = new PantCentro(s.IsEmpty ? new Size(1024, 768) : s)) p.ShowDialog(new PartidaClass.WindowWrapper(hWndParent));
            return true;
        });

        /// <summary>
        /// Both entry points open the same administration dialog, sized from the given parent
        /// window.
        /// </summary>
        public int ConfigurarBaseCentro(IntPtr hWndParent, String m_strDatabaseName) => PantallaCentro(hWndParent);
        public int UsuariosBaseCentro(IntPtr Parent) => PantallaCentro(Parent);

        #endregion
    }
}
