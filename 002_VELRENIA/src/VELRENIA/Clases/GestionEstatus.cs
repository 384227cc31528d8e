namespace VELRENIA.Clases
{
    /// <summary>
    /// Same numbering as RegistroPedidoEstatus, with zero for undefined.
    /// </summary>
    public enum GestionEstatus
    {
        NoDefinido = 0,
        Creado = 1,
        Enviando = 2,
        Terminado = 3,
        /// <summary>
        /// Saved on the device and waiting to be sent: the same state as Creado.
        /// </summary>
        Pendiente = Creado
    }
}
