using System;

namespace VELRENIA.Clases
{
    /// <summary>
    /// Display bits of a form element's Filtrado value beyond FormatoElementoFiltradoFlags
    /// (Filtrado 1, AutoLearn 2, ReadOnly 4).
    /// </summary>
    [Flags]
    public enum Filtrado
    {
        /// <summary>
        /// The slider shows two digits left of the decimal point.
        /// </summary>
        T2DigitosIzquierda = 8
    }
}
