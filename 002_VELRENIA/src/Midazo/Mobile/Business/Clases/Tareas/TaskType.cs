/*
 * Declares whether a task is local (0) or from the server (1).
 */
namespace Midazo.Mobile.Business.Clases.Tareas
{
    public enum TaskType
    {
        Local = 0,
        Server = 1
    }
}
