/*
 * Action to apply to an element: do nothing, activate or deactivate.
 */
namespace VELRENIA.Clases.Formatos
{
    public enum Accion
    {
        Nada,
        Activar,
        Desactivar
    }
}
