// Stand-in for the Infragistics Documents.Reports library: keeps the document model the code builds
// (sections, texts, grids, trees, images, TOC) and Publish writes it as a simple PDF (own writer, standard
// Type1 fonts, WinAnsi encoding); also a small RTF reader for Documents.Reports.RTF.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Infragistics.Documents.Reports.Graphics;
using Infragistics.Documents.Reports.Report.Grid;
using Infragistics.Documents.Reports.Report.Section;
using Infragistics.Documents.Reports.Report.Text;
using Infragistics.Documents.Reports.Report.TOC;
using Infragistics.Documents.Reports.Report.Tree;

namespace Infragistics.Documents.Reports.Graphics
{
    public enum DashStyle { Solid, Dash, Dot, DashDot }
    [Flags] public enum FontStyle { Regular = 0, Bold = 1, Italic = 2, Underline = 4, Strikeout = 8 }
    public enum ImageCompressors { Flate, JPEG }
    public partial class Color
    {
        public Color(byte r, byte g, byte b) { R = r; G = g; B = b; }
        public byte R { get; } public byte G { get; } public byte B { get; }
    }
    public static partial class Colors
    {
        public static Color Black => new Color(0, 0, 0);
        public static Color White => new Color(255, 255, 255);
        public static Color Gray => new Color(128, 128, 128);
        public static Color LightGray => new Color(211, 211, 211);
    }
    public abstract partial class Brush { internal abstract Color Color { get; } }
    public partial class SolidColorBrush : Brush { public SolidColorBrush(Color c) { Color = c; } internal override Color Color { get; } }
    public static partial class Brushes { public static Brush Black => new SolidColorBrush(Colors.Black); }
    public partial class Pen
    {
        public Pen(Color c, float width) : this(c, width, DashStyle.Solid) { }
        public Pen(Color c, float width, DashStyle style) { Color = c; Width = width; Style = style; }
        public Color Color { get; } public float Width { get; } public DashStyle Style { get; }
    }
    public static partial class Pens { public static Pen LightGray => new Pen(Colors.LightGray, 1); }
    public partial class Font
    {
        public Font(string name, float size) : this(name, size, FontStyle.Regular) { }
        public Font(string name, float size, FontStyle style) { Name = name; Size = size; Style = style; }
        public string Name { get; set; }
        public float Size { get; set; }
        public FontStyle Style { get; set; }
    }
    public static partial class Fonts { public static Font Arial => new Font("Arial", 10); }
    public partial struct Size
    {
        public Size(float w, float h) { Width = w; Height = h; }
        public float Width { get; set; } public float Height { get; set; }
    }
    public partial class ImagePreferences { public ImageCompressors Compressor { get; set; } }
    /// <summary>A raster image, kept as a System.Drawing image; its size is in pixels.</summary>
    public partial class Image
    {
        internal readonly System.Drawing.Image Bitmap;
        public Image(System.Drawing.Image img) { Bitmap = img; }
        public Image(string fileName) { using var f = System.Drawing.Image.FromFile(fileName); Bitmap = new System.Drawing.Bitmap(f); }
        public Image(Stream stream) { Bitmap = System.Drawing.Image.FromStream(stream); }
        public int Width => Bitmap.Width;
        public int Height => Bitmap.Height;
        public ImagePreferences Preferences { get; } = new ImagePreferences();
    }
    /// <summary>A Windows metafile: the stand-in reads its size from the file header and reserves that space.</summary>
    public partial class Metafile
    {
        readonly string file;
        public Metafile(string fileName) { file = fileName; }
        public Size GetSize()
        {
            var b = File.ReadAllBytes(file);
            if (b.Length > 40 && BitConverter.ToInt32(b, 0) == 1 && BitConverter.ToInt32(b, 40) == 0x464D4520)
                return new Size((BitConverter.ToInt32(b, 32) - BitConverter.ToInt32(b, 24)) / 100f * 72 / 25.4f, (BitConverter.ToInt32(b, 36) - BitConverter.ToInt32(b, 28)) / 100f * 72 / 25.4f);
            if (b.Length > 16 && BitConverter.ToUInt32(b, 0) == 0x9AC6CDD7)
            {
                float unit = BitConverter.ToUInt16(b, 14); if (unit == 0) unit = 1440;
                return new Size((BitConverter.ToInt16(b, 10) - BitConverter.ToInt16(b, 6)) / unit * 72, (BitConverter.ToInt16(b, 12) - BitConverter.ToInt16(b, 8)) / unit * 72);
            }
            return new Size(200, 150);
        }
    }
}

namespace Infragistics.Documents.Reports.Utils
{
    public static partial class Converter
    {
        public static float PixelsToPoints(float v) => v * 72f / 96f;
        public static float PointsToPixels(float v) => v * 96f / 72f;
        public static float TwipsToPoints(float v) => v / 20f;
    }
    public sealed partial class FontHashKey : IEquatable<FontHashKey>
    {
        readonly string name; readonly float size; readonly FontStyle style;
        public FontHashKey(string name, float size, FontStyle style) { this.name = name; this.size = size; this.style = style; }
        public bool Equals(FontHashKey o) => o != null && o.name == name && o.size == size && o.style == style;
        public override bool Equals(object o) => Equals(o as FontHashKey);
        public override int GetHashCode() => (name ?? "").GetHashCode() ^ size.GetHashCode() ^ (int)style;
    }
    public sealed partial class ShortStyleHashKey : IEquatable<ShortStyleHashKey>
    {
        readonly Font font; readonly Brush brush;
        public ShortStyleHashKey(Font font, Brush brush) { this.font = font; this.brush = brush; }
        public bool Equals(ShortStyleHashKey o) => o != null && ReferenceEquals(o.font, font) && ReferenceEquals(o.brush, brush);
        public override bool Equals(object o) => Equals(o as ShortStyleHashKey);
        public override int GetHashCode() => (font?.GetHashCode() ?? 0) ^ (brush?.GetHashCode() ?? 0);
    }
}

namespace Infragistics.Documents.Reports.Report
{
    public enum Alignment { Left = 0, Center = 1, Right = 2, Justify = 3, Top = 4, Middle = 5, Bottom = 6, Baseline = 7 }
    public enum FileFormat { PDF, XPS }
    public enum FontVariant { None, Subscript, Superscript }
    public enum PageNumberAlignment { Left, Center, Right }

    public abstract partial class Width { }
    public partial class FixedWidth : Width { public FixedWidth(float v) { Value = v; } public float Value { get; } }
    public partial class RelativeWidth : Width { public RelativeWidth(float v) { Value = v; } public float Value { get; } }
    public partial class AutoWidth : Width { public static AutoWidth Instance { get; } = new AutoWidth(); }
    public abstract partial class Height { }
    public partial class FixedHeight : Height { public FixedHeight(float v) { Value = v; } public float Value { get; } }

