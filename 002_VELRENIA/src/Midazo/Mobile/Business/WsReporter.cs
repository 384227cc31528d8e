using System;
using System.Threading;

namespace Midazo.Mobile.Business
{
    /// <summary>
    /// Every few minutes uploads the GPS points not yet sent, through the SyncFrames worker it is
    /// given. A tick that comes while the previous upload still runs is skipped.
    /// </summary>
    public class WsReporter : IDisposable
    {
        readonly SyncFrames _frames;
        readonly int _tiempo;
        Timer _timer;
        int _enviando;

        /// <summary>
        /// <paramref name="tiempo"/> is the interval in minutes; 0 or less means one minute.
        /// </summary>
        public WsReporter(SyncFrames frames, int tiempo)
        {
            _frames = frames;
            _tiempo = tiempo;
        }

        /// <summary>
        /// The device id the points are uploaded under; until it is set SyncFrames sends nothing.
        /// </summary>
        public void SetDeviceId(Guid deviceId)
        {
            _frames.DeviceId = deviceId;
        }

        /// <summary>
        /// Starts (or restarts) the periodic upload; the first one runs after one interval.
        /// </summary>
        public void Start()
        {
            Stop();
            int intervalo = (_tiempo > 0 ? _tiempo : 1) * 60 * 1000;
            _timer = new Timer(Reportar, null, intervalo, intervalo);
        }

        public void Stop()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
        }

        public void Dispose()
        {
            Stop();
        }

        void Reportar(object state)
        {
            if (Interlocked.Exchange(ref _enviando, 1) == 1)
            {
                return;
            }
            try
            {
                _frames.StartGeneralSync(null);
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("WsReporter", "ex: {0}", ex);
            }
            finally
            {
                Interlocked.Exchange(ref _enviando, 0);
            }
        }
    }
}
