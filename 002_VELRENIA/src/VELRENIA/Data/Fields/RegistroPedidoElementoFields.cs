/*
 * Names the RegistroPedidoElemento table. Its fields include IdRegistroPedido, IdRegistroGps,
 * IdPedidoElemento, FechaCreacion, SKU, Cantidad, Ubicacion and Observaciones.
 */
namespace VELRENIA.Data.Fields
{
    class RegistroPedidoElementoFields
    {
        public const string TableName = "RegistroPedidoElemento";
        public const string Id = "Id";
        public const string IdRegistroPedido = "IdRegistroPedido";
        public const string IdRegistroGps = "IdRegistroGps";
        public const string IdPedidoElemento = "IdPedidoElemento";
        public const string FechaCreacion = "FechaCreacion";

        /// <summary>
        /// Clave del sku
        /// </summary>
        public const string SKU = "SKU";
        /// <summary>
        /// Cantidad and Observaciones have the same values as the matching PedidoElementoFields
        /// constants.
        /// </summary>
        public const string Cantidad = "Cantidad";
        public const string Ubicacion = "Ubicacion";
        public const string Observaciones = "Observaciones";
    }
}