    public partial class Margins
    {
        public Margins() { }
        public Margins(float left, float right, float top, float bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public float Left { get; set; } public float Right { get; set; } public float Top { get; set; } public float Bottom { get; set; }
        public float All { set { Left = Right = Top = Bottom = value; } }
        public float Horizontal { set { Left = Right = value; } }
        public float Vertical { set { Top = Bottom = value; } }
    }
    public partial class Paddings : Margins
    {
        public Paddings() { }
        public Paddings(float left, float right, float top, float bottom) : base(left, right, top, bottom) { }
    }
    public partial class Indents { public float Left { get; set; } public float Right { get; set; } public float First { get; set; } public float Top { get; set; } public float Bottom { get; set; } }
    public partial class Border { public Border(Pen pen) { Pen = pen; } public Pen Pen { get; } }
    public partial class Borders
    {
        public Borders() { }
        public Borders(Pen pen) { All = new Border(pen); }
        public Borders(Pen pen, float corner) : this(pen) { Corner = corner; }
        public float Corner { get; set; }
        public Border All { set { Left = Right = Top = Bottom = value; } }
        public Border Left { get; set; } public Border Right { get; set; } public Border Top { get; set; } public Border Bottom { get; set; }
    }
    public partial class Background
    {
        public Background(Brush brush) { Brush = brush; }
        public Background(Color color) { Brush = new SolidColorBrush(color); }
        public Brush Brush { get; }
    }
    public partial class ContentAlignment { public Alignment Horizontal { get; set; } = Alignment.Left; public Alignment Vertical { get; set; } = Alignment.Top; }
    public partial class TextAlignment
    {
        public TextAlignment() { }
        public TextAlignment(Alignment h) { Horizontal = h; }
        public Alignment Horizontal { get; set; } = Alignment.Left;
        public Alignment Vertical { get; set; } = Alignment.Top;
        public static TextAlignment Left => new TextAlignment(Alignment.Left);
        public static TextAlignment Right => new TextAlignment(Alignment.Right);
        public static TextAlignment Center => new TextAlignment(Alignment.Center);
        public static TextAlignment Justify => new TextAlignment(Alignment.Justify);
    }
    public partial class PageSize { public PageSize(float width, float height) { Width = width; Height = height; } public float Width { get; } public float Height { get; } }
    public static partial class PageSizes { public static PageSize A4 => new PageSize(595.28f, 841.89f); public static PageSize Letter => new PageSize(612, 792); }
    public partial class PageNumbering
    {
        public PageNumberAlignment Alignment { get; set; } = PageNumberAlignment.Right;
        public bool Continue { get; set; }
        public float OffsetX { get; set; }
        public float OffsetY { get; set; }
        public bool SkipFirst { get; set; }
        public Style Style { get; set; }
        public string Template { get; set; } = "[Page #]";
    }
    public partial class Bookmarks { internal int Levels; public void AddLevel(bool opened) => Levels++; }
    public partial class ReportInfo { public string Author { get; set; } public string Copyright { get; set; } public string Creator { get; set; } public string Title { get; set; } public string Subject { get; set; } }
    public partial class ViewerPreferences { public bool FitWindow { get; set; } }
    public partial class PdfPreferences { public ViewerPreferences Viewer { get; } = new ViewerPreferences(); }
    public partial class ReportPreferences { public PdfPreferences PDF { get; } = new PdfPreferences(); }

    public interface IContainerBase
    {
        IContainer AddContainer(string name);
        IGrid AddGrid();
        IGroup AddGroup();
        IGroup AddGroup(float x, float y);
        IImage AddImage(Image image);
        IImage AddImage(Image image, float x, float y);
        IMetafile AddMetafile(Metafile m);
        void AddPageBreak();
        IRule AddRule();
        ITOC AddTOC();
        IText AddText();
        IText AddText(float x, float y);
        ITree AddTree();
    }
    public interface IContainer : IContainerBase { ContentAlignment Alignment { get; } }
    public interface IGroup : IContainerBase { Background Background { get; set; } Borders Borders { get; set; } bool KeepSolid { get; set; } Paddings Paddings { get; set; } }
    public interface IImage { bool KeepRatio { get; set; } Width Width { get; set; } Height Height { get; set; } }
    public interface IMetafile { Width Width { get; set; } Height Height { get; set; } }
    public interface IRule { Margins Margins { get; } Pen Pen { get; set; } }

    /// <summary>The document: sections in order; Publish lays them out into pages and writes the PDF.</summary>
    public partial class Report
    {
        internal readonly List<Model.Section> Sections = new List<Model.Section>();
        public ISection AddSection() { var s = new Model.Section(this); Sections.Add(s); return s; }
        public Bookmarks Bookmarks { get; } = new Bookmarks();
        public ReportInfo Info { get; } = new ReportInfo();
        public ReportPreferences Preferences { get; } = new ReportPreferences();
        public void Publish(string fileName, FileFormat format) { using var f = File.Create(fileName); Publish(f, format); }
        public void Publish(Stream stream, FileFormat format)
        {
            // Only PDF is written here; asking for XPS throws NotSupportedException in this stub,
            // unlike Infragistics Documents.Reports, which also publishes XPS.
            if (format != FileFormat.PDF) throw new NotSupportedException("Only PDF output is available.");
            Pdf.Layout.Write(this, stream);
        }
    }
}

namespace Infragistics.Documents.Reports.Report.Text
{
    public enum TextHeading { None, Level1, Level2, Level3, Level4, Level5, Level6, Level7, Level8, Level9 }
    public partial class Style
    {
        public Style(Font font, Brush brush) { Font = font; Brush = brush; }
        public Font Font { get; set; }
        public Brush Brush { get; set; }
        public FontVariant FontVariant { get; set; }
    }
    public interface IText
    {
        void AddContent(string text);
        void AddContent(string text, Style style);
        void AddContent(char ch);
        void AddContent(char ch, Style style);
        void AddContent(Image image, Graphics.Size size);
        void AddLineBreak();
        TextAlignment Alignment { get; set; }
        Background Background { get; set; }
        Borders Borders { get; set; }
        TextHeading Heading { get; set; }
        Height Height { get; set; }
        Indents Indents { get; }
        float Interval { get; set; }
        bool KeepSolid { get; set; }
        Margins Margins { get; }
        Paddings Paddings { get; }
        Style Style { get; set; }
        Width Width { get; set; }
    }
    public partial class TextPattern
    {
        public float Interval { get; set; }
        public Margins Margins { get; } = new Margins();
        public Indents Indents { get; } = new Indents();
        public TextAlignment Alignment { get; set; }
        public Style Style { get; set; }
        public void Apply(IText text)
        {
            text.Interval = Interval;
            text.Margins.Left = Margins.Left; text.Margins.Right = Margins.Right; text.Margins.Top = Margins.Top; text.Margins.Bottom = Margins.Bottom;
            text.Indents.Left = Indents.Left; text.Indents.Right = Indents.Right; text.Indents.First = Indents.First;
            if (Alignment != null) text.Alignment = Alignment;
            if (Style != null) text.Style = Style;
        }
    }
}

namespace Infragistics.Documents.Reports.Report.Grid
{
    public interface IGrid
    {
        IGridColumn AddColumn();
        IGridRow AddRow();
        Borders Borders { get; set; }
        IGridHeader Header { get; }
        Margins Margins { get; }
        Paddings Paddings { get; }
        Background Background { get; set; }
        Width Width { get; set; }
    }
    public interface IGridColumn { Width Width { get; set; } }
    public interface IGridRow { IGridCell AddCell(); Height Height { get; set; } }
    public interface IGridHeader { IGridCell AddCell(); Height Height { get; set; } bool Repeat { get; set; } }
    public interface IGridCell
    {
        IGrid AddGrid();
        IText AddText();
        IImage AddImage(Image image);
        ContentAlignment Alignment { get; }
        Background Background { get; set; }
        Borders Borders { get; set; }
        int ColSpan { get; set; }
        int RowSpan { get; set; }
        Paddings Paddings { get; }
        Width Width { get; set; }
    }
}

namespace Infragistics.Documents.Reports.Report.Section
{
    public interface ISection : IContainerBase
    {
        ISectionFooter AddFooter();
        ISectionHeader AddHeader();
        Borders PageBorders { get; set; }
        Margins PageMargins { get; set; }
        PageNumbering PageNumbering { get; set; }
        PageSize PageSize { get; set; }
    }
    public interface ISectionBand : IContainerBase { float Height { get; set; } bool Repeat { get; set; } }
    public interface ISectionHeader : ISectionBand { }
    public interface ISectionFooter : ISectionBand { }
}

namespace Infragistics.Documents.Reports.Report.TOC
{
    public enum LeaderFormat { None, Dots, Dashes, Underline }
    public interface ILevel { Indents Indents { get; } LeaderFormat Leader { get; set; } Style Style { get; set; } }
    public interface ITOC { ILevel AddLevel(); }
}

namespace Infragistics.Documents.Reports.Report.Tree
{
    public partial class Lines { public Lines(Pen pen) { Pen = pen; } public Pen Pen { get; } }
    public interface ICaption : IContainerBase { Background Background { get; set; } Borders Borders { get; set; } Paddings Paddings { get; } }
    public interface INode { INode AddNode(); ICaption Caption { get; } Lines Lines { get; set; } bool Expanded { get; set; } }
    public interface ITree { INode Root { get; } Lines Lines { get; set; } }
}

namespace Infragistics.Documents.Reports.Report.Model
{
    /// <summary>Content holder behind every container interface; items are kept in the order added.</summary>
    internal class Box : IContainer, IGroup, ICaption, ISectionHeader, ISectionFooter
    {
        internal readonly List<object> Items = new List<object>();
        internal float? X, Y;
        T Add<T>(T item, float? x = null, float? y = null) where T : Item { item.X = x; item.Y = y; Items.Add(item); return item; }
        Box AddBox(Box b, float? x, float? y) { b.X = x; b.Y = y; Items.Add(b); return b; }
        public IContainer AddContainer(string name) => AddBox(new Box(), null, null);
        public IGrid AddGrid() => Add(new GridItem());
        public IGroup AddGroup() => AddBox(new Box(), null, null);
        public IGroup AddGroup(float x, float y) => AddBox(new Box(), x, y);
        public IImage AddImage(Image image) => Add(new ImageItem { Image = image });
        public IImage AddImage(Image image, float x, float y) => Add(new ImageItem { Image = image }, x, y);
        public IMetafile AddMetafile(Metafile m) => Add(new MetafileItem { Size = m.GetSize() });
        public void AddPageBreak() => Items.Add(PageBreak.Instance);
        public IRule AddRule() => Add(new RuleItem());
        public ITOC AddTOC() => Add(new TocItem());
        public IText AddText() => Add(new TextItem());
        public IText AddText(float x, float y) => Add(new TextItem(), x, y);
        public ITree AddTree() => Add(new TreeItem());
        public ContentAlignment Alignment { get; } = new ContentAlignment();
        public Background Background { get; set; }
        public Borders Borders { get; set; }
        public bool KeepSolid { get; set; }
        public Paddings Paddings { get; set; } = new Paddings();
        public float Height { get; set; }
        public bool Repeat { get; set; } = true;
    }
    internal sealed class PageBreak { internal static readonly PageBreak Instance = new PageBreak(); }
    internal abstract class Item { internal float? X, Y; }

