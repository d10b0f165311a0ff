using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace UtilNET
{
    /// <summary>
    /// Pantalla integrada Centro-Obra (costes, datos del precio, certificación, contabilidad): solapas en
    /// las que el anfitrión pone sus ventanas. Las del panel de costes son la de todas las obras y una por
    /// obra; las de los demás se crean cuando el anfitrión las pide por su número. El de contabilidad
    /// muestra debajo el precio que se le da con su rejilla de descomposición
    /// </summary>
    public class PantIntegrada : Form
    {
        private readonly List<TabPage> Solapas = new List<TabPage>();
        private readonly TabControl Tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly SplitContainer Division = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, Panel2Collapsed = true };
        private readonly Label DatosPrecio = new Label { Dock = DockStyle.Top, Height = 20 };
        private readonly TextBox TextoPrecio = new TextBox { Dock = DockStyle.Top, Height = 60, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly Label ImportesPrecio = new Label { Dock = DockStyle.Top, Height = 20 };
        private readonly Panel PanelRejilla = new Panel { Dock = DockStyle.Fill };

        [DllImport("user32.dll")] private static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

        /// <summary>Panel de la obra; Todas es el título de la solapa de todas las obras del panel de costes (null en los demás)</summary>
        public PantIntegrada(string Obra, string Todas)
        {
            Text = Obra;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            Division.Panel1.Controls.Add(Tabs);
            Division.Panel2.Controls.AddRange(new Control[] { PanelRejilla, ImportesPrecio, TextoPrecio, DatosPrecio });
            Controls.Add(Division);
            if (Todas == null) return;
            NuevaSolapa(Todas, "");
            if (!string.IsNullOrEmpty(Obra)) Tabs.SelectedTab = NuevaSolapa(Obra, Obra);
        }

        private TabPage NuevaSolapa(string Titulo, string Obra)
        {
            TabPage t = new TabPage(Titulo) { Name = Obra };
            Solapas.Add(t);
            Tabs.TabPages.Add(t);
            return t;
        }

        /// <summary>Solapa ntab (desde 0, contadas las ocultas) del anfitrión: se crean las que faltan hasta ella</summary>
        public TabPage Solapa(int ntab)
        {
            while (Solapas.Count <= ntab) NuevaSolapa((Solapas.Count + 1).ToString(), "");
            return ntab >= 0 ? Solapas[ntab] : null;
        }

        /// <summary>Solapa visible ntab (desde 0), o null</summary>
        public TabPage Visible(int ntab) => ntab >= 0 && ntab < Tabs.TabCount ? Tabs.TabPages[ntab] : null;

        public int NumSolapasVisibles => Tabs.TabCount;

        /// <summary>Oculta o vuelve a mostrar, en su sitio, la solapa ntab</summary>
        public void OcultarSolapa(int ntab, bool Hidden)
        {
            TabPage t = Solapa(ntab);
            if (Hidden) Tabs.TabPages.Remove(t);
            else if (!Tabs.TabPages.Contains(t)) Tabs.TabPages.Insert(Solapas.Take(ntab).Count(Tabs.TabPages.Contains), t);
        }

        /// <summary>
        /// Obras del panel de costes, una solapa cada una tras la de todas (la de una obra que ya estaba se
        /// conserva con lo que el anfitrión puso en ella); con SoloTodas se ocultan y queda la de todas
        /// </summary>
        public void SetObras(string Obras, bool SoloTodas)
        {
            List<TabPage> antes = Solapas.GetRange(1, Solapas.Count - 1);
            foreach (TabPage t in antes)
            {
                Solapas.Remove(t);
                Tabs.TabPages.Remove(t);
            }
            foreach (string obra in (Obras ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                TabPage t = antes.Find(s => s.Name == obra) ?? new TabPage(obra) { Name = obra };
                antes.Remove(t);
                Solapas.Add(t);
                if (!SoloTodas) Tabs.TabPages.Add(t);
            }
            antes.ForEach(t => t.Dispose());
        }

        public void AddObra(string Obra) => NuevaSolapa(Obra, Obra);

        /// <summary>Activa la solapa visible de la obra ("" la de todas)</summary>
        public bool SeleccionarObra(string Obra)
        {
            TabPage t = Tabs.TabPages.Cast<TabPage>().FirstOrDefault(s => s.Name == Obra);
            if (t != null) Tabs.SelectedTab = t;
            return t != null;
        }

        /// <summary>Ajusta al tamaño de la solapa activa las ventanas que el anfitrión puso en ella</summary>
        public void AjustarSolapa()
        {
            TabPage t = Tabs.SelectedTab;
            if (t == null) return;
            foreach (Control c in t.Controls) c.SetBounds(0, 0, t.ClientSize.Width, t.ClientSize.Height);
            if (t.Controls.Count > 0) return;
            for (IntPtr h = GetWindow(t.Handle, 5); h != IntPtr.Zero; h = GetWindow(h, 2)) Util.SetDockFill(t.Handle, h);
        }

        /// <summary>Datos del precio y, debajo, su rejilla de descomposición (hRejilla; IntPtr.Zero si no la tiene)</summary>
        public void MostrarPrecio(string CodPrc, string UnidadPrc, string ResumenPrc, string TextoPrc, double UnitarPrc, double ECO2, double CE, IntPtr hRejilla)
        {
            DatosPrecio.Text = CodPrc + "   " + UnidadPrc + "   " + ResumenPrc;
            TextoPrecio.Text = Util.TextoBC3(TextoPrc);
            ImportesPrecio.Text = Util.LS("Precio") + ": " + UnitarPrc.ToString("N2") + "   ECO2: " + ECO2.ToString("N2") + "   CE: " + CE.ToString("N2");
            Division.Panel2Collapsed = false;
            if (hRejilla != IntPtr.Zero) Util.SetDockFill(PanelRejilla.Handle, hRejilla);
        }
    }
}
