// Stand-in for the Infragistics UltraChart library: the chart keeps its settings and data and draws
// them plainly (columns, bars or lines from the bound DataTable, titles, legend, and the scene-graph lines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Shared.Styles
{
    public enum AxisLabelLayoutBehaviors { None, Auto, UseCollection }
    public enum AxisTickStyle { Smart, DataInterval, Percentage }
    /// <summary>Chart kinds; the numbers are those the code casts (1 and 15 the bar charts).</summary>
    public enum ChartType
    {
        ColumnChart, BarChart, AreaChart, LineChart, PieChart, BubbleChart, ScatterChart, HeatMapChart, ColumnChart3D, BarChart3D,
        AreaChart3D, LineChart3D, PieChart3D, DoughnutChart, StackColumnChart, StackBarChart, StackAreaChart, StackLineChart,
        GanttChart, CandleChart, PolarChart, ColumnLineChart, Composite, SideBySideBarChart
    }
    public enum ColorModels { Default, CustomLinear, CustomRandom, LinearRange, PureRandom, Grayscale, CustomSkin }
    public enum GradientStyle { None, Circular, Diagonal, BackwardDiagonal, ForwardDiagonal, Horizontal, Vertical }
    public enum LegendLocation { Left, Right, Top, Bottom }
    public enum LineDrawStyle { Solid, Dash, Dot, DashDot, DashDotDot }
    public enum PaintElementType { None, SolidFill, Gradient, Hatch, Texture, Image, CustomBrush }
    public enum TextOrientation { Horizontal, VerticalLeftFacing, VerticalRightFacing, Custom, Stacked }
    public enum TooltipStyle { None, DataValue, Custom, FormattedByColumn }
}

namespace Infragistics.UltraChart.Resources.Appearance
{
    public partial class PaintElement
    {
        public PaintElementType ElementType { get; set; }
        public Color Fill { get; set; }
        public Color Stroke { get; set; } = Color.Black;
        public int StrokeWidth { get; set; } = 1;
    }
    public partial class LabelLayoutAppearance { public AxisLabelLayoutBehaviors Behavior { get; set; } }
    public abstract partial class AxisLabelAppearanceBase
    {
        public Font Font { get; set; }
        public Color FontColor { get; set; } = Color.Black;
        public StringAlignment HorizontalAlign { get; set; }
        public StringAlignment VerticalAlign { get; set; }
        public LabelLayoutAppearance Layout { get; } = new LabelLayoutAppearance();
        public TextOrientation Orientation { get; set; }
        public bool Visible { get; set; } = true;
    }
    public partial class AxisSeriesLabelAppearance : AxisLabelAppearanceBase { public string FormatString { get; set; } }
    public partial class AxisLabelAppearance : AxisLabelAppearanceBase
    {
        public string ItemFormatString { get; set; }
        public AxisSeriesLabelAppearance SeriesLabels { get; } = new AxisSeriesLabelAppearance();
    }
    public partial class GridlinesAppearance
    {
        public byte AlphaLevel { get; set; } = 255;
        public Color Color { get; set; } = Color.Gainsboro;
        public LineDrawStyle DrawStyle { get; set; }
        public bool Visible { get; set; } = true;
    }
    public partial class AxisItem
    {
        public int Extent { get; set; } = 40;
        public AxisLabelAppearance Labels { get; } = new AxisLabelAppearance();
        public int LineThickness { get; set; } = 1;
        public GridlinesAppearance MajorGridLines { get; } = new GridlinesAppearance();
        public GridlinesAppearance MinorGridLines { get; } = new GridlinesAppearance { Visible = false };
        public double TickmarkInterval { get; set; }
        public AxisTickStyle TickmarkStyle { get; set; }
        public bool Visible { get; set; } = true;
    }
    public partial class AxisAppearance
    {
        public Color BackColor { get; set; }
        public PaintElement PE { get; set; } = new PaintElement();
        public AxisItem X { get; } = new AxisItem();
        public AxisItem X2 { get; } = new AxisItem { Visible = false };
        public AxisItem Y { get; } = new AxisItem();
        public AxisItem Y2 { get; } = new AxisItem { Visible = false };
        public AxisItem Z { get; } = new AxisItem { Visible = false };
        public AxisItem Z2 { get; } = new AxisItem { Visible = false };
    }
    public partial class ChartTextAppearance
    {
        public Font ChartTextFont { get; set; }
        public int Column { get; set; }
        public int Row { get; set; }
        public StringAlignment HorizontalAlign { get; set; }
        public StringAlignment VerticalAlign { get; set; }
        public string ItemFormatString { get; set; }
        public int PositionFromRadius { get; set; }
        public bool Visible { get; set; }
    }
    public partial class ChartTextCollection : CollectionBase
    {
        public int Add(ChartTextAppearance a) => List.Add(a);
        public ChartTextAppearance this[int i] => (ChartTextAppearance)List[i];
    }
    public partial class BarChartAppearance { public ChartTextCollection ChartText { get; } = new ChartTextCollection(); }
    public partial class ColumnChartAppearance { public ChartTextCollection ChartText { get; } = new ChartTextCollection(); }
    public partial class PieChart3DAppearance { public double OthersCategoryPercent { get; set; } public string OthersCategoryText { get; set; } }
    public partial class ColorAppearance { public byte AlphaLevel { get; set; } = 255; public ColorModels ModelStyle { get; set; } }
    public partial class DataAppearance
    {
        internal Action Bound;
        /// <summary>
        /// SwapRowsAndColumns and ZeroAligned are only stored. Render always takes the numeric
        /// columns as series and the rows as items, unlike UltraChart, where SwapRowsAndColumns
        /// makes the rows the series.
        /// </summary>
        public bool SwapRowsAndColumns { get; set; }
        public bool ZeroAligned { get; set; }
        public void DataBind() => Bound?.Invoke();
    }
    public abstract partial class Effect { public bool Enabled { get; set; } = true; }
    public partial class GradientEffect : Effect { public Infragistics.UltraChart.Shared.Styles.GradientStyle Style { get; set; } }
    public partial class ShadowEffect : Effect { public int Angle { get; set; } }
    public partial class ThreeDEffect : Effect { }
    public partial class EffectsCollection : CollectionBase
    {
        public int Add(Effect e) => List.Add(e);
        public Effect this[int i] => (Effect)List[i];
    }
    public partial class EffectsAppearance { public EffectsCollection Effects { get; } = new EffectsCollection(); }
    public partial class LegendAppearance
    {
        public LegendLocation Location { get; set; } = LegendLocation.Right;
        public string MoreIndicatorText { get; set; }
        public int SpanPercentage { get; set; } = 20;
        public bool Visible { get; set; }
    }
    public partial class TitleAppearance
    {
        public StringAlignment HorizontalAlign { get; set; }
        public StringAlignment VerticalAlign { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; }
        public bool WrapText { get; set; }
        public Font Font { get; set; }
    }
    public partial class WinTooltipAppearance
    {
        public TooltipStyle Format { get; set; }
        public string FormatString { get; set; }
        public Color HighlightFillColor { get; set; }
        public Color HighlightOutlineColor { get; set; }
    }
}