    internal sealed class Section : Box, ISection
    {
        internal readonly Report Report;
        internal Box Header, Footer;
        internal Section(Report r) { Report = r; }
        public ISectionFooter AddFooter() => Footer = new Box();
        public ISectionHeader AddHeader() => Header = new Box();
        public Borders PageBorders { get; set; }
        public Margins PageMargins { get; set; } = new Margins(50, 50, 50, 50);
        public PageNumbering PageNumbering { get; set; }
        public PageSize PageSize { get; set; } = PageSizes.A4;
    }

    internal sealed class TextItem : Item, IText
    {
        internal readonly List<(object Content, Style Style)> Content = new List<(object, Style)>();
        public void AddContent(string text) => Content.Add((text, null));
        public void AddContent(string text, Style style) => Content.Add((text, style));
        public void AddContent(char ch) => Content.Add((ch.ToString(), null));
        public void AddContent(char ch, Style style) => Content.Add((ch.ToString(), style));
        public void AddContent(Image image, Graphics.Size size) => Content.Add((new ImageItem { Image = image, Size = size }, null));
        public void AddLineBreak() => Content.Add(("\n", null));
        public TextAlignment Alignment { get; set; } = new TextAlignment();
        public Background Background { get; set; }
        public Borders Borders { get; set; }
        public TextHeading Heading { get; set; }
        public Height Height { get; set; }
        public Indents Indents { get; } = new Indents();
        public float Interval { get; set; }
        public bool KeepSolid { get; set; }
        public Margins Margins { get; } = new Margins();
        public Paddings Paddings { get; } = new Paddings();
        public Style Style { get; set; }
        public Width Width { get; set; }
        internal string PlainText => string.Concat(Content.Select(c => c.Content as string)).Replace("\n", " ");
    }
    internal sealed class ImageItem : Item, IImage
    {
        internal Image Image; internal Graphics.Size? Size;
        public bool KeepRatio { get; set; } = true;
        public Width Width { get; set; }
        public Height Height { get; set; }
    }
    internal sealed class MetafileItem : Item, IMetafile { internal Graphics.Size Size; public Width Width { get; set; } public Height Height { get; set; } }
    internal sealed class RuleItem : Item, IRule { public Margins Margins { get; } = new Margins(); public Pen Pen { get; set; } = new Pen(Colors.Black, 1); }
    internal sealed class Level : ILevel { public Indents Indents { get; } = new Indents(); public LeaderFormat Leader { get; set; } public Style Style { get; set; } }
    internal sealed class TocItem : Item, ITOC { internal readonly List<Level> Levels = new List<Level>(); public ILevel AddLevel() { var l = new Level(); Levels.Add(l); return l; } }

    internal sealed class Cell : Box, IGridCell
    {
        public Cell() { Paddings = new Paddings(2, 2, 2, 2); }
        public int ColSpan { get; set; } = 1;
        public int RowSpan { get; set; } = 1;
        public Width Width { get; set; }
    }
    internal sealed class GridRow : IGridRow, IGridHeader
    {
        internal readonly List<Cell> Cells = new List<Cell>();
        public IGridCell AddCell() { var c = new Cell(); Cells.Add(c); return c; }
        public Height Height { get; set; }
        public bool Repeat { get; set; }
    }
    internal sealed class GridColumn : IGridColumn { public Width Width { get; set; } }
    internal sealed class GridItem : Item, IGrid
    {
        internal readonly List<GridColumn> Columns = new List<GridColumn>();
        internal readonly List<GridRow> Rows = new List<GridRow>();
        internal readonly GridRow HeaderRow = new GridRow();
        public IGridColumn AddColumn() { var c = new GridColumn(); Columns.Add(c); return c; }
        public IGridRow AddRow() { var r = new GridRow(); Rows.Add(r); return r; }
        public Borders Borders { get; set; }
        public IGridHeader Header => HeaderRow;
        public Margins Margins { get; } = new Margins();
        public Paddings Paddings { get; } = new Paddings();
        public Background Background { get; set; }
        public Width Width { get; set; }
    }
    internal sealed class Node : INode
    {
        internal readonly List<Node> Nodes = new List<Node>();
        public INode AddNode() { var n = new Node(); Nodes.Add(n); return n; }
        public ICaption Caption { get; } = new Box();
        public Lines Lines { get; set; }
        public bool Expanded { get; set; } = true;
    }
    internal sealed class TreeItem : Item, ITree { public INode Root { get; } = new Node(); public Lines Lines { get; set; } }
}

namespace Infragistics.Documents.Reports.Report.Pdf
{
    using Infragistics.Documents.Reports.Report.Model;

