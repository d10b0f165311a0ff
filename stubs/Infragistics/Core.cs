// Stand-in for the Infragistics library (Infragistics.Shared, Infragistics.Win core types, editors,
// misc controls, desktop alert): the members UtilNET uses, built on plain Windows Forms controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Shared
{
    public abstract class SubObjectBase { public object Tag { get; set; } }
    public abstract class KeyedSubObjectBase : SubObjectBase { public string Key { get; set; } }
    public partial class DateTimeIncrement { public int Days { get; set; } }
}

namespace Infragistics.Win
{
    public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }
    public enum DefaultableBoolean { Default, True, False }
    public enum GradientStyle { Default, None, Vertical, Horizontal, BackwardDiagonal, ForwardDiagonal }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Top, Middle, Bottom }
    public enum ButtonDisplayStyle { Always, OnMouseEnter, OnMouseHover, OnFocus, Never }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum EmbeddableElementDisplayStyle { Default, Standard, Office2007, Office2010 }
    public enum UIElementBorderStyle { Default, None, Solid, Inset, Raised, RaisedSoft, InsetSoft, Rounded1, Rounded4 }
    public enum UIElementButtonStyle { Default, Button, Flat, VisualStudio2005ToolboxCheckbox }
    [Flags]
    public enum DrawPhase
    {
        None = 0, BeforeDrawElement = 1, AfterDrawElement = 2, BeforeDrawBackColor = 4, AfterDrawBackColor = 8,
        BeforeDrawImageBackground = 16, AfterDrawImageBackground = 32, BeforeDrawBorders = 64, AfterDrawBorders = 128,
        BeforeDrawTheme = 256, AfterDrawTheme = 512, BeforeDrawChildElements = 1024, AfterDrawChildElements = 2048,
        BeforeDrawForeground = 4096, AfterDrawForeground = 8192, BeforeDrawFocus = 16384, AfterDrawFocus = 32768,
        BeforeDrawImage = 65536
    }

    public partial class FontData
    {
        public DefaultableBoolean Bold { get; set; }
        public string BoldAsString { get => Bold.ToString(); set => Bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value); }
        public DefaultableBoolean Italic { get; set; }
        public DefaultableBoolean Strikeout { get; set; }
        public DefaultableBoolean Underline { get; set; }
        public string Name { get; set; }
        public float SizeInPoints { get; set; }
        internal Font ToFont(Font baseFont)
        {
            if (Bold == 0 && Italic == 0 && Strikeout == 0 && Underline == 0 && Name == null && SizeInPoints <= 0) return null;
            FontStyle s = baseFont.Style;
            void F(DefaultableBoolean b, FontStyle f) { if (b == DefaultableBoolean.True) s |= f; else if (b == DefaultableBoolean.False) s &= ~f; }
            F(Bold, FontStyle.Bold); F(Italic, FontStyle.Italic); F(Strikeout, FontStyle.Strikeout); F(Underline, FontStyle.Underline);
            return new Font(Name ?? baseFont.FontFamily.Name, SizeInPoints > 0 ? SizeInPoints : baseFont.SizeInPoints, s);
        }
    }

    public abstract partial class AppearanceBase : Infragistics.Shared.KeyedSubObjectBase
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Alpha BackColorAlpha { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public Color BorderColor { get; set; }
        public FontData FontData { get; } = new FontData();
        public Color ForeColor { get; set; }
        public object Image { get; set; }
        public HAlign ImageHAlign { get; set; }
        public HAlign TextHAlign { get; set; }
        public string TextHAlignAsString { get => TextHAlign.ToString(); set => TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value); }
        public VAlign TextVAlign { get; set; }
        public Alpha ThemedElementAlpha { get; set; }
    }

    public partial class Appearance : AppearanceBase
    {
        public Appearance() { }
        public Appearance(string key) { Key = key; }
    }

    public partial class AppearancesCollection : CollectionBase
    {
        public Appearance Add(string key) { var a = new Appearance(key); List.Add(a); return a; }
        public bool Exists(string key) => Find(key) != null;
        public Appearance this[string key] => Find(key) ?? throw new ArgumentException("Appearance not found: " + key);
        public Appearance this[int index] => (Appearance)List[index];
        Appearance Find(string key) => InnerList.Cast<Appearance>().FirstOrDefault(a => a.Key == key);
    }

    public partial class ValueListItem
    {
        public ValueListItem() { }
        public ValueListItem(object dataValue, string displayText = null) { DataValue = dataValue; DisplayText = displayText; }
        public object DataValue { get; set; }
        public string DisplayText { get; set; }
        public override string ToString() => DisplayText ?? DataValue?.ToString() ?? "";
    }

    public partial class ValueList
    {
        public string Key { get; set; }
        public ValueListItemsCollection ValueListItems { get; } = new ValueListItemsCollection();
    }

    public partial class ValueListItemsCollection : CollectionBase
    {
        internal event EventHandler Changed;
        public ValueListItem Add(object dataValue) => Add(dataValue, null);
        public ValueListItem Add(object dataValue, string displayText) { var i = new ValueListItem(dataValue, displayText); List.Add(i); return i; }
        public void AddRange(ValueListItem[] items) { foreach (var i in items) InnerList.Add(i); OnChanged(); }
        public ValueListItem this[int index] => (ValueListItem)List[index];
        void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        protected override void OnInsertComplete(int index, object value) => OnChanged();
        protected override void OnRemoveComplete(int index, object value) => OnChanged();
        protected override void OnClearComplete() => OnChanged();
    }

    /// <summary>A piece of a drawn control: the stand-in builds these for the cells, headers and row selectors it paints.</summary>
    public partial class UIElement
    {
        readonly List<UIElement> children = new List<UIElement>();
        internal object Context;
        internal UIElement(UIElement parent, Control control, Rectangle rect, object context = null)
        {
            Parent = parent; Control = control ?? parent?.Control; Rect = rect; Context = context;
            parent?.children.Add(this);
        }
        public UIElement Parent { get; }
        public Control Control { get; }
        public Rectangle Rect { get; internal set; }
        public Rectangle RectInsideBorders => Rectangle.Inflate(Rect, -1, -1);
        public object SelectableItem => Context ?? Parent?.SelectableItem;
        public UIElement LastElementEntered { get; internal set; }
        public IList<UIElement> ChildElements => children;
        public UIElement GetAncestor(Type type)
        {
            for (var e = this; e != null; e = e.Parent) if (type.IsInstanceOfType(e)) return e;
            return null;
        }
        public object GetContext(Type type)
        {
            for (var e = this; e != null; e = e.Parent)
            {
                if (e.Context != null && type.IsInstanceOfType(e.Context)) return e.Context;
                var c = e.ContextOf(type);
                if (c != null) return c;
            }
            return null;
        }
        internal virtual object ContextOf(Type type) => null;
        public virtual UIElement ElementFromPoint(Point p)
        {
            if (!Rect.Contains(p)) return null;
            foreach (var c in children) { var e = c.ElementFromPoint(p); if (e != null) return e; }
            return this;
        }
    }

    public partial class TextUIElement : UIElement
    {
        internal TextUIElement(UIElement parent, Rectangle rect, string text) : base(parent, null, rect) { Text = text; }
        public string Text { get; set; }
    }

    public partial class EmbeddableUIElementBase : UIElement
    {
        internal EmbeddableUIElementBase(UIElement parent, Rectangle rect) : base(parent, null, rect) { }
        public event EmbeddableMouseDownEventHandler MouseDown;
        internal void OnMouseDown() => MouseDown?.Invoke(this, new EmbeddableMouseDownEventArgs());
    }

    public struct UIElementDrawParams
    {
        internal UIElementDrawParams(UIElement element, Graphics g, DrawPhase phase) { Element = element; Graphics = g; DrawPhase = phase; }
        public UIElement Element { get; }
        public Graphics Graphics { get; }
        public DrawPhase DrawPhase { get; }
    }

    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }

    public interface IUIElementCreationFilter
    {
        void AfterCreateChildElements(UIElement parent);
        bool BeforeCreateChildElements(UIElement parent);
    }

    public partial class UIElementEventArgs : EventArgs
    {
        public UIElementEventArgs(UIElement element) { Element = element; }
        public UIElement Element { get; }
    }
    public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

    public partial class EmbeddableMouseDownEventArgs : EventArgs { }
    public delegate void EmbeddableMouseDownEventHandler(object sender, EmbeddableMouseDownEventArgs e);

    /// <summary>The cell editor; the stand-in edits through the TextBox the grid shows while editing.</summary>
    public abstract partial class EmbeddableEditorBase
    {
        internal Func<TextBoxBase> Box;
        TextBoxBase B => Box?.Invoke();
        public bool SupportsSelectableText => B != null;
        public int TextLength => B?.TextLength ?? 0;
        public int SelectionStart { get => B?.SelectionStart ?? 0; set { if (B != null) B.SelectionStart = value; } }
        public int SelectionLength { get => B?.SelectionLength ?? 0; set { if (B != null) B.SelectionLength = value; } }
        public string SelectedText { get => B?.SelectedText ?? ""; set { if (B != null) B.SelectedText = value; } }
    }
    public partial class EditorWithMask : EmbeddableEditorBase { }

    /// <summary>Base of the controls: a plain Control that hosts the nearest Windows Forms control.</summary>
    public partial class UltraControlBase : Control, ISupportInitialize
    {
        Appearance appearance = new Appearance();
        public UltraControlBase() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public Appearance Appearance { get => appearance; set { appearance = value ?? new Appearance(); ApplyAppearance(); } }
        public bool UseAppStyling { get; set; }
        public virtual void BeginInit() { }
        public virtual void EndInit() { ApplyAppearance(); }
        protected virtual void ApplyAppearance()
        {
            if (!appearance.BackColor.IsEmpty) BackColor = appearance.BackColor;
            if (!appearance.ForeColor.IsEmpty) ForeColor = appearance.ForeColor;
            var f = appearance.FontData.ToFont(Font); if (f != null) Font = f;
        }
        protected void Host(Control inner) { inner.Dock = DockStyle.Fill; Controls.Add(inner); Forward(inner); }
        /// <summary>Hands the inner control's input events on as this control's own.</summary>
        protected void Forward(Control c)
        {
            c.KeyDown += (s, e) => OnKeyDown(e); c.KeyUp += (s, e) => OnKeyUp(e); c.KeyPress += (s, e) => OnKeyPress(e);
            c.MouseDown += (s, e) => OnMouseDown(e); c.MouseUp += (s, e) => OnMouseUp(e); c.MouseMove += (s, e) => OnMouseMove(e);
            c.MouseClick += (s, e) => OnMouseClick(e); c.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            c.Click += (s, e) => OnClick(e); c.DoubleClick += (s, e) => OnDoubleClick(e);
            c.DragDrop += (s, e) => OnDragDrop(e); c.DragOver += (s, e) => OnDragOver(e); c.DragEnter += (s, e) => OnDragEnter(e);
            c.DragLeave += (s, e) => OnDragLeave(e); c.GiveFeedback += (s, e) => OnGiveFeedback(e); c.QueryContinueDrag += (s, e) => OnQueryContinueDrag(e);
        }
        public override bool AllowDrop { get => base.AllowDrop; set { base.AllowDrop = value; foreach (Control c in Controls) c.AllowDrop = value; } }
    }
}

