namespace VELRENIA.Clases.Cobranza
{
    /// <summary>
    /// Status of a cut (Parcial, Cierre) made on the device. PendienteAlta, created here and not
    /// yet registered on the server, is CierreEstatus.Creado.
    /// </summary>
    public enum RegistroEstatus
    {
        PendienteAlta = 1
    }
}
