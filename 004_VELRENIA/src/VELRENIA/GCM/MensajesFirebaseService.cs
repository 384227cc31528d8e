using System;
using System.Globalization;
using Android.App;
using Android.Content;
using Firebase.Messaging;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Firebase;
using MonoAndroidApplication1;

namespace VELRENIA.GCM
{
    /// <summary>
    /// The app's Firebase messaging service. A new push token is kept as GlobalCache.FireToken,
    /// which the next sync stores and uploads (SyncManager.EnviaFirebaseToken). A push that arrives
    /// while the app is open is shown as notification Constants.IdFirebaseNotification; its tap
    /// starts SplashActivity with the message's data, as a tap on Firebase's own notification does.
    /// </summary>
    [Service(Exported = false)]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class MensajesFirebaseService : FirebaseMessagingService
    {
        #region FirebaseMessagingService

        public override void OnNewToken(string p0)
        {
            // FireRegID is the same registration token; it must not be null, as the token
            // manager reads that column as a string.
            GlobalCache.Instance.FireToken = new FirebaseToken
            {
                FireToken = p0,
                FireRegID = p0,
                Fecha = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)
            };
        }

        public override void OnMessageReceived(RemoteMessage p0)
        {
            // SplashActivity opens the message only when google.message_id is among the extras.
            Intent intent = new Intent(this, typeof(SplashActivity));
            intent.AddFlags(ActivityFlags.NewTask);
            intent.PutExtra("google.message_id", p0.MessageId);
            foreach (var dato in p0.Data)
            {
                intent.PutExtra(dato.Key, dato.Value);
            }

            Notification notificacion = new Notification.Builder(this)
                .SetContentTitle(GlobalCache.Instance.AppName ?? "VELRENIA")
                .SetContentText("Nuevo mensaje")
                .SetSmallIcon(Resource.Drawable.ic_chat)
                .SetAutoCancel(true)
                .SetContentIntent(PendingIntent.GetActivity(this, Constants.IdFirebaseNotification, intent, PendingIntentFlags.UpdateCurrent))
                .Build();
            NotificationManager.FromContext(this).Notify(Constants.IdFirebaseNotification, notificacion);
        }

        #endregion
    }
}
