/*
 * Int menu positions: Mapa zero, Detalle one, Evento two.
 */
namespace VELRENIA
{
    public enum MenuOptions: int
    {
        Mapa,
        Detalle,
        Evento
    }
}
