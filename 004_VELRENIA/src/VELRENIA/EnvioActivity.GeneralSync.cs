using System.Threading;

namespace VELRENIA
{
    public partial class EnvioActivity
    {
        #region Envio general

        /// <summary>
        /// Sends every pending captured record through SyncRegistroDatos on a worker thread; the
        /// general progress row shows "n/total" and the step rows restart for each record.
        /// </summary>
        private void StartGeneralSync()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(servicio.StartGeneralSync));
        }

        #endregion
    }
}
