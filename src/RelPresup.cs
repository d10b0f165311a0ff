/*
 * Shows a budget list in a borderless form: a title over three tabs, each binding an UltraGrid to
 * its own DataTable. The caller names the columns with the SetTit* methods, adds rows with the
 * SetDatos* methods and binds each grid with its Muestra* method, so the titles must come before
 * the Muestra call they belong to. MuestraDatosImp also builds a bar chart from the amount
 * columns, keeping only the series that the constructor flags switch on.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

namespace UtilNET
{
    /// <summary>
    /// Relación de presupuestos (ShowRelPresup, una por win_act): el título y tres solapas con una rejilla cada una,
    /// datos generales (34 columnas), datos de la empresa (28) e importes (9). Las columnas se llaman Col01, Col02...,
    /// sus rótulos los dan los SetTit*, las filas los SetDatos* y los Muestra* las enseñan. En la solapa de importes
    /// las seis cantidades de cada fila (Col02 a Col07: presupuesto, coste, producción, certificación, gasto y saldo)
    /// van en barras, cada serie si su MostrarBar* lo dice
    /// </summary>
    public partial class RelPresup : Form
    {
        /// <summary>
        /// These are tab indexes, in the order InitializeComponent adds the tabs: Generales,
        /// Empresa, Importes.
        /// </summary>
        public const int SOLAPA_GENERALES = 0;
        public const int SOLAPA_EMPRESA = 1;
        public const int SOLAPA_IMPORTES = 2;

        public IntPtr hModuleInstance = IntPtr.Zero;
        public int idioma;

        private System.ComponentModel.IContainer components = null;
        private Label Titulo;
        private UltraTabControl TabControl;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraGrid GridGenerales;
        private UltraGrid GridEmpresa;
        private UltraGrid GridImportes;
        private SplitContainer splitContainer1;
        private UltraChart ChartImp;

        /// <summary>
        /// Column numbers are 1-based: here Col07 and Col34 hold bool, Col11 double and Col12 long,
        /// and every other column is text.
        /// </summary>
        private readonly DataTable dtGenerales = Tabla(34, (7, typeof(bool)), (11, typeof(double)), (12, typeof(long)), (34, typeof(bool)));
        private readonly DataTable dtEmpresa = Tabla(28);
        private readonly DataTable dtImportes = Tabla(9, (2, typeof(double)), (3, typeof(double)), (4, typeof(double)), (5, typeof(double)), (6, typeof(double)), (7, typeof(double)));
        private readonly bool[] MostrarBar;

        public RelPresup(IntPtr hIns, int idioma_prog, string Titulo, string TitSolapa1, string TitSolapa2, string TitSolapa3,
            bool MostrarBarPresup, bool MostrarBarCost, bool MostrarBarProd, bool MostrarBarCert, bool MostrarBarGast, bool MostrarBarSaldo)
        {
            hModuleInstance = hIns;
            idioma = idioma_prog;
            InitializeComponent();
            this.Text = Titulo;
            this.Titulo.Text = Titulo;
            TabControl.Tabs[SOLAPA_GENERALES].Text = TitSolapa1;
            TabControl.Tabs[SOLAPA_EMPRESA].Text = TitSolapa2;
            TabControl.Tabs[SOLAPA_IMPORTES].Text = TitSolapa3;
            // The flag order matches the amount columns Col02 to Col07, which MuestraDatosImp
            // reads at index k + 1.
            MostrarBar = new[] { MostrarBarPresup, MostrarBarCost, MostrarBarProd, MostrarBarCert, MostrarBarGast, MostrarBarSaldo };
        }

        /// <summary>Tabla de n columnas Col01... de texto, salvo las de otros tipos que se dan por su número</summary>
        private static DataTable Tabla(int n, params (int col, Type tipo)[] otras)
        {
            DataTable dt = new DataTable();
            // Names are zero-padded, so column 7 becomes Col07 and column 34 becomes Col34.
            for (int i = 1; i <= n; i++)
                dt.Columns.Add("Col" + i.ToString("00"), typeof(string));
            foreach ((int col, Type tipo) in otras)
                dt.Columns[col - 1].DataType = tipo;
            return dt;
        }

        private static void SetTit(DataTable dt, string[] titulos)
        {
            // Titles map to columns by position; columns past the end of the array keep their
            // default caption, which is the column name.
            for (int i = 0; i < titulos.Length; i++)
                dt.Columns[i].Caption = titulos[i];
        }

        private static void Muestra(UltraGrid grid, DataTable dt)
        {
            grid.DataSource = dt;
            // After binding, the grid shows column keys, so each header takes the caption of the
            // DataTable column with the same key.
            foreach (UltraGridColumn col in grid.DisplayLayout.Bands[0].Columns)
                col.Header.Caption = dt.Columns[col.Key].Caption;
            Util.SetColumnFormat(grid, 0);
        }

        public void SetTitDatosGenerales(string[] titulos) => SetTit(dtGenerales, titulos);
        /// <summary>
        /// Values go in column order and DataTable converts them to each column's type; rows added
        /// after Muestra still appear, since the grid is bound to this same table.
        /// </summary>
        public void SetDatosGenerales(object[] valores) => dtGenerales.Rows.Add(valores);
        public void MuestraDatosGenerales() => Muestra(GridGenerales, dtGenerales);
        public void SetTitDatosEmpresa(string[] titulos) => SetTit(dtEmpresa, titulos);
        public void SetDatosEmpresa(object[] valores) => dtEmpresa.Rows.Add(valores);
        public void MuestraDatosEmpresa() => Muestra(GridEmpresa, dtEmpresa);
        public void SetTitDatosImp(string[] titulos) => SetTit(dtImportes, titulos);
        /// <summary>
        /// Amount rows must be added before MuestraDatosImp, because the chart table is copied from
        /// dtImportes only at that point.
        /// </summary>
        public void SetDatosImp(object[] valores) => dtImportes.Rows.Add(valores);

        /// <summary>Enseña los importes y sus barras: una fila por presupuesto (Col01) y una serie por cantidad mostrada</summary>
        public void MuestraDatosImp()
        {
            Muestra(GridImportes, dtImportes);
            DataTable dtGraf = new DataTable("Gráfico");
            // The chart table uses captions as column names, so the Col01 caption and the shown
            // amount captions must all differ, as DataTable column names must be unique.
            dtGraf.Columns.Add(dtImportes.Columns[0].Caption, typeof(string));
            for (int k = 0; k < MostrarBar.Length; k++)
                if (MostrarBar[k]) dtGraf.Columns.Add(dtImportes.Columns[k + 1].Caption, typeof(double));
            foreach (DataRow fila in dtImportes.Rows)
            {
                DataRow graf = dtGraf.NewRow();
                graf[0] = fila[0];
                // c advances only for shown series. For example, flags true, false, true, false,
                // false, true give chart columns 1, 2 and 3, filled from Col02, Col04 and Col07.
                for (int k = 0, c = 1; k < MostrarBar.Length; k++)
                    if (MostrarBar[k]) graf[c++] = fila[k + 1];
                dtGraf.Rows.Add(graf);
            }
            // This asks for a bar chart with no grouping and no titles, the legend at the bottom,
            // no shading, 3D bars or value labels, decimales on and legend size 15.
            Util.SetAparienciaGrafico(ChartImp, (int)ChartType.BarChart, false, "", "", "", "", true, (int)LegendLocation.Bottom, false, false, false, false, false, false, false, true, 15, idioma);
            ChartImp.DataSource = dtGraf;
            ChartImp.Data.DataBind();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The amounts tab stacks GridImportes above ChartImp in a horizontal SplitContainer, and
        /// none of the three grids lets the user add rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.Titulo = new System.Windows.Forms.Label();
            this.TabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.GridGenerales = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.GridEmpresa = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.GridImportes = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ChartImp = new Infragistics.Win.UltraWinChart.UltraChart();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridGenerales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridEmpresa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridImportes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartImp)).BeginInit();
            this.TabControl.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Titulo
            // 
            this.Titulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.Titulo.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.Titulo.Location = new System.Drawing.Point(0, 0);
            this.Titulo.Name = "Titulo";
            this.Titulo.Size = new System.Drawing.Size(800, 24);
            this.Titulo.TabIndex = 0;
            this.Titulo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GridGenerales, GridEmpresa, GridImportes
            // 
            this.GridGenerales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridGenerales.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.GridGenerales.Name = "GridGenerales";
            this.GridEmpresa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridEmpresa.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.GridEmpresa.Name = "GridEmpresa";
            this.GridImportes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridImportes.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.GridImportes.Name = "GridImportes";
            // 
            // ChartImp
            // 
            this.ChartImp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChartImp.EmptyChartText = "";
            this.ChartImp.Name = "ChartImp";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.GridImportes);
            this.splitContainer1.Panel2.Controls.Add(this.ChartImp);
            this.splitContainer1.Size = new System.Drawing.Size(800, 476);
            this.splitContainer1.SplitterDistance = 200;
            // 
            // ultraTabPageControl1..3
            // 
            this.ultraTabPageControl1.Controls.Add(this.GridGenerales);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl2.Controls.Add(this.GridEmpresa);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl3.Controls.Add(this.splitContainer1);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.ultraTabPageControl1);
            this.TabControl.Controls.Add(this.ultraTabPageControl2);
            this.TabControl.Controls.Add(this.ultraTabPageControl3);
            this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl.Location = new System.Drawing.Point(0, 24);
            this.TabControl.Name = "TabControl";
            this.TabControl.Size = new System.Drawing.Size(800, 476);
            this.TabControl.TabIndex = 1;
            ultraTab1.Key = "Generales";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab2.Key = "Empresa";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab3.Key = "Importes";
            ultraTab3.TabPage = this.ultraTabPageControl3;
            this.TabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3});
            this.TabControl.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // RelPresup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.TabControl);
            this.Controls.Add(this.Titulo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RelPresup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridGenerales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridEmpresa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridImportes)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChartImp)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
