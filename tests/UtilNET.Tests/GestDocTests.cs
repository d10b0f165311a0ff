using System;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using UtilNET;
using Xunit;

namespace UtilNET.Tests
{
    /// <summary>The document manager window; its data (a GEST file through OleDb) can't be had under Mono, so it opens without one.</summary>
    public class GestDocTests
    {
        [Fact]
        public void GestDocSeAbreYGuardaElFiltroAlCerrar()
        {
            ConfigBase.FileName = Path.Combine(Path.GetTempPath(), "gestdoc_" + Guid.NewGuid().ToString("N") + ".xml");
            ConfigBase.Read();
            Util.Sesion.MostrarErrores = false;
            using (GestDoc g = new GestDoc("Obra 1 - Documentos"))
            {
                g.Show();
                Application.DoEvents();
                Assert.Equal("Obra 1 - Documentos", g.Text); // the constructor ran to its end
                Assert.True(g.IsFiltr);
                var tb = (UltraToolbarsManager)typeof(GestDoc).GetField("TB_DOC", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(g);
                Assert.Equal("Columnas", tb.Tools["ColumnasContacto"].SharedProps.Caption);
                ((StateButtonTool)tb.Tools["Filtros"]).Checked = false; // the user's click on Filtros
                tb.OnToolClick(tb.Tools["Filtros"]);
                Assert.False(g.IsFiltr);
                g.Close();
            }
            Assert.False(Cfg.GetValue("AppearanceDoc", "IsFiltr", true));
            using (GestDoc g = new GestDoc("Obra 1")) Assert.False(g.IsFiltr);
        }
    }
}
