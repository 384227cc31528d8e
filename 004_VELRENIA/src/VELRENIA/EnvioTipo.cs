namespace VELRENIA
{
    /// <summary>
    /// Variable para el tipo de envio de las operaciones
    /// </summary>
    public enum EnvioTipo
    {
        /// <summary>
        /// No envia nada
        /// </summary>
        Ninguno=0,

        /// <summary>
        /// Envia el gestion
        /// </summary>
        Gestion=1,

        /// <summary>
        /// Envio la gestion de reposicion y despues el cobro
        /// </summary>
        Parcial=2,

        /// <summary>
        /// envia hasta la previsita
        /// </summary>
        Cierre=3,

        /// <summary>
        /// envia el evento con sus cuestionarios
        /// </summary>
        Evento=4,

        /// <summary>
        /// Envía los registro de datos de una operación
        /// </summary>
        RegistroDatos = 5,

        /// <summary>
        /// Numbers are explicit and contiguous from 0 to 8. A new member needs a fresh number so
        /// existing members keep their values.
        /// </summary>
        Tarea = 6,

        /// <summary>
        /// Envia los logs de la tarea
        /// </summary>
        TareaLog = 7,

        /// <summary>
        /// Envia lo que este pendiente de ser enviado
        /// </summary>
        General=8
    }
}
