/*
 * Message kinds: unknown, user, synchronize and control, numbered 0 to 3.
 */
namespace VELRENIA.Clases.Mensajes
{
    public enum MensajeTipo
    {
        Desconocido,
        Usuario,
        Sincronizar,
        Control
    }
}
