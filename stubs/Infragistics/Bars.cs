// Stand-in for the Infragistics toolbars, tab control, dock manager, tree and explorer bar: toolbars drawn
// as ToolStrip buttons that raise ToolClick, tabs on a TabControl, the tree on a TreeView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Top, Bottom, Left, Right, Floating }
    public enum DropDownPosition { Default, BelowExclusionRect, AboveExclusionRect, LeftOfExclusionRect, RightOfExclusionRect }
    public enum MultiMonitorDropDownBehavior { Default, AllowDropDownsToSpanMonitors, PreventDropDownsFromSpanningMonitors }
    public enum StateButtonMenuDisplayStyle { Default, DisplayCheckmark, DisplayToolImage }
    public enum ToolbarStyle { Default, Office2000, OfficeXP, Office2003, VisualStudio2005, Office2007, Office2010 }

    public partial class AppearanceHolder { public Appearance Appearance { get; set; } = new Appearance(); }
    public partial class InstanceProps
    {
        internal ToolBase Tool;
        bool first; DefaultableBoolean visible;
        public bool IsFirstInGroup { get => first; set { first = value; Tool?.Changed(); } }
        public DefaultableBoolean Visible { get => visible; set { visible = value; Tool?.Changed(); } }
    }
    public partial class SharedProps
    {
        internal ToolBase Tool;
        string caption, tip; bool visible = true; bool enabled = true;
        public AppearanceHolder AppearancesSmall { get; } = new AppearanceHolder();
        public AppearanceHolder AppearancesLarge { get; } = new AppearanceHolder();
        public string Caption { get => caption; set { caption = value; Tool?.Changed(); } }
        public string ToolTipText { get => tip; set { tip = value; Tool?.Changed(); } }
        public bool Visible { get => visible; set { visible = value; Tool?.Changed(); } }
        public bool Enabled { get => enabled; set { enabled = value; Tool?.Changed(); } }
    }

    /// <summary>A tool; instances on toolbars take their shared settings from the manager's tool of the same key.</summary>
    public abstract partial class ToolBase
    {
        readonly SharedProps own;
        protected ToolBase(string key) { Key = key; own = new SharedProps { Tool = this }; InstanceProps = new InstanceProps { Tool = this }; }
        public string Key { get; }
        public object Tag { get; set; }
        public InstanceProps InstanceProps { get; }
        public UltraToolbarsManager ToolbarsManager { get; internal set; }
        internal ToolBase Root => ToolbarsManager != null && ToolbarsManager.Tools.Exists(Key) ? ToolbarsManager.Tools[Key] : this;
        public SharedProps SharedProps => Root.own;
        public SharedProps SharedPropsInternal => own;
        internal void Changed() => ToolbarsManager?.Refresh();
    }
    public partial class ButtonTool : ToolBase { public ButtonTool(string key) : base(key) { } }
    public partial class StateButtonTool : ToolBase
    {
        bool check;
        public StateButtonTool(string key) : base(key) { }
        public StateButtonTool(string key, string optionSetKey) : base(key) { OptionSetKey = optionSetKey; }
        public string OptionSetKey { get; }
        public bool Checked { get => ((StateButtonTool)Root).check; set { var r = (StateButtonTool)Root; r.check = value; if (value && OptionSetKey != null && ToolbarsManager != null) foreach (var t in ToolbarsManager.Tools.List.OfType<StateButtonTool>()) if (t != r && t.OptionSetKey == OptionSetKey) t.check = false; Changed(); } }
        /// <summary>
        /// MenuDisplayStyle is only stored. A checked state button in a menu always shows as a
        /// checkmarked menu item, whereas Infragistics can show the tool's image instead.
        /// </summary>
        public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }
    }
    public partial class PopupControlContainerTool : ToolBase { public PopupControlContainerTool(string key) : base(key) { } public string ControlName { get; set; } }
    public partial class PopupMenuTool : ToolBase
    {
        public PopupMenuTool(string key) : base(key) { Tools = new ToolsCollection(null) { OwnerTool = this }; }
        public ToolsCollection Tools { get; }
        internal ToolsCollection Items => Root is PopupMenuTool p && p.Tools.Count > 0 ? p.Tools : Tools;
        /// <summary>Shows the menu's tools as a context menu; a click raises the manager's ToolClick.</summary>
        public void ShowPopup(Point location, Rectangle exclusionRect, DropDownPosition position, Control owner)
        {
            // The exclusionRect, position and owner arguments are not read, so the menu always
            // opens at location. Infragistics places the popup relative to the exclusion rectangle
            // and the drop-down position.
            var m = new ContextMenuStrip();
            foreach (ToolBase t in Items) if (t.SharedProps.Visible) m.Items.Add(ToolbarsManager?.MenuItem(t) ?? new ToolStripMenuItem(t.SharedProps.Caption ?? t.Key));
            m.Show(location);
        }
        public void ShowPopup(Point location) => ShowPopup(location, Rectangle.Empty, DropDownPosition.Default, null);
    }

    public partial class ToolsCollection : IEnumerable
    {
        internal readonly List<ToolBase> List = new List<ToolBase>();
        internal UltraToolbarsManager Manager; internal PopupMenuTool OwnerTool;
        internal ToolsCollection(UltraToolbarsManager m) { Manager = m; }
        internal UltraToolbarsManager M => Manager ?? OwnerTool?.ToolbarsManager;
        public void AddRange(ToolBase[] tools) { foreach (var t in tools) { List.Add(t); if (M != null) t.ToolbarsManager = M; } M?.Refresh(); }
        public ToolBase Add(ToolBase t) { AddRange(new[] { t }); return t; }
        public int Count => List.Count;
        public bool Exists(string key) => List.Any(t => t.Key == key);
        public ToolBase this[string key] => List.FirstOrDefault(t => t.Key == key) ?? throw new ArgumentException("Key not found: " + key);
        public ToolBase this[int i] => List[i];
        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }

    public partial class UltraToolbar
    {
        public UltraToolbar(string key) { Key = key; NonInheritedTools = new ToolsCollection(null); }
        public string Key { get; }
        public string Text { get; set; }
        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public DockedPosition DockedPosition { get; set; }
        /// <summary>
        /// FloatingLocation and FloatingSize are not read. A Floating toolbar never gets a window
        /// of its own, as it does in Infragistics. It shows only in a dock area whose own position
        /// is set to Floating, and that area docks to the right.
        /// </summary>
        public Point FloatingLocation { get; set; }
        public Size FloatingSize { get; set; }
        public bool Visible { get; set; } = true;
        public ToolsCollection NonInheritedTools { get; }
        public ToolsCollection Tools => NonInheritedTools;
    }
    public partial class ToolbarsCollection : IEnumerable
    {
        internal readonly List<UltraToolbar> List = new List<UltraToolbar>();
        internal UltraToolbarsManager Manager;
        public void AddRange(UltraToolbar[] t) { foreach (var x in t) { List.Add(x); x.NonInheritedTools.Manager = Manager; foreach (ToolBase tool in x.NonInheritedTools) tool.ToolbarsManager = Manager; } Manager.Refresh(); }
        public int Count => List.Count;
        public UltraToolbar this[int i] => List[i];
        public UltraToolbar this[string key] => List.First(t => t.Key == key);
        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }

    public partial class ToolClickEventArgs : EventArgs
    {
        /// <summary>
        /// The item argument is dropped, and these args carry no list item. In Infragistics,
        /// ToolClickEventArgs also exposes the clicked ListToolItem.
        /// </summary>
        public ToolClickEventArgs(ToolBase tool, ListToolItem item = null) { Tool = tool; }
        public ToolBase Tool { get; }
    }
    public partial class ListToolItem { }
    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    /// <summary>A dock area of the form: shows the manager's toolbars docked at its position as ToolStrips.</summary>
    public partial class UltraToolbarsDockArea : Control
    {
        UltraToolbarsManager manager; DockedPosition pos;
        public DockedPosition DockedPosition
        {
            get => pos;
            set { pos = value; Dock = value == DockedPosition.Top ? DockStyle.Top : value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left : DockStyle.Right; Build(); }
        }
        public UltraToolbarsManager ToolbarsManager { get => manager; set { manager?.Areas.Remove(this); manager = value; manager?.Areas.Add(this); Build(); } }
        internal void Build()
        {
            SuspendLayout();
            foreach (Control c in Controls.Cast<Control>().ToList()) { Controls.Remove(c); c.Dispose(); }
            var bars = manager == null ? new List<UltraToolbar>() : manager.Toolbars.List.Where(b => b.Visible && b.DockedPosition == pos).OrderByDescending(b => b.DockedRow).ThenByDescending(b => b.DockedColumn).ToList();
            bool vertical = pos == DockedPosition.Left || pos == DockedPosition.Right;
            foreach (var bar in bars)
            {
                var strip = new ToolStrip { Dock = vertical ? DockStyle.Left : DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, Text = bar.Text, ImageList = manager.ImageListSmall };
                if (vertical) strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                foreach (ToolBase t in bar.NonInheritedTools)
                {
                    if (!t.SharedProps.Visible || t.InstanceProps.Visible == DefaultableBoolean.False) continue;
                    if (t.InstanceProps.IsFirstInGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                    strip.Items.Add(manager.StripItem(t));
                }
                Controls.Add(strip);
            }
            if (bars.Count > 0) { var size = Controls.Cast<Control>().Aggregate(0, (a, c) => a + (vertical ? c.PreferredSize.Width : c.PreferredSize.Height)); if (vertical) Width = size; else Height = size; }
            else if (vertical) Width = 0; else Height = 0;
            ResumeLayout();
        }
    }

    /// <summary>Toolbars manager: keeps the tools and toolbars, rebuilds its dock areas when they change.</summary>
    public partial class UltraToolbarsManager : Component, ISupportInitialize
    {
        internal readonly List<UltraToolbarsDockArea> Areas = new List<UltraToolbarsDockArea>();
        int init;
        public UltraToolbarsManager() { Tools = new ToolsCollection(this); Toolbars = new ToolbarsCollection { Manager = this }; }
        public UltraToolbarsManager(IContainer c) : this() { c?.Add(this); }
        public ToolsCollection Tools { get; }
        public ToolbarsCollection Toolbars { get; }
        public int DesignerFlags { get; set; }
        /// <summary>
        /// DockWithinContainer, ImageTransparentColor, MultiMonitorDropDownBehavior,
        /// ShowFullMenusDelay, ShowQuickCustomizeButton and Style are only stored. Every toolbar is
        /// drawn as a plain ToolStrip, unlike Infragistics, which applies these settings.
        /// </summary>
        public Control DockWithinContainer { get; set; }
        public ImageList ImageListSmall { get; set; }
        /// <summary>
        /// ImageListLarge and the large appearances are never read, so every button and menu item
        /// shows the small image. In Infragistics, tools can display large images.
        /// </summary>
        public ImageList ImageListLarge { get; set; }
        public Color ImageTransparentColor { get; set; }
        public MultiMonitorDropDownBehavior MultiMonitorDropDownBehavior { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public bool ShowQuickCustomizeButton { get; set; }
        public ToolbarStyle Style { get; set; }
        public event ToolClickEventHandler ToolClick;
        public void BeginInit() => init++;
        public void EndInit() { if (--init <= 0) { init = 0; Refresh(); } }
        internal void Refresh() { if (init == 0) foreach (var a in Areas) a.Build(); }
        /// <summary>Raises ToolClick for the tool, as a click on its button does.</summary>
        public void OnToolClick(ToolBase tool) => ToolClick?.Invoke(this, new ToolClickEventArgs(tool));

        Image ImageOf(ToolBase t)
        {
            var img = t.Root.SharedPropsInternal.AppearancesSmall.Appearance.Image ?? t.SharedPropsInternal.AppearancesSmall.Appearance.Image;
            if (img is Image i) return i;
            if (img is int n && ImageListSmall != null && n >= 0 && n < ImageListSmall.Images.Count) return ImageListSmall.Images[n];
            return null;
        }
        internal ToolStripItem StripItem(ToolBase t)
        {
            var sp = t.SharedProps; string text = sp.Caption ?? t.Key;
            if (t is PopupMenuTool p)
            {
                var dd = new ToolStripDropDownButton(text, ImageOf(t)) { ToolTipText = sp.ToolTipText, Enabled = sp.Enabled };
                foreach (ToolBase c in p.Items) if (c.SharedProps.Visible) dd.DropDownItems.Add(MenuItem(c));
                return dd;
            }
            var b = new ToolStripButton(text, ImageOf(t)) { ToolTipText = sp.ToolTipText, Enabled = sp.Enabled, Tag = t };
            if (b.Image != null) b.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            if (t is StateButtonTool s) b.Checked = s.Checked;
            b.Click += (o, e) => Click(t);
            return b;
        }
        internal ToolStripItem MenuItem(ToolBase t)
        {
            var sp = t.SharedProps;
            var mi = new ToolStripMenuItem(sp.Caption ?? t.Key, ImageOf(t)) { ToolTipText = sp.ToolTipText, Enabled = sp.Enabled, Tag = t };
            if (t is StateButtonTool s) mi.Checked = s.Checked;
            if (t is PopupMenuTool p) foreach (ToolBase c in p.Items) { if (c.SharedProps.Visible) mi.DropDownItems.Add(MenuItem(c)); }
            else mi.Click += (o, e) => Click(t);
            return mi;
        }
        void Click(ToolBase t)
        {
            if (t is StateButtonTool s) s.Checked = s.OptionSetKey != null || !s.Checked;
            OnToolClick(t);
        }
        /// <summary>Gives the control a context menu made from the popup menu tool with that key.</summary>
        public void SetContextMenuUltra(Control control, string popupMenuKey)
        {
            control.MouseUp += (s, e) =>
            {
                if (e.Button != MouseButtons.Right || !Tools.Exists(popupMenuKey)) return;
                var p = (PopupMenuTool)Tools[popupMenuKey];
                p.ShowPopup(control.PointToScreen(e.Location), Rectangle.Empty, DropDownPosition.Default, control);
            };
        }
    }
}

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle { Default, Flat, Wizard, Excel, PropertyPage, Office2007Ribbon, Dropdown }
    public enum ViewStyle { Default, Standard, Office2003, VisualStudio2005, Office2007 }

    public partial class UltraTabPageControl : Panel { internal UltraTab Tab; }
    public partial class UltraTabSharedControlsPage : UltraTabPageControl { }

    public partial class UltraTab
    {
        string text; UltraTabPageControl page;
        internal UltraTabControl Owner; internal readonly TabPage Page = new TabPage();
        public UltraTab() { }
        public UltraTab(string key, string text) { Key = key; Text = text; }
        public string Key { get; set; }
        public string Text { get => text; set { text = value; Page.Text = value ?? ""; } }
        public Appearance Appearance { get; set; } = new Appearance();
        public int Index => Owner?.Tabs.List.IndexOf(this) ?? -1;
        public UltraTabPageControl TabPage { get => page; set { page = value; if (value != null) { value.Tab = this; Owner?.Place(this); } } }
        public bool Selected { get => Owner?.SelectedTab == this; set { if (value && Owner != null) Owner.SelectedTab = this; } }
        /// <summary>
        /// Visible is only stored: a hidden tab keeps its page on the strip. Infragistics takes a
        /// tab that is not visible out of the tab row.
        /// </summary>
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
    }
    public partial class UltraTabsCollection : IEnumerable
    {
        internal readonly List<UltraTab> List = new List<UltraTab>();
        internal UltraTabControl Owner;
        public void AddRange(UltraTab[] tabs) { foreach (var t in tabs) Add(t); }
        public UltraTab Add(UltraTab t) { List.Add(t); t.Owner = Owner; Owner.Strip.TabPages.Add(t.Page); Owner.Place(t); return t; }
        public UltraTab Add(string key, string text) => Add(new UltraTab(key, text));
        public int Count => List.Count;
        public UltraTab this[int i] => List[i];
        public UltraTab this[string key] => List.FirstOrDefault(t => t.Key == key) ?? throw new ArgumentException("Key not found: " + key);
        public bool Exists(string key) => List.Any(t => t.Key == key);
        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }
    public partial class SelectedTabChangedEventArgs : EventArgs
    {
        public SelectedTabChangedEventArgs(UltraTab previous, UltraTab tab) { PreviousSelectedTab = previous; Tab = tab; }
        public UltraTab Tab { get; }
        public UltraTab PreviousSelectedTab { get; }
    }
    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);
    public partial class ActiveTabChangingEventArgs : CancelEventArgs { public ActiveTabChangingEventArgs(UltraTab t) { Tab = t; } public UltraTab Tab { get; } }
    public delegate void ActiveTabChangingEventHandler(object sender, ActiveTabChangingEventArgs e);

    /// <summary>Tab control on a TabControl: each UltraTab is a TabPage that holds its UltraTabPageControl.</summary>
    public partial class UltraTabControl : Control, ISupportInitialize
    {
        internal readonly TabControl Strip = new TabControl { Dock = DockStyle.Fill };
        UltraTab last;
        public UltraTabControl()
        {
            Tabs = new UltraTabsCollection { Owner = this };
            Controls.Add(Strip);
            Strip.Selecting += (s, e) =>
            {
                var t = TabOf(e.TabPage); if (t == null) return;
                var a = new ActiveTabChangingEventArgs(t); ActiveTabChanging?.Invoke(this, a); e.Cancel = a.Cancel;
            };
            Strip.SelectedIndexChanged += (s, e) => { var t = SelectedTab; var prev = last; last = t; SelectedTabChanged?.Invoke(this, new SelectedTabChangedEventArgs(prev, t)); ActiveTabChanged?.Invoke(this, EventArgs.Empty); };
        }
        UltraTab TabOf(TabPage p) => Tabs.List.FirstOrDefault(t => t.Page == p);
        internal void Place(UltraTab t)
        {
            if (t.TabPage == null || t.Owner != this) return;
            t.TabPage.Dock = DockStyle.Fill; t.TabPage.Visible = true;
            if (t.TabPage.Parent != t.Page) t.Page.Controls.Add(t.TabPage);
        }
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The shared controls page is hidden here, so its controls appear on no tab. In
            // Infragistics they show on every tab.
            if (e.Control is UltraTabSharedControlsPage sp) sp.Visible = false;
            else if (e.Control is UltraTabPageControl p && p.Tab?.Owner == this) BeginInvokeOrNow(() => Place(p.Tab));
        }
        void BeginInvokeOrNow(Action a) { if (IsHandleCreated) BeginInvoke(a); else a(); }
        public UltraTabsCollection Tabs { get; }
        public UltraTab SelectedTab
        {
            get => Strip.SelectedIndex >= 0 ? TabOf(Strip.SelectedTab) : null;
            set { if (value?.Owner == this) Strip.SelectedTab = value.Page; }
        }
        public UltraTab ActiveTab { get => SelectedTab; set => SelectedTab = value; }
        public ImageList ImageList { get => Strip.ImageList; set => Strip.ImageList = value; }
        public Color ImageTransparentColor { get; set; }
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }
        /// <summary>
        /// Style, ViewStyle, UseAppStyling and ImageTransparentColor are only stored, and the tabs
        /// are always drawn as a standard TabControl.
        /// </summary>
        public UltraTabControlStyle Style { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public bool UseAppStyling { get; set; }
        public event SelectedTabChangedEventHandler SelectedTabChanged;
        public event ActiveTabChangingEventHandler ActiveTabChanging;
        public event EventHandler ActiveTabChanged;
        public void BeginInit() { }
        public void EndInit()
        {
            foreach (var t in Tabs.List) Place(t);
            // An Appearance.Image becomes the page's ImageIndex only when it is an integer, and
            // only at EndInit. An Image object, or a change made later, never shows. The
            // Infragistics Appearance.Image accepts either an image or an index.
            foreach (var t in Tabs.List) if (t.Appearance.Image is int i) t.Page.ImageIndex = i;
        }
    }
}

