/*
 * Flags for image sync links; Available = 3 equals Network | GPRS.
 */
using System;

namespace Midazo.Mobile.Business.Enums
{
    [Flags]
    public enum ImagesSyncType
    {
        None = 0,
        Network = 1,
        GPRS = 2,
        Available = 3
    }
}
