/*
 * Opens, moves, shows or hides, and closes a control-panel form for each level and a Gantt form
 * for each GEST file on the host's behalf, and asks for the Gantt link options in a modal dialog.
 * Each form kind has its own dictionary keyed by the host's window number, win_act. Each form
 * member hands that dictionary and key to the shared helpers Mostrar, Con or Cerrar. Show passes a
 * factory lambda rather than a built form, which leaves the moment of building to Mostrar.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>Cuadro de mando de un nivel (CuadroMandoNET), diagrama de Gantt de una obra (GanttNET) y sus opciones de vínculos</summary>
    public partial class ManagedClass
    {
        /// <summary>
        /// Because the two kinds use separate dictionaries, a win_act number only has to be unique
        /// within one kind; a control panel and a Gantt form may share a number.
        /// </summary>
        private readonly Dictionary<int, CuadroMandoNET> cuadros = new Dictionary<int, CuadroMandoNET>();
        private readonly Dictionary<int, GanttNET> gantts = new Dictionary<int, GanttNET>();

        #region Cuadro de mando

        /// <summary>Cuadro de mando del nivel Nivel; al cerrarlo su CUADRO sale de CM.m_ListControl</summary>
        public IntPtr ShowCuadroMando(int win_act, int Nivel, IntPtr hWndNewParent, int Width, int Height, IntPtr hModuleInstance, int idioma, String Titulo)
            => Mostrar(cuadros, win_act, () => new CuadroMandoNET(Nivel, idioma, Titulo), hWndNewParent, 0, 0, Width, Height);
        /// <summary>
        /// Move always places the form at 0,0 of its parent with the new size; it never changes the
        /// position.
        /// </summary>
        public int MoveCuadroMando(int win_act, int Width, int Height) => Con(cuadros, win_act, (CuadroMandoNET f) => f.SetBounds(0, 0, Width, Height));
        public int CloseCuadroMando(int win_act) => Cerrar(cuadros, win_act);
        public int VisibleCuadroMando(int win_act, Boolean Visible) => Con(cuadros, win_act, (CuadroMandoNET f) => f.Visible = Visible);

        #endregion

        #region Diagrama de Gantt

        /// <summary>Diagrama de Gantt de las partidas del archivo GEST fpGanttName; protegido (IsProtec) no guarda sus cambios</summary>
        public IntPtr ShowGanttNET(int win_act, string fpGanttName, string fpGanttPassword, Boolean IsProtec, IntPtr hWndNewParent, int Width, int Height, IntPtr hModuleInstance, int idioma, String Titulo)
            => Mostrar(gantts, win_act, () => new GanttNET(fpGanttName, fpGanttPassword, IsProtec, Titulo), hWndNewParent, 0, 0, Width, Height);
        public int MoveGanttNET(int win_act, int Width, int Height) => Con(gantts, win_act, (GanttNET f) => f.SetBounds(0, 0, Width, Height));
        public int CloseGanttNET(int win_act) => Cerrar(gantts, win_act);
        public int VisibleGanttNET(int win_act, Boolean Visible) => Con(gantts, win_act, (GanttNET f) => f.Visible = Visible);
        /// <summary>
        /// Resource and partida data go straight to the GanttNET form kept under win_act, so the
        /// form must already have been shown with that number.
        /// </summary>
        public int AddResourcesGantt(int win_act, string Partida, string Recurso, string Tipo, String Unidad, String Texto, double prelin, double numuds, double parlin)
            => Con(gantts, win_act, (GanttNET f) => f.AddResourcesGantt(Partida, Recurso, Tipo, Unidad, Texto, prelin, numuds, parlin));
        public int AddDatosPartida(int win_act, string Partida, string Recurso, String Unidad, String Texto, String Unitar, String Predes)
            => Con(gantts, win_act, (GanttNET f) => f.AddDatosPartida(Partida, Unidad, Texto, Unitar, Predes));

        /// <summary>Diálogo de los vínculos entre capítulos y partidas del diagrama; false si se cancela</summary>
        public bool GetVinculoGantt(IntPtr Parent, ref int TipoVinculo, ref int LimiteNivel, ref bool SinVincularCap)
        {
            // The ref values prefill the dialog and are overwritten only on OK. On cancel, or on
            // an error reported by Util.MessageError, they keep what the host passed and the
            // method returns false.
            try
            {
                using (DlgVinculoGantt dlg = new DlgVinculoGantt(TipoVinculo, LimiteNivel, SinVincularCap))
                {
                    // WindowWrapper turns the host handle into the owner window that ShowDialog
                    // needs, so the dialog is modal to the host window.
                    if (dlg.ShowDialog(new PartidaClass.WindowWrapper(Parent)) != DialogResult.OK) return false;
                    TipoVinculo = dlg.TipoVinculo;
                    LimiteNivel = dlg.LimiteNivel;
                    SinVincularCap = dlg.SinVincularCap;
                    return true;
                }
            }
            catch (Exception ex)
            {
                Util.MessageError(ex, false);
                return false;
            }
        }

        #endregion
    }
}
