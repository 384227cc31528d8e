// Stand-in for Android.App.Service, StartCommandResult and StartCommandFlags of Mono.Android: a component
// without a screen that AndroidHost creates once when a context starts it, hands each start to, and
// destroys when a context stops it; a foreground service shows its notification while it runs.
using Android.Content;
using Android.OS;

namespace Android.App
{
    public abstract class Service : ContextWrapper
    {
        private int idPrimerPlano;

        public virtual void OnCreate()
        {
        }

        /// <summary>Called on the UI loop for each start of the service.</summary>
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            return StartCommandResult.Sticky;
        }

        public abstract IBinder OnBind(Intent intent);

        public virtual void OnDestroy()
        {
        }

        /// <summary>Makes the service a foreground one: its notification is shown until StopForeground.</summary>
        public void StartForeground(int id, Notification notification)
        {
            idPrimerPlano = id;
            NotificationManager.Instance.Notify(id, notification);
        }

        /// <summary>Ends the foreground state; the notification goes when asked to.</summary>
        public void StopForeground(bool removeNotification)
        {
            if (removeNotification && idPrimerPlano != 0) NotificationManager.Instance.Cancel(idPrimerPlano);
            idPrimerPlano = 0;
        }
    }

    public enum StartCommandResult
    {
        StickyCompatibility = 0,
        Sticky = 1,
        NotSticky = 2,
        RedeliverIntent = 3,
    }

    [System.Flags]
    public enum StartCommandFlags
    {
        Redelivery = 1,
        Retry = 2,
    }
}