namespace Infragistics.UltraChart.Core
{
    public interface IAdvanceAxis
    {
        double Map(double value);
        double MapMinimum { get; }
        double MapMaximum { get; }
    }
    /// <summary>The primitives the chart draws over its own plot.</summary>
    public partial class SceneGraph : IEnumerable
    {
        readonly List<Primitive> list = new List<Primitive>();
        public void Add(Primitive p) => list.Add(p);
        public int Count => list.Count;
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }
}

namespace Infragistics.UltraChart.Core.Primitives
{
    public abstract partial class Primitive
    {
        public PaintElement PE { get; set; } = new PaintElement();
        internal abstract void Draw(Graphics g);
    }
    public partial class Line : Primitive
    {
        public Line(Point p1, Point p2) { P1 = p1; P2 = p2; }
        public Point P1 { get; set; }
        public Point P2 { get; set; }
        internal override void Draw(Graphics g) { using var pen = new Pen(PE.Stroke, PE.StrokeWidth); g.DrawLine(pen, P1, P2); }
    }
}

namespace Infragistics.UltraChart.Shared.Events
{
    public partial class FillSceneGraphEventArgs : EventArgs
    {
        public FillSceneGraphEventArgs(SceneGraph s, Hashtable grid) { SceneGraph = s; Grid = grid; }
        public SceneGraph SceneGraph { get; }
        public Hashtable Grid { get; }
    }
    public delegate void FillSceneGraphEventHandler(object sender, FillSceneGraphEventArgs e);
}

