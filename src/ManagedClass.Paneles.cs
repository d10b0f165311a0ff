/*
 * Keeps four tables of integrated Centro-Obra panels keyed by the host's (Tipo, win_act) pair, and
 * sends each host call to the panel stored under that key. A Show call builds the panel, embeds it
 * in the host window and stores it, replacing any panel already at that key. Move, Close and the
 * tab and data calls then act only on a stored panel, and give 0 or a zero handle when none is
 * there. The four tables are separate, so one key can hold a costs, price, certification and
 * accounting panel at the same time. InfPrcPantConta accepts either a key of the grids table,
 * which it turns into that grid's handle, or a raw window handle, which it passes on unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>
    /// Pantallas integradas Centro-Obra (PantIntegrada): costes, datos del precio, certificación y
    /// contabilidad, una tabla por familia de miembros con la clave (Tipo, win_act)
    /// </summary>
    public partial class ManagedClass
    {
        /// <summary>
        /// Each table maps (Tipo, win_act) to the panel created by its Show method. An entry leaves
        /// only through the matching Close, or when a later Show for the same key replaces it.
        /// </summary>
        private readonly Dictionary<(int, int), PantIntegrada> pantCostes = new Dictionary<(int, int), PantIntegrada>();
        private readonly Dictionary<(int, int), PantIntegrada> datosPrecio = new Dictionary<(int, int), PantIntegrada>();
        private readonly Dictionary<(int, int), PantIntegrada> pantCertif = new Dictionary<(int, int), PantIntegrada>();
        private readonly Dictionary<(int, int), PantIntegrada> pantConta = new Dictionary<(int, int), PantIntegrada>();

        /// <summary>Handle de la solapa que elige solapa en el panel (Tipo, win_act), o IntPtr.Zero</summary>
        private static IntPtr HandleSolapa(Dictionary<(int, int), PantIntegrada> tabla, int Tipo, int win_act, Func<PantIntegrada, TabPage> solapa)
            => Com(() => tabla.TryGetValue((Tipo, win_act), out PantIntegrada f) && solapa(f) is TabPage t ? t.Handle : IntPtr.Zero);

        #region Costes

        /// <summary>Panel de costes abierto en la solapa de Obra (en la de todas las obras si no viene)</summary>
        public IntPtr ShowPantCostes(int Tipo, int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height, String Obra)
            => Mostrar(pantCostes, (Tipo, win_act), () => new PantIntegrada(Obra, Util.LS("Todas")), hWndNewParent, x, y, Width, Height);
        /// <summary>
        /// Re-embeds the stored panel in a parent that may be different, at the new bounds. Gives 1
        /// when a panel exists and 0 otherwise.
        /// </summary>
        public int MovePantCostes(int Tipo, int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height)
            => Con(pantCostes, (Tipo, win_act), (PantIntegrada f) => Util.Incrustar(f, hWndNewParent, x, y, Width, Height));
        /// <summary>
        /// Cerrar removes the entry before closing the form, so the table never keeps a closed
        /// panel. Gives 0 if nothing was open.
        /// </summary>
        public int ClosePantCostes(int Tipo, int win_act) => Cerrar(pantCostes, (Tipo, win_act));
        /// <summary>
        /// Unlike the other panels, ntab counts only visible tabs (through Visible), so hidden work
        /// tabs are skipped. A null tab gives IntPtr.Zero.
        /// </summary>
        public IntPtr GetHWNDTabPantCostes(int Tipo, int win_act, int ntab) => HandleSolapa(pantCostes, Tipo, win_act, f => f.Visible(ntab));
        /// <summary>Obras separadas por '|'</summary>
        public void SetObrasPantCostes(int Tipo, int win_act, String Obras, bool SoloTodas) => Con(pantCostes, (Tipo, win_act), (PantIntegrada f) => f.SetObras(Obras, SoloTodas));
        public void AddObraPantCostes(int Tipo, int win_act, String Obra) => Con(pantCostes, (Tipo, win_act), (PantIntegrada f) => f.AddObra(Obra));
        /// <summary>
        /// Gives 0 both when no panel is open and when the panel has no visible tab.
        /// </summary>
        public int GetNumTabsVisiblesPantCostes(int Tipo, int win_act) => Con(pantCostes, (Tipo, win_act), (PantIntegrada f) => f.NumSolapasVisibles);

        /// <summary>Obra de la solapa visible ntab ("" la de todas las obras)</summary>
        public void GetObraTabPantCostes(int Tipo, int win_act, int ntab, ref String Obra)
        {
            // Starts as null so that a missing panel or tab can be told apart from the empty name
            // of the all-works tab.
            string obra = null;
            Con(pantCostes, (Tipo, win_act), (PantIntegrada f) => { obra = f.Visible(ntab)?.Name; });
            // Obra keeps the value the caller passed when there is no panel or no visible tab
            // ntab.
            if (obra != null) Obra = obra;
        }

        /// <summary>
        /// Gives 1 when the work's tab was selected. Gives 0 when the tab was not found or no panel
        /// is open, and the caller cannot tell these two cases apart.
        /// </summary>
        public int SelectTabObraPantCostes(int Tipo, int win_act, String Obra) => Con(pantCostes, (Tipo, win_act), (PantIntegrada f) => f.SeleccionarObra(Obra) ? 1 : 0);
        public void SetSizePantCostes(int Tipo, int win_act) => Con(pantCostes, (Tipo, win_act), (PantIntegrada f) => f.AjustarSolapa());

        #endregion

        #region Datos del precio, certificación y contabilidad

        /// <summary>
        /// The price panel has its own table. Its title is the localized text and its second
        /// argument is null, as for the certification and accounting panels.
        /// </summary>
        public IntPtr ShowDatosPrecio(int Tipo, int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height)
            => Mostrar(datosPrecio, (Tipo, win_act), () => new PantIntegrada(Util.LS("Datos del precio"), null), hWndNewParent, x, y, Width, Height);
        public int MoveDatosPrecio(int Tipo, int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height)
            => Con(datosPrecio, (Tipo, win_act), (PantIntegrada f) => Util.Incrustar(f, hWndNewParent, x, y, Width, Height));
        public int CloseDatosPrecio(int Tipo, int win_act) => Cerrar(datosPrecio, (Tipo, win_act));
        /// <summary>
        /// Here ntab is the absolute tab index (Solapa), not the visible-tab index that the costs
        /// panel uses.
        /// </summary>
        public IntPtr GetHWNDTabDatosPrecio(int Tipo, int win_act, int ntab) => HandleSolapa(datosPrecio, Tipo, win_act, f => f.Solapa(ntab));
        /// <summary>
        /// Gives 1 whenever the panel exists; the result does not reflect what OcultarSolapa did
        /// with ntab.
        /// </summary>
        public void HiddenTabDatosPrecio(int Tipo, int win_act, int ntab, bool Hidden) => Con(datosPrecio, (Tipo, win_act), (PantIntegrada f) => f.OcultarSolapa(ntab, Hidden));

        /// <summary>
        /// The certification and accounting panels are built the same way, from Obra with null as
        /// the second argument, each in its own table.
        /// </summary>
        public IntPtr ShowPantCertif(int Tipo, int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height, String Obra)
            => Mostrar(pantCertif, (Tipo, win_act), () => new PantIntegrada(Obra, null), hWndNewParent, x, y, Width, Height);
        public int MovePantCertif(int Tipo, int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height)
            => Con(pantCertif, (Tipo, win_act), (PantIntegrada f) => Util.Incrustar(f, hWndNewParent, x, y, Width, Height));
        public int ClosePantCertif(int Tipo, int win_act) => Cerrar(pantCertif, (Tipo, win_act));
        public IntPtr GetHWNDTabPantCertif(int Tipo, int win_act, int ntab) => HandleSolapa(pantCertif, Tipo, win_act, f => f.Solapa(ntab));

        public IntPtr ShowPantConta(int Tipo, int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height, String Obra)
            => Mostrar(pantConta, (Tipo, win_act), () => new PantIntegrada(Obra, null), hWndNewParent, x, y, Width, Height);
        public int MovePantConta(int Tipo, int win_act, IntPtr hWndNewParent, int x, int y, int Width, int Height)
            => Con(pantConta, (Tipo, win_act), (PantIntegrada f) => Util.Incrustar(f, hWndNewParent, x, y, Width, Height));
        public int ClosePantConta(int Tipo, int win_act) => Cerrar(pantConta, (Tipo, win_act));
        public IntPtr GetHWNDTabPantConta(int Tipo, int win_act, int ntab) => HandleSolapa(pantConta, Tipo, win_act, f => f.Solapa(ntab));

        /// <summary>El precio en el panel de contabilidad, sobre su rejilla de descomposición GridDscPrc (de GetGrid o ShowGRID)</summary>
        public int InfPrcPantConta(int Tipo, int win_act, String CodPrc, String UnidadPrc, String ResumenPrc, String TextoPrc, double UnitarPrc, double ECO2, double CE, IntPtr GridDscPrc)
            => Con(pantConta, (Tipo, win_act), (PantIntegrada f) => f.MostrarPrecio(CodPrc, UnidadPrc, ResumenPrc, TextoPrc, UnitarPrc, ECO2, CE, grids.TryGetValue(GridDscPrc, out GRIDDocument g) ? g.Handle : GridDscPrc));

        #endregion
    }
}
