/*
 * Builds a four-tab chart form for monthly data. Two tabs show lines and columns of three series.
 * The other two show lines and columns of their running totals, plus a fourth cumulative series
 * taken as given. SetDatos parses each '|' text with Valores, shapes the values into a
 * month-by-series table with TablaMeses, and binds that table to each chart through Cargar.
 * Valores, TablaMeses and Cargar are internal static so DiagramaVG reuses the same parsing and
 * binding. Titles and the month list come through the constructor, so they must be known before
 * SetDatos runs.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinTabControl;

namespace UtilNET
{
    /// <summary>
    /// Diagrama de la obra por meses (ShowDiagrama): presupuesto, haber y debe en líneas y en columnas, y en
    /// sus dos solapas de acumulados las sumas mes a mes de esas series junto al acumulado que da el anfitrión.
    /// Meses y series llegan como textos de valores separados por '|' (los números con punto decimal)
    /// </summary>
    public partial class Diagrama : Form
    {
        private System.ComponentModel.IContainer components = null;
        private UltraTabControl TabControl;
        private UltraChart ChartLin, ChartCol, ChartLinAcu, ChartColAcu;

        /// <summary>
        /// These are kept from the constructor because SetDatos needs them later, when the data
        /// arrives.
        /// </summary>
        private readonly string TitleBottom, TitleTop, TitleLeft, TitleRight, Meses, TitlePresup, TitleHaber, TitleDebe;

        public Diagrama(string TitleBottom, string TitleTop, string TitleLeft, string TitleRight, string Meses, string TitlePresup, string TitleHaber,
            string TitleDebe, string TitleGrafLin, string TitleGrafCol, string TitleGrafLinAcu, string TitleGrafColAcu)
        {
            InitializeComponent();
            this.TitleBottom = TitleBottom;
            this.TitleTop = TitleTop;
            this.TitleLeft = TitleLeft;
            this.TitleRight = TitleRight;
            this.Meses = Meses;
            this.TitlePresup = TitlePresup;
            this.TitleHaber = TitleHaber;
            this.TitleDebe = TitleDebe;
            // The tabs exist only after InitializeComponent, so the titles are set after it.
            // Indices 0–3 follow the chart order used there.
            TabControl.Tabs[0].Text = TitleGrafLin;
            TabControl.Tabs[1].Text = TitleGrafCol;
            TabControl.Tabs[2].Text = TitleGrafLinAcu;
            TabControl.Tabs[3].Text = TitleGrafColAcu;
        }

        /// <summary>Valores de un texto separado por '|', con punto decimal</summary>
        internal static double[] Valores(string Str)
        {
            // A null text becomes empty, and Split then yields one empty part, so the array always
            // has at least one element. For example, "1.5|2" gives {1.5, 2}.
            string[] partes = (Str ?? "").Split('|');
            double[] v = new double[partes.Length];
            for (int i = 0; i < partes.Length; i++)
                v[i] = Util.ToDouble(partes[i], CultureInfo.InvariantCulture);
            return v;
        }

        /// <summary>Tabla del gráfico: una fila por mes (su nombre en la primera columna) y una columna por serie</summary>
        internal static DataTable TablaMeses(string Meses, string[] Titulos, double[][] Series)
        {
            DataTable dt = new DataTable("Gráfico");
            dt.Columns.Add(Util.LS("Mes"), typeof(string));
            foreach (string titulo in Titulos)
                dt.Columns.Add(titulo, typeof(double));
            // The month list alone decides the row count. Longer series are cut off, and shorter
            // ones are padded with zero.
            string[] meses = (Meses ?? "").Split('|');
            for (int i = 0; i < meses.Length; i++)
            {
                DataRow fila = dt.NewRow();
                fila[0] = meses[i];
                for (int s = 0; s < Series.Length; s++)
                    fila[s + 1] = i < Series[s].Length ? Series[s][i] : 0.0;
                dt.Rows.Add(fila);
            }
            return dt;
        }

        /// <summary>Apariencia y datos de un gráfico de los meses (en las líneas cada serie es una fila de los datos)</summary>
        internal static void Cargar(UltraChart Chart, ChartType Tipo, DataTable dt, string TitleBottom, string TitleTop, string TitleLeft, string TitleRight, int idioma)
        {
            // The third argument is true only for line charts; the remaining options are the same
            // for every chart built here.
            Util.SetAparienciaGrafico(Chart, (int)Tipo, Tipo == ChartType.LineChart, TitleBottom, TitleTop, TitleLeft, TitleRight, true, (int)LegendLocation.Bottom,
                false, false, false, true, true, true, true, true, 15, idioma);
            Chart.DataSource = dt;
            // DataBind runs after DataSource is assigned, so the chart reads the new table.
            Chart.Data.DataBind();
        }

        /// <summary>
        /// Running sum: {1, 2, 3} gives {1, 3, 6}. An empty input gives an empty array.
        /// </summary>
        private static double[] Acumular(double[] v)
        {
            double[] acu = new double[v.Length];
            for (int i = 0; i < v.Length; i++)
                acu[i] = (i > 0 ? acu[i - 1] : 0) + v[i];
            return acu;
        }

        public void SetDatos(string StrPresup, string StrHaber, string StrDebe, string StrAcu)
        {
            double[] presup = Valores(StrPresup), haber = Valores(StrHaber), debe = Valores(StrDebe);
            string[] titulos = { TitlePresup, TitleHaber, TitleDebe };
            string[] titulosAcu = { TitlePresup, TitleHaber, TitleDebe, Util.LS("Acumulado") };
            Cargar(ChartLin, ChartType.LineChart, TablaMeses(Meses, titulos, new[] { presup, haber, debe }), TitleBottom, TitleTop, TitleLeft, TitleRight, Util.Sesion.idioma);
            // TablaMeses is called once per chart, so each chart binds its own table instance.
            Cargar(ChartCol, ChartType.ColumnChart, TablaMeses(Meses, titulos, new[] { presup, haber, debe }), TitleBottom, TitleTop, TitleLeft, TitleRight, Util.Sesion.idioma);
            // The first three series are accumulated here; the fourth is taken from StrAcu as it
            // is.
            double[][] acumulados = { Acumular(presup), Acumular(haber), Acumular(debe), Valores(StrAcu) };
            Cargar(ChartLinAcu, ChartType.LineChart, TablaMeses(Meses, titulosAcu, acumulados), TitleBottom, TitleTop, TitleLeft, TitleRight, Util.Sesion.idioma);
            Cargar(ChartColAcu, ChartType.ColumnChart, TablaMeses(Meses, titulosAcu, acumulados), TitleBottom, TitleTop, TitleLeft, TitleRight, Util.Sesion.idioma);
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
        /// Builds the four charts in tab order Lin, Col, LinAcu, ColAcu. Each name drops the key's
        /// first four letters, so "GrafLin" becomes "ChartLin".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ChartLin = new Infragistics.Win.UltraWinChart.UltraChart();
            this.ChartCol = new Infragistics.Win.UltraWinChart.UltraChart();
            this.ChartLinAcu = new Infragistics.Win.UltraWinChart.UltraChart();
            this.ChartColAcu = new Infragistics.Win.UltraWinChart.UltraChart();
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).BeginInit();
            this.SuspendLayout();
            // 
            // TabControl: una solapa por gráfico
            // 
            UltraChart[] charts = { this.ChartLin, this.ChartCol, this.ChartLinAcu, this.ChartColAcu };
            string[] claves = { "GrafLin", "GrafCol", "GrafLinAcu", "GrafColAcu" };
            for (int i = 0; i < charts.Length; i++)
            {
                UltraTabPageControl pagina = new UltraTabPageControl();
                UltraTab solapa = new UltraTab(claves[i], claves[i]);
                ((System.ComponentModel.ISupportInitialize)(charts[i])).BeginInit();
                charts[i].Dock = System.Windows.Forms.DockStyle.Fill;
                charts[i].Name = "Chart" + claves[i].Substring(4);
                charts[i].EmptyChartText = "";
                pagina.Controls.Add(charts[i]);
                pagina.Name = "ultraTabPageControl" + (i + 1);
                solapa.TabPage = pagina;
                this.TabControl.Controls.Add(pagina);
                this.TabControl.Tabs.Add(solapa);
                ((System.ComponentModel.ISupportInitialize)(charts[i])).EndInit();
            }
            this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl.Location = new System.Drawing.Point(0, 0);
            this.TabControl.Name = "TabControl";
            this.TabControl.Size = new System.Drawing.Size(600, 400);
            this.TabControl.TabIndex = 0;
            this.TabControl.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // Diagrama
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.TabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Diagrama";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.TabControl)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