namespace Infragistics.Win.UltraWinDock
{
    public enum DockAreaLayoutStyle { FillContainer, Separated }
    public partial class DockablePaneBase { public string Key { get; set; } public string Text { get; set; } }
    public partial class DockableControlPane : DockablePaneBase
    {
        public DockableControlPane() { }
        public DockableControlPane(Control c) { Control = c; }
        public Control Control { get; set; }
    }
    /// <summary>Dock manager: keeps its settings; the panes stay where the form placed them.</summary>
    public partial class UltraDockManager : Component, ISupportInitialize
    {
        public UltraDockManager() { }
        public UltraDockManager(IContainer c) { c?.Add(this); }
        public ContainerControl HostControl { get; set; }
        public ImageList ImageList { get; set; }
        public Color ImageTransparentColor { get; set; }
        public DockAreaLayoutStyle LayoutStyle { get; set; }
        public bool ShowCloseButton { get; set; }
        public DefaultableBoolean ShowMenuButton { get; set; }
        public bool ShowPinButton { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        /// <summary>
        /// BeginInit and EndInit do nothing. None of the settings above creates, docks, pins,
        /// closes or lays out a pane, unlike the Infragistics dock manager.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
    public partial class AutoHideControl : Control { public UltraDockManager Owner { get; set; } }
    public partial class UnpinnedTabArea : Control { public UltraDockManager Owner { get; set; } }
}

namespace Infragistics.Win.UltraWinTree
{
    public enum NodePosition { Next, Previous, First, Last }
    public enum SelectType { Default, None, Single, SingleAutoDrag, Extended, ExtendedAutoDrag }