    /// <summary>A laid-out piece of a page: its height and how to draw it at a position (y downwards from the page top).</summary>
    sealed class Block
    {
        public float H; public Action<Page, float, float> Draw; public bool Break;
        public Block(float h, Action<Page, float, float> draw) { H = h; Draw = draw; }
    }
    sealed class Page
    {
        public readonly int Number; public readonly float W, Hgt; public readonly StringBuilder Ops = new StringBuilder(); public readonly Section Section;
        public readonly HashSet<int> Images = new HashSet<int>();
        public Page(int n, Section s) { Number = n; Section = s; W = s.PageSize.Width; Hgt = s.PageSize.Height; }
    }

    /// <summary>Lays the report out (twice, so the contents lists the pages of the headings) and writes the PDF.</summary>
    sealed class Layout
    {
        static readonly string[] Faces = { "Helvetica", "Helvetica-Bold", "Helvetica-Oblique", "Helvetica-BoldOblique", "Times-Roman", "Times-Bold", "Times-Italic", "Times-BoldItalic", "Courier", "Courier-Bold", "Courier-Oblique", "Courier-BoldOblique" };
        // Helvetica advance widths (1/1000 em) of the characters 32..126.
        static readonly short[] HelvW = { 278,278,355,556,556,889,667,191,333,333,389,584,278,333,278,278,556,556,556,556,556,556,556,556,556,556,278,278,584,584,584,556,1015,667,667,722,722,667,611,778,722,278,500,667,556,833,722,778,667,778,722,667,611,722,667,944,667,667,611,278,278,278,469,556,333,556,556,500,556,556,278,556,556,222,222,500,222,833,556,556,556,556,333,500,278,556,500,722,500,500,500,278,260,334,584 };
        static readonly Style DefaultStyle = new Style(new Font("Arial", 10), Brushes.Black);
        readonly Report report;
        readonly List<Page> pages = new List<Page>();
        readonly List<System.Drawing.Image> images = new List<System.Drawing.Image>();
        readonly List<(TextItem Text, int Page)> headings = new List<(TextItem, int)>();
        Dictionary<TextItem, int> headingPages = new Dictionary<TextItem, int>();
        Layout(Report r) { report = r; }

        internal static void Write(Report r, Stream s)
        {
            var first = new Layout(r); first.Run();
            var second = new Layout(r) { headingPages = first.headings.GroupBy(h => h.Text).ToDictionary(g => g.Key, g => g.First().Page) };
            second.Run(); second.Emit(s);
        }

        static int Face(Font f)
        {
            // Any font name is mapped to one of the twelve standard Helvetica, Times or Courier
            // faces by substring, and text is encoded as WinAnsi, so characters outside it print
            // as '?'. The real library renders the named font itself.
            var n = (f?.Name ?? "").ToLowerInvariant(); int b = n.Contains("times") || n.Contains("roman") || n.Contains("serif") && !n.Contains("sans") ? 4 : n.Contains("courier") || n.Contains("mono") ? 8 : 0;
            var st = f?.Style ?? 0; return b + ((st & FontStyle.Bold) != 0 ? 1 : 0) + ((st & FontStyle.Italic) != 0 ? 2 : 0);
        }
        static float Measure(string s, Font f)
        {
            int face = Face(f); float size = f?.Size ?? 10, w = 0;
            foreach (var c in s) w += face >= 8 ? 600 : c >= 32 && c <= 126 ? HelvW[c - 32] * (face >= 4 ? 0.92f : 1f) * ((face & 1) != 0 ? 1.05f : 1f) : 556;
            return w * size / 1000f;
        }

        void Run()
        {
            int n = 0;
            foreach (var sec in report.Sections)
            {
                var m = sec.PageMargins; var first = pages.Count;
                float top = m.Top + (sec.Header?.Height ?? 0), bottom = sec.PageSize.Height - m.Bottom - (sec.Footer?.Height ?? 0), width = sec.PageSize.Width - m.Left - m.Right;
                Page page = null; float y = 0;
                void NewPage() { page = new Page(++n, sec); pages.Add(page); y = top; }
                NewPage();
                foreach (var b in Flow(sec.Items, width))
                {
                    if (b.Break) { NewPage(); continue; }
                    // A block is never split: a text, box or grid row taller than the space left
                    // moves to a new page whole and overflows the bottom if it is taller than a
                    // page. The real library flows content across pages unless KeepSolid is set.
                    if (y + b.H > bottom && y > top) NewPage();
                    b.Draw(page, m.Left, y); y += b.H;
                }
                for (int i = first; i < pages.Count; i++)
                {
                    var p = pages[i];
                    if (sec.Header != null && (sec.Header.Repeat || i == first)) Draw(p, Flow(sec.Header.Items, width), m.Left, m.Top);
                    if (sec.Footer != null && (sec.Footer.Repeat || i == first)) Draw(p, Flow(sec.Footer.Items, width), m.Left, sec.PageSize.Height - m.Bottom - sec.Footer.Height);
                    if (sec.PageBorders != null) Frame(p, sec.PageBorders, m.Left, m.Top, width, sec.PageSize.Height - m.Top - m.Bottom);
                }
            }
            int sectionStart = 1; Section last = null;
            foreach (var p in pages)
            {
                if (p.Section != last) { if (last == null || p.Section.PageNumbering == null || !p.Section.PageNumbering.Continue) sectionStart = p.Number; last = p.Section; }
                var pn = p.Section.PageNumbering; if (pn == null || pn.SkipFirst && p.Number == sectionStart) continue;
                var st = pn.Style ?? DefaultStyle;
                var text = (pn.Template ?? "[Page #]").Replace("[Page #]", (pn.Continue ? p.Number : p.Number - sectionStart + 1).ToString()).Replace("[TotalPages]", pages.Count.ToString());
                var m = p.Section.PageMargins; float w = Measure(text, st.Font), lw = p.W - m.Left - m.Right;
                float x = m.Left + (pn.Alignment == PageNumberAlignment.Right ? lw - w : pn.Alignment == PageNumberAlignment.Center ? (lw - w) / 2 : 0) + pn.OffsetX;
                Text(p, text, st, x, p.Hgt - m.Bottom - (st.Font?.Size ?? 10) * 1.2f + pn.OffsetY);
            }
        }

        static void Draw(Page p, List<Block> blocks, float x, float y) { foreach (var b in blocks) if (!b.Break) { b.Draw(p, x, y); y += b.H; } }
        static Block Composite(List<Block> blocks) => new Block(blocks.Where(b => !b.Break).Sum(b => b.H), (p, x, y) => Draw(p, blocks, x, y));

