using System;
using Device;

namespace Assets.SimpleAndroidNotifications
{
    /// <summary>
    /// Local reminders on the device. NotificationRuntime cancels every pending one, then schedules
    /// the next ones.
    /// </summary>
    public static class Notification
    {
        public static void CancelAll()
        {
            LocalNotifications.CancelAll();
        }

        /// <summary>
        /// Schedules one reminder at a local time.
        /// </summary>
        public static void Notice(string title, string message, DateTime time)
        {
            LocalNotifications.Schedule(title, message, time);
        }
    }
}
