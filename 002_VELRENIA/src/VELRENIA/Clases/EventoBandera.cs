/*
 * Event flags; Cobranza's value, 3, is the same as RutaElemento and Ruta combined.
 */
using System;

namespace VELRENIA.Clases
{
    [Flags]
    public enum EventoBandera
    {
        Ninguno = 0,
        RutaElemento = 1,
        Ruta = 2,
        Cobranza = 3,
    }
}
