// Stand-in for the phone's Microsoft.WindowsMobile.PocketOutlook: the PIM store's appointments
// and tasks, read from the device-state file on each query.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.WindowsMobile.PocketOutlook
{
    public class OutlookSession : IDisposable
    {
        public AppointmentFolder Appointments
        {
            get { return new AppointmentFolder(); }
        }

        public TaskFolder Tasks
        {
            get { return new TaskFolder(); }
        }

        /// <summary>
        /// Dispose does nothing in this stub, unlike the library's OutlookSession, which releases
        /// its session with the PIM store.
        /// </summary>
        public void Dispose()
        {
        }

        internal static bool ParseDate(string text, string format, out DateTime date)
        {
            return DateTime.TryParseExact(text, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }
    }

    public class Appointment
    {
        public string Subject { get; set; }
        public DateTime Start { get; set; }
    }

    public class Task
    {
        public string Subject { get; set; }
        public DateTime DueDate { get; set; }
        public bool Complete { get; set; }
    }

    public class EmailMessage
    {
    }

    public class AppointmentCollection : List<Appointment>
    {
    }

    public class TaskCollection : List<Task>
    {
    }

    /// <summary>
    /// "appointment 2026-12-14 09:30 Dentist": the start, then the subject.
    /// </summary>
    public class AppointmentFolder
    {
        /// <summary>
        /// Each read builds a new collection from the lines of one kind and drops lines whose date
        /// does not parse, whereas the library's folder lists the store's own items.
        /// </summary>
        public AppointmentCollection Items
        {
            get
            {
                AppointmentCollection items = new AppointmentCollection();
                foreach (string line in DeviceState.Lines("appointment"))
                {
                    DateTime start;
                    if (line.Length < 16 || !OutlookSession.ParseDate(line.Substring(0, 16), "yyyy-MM-dd HH:mm", out start)) { continue; }
                    Appointment item = new Appointment();
                    item.Start = start;
                    item.Subject = line.Substring(16).Trim();
                    items.Add(item);
                }
                return items;
            }
        }
    }

    /// <summary>
    /// "task 2026-12-20 Buy milk" is an incomplete task, "done 2026-12-10 File taxes" a completed one.
    /// </summary>
    public class TaskFolder
    {
        public TaskCollection Items
        {
            get
            {
                TaskCollection items = new TaskCollection();
                foreach (string kind in new string[] { "task", "done" })
                {
                    foreach (string line in DeviceState.Lines(kind))
                    {
                        DateTime due;
                        if (line.Length < 10 || !OutlookSession.ParseDate(line.Substring(0, 10), "yyyy-MM-dd", out due)) { continue; }
                        Task item = new Task();
                        item.DueDate = due;
                        item.Subject = line.Substring(10).Trim();
                        item.Complete = kind == "done";
                        items.Add(item);
                    }
                }
                return items;
            }
        }
    }
}
