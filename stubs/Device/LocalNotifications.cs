// Stand-in for the device's local-notification service: records the notices scheduled and cancelled (nothing is shown).
using System;
using System.Collections.Generic;

namespace Device
{
    public sealed class ScheduledNotification
    {
        internal ScheduledNotification(string title, string message, DateTime time)
        {
            Title = title;
            Message = message;
            Time = time;
        }

        public string Title { get; private set; }
        public string Message { get; private set; }
        /// <summary>Local time at which the device would show it.</summary>
        public DateTime Time { get; private set; }
    }

    public static class LocalNotifications
    {
        static readonly List<ScheduledNotification> scheduled = new List<ScheduledNotification>();

        static LocalNotifications()
        {
            UnityEngine.Engine.OnReset += () => scheduled.Clear();
        }

        /// <summary>Schedules a notice at a local time.</summary>
        public static void Schedule(string title, string message, DateTime time)
        {
            scheduled.Add(new ScheduledNotification(title, message, time));
        }

        public static void CancelAll()
        {
            scheduled.Clear();
        }

        /// <summary>The notices pending, in the order they were scheduled.</summary>
        public static IReadOnlyList<ScheduledNotification> Scheduled
        {
            get { return scheduled; }
        }
    }
}
