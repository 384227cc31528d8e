/*
 * Closing record states: undefined, created and sent, numbered 0 to 2.
 */
namespace VELRENIA.Clases
{
    public enum CierreEstatus
    {
        NoDefinido,
        Creado,
        Enviado,
    }
}
