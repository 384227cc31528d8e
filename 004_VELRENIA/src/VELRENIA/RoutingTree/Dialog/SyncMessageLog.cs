using System.Linq;
using Android.Content;
using Android.OS;
using Android.Util;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Data.Managers.Mensajes;
using VELRENIA.Clases;

namespace VELRENIA.RoutingTree.Dialog
{
    /// <summary>
    /// Background sync run after a pushed message opened from a notification changes state: with
    /// the "Sync" command it downloads the device's pushed messages again, so the inbox shows the
    /// server's view of them, and reports how many state logs wait to be sent.
    /// </summary>
    public class SyncMessageLog : AsyncTask
    {
        #region Declaraciones

        private const string TAG = "FireBaseReport";
        private const string COMANDO_SYNC = "Sync";

        private readonly Context ctx;
        private readonly PushMensajeLogManager managerLog;

        #endregion

        #region Constructor

        public SyncMessageLog(Context context, PushMensajeLogManager manager)
        {
            ctx = context;
            managerLog = manager;
        }

        #endregion

        #region AsyncTask

        protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
        {
            if (@params == null || @params.Length == 0 || @params[0].ToString() != COMANDO_SYNC)
            {
                return false;
            }
            int pendientes = managerLog.Load().Count(l => l.Estatus == StatusControl.PENDING);
            Log.Debug(TAG, "Logs de mensajes pendientes: " + pendientes);

            SyncManager sync = new SyncManager(GlobalCache.Instance.SyncServiceUrl, ctx);
            sync.GuidDevice = GlobalCache.Instance.DeviceId;
            sync.Start(global::TablaEnum.PushMensajes);
            return true;
        }

        protected override void OnPostExecute(Java.Lang.Object result)
        {
            base.OnPostExecute(result);
            Log.Debug(TAG, "Sync de mensajes terminado: " + result);
        }

        #endregion
    }
}
