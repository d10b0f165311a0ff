/*
 * Opens the Centro-Obra panels inside a host form through IManagedInterface. It checks their tabs,
 * the host windows placed in them, and the results of closing. Each panel is addressed by the pair
 * of numbers given when it is shown; calls with a different pair find no panel and return 0. The
 * host form is shown first so the panel can become its child.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UtilNET.Tests
{
    /// <summary>The integrated Centro-Obra panels through the class the host creates, in a host form.</summary>
    public class PanelesTests
    {
        readonly IManagedInterface m = new ManagedClass();

        /// <summary>
        /// Joins the text of a control and of all its descendants, depth first, separated by |, so
        /// a test can search every label at once.
        /// </summary>
        static string Textos(Control c) => c.Text + "|" + string.Join("|", c.Controls.Cast<Control>().Select(Textos));

        [Fact]
        public void PanelDeCostesConUnaSolapaPorObra()
        {
            Util.Sesion.MostrarErrores = false;
            using Form host = new Form();
            host.Show();
            Form panel = (Form)Control.FromHandle(m.ShowPantCostes(1, 3, host.Handle, 0, 0, 600, 400, "Obra B"));
            Assert.Same(host, panel.Parent);
            m.SetObrasPantCostes(1, 3, "Obra A|Obra B|Obra C", false);
            // Three works give four visible tabs, one more than there are works; index 0 is that
            // extra tab, so Obra B sits at index 2.
            Assert.Equal(4, m.GetNumTabsVisiblesPantCostes(1, 3));
            string obra = null;
            m.GetObraTabPantCostes(1, 3, 2, ref obra);
            Assert.Equal("Obra B", obra);

            // Tab 3 is Obra C; a window is placed in it to check that it gets resized.
            Control solapa = Control.FromHandle(m.GetHWNDTabPantCostes(1, 3, 3));
            using Panel ventana = new Panel { Width = 10, Height = 10 };
            solapa.Controls.Add(ventana);
            Assert.Equal(1, m.SelectTabObraPantCostes(1, 3, "Obra C"));
            // SetSizePantCostes makes the window inside the tab fill the tab's client area.
            m.SetSizePantCostes(1, 3);
            Assert.Equal(solapa.ClientSize, ventana.Size);
            Assert.Equal(0, m.SelectTabObraPantCostes(1, 3, "Obra Z"));

            // Passing true hides the work tabs and leaves only the first tab, which has no work,
            // so selecting Obra C now fails.
            m.SetObrasPantCostes(1, 3, "Obra A|Obra B|Obra C", true);
            Assert.Equal(1, m.GetNumTabsVisiblesPantCostes(1, 3));
            m.GetObraTabPantCostes(1, 3, 0, ref obra);
            Assert.Equal("", obra);
            Assert.Equal(0, m.SelectTabObraPantCostes(1, 3, "Obra C"));
            Assert.Equal(1, m.ClosePantCostes(1, 3));
            Assert.True(panel.IsDisposed);
            // A second close finds no panel and returns 0.
            Assert.Equal(0, m.ClosePantCostes(1, 3));
        }

        [Fact]
        public void VentanaDelAnfitrionEnUnaSolapaDeDatosDelPrecio()
        {
            Util.Sesion.MostrarErrores = false;
            using Form host = new Form();
            host.Show();
            Form panel = (Form)Control.FromHandle(m.ShowDatosPrecio(2, 5, host.Handle, 0, 0, 500, 300));
            IntPtr h = m.GetHWNDTabDatosPrecio(2, 5, 1);
            // Asking twice gives the same handle, so the tab is not recreated on each call.
            Assert.Equal(h, m.GetHWNDTabDatosPrecio(2, 5, 1));
            using Form ventana = new Form();
            // SetDockFill puts the host's window inside the tab page.
            m.SetDockFill((long)h, (long)ventana.Handle);
            TabPage solapa = (TabPage)Control.FromHandle(h);
            Assert.Same(solapa, ventana.Parent);
            TabControl tabs = (TabControl)solapa.Parent;
            Assert.Equal(2, tabs.TabCount);

            // Hiding tab 0 removes its page from the TabControl; showing it again puts it back in
            // front of the other page.
            m.HiddenTabDatosPrecio(2, 5, 0, true);
            Assert.Equal(new[] { solapa }, tabs.TabPages.Cast<TabPage>());
            m.HiddenTabDatosPrecio(2, 5, 0, false);
            Assert.Equal(new[] { m.GetHWNDTabDatosPrecio(2, 5, 0), h }, tabs.TabPages.Cast<TabPage>().Select(t => t.Handle));
            Assert.Equal(1, m.MoveDatosPrecio(2, 5, host.Handle, 10, 20, 400, 200));
            Assert.Equal(new System.Drawing.Rectangle(10, 20, 400, 200), panel.Bounds);
            Assert.Equal(1, m.CloseDatosPrecio(2, 5));
        }

        [Fact]
        public void PrecioConSuRejillaEnElPanelDeContabilidad()
        {
            Util.Sesion.MostrarErrores = false;
            using Form host = new Form();
            host.Show();
            Form panel = (Form)Control.FromHandle(m.ShowPantConta(3, 1, host.Handle, 0, 0, 600, 400, "Obra A"));
            Assert.NotEqual(IntPtr.Zero, m.GetHWNDTabPantConta(3, 1, 0));
            IntPtr g = m.ShowGRID(host.Handle, 9, 0, 0, 300, 200, 0x100, "", "", false, false, false);
            GRIDDocument grid = (GRIDDocument)Control.FromHandle(g).FindForm();
            // The price fields fill the panel's labels, and the grid moves into the panel and
            // becomes visible even though it was created hidden.
            Assert.Equal(1, m.InfPrcPantConta(3, 1, "P01", "m2", "Solado de gres", "Solado de gres porcelánico\nrecibido con mortero", 25.5, 12.25, 4.5, g));
            Assert.Same(panel, grid.Parent.FindForm());
            Assert.True(grid.Visible);
            string textos = Textos(panel);
            // Amounts are shown formatted as N2 in the current culture.
            foreach (string s in new[] { "P01", "m2", "Solado de gres", "recibido con mortero", 25.5.ToString("N2"), 12.25.ToString("N2"), 4.5.ToString("N2") }) Assert.Contains(s, textos);
            // The pair (3, 2) names no open panel, so nothing is filled and the call returns 0.
            Assert.Equal(0, m.InfPrcPantConta(3, 2, "P01", "m2", "", "", 0, 0, 0, g));
            Assert.Equal(1, m.ClosePantConta(3, 1));
        }
    }
}
