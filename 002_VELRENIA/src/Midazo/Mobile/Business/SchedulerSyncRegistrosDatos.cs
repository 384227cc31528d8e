using System;
using System.Threading;

namespace Midazo.Mobile.Business
{
    /// <summary>
    /// Sends the pending form captures in the background: every few minutes (SetTimeOut, in
    /// minutes) it runs the SyncRegistroDatos worker's general sync, unless that worker is
    /// already sending, or the device is not registered yet.
    /// </summary>
    public class SchedulerSyncRegistrosDatos : SyncBase
    {
        readonly SyncRegistroDatos _sync;

        public SchedulerSyncRegistrosDatos(SyncRegistroDatos sync)
        {
            _sync = sync;
        }

        public bool IsStarted { get; private set; }

        /// <summary>
        /// Due time and period are both the SetTimeOut minutes.
        /// </summary>
        public void Start()
        {
            Stop();
            int intervalo = (timeOut > 0 ? timeOut : 1) * 60 * INT_BASETIMEOUT;
            timer = new Timer(TimerTickHandler, null, intervalo, intervalo);
            IsStarted = true;
        }

        public void Stop()
        {
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
            IsStarted = false;
        }

        void TimerTickHandler(object state)
        {
            if (_sync == null || _sync.DeviceId == Guid.Empty || _sync.IsBusy || _sync.IsGralBusy)
            {
                return;
            }
            try
            {
                _sync.StartGeneralSync(null);
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("SchedulerSyncRegistrosDatos", "ex: {0}", ex);
            }
        }
    }
}
