// Stand-in for MPXJ's writers (net.sf.mpxj.writer, .mspdi, .mpx): Microsoft Project XML (MSPDI)
// and MPX 4.0 text of a ProjectFile.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using java.util;

namespace net.sf.mpxj.writer
{
    public abstract class AbstractProjectWriter
    {
        public abstract void write(ProjectFile projectFile, string fileName);
    }
}

namespace net.sf.mpxj.mspdi
{
    public sealed class MSPDIWriter : writer.AbstractProjectWriter
    {
        static readonly XNamespace N = "http://schemas.microsoft.com/project";
        static XElement E(string name, params object[] content) => new XElement(N + name, content);
        static XElement D(string name, Date d) => d == null ? null : E(name, d.Value.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture));
        static XElement T(string name, Duration d) => d == null ? null : E(name, "PT" + XmlConvert.ToString(d.Hours) + "H0M0S");
        // MSPDI keeps currency in cents.
        static XElement C(string name, java.lang.Number n) => n == null ? null : E(name, XmlConvert.ToString(n.doubleValue() * 100));

        /// <summary>
        /// Every calendar is written with this one fixed week, Saturday and Sunday off and 8–12,
        /// 13–17 on the other days, where MPXJ writes each calendar's own days and hours.
        /// </summary>
        static XElement WeekDay(int day) => E("WeekDay", E("DayType", day), E("DayWorking", day == 1 || day == 7 ? 0 : 1),
            day == 1 || day == 7 ? null : E("WorkingTimes", E("WorkingTime", E("FromTime", "08:00:00"), E("ToTime", "12:00:00")),
                E("WorkingTime", E("FromTime", "13:00:00"), E("ToTime", "17:00:00"))));

        public override void write(ProjectFile f, string fileName)
        {
            ProjectHeader h = f.Header;
            // MinutesPerDay, MinutesPerWeek and DaysPerMonth are fixed values here, where MPXJ
            // takes them from the project header. Only the fields the stub model holds are
            // written, a small part of MPXJ's MSPDI output.
            new XDocument(new XDeclaration("1.0", "UTF-8", "yes"), E("Project",
                E("SaveVersion", 14), E("Name", h.Name), E("Author", h.Author), D("StartDate", h.StartDate), D("FinishDate", h.FinishDate),
                E("CurrencySymbol", h.CurrencySymbol), E("CurrencyCode", h.CurrencyCode),
                f.Calendars.Count == 0 ? null : E("CalendarUID", f.Calendars[0].UniqueID),
                E("MinutesPerDay", 480), E("MinutesPerWeek", 2400), E("DaysPerMonth", 20), D("CurrentDate", h.CurrentDate),
                E("Calendars", f.Calendars.Select(c => E("Calendar", E("UID", c.UniqueID), E("Name", c.Name), E("IsBaseCalendar", 1),
                    E("WeekDays", Enumerable.Range(1, 7).Select(WeekDay))))),
                E("Tasks", f.Outline().Select(t => E("Task", E("UID", t.UniqueID), E("ID", t.ID), E("Name", t.Name), E("WBS", t.WBS),
                    E("OutlineNumber", t.OutlineNumber), E("OutlineLevel", t.OutlineLevel), D("Start", t.Start), T("Duration", t.Duration),
                    t.Duration == null ? null : E("DurationFormat", t.Duration.Units.Format), E("Summary", t.Children.Count > 0 ? 1 : 0),
                    D("ActualStart", t.ActualStart), T("ActualDuration", t.ActualDuration),
                    t.Predecessors.Select(r => E("PredecessorLink", E("PredecessorUID", r.Task.UniqueID), E("Type", r.Type.Mspdi),
                        E("LinkLag", XmlConvert.ToString(r.Lag.Value * r.Lag.Units.Minutes * 10)), E("LagFormat", r.Lag.Units.Format)))))),
                E("Resources", f.Resources.Select(r => E("Resource", E("UID", r.UniqueID), E("ID", r.ID), E("Name", r.Name), E("Type", 1)))),
                E("Assignments", f.Assignments.Select(a => E("Assignment", E("UID", a.UniqueID), E("TaskUID", a.Task.UniqueID),
                    E("ResourceUID", a.Resource.UniqueID), C("ActualCost", a.ActualCost), T("ActualWork", a.ActualWork),
                    C("Cost", a.Cost), T("Work", a.Work)))))).Save(fileName);
        }
    }
}

