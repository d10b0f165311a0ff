// Stand-in for MPXJ's project model (net.sf.mpxj, pre-5.0 API): tasks in an outline, resources,
// assignments, a base calendar and the project header, as ClassMSProject builds them.
using System.Collections.Generic;
using java.lang;
using java.util;

namespace net.sf.mpxj
{
    /// <summary>
    /// Only DAYS exists in this stub, where MPXJ's TimeUnit also has minutes, hours, weeks, months
    /// and more; a day is a fixed 480 minutes here, not taken from the project's settings.
    /// </summary>
    public sealed class TimeUnit
    {
        public static TimeUnit DAYS { get; } = new TimeUnit("d", 7, 480);
        internal readonly string Mpx;
        internal readonly int Format;
        internal readonly double Minutes;
        TimeUnit(string mpx, int format, double minutes) { Mpx = mpx; Format = format; Minutes = minutes; }
    }

    public sealed class Duration
    {
        internal readonly double Value;
        internal readonly TimeUnit Units;
        Duration(double value, TimeUnit units) { Value = value; Units = units; }
        public static Duration getInstance(double duration, TimeUnit type) => new Duration(duration, type);
        internal double Hours => Value * Units.Minutes / 60;
    }

    /// <summary>
    /// Only FINISH_START is defined here, where MPXJ also has START_START, FINISH_FINISH and
    /// START_FINISH.
    /// </summary>
    public sealed class RelationType
    {
        public static RelationType FINISH_START { get; } = new RelationType(1, "FS", "FC");
        internal readonly int Mspdi;
        internal readonly string Mpx, MpxEs;
        RelationType(int mspdi, string mpx, string mpxEs) { Mspdi = mspdi; Mpx = mpx; MpxEs = mpxEs; }
    }

    public class Relation
    {
        internal readonly Task Task;
        internal readonly RelationType Type;
        internal readonly Duration Lag;
        internal Relation(Task task, RelationType type, Duration lag) { Task = task; Type = type; Lag = lag; }
    }

    public class ProjectCalendar
    {
        internal readonly string Name;
        internal readonly int UniqueID;
        internal ProjectCalendar(string name, int uniqueID) { Name = name; UniqueID = uniqueID; }
    }

    public class ProjectHeader
    {
        internal string Author, CurrencyCode, CurrencySymbol, Name;
        internal Date CurrentDate, FinishDate, StartDate;
        public void setAuthor(string a) => Author = a;
        public void setCurrencyCode(string c) => CurrencyCode = c;
        public void setCurrencySymbol(string s) => CurrencySymbol = s;
        public void setCurrentDate(Date d) => CurrentDate = d;
        public void setFinishDate(Date d) => FinishDate = d;
        public void setName(string n) => Name = n;
        public void setStartDate(Date d) => StartDate = d;
    }

    public class ProjectFile
    {
        internal readonly ProjectHeader Header = new ProjectHeader();
        internal readonly List<Task> Roots = new List<Task>(), AllTasks = new List<Task>();
        internal readonly List<Resource> Resources = new List<Resource>();
        internal readonly List<ResourceAssignment> Assignments = new List<ResourceAssignment>();
        internal readonly List<ProjectCalendar> Calendars = new List<ProjectCalendar>();
        bool taskID, taskUID, resourceID, resourceUID, outlineLevel, outlineNumber, wbs, calendarUID;

        public void setAutoTaskID(bool b) => taskID = b;
        public void setAutoTaskUniqueID(bool b) => taskUID = b;
        public void setAutoResourceID(bool b) => resourceID = b;
        public void setAutoResourceUniqueID(bool b) => resourceUID = b;
        public void setAutoOutlineLevel(bool b) => outlineLevel = b;
        public void setAutoOutlineNumber(bool b) => outlineNumber = b;
        public void setAutoWBS(bool b) => wbs = b;
        public void setAutoCalendarUniqueID(bool b) => calendarUID = b;
        public ProjectHeader getProjectHeader() => Header;

