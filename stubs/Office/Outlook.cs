// Stand-in for Microsoft.Office.Interop.Outlook (the Outlook program): one store per process, as Outlook
// keeps one per user, holding the calendar's appointments, the items sent (Sent Items) and the categories.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0, olAppointmentItem = 1 }
    public enum OlDefaultFolders { olFolderOutbox = 4, olFolderSentMail = 5, olFolderCalendar = 9 }
    public enum OlMeetingStatus { olMeeting = 1, olMeetingCanceled = 5 }
    public enum OlMeetingRecipientType { olRequired = 1, olOptional = 2 }
    public enum OlCategoryColor { olCategoryColorDarkRed = 15 }
    public enum OlCategoryShortcutKey { olCategoryShortcutKeyNone = 0 }

    public class Application
    {
        static readonly NameSpace store = new NameSpace();
        public NameSpace Session => store;
        /// <summary>
        /// Does nothing here, where Outlook's Quit closes the program; the static store lasts for
        /// the whole process.
        /// </summary>
        public void Quit() { }

        public object CreateItem(OlItemType itemType)
        {
            if (itemType == OlItemType.olMailItem) return new MailItem(store);
            // Only mail and appointment items can be created here; any other item type, which
            // Outlook can create, throws.
            if (itemType != OlItemType.olAppointmentItem) throw new ArgumentException("Item type not kept: " + itemType);
            return new AppointmentItem(store);
        }
    }

    public class NameSpace
    {
        internal readonly MAPIFolder Calendar = new MAPIFolder(), Sent = new MAPIFolder(), Outbox = new MAPIFolder();
        public Categories Categories { get; } = new Categories();

        /// <summary>
        /// Only the calendar, Sent Items and Outbox exist here; asking for any other default folder
        /// that Outlook has throws.
        /// </summary>
        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType) => folderType switch
        {
            OlDefaultFolders.olFolderCalendar => Calendar,
            OlDefaultFolders.olFolderSentMail => Sent,
            OlDefaultFolders.olFolderOutbox => Outbox,
            _ => throw new ArgumentException("Folder not kept: " + folderType),
        };
    }

    public class MAPIFolder
    {
        public Items Items { get; } = new Items();
    }

    /// <summary>Indexed from 1, or by subject.</summary>
    public class Items : IEnumerable
    {
        internal readonly List<object> List = new List<object>();
        public int Count => List.Count;
        public object this[object index] => index is string s ? List.Find(a => (a as AppointmentItem)?.Subject == s) : List[Convert.ToInt32(index) - 1];
        public IEnumerator GetEnumerator() => List.GetEnumerator();
    }

    public class AppointmentItem
    {
        readonly NameSpace store;
        DateTime start, end;
        internal AppointmentItem(NameSpace store) { this.store = store; }

        public string Subject { get; set; }
        public string Body { get; set; }
        public object RTFBody { get; set; }
        public string Location { get; set; }
        public string Categories { get; set; }
        public bool AllDayEvent { get; set; }
        public bool ReminderSet { get; set; }
        public int ReminderMinutesBeforeStart { get; set; }
        public OlMeetingStatus MeetingStatus { get; set; }
        public Recipients Recipients { get; private set; } = new Recipients();
        /// <summary>Moving the start keeps the duration, as in Outlook.</summary>
        public DateTime Start { get => start; set { end = value + (end - start); start = value; } }
        public DateTime End { get => end; set => end = value; }
        public int Duration { get => (int)(end - start).TotalMinutes; set => end = start.AddMinutes(value); }

        public void Save()
        {
            if (!store.Calendar.Items.List.Contains(this)) store.Calendar.Items.List.Add(this);
        }

        /// <summary>Keeps the item in the calendar and a copy of what was sent, with its recipients then.</summary>
        public void Send()
        {
            Save();
            var sent = (AppointmentItem)MemberwiseClone();
            sent.Recipients = new Recipients();
            foreach (Recipient r in Recipients) sent.Recipients.Add(r.Name).Type = r.Type;
            store.Sent.Items.List.Add(sent);
        }

        /// <summary>
        /// Removes the item from the calendar outright, where Outlook moves a deleted item to
        /// Deleted Items.
        /// </summary>
        public void Delete() => store.Calendar.Items.List.Remove(this);
        public RecurrencePattern GetRecurrencePattern() => new RecurrencePattern(this);
    }

    /// <summary>A mail stays in the Outbox once sent: there is no mail server to deliver it.</summary>
    public class MailItem
    {
        readonly NameSpace store;
        internal MailItem(NameSpace store) { this.store = store; }
        public string To { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public void Send() => store.Outbox.Items.List.Add(this);
    }

    public class RecurrencePattern
    {
        readonly AppointmentItem item;
        internal RecurrencePattern(AppointmentItem item) { this.item = item; }

        /// <summary>
        /// The pattern holds no recurrence rule in this stub: only the item's own start gives an
        /// occurrence, and it is the item itself, where Outlook returns an occurrence for any date
        /// the pattern covers.
        /// </summary>
        public AppointmentItem GetOccurrence(DateTime startDate) =>
            item.Start == startDate ? item : throw new ArgumentException("No occurrence of \"" + item.Subject + "\" on " + startDate);
    }

    /// <summary>Indexed from 1.</summary>
    public class Recipients : IEnumerable
    {
        internal readonly List<Recipient> List = new List<Recipient>();
        public int Count => List.Count;
        public Recipient this[object index] => List[Convert.ToInt32(index) - 1];
        public IEnumerator GetEnumerator() => List.GetEnumerator();

        public Recipient Add(string name)
        {
            var r = new Recipient(this, name);
            List.Add(r);
            return r;
        }
    }

    public class Recipient
    {
        readonly Recipients owner;
        internal Recipient(Recipients owner, string name) { this.owner = owner; Name = name; }
        public string Name { get; }
        public int Type { get; set; }
        public void Delete() => owner.List.Remove(this);
    }

    /// <summary>The master category list; indexed from 1 or by name (null when there is none).</summary>
    public class Categories : IEnumerable
    {
        readonly List<Category> list = new List<Category>();
        public IEnumerator GetEnumerator() => list.GetEnumerator();

        public Category this[object index] => index is string s
            ? list.Find(c => string.Equals(c.Name, s, StringComparison.OrdinalIgnoreCase)) : list[Convert.ToInt32(index) - 1];

        public Category Add(string name, object color, object shortcutKey)
        {
            if (this[name] != null) throw new ArgumentException("The category \"" + name + "\" already exists.");
            var c = new Category(name, color is OlCategoryColor k ? k : default);
            list.Add(c);
            return c;
        }
    }

    public class Category
    {
        internal Category(string name, OlCategoryColor color) { Name = name; Color = color; }
        public string Name { get; }
        public OlCategoryColor Color { get; }
    }
}
