// Stand-in for the Infragistics UltraWinGrid library: a grid on a DataGridView whose bands, columns,
// rows and cells read and write the bound DataTable/DataSet (child bands follow the DataSet's relations).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
    public enum AllowAddNew { Default, No, Yes, TemplateOnBottom, TemplateOnTop, FixedAddRowOnTop, FixedAddRowOnBottom }
    public enum AllowColMoving { Default, NotAllowed, WithinBand, WithinGroup }
    public enum AllowColSizing { Default, None, Free, Synchronized }
    [Flags] public enum AllowMultiCellOperation { Default = 0, None = 1, Copy = 2, CopyWithHeaders = 4, Cut = 8, Delete = 16, Paste = 32, Undo = 64, Redo = 128, All = 2147483646 }
    public enum AllowRowSummaries { Default, False, True, SingleSummary, BasedOnDataType, SingleSummaryBasedOnDataType }
    public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
    public enum ButtonDisplayStyle { Always, OnMouseEnter, OnRowActivate, OnCellActivate }
    public enum CardScrollbars { Default, None, Horizontal, Vertical }
    public enum CardStyle { Default, StandardLabels, MergedLabels, Compressed, VariableHeight }
    public enum CellClickAction { Default, Edit, RowSelect, CellSelect, EditAndSelectText }
    public enum ChildRow { First, Last }
    public enum ColumnAutoSizeMode { Default, None, VisibleRows, SiblingRowsOnly, AllRowsInBand }
    public enum ColumnChooserStyle { Default, AllColumnsWithCheckBoxes, HiddenColumnsOnly, AllColumnsAndChildBandsWithCheckBoxes }
    public enum ColumnDisplayOrder { Alphabetical, SameAsGrid }
    public enum ColumnSizingArea { Default, HeadersOnly, CellsOnly, EntireColumn }
    public enum ColumnStyle { Default, Edit, EditButton, CheckBox, TriStateCheckBox, DropDown, DropDownList, DropDownValidate, Button, DropDownCalendar, Date, DateTime, Time, Integer, IntegerNonNegative, Double, Currency, URL, Image }
    public enum FilterClearButtonLocation { Default, Row, Cell, RowAndCell, Hidden }
    public enum FilterEvaluationTrigger { Default, OnCellValueChange, OnLeaveCell, OnLeaveRow, OnEnterKey }
    public enum FilterOperandStyle { Default, None, Edit, DropDownList, Combo, UseColumnEditor }
    public enum FilterOperatorDefaultValue { Default, Equals, NotEquals, LessThan, GreaterThan, Like, StartsWith, Contains }
    public enum FilterOperatorLocation { Default, WithOperand, AboveOperand, Hidden }
    public enum FilterUIType { Default, HeaderIcons, FilterRow }
    public enum FixedHeaderIndicator { Default, Button, InSwapDropDown, None }
    public enum FixedRowIndicator { Default, Button, None }
    public enum GroupBySummaryDisplayStyle { Default, Text, SummaryCells, SummaryCellsAlwaysBelowDescription }
    public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti }
    public enum HeaderPlacement { Default, RepeatOnBreak, OncePerGroupedRowIsland, OncePerRowIsland, FixedOnTop }
    public enum LoadStyle { PreloadRows, LoadOnDemand }
    public enum MultiCellOperation { Copy, Cut, Delete, Paste, Undo, Redo }
    public enum MultipleBandSupport { Default, SingleBandOnly, ShowBandSelectionUI }
    [Flags] public enum PosChanged { Sized = 1, Swapped = 2, Moved = 4, HiddenStateChanged = 8 }
    public enum RowConnectorStyle { Default, None, Dotted, Dashed, Solid, Inset, Raised }
    public enum RowFilterMode { Default, AllRowsInBand, SiblingRowsOnly }
    public enum RowLayoutSizing { Default, None, Horizontal, Vertical, Both }
    public enum RowLayoutStyle { None, ColumnLayout, GroupLayout }
    public enum RowSelectorHeaderStyle { Default, None, SeparateElement, ExtendFirstColumn, ColumnChooserButton }
    public enum RowSelectorNumberStyle { Default, None, RowIndex, VisibleIndex, ListIndex }
    public enum RowSizing { Default, Fixed, Free, Sychronized, AutoFixed, AutoFree }
    public enum ScrollBounds { Default, ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Default, Immediate, Deferred }
    public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }
    public enum ShowExpansionIndicator { Default, Always, Never, CheckOnExpand, CheckOnDisplay }
    public enum SiblingRow { First, Last, Next, Previous }
    [Flags] public enum SpecialKeys { Shift = 1, Ctrl = 2, Alt = 4, All = 7 }
    [Flags] public enum SpecialRowSeparator { Default = 0, None = 1, FilterRow = 2, TemplateAddRow = 4, FixedRows = 8, SummaryRow = 16, All = 31 }
    [Flags] public enum SummaryDisplayAreas { Default = 0, None = 1, Top = 2, TopFixed = 4, Bottom = 8, BottomFixed = 16, GroupByRowsFooter = 32, InGroupByRows = 64, HideDataRowFooters = 128, RootRowsFootersOnly = 256 }
    public enum SummaryPosition { Left, Right, Center, UseSummaryPositionColumn }
    public enum SummaryType { Average, Count, Custom, Formula, Maximum, Minimum, Sum, External }
    public enum TipStyle { Default, Show, Hide }
    [Flags] public enum UltraGridState { Cell = 1, CellFirst = 2, CellLast = 4, InEdit = 8, Row = 16, RowFirst = 32, RowLast = 64, IsCheckbox = 128 }
    public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }
    /// <summary>Grid actions; the numbers are those the code casts (42/43 the moves by Tab, 48-51 the clipboard actions).</summary>
    public enum UltraGridAction
    {
        FirstCellInRow, LastCellInRow, FirstCellInBand, LastCellInBand, FirstCellInGrid, LastCellInGrid, NextCell, PrevCell,
        NextCellInBand, PrevCellInBand, AboveCell, BelowCell, NextRow, PrevRow, AboveRow, BelowRow, FirstRowInBand, LastRowInBand,
        FirstRowInGrid, LastRowInGrid, NextRegion, PrevRegion, PageUpCell, PageDownCell, PageUpRow, PageDownRow, ToggleCellSel,
        ToggleRowSel, ToggleEditMode, EnterEditMode, ExitEditMode, EnterEditModeAndDropdown, ToggleDropdown, CloseDropdown,
        ExpandRow, CollapseRow, ToggleCheckbox, DeleteRows, UndoCell, UndoRow, CommitRow, ActivateCell, NextCellByTab,
        PrevCellByTab, NextRowByTab, PrevRowByTab, DeactivateCell, Cut, Copy, Paste, DeleteCells, Undo, Redo
    }

    public partial class CardSettings
    {
        public bool AllowLabelSizing { get; set; }
        public bool AllowSizing { get; set; }
        public int CaptionLines { get; set; }
        public CardScrollbars CardScrollbars { get; set; }
        public int LabelWidth { get; set; }
        public int MaxCardAreaCols { get; set; }
        public bool ShowCaption { get; set; }
        public CardStyle Style { get; set; }
    }
    public partial class GroupByBox { public bool Hidden { get; set; } }
    public partial class RowSelectorImageInfo
    {
        public Image ActiveAndDataChangedImage { get; set; }
        public Image ActiveRowImage { get; set; }
        public Image DataChangedImage { get; set; }
    }
    public partial class RowLayoutColumnInfo
    {
        public int OriginX { get; set; }
        public int OriginY { get; set; }
        public Size PreferredLabelSize { get; set; }
        public Size PreferredCellSize { get; set; }
    }

    /// <summary>Default settings of the layout or of a band; the grid view follows the ones it can show.</summary>
    public partial class UltraGridOverride
    {
        public DefaultableBoolean ActiveAppearancesEnabled { get; set; }
        public Appearance ActiveCellAppearance { get; set; } = new Appearance();
        public Appearance ActiveRowAppearance { get; set; } = new Appearance();
        public AllowAddNew AllowAddNew { get; set; }
        public AllowColMoving AllowColMoving { get; set; }
        public AllowColSizing AllowColSizing { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowGroupBy { get; set; }
        public AllowMultiCellOperation AllowMultiCellOperations { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public RowLayoutSizing AllowRowLayoutCellSizing { get; set; }
        public RowLayoutSizing AllowRowLayoutLabelSizing { get; set; }
        public AllowRowSummaries AllowRowSummaries { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public UIElementBorderStyle BorderStyleSpecialRowSeparator { get; set; }
        public UIElementButtonStyle ButtonStyle { get; set; }
        public Appearance CardAreaAppearance { get; set; } = new Appearance();
        public Appearance CardCaptionAppearance { get; set; } = new Appearance();
        public Appearance CellButtonAppearance { get; set; } = new Appearance();
        public CellClickAction CellClickAction { get; set; }
        public DefaultableBoolean CellMultiLine { get; set; }
        public int CellPadding { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public ColumnSizingArea ColumnSizingArea { get; set; }
        public int DefaultRowHeight { get; set; }
        public ShowExpansionIndicator ExpansionIndicator { get; set; }
        public FilterClearButtonLocation FilterClearButtonLocation { get; set; }
        public Appearance FilterClearButtonAppearance { get; set; } = new Appearance();
        public FilterEvaluationTrigger FilterEvaluationTrigger { get; set; }
        public FilterOperandStyle FilterOperandStyle { get; set; }
        public FilterOperatorDefaultValue FilterOperatorDefaultValue { get; set; }
        public FilterOperatorLocation FilterOperatorLocation { get; set; }
        public Appearance FilterRowAppearance { get; set; } = new Appearance();
        public Appearance FilterRowPromptAppearance { get; set; } = new Appearance();
        public FilterUIType FilterUIType { get; set; }
        public FixedHeaderIndicator FixedHeaderIndicator { get; set; }
        public FixedRowIndicator FixedRowIndicator { get; set; }
        public string GroupByRowDescriptionMask { get; set; }
        public GroupBySummaryDisplayStyle GroupBySummaryDisplayStyle { get; set; }
        public Appearance GroupBySummaryValueAppearance { get; set; } = new Appearance();
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderPlacement HeaderPlacement { get; set; }
        public Appearance HotTrackHeaderAppearance { get; set; } = new Appearance();
        public Appearance HotTrackRowAppearance { get; set; } = new Appearance();
        public Appearance HotTrackRowSelectorAppearance { get; set; } = new Appearance();
        public int MinRowHeight { get; set; }
        public void ResetFilterClearButtonAppearance() => FilterClearButtonAppearance = new Appearance();
        public Appearance RowAlternateAppearance { get; set; } = new Appearance();
        public Appearance RowAppearance { get; set; } = new Appearance();
        public RowFilterMode RowFilterMode { get; set; }
        public Appearance RowSelectorAppearance { get; set; } = new Appearance();
        public RowSelectorHeaderStyle RowSelectorHeaderStyle { get; set; }
        public RowSelectorNumberStyle RowSelectorNumberStyle { get; set; }
        public int RowSelectorWidth { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public RowSizing RowSizing { get; set; }
        public int RowSizingAutoMaxLines { get; set; }
        public int RowSpacingAfter { get; set; }
        public int RowSpacingBefore { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeCol { get; set; }
        public SelectType SelectTypeRow { get; set; }
        public Appearance SelectedRowAppearance { get; set; } = new Appearance();
        public SpecialRowSeparator SpecialRowSeparator { get; set; }
        public Appearance SpecialRowSeparatorAppearance { get; set; } = new Appearance();
        public int SpecialRowSeparatorHeight { get; set; }
        public SummaryDisplayAreas SummaryDisplayArea { get; set; }
        public Appearance SummaryFooterAppearance { get; set; } = new Appearance();
        public Appearance SummaryFooterCaptionAppearance { get; set; } = new Appearance();
        public DefaultableBoolean SummaryFooterCaptionVisible { get; set; }
        public Appearance SummaryValueAppearance { get; set; } = new Appearance();
        public TipStyle TipStyleCell { get; set; }
    }

    public partial class UltraGridLayout
    {
        internal UltraGridLayout(UltraGridBase grid) { Grid = grid; }
        public readonly UltraGridBase Grid;
        public Appearance Appearance { get; set; } = new Appearance();
        public AppearancesCollection Appearances { get; } = new AppearancesCollection();
        public AutoFitStyle AutoFitStyle { get; set; }
        public BandsCollection Bands { get; } = new BandsCollection();
        public DefaultableBoolean CaptionVisible { get; set; }
        public DefaultableBoolean ColumnChooserEnabled { get; set; }
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public int InterBandSpacing { get; set; }
        public LoadStyle LoadStyle { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public Color RowConnectorColor { get; set; }
        public RowConnectorStyle RowConnectorStyle { get; set; }
        public RowSelectorImageInfo RowSelectorImages { get; } = new RowSelectorImageInfo();
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public UIElement UIElement => Grid?.RootElement;
        public bool UseFixedHeaders { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
    }

    public partial class BandsCollection : IEnumerable
    {
        internal readonly List<UltraGridBand> List = new List<UltraGridBand>();
        public int Count => List.Count;
        public UltraGridBand this[int index] => List[index];
        public UltraGridBand this[string key] => List.First(b => b.Key == key);
        public BandEnumerator GetEnumerator() => new BandEnumerator(List);
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
    public partial class BandEnumerator : IEnumerator, IDisposable
    {
        readonly List<UltraGridBand> list; int i = -1;
        internal BandEnumerator(List<UltraGridBand> l) { list = l; }
        public UltraGridBand Current => list[i];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++i < list.Count;
        public void Reset() => i = -1;
        public void Dispose() { }
    }

    /// <summary>One level of the bound data: band 0 is the bound table, the others follow its DataRelations.</summary>
    public partial class UltraGridBand
    {
        internal readonly Dictionary<DataRow, UltraGridRow> RowCache = new Dictionary<DataRow, UltraGridRow>();
        internal UltraGridBand(UltraGridLayout layout, int index, DataTable table, DataRelation relation, UltraGridBand parent)
        {
            Layout = layout; Index = index; Table = table; Relation = relation; ParentBand = parent; Key = relation?.RelationName ?? table.TableName;
            foreach (DataColumn c in table.Columns) Columns.List.Add(new UltraGridColumn(this, c));
        }
        public UltraGridLayout Layout { get; }
        public int Index { get; }
        public string Key { get; }
        public DataTable Table { get; }
        internal DataRelation Relation { get; }
        public UltraGridBand ParentBand { get; }
        public ColumnsCollection Columns { get; } = new ColumnsCollection();
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public CardSettings CardSettings { get; } = new CardSettings();
        public bool CardView { get; set; }
        public ColumnFilterCollection ColumnFilters => new ColumnFilterCollection(this);
        public GroupsCollection Groups { get; } = new GroupsCollection();
        public int Indentation { get; set; }
        public RowLayoutStyle RowLayoutStyle { get; set; }
        public SortedColumnsCollection SortedColumns => new SortedColumnsCollection(this);
        public SummarySettingsCollection Summaries { get; } = new SummarySettingsCollection();
        public string SummaryFooterCaption { get; set; }
        public bool Hidden { get; set; }
        internal UltraGridRow Wrap(DataRow r)
        {
            if (!RowCache.TryGetValue(r, out var w)) RowCache[r] = w = new UltraGridRow(this, r);
            return w;
        }
        /// <summary>Adds a row to this band's table (under the active row's parent for a child band) and activates it.</summary>
        public UltraGridRow AddNew()
        {
            var grid = Layout.Grid as UltraGrid;
            var ins = new BeforeRowInsertEventArgs(this, null);
            UltraGridRow parent = null;
            if (Relation != null)
            {
                for (var a = grid?.ActiveRow; a != null && parent == null; a = a.ParentRow) if (a.Band == ParentBand) parent = a;
                if (parent == null) throw new InvalidOperationException("No parent row to add a child row under.");
            }
            grid?.Raise(g => g.OnBeforeRowInsert(ins));
            if (ins.Cancel) return null;
            var r = Table.NewRow();
            foreach (var c in Columns.List) if (c.DefaultCellValue != null) r[c.Key] = c.DefaultCellValue;
            if (parent != null) r.SetParentRow(parent.DataRow, Relation);
            Table.Rows.Add(r);
            var row = Wrap(r);
            grid?.Raise(g => { g.OnInitializeRow(new InitializeRowEventArgs(row, false)); g.OnAfterRowInsert(new RowEventArgs(row)); });
            if (grid != null) grid.ActiveRow = row;
            return row;
        }
    }

    public partial class ColumnsCollection : IEnumerable
    {
        internal readonly List<UltraGridColumn> List = new List<UltraGridColumn>();
        public int Count => List.Count;
        public UltraGridColumn this[int index] => List[index];
        public UltraGridColumn this[string key] => List.FirstOrDefault(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase)) ?? throw new ArgumentException("Key not found: " + key, nameof(key));
        public bool Exists(string key) => List.Any(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }

    public partial class HeaderBase
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public virtual string Caption { get; set; }
        public FixedHeaderIndicator FixedHeaderIndicator { get; set; }
        public int VisiblePosition { get; set; }
    }
    public partial class BandHeader : HeaderBase { }
    public partial class ColumnHeader : HeaderBase
    {
        string caption;
        internal ColumnHeader(UltraGridColumn c) { Column = c; }
        public UltraGridColumn Column { get; }
        public override string Caption { get => caption ?? Column.DataColumn.Caption; set { caption = value; Column.Changed(); } }
    }

    public partial class UltraGridColumn
    {
        bool hidden; int width;
        internal readonly DataColumn DataColumn;
        internal UltraGridColumn(UltraGridBand band, DataColumn dc)
        {
            Band = band; DataColumn = dc; Key = dc.ColumnName; Index = dc.Ordinal; Header = new ColumnHeader(this) { VisiblePosition = dc.Ordinal };
        }
        public UltraGridBand Band { get; }
        public string Key { get; }
        public int Index { get; }
        public Type DataType => DataColumn.DataType;
        public ColumnHeader Header { get; }
        public UltraGridLayout Layout => Band.Layout;
        public bool Hidden { get => hidden; set { hidden = value; Changed(); } }
        public bool IsVisibleInLayout => !hidden;
        public int Width { get => width; set { width = value; Changed(); } }
        public Activation CellActivation { get; set; }
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Appearance CellButtonAppearance { get; set; } = new Appearance();
        public CellClickAction CellClickAction { get; set; }
        public DefaultableBoolean CellMultiLine { get; set; }
        public ButtonDisplayStyle ButtonDisplayStyle { get; set; }
        public object DefaultCellValue { get; set; }
        public string Format { get; set; }
        public UltraGridGroup Group { get; set; }
        public int MaxLength { get; set; }
        public RowLayoutColumnInfo RowLayoutColumnInfo { get; } = new RowLayoutColumnInfo();
        /// <summary>
        /// Style and ValueList are only stored in this stub, and the view shows plain text cells
        /// with no drop-down, calendar or check box, unlike UltraGrid, which builds the cell's
        /// editor from them.
        /// </summary>
        public ColumnStyle Style { get; set; }
        public object ValueList { get; set; }
        internal void Changed() => Band.Layout.Grid?.SyncColumn(this);
    }

    public partial class UltraGridGroup { public string Key { get; set; } public string Caption { get; set; } }
    public partial class GroupsCollection : IEnumerable
    {
        readonly List<UltraGridGroup> list = new List<UltraGridGroup>();
        public UltraGridGroup Add(string key) { var g = new UltraGridGroup { Key = key }; list.Add(g); return g; }
        public bool Exists(string key) => list.Any(g => g.Key == key);
        public UltraGridGroup this[string key] => list.First(g => g.Key == key);
        public UltraGridGroup this[int i] => list[i];
        public int Count => list.Count;
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public partial class FilterConditionsCollection : IEnumerable
    {
        internal readonly List<object> List = new List<object>();
        public int Count => List.Count;
        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }
    public partial class ColumnFilter
    {
        internal ColumnFilter(UltraGridColumn c) { Column = c; }
        public UltraGridColumn Column { get; }
        public FilterConditionsCollection FilterConditions { get; } = new FilterConditionsCollection();
    }
    public partial class ColumnFilterCollection : IEnumerable
    {
        readonly UltraGridBand band;
        internal ColumnFilterCollection(UltraGridBand b) { band = b; }
        /// <summary>
        /// Filter conditions are only kept per column; the rows listed and shown by this stub do
        /// not depend on them, unlike UltraGrid, which hides rows that fail a column's filter.
        /// </summary>
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<UltraGridColumn, ColumnFilter> filters = new System.Runtime.CompilerServices.ConditionalWeakTable<UltraGridColumn, ColumnFilter>();
        public ColumnFilter this[int i] => filters.GetValue(band.Columns[i], c => new ColumnFilter(c));
        public ColumnFilter this[string key] => filters.GetValue(band.Columns[key], c => new ColumnFilter(c));
        public int Count => band.Columns.Count;
        public IEnumerator GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
    }

    /// <summary>The band's sort, kept as the Sort of band 0's DataView.</summary>
    public partial class SortedColumnsCollection : IEnumerable
    {
        readonly UltraGridBand band;
        internal SortedColumnsCollection(UltraGridBand b) { band = b; }
        DataView View => band.Index == 0 ? band.Layout.Grid?.BoundView : null;
        List<UltraGridColumn> Cols => (View?.Sort ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(s => s.Trim().Split(' ')[0].Trim('[', ']')).Where(band.Columns.Exists).Select(k => band.Columns[k]).ToList();
        public int Count => Cols.Count;
        public UltraGridColumn this[int i] => Cols[i];
        public int Add(string key, bool descending) => Add(key, descending, false);
        /// <summary>
        /// The groupBy argument is ignored and child bands have no view, so Add returns -1 for
        /// them; UltraGrid groups rows when groupBy is true and sorts child bands too.
        /// </summary>
        public int Add(string key, bool descending, bool groupBy)
        {
            if (View == null) return -1;
            var s = string.IsNullOrEmpty(View.Sort) ? "" : View.Sort + ", ";
            View.Sort = s + "[" + key + "]" + (descending ? " DESC" : "");
            return Count - 1;
        }
        public void Clear() { if (View != null) View.Sort = ""; }
        public IEnumerator GetEnumerator() => Cols.GetEnumerator();
    }

    public partial class SummarySettings
    {
        public string Key { get; set; }
        public SummaryType SummaryType { get; set; }
        public UltraGridColumn SourceColumn { get; set; }
        public SummaryPosition SummaryPosition { get; set; }
        public Appearance Appearance { get; } = new Appearance();
        public string DisplayFormat { get; set; } = "{0}";
    }
    public partial class SummarySettingsCollection : IEnumerable
    {
        readonly List<SummarySettings> list = new List<SummarySettings>();
        public SummarySettings Add(SummaryType type, UltraGridColumn col, SummaryPosition pos) => Add(null, type, col, pos);
        public SummarySettings Add(string key, SummaryType type, UltraGridColumn col) => Add(key, type, col, SummaryPosition.UseSummaryPositionColumn);
        /// <summary>
        /// This stub only stores summary settings; its view shows no summary footer and computes no
        /// value, unlike UltraGrid, which shows each summary below the rows.
        /// </summary>
        public SummarySettings Add(string key, SummaryType type, UltraGridColumn col, SummaryPosition pos)
        {
            var s = new SummarySettings { Key = key, SummaryType = type, SourceColumn = col, SummaryPosition = pos }; list.Add(s); return s;
        }
        public void Clear() => list.Clear();
        public int Count => list.Count;
        public SummarySettings this[int i] => list[i];
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }
    public partial class SummaryValue
    {
        internal SummaryValue(SummarySettings s) { SummarySettings = s; }
        public SummarySettings SummarySettings { get; }
        public string Key => SummarySettings.Key;
        public object Value { get; private set; }
        public void SetExternalSummaryValue(object value) => Value = value;
    }

    public partial class RowsCollection : IEnumerable
    {
        readonly UltraGridBand band; readonly UltraGridRow parent;
        List<UltraGridRow> cache; int ver = -1;
        internal RowsCollection(UltraGridBand band, UltraGridRow parent) { this.band = band; this.parent = parent; }
        public UltraGridBand Band => band;
        internal List<UltraGridRow> List
        {
            get
            {
                var grid = band?.Layout.Grid;
                if (cache != null && grid != null && ver == grid.Version) return cache;
                ver = grid?.Version ?? 0;
                IEnumerable<DataRow> rows = band == null ? Enumerable.Empty<DataRow>()
                    : parent != null ? parent.DataRow.GetChildRows(band.Relation)
                    : band.Layout.Grid?.BoundView != null ? band.Layout.Grid.BoundView.Cast<DataRowView>().Select(v => v.Row) : band.Table.Rows.Cast<DataRow>();
                return cache = rows.Where(r => r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached).Select(r => band.Wrap(r)).ToList();
            }
        }
        public int Count => List.Count;
        public UltraGridRow this[int index] => List[index];
        public IEnumerator GetEnumerator() => List.GetEnumerator();
        public int IndexOf(UltraGridRow row) => List.IndexOf(row);
        public void ExpandAll(bool recursive) { foreach (var r in List) { r.Expanded = true; if (recursive) foreach (UltraGridChildBand cb in r.ChildBands) cb.Rows.ExpandAll(true); } }
        public UltraGridRow[] GetFilteredInNonGroupByRows() => List.Where(r => !r.IsFilteredOut).ToArray();
        public UltraGridRow[] All => List.ToArray();
        /// <summary>Moves the row's data to the position of the row now at newIndex in its table.</summary>
        public void Move(UltraGridRow row, int newIndex)
        {
            // Here the move removes the DataRow and inserts a copy, so the data itself is
            // reordered and the row becomes a new Added row with its original values gone;
            // UltraGrid's Move changes only the order of the rows collection and leaves the data
            // source alone.
            var l = List; int old = l.IndexOf(row);
            if (old < 0 || newIndex < 0 || newIndex >= l.Count || old == newIndex) return;
            var t = row.DataRow.Table; var target = l[newIndex].DataRow;
            var vals = row.DataRow.ItemArray;
            band.RowCache.Remove(row.DataRow);
            t.Rows.Remove(row.DataRow);
            int ti = t.Rows.IndexOf(target) + (newIndex > old ? 1 : 0);
            var nr = t.NewRow(); nr.ItemArray = vals; t.Rows.InsertAt(nr, ti);
            row.DataRow = nr; band.RowCache[nr] = row;
            band.Layout.Grid?.Touch();
        }
    }

    public partial class UltraGridChildBand
    {
        internal UltraGridChildBand(UltraGridRow parent, UltraGridBand band, int index) { ParentRow = parent; Band = band; Index = index; Rows = new RowsCollection(band, parent); }
        public UltraGridRow ParentRow { get; }
        public UltraGridBand Band { get; }
        public int Index { get; }
        public RowsCollection Rows { get; }
        public string Key => Band.Key;
    }
    public partial class ChildBandsCollection : IEnumerable
    {
        readonly List<UltraGridChildBand> list;
        internal ChildBandsCollection(UltraGridRow row)
        {
            list = row.Band.Layout.Bands.List.Where(b => b.ParentBand == row.Band).Select((b, i) => new UltraGridChildBand(row, b, i)).ToList();
        }
        public int Count => list.Count;
        public UltraGridChildBand this[int i] => list[i];
        public UltraGridChildBand this[string key] => list.First(c => c.Key == key);
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    /// <summary>A row of a band, over one DataRow of the band's table.</summary>
    public partial class UltraGridRow
    {
        readonly Dictionary<UltraGridColumn, UltraGridCell> cells = new Dictionary<UltraGridColumn, UltraGridCell>();
        ChildBandsCollection childBands;
        internal DataRow DataRow;
        internal UltraGridRow(UltraGridBand band, DataRow row) { Band = band; DataRow = row; }
        UltraGridBase Grid => Band.Layout.Grid;
        public UltraGridBand Band { get; }
        /// <summary>
        /// This stub returns the DataRow itself, whereas UltraGrid gives the bound list's item, a
        /// DataRowView when bound to a DataTable, so a cast to DataRowView fails here.
        /// </summary>
        public object ListObject => DataRow;
        public CellsCollection Cells => new CellsCollection(this);
        internal UltraGridCell Cell(UltraGridColumn c) { if (!cells.TryGetValue(c, out var x)) cells[c] = x = new UltraGridCell(this, c); return x; }
        public ChildBandsCollection ChildBands => childBands ??= new ChildBandsCollection(this);
        public UltraGridRow ParentRow => Band.Relation == null ? null : DataRow.GetParentRow(Band.Relation) is DataRow p ? Band.ParentBand.Wrap(p) : null;
        public RowsCollection ParentCollection => ParentRow != null ? ParentRow.ChildBands.Cast<UltraGridChildBand>().First(c => c.Band == Band).Rows : Grid?.Rows ?? new RowsCollection(Band, null);
        public int Index => ParentCollection.IndexOf(this);
        /// <summary>
        /// This stub returns the row's index in its parent collection, hidden rows included;
        /// UltraGrid's VisibleIndex counts only the visible rows.
        /// </summary>
        public int VisibleIndex => Index;
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance RowSelectorAppearance { get; } = new Appearance();
        public object Tag { get; set; }
        public bool Expanded { get; set; }
        /// <summary>
        /// Hidden only stores the flag, and the view keeps showing the row, unlike UltraGrid, which
        /// takes a hidden row out of the display.
        /// </summary>
        public bool Hidden { get; set; }
        public bool IsDeleted => DataRow.RowState == DataRowState.Deleted || DataRow.RowState == DataRowState.Detached;
        /// <summary>
        /// Both are always false here; UltraGrid reports true for its filter row and for rows that
        /// the column filters exclude.
        /// </summary>
        public bool IsFilterRow => false;
        public bool IsFilteredOut => false;
        public bool IsActiveRow => Activated;
        public bool Activated { get => Grid?.ActiveRow == this; set { if (Grid != null) { if (value) Grid.ActiveRow = this; else if (Grid.ActiveRow == this) Grid.ActiveRow = null; } } }
        public void Activate() => Activated = true;
        public bool Selected { get => Grid?.Selected.Rows.Contains(this) ?? false; set => Grid?.Selected.Rows.Set(this, value); }
        public UltraGridRow GetSibling(SiblingRow sibling) => GetSibling(sibling, false, false, false);
        /// <summary>
        /// The three flags are ignored in this stub, whereas UltraGrid honors them:
        /// skipCollapsedRows, for example, passes over collapsed rows.
        /// </summary>
        public UltraGridRow GetSibling(SiblingRow sibling, bool skipCollapsedRows, bool refreshSortedColumns, bool enterSiblingBandIfParent)
        {
            var l = ParentCollection.List; int i = l.IndexOf(this);
            switch (sibling)
            {
                case SiblingRow.First: return l.FirstOrDefault();
                case SiblingRow.Last: return l.LastOrDefault();
                case SiblingRow.Next: return i >= 0 && i + 1 < l.Count ? l[i + 1] : null;
                default: return i > 0 ? l[i - 1] : null;
            }
        }
        /// <summary>Deletes the row's DataRow, asking first when displayPrompt; an active row passes activation to the row taking its place (the previous one if last).</summary>
        public bool Delete(bool displayPrompt)
        {
            var g = Grid as UltraGrid;
            var e = new BeforeRowsDeletedEventArgs(new[] { this }, displayPrompt);
            g?.OnBeforeRowsDeleted(e);
            if (e.Cancel) return false;
            if (e.DisplayPromptMsg && MessageBox.Show("¿Eliminar la fila seleccionada?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return false;
            if (Grid?.Selected.Rows.Contains(this) == true) Grid.Selected.Rows.Set(this, false);
            if (Grid?.ActiveRow == this) Grid.ActiveRow = GetSibling(SiblingRow.Next) ?? GetSibling(SiblingRow.Previous);
            DataRow.Delete();
            g?.OnAfterRowsDeleted(EventArgs.Empty);
            return true;
        }
        public bool Delete() => Delete(true);
        public void Refresh() => Grid?.View.Invalidate();
    }

    public partial class CellsCollection : IEnumerable
    {
        readonly UltraGridRow row;
        internal CellsCollection(UltraGridRow r) { row = r; }
        public int Count => row.Band.Columns.Count;
        public UltraGridCell this[int index] => row.Cell(row.Band.Columns[index]);
        public UltraGridCell this[string key] => row.Cell(row.Band.Columns[key]);
        public UltraGridCell this[UltraGridColumn column] => row.Cell(column);
        public bool Exists(string key) => row.Band.Columns.Exists(key);
        public IEnumerator GetEnumerator() { for (int i = 0; i < Count; i++) yield return this[i]; }
    }

    sealed class CellEditor : EditorWithMask { }

    /// <summary>A cell: its Value is the DataRow's field (DBNull when empty).</summary>
    public partial class UltraGridCell
    {
        internal UltraGridCell(UltraGridRow row, UltraGridColumn col) { Row = row; Column = col; }
        UltraGridBase Grid => Row.Band.Layout.Grid;
        public UltraGridRow Row { get; }
        public UltraGridColumn Column { get; }
        public UltraGridBand Band => Column.Band;
        public object Value
        {
            get => Row.IsDeleted ? null : Row.DataRow[Column.Key];
            set
            {
                Row.DataRow[Column.Key] = value ?? DBNull.Value;
                (Grid as UltraGrid)?.OnAfterCellUpdate(new CellEventArgs(this));
            }
        }
        public string Text => Value is IFormattable f && Column.Format != null ? f.ToString(Column.Format, null) : Convert.ToString(Value);
        public object OriginalValue => Row.DataRow.HasVersion(DataRowVersion.Original) ? Row.DataRow[Column.Key, DataRowVersion.Original] : Value;
        public Appearance Appearance { get; set; } = new Appearance();
        public Activation Activation { get; set; }
        public object Tag { get; set; }
        public bool Activated { get => Grid?.ActiveCell == this; set { if (Grid != null && value) Grid.ActiveCell = this; } }
        public void Activate() => Activated = true;
        public bool Selected { get => Grid?.Selected.Cells.Contains(this) ?? false; set => Grid?.Selected.Cells.Set(this, value); }
        public bool CanEnterEditMode => Activation == Activation.AllowEdit && Column.CellActivation == Activation.AllowEdit && !Column.DataColumn.ReadOnly && Grid?.View.ReadOnly == false;
        public bool IsInEditMode => Activated && Grid.View.IsCurrentCellInEditMode;
        public EmbeddableEditorBase EditorResolved => new CellEditor { Box = () => IsInEditMode ? Grid.View.EditingControl as TextBoxBase : null };
    }

    public partial class SelectedRowsCollection : IEnumerable
    {
        internal readonly List<UltraGridRow> List = new List<UltraGridRow>();
        internal Action Synced;
        public int Count => List.Count;
        public UltraGridRow this[int i] => List[i];
        public bool Contains(UltraGridRow r) => List.Contains(r);
        public void Add(UltraGridRow r) => Set(r, true);
        public void Clear() { List.Clear(); Synced?.Invoke(); }
        internal void Set(UltraGridRow r, bool on) { if (on && !List.Contains(r)) List.Add(r); else if (!on) List.Remove(r); Synced?.Invoke(); }
        public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();
    }
    public partial class SelectedCellsCollection : IEnumerable
    {
        internal readonly List<UltraGridCell> List = new List<UltraGridCell>();
        internal Action Synced;
        public int Count => List.Count;
        public UltraGridCell this[int i] => List[i];
        public bool Contains(UltraGridCell c) => List.Contains(c);
        public void Clear() { List.Clear(); Synced?.Invoke(); }
        internal void Set(UltraGridCell c, bool on) { if (on && !List.Contains(c)) List.Add(c); else if (!on) List.Remove(c); Synced?.Invoke(); }
        public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();
    }
    public partial class Selected
    {
        public SelectedRowsCollection Rows { get; } = new SelectedRowsCollection();
        public SelectedCellsCollection Cells { get; } = new SelectedCellsCollection();
    }

    public partial class RowScrollRegion
    {
        readonly UltraGridBase grid;
        internal RowScrollRegion(UltraGridBase g) { grid = g; }
        public UltraGridRow FirstRow => grid.RowAt(grid.View.FirstDisplayedScrollingRowIndex);
        public void ScrollRowIntoView(UltraGridRow row) { int i = grid.ViewIndex(row); if (i >= 0) grid.View.FirstDisplayedScrollingRowIndex = i; }
    }

    public partial class GridKeyActionMapping
    {
        public GridKeyActionMapping(Keys keyCode, UltraGridAction actionCode, UltraGridState stateDisallowed, UltraGridState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
        { KeyCode = keyCode; ActionCode = actionCode; StateDisallowed = stateDisallowed; StateRequired = stateRequired; SpecialKeysDisallowed = specialKeysDisallowed; SpecialKeysRequired = specialKeysRequired; }
        public Keys KeyCode { get; set; }
        public UltraGridAction ActionCode { get; set; }
        public UltraGridState StateDisallowed { get; set; }
        public UltraGridState StateRequired { get; set; }
        public SpecialKeys SpecialKeysDisallowed { get; set; }
        public SpecialKeys SpecialKeysRequired { get; set; }
    }
    public partial class GridKeyActionMappings : IEnumerable
    {
        /// <summary>
        /// The defaults here are only these six mappings, while UltraGrid starts with a much larger
        /// set covering most of its keyboard actions.
        /// </summary>
        internal readonly List<GridKeyActionMapping> List = new List<GridKeyActionMapping>
        {
            new GridKeyActionMapping(Keys.Up, UltraGridAction.AboveCell, 0, UltraGridState.Cell, SpecialKeys.Alt, 0),
            new GridKeyActionMapping(Keys.Down, UltraGridAction.BelowCell, 0, UltraGridState.Cell, SpecialKeys.Alt, 0),
            new GridKeyActionMapping(Keys.Tab, UltraGridAction.NextCellByTab, 0, UltraGridState.Cell, SpecialKeys.All, 0),
            new GridKeyActionMapping(Keys.Tab, UltraGridAction.PrevCellByTab, 0, UltraGridState.Cell, 0, SpecialKeys.Shift),
            new GridKeyActionMapping(Keys.F2, UltraGridAction.ToggleEditMode, 0, UltraGridState.Cell, SpecialKeys.All, 0),
            new GridKeyActionMapping(Keys.Delete, UltraGridAction.DeleteRows, UltraGridState.InEdit, UltraGridState.Row, SpecialKeys.All, 0),
        };
        public void Add(GridKeyActionMapping m) => List.Add(m);
        public void Remove(GridKeyActionMapping m) => List.Remove(m);
        public int Count => List.Count;
        public IEnumerator GetEnumerator() => List.ToList().GetEnumerator();
    }

    public partial class HeaderUIElement : UIElement { internal HeaderUIElement(UIElement p, Rectangle r, object ctx) : base(p, null, r, ctx) { } }
    public partial class RowUIElement : UIElement { internal RowUIElement(UIElement p, Rectangle r, UltraGridRow row) : base(p, null, r, row) { } }
    public partial class RowSelectorUIElement : UIElement { internal RowSelectorUIElement(UIElement p, Rectangle r, UltraGridRow row) : base(p, null, r, row) { } }
    public partial class RowSelectorHeaderUIElement : UIElement { internal RowSelectorHeaderUIElement(UIElement p, Rectangle r, object ctx) : base(p, null, r, ctx) { } }
    public partial class RowColRegionIntersectionUIElement : UIElement { internal RowColRegionIntersectionUIElement(UIElement p, Rectangle r) : base(p, null, r) { } }
    public partial class CellUIElement : UIElement
    {
        internal CellUIElement(UIElement p, Rectangle r, UltraGridCell cell) : base(p, null, r, cell) { }
        public UltraGridCell Cell => (UltraGridCell)Context;
        internal override object ContextOf(Type t) => t.IsInstanceOfType(Cell.Row) ? Cell.Row : t.IsInstanceOfType(Cell.Column) ? Cell.Column : null;
    }

    /// <summary>Root element over the view: ElementFromPoint resolves the cell, header or row selector under the point.</summary>
    sealed class GridUIElement : UIElement
    {
        readonly UltraGridBase grid;
        internal GridUIElement(UltraGridBase g) : base(null, g.ElementOwner ?? g, g.ClientRectangle) { grid = g; }
        public override UIElement ElementFromPoint(Point p)
        {
            var v = grid.View; var h = v.HitTest(p.X, p.Y);
            Rectangle R(int c, int r) => v.GetCellDisplayRectangle(c, r, false);
            var band = grid.DisplayLayout.Bands.Count > 0 ? grid.DisplayLayout.Bands[0] : null;
            switch (h.Type)
            {
                case DataGridViewHitTestType.Cell:
                    var row = grid.RowAt(h.RowIndex); var col = grid.ColumnAt(h.ColumnIndex);
                    if (row == null || col == null) return this;
                    var cell = new CellUIElement(new RowUIElement(this, v.GetRowDisplayRectangle(h.RowIndex, false), row), R(h.ColumnIndex, h.RowIndex), row.Cells[col]);
                    return new EmbeddableUIElementBase(cell, cell.Rect);
                case DataGridViewHitTestType.RowHeader:
                    var rr = grid.RowAt(h.RowIndex);
                    return rr == null ? this : new RowSelectorUIElement(new RowUIElement(this, v.GetRowDisplayRectangle(h.RowIndex, false), rr), R(-1, h.RowIndex), rr);
                case DataGridViewHitTestType.ColumnHeader:
                    var cc = grid.ColumnAt(h.ColumnIndex);
                    return new HeaderUIElement(this, R(h.ColumnIndex, -1), cc?.Header);
                case DataGridViewHitTestType.TopLeftHeader:
                    return new RowSelectorHeaderUIElement(this, R(-1, -1), band);
                default: return this;
            }
        }
    }

    /// <summary>Base of the grid: hosts a DataGridView bound to band 0's rows.</summary>
    public partial class UltraGridBase : UltraControlBase
    {
        internal readonly DataGridView View = new DataGridView
        {
            AllowUserToAddRows = false, AutoGenerateColumns = true, BackgroundColor = SystemColors.Window,
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize, EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2
        };
        internal int Version;
        internal DataView BoundView;
        object dataSource;
        UltraGridRow activeChildRow;
        readonly List<DataTable> watched = new List<DataTable>();
        internal UIElement RootElement => new GridUIElement(this) { LastElementEntered = Entered };
        internal UIElement Entered;
        /// <summary>The control the grid's elements name as theirs: the grid, or the control it is a part of.</summary>
        internal Control ElementOwner;

        public UltraGridBase()
        {
            DisplayLayout = new UltraGridLayout(this);
            Host(View);
            // A view that is not shown yet (on a hidden tab) makes its columns only when it binds later.
            View.DataBindingComplete += (s, e) => SyncView();
            Selected.Rows.Synced = () => SyncSelection(true);
            Selected.Cells.Synced = () => SyncSelection(false);
        }
        public UltraGridLayout DisplayLayout { get; }
        public Selected Selected { get; } = new Selected();
        public IUIElementDrawFilter DrawFilter { get; set; }
        public IUIElementCreationFilter CreationFilter { get; set; }
        RowsCollection rows;
        public RowsCollection Rows => rows ??= new RowsCollection(DisplayLayout.Bands.Count > 0 ? DisplayLayout.Bands[0] : null, null);

        internal void Touch() { Version++; }
        void OnTableChanged(object s, EventArgs e)
        {
            if (e is DataRowChangeEventArgs r && r.Action == DataRowAction.Change || e is ListChangedEventArgs l && l.ListChangedType == ListChangedType.ItemChanged) return;
            Version++;
        }

        /// <summary>Binding: DataTable, DataView, DataSet (its first table, child bands from its relations) or an IListSource.</summary>
        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; Bind(); }
        }

        static DataView Resolve(object ds) => ds switch
        {
            DataView v => v,
            DataTable t => t.DefaultView,
            DataSet s => s.Tables.Count > 0 ? s.Tables[0].DefaultView : null,
            IListSource l => Resolve(l.GetList()),
            _ => null
        };

        void Bind()
        {
            foreach (var t in watched) { t.RowChanged -= OnTableChanged; t.RowDeleted -= OnTableChanged; t.TableCleared -= OnTableChanged; }
            watched.Clear();
            if (BoundView != null) BoundView.ListChanged -= OnTableChanged;
            DisplayLayout.Bands.List.Clear(); Selected.Rows.List.Clear(); Selected.Cells.List.Clear(); activeChildRow = null;
            BoundView = Resolve(dataSource);
            Version++; rows = null;
            View.DataSource = null;
            if (BoundView == null) return;
            void AddBand(DataTable t, DataRelation rel, UltraGridBand parent, int depth)
            {
                var b = new UltraGridBand(DisplayLayout, DisplayLayout.Bands.Count, t, rel, parent);
                DisplayLayout.Bands.List.Add(b);
                if (!watched.Contains(t)) { watched.Add(t); t.RowChanged += OnTableChanged; t.RowDeleted += OnTableChanged; t.TableCleared += OnTableChanged; }
                // Bands stop after ten levels of relations here; UltraGrid takes its limit from
                // the layout's MaxBandDepth.
                if (depth < 10) foreach (DataRelation r in t.ChildRelations) AddBand(r.ChildTable, r, b, depth + 1);
            }
            AddBand(BoundView.Table, null, null, 0);
            BoundView.ListChanged += OnTableChanged;
            // Only band 0's rows are shown; rows of child bands can be reached through each row's
            // ChildBands but are never drawn, unlike UltraGrid, which shows them nested under
            // their parent rows.
            View.DataSource = BoundView;
            OnBound();
            SyncView();
        }
        internal virtual void OnBound() { }

        internal UltraGridRow RowAt(int viewRow) =>
            viewRow >= 0 && viewRow < View.Rows.Count && View.Rows[viewRow].DataBoundItem is DataRowView drv && DisplayLayout.Bands.Count > 0 ? DisplayLayout.Bands[0].Wrap(drv.Row) : null;
        internal UltraGridColumn ColumnAt(int viewCol)
        {
            if (viewCol < 0 || viewCol >= View.Columns.Count || DisplayLayout.Bands.Count == 0) return null;
            var k = View.Columns[viewCol].DataPropertyName;
            return DisplayLayout.Bands[0].Columns.Exists(k) ? DisplayLayout.Bands[0].Columns[k] : null;
        }
        internal int ViewIndex(UltraGridRow row)
        {
            if (row == null || row.Band.Index != 0) return -1;
            for (int i = 0; i < View.Rows.Count; i++) if (View.Rows[i].DataBoundItem is DataRowView d && d.Row == row.DataRow) return i;
            return -1;
        }
        DataGridViewColumn ViewColumn(UltraGridColumn c) => View.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.DataPropertyName == c.Key);

        /// <summary>The active row: the view's current row for band 0, or the child row last activated.</summary>
        public UltraGridRow ActiveRow
        {
            get => activeChildRow ?? RowAt(View.CurrentCell?.RowIndex ?? -1);
            set
            {
                var old = ActiveRow;
                if (old == value) return;
                if (!RaiseRowChanging(old, value)) return;
                activeChildRow = value != null && value.Band.Index != 0 ? value : null;
                if (value != null && value.Band.Index == 0)
                {
                    int i = ViewIndex(value);
                    var col = View.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
                    if (i >= 0 && col != null) View.CurrentCell = View.Rows[i].Cells[col.Index];
                }
                else if (value == null && View.CurrentCell != null) { try { View.CurrentCell = null; } catch (InvalidOperationException) { } }
                if (activeChildRow != null || value == null) RaiseRowActivated();
            }
        }
        internal virtual bool RaiseRowChanging(UltraGridRow old, UltraGridRow value) => true;
        internal virtual void RaiseRowActivated() { }

        public UltraGridCell ActiveCell
        {
            get
            {
                if (activeChildRow != null) return activeChildCell?.Row == activeChildRow ? activeChildCell : null;
                var c = View.CurrentCell; if (c == null) return null;
                var row = RowAt(c.RowIndex); var col = ColumnAt(c.ColumnIndex);
                return row != null && col != null ? row.Cells[col] : null;
            }
            set
            {
                if (value == null) { try { View.CurrentCell = null; } catch (InvalidOperationException) { } return; }
                if (value.Row.Band.Index != 0) { ActiveRow = value.Row; activeChildCell = value; return; }
                activeChildRow = null;
                int i = ViewIndex(value.Row); var vc = ViewColumn(value.Column);
                if (i >= 0 && vc != null && vc.Visible) View.CurrentCell = View.Rows[i].Cells[vc.Index];
            }
        }
        UltraGridCell activeChildCell;

        void SyncSelection(bool rows)
        {
            if (syncing) return;
            syncing = true;
            try
            {
                if (rows) { View.ClearSelection(); foreach (var r in Selected.Rows.List) { int i = ViewIndex(r); if (i >= 0) View.Rows[i].Selected = true; } }
                else foreach (DataGridViewCell c in View.SelectedCells) if (!Selected.Cells.List.Any(x => ViewIndex(x.Row) == c.RowIndex && ViewColumn(x.Column)?.Index == c.ColumnIndex)) c.Selected = false;
                if (!rows) foreach (var x in Selected.Cells.List) { int i = ViewIndex(x.Row); var vc = ViewColumn(x.Column); if (i >= 0 && vc != null) View.Rows[i].Cells[vc.Index].Selected = true; }
            }
            finally { syncing = false; }
        }
        bool syncing;
        internal void ReadSelection()
        {
            if (syncing) return;
            Selected.Rows.List.RemoveAll(r => r.Band.Index == 0);
            foreach (DataGridViewRow r in View.SelectedRows) { var w = RowAt(r.Index); if (w != null) Selected.Rows.List.Add(w); }
            Selected.Cells.List.RemoveAll(c => c.Row.Band.Index == 0);
            if (View.SelectionMode == DataGridViewSelectionMode.CellSelect)
                foreach (DataGridViewCell c in View.SelectedCells) { var w = RowAt(c.RowIndex); var col = ColumnAt(c.ColumnIndex); if (w != null && col != null) Selected.Cells.List.Add(w.Cells[col]); }
        }

        static bool Off(DefaultableBoolean b1, DefaultableBoolean b2) => b1 == DefaultableBoolean.False || b2 == DefaultableBoolean.False;
        /// <summary>Brings the view in line with the layout: editing, deleting, selection, row selectors, column settings.</summary>
        internal void SyncView()
        {
            var o = DisplayLayout.Override; var b0 = DisplayLayout.Bands.Count > 0 ? DisplayLayout.Bands[0].Override : new UltraGridOverride();
            View.ReadOnly = Off(o.AllowUpdate, b0.AllowUpdate);
            View.AllowUserToDeleteRows = !Off(o.AllowDelete, b0.AllowDelete);
            View.RowHeadersVisible = !Off(o.RowSelectors, b0.RowSelectors);
            var click = b0.CellClickAction != 0 ? b0.CellClickAction : o.CellClickAction;
            View.SelectionMode = click == CellClickAction.RowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.RowHeaderSelect;
            var sel = b0.SelectTypeRow != 0 ? b0.SelectTypeRow : o.SelectTypeRow;
            View.MultiSelect = sel != SelectType.Single && sel != SelectType.None;
            View.AutoSizeColumnsMode = DisplayLayout.AutoFitStyle == AutoFitStyle.ResizeAllColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            if (o.RowSelectorWidth > 3) View.RowHeadersWidth = o.RowSelectorWidth;
            if (DisplayLayout.Bands.Count > 0) foreach (var c in DisplayLayout.Bands[0].Columns.List) SyncColumn(c);
        }
        internal void SyncColumn(UltraGridColumn c)
        {
            if (c.Band.Index != 0 || !DisplayLayout.Bands.List.Contains(c.Band)) return;
            var vc = ViewColumn(c); if (vc == null) return;
            vc.Visible = !c.Hidden;
            vc.HeaderText = c.Header.Caption;
            if (c.Width > 0) vc.Width = c.Width;
            vc.ReadOnly = c.CellActivation != Activation.AllowEdit;
            if (c.Format != null) vc.DefaultCellStyle.Format = c.Format;
            if (c.MaxLength > 0 && vc is DataGridViewTextBoxColumn tc) tc.MaxInputLength = c.MaxLength;
            vc.DisplayIndex = Math.Min(Math.Max(0, c.Header.VisiblePosition), View.Columns.Count - 1);
        }
    }

    /// <summary>The grid; raises its events from the DataGridView's own.</summary>
    public partial class UltraGrid : UltraGridBase
    {
        bool inLayout;
        public UltraGrid()
        {
            View.CellFormatting += (s, e) => Format(e);
            View.CellPainting += (s, e) => PaintCell(e);
            View.RowPostPaint += (s, e) => PaintSelector(e);
            View.CurrentCellChanged += (s, e) => { if (!inLayout) { AfterCellActivate?.Invoke(this, EventArgs.Empty); } };
            View.RowEnter += (s, e) => { if (!inLayout) BeginInvokeSafe(() => RaiseRowActivated()); };
            View.RowValidating += (s, e) => { if (!inLayout) { var c = new CancelEventArgs(); BeforeRowDeactivate?.Invoke(this, c); e.Cancel = c.Cancel; } };
            View.CellValidating += (s, e) =>
            {
                if (inLayout) return;
                var c = new CancelEventArgs(); BeforeCellDeactivate?.Invoke(this, c);
                if (!c.Cancel && View.IsCurrentCellInEditMode) { var x = new BeforeExitEditModeEventArgs(false); BeforeExitEditMode?.Invoke(this, x); c.Cancel = x.Cancel; }
                e.Cancel = c.Cancel;
            };
            View.CellBeginEdit += (s, e) => { var c = new CancelEventArgs(); BeforeEnterEditMode?.Invoke(this, c); e.Cancel = c.Cancel; };
            View.CurrentCellDirtyStateChanged += (s, e) => { var c = ActiveCell; if (c != null && View.IsCurrentCellDirty) CellChange?.Invoke(this, new CellEventArgs(c)); };
            View.CellValueChanged += (s, e) => { var r = RowAt(e.RowIndex); var col = ColumnAt(e.ColumnIndex); if (r != null && col != null && !inLayout) OnAfterCellUpdate(new CellEventArgs(r.Cells[col])); };
            View.CellDoubleClick += (s, e) => { var r = RowAt(e.RowIndex); var col = ColumnAt(e.ColumnIndex); if (r != null && col != null) DoubleClickCell?.Invoke(this, new DoubleClickCellEventArgs(r.Cells[col])); };
            View.SelectionChanged += (s, e) => { if (inLayout) return; ReadSelection(); AfterSelectChange?.Invoke(this, new AfterSelectChangeEventArgs(typeof(UltraGridRow))); };
            View.Sorted += (s, e) => { Touch(); if (DisplayLayout.Bands.Count > 0) AfterSortChange?.Invoke(this, new BandEventArgs(DisplayLayout.Bands[0])); };
            View.DataError += (s, e) => { var x = new ErrorEventArgs(e.Exception); Error?.Invoke(this, x); e.ThrowException = false; };
            View.UserDeletingRow += (s, e) =>
            {
                var r = RowAt(e.Row.Index); if (r == null) return;
                var x = new BeforeRowsDeletedEventArgs(new[] { r }, false); OnBeforeRowsDeleted(x); e.Cancel = x.Cancel;
            };
            View.UserDeletedRow += (s, e) => OnAfterRowsDeleted(EventArgs.Empty);
            View.CellMouseEnter += (s, e) =>
            {
                var el = RootElement; var rect = View.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                var hit = el.ElementFromPoint(new Point(rect.X + 1, rect.Y + 1)) ?? el;
                el.LastElementEntered = Entered = hit; MouseEnterElement?.Invoke(this, new UIElementEventArgs(hit));
            };
            View.CellMouseDown += (s, e) => (Entered as EmbeddableUIElementBase)?.OnMouseDown();
            View.CellMouseLeave += (s, e) => MouseLeaveElement?.Invoke(this, new UIElementEventArgs(RootElement));
            View.CellContentClick += (s, e) =>
            {
                var r = RowAt(e.RowIndex); var col = ColumnAt(e.ColumnIndex);
                if (r != null && col != null && (col.Style == ColumnStyle.Button || col.Style == ColumnStyle.EditButton)) ClickCellButton?.Invoke(this, new CellEventArgs(r.Cells[col]));
            };
        }
        void BeginInvokeSafe(Action a) { if (IsHandleCreated) BeginInvoke(a); else a(); }
        UltraGridRow lastActive;
        internal override void RaiseRowActivated()
        {
            var r = ActiveRow; if (r == lastActive) return;
            lastActive = r;
            if (r != null) AfterRowActivate?.Invoke(this, EventArgs.Empty);
        }
        internal override bool RaiseRowChanging(UltraGridRow old, UltraGridRow value)
        {
            if (old != null) { var c = new CancelEventArgs(); BeforeRowDeactivate?.Invoke(this, c); if (c.Cancel) return false; }
            if (value != null) BeforeRowActivate?.Invoke(this, new RowEventArgs(value));
            return true;
        }
        internal void Raise(Action<UltraGrid> a) => a(this);

        internal override void OnBound()
        {
            inLayout = true;
            try
            {
                lastActive = null;
                InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(DisplayLayout));
                if (InitializeRow != null)
                    foreach (var b in DisplayLayout.Bands.List)
                        foreach (DataRow r in b.Table.Rows) if (r.RowState != DataRowState.Deleted) InitializeRow(this, new InitializeRowEventArgs(b.Wrap(r), false));
            }
            finally { inLayout = false; }
        }
        public override void EndInit() { base.EndInit(); SyncView(); }

        void Format(DataGridViewCellFormattingEventArgs e)
        {
            var r = RowAt(e.RowIndex); var col = ColumnAt(e.ColumnIndex); if (r == null || col == null) return;
            var o = DisplayLayout.Override;
            // Only the back and fore colors, horizontal text alignment and font of these
            // appearances take effect, and the active and selected row appearances are not
            // applied, unlike UltraGrid, which applies them all.
            foreach (var a in new[] { DisplayLayout.Appearance, o.RowAppearance, e.RowIndex % 2 == 1 ? o.RowAlternateAppearance : null, col.CellAppearance, r.Appearance, r.Cells[col].Appearance })
            {
                if (a == null) continue;
                if (!a.BackColor.IsEmpty) e.CellStyle.BackColor = a.BackColor;
                if (!a.ForeColor.IsEmpty) e.CellStyle.ForeColor = a.ForeColor;
                if (a.TextHAlign != HAlign.Default) e.CellStyle.Alignment = a.TextHAlign == HAlign.Right ? DataGridViewContentAlignment.MiddleRight : a.TextHAlign == HAlign.Center ? DataGridViewContentAlignment.MiddleCenter : DataGridViewContentAlignment.MiddleLeft;
                var f = a.FontData.ToFont(e.CellStyle.Font ?? View.Font); if (f != null) e.CellStyle.Font = f;
            }
        }

        void PaintCell(DataGridViewCellPaintingEventArgs e)
        {
            // The draw filter is consulted only for data cells here; UltraGrid passes headers, row
            // selectors and every other element through it too.
            if (DrawFilter == null || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var r = RowAt(e.RowIndex); var col = ColumnAt(e.ColumnIndex); if (r == null || col == null) return;
            var root = new GridUIElement(this);
            var cell = new CellUIElement(new RowUIElement(root, View.GetRowDisplayRectangle(e.RowIndex, false), r), e.CellBounds, r.Cells[col]);
            var el = new EmbeddableUIElementBase(cell, e.CellBounds);
            var p = new UIElementDrawParams(el, e.Graphics, DrawPhase.BeforeDrawElement);
            var phases = DrawFilter.GetPhasesToFilter(ref p);
            e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
            bool skip = (phases & DrawPhase.BeforeDrawElement) != 0 && DrawFilter.DrawElement(DrawPhase.BeforeDrawElement, ref p);
            if (!skip && (phases & DrawPhase.AfterDrawImageBackground) != 0) { p = new UIElementDrawParams(el, e.Graphics, DrawPhase.AfterDrawImageBackground); DrawFilter.DrawElement(DrawPhase.AfterDrawImageBackground, ref p); }
            if (!skip) e.PaintContent(e.CellBounds);
            if ((phases & DrawPhase.AfterDrawElement) != 0) { p = new UIElementDrawParams(el, e.Graphics, DrawPhase.AfterDrawElement); DrawFilter.DrawElement(DrawPhase.AfterDrawElement, ref p); }
            e.Handled = true;
        }

        void PaintSelector(DataGridViewRowPostPaintEventArgs e)
        {
            // The creation filter is applied only to row selectors here, and only its text is
            // drawn, unlike UltraGrid, which runs every element through it.
            if (CreationFilter == null || !View.RowHeadersVisible) return;
            var r = RowAt(e.RowIndex); if (r == null) return;
            var rect = new Rectangle(e.RowBounds.X, e.RowBounds.Y, View.RowHeadersWidth, e.RowBounds.Height);
            var sel = new RowSelectorUIElement(new RowUIElement(new GridUIElement(this), e.RowBounds, r), rect, r);
            if (CreationFilter.BeforeCreateChildElements(sel)) return;
            var text = new TextUIElement(sel, Rectangle.Inflate(rect, -2, -1), "");
            CreationFilter.AfterCreateChildElements(text);
            CreationFilter.AfterCreateChildElements(sel);
            if (!string.IsNullOrEmpty(text.Text))
                TextRenderer.DrawText(e.Graphics, text.Text, View.RowHeadersDefaultCellStyle.Font ?? View.Font, text.Rect, View.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
        }

        public RowScrollRegion ActiveRowScrollRegion => new RowScrollRegion(this);
        public GridKeyActionMappings KeyActionMappings { get; } = new GridKeyActionMappings();
        public UltraGridRow GetRow(ChildRow child) { var l = Rows.List; return l.Count == 0 ? null : child == ChildRow.First ? l[0] : l[l.Count - 1]; }

        public bool PerformAction(UltraGridAction action) => PerformAction(action, false, false);
        /// <summary>Carries out the moves and edit-mode actions on the view, between BeforePerformAction and AfterPerformAction.</summary>
        public bool PerformAction(UltraGridAction action, bool shift, bool ctrl)
        {
            var b = new BeforeUltraGridPerformActionEventArgs(action); BeforePerformAction?.Invoke(this, b);
            if (b.Cancel) return false;
            var cur = View.CurrentCell; bool ok = true;
            void Go(int dr, int dc)
            {
                if (cur == null) { ok = false; return; }
                int r = cur.RowIndex + dr, c = cur.ColumnIndex;
                if (dc != 0)
                {
                    do { c += dc; if (c >= View.Columns.Count) { c = 0; r++; } else if (c < 0) { c = View.Columns.Count - 1; r--; } }
                    while (r >= 0 && r < View.Rows.Count && !View.Columns[c].Visible);
                }
                if (r < 0 || r >= View.Rows.Count) { ok = false; return; }
                View.CurrentCell = View.Rows[r].Cells[c];
            }
            // Actions with no case below, such as Cut, Paste, Undo, Redo, DeleteCells and the page
            // moves, do nothing and return false here, unlike UltraGrid, which carries them out.
            switch (action)
            {
                case UltraGridAction.EnterEditMode: case UltraGridAction.EnterEditModeAndDropdown: ok = cur != null && View.BeginEdit(true); break;
                case UltraGridAction.ExitEditMode: case UltraGridAction.CommitRow: ok = View.EndEdit(); break;
                case UltraGridAction.ToggleEditMode: ok = View.IsCurrentCellInEditMode ? View.EndEdit() : View.BeginEdit(true); break;
                case UltraGridAction.AboveCell: case UltraGridAction.AboveRow: case UltraGridAction.PrevRow: View.EndEdit(); Go(-1, 0); break;
                case UltraGridAction.BelowCell: case UltraGridAction.BelowRow: case UltraGridAction.NextRow: View.EndEdit(); Go(1, 0); break;
                case UltraGridAction.NextCell: case UltraGridAction.NextCellByTab: case UltraGridAction.NextCellInBand: View.EndEdit(); Go(0, 1); break;
                case UltraGridAction.PrevCell: case UltraGridAction.PrevCellByTab: case UltraGridAction.PrevCellInBand: View.EndEdit(); Go(0, -1); break;
                case UltraGridAction.FirstRowInBand: case UltraGridAction.FirstRowInGrid: if (View.Rows.Count > 0) ActiveRow = RowAt(0); else ok = false; break;
                case UltraGridAction.LastRowInBand: case UltraGridAction.LastRowInGrid: if (View.Rows.Count > 0) ActiveRow = RowAt(View.Rows.Count - 1); else ok = false; break;
                case UltraGridAction.DeleteRows: foreach (var r in Selected.Rows.List.ToList()) ok &= r.Delete(false); break;
                // Expanding only sets the flag and raises AfterRowExpanded; no child rows appear,
                // unlike UltraGrid, which shows them under the row.
                case UltraGridAction.ExpandRow: if (ActiveRow != null) { ActiveRow.Expanded = true; AfterRowExpanded?.Invoke(this, new RowEventArgs(ActiveRow)); } break;
                case UltraGridAction.CollapseRow: if (ActiveRow != null) ActiveRow.Expanded = false; break;
                case UltraGridAction.Copy: if (View.GetClipboardContent() is DataObject d) Clipboard.SetDataObject(d); break;
                case UltraGridAction.DeactivateCell: try { View.CurrentCell = null; } catch (InvalidOperationException) { ok = false; } break;
                default: ok = false; break;
            }
            AfterPerformAction?.Invoke(this, new AfterUltraGridPerformActionEventArgs(action));
            return ok;
        }

        /// <summary>
        /// The layout argument is ignored in this stub, and printing uses the view's columns as
        /// they stand, unlike UltraGrid, which prints with the layout it is given.
        /// </summary>
        public void Print(UltraGridLayout layout, PrintDocument doc) { Attach(doc); doc.Print(); }
        public void PrintPreview(UltraGridLayout layout, PrintDocument doc) { Attach(doc); using var d = new PrintPreviewDialog { Document = doc }; d.ShowDialog(); }
        public void Print() => Print(DisplayLayout, new UltraGridPrintDocument { Grid = this });
        void Attach(PrintDocument doc) { if (doc is UltraGridPrintDocument g) g.Grid = this; else new UltraGridPrintDocument { Grid = this }.AttachTo(doc); }

        internal void OnBeforeRowInsert(BeforeRowInsertEventArgs e) => BeforeRowInsert?.Invoke(this, e);
        internal void OnAfterRowInsert(RowEventArgs e) => AfterRowInsert?.Invoke(this, e);
        internal void OnInitializeRow(InitializeRowEventArgs e) => InitializeRow?.Invoke(this, e);
        internal void OnBeforeRowsDeleted(BeforeRowsDeletedEventArgs e) => BeforeRowsDeleted?.Invoke(this, e);
        internal void OnAfterRowsDeleted(EventArgs e) => AfterRowsDeleted?.Invoke(this, e);
        internal void OnAfterCellUpdate(CellEventArgs e) => AfterCellUpdate?.Invoke(this, e);

        public event EventHandler AfterCellActivate;
        public event CellEventHandler AfterCellListCloseUp;
        public event CellEventHandler AfterCellUpdate;
        public event AfterColPosChangedEventHandler AfterColPosChanged;
        public event AfterUltraGridPerformActionEventHandler AfterPerformAction;
        public event EventHandler AfterRowActivate;
        public event RowEventHandler AfterRowExpanded;
        public event AfterRowFilterChangedEventHandler AfterRowFilterChanged;
        public event RowEventHandler AfterRowInsert;
        public event EventHandler AfterRowsDeleted;
        public event AfterSelectChangeEventHandler AfterSelectChange;
        public event BandEventHandler AfterSortChange;
        public event CancelableCellEventHandler BeforeCellActivate;
        public event CancelEventHandler BeforeCellDeactivate;
        public event CancelableCellEventHandler BeforeCellListDropDown;
        public event BeforeCustomRowFilterDialogEventHandler BeforeCustomRowFilterDialog;
        public event CancelEventHandler BeforeEnterEditMode;
        public event BeforeExitEditModeEventHandler BeforeExitEditMode;
        public event BeforeMultiCellOperationEventHandler BeforeMultiCellOperation;
        public event BeforeUltraGridPerformActionEventHandler BeforePerformAction;
        public event RowEventHandler BeforeRowActivate;
        public event CancelEventHandler BeforeRowDeactivate;
        public event BeforeRowFilterChangedEventHandler BeforeRowFilterChanged;
        public event BeforeRowInsertEventHandler BeforeRowInsert;
        public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
        public event BeforeSelectChangeEventHandler BeforeSelectChange;
        public event BeforeSortChangeEventHandler BeforeSortChange;
        public event CellEventHandler CellChange;
        public event CellDataErrorEventHandler CellDataError;
        public event CellEventHandler CellListSelect;
        public event CellEventHandler ClickCellButton;
        public event DoubleClickCellEventHandler DoubleClickCell;
        public event ErrorEventHandler Error;
        public event ExternalSummaryValueRequestedEventHandler ExternalSummaryValueRequested;
        public event FilterRowEventHandler FilterRow;
        public event InitializeGroupByRowEventHandler InitializeGroupByRow;
        public event InitializeLayoutEventHandler InitializeLayout;
        public event InitializeRowEventHandler InitializeRow;
        public event UIElementEventHandler MouseEnterElement;
        public event UIElementEventHandler MouseLeaveElement;
        public event CancelEventHandler SelectionDrag;
    }

    /// <summary>Prints band 0 of its grid as a table of the visible columns, page by page.</summary>
    public partial class UltraGridPrintDocument : PrintDocument
    {
        int next;
        public UltraGridPrintDocument() { }
        public UltraGridPrintDocument(IContainer container) { container?.Add(this); }
        public UltraGrid Grid { get; set; }
        internal void AttachTo(PrintDocument doc) { doc.BeginPrint += (s, e) => next = 0; doc.PrintPage += (s, e) => PrintPageOf(e); }
        protected override void OnBeginPrint(PrintEventArgs e) { next = 0; base.OnBeginPrint(e); }
        protected override void OnPrintPage(PrintPageEventArgs e) { base.OnPrintPage(e); if (Grid != null) PrintPageOf(e); }
        void PrintPageOf(PrintPageEventArgs e)
        {
            var cols = Grid.View.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            var b = e.MarginBounds; float total = cols.Sum(c => c.Width); if (total <= 0) return;
            using var font = new Font("Arial", 8f); float h = font.GetHeight(e.Graphics) + 4, y = b.Top;
            void Line(Func<DataGridViewColumn, string> text, bool bold)
            {
                float x = b.Left;
                using var f = bold ? new Font(font, FontStyle.Bold) : null;
                foreach (var c in cols)
                {
                    float w = c.Width / total * b.Width;
                    e.Graphics.DrawString(text(c), f ?? font, Brushes.Black, new RectangleF(x, y, w - 2, h));
                    x += w;
                }
                y += h;
            }
            Line(c => c.HeaderText, true);
            while (next < Grid.View.Rows.Count && y + h <= b.Bottom) { int r = next++; Line(c => Convert.ToString(Grid.View.Rows[r].Cells[c.Index].FormattedValue), false); }
            e.HasMorePages = next < Grid.View.Rows.Count;
        }
    }

    /// <summary>Column chooser: a checked list of the source grid's band 0 columns; unchecking hides a column.</summary>
    public partial class UltraGridColumnChooser : UltraControlBase
    {
        readonly CheckedListBox list = new CheckedListBox { CheckOnClick = true };
        UltraGrid source;
        public UltraGridColumnChooser()
        {
            DisplayLayout = new UltraGridLayout(null); Host(list);
            list.ItemCheck += (s, e) => { if (list.Items[e.Index] is Item i) i.Col.Hidden = e.NewValue != CheckState.Checked; };
        }
        sealed class Item { public UltraGridColumn Col; public override string ToString() => Col.Header.Caption; }
        public UltraGridLayout DisplayLayout { get; }
        public UltraGrid SourceGrid { get => source; set { source = value; Fill(); } }
        public ColumnDisplayOrder ColumnDisplayOrder { get; set; }
        public MultipleBandSupport MultipleBandSupport { get; set; }
        public ColumnChooserStyle Style { get; set; }
        public string StyleLibraryName { get; set; }
        public string StyleSetName { get; set; }
        protected override void OnVisibleChanged(EventArgs e) { base.OnVisibleChanged(e); if (Visible) Fill(); }
        void Fill()
        {
            list.Items.Clear();
            // Only band 0's columns are listed, and Style and MultipleBandSupport are not read,
            // unlike UltraGridColumnChooser, which can also show the columns of child bands.
            if (source == null || source.DisplayLayout.Bands.Count == 0) return;
            var cols = source.DisplayLayout.Bands[0].Columns.List.AsEnumerable();
            if (ColumnDisplayOrder == ColumnDisplayOrder.Alphabetical) cols = cols.OrderBy(c => c.Header.Caption);
            foreach (var c in cols) list.Items.Add(new Item { Col = c }, !c.Hidden);
        }
    }

    public partial class InitializeLayoutEventArgs : EventArgs { public InitializeLayoutEventArgs(UltraGridLayout l) { Layout = l; } public UltraGridLayout Layout { get; } }
    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public partial class InitializeRowEventArgs : EventArgs { public InitializeRowEventArgs(UltraGridRow r, bool reInit) { Row = r; ReInitialize = reInit; } public UltraGridRow Row { get; } public bool ReInitialize { get; } }
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
    public partial class UltraGridGroupByRow : UltraGridRow { internal UltraGridGroupByRow(UltraGridBand b, DataRow r) : base(b, r) { } public string Description { get; set; } }
    public partial class InitializeGroupByRowEventArgs : EventArgs { public InitializeGroupByRowEventArgs(UltraGridGroupByRow r) { Row = r; } public UltraGridGroupByRow Row { get; } }
    public delegate void InitializeGroupByRowEventHandler(object sender, InitializeGroupByRowEventArgs e);
    public partial class RowEventArgs : EventArgs { public RowEventArgs(UltraGridRow r) { Row = r; } public UltraGridRow Row { get; } }
    public delegate void RowEventHandler(object sender, RowEventArgs e);
    public partial class CellEventArgs : EventArgs { public CellEventArgs(UltraGridCell c) { Cell = c; } public UltraGridCell Cell { get; } }
    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public partial class CancelableCellEventArgs : CancelEventArgs { public CancelableCellEventArgs(UltraGridCell c) { Cell = c; } public UltraGridCell Cell { get; } }
    public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);
    public partial class DoubleClickCellEventArgs : EventArgs { public DoubleClickCellEventArgs(UltraGridCell c) { Cell = c; } public UltraGridCell Cell { get; } }
    public delegate void DoubleClickCellEventHandler(object sender, DoubleClickCellEventArgs e);
    public partial class BandEventArgs : EventArgs { public BandEventArgs(UltraGridBand b) { Band = b; } public UltraGridBand Band { get; } }
    public delegate void BandEventHandler(object sender, BandEventArgs e);
    public partial class AfterColPosChangedEventArgs : EventArgs
    {
        public AfterColPosChangedEventArgs(PosChanged t, ColumnHeader[] h) { ColumnPosChangedType = t; ColumnHeaders = h; }
        public PosChanged ColumnPosChangedType { get; }
        public ColumnHeader[] ColumnHeaders { get; }
    }
    public delegate void AfterColPosChangedEventHandler(object sender, AfterColPosChangedEventArgs e);
    public partial class AfterRowFilterChangedEventArgs : EventArgs { public UltraGridColumn Column { get; internal set; } }
    public delegate void AfterRowFilterChangedEventHandler(object sender, AfterRowFilterChangedEventArgs e);
    public partial class BeforeRowFilterChangedEventArgs : CancelEventArgs { public UltraGridColumn Column { get; internal set; } }
    public delegate void BeforeRowFilterChangedEventHandler(object sender, BeforeRowFilterChangedEventArgs e);
    public partial class AfterSelectChangeEventArgs : EventArgs { public AfterSelectChangeEventArgs(Type t) { Type = t; } public Type Type { get; } }
    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
    public partial class BeforeSelectChangeEventArgs : CancelEventArgs { public BeforeSelectChangeEventArgs(Selected s) { NewSelections = s; } public Selected NewSelections { get; } }
    public delegate void BeforeSelectChangeEventHandler(object sender, BeforeSelectChangeEventArgs e);
    public partial class AfterUltraGridPerformActionEventArgs : EventArgs { public AfterUltraGridPerformActionEventArgs(UltraGridAction a) { UltraGridAction = a; } public UltraGridAction UltraGridAction { get; } }
    public delegate void AfterUltraGridPerformActionEventHandler(object sender, AfterUltraGridPerformActionEventArgs e);
    public partial class BeforeUltraGridPerformActionEventArgs : CancelEventArgs { public BeforeUltraGridPerformActionEventArgs(UltraGridAction a) { UltraGridAction = a; } public UltraGridAction UltraGridAction { get; } }
    public delegate void BeforeUltraGridPerformActionEventHandler(object sender, BeforeUltraGridPerformActionEventArgs e);
    public partial class BeforeCustomRowFilterDialogEventArgs : CancelEventArgs { public BeforeCustomRowFilterDialogEventArgs(UltraGridColumn c) { Column = c; } public UltraGridColumn Column { get; } }
    public delegate void BeforeCustomRowFilterDialogEventHandler(object sender, BeforeCustomRowFilterDialogEventArgs e);
    public partial class BeforeExitEditModeEventArgs : CancelEventArgs { public BeforeExitEditModeEventArgs(bool cancellingEdit) { CancellingEditOperation = cancellingEdit; } public bool CancellingEditOperation { get; } }
    public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);
    public partial class BeforeMultiCellOperationEventArgs : CancelEventArgs { public BeforeMultiCellOperationEventArgs(MultiCellOperation op) { Operation = op; } public MultiCellOperation Operation { get; } }
    public delegate void BeforeMultiCellOperationEventHandler(object sender, BeforeMultiCellOperationEventArgs e);
    public partial class BeforeRowInsertEventArgs : CancelEventArgs { public BeforeRowInsertEventArgs(UltraGridBand b, UltraGridRow parent) { Band = b; ParentRow = parent; } public UltraGridBand Band { get; } public UltraGridRow ParentRow { get; } }
    public delegate void BeforeRowInsertEventHandler(object sender, BeforeRowInsertEventArgs e);
    public partial class BeforeRowsDeletedEventArgs : CancelEventArgs { public BeforeRowsDeletedEventArgs(UltraGridRow[] rows, bool prompt) { Rows = rows; DisplayPromptMsg = prompt; } public UltraGridRow[] Rows { get; } public bool DisplayPromptMsg { get; set; } }
    public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);
    public partial class BeforeSortChangeEventArgs : CancelEventArgs { public BeforeSortChangeEventArgs(UltraGridBand b, SortedColumnsCollection s) { Band = b; SortedColumns = s; } public UltraGridBand Band { get; } public SortedColumnsCollection SortedColumns { get; } }
    public delegate void BeforeSortChangeEventHandler(object sender, BeforeSortChangeEventArgs e);
    public partial class CellDataErrorEventArgs : EventArgs { public bool RaiseErrorEvent { get; set; } = true; public bool StayInEditMode { get; set; } }
    public delegate void CellDataErrorEventHandler(object sender, CellDataErrorEventArgs e);
    public partial class ErrorEventArgs : CancelEventArgs { public ErrorEventArgs(Exception ex) { Exception = ex; ErrorText = ex?.Message; } public Exception Exception { get; } public string ErrorText { get; set; } }
    public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);
    public partial class ExternalSummaryValueEventArgs : EventArgs { public ExternalSummaryValueEventArgs(SummaryValue v) { SummaryValue = v; } public SummaryValue SummaryValue { get; } }
    public delegate void ExternalSummaryValueRequestedEventHandler(object sender, ExternalSummaryValueEventArgs e);
    public partial class FilterRowEventArgs : EventArgs { public FilterRowEventArgs(UltraGridRow r) { Row = r; } public UltraGridRow Row { get; } public bool RowFilteredOut { get; set; } }
    public delegate void FilterRowEventHandler(object sender, FilterRowEventArgs e);
}