namespace Infragistics.Win.UltraWinChart
{
    /// <summary>Chart control: draws its DataSource's numeric columns (one series each, the first text column as labels).</summary>
    public partial class UltraChart : Control, ISupportInitialize
    {
        sealed class MapAxis : IAdvanceAxis
        {
            public double Min, Max, From, To;
            public double Map(double v) => Max == Min ? From : From + (v - Min) / (Max - Min) * (To - From);
            public double MapMinimum => From;
            public double MapMaximum => To;
        }
        object dataSource;
        public UltraChart()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = Color.White;
            Data.Bound = Invalidate;
        }
        public AxisAppearance Axis { get; } = new AxisAppearance();
        /// <summary>
        /// The ChartText entries here and on ColumnChart are never read, so no value labels appear
        /// on bars or columns. UltraChart writes visible ChartText on the data points.
        /// </summary>
        public BarChartAppearance BarChart { get; set; } = new BarChartAppearance();
        public ColumnChartAppearance ColumnChart { get; set; } = new ColumnChartAppearance();
        /// <summary>
        /// Only LineChart draws lines here. The four bar kinds draw horizontal bars, and every
        /// other kind, pie, area, bubble, 3D and the rest, draws vertical columns. UltraChart draws
        /// each kind in its own form.
        /// </summary>
        public ChartType ChartType { get; set; }
        /// <summary>
        /// Colour model, effects and tooltip settings are only stored. Series always take the fixed
        /// palette in Render, and no gradient, shadow or hover tooltip is shown, unlike UltraChart.
        /// </summary>
        public ColorAppearance ColorModel { get; } = new ColorAppearance();
        public DataAppearance Data { get; } = new DataAppearance();
        public object DataSource { get => dataSource; set { dataSource = value; Invalidate(); } }
        public EffectsAppearance Effects { get; } = new EffectsAppearance();
        public string EmptyChartText { get; set; } = "";
        public LegendAppearance Legend { get; } = new LegendAppearance();
        public PieChart3DAppearance PieChart3D { get; } = new PieChart3DAppearance();
        public TitleAppearance TitleBottom { get; } = new TitleAppearance();
        public TitleAppearance TitleLeft { get; } = new TitleAppearance();
        public TitleAppearance TitleRight { get; } = new TitleAppearance();
        public TitleAppearance TitleTop { get; } = new TitleAppearance();
        public WinTooltipAppearance Tooltips { get; } = new WinTooltipAppearance();
        public event FillSceneGraphEventHandler FillSceneGraph;
        public void BeginInit() { }
        public void EndInit() => Invalidate();
        public void SaveTo(string fileName, System.Drawing.Imaging.ImageFormat format)
        {
            using var bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (var g = Graphics.FromImage(bmp)) Render(g, new Rectangle(0, 0, bmp.Width, bmp.Height));
            bmp.Save(fileName, format);
        }
        protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); Render(e.Graphics, ClientRectangle); }

        DataTable Table => dataSource switch { DataTable t => t, DataView v => v.ToTable(), DataSet s when s.Tables.Count > 0 => s.Tables[0], _ => null };
        static bool Numeric(Type t) => t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(double) || t == typeof(float) || t == typeof(decimal);

        void Render(Graphics g, Rectangle r)
        {
            g.Clear(BackColor);
            var font = Font;
            void Title(TitleAppearance t, ref Rectangle area, bool top)
            {
                if (!t.Visible || string.IsNullOrEmpty(t.Text)) return;
                int h = (int)g.MeasureString(t.Text, t.Font ?? font, area.Width).Height + 4;
                var box = top ? new Rectangle(area.X, area.Y, area.Width, h) : new Rectangle(area.X, area.Bottom - h, area.Width, h);
                g.DrawString(t.Text, t.Font ?? font, Brushes.Black, box, new StringFormat { Alignment = t.HorizontalAlign, LineAlignment = StringAlignment.Center });
                area = top ? new Rectangle(area.X, area.Y + h, area.Width, area.Height - h) : new Rectangle(area.X, area.Y, area.Width, area.Height - h);
            }
            var plot = Rectangle.Inflate(r, -4, -4);
            Title(TitleTop, ref plot, true); Title(TitleBottom, ref plot, false);
            var t = Table;
            var series = t?.Columns.Cast<DataColumn>().Where(c => Numeric(c.DataType)).ToList() ?? new List<DataColumn>();
            if (t == null || t.Rows.Count == 0 || series.Count == 0) { g.DrawString(EmptyChartText ?? "", font, Brushes.Gray, plot); return; }
            var label = t.Columns.Cast<DataColumn>().FirstOrDefault(c => !Numeric(c.DataType));
            Color[] pal = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.Chocolate, Color.CadetBlue };
            if (Legend.Visible)
            {
                // The legend takes SpanPercentage of the side it is on: a colour box and the caption of each series.
                bool side = Legend.Location == LegendLocation.Left || Legend.Location == LegendLocation.Right;
                int span = (side ? plot.Width : plot.Height) * Legend.SpanPercentage / 100;
                var box = Legend.Location switch
                {
                    LegendLocation.Left => new Rectangle(plot.X, plot.Y, span, plot.Height),
                    LegendLocation.Right => new Rectangle(plot.Right - span, plot.Y, span, plot.Height),
                    LegendLocation.Top => new Rectangle(plot.X, plot.Y, plot.Width, span),
                    _ => new Rectangle(plot.X, plot.Bottom - span, plot.Width, span)
                };
                plot = Legend.Location == LegendLocation.Left ? new Rectangle(box.Right, plot.Y, plot.Width - span, plot.Height)
                    : Legend.Location == LegendLocation.Top ? new Rectangle(plot.X, box.Bottom, plot.Width, plot.Height - span)
                    : side ? new Rectangle(plot.X, plot.Y, plot.Width - span, plot.Height) : new Rectangle(plot.X, plot.Y, plot.Width, plot.Height - span);
                float lx = box.X + 4, ly = box.Y + 4;
                for (int s = 0; s < series.Count; s++)
                {
                    float w = 16 + g.MeasureString(series[s].Caption, font).Width + 8;
                    if (lx + w > box.Right && lx > box.X + 4) { lx = box.X + 4; ly += font.Height + 2; }
                    using (var b = new SolidBrush(pal[s % pal.Length])) g.FillRectangle(b, lx, ly + 2, 10, 10);
                    g.DrawString(series[s].Caption, font, Brushes.Black, lx + 14, ly);
                    lx += w;
                }
            }
            var rows = t.Rows.Cast<DataRow>().Where(x => x.RowState != DataRowState.Deleted).ToList();
            double V(DataRow row, DataColumn c) => row[c] is DBNull ? 0 : Convert.ToDouble(row[c]);
            double max = Math.Max(0, rows.SelectMany(x => series.Select(c => V(x, c))).DefaultIfEmpty(0).Max());
            double min = Math.Min(0, rows.SelectMany(x => series.Select(c => V(x, c))).DefaultIfEmpty(0).Min());
            if (max == min) max = min + 1;
            bool horizontal = ChartType == ChartType.BarChart || ChartType == ChartType.StackBarChart || ChartType == ChartType.SideBySideBarChart || ChartType == ChartType.BarChart3D;
            plot = new Rectangle(plot.X + Axis.Y.Extent, plot.Y, Math.Max(1, plot.Width - Axis.Y.Extent), Math.Max(1, plot.Height - Axis.X.Extent));
            var valueAxis = horizontal ? new MapAxis { Min = min, Max = max, From = plot.Left, To = plot.Right } : new MapAxis { Min = min, Max = max, From = plot.Bottom, To = plot.Top };
            var itemAxis = horizontal ? new MapAxis { Min = 0, Max = rows.Count, From = plot.Top, To = plot.Bottom } : new MapAxis { Min = 0, Max = rows.Count, From = plot.Left, To = plot.Right };
            // Only the plot frame is drawn here. Gridlines, tick marks and value-axis labels set
            // on Axis never appear, while UltraChart draws them.
            g.DrawRectangle(Pens.Gray, plot);
            float slot = (float)((itemAxis.To - itemAxis.From) / rows.Count), bw = slot * 0.8f / series.Count;
            for (int s = 0; s < series.Count; s++)
            {
                using var brush = new SolidBrush(pal[s % pal.Length]); using var pen = new Pen(pal[s % pal.Length], 2);
                PointF? prev = null;
                for (int i = 0; i < rows.Count; i++)
                {
                    // Stacked kinds also place their series side by side in each slot instead of
                    // piling each row's values, unlike UltraChart's stack charts.
                    float a = (float)itemAxis.Map(i) + slot * 0.1f + bw * s, v = (float)valueAxis.Map(V(rows[i], series[s])), z = (float)valueAxis.Map(0);
                    if (ChartType == ChartType.LineChart) { var p = new PointF((float)itemAxis.Map(i + 0.5), v); if (prev != null) g.DrawLine(pen, prev.Value, p); prev = p; }
                    else if (horizontal) g.FillRectangle(brush, Math.Min(z, v), a, Math.Abs(v - z), bw);
                    else g.FillRectangle(brush, a, Math.Min(z, v), bw, Math.Abs(v - z));
                }
            }
            if (label != null && Axis.X.Labels.Visible)
                for (int i = 0; i < rows.Count; i++)
                {
                    var text = Convert.ToString(rows[i][label]); float c = (float)itemAxis.Map(i + 0.5);
                    if (horizontal) g.DrawString(text, font, Brushes.Black, new RectangleF(r.X, c - 8, Axis.Y.Extent, 16));
                    else g.DrawString(text, font, Brushes.Black, new RectangleF(c - slot / 2, plot.Bottom + 2, slot, Axis.X.Extent), new StringFormat { Alignment = StringAlignment.Center });
                }
            // The scene graph starts empty, so a FillSceneGraph handler sees only the primitives
            // it adds itself. In UltraChart this scene graph already holds every primitive the
            // chart drew.
            var scene = new SceneGraph();
            var grid = new Hashtable { ["X"] = horizontal ? valueAxis : itemAxis, ["Y"] = horizontal ? itemAxis : valueAxis };
            FillSceneGraph?.Invoke(this, new FillSceneGraphEventArgs(scene, grid));
            foreach (Primitive p in scene) p.Draw(g);
        }
    }
}
