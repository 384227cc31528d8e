/*
 * Order record states: created, sending and finished; 0 means not defined.
 */
namespace VELRENIA.Business
{
    public enum RegistroPedidoEstatus
    {
        NoDefinido = 0,
        Creado = 1,
        Enviando = 2,
        Terminado = 3,
    }
}
