// Stand-in for the phone's Microsoft.WindowsMobile.Status: the status store's change
// notifications, polled once a second on the UI thread from the clock and the device-state file.
using System;
using System.Windows.Forms;

namespace Microsoft.WindowsMobile.Status
{
    /// <summary>
    /// Each SystemState keeps its last read value and raises Changed only when a tick's reread
    /// differs by Equals; Time reads as a minute-precision string, so it changes at most once a
    /// minute.
    /// </summary>
    public enum SystemProperty
    {
        Time,
        Date,
        MessagingTotalEmailUnread,
        MessagingOtherEmailUnread,
        TasksActive,
        ConnectionsCount,
        PowerBatteryStrength
    }

    public delegate void ChangeEventHandler(object sender, ChangeEventArgs args);

    public class ChangeEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Raises Changed on the thread that made it when its property's value changes, until disposed.
    /// </summary>
    public class SystemState : IDisposable
    {
        private SystemProperty property;
        private object value;
        private Timer timer = new Timer();

        public event ChangeEventHandler Changed;

        public SystemState(SystemProperty property)
        {
            this.property = property;
            value = Read(property);
            timer.Interval = 1000;
            timer.Tick += new EventHandler(Tick);
            timer.Enabled = true;
        }

        public static int MessagingTotalEmailUnread
        {
            get { return DeviceState.Number("unread", 0); }
        }

        private void Tick(object sender, EventArgs e)
        {
            object now = Read(property);
            if (now.Equals(value)) { return; }
            value = now;
            if (Changed != null) { Changed(this, new ChangeEventArgs()); }
        }

        private static object Read(SystemProperty property)
        {
            switch (property)
            {
                case SystemProperty.Time: return DateTime.Now.ToString("yyyyMMddHHmm");
                case SystemProperty.Date: return DateTime.Today;
                case SystemProperty.TasksActive: return DeviceState.Lines("task").Count;
                case SystemProperty.ConnectionsCount: return DeviceState.Number("connections", 0);
                case SystemProperty.PowerBatteryStrength: return DeviceState.Number("battery", -1);
                default: return DeviceState.Number("unread", 0);
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