    public partial class NotificationBadgeSettings
    {
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean DisplayShadow { get; set; }
        public Infragistics.Win.Notifications.DisplayArea PreferredDisplayArea { get; set; }
        public Infragistics.Win.Notifications.DisplayPosition PreferredDisplayPosition { get; set; }
    }
    public partial class Override
    {
        public Appearance NodeAppearance { get; set; } = new Appearance();
        public NotificationBadgeSettings NotificationBadgeSettings { get; } = new NotificationBadgeSettings();
        /// <summary>
        /// SelectionType is only stored: the TreeView always selects a single node, so extended
        /// multi-node selection is not available as it is in Infragistics.
        /// </summary>
        public SelectType SelectionType { get; set; }
    }
    public partial class NodeImagesCollection : CollectionBase
    {
        internal Action Changed;
        public int Add(object image) => List.Add(image);
        public object this[int i] => List[i];
        protected override void OnInsertComplete(int index, object value) => Changed?.Invoke();
        protected override void OnClearComplete() => Changed?.Invoke();
    }

    public partial class TreeNodesCollection : IEnumerable
    {
        readonly TreeNodeCollection nodes; readonly UltraTreeNode parent;
        internal TreeNodesCollection(TreeNodeCollection n, UltraTreeNode p) { nodes = n; parent = p; }
        static UltraTreeNode W(TreeNode n) => (UltraTreeNode)n.Tag;
        public UltraTreeNode Add(UltraTreeNode n) { nodes.Add(n.Node); return n; }
        public UltraTreeNode Add(string key, string text) => Add(new UltraTreeNode(key, text));
        public UltraTreeNode Add(string text) => Add(new UltraTreeNode(null, text));
        public void AddRange(UltraTreeNode[] n) { foreach (var x in n) Add(x); }
        public void Insert(int index, UltraTreeNode n) => nodes.Insert(index, n.Node);
        public void Clear() => nodes.Clear();
        public void Remove(UltraTreeNode n) => nodes.Remove(n.Node);
        public int Count => nodes.Count;
        public UltraTreeNode this[int i] => W(nodes[i]);
        public UltraTreeNode this[string key] => nodes.Cast<TreeNode>().Select(W).FirstOrDefault(x => x.Key == key);
        public bool Exists(string key) => this[key] != null;
        public IEnumerator GetEnumerator() => nodes.Cast<TreeNode>().Select(W).ToList().GetEnumerator();
    }

