using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Util;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Data.Managers.Mensajes;
using Midazo.Mobile.Business.WsDatos;
using VELRENIA.Business.Estructuras;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;

namespace VELRENIA.RoutingTree.Dialog
{
    /// <summary>
    /// Background send run after a pushed message opened from a notification changes state: with
    /// the "Sync" command it sends the message log entries still pending (the state steps and
    /// cancellations, oldest first) to the upload service, each marked sent once the server takes
    /// it; the first refusal stops the rest, which wait for the next run.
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
            var pendientes = managerLog.Load().Where(l => l.Estatus == StatusControl.PENDING).OrderBy(l => l.Id).ToList();
            var gpsManager = new RegistroGpsManager(ConnectionStringManager.GetConnectionString());
            int enviados = 0;
            using (var webservice = new WsDatos { Url = GlobalCache.Instance.BusinessServiceUrl })
            {
                foreach (var log in pendientes)
                {
                    try
                    {
                        if (log.GpsMsg != null)
                        {
                            log.GpsMsg = gpsManager.Load(log.GpsMsg.Id) ?? log.GpsMsg;
                        }
                        var respuesta = webservice.GuardaPushMensajeLog(GlobalCache.Instance.DeviceId.ToString(), WsDatosEstructuraManager.Convertir(log));
                        if (respuesta == null || respuesta.OpCode != (int)OperationCode.OperacionCorrecta)
                        {
                            Log.Debug(TAG, "Log de mensaje rechazado: " + (respuesta != null ? respuesta.Message : string.Empty));
                            break;
                        }
                        log.Estatus = StatusControl.NONE;
                        managerLog.Update(log);
                        enviados++;
                    }
                    catch (Exception ex)
                    {
                        Log.Error(TAG, "Log de mensaje no enviado: " + ex.Message);
                        break;
                    }
                }
            }
            Log.Debug(TAG, string.Format("Logs de mensajes enviados: {0} de {1}", enviados, pendientes.Count));
            return enviados == pendientes.Count;
        }

        protected override void OnPostExecute(Java.Lang.Object result)
        {
            base.OnPostExecute(result);
            Log.Debug(TAG, "Envío de logs de mensajes terminado: " + result);
        }

        #endregion
    }
}
