using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UtilNET;
using Xunit;

namespace UtilNET.Tests
{
    /// <summary>Editores RTF, visor HTML, gráficos y relación de presupuestos en la ventana del anfitrión, por ManagedClass.</summary>
    public class VentanasTests
    {
        readonly IManagedInterface m = new ManagedClass();

        [Fact]
        public void RTFIdaYVueltaConSusCaracteresYVentanasMultSeparadas()
        {
            Util.Sesion.MostrarErrores = false;
            using Form host = new Form();
            host.Show();
            RTFDocument uno = (RTFDocument)Control.FromHandle(m.ShowRTF(host.Handle, 400, 300));
            Assert.Same(host, uno.Parent);
            Assert.Equal(1, m.SetDatosRTF(@"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 Hola {\b mundo}}"));
            string texto = "";
            Assert.Same(m.GetDatosRTF(ref texto), texto);
            Assert.Contains(@"\b", texto);
            Assert.Equal(10, m.GetNumCarRTF());
            m.ShowRTF_Mult(host.Handle, 200, 100, 1);
            m.ShowRTF_Mult(host.Handle, 200, 100, 2);
            Assert.Equal(1, m.SetDatosRTF_Mult(texto, 1));
            Assert.Equal(1, m.SetDatosRTF_Mult(@"{\rtf1\ansi Otra}", 2));
            string vuelta = "", plano = "";
            m.ConvertFromRTFToTXT(m.GetDatosRTF_Mult(ref vuelta, 1), ref plano);
            Assert.Equal("Hola mundo", plano.TrimEnd());
            Assert.Equal(new long[] { 10, 4 }, new[] { m.GetNumCarRTF(), m.GetNumCarRTF_Mult(2) });
            Assert.Equal(1, m.MoveRTF_Mult(host.Handle, 10, 20, 150, 80, 2));
            Assert.Equal(1, m.SetToolTipText_Mult(2, IntPtr.Zero, "Negrita", 5));
            Assert.Equal(0, m.SetToolTipText(IntPtr.Zero, "NoExiste", 5));
            Assert.Equal(1, m.CloseRTF_Mult(1));
            Assert.Equal(0, m.GetNumCarRTF_Mult(1));
            Assert.Equal(10, m.GetNumCarRTF());
            Assert.Equal(1, m.CloseRTF());
            Assert.True(uno.IsDisposed);
            Assert.Null(m.GetDatosRTF(ref texto));
            Assert.Equal(1, m.CloseRTF_Mult(2));
        }

        [Fact]
        public void HTMLCreadoSobreUnArchivoYCerrado()
        {
            Util.Sesion.MostrarErrores = false;
            string file = Path.Combine(Path.GetTempPath(), "informe_html_" + Guid.NewGuid().ToString("N") + ".htm");
            File.WriteAllText(file, "<html><body><h1>Informe</h1><p>Presupuesto 1.250,00</p></body></html>");
            using Form host = new Form();
            host.Show();
            Assert.Equal(1, m.CreateHTML(3, host.Handle, 5, 5, 300, 200, file));
            HTMLDocument visor = Assert.IsType<HTMLDocument>(Assert.Single(host.Controls.Cast<Control>()));
            Assert.Equal(file, visor.FileHTML);
            Assert.Equal(1, m.MoveHTML(3, host.Handle, 0, 0, 320, 240));
            Assert.Equal(new System.Drawing.Rectangle(0, 0, 320, 240), visor.Bounds);
            Assert.Equal(1, m.CloseHTML(3));
            Assert.True(visor.IsDisposed);
            Assert.Equal(0, m.ShowHTML(3, file));
        }
    }
}
