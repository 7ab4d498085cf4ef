// Stand-in for the publisher SDK's local notifications (TabTale): notifications are logged and kept in a list, never shown.
using System.Collections.Generic;
using UnityEngine;

namespace TabTale
{
    public static class LocalNotificationService
    {
        static readonly List<LocalNotification> scheduled = new List<LocalNotification>();

        /// <summary>The notifications scheduled and not cancelled, in order.</summary>
        public static IList<LocalNotification> Scheduled { get { return scheduled.AsReadOnly(); } }

        /// <summary>Schedules one (one with the same id is replaced).</summary>
        public static void Schedule(LocalNotification notification)
        {
            scheduled.RemoveAll(n => n.id == notification.id);
            scheduled.Add(notification);
            Debug.Log("LocalNotificationService: '" + notification.id + "' in " + notification.delay + ": " + notification.message);
        }

        public static void CancelAll()
        {
            scheduled.Clear();
            Debug.Log("LocalNotificationService: all cancelled");
        }
    }
}