    /// <summary>A node over a TreeNode (whose Tag points back here).</summary>
    public partial class UltraTreeNode
    {
        internal readonly TreeNode Node = new TreeNode();
        string text, badge; Override ov;
        public UltraTreeNode() { Node.Tag = this; LeftImages.Changed = UpdateImage; }
        public UltraTreeNode(string key, string text) : this() { Key = key; Text = text; }
        public string Key { get => Node.Name; set => Node.Name = value ?? ""; }
        public string Text { get => text; set { text = value; Show(); } }
        public string NotificationBadgeText { get => badge; set { badge = value; Show(); } }
        /// <summary>
        /// The badge is written into the inner TreeNode's text in parentheses, and
        /// NotificationBadgeSettings is never read. Infragistics draws the badge separately from
        /// the node text, styled by those settings.
        /// </summary>
        void Show() => Node.Text = string.IsNullOrEmpty(badge) ? text ?? "" : (text ?? "") + " (" + badge + ")";
        public object Tag { get; set; }
        public bool Expanded { get => Node.IsExpanded; set { if (value) Node.Expand(); else Node.Collapse(); } }
        public bool Selected
        {
            get => Node.TreeView?.SelectedNode == Node;
            set { if (value && Node.TreeView != null) Node.TreeView.SelectedNode = Node; else if (!value && Selected) Node.TreeView.SelectedNode = null; }
        }
        public bool HasNodes => Node.Nodes.Count > 0;
        public bool IsRootLevelNode => Node.Parent == null;
        public int Level => Node.Level;
        public int Index => Node.Index;
        public UltraTreeNode Parent => (UltraTreeNode)Node.Parent?.Tag;
        public TreeNodesCollection Nodes => new TreeNodesCollection(Node.Nodes, this);
        public NodeImagesCollection LeftImages { get; } = new NodeImagesCollection();
        public Override Override { get => ov ??= new Override(); set => ov = value; }
        public UltraTree Control => Node.TreeView?.Parent as UltraTree;
        public Rectangle Bounds => Node.Bounds;
        internal void UpdateImage()
        {
            var tv = Node.TreeView; if (tv == null || LeftImages.Count == 0) return;
            var img = LeftImages[0];
            if (img is int i) { Node.ImageIndex = Node.SelectedImageIndex = i; return; }
            if (img is Image im)
            {
                tv.ImageList ??= new ImageList { ColorDepth = ColorDepth.Depth32Bit };
                int ix = tv.ImageList.Images.IndexOf(im); if (ix < 0) { tv.ImageList.Images.Add(im); ix = tv.ImageList.Images.Count - 1; }
                Node.ImageIndex = Node.SelectedImageIndex = ix;
            }
        }
        internal void ApplyAppearance(Override treeOverride)
        {
            var a = ov?.NodeAppearance ?? treeOverride?.NodeAppearance;
            if (a != null)
            {
                if (!a.BackColor.IsEmpty) Node.BackColor = a.BackColor;
                if (!a.ForeColor.IsEmpty) Node.ForeColor = a.ForeColor;
                if (a.FontData.Bold == DefaultableBoolean.True && Node.TreeView != null) Node.NodeFont = new Font(Node.TreeView.Font, FontStyle.Bold);
            }
            UpdateImage();
            foreach (TreeNode c in Node.Nodes) ((UltraTreeNode)c.Tag).ApplyAppearance(treeOverride);
        }
        public void Remove() => Node.Remove();
        /// <summary>The sibling before or after this node (first or last of its collection), or null.</summary>
        public UltraTreeNode GetSibling(NodePosition position) => (UltraTreeNode)(position == NodePosition.Next ? Node.NextNode : position == NodePosition.Previous ? Node.PrevNode
            : position == NodePosition.First ? Node.Parent?.FirstNode ?? Node.TreeView?.Nodes[0] : Node.Parent?.LastNode ?? Node.TreeView?.Nodes[Node.TreeView.Nodes.Count - 1])?.Tag;
        /// <summary>Moves this node next to (or before) the given node, in that node's collection.</summary>
        public void Reposition(UltraTreeNode node, NodePosition position)
        {
            if (node == this) return;
            Node.Remove();
            var coll = node.Node.Parent?.Nodes ?? node.Node.TreeView?.Nodes;
            if (coll == null) return;
            int i = node.Node.Index;
            switch (position)
            {
                case NodePosition.Next: coll.Insert(i + 1, Node); break;
                case NodePosition.Previous: coll.Insert(i, Node); break;
                case NodePosition.First: coll.Insert(0, Node); break;
                default: coll.Add(Node); break;
            }
        }
        public override string ToString() => text;
    }

