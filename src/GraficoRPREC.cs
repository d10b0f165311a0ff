/*
 * Shows monthly values as one series in an UltraChart filling a borderless form, and lets the
 * caller print, preview or save it. The caller builds the form with titles, month labels and chart
 * type, then calls SetDatos to load the series through Diagrama; printing, preview and saving all
 * use whatever the chart draws at that moment. Printing and preview take a bitmap of the chart
 * that belongs to a PrintDocument and is freed when the document is disposed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace UtilNET
{
    /// <summary>
    /// Gráfico de barras por meses de la obra (ShowGraficoRPREC, uno por win_act): los valores de SetDatos (texto
    /// separado por '|') con los títulos, la obra y la fecha, del tipo TipoGrafico; se imprime, se previsualiza
    /// y se guarda como imagen
    /// </summary>
    public partial class GraficoRPREC : Form
    {
        private System.ComponentModel.IContainer components = null;
        private UltraChart ChartBar;
        private Infragistics.Win.Printing.UltraPrintPreviewDialog ultraPrintPreviewDialog1;

        private readonly string TitleBottom, TitleTop, TitleLeft, TitleRight, Meses, TitleBar;
        private readonly int TipoGrafico, idioma;

        public GraficoRPREC(string TitleBottom, string TitleTop, string Obra, string Fecha, string TitleLeft, string TitleRight, string Meses, string TitleBar, int TipoGrafico, int idioma)
        {
            InitializeComponent();
            this.TitleBottom = TitleBottom;
            // Obra and Fecha go on a second title line, and Trim drops the newline and space left
            // when they are empty, so Ventas with empty Obra and Fecha stays Ventas.
            this.TitleTop = (TitleTop + "\n" + Obra + " " + Fecha).Trim();
            this.TitleLeft = TitleLeft;
            this.TitleRight = TitleRight;
            this.Meses = Meses;
            this.TitleBar = TitleBar;
            this.TipoGrafico = TipoGrafico;
            this.idioma = idioma;
        }

        public void SetDatos(string StrValBar)
        {
            Diagrama.Cargar(ChartBar, (ChartType)TipoGrafico, Diagrama.TablaMeses(Meses, new[] { TitleBar }, new[] { Diagrama.Valores(StrValBar) }),
                TitleBottom, TitleTop, TitleLeft, TitleRight, idioma);
        }

        /// <summary>Documento que imprime la imagen del gráfico en los márgenes de la página</summary>
        private PrintDocument Documento()
        {
            // At least 1 by 1 so a zero-size chart still gives a valid bitmap.
            Bitmap bmp = new Bitmap(Math.Max(ChartBar.Width, 1), Math.Max(ChartBar.Height, 1));
            ChartBar.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
            PrintDocument doc = new PrintDocument();
            doc.PrintPage += (s, p) =>
            {
                // k fits the bitmap inside the margins keeping its shape: 600 by 400 in 650 by 900
                // margins gives k = min(1.083, 2.25) = 1.083, drawn at about 650 by 433.
                float k = Math.Min((float)p.MarginBounds.Width / bmp.Width, (float)p.MarginBounds.Height / bmp.Height);
                p.Graphics.DrawImage(bmp, p.MarginBounds.X, p.MarginBounds.Y, bmp.Width * k, bmp.Height * k);
            };
            // The bitmap lives as long as the document, so the using blocks in Imprimir and
            // Previsualizar free it once printing or the preview dialog ends.
            doc.Disposed += (s, e) => bmp.Dispose();
            return doc;
        }

        public void Imprimir()
        {
            using (PrintDocument doc = Documento()) doc.Print();
        }

        public void Previsualizar()
        {
            using (PrintDocument doc = Documento())
            {
                ultraPrintPreviewDialog1.Document = doc;
                ultraPrintPreviewDialog1.ShowDialog(this);
            }
        }

        /// <summary>Guarda la imagen del gráfico en File, en el formato de su extensión (Png si no es otro)</summary>
        public void Guardar(string File)
        {
            // The extension is matched by substring, so both .jpg and .jpeg give Jpeg, and an
            // unlisted one such as .tif keeps Png.
            string ext = Path.GetExtension(File).ToLower();
            ImageFormat formato = ImageFormat.Png;
            if (ext.Contains("bmp")) formato = ImageFormat.Bmp;
            else if (ext.Contains("jpeg") || ext.Contains("jpg")) formato = ImageFormat.Jpeg;
            else if (ext.Contains("gif")) formato = ImageFormat.Gif;
            ChartBar.SaveTo(File, formato);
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
            this.ChartBar = new Infragistics.Win.UltraWinChart.UltraChart();
            this.ultraPrintPreviewDialog1 = new Infragistics.Win.Printing.UltraPrintPreviewDialog(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ChartBar)).BeginInit();
            this.SuspendLayout();
            // 
            // ChartBar
            // 
            this.ChartBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ChartBar.EmptyChartText = "";
            this.ChartBar.Location = new System.Drawing.Point(0, 0);
            this.ChartBar.Name = "ChartBar";
            this.ChartBar.Size = new System.Drawing.Size(600, 400);
            this.ChartBar.TabIndex = 0;
            // 
            // ultraPrintPreviewDialog1
            // 
            this.ultraPrintPreviewDialog1.Name = "ultraPrintPreviewDialog1";
            // 
            // GraficoRPREC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.ChartBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GraficoRPREC";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.ChartBar)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
