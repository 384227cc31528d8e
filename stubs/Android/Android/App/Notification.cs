// Stand-in for Android.App.Notification, Notification.Builder and NotificationManager of Mono.Android: a
// notification's title, text, icon, ongoing and auto-cancel flags and the intent its tap sends; the
// notification manager prints what it shows and removes through AndroidHost.Output and keeps the ones shown.
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
    public class Notification : Java.Lang.Object
    {
        public string ContentTitle { get; private set; }
        public string ContentText { get; private set; }
        public int SmallIcon { get; private set; }
        public bool Ongoing { get; private set; }
        public bool AutoCancel { get; private set; }

        /// <summary>What a tap on the notification sends.</summary>
        public PendingIntent ContentIntent { get; private set; }

        public override string ToString() => ContentTitle + ": " + ContentText + (Ongoing ? " (ongoing)" : "");

        public class Builder : Java.Lang.Object
        {
            private readonly Notification n = new Notification();

            public Builder(Context context)
            {
            }

            public Builder SetContentTitle(string title) { n.ContentTitle = title; return this; }

            public Builder SetContentText(string text) { n.ContentText = text; return this; }

            public Builder SetSmallIcon(int icon) { n.SmallIcon = icon; return this; }

            public Builder SetOngoing(bool ongoing) { n.Ongoing = ongoing; return this; }

            public Builder SetAutoCancel(bool autoCancel) { n.AutoCancel = autoCancel; return this; }

            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }

            public Notification Build() => new Notification
            {
                ContentTitle = n.ContentTitle,
                ContentText = n.ContentText,
                SmallIcon = n.SmallIcon,
                Ongoing = n.Ongoing,
                AutoCancel = n.AutoCancel,
                ContentIntent = n.ContentIntent,
            };
        }
    }

    public class NotificationManager : Java.Lang.Object
    {
        internal static readonly NotificationManager Instance = new NotificationManager();

        /// <summary>The notifications in the status bar, by id.</summary>
        public static readonly Dictionary<int, Notification> Shown = new Dictionary<int, Notification>();

        public static NotificationManager FromContext(Context context) => Instance;

        /// <summary>Shows (or replaces) the notification with this id.</summary>
        public void Notify(int id, Notification notification)
        {
            lock (Shown) Shown[id] = notification;
            AndroidHost.Output("[notification " + id + "] " + notification);
        }

        /// <summary>Removes the notification with this id.</summary>
        public void Cancel(int id)
        {
            bool estaba;
            lock (Shown) estaba = Shown.Remove(id);
            if (estaba) AndroidHost.Output("[notification " + id + "] removed");
        }
    }
}
