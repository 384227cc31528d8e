namespace VELRENIA.Clases
{
    /// <summary>
    /// Extended types start above 400 so they stay clear of the base range; CambioHora is 401.
    /// </summary>
    public enum EventoTipo
    {
        Ninguno = 0,
        Inicio = 1,
        Pausa = 2,
        FinPausa = 3,
        Parcial = 4,
        Cierre = 5,
        Reprogramacion = 6,
        CheckIn = 7,
        CheckOut = 8,
        ReporteArchivos = 9,
        ObservacionesEmpresa = 10,
        /// <summary>
        /// No working-day event in course.
        /// </summary>
        Normal = 11,
        /// <summary>
        /// The visit was cancelled from the cancel dialog.
        /// </summary>
        CANCELAR = 12,
        /// <summary>
        /// A position check made without a current event.
        /// </summary>
        ChecarPosicion = 13,
        /// <summary>
        /// How a visit ended: a cancelled visit is the cancel dialog's event and a finished one
        /// its check-out, so the visit card offers a new check-in after either.
        /// </summary>
        VisitaCancelada = CANCELAR,
        VisitaNoEfectiva = 15,
        VisitaTerminada = CheckOut,
        VisitaTerminadaSinCita = 17,
        //Extendidos
        CambioHora = 400 + 1
    }
}