        List<Block> Flow(IEnumerable<object> items, float width)
        {
            var r = new List<Block>();
            foreach (var it in items)
            {
                List<Block> bs;
                switch (it)
                {
                    case PageBreak _: r.Add(new Block(0, null) { Break = true }); continue;
                    case TextItem t: bs = TextBlocks(t, width); break;
                    case GridItem g: bs = GridBlocks(g, width); break;
                    case TreeItem tr: bs = new List<Block>(); TreeBlocks((Node)tr.Root, width, -1, bs); break;
                    case TocItem toc: bs = TocBlocks(toc, width); break;
                    case ImageItem im: bs = new List<Block> { ImageBlock(im, width) }; break;
                    // A metafile only reserves its scaled height in this stub; the draw action is
                    // empty, so nothing of it appears on the page, unlike the real library, which
                    // renders the metafile's contents.
                    case MetafileItem mf: { var w = Fit(mf.Width, width, mf.Size.Width); bs = new List<Block> { new Block(mf.Size.Width > 0 ? mf.Size.Height * w / mf.Size.Width : 0, (p, x, y) => { }) }; break; }
                    case RuleItem ru: bs = new List<Block> { new Block(ru.Margins.Top + ru.Margins.Bottom + ru.Pen.Width, (p, x, y) => Rule(p, ru.Pen, x + ru.Margins.Left, y + ru.Margins.Top, x + width - ru.Margins.Right)) }; break;
                    case Box b:
                        {
                            var pd = b.Paddings; var inner = Flow(b.Items, width - pd.Left - pd.Right);
                            if (b.Background == null && b.Borders == null && !b.KeepSolid && b.X == null) { if (pd.Top > 0) r.Add(new Block(pd.Top, (p, x, y) => { })); r.AddRange(inner.Select(x => x.Break ? x : new Block(x.H, (p, x0, y0) => x.Draw(p, x0 + pd.Left, y0)))); if (pd.Bottom > 0) r.Add(new Block(pd.Bottom, (p, x, y) => { })); continue; }
                            var c = Composite(inner); float h = c.H + pd.Top + pd.Bottom;
                            bs = new List<Block> { new Block(h, (p, x, y) => { Fill(p, b.Background, x, y, width, h); Frame(p, b.Borders, x, y, width, h); c.Draw(p, x + pd.Left, y + pd.Top); }) };
                            break;
                        }
                    default: continue;
                }
                float? px = (it as Item)?.X ?? (it as Box)?.X, py = (it as Item)?.Y ?? (it as Box)?.Y;
                if (px != null || py != null)
                {
                    var c = Composite(bs); float dx = px ?? 0, dy = py ?? 0;
                    r.Add(new Block(0, (p, x, y) => c.Draw(p, x + dx, y + dy)));
                }
                else r.AddRange(bs);
            }
            return r;
        }

        static float Fit(Width w, float avail, float natural) => w switch
        {
            FixedWidth f => f.Value,
            RelativeWidth rw => avail * rw.Value / 100f,
            _ => Math.Min(natural, avail)
        };

        Block ImageBlock(ImageItem im, float width)
        {
            // Image.Preferences.Compressor is never read here. Every image is later re-encoded as
            // JPEG over a white background, so asking for Flate changes nothing in this stub,
            // unlike the real library.
            float nw = im.Size?.Width ?? im.Image.Width * 0.75f, nh = im.Size?.Height ?? im.Image.Height * 0.75f;
            float w = Fit(im.Width, width, nw), h = nw > 0 ? nh * w / nw : nh;
            return new Block(h, (p, x, y) => Picture(p, im.Image.Bitmap, x, y, w, h));
        }

        sealed class Piece { public string Text; public Style Style; public float W; public ImageItem Image; }

        /// <summary>Breaks the text's content into words and lays them into lines no wider than the width.</summary>
        List<Block> TextBlocks(TextItem t, float width)
        {
            var baseStyle = t.Style ?? DefaultStyle;
            float left = t.Margins.Left + t.Indents.Left + t.Paddings.Left, right = t.Margins.Right + t.Indents.Right + t.Paddings.Right;
            float avail = Fit(t.Width, width, width) - left - right;
            var lines = new List<List<Piece>> { new List<Piece>() }; float lineW = t.Indents.First;
            foreach (var (content, st) in t.Content)
            {
                var style = st ?? baseStyle;
                if (content is ImageItem ii)
                {
                    float iw = ii.Size?.Width ?? 0;
                    if (lineW + iw > avail && lines[lines.Count - 1].Count > 0) { lines.Add(new List<Piece>()); lineW = 0; }
                    lines[lines.Count - 1].Add(new Piece { Image = ii, W = iw, Style = style }); lineW += iw; continue;
                }
                var parts = System.Text.RegularExpressions.Regex.Split((string)content ?? "", @"(\n| )");
                foreach (var part in parts)
                {
                    if (part.Length == 0) continue;
                    if (part == "\n") { lines.Add(new List<Piece>()); lineW = 0; continue; }
                    float w = Measure(part, style.Font);
                    if (part != " " && lineW + w > avail && lines[lines.Count - 1].Any(x => x.Text != " ")) { lines.Add(new List<Piece>()); lineW = 0; }
                    if (part == " " && lines[lines.Count - 1].Count == 0) continue;
                    var cur = lines[lines.Count - 1];
                    if (cur.Count > 0 && cur[cur.Count - 1].Style == style && cur[cur.Count - 1].Image == null) { cur[cur.Count - 1].Text += part; cur[cur.Count - 1].W += w; }
                    else cur.Add(new Piece { Text = part, Style = style, W = w });
                    lineW += w;
                }
            }
            var blocks = new List<Block>();
            if (t.Heading != TextHeading.None) blocks.Add(new Block(0, (p, x, y) => headings.Add((t, p.Number))));
            if (t.Margins.Top + t.Paddings.Top > 0) blocks.Add(new Block(t.Margins.Top + t.Paddings.Top, (p, x, y) => { }));
            float total = 0;
            for (int li = 0; li < lines.Count; li++)
            {
                var line = lines[li];
                while (line.Count > 0 && line[line.Count - 1].Text == " ") line.RemoveAt(line.Count - 1);
                float size = line.Count == 0 ? baseStyle.Font?.Size ?? 10 : line.Max(x => x.Image != null ? x.Image.Size?.Height ?? 0 : (x.Style.Font?.Size ?? 10) * 1.2f);
                float lh = Math.Max(size, (baseStyle.Font?.Size ?? 10) * 1.2f) + t.Interval, used = line.Sum(x => x.W), ind = li == 0 ? t.Indents.First : 0;
                var h = t.Alignment?.Horizontal ?? Alignment.Left;
                // Justify falls through to the left-aligned case here, so justified text is laid
                // out flush left with ragged right edges, unlike the real library, which stretches
                // the lines to the full width.
                float off = h == Alignment.Right ? avail - used : h == Alignment.Center ? (avail - used - ind) / 2 : ind;
                total += lh;
                blocks.Add(new Block(lh, (p, x, y) =>
                {
                    float cx = x + left + off;
                    foreach (var run in line)
                    {
                        if (run.Image != null) Picture(p, run.Image.Image.Bitmap, cx, y + lh - (run.Image.Size?.Height ?? 0), run.W, run.Image.Size?.Height ?? 0);
                        else
                        {
                            float fs = run.Style.Font?.Size ?? 10, rise = run.Style.FontVariant == FontVariant.Superscript ? fs * 0.35f : run.Style.FontVariant == FontVariant.Subscript ? -fs * 0.15f : 0;
                            Text(p, run.Text, run.Style, cx, y + lh - fs * 0.25f - t.Interval - rise);
                        }
                        cx += run.W;
                    }
                }));
            }
            if (t.Height is FixedHeight fh && fh.Value > total) blocks.Add(new Block(fh.Value - total, (p, x, y) => { }));
            if (t.Margins.Bottom + t.Paddings.Bottom > 0) blocks.Add(new Block(t.Margins.Bottom + t.Paddings.Bottom, (p, x, y) => { }));
            if (t.Borders != null || t.Background != null || t.KeepSolid)
            {
                var c = Composite(blocks); var bg = t.Background; var bd = t.Borders;
                return new List<Block> { new Block(c.H, (p, x, y) => { Fill(p, bg, x, y, width, c.H); Frame(p, bd, x, y, width, c.H); c.Draw(p, x, y); }) };
            }
            return blocks;
        }

