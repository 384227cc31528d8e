using System;

namespace VELRENIA.Clases.Cobranza
{
    /// <summary>
    /// Referencia is 3, the same bits as Cliente plus Aval, so compare by equality.
    /// </summary>
    [Flags]
    public enum GestionBanderas
    {
        Ninguno = 0,
        Cliente = 1,
        Aval = 2,
        Referencia = 3,
        /// <summary>
        /// The visit was rescheduled by the collector.
        /// </summary>
        TecnoReprogramacion = 4
    }
}
