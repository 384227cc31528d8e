/*
 * Completion filters; Todas, zero, is the default value.
 */
namespace VELRENIA.Task.Adapters
{
    public enum TipoFiltroTareaCumplimiento
    {
        Todas = 0,
        Terminadas = 1,
        NoTerminadas = 2,
    }
}
