/*
 * Activity kinds zero to three; NINGUNO is zero, the default.
 */
namespace VELRENIA.Mensaje
{
    public enum ActividadesTipo
    {
        NINGUNO = 0,
        FORMATOS = 1,
        POLIZAS = 2,
        TAREAS = 3,
    }
}
