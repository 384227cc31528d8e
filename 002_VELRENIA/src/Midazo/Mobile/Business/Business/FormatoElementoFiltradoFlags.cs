/*
 * Defines an obsolete set of bit flags for form elements.
 */
using Midazo.Mobile.Business.Business.Enums;

namespace Midazo.Mobile.Business.Business
{
    [System.Flags]
    [System.Obsolete("Use FormatoElementosFlags")]
    public enum FormatoElementoFiltradoFlags
    {
        /// <summary>
        /// Each value is its own bit, so Filtrado | ReadOnly gives 5.
        /// </summary>
        Filtrado = 1 << 0,
        AutoLearn = 1 << 1,
        ReadOnly = 1 << 2,
    }
}
