namespace Midazo.WMobile
{
    /// <summary>
    /// Outcome of an operation or of a sync step, as reported to the progress callbacks.
    /// OK is 0, the OpCode the web services return on success, so the code compares
    /// <c>OpCode == (int)Estado.OK</c>. The success spellings the callers use (Ok, Exito,
    /// Exitoso, Hecho, Correcto, Valido, COMPLETED, and Procesando, which the event, visit and
    /// cut workers report for a step that went through) all name that same value, and ERROR
    /// names Error, so a screen that checks for Ok accepts a step reported as Hecho.
    /// </summary>
    public enum Estado
    {
        OK = 0,
        Ok = OK,
        Exito = OK,
        Exitoso = OK,
        Hecho = OK,
        Correcto = OK,
        Valido = OK,
        COMPLETED = OK,
        Procesando = OK,

        Error = 1,
        ERROR = Error,

        /// <summary>
        /// A table is being downloaded again from the server.
        /// </summary>
        Refrescando = 3,

        /// <summary>
        /// Waiting its turn; nothing has been done yet.
        /// </summary>
        Espera = 4,

        /// <summary>
        /// Before the first step of a run.
        /// </summary>
        Inicial = 5,

        /// <summary>
        /// After the last step of a run.
        /// </summary>
        Fin = 6
    }
}