    public partial class SelectEventArgs : EventArgs
    {
        public SelectEventArgs(UltraTreeNode node) { NewSelections = node == null ? new UltraTreeNode[0] : new[] { node }; }
        public UltraTreeNode[] NewSelections { get; }
    }
    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

    /// <summary>Tree on a TreeView.</summary>
    public partial class UltraTree : Control, ISupportInitialize
    {
        internal readonly TreeView View = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        Override ov = new Override();
        public UltraTree()
        {
            Controls.Add(View);
            Nodes = new TreeNodesCollection(View.Nodes, null);
            View.AfterSelect += (s, e) => AfterSelect?.Invoke(this, new SelectEventArgs(e.Node?.Tag as UltraTreeNode));
            View.ItemDrag += (s, e) => SelectionDragStart?.Invoke(this, EventArgs.Empty);
            View.MouseDown += (s, e) => OnMouseDown(e); View.MouseMove += (s, e) => OnMouseMove(e); View.MouseUp += (s, e) => OnMouseUp(e);
            View.DragDrop += (s, e) => OnDragDrop(e); View.DragEnter += (s, e) => OnDragEnter(e); View.DragLeave += (s, e) => OnDragLeave(e);
            View.DragOver += (s, e) => OnDragOver(e); View.GiveFeedback += (s, e) => OnGiveFeedback(e); View.QueryContinueDrag += (s, e) => OnQueryContinueDrag(e);
            View.DrawNode += (s, e) => DrawNode(e);
            View.KeyDown += (s, e) => OnKeyDown(e); View.KeyUp += (s, e) => OnKeyUp(e); View.DoubleClick += (s, e) => OnDoubleClick(e); View.Click += (s, e) => OnClick(e);
        }
        public override bool AllowDrop { get => View.AllowDrop; set { base.AllowDrop = value; View.AllowDrop = value; } }
        public TreeNodesCollection Nodes { get; }
        public UltraTreeNode ActiveNode { get => View.SelectedNode?.Tag as UltraTreeNode; set => View.SelectedNode = value?.Node; }
        public UltraTreeNode GetNodeFromPoint(int x, int y) => View.GetNodeAt(x, y)?.Tag as UltraTreeNode;
        public UltraTreeNode GetNodeFromPoint(Point p) => GetNodeFromPoint(p.X, p.Y);
        public Override Override { get => ov; set { ov = value ?? new Override(); Refresh(); } }
        IUIElementDrawFilter drawFilter;
        /// <summary>With a draw filter the nodes' text is drawn here, through the filter's phases.</summary>
        public IUIElementDrawFilter DrawFilter
        {
            get => drawFilter;
            set { drawFilter = value; View.DrawMode = value == null ? TreeViewDrawMode.Normal : TreeViewDrawMode.OwnerDrawText; }
        }
        void DrawNode(DrawTreeNodeEventArgs e)
        {
            if (drawFilter == null || !(e.Node?.Tag is UltraTreeNode n) || e.Bounds.IsEmpty) { e.DrawDefault = true; return; }
            var p = new UIElementDrawParams(new UIElement(null, this, e.Bounds, n), e.Graphics, DrawPhase.None);
            // Only the node text is routed through the filter, and only the BeforeDrawBackColor
            // and AfterDrawElement phases are run. In Infragistics, a draw filter is offered each
            // phase of each UI element of the tree.
            var phases = drawFilter.GetPhasesToFilter(ref p);
            bool sel = (e.State & TreeNodeStates.Selected) != 0, back = (phases & DrawPhase.BeforeDrawBackColor) != 0 && drawFilter.DrawElement(DrawPhase.BeforeDrawBackColor, ref p);
            if (!back) using (var b = new SolidBrush(sel ? SystemColors.Highlight : View.BackColor)) e.Graphics.FillRectangle(b, e.Bounds);
            TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont ?? View.Font, e.Bounds, sel || back ? SystemColors.HighlightText : View.ForeColor, TextFormatFlags.VerticalCenter);
            if ((phases & DrawPhase.AfterDrawElement) != 0) drawFilter.DrawElement(DrawPhase.AfterDrawElement, ref p);
        }
        protected override void OnInvalidated(InvalidateEventArgs e) { base.OnInvalidated(e); View.Invalidate(); }
        public bool FullRowSelect { get => View.FullRowSelect; set => View.FullRowSelect = value; }
        public bool HideSelection { get => View.HideSelection; set => View.HideSelection = value; }
        public ImageList ImageList { get => View.ImageList; set => View.ImageList = value; }
        public Color ImageTransparentColor { get; set; }
        public Color NodeConnectorColor { get => View.LineColor; set => View.LineColor = value; }
        public event AfterNodeSelectEventHandler AfterSelect;
        public event EventHandler SelectionDragStart;
        public override void Refresh() { foreach (TreeNode n in View.Nodes) ((UltraTreeNode)n.Tag).ApplyAppearance(ov); base.Refresh(); }
        public void BeginInit() { View.BeginUpdate(); }
        public void EndInit() { View.EndUpdate(); Refresh(); }
    }
}

namespace Infragistics.Win.UltraWinExplorerBar
{
    public enum GroupStyle { Default, LargeImages, SmallImages, ControlContainer }
    public enum ItemDragStyle { None, Move, Copy }
    public enum UltraExplorerBarStyle { ExplorerBar, Listbar, OutlookNavigationPane, Toolbox, VisualStudio2005Toolbox }
    public enum UltraExplorerBarViewStyle { Default, Standard, XP, Office2003, VisualStudio2005, Office2007 }