namespace Infragistics.Win.Notifications
{
    public enum DisplayArea { Default, InsideNode_LocationRelativeToElement }
    public enum DisplayPosition { Default, TopLeft, TopRight, BottomLeft, BottomRight }
}

namespace Infragistics.Win.Printing
{
    public partial class UltraPrintPreviewDialog : PrintPreviewDialog
    {
        public UltraPrintPreviewDialog() { }
        public UltraPrintPreviewDialog(IContainer container) { container?.Add(this); }
    }
}

namespace Infragistics.Win.UltraWinPrintPreviewDialog { internal static class NamespacePlaceholder { } }
namespace Infragistics.Win.UltraWinStatusBar { internal static class NamespacePlaceholder { } }
namespace Infragistics.Win.UltraWinCalcManager { internal static class NamespacePlaceholder { } }
namespace Infragistics.Win.FormattedLinkLabel { internal static class NamespacePlaceholder { } }
namespace Infragistics.Win.ValueLists { internal static class NamespacePlaceholder { } }
namespace Infragistics.Win.CalcEngine { internal static class NamespacePlaceholder { } }
namespace Infragistics.Win.UltraWinInfoList { internal static class NamespacePlaceholder { } }
namespace Infragistics.Win.UltraWinToolTip { internal static class NamespacePlaceholder { } }
namespace Infragistics.Win.UltraWinSpellChecker { internal static class NamespacePlaceholder { } }
namespace Infragistics.Documents.Word { internal static class NamespacePlaceholder { } }
namespace Infragistics.Documents.Report { internal static class NamespacePlaceholder { } }
namespace Infragistics.Documents.Report.Text { internal static class NamespacePlaceholder { } }

