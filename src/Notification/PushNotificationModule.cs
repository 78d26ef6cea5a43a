/*
 * Keeps one component alive across scenes that drives Android local notifications from a list set
 * in the inspector. When the flag is set, every pending notification is cancelled at startup and
 * again whenever the app returns to the foreground. On going to the background, each list entry
 * marked set_quit becomes a delay from now and is sent with the product name as title, a fixed
 * blue color and the message icon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Assets.SimpleAndroidNotifications;
using System.Linq;

namespace Notification
{
    public class PushNotificationModule : MonoBehaviour
    {
        public void SetNotification(int id, string msg, DateTime time)
        {
            // Converts the absolute time into a delay from the local clock, so a time already past
            // gives a negative span.
            NotificationManager.SendWithAppIcon(time - System.DateTime.Now,
                Application.productName, msg, new Color(0, 0.6f, 1), NotificationIcon.Message);
        }

        public void SetNotification(int id, string msg, TimeSpan time)
        {
            NotificationManager.SendWithAppIcon(time,
                Application.productName, msg, new Color(0, 0.6f, 1), NotificationIcon.Message);
        }
        //アプリの起動状態で見る。なので同じ名前でスクリプト作らないでね
        [SerializeField]
        bool app_startup_all_clear = true;

        [SerializeField]
        List<NotificationData> list = new List<NotificationData>();


        /// <summary>
        /// Runs when the object loads, so notifications left pending from an earlier run are
        /// cancelled before any entry is scheduled.
        /// </summary>
        void Awake()
        {
            // シーン切り替えでも設定が消えないように
            DontDestroyOnLoad(this);

            //起動した時は通知全部消す
            if (app_startup_all_clear)
            {
                NotificationManager.CancelAll();
            }
        }

        void OnApplicationPause(bool pauseStatus)
        {
            // Unity passes true on entering the background and false on resuming.
            if (pauseStatus)
            {
                Debug.Log("go to Background");
                var list_ = list.Where(p => p.set_quit).ToList();
                foreach (var l in list_)
                {
                    // The casts drop fractions and TimeSpan carries overflow, so day 1.5 with
                    // minutes 90 gives one day, one hour and thirty minutes. Years and months count
                    // from now.
                    var now = DateTime.Now;
                    // Adding years and months to now and subtracting now again turns them into
                    // calendar lengths, so one month counts 28 to 31 days depending on the current
                    // date.
                    var time_ = now.AddYears(l.years).AddMonths(l.months) - now
                        + new TimeSpan((int)l.day, (int)l.hours, (int)l.minutes, (int)l.seconds, (int)l.milliseconds);
                    SetNotification(list.IndexOf(l), l.msg, time_);
                }
            }
            else
            {
                Debug.Log("go to Foreground");
                //起動した時は通知全部消す
                if (app_startup_all_clear)
                {
                    // Cancelling here also removes the notifications scheduled when the app last
                    // went to the background.
                    NotificationManager.CancelAll();
                }
            }
        }

        void OnApplicationQuit()
        {
        }
    }

    [Serializable]
    public class NotificationData
    {
        [Tooltip("年")]
        [Header("通知時間設定")]
        public int years;
        [Tooltip("月")]
        public int months;
        [Tooltip("日")]
        public double day;
        [Tooltip("時")]
        public double hours;
        [Tooltip("分")]
        public double minutes;
        [Tooltip("秒")]
        public double seconds;
        [Tooltip("ミリ秒")]
        public double milliseconds;
        [Header("この機能うまく機能してないので、デフォtrueで")]
        public bool set_quit = true;

        [Tooltip("表示させるテキスト")]
        [TextArea(3, 15)]
        public string msg = "";
    }

}
