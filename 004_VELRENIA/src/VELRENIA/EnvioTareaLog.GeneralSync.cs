using System.Threading;

namespace VELRENIA
{
    public partial class EnvioTareaLog
    {
        #region Envio general

        /// <summary>
        /// Sends all pending task progress entries through the shared service on a worker thread; the
        /// registered handlers show each record's steps and the overall count.
        /// </summary>
        private void StartGeneralSync()
        {
            enableBack = true;
            servicio.Accion = Business.LogAccion.Agregar;
            servicio.IsOnWiFi = activity.DetectNetwork();
            ThreadPool.QueueUserWorkItem(new WaitCallback(servicio.StartGeneralSync));
        }

        #endregion
    }
}
