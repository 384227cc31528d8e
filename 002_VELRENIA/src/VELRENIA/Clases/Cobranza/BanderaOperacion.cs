/*
 * Combinable operation flags; Atraso is the only bit defined.
 */
using System;

namespace VELRENIA.Clases.Cobranza
{
    [Flags]
    public enum BanderaOperacion
    {
        Ninguno = 0,
        Atraso = 1,
    }
}
