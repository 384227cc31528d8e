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
        /// Refused payment is NoPago and a collection is the payment the payment screens record;
        /// the other kinds of visit the collection screens record.
        /// </summary>
        PagoNegado = NoPago,
        Cliente = 3,
        Cobranza = Pago,
        Regular = 5
    }
}
