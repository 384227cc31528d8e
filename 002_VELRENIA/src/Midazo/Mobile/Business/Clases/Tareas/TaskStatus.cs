/*
 * Declares task states 0 to 3 and progress events.
 */
namespace Midazo.Mobile.Business.Clases.Tareas
{
    public enum TaskStatus
    {
        NoIniciada = 0,
        EnProgreso = 1,
        Completada = 2,
        Cancelada = 3,
    }

    public enum TaskEvent
    {
        Avance0 = 0,
        /// <summary>
        /// Each event's value equals its percentage, so casting Avance75 to int gives 75.
        /// </summary>
        Avance25 = 25,
        Avance50 = 50,
        Avance75 = 75,
        Avance100 = 100,

    }
}
