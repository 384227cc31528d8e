/*
 * Names the RutaElementoPedido table, pairing an IdPedido with an IdRutaElemento.
 */
namespace VELRENIA.Data.Fields
{
    class RutaElementoPedidoFields
    {
        public const string TableName = "RutaElementoPedido";
        public const string Id = "Id";
        public const string IdPedido = "IdPedido";
        public const string IdRutaElemento = "IdRutaElemento";
    }
}
