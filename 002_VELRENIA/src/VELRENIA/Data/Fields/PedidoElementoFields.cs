/*
 * Names the PedidoElemento table, whose fields give each row an IdPedido, a Cantidad, an Orden and
 * Observaciones.
 */
namespace VELRENIA.Data.Fields
{
    class PedidoElementoFields
    {
        public const string TableName = "PedidoElemento";
        public const string Id = "Id";
        public const string IdPedido = "IdPedido";
        public const string Cantidad = "Cantidad";
        public const string Orden = "Orden";        
        public const string Observaciones = "Observaciones";
    }
}