        /// <summary>Column widths: fixed ones as given, relative ones share the rest in proportion, auto ones count as 1.</summary>
        static float[] Widths(GridItem g, float width, int n)
        {
            var ws = new float[n]; float fixedSum = 0, rel = 0;
            for (int i = 0; i < n; i++) { var w = i < g.Columns.Count ? g.Columns[i].Width : null; if (w is FixedWidth f) fixedSum += ws[i] = f.Value; else rel += w is RelativeWidth r ? r.Value : 1; }
            float rest = Math.Max(0, width - fixedSum);
            for (int i = 0; i < n; i++) { var w = i < g.Columns.Count ? g.Columns[i].Width : null; if (!(w is FixedWidth)) ws[i] = rel > 0 ? rest * (w is RelativeWidth r ? r.Value : 1) / rel : 0; }
            return ws;
        }

        List<Block> GridBlocks(GridItem g, float width)
        {
            width -= g.Margins.Left + g.Margins.Right;
            int n = Math.Max(g.Columns.Count, g.Rows.Concat(new[] { g.HeaderRow }).Select(r => r.Cells.Sum(c => Math.Max(1, c.ColSpan))).DefaultIfEmpty(0).Max());
            if (n == 0) return new List<Block>();
            var ws = Widths(g, width, n);
            // This stub ignores RowSpan and IGridHeader.Repeat. The header row is drawn once,
            // above the first row, and never repeated on following pages, unlike the real library,
            // which repeats it when Repeat is true.
            Block RowBlock(GridRow row)
            {
                var cells = new List<(Cell Cell, float X, float W, Block Content)>(); int col = 0; float cx = 0;
                foreach (var c in row.Cells)
                {
                    int span = Math.Max(1, c.ColSpan); float w = 0; for (int k = col; k < Math.Min(n, col + span); k++) w += ws[k];
                    var inner = Composite(Flow(c.Items, Math.Max(1, w - c.Paddings.Left - c.Paddings.Right)));
                    cells.Add((c, cx, w, inner)); cx += w; col += span;
                }
                float h = cells.Select(c => c.Content.H + c.Cell.Paddings.Top + c.Cell.Paddings.Bottom).DefaultIfEmpty(0).Max();
                if (row.Height is FixedHeight fh) h = Math.Max(h, fh.Value);
                return new Block(h, (p, x, y) =>
                {
                    x += g.Margins.Left;
                    foreach (var (cell, ox, w, content) in cells)
                    {
                        Fill(p, cell.Background ?? g.Background, x + ox, y, w, h);
                        Frame(p, cell.Borders ?? g.Borders, x + ox, y, w, h);
                        float free = h - content.H - cell.Paddings.Top - cell.Paddings.Bottom;
                        float dy = cell.Alignment.Vertical == Alignment.Bottom ? free : cell.Alignment.Vertical == Alignment.Middle ? free / 2 : 0;
                        content.Draw(p, x + ox + cell.Paddings.Left, y + cell.Paddings.Top + dy);
                    }
                });
            }
            var blocks = new List<Block>();
            if (g.Margins.Top > 0) blocks.Add(new Block(g.Margins.Top, (p, x, y) => { }));
            if (g.HeaderRow.Cells.Count > 0) blocks.Add(RowBlock(g.HeaderRow));
            foreach (var r in g.Rows) blocks.Add(RowBlock(r));
            if (g.Margins.Bottom > 0) blocks.Add(new Block(g.Margins.Bottom, (p, x, y) => { }));
            return blocks;
        }

        /// <summary>
        /// Tree Lines and Node.Expanded are ignored in this stub: every node's caption is drawn,
        /// indented 15 points per level, with no connecting lines, unlike the real library, which
        /// draws the tree lines with the given pen.
        /// </summary>
        void TreeBlocks(Node node, float width, int level, List<Block> into)
        {
            if (level >= 0)
            {
                var cap = (Box)node.Caption; float indent = level * 15f, w = Math.Max(1, width - indent);
                var inner = Composite(Flow(cap.Items, w - cap.Paddings.Left - cap.Paddings.Right)); float h = inner.H + cap.Paddings.Top + cap.Paddings.Bottom + 2;
                into.Add(new Block(h, (p, x, y) => { Fill(p, cap.Background, x + indent, y, w, h - 2); Frame(p, cap.Borders, x + indent, y, w, h - 2); inner.Draw(p, x + indent + cap.Paddings.Left, y + cap.Paddings.Top); }));
            }
            foreach (var c in node.Nodes) TreeBlocks(c, width, level + 1, into);
        }

        List<Block> TocBlocks(TocItem toc, float width)
        {
            var r = new List<Block>();
            foreach (var t in AllTexts(report.Sections.SelectMany(s => s.Items)).Where(x => x.Heading != TextHeading.None))
            {
                int lv = (int)t.Heading - 1; var level = lv < toc.Levels.Count ? toc.Levels[lv] : toc.Levels.LastOrDefault();
                var st = level?.Style ?? DefaultStyle; float ind = level?.Indents.Left ?? lv * 10;
                string title = t.PlainText, page = headingPages.TryGetValue(t, out var pg) ? pg.ToString() : "0";
                float pw = Measure(page, st.Font), h = (st.Font?.Size ?? 10) * 1.4f, right = level?.Indents.Right ?? 0;
                string dots = "";
                // Only the Dots leader is produced here; Dashes and Underline leave the gap
                // between title and page number empty in this stub, unlike the real library, which
                // draws those leaders too.
                if (level?.Leader == LeaderFormat.Dots) { float room = width - ind - right - Measure(title, st.Font) - pw - 6; int k = Math.Max(0, (int)(room / Math.Max(0.1f, Measure(".", st.Font)))); dots = " " + new string('.', k); }
                r.Add(new Block(h, (p, x, y) => { Text(p, title + dots, st, x + ind, y + h * 0.8f); Text(p, page, st, x + width - right - pw, y + h * 0.8f); }));
            }
            return r;
        }
        static IEnumerable<TextItem> AllTexts(IEnumerable<object> items)
        {
            foreach (var it in items)
                if (it is TextItem t) yield return t;
                else if (it is Box b) foreach (var x in AllTexts(b.Items)) yield return x;
                else if (it is GridItem g) foreach (var x in AllTexts(g.Rows.Prepend(g.HeaderRow).SelectMany(r => r.Cells).SelectMany(c => c.Items))) yield return x;
        }

        // ---- drawing into a page's content stream; y is measured downwards from the page top ----
        static string N(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);
        static string Rgb(Color c) => $"{N(c.R / 255f)} {N(c.G / 255f)} {N(c.B / 255f)}";
        static void Text(Page p, string s, Style st, float x, float baseline)
        {
            if (string.IsNullOrEmpty(s)) return;
            var c = st.Brush is SolidColorBrush b ? ((Brush)b).Color : Colors.Black; float size = st.Font?.Size ?? 10;
            p.Ops.Append($"BT /F{Face(st.Font) + 1} {N(size)} Tf {Rgb(c)} rg {N(x)} {N(p.Hgt - baseline)} Td (").Append(Escape(s)).Append(") Tj ET\n");
            if ((st.Font?.Style & FontStyle.Underline) != 0) p.Ops.Append($"{Rgb(c)} RG 0.5 w {N(x)} {N(p.Hgt - baseline - 1.5f)} m {N(x + Measure(s, st.Font))} {N(p.Hgt - baseline - 1.5f)} l S\n");
        }
        static void Rule(Page p, Pen pen, float x1, float y, float x2) => p.Ops.Append($"{Rgb(pen.Color)} RG {N(pen.Width)} w {N(x1)} {N(p.Hgt - y)} m {N(x2)} {N(p.Hgt - y)} l S\n");
        static void Fill(Page p, Background bg, float x, float y, float w, float h)
        {
            if (bg?.Brush is SolidColorBrush b) p.Ops.Append($"{Rgb(((Brush)b).Color)} rg {N(x)} {N(p.Hgt - y - h)} {N(w)} {N(h)} re f\n");
        }
        static void Frame(Page p, Borders b, float x, float y, float w, float h)
        {
            if (b == null) return;
            if (b.Top != null) Rule(p, b.Top.Pen, x, y, x + w);
            if (b.Bottom != null) Rule(p, b.Bottom.Pen, x, y + h, x + w);
            if (b.Left != null) p.Ops.Append($"{Rgb(b.Left.Pen.Color)} RG {N(b.Left.Pen.Width)} w {N(x)} {N(p.Hgt - y)} m {N(x)} {N(p.Hgt - y - h)} l S\n");
            if (b.Right != null) p.Ops.Append($"{Rgb(b.Right.Pen.Color)} RG {N(b.Right.Pen.Width)} w {N(x + w)} {N(p.Hgt - y)} m {N(x + w)} {N(p.Hgt - y - h)} l S\n");
        }
        void Picture(Page p, System.Drawing.Image img, float x, float y, float w, float h)
        {
            if (img == null || w <= 0 || h <= 0) return;
            int i = images.IndexOf(img); if (i < 0) { images.Add(img); i = images.Count - 1; }
            p.Images.Add(i);
            p.Ops.Append($"q {N(w)} 0 0 {N(h)} {N(x)} {N(p.Hgt - y - h)} cm /Im{i} Do Q\n");
        }