    public partial class GroupSettings { public GroupStyle Style { get; set; } }
    public partial class ItemSettings { public ItemDragStyle AllowDragMove { get; set; } }
    public partial class UltraExplorerBarItem { public string Key { get; set; } public string Text { get; set; } public object Tag { get; set; } }
    public partial class UltraExplorerBarItemsCollection : IEnumerable
    {
        internal readonly List<UltraExplorerBarItem> List = new List<UltraExplorerBarItem>();
        public void AddRange(UltraExplorerBarItem[] i) => List.AddRange(i);
        public int Count => List.Count;
        public UltraExplorerBarItem this[int i] => List[i];
        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }
    public partial class UltraExplorerBarContainerControl : Panel { }

    public partial class UltraExplorerBarGroup : IDisposable
    {
        internal UltraExplorerBar Owner;
        string text;
        public UltraExplorerBarGroup() { }
        public UltraExplorerBarGroup(string key, string text) { Key = key; this.text = text; }
        public UltraExplorerBarContainerControl Container { get; } = new UltraExplorerBarContainerControl { Dock = DockStyle.Fill };
        /// <summary>
        /// Expanded is only stored: a group never collapses, unlike Infragistics, where groups can
        /// be expanded and collapsed.
        /// </summary>
        public bool Expanded { get; set; } = true;
        public int Index => Owner?.Groups.List.IndexOf(this) ?? -1;
        public UltraExplorerBarItemsCollection Items { get; } = new UltraExplorerBarItemsCollection();
        public string Key { get; set; }
        public GroupSettings Settings { get; } = new GroupSettings();
        public string Text { get => text; set { text = value; Owner?.Build(); } }
        /// <summary>
        /// ToolTipText is only stored, so the group buttons show no tooltip.
        /// </summary>
        public string ToolTipText { get; set; }
        public object Tag { get; set; }
        public void Dispose() => Container.Dispose();
    }
    public partial class UltraExplorerBarGroupsCollection : IEnumerable
    {
        internal readonly List<UltraExplorerBarGroup> List = new List<UltraExplorerBarGroup>();
        internal UltraExplorerBar Owner;
        public UltraExplorerBarGroup Add(string key, string text) { var g = new UltraExplorerBarGroup(key, text); AddRange(new[] { g }); return g; }
        public void AddRange(UltraExplorerBarGroup[] g) { foreach (var x in g) { x.Owner = Owner; List.Add(x); } Owner.Build(); }
        public void Clear() { List.Clear(); Owner.SelectedGroup = null; Owner.Build(); }
        public void RemoveAt(int i) { var g = List[i]; List.RemoveAt(i); if (Owner.SelectedGroup == g) Owner.SelectedGroup = null; Owner.Build(); }
        public int Count => List.Count;
        public UltraExplorerBarGroup this[int i] => List[i];
        public UltraExplorerBarGroup this[string key] => List.First(g => g.Key == key);
        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }
    public partial class GroupEventArgs : EventArgs { public GroupEventArgs(UltraExplorerBarGroup g) { Group = g; } public UltraExplorerBarGroup Group { get; } }
    public partial class CancelableGroupEventArgs : CancelEventArgs { public CancelableGroupEventArgs(UltraExplorerBarGroup g) { Group = g; } public UltraExplorerBarGroup Group { get; } }
    public partial class CancelableItemEventArgs : CancelEventArgs { public CancelableItemEventArgs(UltraExplorerBarItem i) { Item = i; } public UltraExplorerBarItem Item { get; } }
    public delegate void ActiveGroupChangedEventHandler(object sender, GroupEventArgs e);
    public delegate void ActiveGroupChangingEventHandler(object sender, CancelableGroupEventArgs e);
    public delegate void CancelableItemEventHandler(object sender, CancelableItemEventArgs e);