        /// <summary>
        /// Here the calendar keeps only a name and a unique ID, with no working days or hours.
        /// MPXJ's default base calendar carries its own Monday-to-Friday working week, but in this
        /// stub both writers supply that week themselves.
        /// </summary>
        public ProjectCalendar addDefaultBaseCalendar()
        {
            var c = new ProjectCalendar("Standard", calendarUID ? Calendars.Count + 1 : 0);
            Calendars.Add(c);
            return c;
        }

        public Task addTask() => AddTask(null);

        internal Task AddTask(Task parent)
        {
            var t = new Task(this);
            List<Task> siblings = parent == null ? Roots : parent.Children;
            siblings.Add(t);
            AllTasks.Add(t);
            if (taskID) t.ID = AllTasks.Count;
            if (taskUID) t.UniqueID = AllTasks.Count;
            if (outlineLevel) t.OutlineLevel = parent == null ? 1 : parent.OutlineLevel + 1;
            string number = (parent == null ? "" : parent.OutlineNumber + ".") + siblings.Count;
            if (outlineNumber) t.OutlineNumber = number;
            if (wbs) t.WBS = number;
            return t;
        }

        public Resource addResource()
        {
            var r = new Resource();
            Resources.Add(r);
            if (resourceID) r.ID = Resources.Count;
            if (resourceUID) r.UniqueID = Resources.Count;
            return r;
        }

        public Task getTaskByID(Integer id) => id == null ? null : AllTasks.Find(t => t.ID == id.intValue());
        public Resource getResourceByID(Integer id) => id == null ? null : Resources.Find(r => r.ID == id.intValue());

        /// <summary>Tasks in outline order (each parent before its children), as both writers list them.</summary>
        internal IEnumerable<Task> Outline(List<Task> level = null)
        {
            foreach (Task t in level ?? Roots)
            {
                yield return t;
                foreach (Task c in Outline(t.Children)) yield return c;
            }
        }
    }

    public class Task
    {
        readonly ProjectFile file;
        internal readonly List<Task> Children = new List<Task>();
        internal readonly List<Relation> Predecessors = new List<Relation>();
        internal readonly List<ResourceAssignment> Assignments = new List<ResourceAssignment>();
        internal int ID, UniqueID, OutlineLevel;
        internal string Name, OutlineNumber, WBS;
        internal Duration Duration, ActualDuration;
        internal Date Start, ActualStart;
        internal Task(ProjectFile file) { this.file = file; }

        public Task addTask() => file.AddTask(this);
        public Integer getID() => new Integer(ID);
        public void setName(string n) => Name = n;
        public void setDuration(Duration d) => Duration = d;
        public void setActualDuration(Duration d) => ActualDuration = d;
        public Duration getActualDuration() => ActualDuration;
        public void setStart(Date d) => Start = d;
        public void setActualStart(Date d) => ActualStart = d;

        public Relation addPredecessor(Task t, RelationType type, Duration lag)
        {
            var r = new Relation(t, type, lag);
            Predecessors.Add(r);
            return r;
        }

        public ResourceAssignment addResourceAssignment(Resource r)
        {
            var a = new ResourceAssignment(this, r, file.Assignments.Count + 1);
            file.Assignments.Add(a);
            Assignments.Add(a);
            return a;
        }
    }

    public class Resource
    {
        internal int ID, UniqueID;
        internal string Name;
        public Integer getID() => new Integer(ID);
        public void setName(string n) => Name = n;
    }

    public class ResourceAssignment
    {
        internal readonly Task Task;
        internal readonly Resource Resource;
        internal readonly int UniqueID;
        internal Number Cost, ActualCost;
        internal Duration Work, ActualWork;
        internal ResourceAssignment(Task task, Resource resource, int uniqueID) { Task = task; Resource = resource; UniqueID = uniqueID; }
        public void setCost(Number n) => Cost = n;
        public void setActualCost(Number n) => ActualCost = n;
        public void setWork(Duration d) => Work = d;
        public void setActualWork(Duration d) => ActualWork = d;
    }
}

namespace net.sf.mpxj.utility
{
    public sealed class NumberUtility
    {
        public static Double getDouble(double value) => new Double(value);
    }
}
