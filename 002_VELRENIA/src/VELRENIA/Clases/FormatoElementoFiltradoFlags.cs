/*
 * Obsolete combinable flags for filtering, auto-learn and read-only, valued 1, 2 and 4.
 */
using System;

namespace VELRENIA.Clases
{
    [Flags]
    [Obsolete("Use FormatoElementosFlags")]
    public enum FormatoElementoFiltradoFlags
    {
        Filtrado = 1,
        AutoLearn = 2,
        ReadOnly = 4,
    }
}
