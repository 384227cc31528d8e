/*
 * Task filter scopes: General zero, Empresa one, Propia two.
 */
namespace VELRENIA.Task.Adapters
{
    public enum TipoFiltroTarea
    {
        General = 0,
        Empresa = 1,
        Propia = 2,
    }
}
