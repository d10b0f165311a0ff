using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.DocumentExport;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinGrid.WordWriter;

namespace UtilNET
{
    /// <summary>
    /// Ventana de un panel del cuadro de mando: sus tablas como rejillas y sus gráficos como gráficos, uno bajo otro,
    /// llenados con los datos del cuadro (CM.SetDataSource); con el menú de cada uno se exporta o se le añade un campo
    /// </summary>
    public class FormGrid : Form
    {
        private readonly CM.CFG cf;
        private readonly TableLayoutPanel Tablas = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1 };
        private readonly SaveFileDialog saveFileDialog = new SaveFileDialog();
        private readonly UltraGridExcelExporter GridExcel = new UltraGridExcelExporter();
        private readonly UltraGridDocumentExporter GridDocumentExporter = new UltraGridDocumentExporter();
        private readonly UltraGridWordWriter WordWriter = new UltraGridWordWriter();

        /// <summary>El panel cf ya ha de estar en un cuadro de CM.m_ListControl</summary>
        public FormGrid(CM.CFG cf, int idioma)
        {
            this.cf = cf;
            Text = cf.Title;
            Controls.Add(Tablas);
            foreach (CM.TBL tbl in cf.m_TBL)
            {
                tbl.Grid = new UltraGrid { Dock = DockStyle.Fill, Visible = tbl.Tipo != CM.TIPO_GRAF };
                tbl.Chart = new UltraChart { Dock = DockStyle.Fill, Visible = tbl.Tipo == CM.TIPO_GRAF };
                tbl.Grid.InitializeLayout += (s, e) => CM.InitializeGrid(e, false, Infragistics.Win.UltraWinGrid.SelectType.Single, tbl.UsarFiltro, false);
                tbl.Grid.AfterColPosChanged += (s, e) => CM.ColPosChanged(cf, tbl.Grid);
                tbl.Grid.AfterRowActivate += (s, e) => Relacionar(tbl);
                CM.SetAparienciaGrafico(tbl.Chart, tbl.ntype_Graf, tbl.Agrupar, tbl.TitBottom, tbl.TitTop, tbl.TitLeft, tbl.TitRight, tbl.Leyenda, tbl.PosLeyendas, tbl.Sombreado, tbl.BarrasTrid, tbl.Valores,
                    tbl.IsTitBottom, tbl.IsTitTop, tbl.IsTitLeft, tbl.IsTitRight, true, tbl.AnchLeyenda, idioma);
                GroupBox caja = new GroupBox { Text = tbl.Title, Dock = DockStyle.Fill, ContextMenuStrip = Menu(tbl) };
                caja.Controls.Add(tbl.Grid);
                caja.Controls.Add(tbl.Chart);
                Tablas.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / cf.m_TBL.Count));
                Tablas.Controls.Add(caja);
                CM.SetDataSource(tbl);
            }
        }

        /// <summary>Menú de una tabla: exportarla y añadirle un campo de los datos del cuadro que aún no muestra</summary>
        private ContextMenuStrip Menu(CM.TBL tbl)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add(Util.LS("Exportar..."), null, (s, e) => Exportar(tbl));
            ToolStripMenuItem campos = new ToolStripMenuItem(Util.LS("Añadir campo"));
            menu.Items.Add(campos);
            menu.Opening += (s, e) =>
            {
                campos.DropDownItems.Clear();
                foreach (DataColumn c in CM.GetControl(tbl).DatosTBLFiltr.Columns)
                    if (!tbl.m_Campos.Contains(c.ColumnName)) campos.DropDownItems.Add(c.ColumnName, null, (s2, e2) => CM.AddCampoTBL(cf, tbl.Grid, c.ColumnName, -1));
            };
            tbl.Grid.ContextMenuStrip = tbl.Chart.ContextMenuStrip = menu;
            return menu;
        }

        private void Exportar(CM.TBL tbl)
        {
            string strFile = "";
            if (tbl.Tipo == CM.TIPO_GRAF)
                CM.ExportarGraf(tbl.Chart, saveFileDialog, tbl.Title);
            else
                CM.ExportarGridExcel(tbl.Grid, GridExcel, saveFileDialog, GridDocumentExporter, tbl.Title, WordWriter, false, ref strFile);
        }

        /// <summary>Con las tablas del panel relacionadas, la fila activa de una filtra las que la siguen</summary>
        private void Relacionar(CM.TBL tbl)
        {
            if (!cf.IsRela) return;
            foreach (CM.TBL t in cf.m_TBL)
                if (t.nTBL > tbl.nTBL) CM.SetDataSource(t);
        }
    }
}
