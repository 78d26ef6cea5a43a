// Stand-in for Simple Android Notifications (local notification plugin): the device's notification service, printed to the console.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon
    {
        Message
    }

    public static class NotificationManager
    {
        // Notifications sent and not yet cancelled, oldest first.
        public static readonly List<NotificationParams> Pending = new List<NotificationParams>();
        private static int lastId;

        /// <summary>
        /// Unlike the plugin, which schedules an Android notification to appear after the delay,
        /// this stub schedules nothing: it only records the call in Pending and prints it.
        /// </summary>
        public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon icon)
        {
            NotificationParams p = new NotificationParams
            {
                Id = ++lastId,
                Delay = delay,
                Title = title,
                Message = message,
                Ticker = message,
                SmallIcon = icon,
                SmallIconColor = smallIconColor
            };
            Pending.Add(p);
            Console.WriteLine("[notification] in " + delay + ": " + title + ": " + message);
            return p.Id;
        }

        public static void CancelAll()
        {
            Pending.Clear();
            Console.WriteLine("[notification] cancel all");
        }
    }
}
