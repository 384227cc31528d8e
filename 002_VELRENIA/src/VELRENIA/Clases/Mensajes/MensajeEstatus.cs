/*
 * Message states: inactive, to be read and delivered, numbered 0 to 2.
 */
namespace VELRENIA.Clases.Mensajes
{
    public enum MensajeEstatus
    {
        Inactivo,
        PorLeer,
        Entregado
    }
}
