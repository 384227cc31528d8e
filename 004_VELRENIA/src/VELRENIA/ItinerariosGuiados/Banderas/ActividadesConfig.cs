/*
 * Long-backed flags; QRREQUERIDO is bit one, NA means no flag set.
 */
using System;

namespace VELRENIA.ItinerariosGuiados.Banderas
{
    [Flags]
    public enum ActividadesConfig : long
    {
        NA = 0,
        QRREQUERIDO = 1,
    }
}