namespace Infragistics.Win.UltraWinDataSource
{
    public partial class UltraDataColumn { public UltraDataColumn(string key) { Key = key; } public string Key { get; set; } public Type DataType { get; set; } = typeof(string); }
    public partial class UltraDataColumnsCollection : CollectionBase
    {
        public void AddRange(object[] cols) { foreach (var c in cols) List.Add(c); }
        public UltraDataColumn this[int i] => (UltraDataColumn)List[i];
    }
    public partial class UltraDataBand { public string Key { get; set; } public UltraDataColumnsCollection Columns { get; } = new UltraDataColumnsCollection(); }

    /// <summary>Design-time data source: gives its band's columns as an empty DataTable to a grid bound to it.</summary>
    public partial class UltraDataSource : Component, ISupportInitialize, IListSource
    {
        public UltraDataSource() { }
        public UltraDataSource(IContainer c) { c?.Add(this); }
        public UltraDataBand Band { get; } = new UltraDataBand();
        public bool ReadOnly { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
        bool IListSource.ContainsListCollection => false;
        IList IListSource.GetList() => ToTable().DefaultView;
        public System.Data.DataTable ToTable()
        {
            var t = new System.Data.DataTable(Band.Key ?? "Band 0");
            foreach (UltraDataColumn c in Band.Columns) t.Columns.Add(c.Key, c.DataType);
            return t;
        }
    }
}

namespace Infragistics.Win.UltraWinTabbedMdi
{
    public partial class MdiTab { public Form Form { get; internal set; } }
    public partial class UltraTabbedMdiManager : Component, ISupportInitialize
    {
        public UltraTabbedMdiManager() { }
        public UltraTabbedMdiManager(IContainer c) { c?.Add(this); }
        public bool AllowMaximize { get; set; }
        /// <summary>
        /// MdiParent and AllowMaximize are only stored, so child forms stay ordinary MDI windows.
        /// UltraTabbedMdiManager shows each child as a tab.
        /// </summary>
        public Form MdiParent { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Infragistics.Win.UltraWinSchedule
{
    public partial class Note { public object DataKey { get; set; } public string Description { get; set; } }
    public partial class Task { public string Subject { get; set; } }
}

namespace Infragistics.Win.UltraWinGanttView
{
    public partial class UltraGanttView : UltraControlBase { }
}

namespace Infragistics.Win.UltraWinEditors
{
    public partial class EditorButton : Infragistics.Shared.KeyedSubObjectBase
    {
        public EditorButton() { }
        public EditorButton(string key) { Key = key; }
        public Appearance Appearance { get; set; } = new Appearance();
    }
    public partial class EditorButtonEventArgs : EventArgs
    {
        public EditorButtonEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);
    public partial class EditorButtonsCollection : CollectionBase
    {
        internal event EventHandler Changed;
        public int Add(EditorButton b) { int i = List.Add(b); Changed?.Invoke(this, EventArgs.Empty); return i; }
        public EditorButton this[int i] => (EditorButton)List[i];
    }

    public abstract partial class UltraWinEditorMaskedControlBase : UltraControlBase
    {
        public Color BackColorInternal { get => BackColor; set => BackColor = value; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public ImageList ImageList { get; set; }
        public Color ImageTransparentColor { get; set; }
        public abstract object Value { get; set; }
        public event EventHandler ValueChanged;
        protected void OnValueChanged() => ValueChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>Text editor on a TextBox.</summary>
    public partial class UltraTextEditor : UltraWinEditorMaskedControlBase
    {
        protected readonly TextBox Box = new TextBox();
        public UltraTextEditor() { Host(Box); Box.TextChanged += (s, e) => { OnTextChanged(e); OnValueChanged(); }; Size = Box.PreferredSize; }
        public override string Text { get => Box.Text; set => Box.Text = value; }
        public override object Value { get => Box.Text; set => Box.Text = Convert.ToString(value); }
    }

    /// <summary>Combo editor on a ComboBox holding its Items; the right buttons are small buttons beside it.</summary>
    public partial class UltraComboEditor : UltraWinEditorMaskedControlBase
    {
        readonly ComboBox combo = new ComboBox();
        readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = Padding.Empty };
        public UltraComboEditor()
        {
            Host(combo); Controls.Add(buttons);
            Items.Changed += (s, e) => { var sel = combo.SelectedItem; combo.Items.Clear(); foreach (ValueListItem i in Items) combo.Items.Add(i); if (sel != null && combo.Items.Contains(sel)) combo.SelectedItem = sel; };
            ButtonsRight.Changed += (s, e) =>
            {
                buttons.Controls.Clear();
                foreach (EditorButton b in ButtonsRight)
                {
                    var btn = new Button { Width = 22, Height = combo.Height, Margin = Padding.Empty, Tag = b, Text = b.Appearance.Image == null ? "…" : "" };
                    if (b.Appearance.Image is Image img) btn.Image = img;
                    else if (b.Appearance.Image is int ix && ImageList != null && ix < ImageList.Images.Count) btn.Image = ImageList.Images[ix];
                    btn.Click += (s2, e2) => EditorButtonClick?.Invoke(this, new EditorButtonEventArgs((EditorButton)((Control)s2).Tag));
                    buttons.Controls.Add(btn);
                }
            };
            combo.SelectedIndexChanged += (s, e) => { SelectionChanged?.Invoke(this, EventArgs.Empty); OnValueChanged(); };
            combo.TextChanged += (s, e) => OnTextChanged(e);
            Size = combo.PreferredSize;
        }
        public ValueListItemsCollection Items { get; } = new ValueListItemsCollection();
        public EditorButtonsCollection ButtonsRight { get; } = new EditorButtonsCollection();
        public DropDownStyle DropDownStyle { get => combo.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown; set => combo.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        public int MaxDropDownItems { get => combo.MaxDropDownItems; set => combo.MaxDropDownItems = Math.Max(1, Math.Min(100, value)); }
        public int SelectedIndex { get => combo.SelectedIndex; set => combo.SelectedIndex = value; }
        public ValueListItem SelectedItem { get => combo.SelectedItem as ValueListItem; set => combo.SelectedItem = value; }
        public override string Text { get => combo.Text; set => combo.Text = value; }
        public override object Value
        {
            get => SelectedItem != null ? SelectedItem.DataValue : (object)combo.Text;
            set { var i = Items.Cast<ValueListItem>().FirstOrDefault(x => Equals(x.DataValue, value)); if (i != null) combo.SelectedItem = i; else { combo.SelectedIndex = -1; combo.Text = Convert.ToString(value); } }
        }
        public event EditorButtonEventHandler EditorButtonClick;
        public event EventHandler SelectionChanged;
    }

    /// <summary>Check editor on a CheckBox.</summary>
    public partial class UltraCheckEditor : UltraWinEditorMaskedControlBase
    {
        readonly CheckBox box = new CheckBox();
        public UltraCheckEditor() { Host(box); box.CheckedChanged += (s, e) => { CheckedChanged?.Invoke(this, e); OnValueChanged(); }; }
        public bool Checked { get => box.Checked; set => box.Checked = value; }
        public override string Text { get => box.Text; set => box.Text = value; }
        public override object Value { get => box.Checked; set => box.Checked = value is bool b ? b : Convert.ToBoolean(value ?? false); }
        public event EventHandler CheckedChanged;
    }

    /// <summary>Date editor on a DateTimePicker.</summary>
    public partial class UltraDateTimeEditor : UltraWinEditorMaskedControlBase
    {
        readonly DateTimePicker picker = new DateTimePicker { Format = DateTimePickerFormat.Short };
        public UltraDateTimeEditor() { Host(picker); picker.ValueChanged += (s, e) => OnValueChanged(); Size = picker.PreferredSize; }
        public DateTime DateTime { get => picker.Value; set => picker.Value = value; }
        /// <summary>
        /// A null or DBNull value leaves the shown date as it was, unlike UltraDateTimeEditor,
        /// which can hold no value and show an empty editor.
        /// </summary>
        public override object Value { get => picker.Value; set { if (value is DateTime d) picker.Value = d; else if (value != null && value != DBNull.Value) picker.Value = Convert.ToDateTime(value); } }
        /// <summary>
        /// MaskInput and SpinIncrement are only stored. The picker always uses the short date
        /// format and its own stepping, while UltraDateTimeEditor edits through the mask and steps
        /// by the increment.
        /// </summary>
        public string MaskInput { get; set; }
        public ButtonDisplayStyle SpinButtonDisplayStyle { get => picker.ShowUpDown ? ButtonDisplayStyle.Always : ButtonDisplayStyle.Never; set => picker.ShowUpDown = value == ButtonDisplayStyle.Always; }
        public Infragistics.Shared.DateTimeIncrement SpinIncrement { get; set; }
    }

    /// <summary>Option set on a panel of RadioButtons, one per item.</summary>
    public partial class UltraOptionSet : UltraWinEditorMaskedControlBase
    {
        readonly FlowLayoutPanel panel = new FlowLayoutPanel();
        public UltraOptionSet()
        {
            Host(panel);
            Items.Changed += (s, e) => Rebuild();
        }
        void Rebuild()
        {
            int chk = CheckedIndex;
            panel.Controls.Clear();
            foreach (ValueListItem i in Items)
            {
                var r = new RadioButton { Text = i.ToString(), AutoSize = true, Margin = new Padding(ItemSpacingHorizontal, ItemSpacingVertical, 0, 0) };
                r.CheckedChanged += (s, e) => { if (((RadioButton)s).Checked) OnValueChanged(); };
                panel.Controls.Add(r);
            }
            CheckedIndex = chk;
        }
        public ValueListItemsCollection Items { get; } = new ValueListItemsCollection();
        public UIElementBorderStyle BorderStyle { get => panel.BorderStyle == System.Windows.Forms.BorderStyle.None ? UIElementBorderStyle.None : UIElementBorderStyle.Solid; set => panel.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        public int ItemSpacingHorizontal { get; set; }
        public int ItemSpacingVertical { get; set; }
        public int CheckedIndex
        {
            get { for (int i = 0; i < panel.Controls.Count; i++) if (((RadioButton)panel.Controls[i]).Checked) return i; return -1; }
            set { for (int i = 0; i < panel.Controls.Count; i++) ((RadioButton)panel.Controls[i]).Checked = i == value; }
        }
        public ValueListItem CheckedItem => CheckedIndex < 0 ? null : Items[CheckedIndex];
        public override object Value
        {
            get => CheckedItem?.DataValue;
            set { for (int i = 0; i < Items.Count; i++) if (Equals(Items[i].DataValue, value)) { CheckedIndex = i; return; } CheckedIndex = -1; }
        }
    }
}

namespace Infragistics.Win.Misc
{
    public enum GroupBoxViewStyle { Default, Office2003, Office2007, Office2010 }
    public enum AnimationStyle { Default, None, Fade, Scroll }
    public enum ScreenPosition { Default, Manual, TopLeft, TopRight, BottomLeft, BottomRight }
    public enum DesktopAlertLinkType { Caption, Text, Footer }

    /// <summary>Button on a Windows Forms Button.</summary>
    public partial class UltraButton : UltraControlBase
    {
        readonly Button button = new Button();
        public UltraButton() { Host(button); }
        public override string Text { get => button.Text; set => button.Text = value; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public ImageList ImageList { get => button.ImageList; set => button.ImageList = value; }
        public Color ImageTransparentColor { get; set; }
        protected override void ApplyAppearance()
        {
            base.ApplyAppearance();
            if (Appearance.Image is Image img) button.Image = img; else if (Appearance.Image is int i) button.ImageIndex = i;
            if (button.Image != null || button.ImageIndex >= 0) button.TextImageRelation = TextImageRelation.ImageBeforeText;
        }
    }

    /// <summary>Group box: a Control that draws a frame with its caption around its child controls.</summary>
    public partial class UltraGroupBox : UltraControlBase
    {
        public UltraGroupBox() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); Padding = new Padding(3, 18, 3, 3); }
        /// <summary>
        /// ViewStyle is only stored. OnPaint always draws the same plain frame and caption,
        /// whatever style is set.
        /// </summary>
        public GroupBoxViewStyle ViewStyle { get; set; }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using var pen = new Pen(SystemColors.ControlDark);
            e.Graphics.DrawRectangle(pen, 0, 7, Width - 1, Height - 8);
            var sz = e.Graphics.MeasureString(Text ?? "", Font);
            using (var b = new SolidBrush(BackColor)) e.Graphics.FillRectangle(b, 6, 0, sz.Width, sz.Height);
            using (var b = new SolidBrush(ForeColor)) e.Graphics.DrawString(Text ?? "", Font, b, 6, 0);
        }
    }

    /// <summary>Expandable group box: a caption bar that folds its panel away when clicked.</summary>
    public partial class UltraExpandableGroupBox : UltraGroupBox
    {
        bool expanded = true;
        public Size ExpandedSize { get; set; }
        public event CancelEventHandler ExpandedStateChanging;
        public bool Expanded
        {
            get => expanded;
            set
            {
                if (value == expanded) return;
                var e = new CancelEventArgs(); ExpandedStateChanging?.Invoke(this, e); if (e.Cancel) return;
                expanded = value;
                if (!value) { if (ExpandedSize.IsEmpty) ExpandedSize = Size; Height = 20; } else if (!ExpandedSize.IsEmpty) Size = ExpandedSize;
                foreach (Control c in Controls) c.Visible = value;
            }
        }
        protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); if (e.Y < 18) Expanded = !Expanded; }
    }
    public partial class UltraExpandableGroupBoxPanel : Panel { }

    /// <summary>Panel whose ClientArea is a Panel that holds the children.</summary>
    public partial class UltraPanel : UltraControlBase
    {
        readonly Panel client = new Panel();
        public UltraPanel() { Host(client); }
        public Control ClientArea => client;
        public bool AutoScroll { get => client.AutoScroll; set => client.AutoScroll = value; }
    }

    public partial class UltraDesktopAlertButton : Infragistics.Shared.KeyedSubObjectBase
    {
        internal UltraDesktopAlertButton(string key) { Key = key; }
        public Appearance Appearance { get; } = new Appearance();
        public string ToolTipText { get; set; }
    }
    public partial class DesktopAlertButtonsCollection : IEnumerable
    {
        readonly List<UltraDesktopAlertButton> list = new List<UltraDesktopAlertButton>();
        public UltraDesktopAlertButton Add(string key) { var b = new UltraDesktopAlertButton(key); list.Add(b); return b; }
        public UltraDesktopAlertButton this[string key] => list.First(b => b.Key == key);
        public int Count => list.Count;
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }
    public partial class DesktopAlertVisibleButtonsCollection : IEnumerable
    {
        internal readonly List<UltraDesktopAlertButton> list = new List<UltraDesktopAlertButton>();
        public void Add(UltraDesktopAlertButton b) => list.Add(b);
        public void Clear() => list.Clear();
        public int Count => list.Count;
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }
    public partial class UltraDesktopAlertShowWindowInfo
    {
        public string Caption { get; set; }
        public string Text { get; set; }
        public string Key { get; set; }
        public object Data { get; set; }
        public Point ScreenLocation { get; set; }
        public ScreenPosition ScreenPosition { get; set; }
        /// <summary>
        /// Sound is only stored, and Show never plays it, unlike UltraDesktopAlert, which plays the
        /// sound when the window opens.
        /// </summary>
        public System.IO.Stream Sound { get; set; }
        public DesktopAlertVisibleButtonsCollection VisibleAlertButtons { get; } = new DesktopAlertVisibleButtonsCollection();
    }
    public partial class UltraDesktopAlertWindowInfo
    {
        internal UltraDesktopAlertWindowInfo(Form f, UltraDesktopAlertShowWindowInfo info) { DesktopAlertWindow = f; Data = info.Data; Key = info.Key; }
        public string Key { get; }
        public object Data { get; }
        public Form DesktopAlertWindow { get; }
        public Rectangle Bounds => DesktopAlertWindow.Bounds;
    }
    public partial class AlertButtonClickedEventArgs : EventArgs
    {
        internal AlertButtonClickedEventArgs(UltraDesktopAlertWindowInfo w, UltraDesktopAlertButton b) { WindowInfo = w; Button = b; }
        public UltraDesktopAlertButton Button { get; }
        public UltraDesktopAlertWindowInfo WindowInfo { get; }
        public bool CloseWindow { get; set; }
    }
    public delegate void AlertButtonClickedHandler(object sender, AlertButtonClickedEventArgs e);
    public partial class DesktopAlertClosingEventArgs : EventArgs
    {
        internal DesktopAlertClosingEventArgs(UltraDesktopAlertWindowInfo w) { WindowInfo = w; }
        public UltraDesktopAlertWindowInfo WindowInfo { get; }
    }
    public delegate void DesktopAlertClosingHandler(object sender, DesktopAlertClosingEventArgs e);
    public partial class DesktopAlertLinkClickedEventArgs : EventArgs
    {
        internal DesktopAlertLinkClickedEventArgs(UltraDesktopAlertWindowInfo w, DesktopAlertLinkType t) { WindowInfo = w; LinkType = t; }
        public DesktopAlertLinkType LinkType { get; }
        public UltraDesktopAlertWindowInfo WindowInfo { get; }
    }
    public delegate void DesktopAlertLinkClickedHandler(object sender, DesktopAlertLinkClickedEventArgs e);
    public partial class DropDownButtonClickedEventArgs : EventArgs
    {
        internal DropDownButtonClickedEventArgs(UltraDesktopAlertWindowInfo w, Rectangle r) { WindowInfo = w; ButtonScreenRect = r; }
        public Rectangle ButtonScreenRect { get; }
        public UltraDesktopAlertWindowInfo WindowInfo { get; }
    }
    public delegate void DropDownButtonClickedHandler(object sender, DropDownButtonClickedEventArgs e);

    /// <summary>Desktop alert: each Show opens a small borderless window at the lower right of the screen
    /// (or at ScreenLocation) with caption and text as links and the visible alert buttons.</summary>
    public partial class UltraDesktopAlert : Component
    {
        readonly List<UltraDesktopAlertWindowInfo> open = new List<UltraDesktopAlertWindowInfo>();
        public UltraDesktopAlert() { }
        public UltraDesktopAlert(IContainer c) { c?.Add(this); }
        public DesktopAlertButtonsCollection AlertButtons { get; } = new DesktopAlertButtonsCollection();
        public Appearance Appearance { get; } = new Appearance();
        public Appearance CaptionAppearance { get; } = new Appearance();
        public Appearance CaptionHotTrackAppearance { get; } = new Appearance();
        /// <summary>
        /// Both animation styles and the caption appearances are only stored. Windows open at once,
        /// and the caption keeps the bold form font with no hot-track look.
        /// </summary>
        public AnimationStyle AnimationStyleShow { get; set; }
        public AnimationStyle AnimationStyleAutoClose { get; set; }
        public Size ButtonImageSize { get; set; } = new Size(16, 16);
        public Size ImageSize { get; set; } = new Size(32, 32);
        public DefaultableBoolean DropDownButtonVisible { get; set; }
        public bool UseAppStyling { get; set; }
        public event AlertButtonClickedHandler AlertButtonClicked;
        public event DesktopAlertClosingHandler DesktopAlertClosing;
        public event DesktopAlertLinkClickedHandler DesktopAlertLinkClicked;
        public event DropDownButtonClickedHandler DropDownButtonClicked;

        /// <summary>
        /// Turns each &lt;br/&gt; into a line break and then removes every other tag, so caption
        /// and text show as plain text. UltraDesktopAlert renders this formatted-text markup.
        /// </summary>
        static string Plain(string s) => System.Text.RegularExpressions.Regex.Replace((s ?? "").Replace("<br/>", "\n"), "<[^>]*>", "");

        public UltraDesktopAlertWindowInfo Show(UltraDesktopAlertShowWindowInfo info)
        {
            var f = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false, TopMost = true, Size = new Size(320, 140), StartPosition = FormStartPosition.Manual, Text = "" };
            var w = new UltraDesktopAlertWindowInfo(f, info);
            if (!Appearance.BackColor.IsEmpty) f.BackColor = Appearance.BackColor;
            var cap = new LinkLabel { Text = Plain(info.Caption), Dock = DockStyle.Top, Height = 22, Font = new Font(f.Font, FontStyle.Bold) };
            var txt = new LinkLabel { Text = Plain(info.Text), Dock = DockStyle.Fill };
            cap.Click += (s, e) => DesktopAlertLinkClicked?.Invoke(this, new DesktopAlertLinkClickedEventArgs(w, DesktopAlertLinkType.Caption));
            txt.Click += (s, e) => DesktopAlertLinkClicked?.Invoke(this, new DesktopAlertLinkClickedEventArgs(w, DesktopAlertLinkType.Text));
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 28, FlowDirection = FlowDirection.RightToLeft };
            var tips = new ToolTip();
            foreach (var b in info.VisibleAlertButtons.list)
            {
                var btn = new Button { Size = new Size(ButtonImageSize.Width + 10, ButtonImageSize.Height + 8), Image = b.Appearance.Image as Image, Text = b.Appearance.Image is Image ? "" : b.Key };
                if (b.ToolTipText != null) tips.SetToolTip(btn, b.ToolTipText);
                btn.Click += (s, e) => { var a = new AlertButtonClickedEventArgs(w, b); AlertButtonClicked?.Invoke(this, a); if (a.CloseWindow) Close(w); };
                bar.Controls.Add(btn);
            }
            if (DropDownButtonVisible == DefaultableBoolean.True)
            {
                var dd = new Button { Text = "▼", Size = new Size(26, 24) };
                dd.Click += (s, e) => DropDownButtonClicked?.Invoke(this, new DropDownButtonClickedEventArgs(w, dd.RectangleToScreen(dd.ClientRectangle)));
                bar.Controls.Add(dd);
            }
            f.Controls.Add(txt); f.Controls.Add(bar); f.Controls.Add(cap);
            if (Appearance.Image is Image img) f.Controls.Add(new PictureBox { Image = img, Dock = DockStyle.Left, Width = ImageSize.Width + 8, SizeMode = PictureBoxSizeMode.CenterImage });
            var area = Screen.PrimaryScreen.WorkingArea;
            f.Location = info.ScreenPosition == ScreenPosition.Manual ? info.ScreenLocation : new Point(area.Right - f.Width - 8, area.Bottom - f.Height - 8 - open.Count * (f.Height + 4));
            f.FormClosing += (s, e) => { if (open.Remove(w)) DesktopAlertClosing?.Invoke(this, new DesktopAlertClosingEventArgs(w)); };
            open.Add(w);
            // Nothing here closes the window on a timer. It stays until the user closes it or
            // Close is called, unlike UltraDesktopAlert, which by default closes its windows by
            // itself after a delay.
            f.Show();
            return w;
        }
        public bool IsOpen(UltraDesktopAlertWindowInfo info) => info != null && open.Contains(info);
        public void Close(UltraDesktopAlertWindowInfo info) { if (IsOpen(info)) info.DesktopAlertWindow.Close(); }
    }
}
