/*
 * Element status values start at 1, so a default 0 matches neither member.
 */
namespace VELRENIA.Clases.Formatos
{
    public enum FormatoElementoEstatus
    {
        Activa = 1,
        Inactiva = 2
    }
}
