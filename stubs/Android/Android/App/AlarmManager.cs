// Stand-in for Android.App.AlarmManager and PendingIntent of Mono.Android: an alarm sends its pending
// intent on the UI loop when its wall-clock time comes.
using System;
using System.Threading;
using Android.Content;

namespace Android.App
{
    public class AlarmManager : Java.Lang.Object
    {
        private static readonly DateTime Epoca = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            if (operation == null) return;
            long espera = Math.Max(0, triggerAtMillis - (long)(DateTime.UtcNow - Epoca).TotalMilliseconds);
            Timer t = null;
            t = new Timer(_ =>
            {
                t.Dispose();
                AndroidHost.Post(operation.Send);
            }, null, espera, Timeout.Infinite);
        }
    }

    public enum AlarmType
    {
        Rtc = 1,
    }

    public sealed class PendingIntent : Java.Lang.Object
    {
        private readonly Context context;
        private readonly Intent intent;

        private PendingIntent(Context context, Intent intent)
        {
            this.context = context;
            this.intent = intent;
        }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            new PendingIntent(context, new Intent(intent));

        /// <summary>Starts the activity the intent names.</summary>
        public void Send() => context.StartActivity(intent);
    }

    [Flags]
    public enum PendingIntentFlags
    {
        UpdateCurrent = 134217728,
    }
}
