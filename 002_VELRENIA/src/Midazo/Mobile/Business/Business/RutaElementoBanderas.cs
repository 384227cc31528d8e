using System;

namespace Midazo.Mobile.Business.Business
{
    /// <summary>
    /// Bits of a route stop's Banderas that say how its visit is checked. Bit 16 of the same
    /// field is the server's "finished" mark (see EstructurasManager).
    /// </summary>
    [Flags]
    public enum RutaElementoBanderas
    {
        /// <summary>
        /// A fixed point: the visit has no check-in/check-out button.
        /// </summary>
        FixedPoint = 1,

        /// <summary>
        /// The visit needs a GPS position.
        /// </summary>
        UseGPS = 2,

        /// <summary>
        /// The device must be near the stop to visit it.
        /// </summary>
        GeoCerca = 4
    }
}
