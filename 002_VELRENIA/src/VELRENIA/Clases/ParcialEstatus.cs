/*
 * Partial record states: undefined, created and sent, numbered 0 to 2.
 */
namespace VELRENIA.Clases
{
    public enum ParcialEstatus
    {
        NoDefinido,
        Creado,
        Enviado
    }
}
