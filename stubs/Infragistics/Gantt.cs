// Stand-in for the Infragistics Gantt view (UltraWinGanttView) and the tasks of its calendar (UltraWinSchedule):
// the members UtilNET uses. The view is a grid of the tasks (the UltraGrid stand-in: name, start, duration,
// predecessors and the columns the code adds) beside a panel that draws each task as a bar on a day scale and its
// dependencies as lines. An edit of a name, start or duration in the grid changes the task and raises CellChange.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule
{
    public enum TaskDependencyType { FinishToStart, StartToStart, FinishToFinish, StartToFinish }

    /// <summary>The dependency of a task on its predecessor, with the lag between them.</summary>
    public partial class TaskDependency : Infragistics.Shared.SubObjectBase
    {
        internal TaskDependency(Task predecessor, TaskDependencyType type, TimeSpan lag) { Predecessor = predecessor; Type = type; Lag = lag; }
        public Task Predecessor { get; }
        public TaskDependencyType Type { get; set; }
        public TimeSpan Lag { get; set; }
    }

    public partial class TaskDependenciesCollection : IEnumerable<TaskDependency>
    {
        readonly List<TaskDependency> list = new List<TaskDependency>();
        internal Action Changed;
        public TaskDependency Add(Task predecessor, TaskDependencyType type, TimeSpan lag)
        {
            var d = new TaskDependency(predecessor, type, lag);
            list.Add(d); Changed?.Invoke();
            return d;
        }
        public int Count => list.Count;
        public TaskDependency this[int index] => list[index];
        public IEnumerator<TaskDependency> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    /// <summary>A task: a row of the view's grid and a bar of its chart.</summary>
    public partial class Task : Infragistics.Shared.SubObjectBase
    {
        internal Action Changed;
        string name;
        DateTime start;
        TimeSpan duration;
        internal Task(DateTime start, TimeSpan duration, string name) { this.start = start; this.duration = duration; this.name = name; Dependencies.Changed = () => Changed?.Invoke(); }
        public string Name { get => name; set { name = value; Changed?.Invoke(); } }
        public DateTime StartDateTime { get => start; set { start = value; Changed?.Invoke(); } }
        public TimeSpan Duration { get => duration; set { duration = value; Changed?.Invoke(); } }
        public DateTime EndDateTime => start + duration;
        public TaskDependenciesCollection Dependencies { get; } = new TaskDependenciesCollection();
    }

    public partial class TasksCollection : IEnumerable<Task>
    {
        readonly List<Task> list = new List<Task>();
        internal Action Changed;
        public Task Add(DateTime start, TimeSpan duration, string name)
        {
            var t = new Task(start, duration, name) { Changed = () => Changed?.Invoke() };
            list.Add(t); Changed?.Invoke();
            return t;
        }
        public int Count => list.Count;
        public Task this[int index] => list[index];
        public int IndexOf(Task t) => list.IndexOf(t);
        public IEnumerator<Task> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    /// <summary>The calendar whose tasks a Gantt view shows.</summary>
    public partial class UltraCalendarInfo : Component
    {
        public UltraCalendarInfo() { }
        public UltraCalendarInfo(IContainer c) { c?.Add(this); }
        public TasksCollection Tasks { get; } = new TasksCollection();
    }
}

namespace Infragistics.Win.UltraWinGanttView
{
    public enum TaskField { Name, Start, Duration, Dependencies }

    public partial class TaskFieldInfo
    {
        public TaskFieldInfo(Task task, TaskField taskField) { Task = task; TaskField = taskField; }
        public Task Task { get; }
        public TaskField TaskField { get; }
    }

    public partial class CellChangeEventArgs : EventArgs
    {
        public CellChangeEventArgs(TaskFieldInfo info) { TaskFieldInfo = info; }
        public TaskFieldInfo TaskFieldInfo { get; }
    }
    public delegate void CellChangeHandler(object sender, CellChangeEventArgs e);

    public partial class ActiveTaskChangedEventArgs : EventArgs
    {
        public ActiveTaskChangedEventArgs(Task task) { ActiveTask = task; }
        public Task ActiveTask { get; }
    }
    public delegate void ActiveTaskChangedHandler(object sender, ActiveTaskChangedEventArgs e);

    /// <summary>A column of the view's grid: its header text and whether it shows.</summary>
    public partial class GanttGridColumnSettings
    {
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
    }

    /// <summary>The settings of the grid's columns by key: the task fields' and any other, added as an empty column.</summary>
    public partial class GanttGridColumnSettingsCollection
    {
        internal readonly Dictionary<string, GanttGridColumnSettings> List = new Dictionary<string, GanttGridColumnSettings>();
        internal Action Changed;
        public GanttGridColumnSettings this[string key]
        {
            get
            {
                if (!List.TryGetValue(key, out var s)) { List[key] = s = new GanttGridColumnSettings { Text = key }; Changed?.Invoke(); }
                return s;
            }
        }
        public GanttGridColumnSettings this[TaskField field] => this[field.ToString()];
    }

    public partial class GanttGridSettings
    {
        public GanttGridColumnSettingsCollection ColumnSettings { get; } = new GanttGridColumnSettingsCollection();
    }

    public partial class UltraGanttView
    {
        const int DIA = 18;
        readonly UltraGrid grid = new UltraGrid { Dock = DockStyle.Left, Width = 540 };
        readonly Panel chart = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };
        readonly Dictionary<DataRow, Task> tareas = new Dictionary<DataRow, Task>();
        UltraCalendarInfo calendarInfo;
        Task activeTask;
        bool cargando;

        public UltraGanttView()
        {
            typeof(Panel).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(chart, true);
            grid.ElementOwner = this;
            Controls.Add(chart);
            Controls.Add(new Splitter { Dock = DockStyle.Left });
            Controls.Add(grid);
            chart.Paint += (s, e) => Dibujar(e.Graphics);
            grid.View.Scroll += (s, e) => chart.Invalidate();
            grid.View.DataBindingComplete += (s, e) => Columnas();
            grid.AfterCellUpdate += (s, e) => Editar(e.Cell);
            grid.AfterRowActivate += (s, e) => ActiveTask = grid.ActiveRow != null && tareas.TryGetValue(grid.ActiveRow.DataRow, out var t) ? t : null;
            GridSettings.ColumnSettings.Changed = Cargar;
        }

        public UltraCalendarInfo CalendarInfo
        {
            get => calendarInfo;
            set
            {
                if (calendarInfo != null) calendarInfo.Tasks.Changed = null;
                calendarInfo = value;
                if (value != null) value.Tasks.Changed = () => { if (!cargando) Cargar(); };
                Cargar();
            }
        }
        public GanttGridSettings GridSettings { get; } = new GanttGridSettings();
        /// <summary>The draw filter of the grid's cells (elements whose Control is this view).</summary>
        public IUIElementDrawFilter DrawFilter { get => grid.DrawFilter; set { grid.DrawFilter = value; grid.View.Invalidate(); } }
        public Task ActiveTask
        {
            get => activeTask;
            set
            {
                if (activeTask == value) return;
                activeTask = value;
                var row = tareas.FirstOrDefault(kv => kv.Value == value).Key;
                if (row != null && grid.ActiveRow?.DataRow != row) grid.ActiveRow = grid.DisplayLayout.Bands[0].Wrap(row);
                ActiveTaskChanged?.Invoke(this, new ActiveTaskChangedEventArgs(value));
            }
        }
        public event ActiveTaskChangedHandler ActiveTaskChanged;
        public event CellChangeHandler CellChange;

        static string Tipo(TaskDependencyType t) => t == TaskDependencyType.StartToStart ? "SS" : t == TaskDependencyType.FinishToFinish ? "FF" : t == TaskDependencyType.StartToFinish ? "SF" : "FS";
        string Predecesoras(Task t) => string.Join(";", t.Dependencies.Select(d => (calendarInfo.Tasks.IndexOf(d.Predecessor) + 1) + Tipo(d.Type) + (d.Lag == TimeSpan.Zero ? "" : (d.Lag > TimeSpan.Zero ? "+" : "") + d.Lag.TotalDays + "d")));

        /// <summary>Rebuilds the grid's table from the tasks, in their order.</summary>
        void Cargar()
        {
            var dt = new DataTable("Tasks");
            dt.Columns.Add(TaskField.Name.ToString());
            dt.Columns.Add(TaskField.Start.ToString(), typeof(DateTime));
            dt.Columns.Add(TaskField.Duration.ToString(), typeof(double));
            dt.Columns.Add(TaskField.Dependencies.ToString());
            foreach (var k in GridSettings.ColumnSettings.List.Keys) if (!dt.Columns.Contains(k)) dt.Columns.Add(k);
            tareas.Clear();
            if (calendarInfo != null)
                foreach (var t in calendarInfo.Tasks)
                {
                    var valores = Enumerable.Repeat((object)"", dt.Columns.Count).ToArray();
                    valores[0] = t.Name; valores[1] = t.StartDateTime; valores[2] = t.Duration.TotalDays; valores[3] = Predecesoras(t);
                    tareas[dt.Rows.Add(valores)] = t;
                }
            dt.AcceptChanges();
            cargando = true;
            try { grid.DataSource = dt; }
            finally { cargando = false; }
            Columnas();
            chart.Invalidate();
        }

        /// <summary>The columns' settings, again whenever the view makes its columns anew.</summary>
        void Columnas()
        {
            if (grid.DisplayLayout.Bands.Count == 0) return;
            foreach (UltraGridColumn c in grid.DisplayLayout.Bands[0].Columns)
            {
                if (c.Index > 2) c.CellActivation = Activation.NoEdit;
                if (GridSettings.ColumnSettings.List.TryGetValue(c.Key, out var cs)) { c.Header.Caption = cs.Text; c.Hidden = !cs.Visible; }
            }
            grid.SyncView();
        }

        /// <summary>A cell edited in the grid: its value goes to the task, then CellChange.</summary>
        void Editar(UltraGridCell cell)
        {
            if (cargando || !tareas.TryGetValue(cell.Row.DataRow, out var t) || !Enum.TryParse(cell.Column.Key, out TaskField f)) return;
            cargando = true;
            try
            {
                if (f == TaskField.Name) t.Name = Convert.ToString(cell.Value);
                else if (f == TaskField.Start && cell.Value is DateTime d) t.StartDateTime = d;
                else if (f == TaskField.Duration && !(cell.Value is DBNull)) t.Duration = TimeSpan.FromDays(Convert.ToDouble(cell.Value));
                else return;
            }
            finally { cargando = false; }
            chart.Invalidate();
            CellChange?.Invoke(this, new CellChangeEventArgs(new TaskFieldInfo(t, f)));
        }

        /// <summary>The chart: a day scale from the first start, a bar per task beside its grid row, a line per dependency.</summary>
        void Dibujar(Graphics g)
        {
            if (calendarInfo == null || calendarInfo.Tasks.Count == 0) return;
            DateTime ini = calendarInfo.Tasks.Min(t => t.StartDateTime).Date;
            int cab = grid.View.ColumnHeadersHeight;
            float X(DateTime d) => (float)(d - ini).TotalDays * DIA;
            // Each day is a fixed 18 pixels, counted from the earliest start, and the chart never
            // scrolls sideways, so days past the panel's width are not drawn; UltraGanttView's
            // timeline scrolls.
            for (int i = 0; i * DIA < chart.Width; i++)
            {
                DateTime d = ini.AddDays(i);
                g.DrawLine(d.DayOfWeek == DayOfWeek.Monday ? Pens.Silver : Pens.Gainsboro, i * DIA, cab, i * DIA, chart.Height);
                if (d.DayOfWeek == DayOfWeek.Monday || i == 0) g.DrawString(d.ToString("d MMM"), Font, Brushes.Black, i * DIA + 1, 2);
            }
            g.DrawLine(Pens.Gray, 0, cab, chart.Width, cab);
            var filas = new Dictionary<Task, RectangleF>();
            for (int i = 0; i < grid.View.Rows.Count; i++)
            {
                if (!(grid.View.Rows[i].DataBoundItem is DataRowView v) || !tareas.TryGetValue(v.Row, out var t)) continue;
                Rectangle r = grid.View.GetRowDisplayRectangle(i, false);
                if (r.Height == 0) continue;
                var bar = new RectangleF(X(t.StartDateTime), r.Y + 4, Math.Max(2, X(t.EndDateTime) - X(t.StartDateTime)), r.Height - 8);
                g.FillRectangle(t == activeTask ? Brushes.RoyalBlue : Brushes.SteelBlue, bar);
                filas[t] = bar;
            }
            foreach (var kv in filas)
                foreach (var d in kv.Key.Dependencies)
                    if (filas.TryGetValue(d.Predecessor, out var p))
                    {
                        bool desdeFin = d.Type == TaskDependencyType.FinishToStart || d.Type == TaskDependencyType.FinishToFinish;
                        bool hastaIni = d.Type == TaskDependencyType.FinishToStart || d.Type == TaskDependencyType.StartToStart;
                        g.DrawLine(Pens.DarkRed, desdeFin ? p.Right : p.Left, p.Top + p.Height / 2, hastaIni ? kv.Value.Left : kv.Value.Right, kv.Value.Top + kv.Value.Height / 2);
                    }
        }
    }
}
