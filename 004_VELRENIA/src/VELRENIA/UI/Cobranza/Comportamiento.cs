using System;

namespace VELRENIA.UI.Cobranza
{
    /// <summary>
    /// Each member is a single bit, so values combine; NoPago | RoboAhorro is 48.
    /// </summary>
    [Flags]
    public enum Comportamiento : int
    {
        Asistencia = 1,                     //0000 0001
        FueraTiempoTolerancia = 2,          //0000 0010
        EnvioPago = 4,                      //0000 0100
        NoQuisoSolidario = 8,               //0000 1000
        NoPago = 16,                        //0001 0000
        RoboAhorro = 32,                    //0010 0000
        MalUsoFicha = 64,                   //0100 0000
        /// <summary>
        /// 255 sets all eight low bits, including bit 128, which has no named member.
        /// </summary>
        Todos = 255,                        //1111 1111
    }
}
