namespace VELRENIA.Clases.Cobranza
{
    /// <summary>
    /// NoPago is zero, the default visit result.
    /// </summary>
    public enum TipoGestion
    {
        NoPago = 0,
        Pago = 1,
        Revision = 2,
        /// <summary>
        /// Refused payment is NoPago; the other kinds of visit the collection screens record.
        /// </summary>
        PagoNegado = NoPago,
        Cliente = 3,
        Cobranza = 4,
        Regular = 5
    }
}
