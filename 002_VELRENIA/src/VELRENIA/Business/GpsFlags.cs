/*
 * Combinable flags marking which parts of a GPS reading are invalid, plus one bit flagging UTC
 * time.
 */
using System;

namespace VELRENIA.Business
{
    [Flags]
    public enum GpsFlags
    {
        PosicionInvalida = 0x01,
        SatelitesInvalidos = 0x02,
        FechaInvalida = 0x04,
        VelocidadInvalida = 0x08,
        AltitudInvalida = 0x10,
        HeadingInvalido = 0x20,
        UtcTime = 0x40
    }
}
