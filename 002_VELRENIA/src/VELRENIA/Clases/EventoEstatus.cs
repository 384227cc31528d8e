/*
 * Event states: created, sent and finished, numbered 0 to 2.
 */
namespace VELRENIA.Clases
{
    public enum EventoEstatus
    {
        Creado,
        Enviado,
        Terminado
    }
}
