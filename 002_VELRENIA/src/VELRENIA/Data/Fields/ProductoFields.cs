/*
 * Names the Producto table and its fields, including SKU, whose value matches
 * RegistroPedidoElementoFields.SKU.
 */
namespace VELRENIA.Data.Fields
{
    class ProductoFields
    {
        public const string TableName = "Producto";
        public const string Id = "Id";
        public const string Descripcion = "Descripcion";
        public const string Clave = "Clave";
        public const string SKU = "SKU";
        public const string Nombre = "Nombre";
    }
}
