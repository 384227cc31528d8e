/*
 * Names the RegistroPedido table. Its fields share IdEstatus, ServerId, IdRegistroGps,
 * FechaCreacion, IdRutaElemento and IdUsuario with RegistroDatosFields. In place of IdFormato,
 * IdRutaElementoFormato and Uid, it has IdPedido, IdRutaElementoPedido and UniqueId.
 */
namespace VELRENIA.Data.Fields
{
    class RegistroPedidoFields
    {
        public const string TableName = "RegistroPedido";

        public const string Id = "Id";
        public const string IdPedido = "IdPedido";
        public const string UniqueId = "UniqueId";
        public const string IdEstatus = "IdEstatus";
        public const string ServerId = "ServerId";
        public const string IdRegistroGps = "IdRegistroGps";
        public const string FechaCreacion = "FechaCreacion";
        public const string IdRutaElemento = "IdRutaElemento";
        public const string IdRutaElementoPedido = "IdRutaElementoPedido";
        public const string IdUsuario = "IdUsuario";
        
    }
}
