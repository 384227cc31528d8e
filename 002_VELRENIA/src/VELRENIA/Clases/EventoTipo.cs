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
        //Extendidos
        CambioHora = 400 + 1
    }
}
