/*
 * Two kinds of route, Checklist and Collection, numbered 0 and 1.
 */
using VELRENIA.Clases;

namespace VELRENIA.Business.Enums
{
    enum RouteType
    {
        Checklist,
        Collection
    }
}
