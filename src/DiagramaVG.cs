/*
 * Shows a single-chart form that plots five monthly series as lines, reusing Diagrama's parsing,
 * month table and chart setup. SetDatos takes all titles and data in one call. Each call builds a
 * fresh table and rebinds the chart to it.
 */
using System;
using System.Windows.Forms;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace UtilNET
{
    /// <summary>
    /// Diagrama del valor ganado de la obra por meses (ShowDiagramaVG, uno por win_act): PV, EV, AC, EAC e IEAC en
    /// líneas, con los títulos y las series que da SetDatos (textos de valores separados por '|')
    /// </summary>
    public partial class DiagramaVG : Form
    {
        private System.ComponentModel.IContainer components = null;
        private UltraChart ChartVG;

        public DiagramaVG()
        {
            InitializeComponent();
        }

        public void SetDatos(string TitleBottom, string TitleTop, string TitleLeft, string TitleRight, string Meses, string TitlePV, string TitleEV, string TitleAC, string TitleEAC,
            string TitleIEAC, string StrPV, string StrEV, string StrAC, string StrEAC, string StrIEAC)
        {
            // The series order must match the title order on the next line, because TablaMeses
            // pairs them by index. Months without a value get 0.
            double[][] series = { Diagrama.Valores(StrPV), Diagrama.Valores(StrEV), Diagrama.Valores(StrAC), Diagrama.Valores(StrEAC), Diagrama.Valores(StrIEAC) };
            Diagrama.Cargar(ChartVG, ChartType.LineChart, Diagrama.TablaMeses(Meses, new[] { TitlePV, TitleEV, TitleAC, TitleEAC, TitleIEAC }, series),
                TitleBottom, TitleTop, TitleLeft, TitleRight, Util.Sesion.idioma);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ChartVG = new Infragistics.Win.UltraWinChart.UltraChart();
            ((System.ComponentModel.ISupportInitialize)(this.ChartVG)).BeginInit();
            this.SuspendLayout();
            // 
            // ChartVG
            // 
            this.ChartVG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChartVG.EmptyChartText = "";
            this.ChartVG.Location = new System.Drawing.Point(0, 0);
            this.ChartVG.Name = "ChartVG";
            this.ChartVG.Size = new System.Drawing.Size(600, 400);
            this.ChartVG.TabIndex = 0;
            // 
            // DiagramaVG
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.ChartVG);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiagramaVG";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.ChartVG)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