        /// <summary>WinAnsi bytes of the text, with the string delimiters and backslash escaped.</summary>
        static string Escape(string s)
        {
            var sb = new StringBuilder();
            foreach (var ch in s)
            {
                int b = ch < 0x80 || ch >= 0xA0 && ch <= 0xFF ? ch : ch switch
                {
                    '€' => 0x80, '‚' => 0x82, 'ƒ' => 0x83, '„' => 0x84, '…' => 0x85, '†' => 0x86, '‡' => 0x87, 'ˆ' => 0x88, '‰' => 0x89, 'Š' => 0x8A, '‹' => 0x8B, 'Œ' => 0x8C,
                    'Ž' => 0x8E, '‘' => 0x91, '’' => 0x92, '“' => 0x93, '”' => 0x94, '•' => 0x95, '–' => 0x96, '—' => 0x97, '˜' => 0x98, '™' => 0x99, 'š' => 0x9A, '›' => 0x9B,
                    'œ' => 0x9C, 'ž' => 0x9E, 'Ÿ' => 0x9F, _ => '?'
                };
                if (b == '(' || b == ')' || b == '\\') sb.Append('\\').Append((char)b);
                else if (b < 32 || b > 126) sb.Append('\\').Append(Convert.ToString(b, 8).PadLeft(3, '0'));
                else sb.Append((char)b);
            }
            return sb.ToString();
        }

        void Emit(Stream s)
        {
            var offsets = new List<long>(); var w = new BinaryWriter(s, Encoding.GetEncoding("ISO-8859-1"));
            void Raw(string x) { w.Write(Encoding.GetEncoding("ISO-8859-1").GetBytes(x)); }
            int Obj(string body, byte[] stream = null)
            {
                w.Flush(); offsets.Add(s.Position); Raw($"{offsets.Count} 0 obj\n{body}");
                if (stream != null) { Raw("\nstream\n"); w.Write(stream); Raw("\nendstream"); }
                Raw("\nendobj\n"); return offsets.Count;
            }
            Raw("%PDF-1.4\n%\u00E2\u00E3\u00CF\u00D3\n");
            int fontBase = offsets.Count + 1;
            // The twelve standard Type1 faces are written without embedding, and the catalog gets
            // no outline entries, so the levels counted by Bookmarks.AddLevel produce no PDF
            // bookmarks, unlike the real library.
            foreach (var f in Faces) Obj($"<< /Type /Font /Subtype /Type1 /BaseFont /{f} /Encoding /WinAnsiEncoding >>");
            int imgBase = offsets.Count + 1;
            foreach (var img in images)
            {
                using var bmp = new System.Drawing.Bitmap(img.Width, img.Height);
                using (var g = System.Drawing.Graphics.FromImage(bmp)) { g.Clear(System.Drawing.Color.White); g.DrawImage(img, 0, 0, img.Width, img.Height); }
                using var ms = new MemoryStream(); bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                Obj($"<< /Type /XObject /Subtype /Image /Width {img.Width} /Height {img.Height} /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length {ms.Length} >>", ms.ToArray());
            }
            string fonts = string.Concat(Faces.Select((f, i) => $"/F{i + 1} {fontBase + i} 0 R "));
            int pagesId = offsets.Count + 1 + pages.Count * 2; var kids = new List<int>();
            foreach (var p in pages)
            {
                var content = Encoding.GetEncoding("ISO-8859-1").GetBytes(p.Ops.ToString());
                int c = Obj($"<< /Length {content.Length} >>", content);
                string xo = p.Images.Count == 0 ? "" : "/XObject << " + string.Concat(p.Images.Select(i => $"/Im{i} {imgBase + i} 0 R ")) + ">> ";
                kids.Add(Obj($"<< /Type /Page /Parent {pagesId} 0 R /MediaBox [0 0 {N(p.W)} {N(p.Hgt)}] /Resources << /Font << {fonts}>> {xo}>> /Contents {c} 0 R >>"));
            }
            Obj($"<< /Type /Pages /Kids [{string.Join(" ", kids.Select(k => k + " 0 R"))}] /Count {kids.Count} >>");
            string Str(string v) => "(" + Escape(v ?? "") + ")";
            int info = Obj($"<< /Title {Str(report.Info.Title)} /Author {Str(report.Info.Author)} /Creator {Str(report.Info.Creator)} /Subject {Str(report.Info.Copyright)} /Producer (UtilNET) >>");
            int root = Obj($"<< /Type /Catalog /Pages {pagesId} 0 R{(report.Preferences.PDF.Viewer.FitWindow ? " /ViewerPreferences << /FitWindow true >>" : "")} >>");
            w.Flush(); long xref = s.Position;
            var sb = new StringBuilder($"xref\n0 {offsets.Count + 1}\n0000000000 65535 f \n");
            foreach (var o in offsets) sb.Append(o.ToString("D10")).Append(" 00000 n \n");
            sb.Append($"trailer\n<< /Size {offsets.Count + 1} /Root {root} 0 R /Info {info} 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            Raw(sb.ToString()); w.Flush();
        }
    }
}

namespace Infragistics.Documents.Reports.RTF
{
    public enum ParagraphAlignment { Left, Right, Center, Justify, Distrib }
    public partial class StateBase { public bool Changed { get; set; } = true; }
    public partial class Character : StateBase
    {
        public bool Bold { get; set; } public bool Italic { get; set; } public bool Underline { get; set; }
        public int ColorIndex { get; set; } = -1; public int FontIndex { get; set; } = -1; public float FontSize { get; set; } = 24;
        internal Character Copy() => (Character)MemberwiseClone();
    }
    public partial class Paragraph : StateBase
    {
        public ParagraphAlignment Alignment { get; set; } public int FirstIndent { get; set; } public int LeftIndent { get; set; } public int RightIndent { get; set; }
        internal Paragraph Copy() => (Paragraph)MemberwiseClone();
    }
    public partial class DocumentState : StateBase { }
    public partial class SectionState : StateBase { }
    public partial class State : StateBase
    {
        public Character Character { get; internal set; } = new Character();
        public Paragraph Paragraph { get; internal set; } = new Paragraph();
        public DocumentState Document { get; } = new DocumentState();
        public SectionState Section { get; } = new SectionState();
    }
    public partial class Color { internal Color(byte r, byte g, byte b) { R = r; G = g; B = b; } public byte R { get; } public byte G { get; } public byte B { get; } }
    public partial class RtfFont { internal RtfFont(string name) { Name = name; } public string Name { get; } }
    public partial class Info { public string Title { get; internal set; } public string Author { get; internal set; } }
    /// <summary>A control word; Symbol is 71 for \par, 83 for \sect, 62 for \page, 0 for the others.</summary>
    public partial class Keyword
    {
        internal Keyword(string name, int? param) { Name = name; Parameter = param; Symbol = name == "par" ? 71 : name == "sect" ? 83 : name == "page" ? 62 : 0; }
        public string Name { get; } public int? Parameter { get; } public int Symbol { get; }
    }
    public interface ICallback
    {
        void OnStart(); void OnEnd(); void OnInfo(Info info); void OnKeyword(Keyword keyword); void OnChar(char ch);
        void OnImage(Infragistics.Documents.Reports.Graphics.Image image, int width, int height);
    }

