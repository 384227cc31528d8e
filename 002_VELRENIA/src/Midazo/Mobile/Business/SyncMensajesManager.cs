/*
 * Runs a periodic message sync on a thread-pool timer and exposes a WsSincronizacion client whose
 * URL and proxy callers can set. Start arms the timer only when a device id is present. Each tick
 * runs the sync step between the OnStart and OnDone events, guarded by the busy flag. Stop aborts
 * any web service call in flight, disposes the timer and clears IsStarted. Dispose releases the
 * timeout timer and the client.
 */
using System;
using System.Net;
using System.Threading;
using Midazo.Mobile.Business.WsSincronizacion;
using Android.Content;
using Android.Provider;
using Android.Util;

namespace Midazo.Mobile.Business
{
    public class SyncMensajesManager : SyncBase, IDisposable
    {
        /// <summary>
        /// Created with the instance; the constructor, SetProxy, ClearProxy, Stop and the timeout
        /// handler check it for null because Dispose sets it to null.
        /// </summary>
        private WsSincronizacion.WsSincronizacion webservice = new WsSincronizacion.WsSincronizacion();
        private Timer _timeoutRequestTimer;
        private bool busy = false;
        public delegate void MessageReceivedEventHandler(object sender, MessageReceivedEventArgs ea);
        public event MessageReceivedEventHandler OnMessageReceived;
        private const int INT_MAX_MINUTOS = 2;

        public SyncMensajesManager(string url)
        {
            this._urlServicio = url;
            // An empty or null url leaves the client with whatever URL it was created with.
            if (webservice != null && !String.IsNullOrEmpty(_urlServicio))
                webservice.Url = this._urlServicio;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// When called from the finalizer (disposing false) nothing is touched, since the timer and
        /// client may already have been finalized.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_timeoutRequestTimer != null)
                {
                    _timeoutRequestTimer.Dispose();
                    _timeoutRequestTimer = null;
                }

                if (webservice != null)
                {
                    webservice.Dispose();
                    webservice = null;
                }
            }
        }

        ~SyncMensajesManager()
        {
            Dispose(false);
        }

        #endregion

        public bool Busy
        {
            get { return busy; }
        }
        private bool isStarted;
        public bool IsStarted
        {
            get { return isStarted; }
        }
        /// <summary>
        /// Write-only; Start reads timeOut, so this must be set before Start for a new period to
        /// apply.
        /// </summary>
        public int TimerSpan { set { timeOut = value; } }

        public event EventHandler OnDone;
        public event EventHandler OnStart;

        public void Start()
        {
            // Start has no effect while DeviceId is Guid.Empty, and IsStarted stays false.
            if (DeviceId != Guid.Empty)
            {
                // The same value is used as due time and period: timeOut × 60 × INT_BASETIMEOUT,
                // so with timeOut 2 the first tick and each later one come 120 × INT_BASETIMEOUT
                // apart.
                timer = new Timer(this.TimerTickHandler, null, timeOut * 60 * INT_BASETIMEOUT, timeOut * 60 * INT_BASETIMEOUT);
                isStarted = true;
            }
        }

        public void Stop()
        {
            if (webservice != null)
                webservice.Abort();
            if (timer != null)
                timer.Dispose();

            isStarted = false;
        }

        private bool SyncMensajes()
        {
            bool ret = false;

            return ret;
        }

        /// <summary>
        /// Aborting the client makes a blocked call return with an exception, so a stalled request
        /// cannot hold the tick forever.
        /// </summary>
        private void TimeoutRequestHandler(object obj)
        {
            if (webservice != null)
                webservice.Abort();
        }

        /// <summary>
        /// A tick that arrives while a previous one is still running is dropped, not queued, so
        /// OnStart and OnDone come in pairs.
        /// </summary>
        private void TimerTickHandler(object obj)
        {
            if (!busy)
            {
                RaiseOnStart();
                busy = true;

                SyncMensajes();

                busy = false;
                RaiseOnDone();
            }
        }

        public virtual void RaiseOnDone()
        {
            if (this.OnDone != null)
                OnDone(this, null);
        }


        public void SetProxy(IWebProxy proxy)
        {
            if (webservice != null)
                webservice.Proxy = proxy;
        }

        public void ClearProxy()
        {
            if (webservice != null)
                webservice.Proxy = null;
        }



        public virtual void RaiseOnStart()
        {
            if (this.OnStart != null)
                this.OnStart(this, null);
        }



        public virtual void RaiseOnMessageReceived(object sender, MessageReceivedEventArgs ea)
        {
            if (OnMessageReceived != null)
                OnMessageReceived(sender, ea);
        }

    }
}
