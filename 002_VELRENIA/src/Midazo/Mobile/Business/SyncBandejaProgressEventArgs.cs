/*
 * Carries one progress report from the inbox sync: the current BandejaSteps step, the overall
 * SincronizacionStep, an optional message and a result state. The state starts as Exitoso and is
 * the only value a handler can change.
 */
using System;
using Midazo.Mobile.Business.Business.Enums;
using Midazo.WMobile;

namespace Midazo.Mobile.Business
{
    public class SyncBandejaProgressEventArgs : EventArgs
    {
        private string _message;
        private BandejaSteps step;
        private SincronizacionStep total;
        private Estado _estado;

        /// <summary>
        /// Chains to the full constructor with an empty message, so Message is never null through
        /// this overload.
        /// </summary>
        public SyncBandejaProgressEventArgs(BandejaSteps step, SincronizacionStep total)
            : this(step, total, string.Empty) { Estado = Estado.Exitoso; }
        public SyncBandejaProgressEventArgs(BandejaSteps step, SincronizacionStep total, string message)
        {
            Estado = Estado.Exitoso;
            this.step = step;
            this.total = total;
            _message = message;
        }

        public Estado Estado
        {
            get { return _estado; }
            set { _estado = value; }
        }
        public string Message
        {
            get { return _message; }
        }

        public BandejaSteps Step
        {
            get { return step; }
        }

        public SincronizacionStep Total
        {
            get { return total; }
        }
    }
}
