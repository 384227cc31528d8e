namespace Midazo.Mobile.Business.Clases.Tareas
{
    /// <summary>
    /// A task as kept and changed on the device, to be sent to the server; IdServer is the
    /// server's id of the task, -1 while it has none.
    /// </summary>
    public class TareaLocal : Tarea
    {
        #region Properties

        public int IdServer { get; set; } = -1;

        #endregion Properties
    }
}
