/*
 * Holds the AlmacenEstante table name and its field names as compile-time string constants, so
 * callers share one spelling instead of repeating literals.
 */
namespace VELRENIA.Data.Fields
{
    class AlmacenEstanteFields
    {
        public const string TableName = "AlmacenEstante";
        public const string Id = "Id";
        public const string Nombre = "Nombre";
        public const string Orden = "Orden";
        public const string CoordX = "CoordX";
        public const string CoordY = "CoordY";
        public const string IdAlmacen = "IdAlmacen";
        public const string IdTipo = "IdTipo";
    }
}
