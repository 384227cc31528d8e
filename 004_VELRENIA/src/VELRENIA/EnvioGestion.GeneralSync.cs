using System.Threading;
using VELRENIA.Business;

namespace VELRENIA
{
    public partial class EnvioGestion
    {
        #region Envio general

        /// <summary>
        /// Sends all pending collection visits through the shared service on a worker thread; the
        /// registered handlers show each record's steps and the overall count.
        /// </summary>
        private void StartGeneralSync()
        {
            enableBack = true;
            servicio.Accion = LogAccion.Envio;
            servicio.IsOnWiFi = activity.DetectNetwork();
            ThreadPool.QueueUserWorkItem(new WaitCallback(servicio.StartGeneralSync));
        }

        #endregion
    }
}
