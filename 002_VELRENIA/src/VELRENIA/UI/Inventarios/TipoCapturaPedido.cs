/*
 * Defines two order-capture modes, Surtido with the implicit value 0 and Verificacion with 1.
 */
namespace VELRENIA.UI.Inventarios
{
    public enum TipoCapturaPedido
    {
        Surtido,
        Verificacion
    }
}
