// Stand-in: the phone's own state store. Battery, connections, unread mail and the PIM items are
// read from the device-state file named by the DEVICE_STATE environment variable.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.WindowsMobile
{
    /// <summary>
    /// Reads the device-state file afresh on each call, one item a line ("battery 76",
    /// "appointment 2026-12-14 09:30 Dentist"). No variable or no file is an empty phone.
    /// </summary>
    public static class DeviceState
    {
        /// <summary>
        /// The text after the keyword, for every line that starts with that keyword.
        /// </summary>
        public static List<string> Lines(string kind)
        {
            List<string> found = new List<string>();
            string path = Environment.GetEnvironmentVariable("DEVICE_STATE");
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) { return found; }
            foreach (string line in File.ReadAllLines(path))
            {
                string item = line.Trim();
                int space = item.IndexOf(' ');
                if (space > 0 && item.Substring(0, space) == kind) { found.Add(item.Substring(space + 1).Trim()); }
            }
            return found;
        }

        /// <summary>
        /// The number on the last line of that keyword, or none when there is no such line.
        /// </summary>
        public static int Number(string kind, int none)
        {
            int value = none;
            foreach (string item in Lines(kind)) { if (!int.TryParse(item, out value)) { value = none; } }
            return value;
        }
    }
}
