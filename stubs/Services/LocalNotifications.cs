// Stands in for the device's local notification service (the phone's scheduler of reminders).
// Nothing is shown: it keeps what was scheduled and what was cancelled, so a run can read them.
using System;
using System.Collections.Generic;

public static class LocalNotifications
{
    public class Notification
    {
        public string Key;
        public long SecondsFromNow;
        public string Title;
        public string SubTitle;
        public string Text;
        public string Note;
        public string SmallIcon;
        public string LargeIcon;
        public DateTime ScheduledAt;
    }

    private static readonly List<Notification> scheduled = new List<Notification>();
    private static readonly List<Notification> cancelled = new List<Notification>();

    /// <summary>Notifications waiting to be shown, in the order they were scheduled.</summary>
    public static IList<Notification> Scheduled { get { return scheduled.AsReadOnly(); } }

    /// <summary>Notifications taken back before they were shown.</summary>
    public static IList<Notification> Cancelled { get { return cancelled.AsReadOnly(); } }

    /// <summary>Schedules the notification; one already waiting under the same key is replaced.</summary>
    public static void Schedule(Notification notification)
    {
        notification.ScheduledAt = DateTime.UtcNow;
        scheduled.RemoveAll(n => n.Key == notification.Key);
        scheduled.Add(notification);
    }

    public static void CancelAll()
    {
        cancelled.AddRange(scheduled);
        scheduled.Clear();
    }
}
