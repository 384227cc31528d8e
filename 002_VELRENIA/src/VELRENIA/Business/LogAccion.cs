namespace VELRENIA.Business
{
    public enum LogAccion
    {
        /// <summary>
        /// Zero is the default, so an unset action reads as Unkwown.
        /// </summary>
        Unkwown = 0,
        Envio_Online,
        Envio_Manual,
        Envio_Automatico,
        Envio_Pendientes,
        /// <summary>
        /// Actions the collection screens log.
        /// </summary>
        Agregar,
        Enviar,
        Envio,
        Transmitir,
    }
}
