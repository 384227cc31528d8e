using Android.App;
using Android.Content;
using Android.OS;
using Midazo.Mobile.Business;
using VELRENIA.GCM;

namespace VELRENIA.Main.BackServices
{
    /// <summary>
    /// Foreground service started once the device is registered: it keeps an ongoing
    /// notification (id GCM.Constants.IdGpsServiceNotification) so the app keeps running in the
    /// background, and with it the periodic upload of the stored GPS positions that
    /// GlobalCache.WsReporter (started by the caller) does.
    /// </summary>
    [Service(Exported = false)]
    public class GpsReportService : Service
    {
        #region Service

        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            Notification notificacion = new Notification.Builder(this)
                .SetContentTitle(GlobalCache.Instance.AppName ?? "VELRENIA")
                .SetContentText("Reporte de posición activo")
                .SetSmallIcon(Resource.Drawable.checkin)
                .SetOngoing(true)
                .Build();
            StartForeground(Constants.IdGpsServiceNotification, notificacion);
            return StartCommandResult.Sticky;
        }

        public override void OnDestroy()
        {
            StopForeground(true);
            base.OnDestroy();
        }

        #endregion
    }
}