    /// <summary>Navigation pane: the selected group's container fills it, one button per group below.</summary>
    public partial class UltraExplorerBar : Control, ISupportInitialize
    {
        readonly Panel body = new Panel { Dock = DockStyle.Fill };
        readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };
        UltraExplorerBarGroup selected;
        public UltraExplorerBar()
        {
            Groups = new UltraExplorerBarGroupsCollection { Owner = this };
            Controls.Add(body); Controls.Add(buttons);
        }
        public UltraExplorerBarGroupsCollection Groups { get; }
        public ItemSettings ItemSettings { get; } = new ItemSettings();
        /// <summary>
        /// NavigationAllowGroupReorder is never read, so the group buttons cannot be reordered by
        /// the user.
        /// </summary>
        public bool NavigationAllowGroupReorder { get; set; }
        /// <summary>
        /// Style and ViewStyle are only stored. Every style shows as one pane holding the selected
        /// group's container over a column of group buttons, unlike the varied Infragistics
        /// layouts.
        /// </summary>
        public UltraExplorerBarStyle Style { get; set; }
        public UltraExplorerBarViewStyle ViewStyle { get; set; }
        public event ActiveGroupChangedEventHandler ActiveGroupChanged;
        public event ActiveGroupChangingEventHandler ActiveGroupChanging;
        public event CancelableItemEventHandler ItemDragging;
        public UltraExplorerBarGroup SelectedGroup
        {
            get => selected;
            set
            {
                if (value == selected) return;
                if (value != null) { var e = new CancelableGroupEventArgs(value); ActiveGroupChanging?.Invoke(this, e); if (e.Cancel) return; }
                selected = value; ShowSelected();
                if (value != null) ActiveGroupChanged?.Invoke(this, new GroupEventArgs(value));
            }
        }
        public UltraExplorerBarGroup ActiveGroup { get => SelectedGroup; set => SelectedGroup = value; }
        void ShowSelected()
        {
            body.Controls.Clear();
            if (selected == null) return;
            if (selected.Settings.Style != GroupStyle.ControlContainer && selected.Container.Controls.Count == 0)
                foreach (var it in selected.Items.List)
                {
                    var l = new Label { Text = it.Text, Dock = DockStyle.Top, Tag = it };
                    // ItemDragging fires on every mouse press on an item's label, and its Cancel
                    // is never read. No drag starts and no item moves, whatever
                    // ItemSettings.AllowDragMove holds. Infragistics raises this event when an
                    // item drag begins.
                    l.MouseDown += (s, e) => { var a = new CancelableItemEventArgs(it); ItemDragging?.Invoke(this, a); };
                    selected.Container.Controls.Add(l);
                }
            body.Controls.Add(selected.Container);
        }
        internal void Build()
        {
            buttons.Controls.Clear();
            foreach (var g in Groups.List)
            {
                var b = new Button { Text = g.Text, Width = Math.Max(50, Width - 6), Height = 26, FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.MiddleLeft };
                b.Click += (s, e) => SelectedGroup = g;
                buttons.Controls.Add(b);
            }
            if (selected != null && !Groups.List.Contains(selected)) { selected = null; body.Controls.Clear(); }
            else ShowSelected();
        }
        protected override void OnResize(EventArgs e) { base.OnResize(e); foreach (Control b in buttons.Controls) b.Width = Math.Max(50, Width - 6); }
        public void BeginInit() { }
        public void EndInit() { if (selected == null && Groups.Count > 0) selected = Groups[0]; Build(); }
    }
}
