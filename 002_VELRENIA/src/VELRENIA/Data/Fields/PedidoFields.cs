/*
 * Names the Pedido table and its fields. IdAlmacen has the same value as
 * AlmacenEstanteFields.IdAlmacen.
 */
namespace VELRENIA.Data.Fields
{
    class PedidoFields
    {
        public const string TableName = "Pedido";
        public const string Id = "Id";
        public const string Clave = "Clave";
        public const string FechaCreacion = "FechaCreacion";
        public const string Observaciones = "Observaciones";
        public const string IdAlmacen = "IdAlmacen";
        public const string Descripcion = "Descripcion";
    }
}