namespace net.sf.mpxj.mpx
{
    /// <summary>MPX 4.0, ANSI (code page 1252); "es" gives Spanish dates, decimals and relation codes,
    /// any other locale English ones.</summary>
    public sealed class MPXWriter : writer.AbstractProjectWriter
    {
        /// <summary>
        /// MPXJ also carries MPX locale data for further languages such as German and French, which
        /// this stub writes as English.
        /// </summary>
        Locale locale = new Locale("en");
        public void setLocale(Locale locale) => this.locale = locale;

        public override void write(ProjectFile f, string fileName)
        {
            bool es = locale.Language == "es";
            var nf = new NumberFormatInfo { NumberDecimalSeparator = es ? "," : "." };
            string Num(double v) => v.ToString("0.##", nf);
            string Dt(Date d) => d?.Value.ToString(es ? "dd/MM/yyyy HH:mm" : "MM/dd/yyyy HH:mm", CultureInfo.InvariantCulture);
            string Dur(Duration d) => d == null ? null : Num(d.Value) + d.Units.Mpx;
            string Cur(java.lang.Number n) => n == null ? null : f.Header.CurrencySymbol + n.doubleValue().ToString("0.00", nf);
            string Pred(Relation r) => r.Task.ID + (r.Type == RelationType.FINISH_START && r.Lag.Value == 0 ? ""
                : (es ? r.Type.MpxEs : r.Type.Mpx) + (r.Lag.Value < 0 ? "" : "+") + Dur(r.Lag));

            var lines = new List<string> { "MPX,Microsoft Project for Windows,4.0,ANSI" };
            void Rec(params object[] fields) => lines.Add(string.Join(",", fields.Select(o =>
            {
                string s = o?.ToString() ?? "";
                return s.IndexOfAny(new[] { ',', '"' }) < 0 ? s : "\"" + s.Replace("\"", "\"\"") + "\"";
            })));

            ProjectHeader h = f.Header;
            Rec(10, h.CurrencySymbol, 1, 2, es ? "." : ",", nf.NumberDecimalSeparator);
            foreach (ProjectCalendar c in f.Calendars)
            {
                Rec(20, c.Name, 0, 1, 1, 1, 1, 1, 0);
                for (int day = 2; day <= 6; day++) Rec(25, day, 1, "08:00", "12:00", "13:00", "17:00");
            }
            var project = new object[29];
            project[0] = h.Name; project[3] = f.Calendars.FirstOrDefault()?.Name; project[4] = Dt(h.StartDate);
            project[5] = Dt(h.FinishDate); project[6] = 0; project[7] = Dt(h.CurrentDate); project[27] = h.Author;
            Rec(new object[] { 30 }.Concat(project).ToArray());
            Rec(41, 40, 49, 1);
            foreach (Resource r in f.Resources) Rec(50, r.ID, r.UniqueID, r.Name);
            Rec(61, 90, 98, 1, 2, 3, 99, 40, 42, 50, 58, 70);
            foreach (Task t in f.Outline())
            {
                Rec(70, t.ID, t.UniqueID, t.Name, t.WBS, t.OutlineLevel, t.OutlineNumber, Dur(t.Duration), Dur(t.ActualDuration),
                    Dt(t.Start), Dt(t.ActualStart), string.Join(",", t.Predecessors.Select(Pred)));
                foreach (ResourceAssignment a in t.Assignments)
                {
                    Rec(75, a.Resource.ID, 100, Dur(a.Work), null, Dur(a.ActualWork), null, Cur(a.Cost), null, Cur(a.ActualCost),
                        null, null, null, a.Resource.UniqueID);
                    Rec(76, null, 0, 0, "NA", "NA", null);
                }
            }
            File.WriteAllLines(fileName, lines, Encoding.GetEncoding(1252));
        }
    }
}
