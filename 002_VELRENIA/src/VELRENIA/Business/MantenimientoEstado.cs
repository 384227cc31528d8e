/*
 * Maintenance steps numbered 1 to 7: cleanup of six kinds of data, then compaction; 0 means
 * undefined.
 */
namespace VELRENIA.Business
{
    public enum MantenimientoEstado
    {
        NoDefinido = 0,
        LimpiezaEvaluacion = 1,
        LimpiezaGestion = 2,
        LimpiezaEvento = 3,
        LimpiezaCobranza = 4,
        LimpiezaGps = 5,
        LimpiezaArchivos = 6,
        Compactacion = 7
    }
}
