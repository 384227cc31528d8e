/*
 * Read-only view of a list item: route element id, label, date, grouping key, route type.
 */
using System;

namespace VELRENIA
{
    public interface IHasLabel
    {
        int IdRutaElemento { get; }

        string Label { get; }

        DateTime Date { get; }

        string Agrupador { get; }

        int TipoRuta { get; }
    }
}
