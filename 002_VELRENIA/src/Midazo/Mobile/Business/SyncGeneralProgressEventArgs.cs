/*
 * Carries a read-only progress report for the general sync, holding items done and the total (e.g.
 * 3 of 10), both fixed at construction.
 */
using System;

namespace Midazo.Mobile.Business
{
    public class SyncGeneralProgressEventArgs : EventArgs
    {
        private int cuenta;
        private int total;

        public SyncGeneralProgressEventArgs(int cuenta, int total)
        {
            this.cuenta = cuenta;
            this.total = total;
        }

        public int Cuenta
        {
            get { return cuenta; }
        }

        public int Total
        {
            get { return total; }
        }
    }
}
