// Stand-in for the device's local-notification service: records the notices scheduled and cancelled (nothing is shown).
using System;
using System.Collections.Generic;

namespace Device
{
    public sealed class ScheduledNotification
    {
        internal ScheduledNotification(int id, string title, string message, DateTime time)
        {
            Id = id;
            Title = title;
            Message = message;
            Time = time;
        }

        public int Id { get; private set; }
        public string Title { get; private set; }
        public string Message { get; private set; }
        /// <summary>Local time at which the device would show it.</summary>
        public DateTime Time { get; private set; }
    }

    public static class LocalNotifications
    {
        static readonly List<ScheduledNotification> scheduled = new List<ScheduledNotification>();
        static int lastId;

        static LocalNotifications()
        {
            UnityEngine.Engine.OnReset += () => scheduled.Clear();
        }

        /// <summary>Schedules a notice at a local time; returns its id.</summary>
        public static int Schedule(string title, string message, DateTime time)
        {
            lastId++;
            scheduled.Add(new ScheduledNotification(lastId, title, message, time));
            return lastId;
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