    /// <summary>Reads RTF: groups, the font and colour tables, character and paragraph formatting, text and pictures.</summary>
    public partial class Reader
    {
        readonly string src; readonly ICallback cb; int pos;
        public Reader(Stream stream, ICallback callback) { using var r = new StreamReader(stream, Encoding.GetEncoding("ISO-8859-1")); src = r.ReadToEnd(); cb = callback; }
        public State State { get; } = new State();
        public Dictionary<int, Color> Colors { get; } = new Dictionary<int, Color>();
        public Dictionary<int, RtfFont> Fonts { get; } = new Dictionary<int, RtfFont>();
        public int DefaultColorIndex { get; private set; }
        public int DefaultFontIndex { get; private set; }
        Encoding codePage = Encoding.GetEncoding("ISO-8859-1");

        public void Read()
        {
            cb.OnStart();
            var stack = new Stack<(Character, Paragraph, string)>(); string dest = null; int skip = 0;
            var text = new StringBuilder(); byte r = 0, g = 0, b = 0; int colorIx = 0, fontIx = 0; var pict = new StringBuilder(); int picW = 0, picH = 0;
            while (pos < src.Length)
            {
                char c = src[pos++];
                if (c == '{') { stack.Push((State.Character.Copy(), State.Paragraph.Copy(), dest)); continue; }
                if (c == '}')
                {
                    if (dest == "fonttbl" && text.Length > 0) { Fonts[fontIx] = new RtfFont(text.ToString().Trim().TrimEnd(';')); text.Clear(); }
                    if (dest == "pict" && pict.Length > 0) { EmitPicture(pict.ToString(), picW, picH); pict.Clear(); }
                    if (stack.Count == 0) break;
                    var (ch, pa, d) = stack.Pop();
                    State.Character = ch; State.Paragraph = pa; ch.Changed = pa.Changed = true; dest = d; continue;
                }
                if (c == '\\')
                {
                    if (pos >= src.Length) break;
                    char n = src[pos];
                    if (n == '\\' || n == '{' || n == '}') { pos++; Char(n, dest, text); continue; }
                    if (n == '\'') { pos++; var hex = src.Substring(pos, Math.Min(2, src.Length - pos)); pos += hex.Length; if (skip > 0) { skip--; continue; } Char(codePage.GetChars(new[] { Convert.ToByte(hex, 16) })[0], dest, text); continue; }
                    if (n == '*') { pos++; dest = "skip"; continue; }
                    if (!char.IsLetter(n)) { pos++; if (n == '~') Char('\u00A0', dest, text); else if (n == '-' || n == '_') Char('-', dest, text); continue; }
                    int st = pos; while (pos < src.Length && char.IsLetter(src[pos])) pos++;
                    string word = src.Substring(st, pos - st); int? param = null;
                    int ps = pos; if (pos < src.Length && (src[pos] == '-' || char.IsDigit(src[pos]))) { pos++; while (pos < src.Length && char.IsDigit(src[pos])) pos++; param = int.Parse(src.Substring(ps, pos - ps)); }
                    if (pos < src.Length && src[pos] == ' ') pos++;
                    int p = param ?? 1;
                    var chs = State.Character; var par = State.Paragraph;
                    switch (word)
                    {
                        case "fonttbl": case "colortbl": case "stylesheet": case "info": case "pict": dest = word; if (word == "colortbl") { r = g = b = 0; colorIx = 0; } break;
                        case "header": case "footer": case "headerl": case "headerr": case "footerl": case "footerr": case "footnote": case "field": case "fldinst": dest = "skip"; break;
                        case "ansicpg": try { codePage = Encoding.GetEncoding(p); } catch (Exception) { } break;
                        case "deff": DefaultFontIndex = p; break;
                        case "f": if (dest == "fonttbl") { if (text.Length > 0) Fonts[fontIx] = new RtfFont(text.ToString().Trim().TrimEnd(';')); fontIx = p; text.Clear(); } else { chs.FontIndex = p; chs.Changed = true; } break;
                        case "red": r = (byte)p; break; case "green": g = (byte)p; break; case "blue": b = (byte)p; break;
                        case "fs": chs.FontSize = p; chs.Changed = true; break;
                        case "cf": chs.ColorIndex = p; chs.Changed = true; break;
                        case "b": chs.Bold = p != 0; chs.Changed = true; break;
                        case "i": chs.Italic = p != 0; chs.Changed = true; break;
                        case "ul": chs.Underline = p != 0; chs.Changed = true; break;
                        case "ulnone": chs.Underline = false; chs.Changed = true; break;
                        case "plain": State.Character = new Character(); break;
                        case "pard": State.Paragraph = new Paragraph(); break;
                        case "ql": par.Alignment = ParagraphAlignment.Left; par.Changed = true; break;
                        case "qr": par.Alignment = ParagraphAlignment.Right; par.Changed = true; break;
                        case "qc": par.Alignment = ParagraphAlignment.Center; par.Changed = true; break;
                        case "qj": par.Alignment = ParagraphAlignment.Justify; par.Changed = true; break;
                        case "qd": par.Alignment = ParagraphAlignment.Distrib; par.Changed = true; break;
                        case "li": par.LeftIndent = p; par.Changed = true; break;
                        case "ri": par.RightIndent = p; par.Changed = true; break;
                        case "fi": par.FirstIndent = p; par.Changed = true; break;
                        case "picwgoal": picW = p; break; case "pichgoal": picH = p; break;
                        case "uc": break;
                        case "u": Char((char)(p < 0 ? p + 65536 : p), dest, text); skip = 1; break;
                        case "tab": Char('\t', dest, text); break;
                        case "line": Char('\n', dest, text); break;
                        case "sect": State.Section.Changed = true; break;
                    }
                    if (dest == null) cb.OnKeyword(new Keyword(word, param));
                    continue;
                }
                if (c == '\r' || c == '\n') continue;
                if (dest == "colortbl" && c == ';') { Colors[colorIx++] = new Color(r, g, b); r = g = b = 0; continue; }
                if (dest == "pict") { if (Uri.IsHexDigit(c)) pict.Append(c); continue; }
                if (skip > 0) { skip--; continue; }
                Char(c, dest, text);
            }
            cb.OnEnd();
        }
        void Char(char c, string dest, StringBuilder text)
        {
            if (dest == "fonttbl") text.Append(c);
            else if (dest == null) cb.OnChar(c);
        }
        void EmitPicture(string hex, int w, int h)
        {
            try
            {
                var bytes = new byte[hex.Length / 2]; for (int i = 0; i < bytes.Length; i++) bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
                var img = new Infragistics.Documents.Reports.Graphics.Image(new MemoryStream(bytes));
                cb.OnImage(img, w > 0 ? w : img.Width * 15, h > 0 ? h : img.Height * 15);
            }
            catch (ArgumentException) { }
        }
    }
}
