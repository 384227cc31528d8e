namespace VELRENIA.Clases.Cobranza
{
    /// <summary>
    /// Explicit numbers keep stored payment kinds stable.
    /// </summary>
    public enum TipoPagoFactura
    {
        Efectivo = 0,
        Transferencia = 1,
        Cheque = 2,
        Ficha = 3,
        NoAplica = 4,
        /// <summary>
        /// The names the payment screens use for the same kinds.
        /// </summary>
        PagoEfectivo = Efectivo,
        PagoTransferencia = Transferencia,
        PagoCheque = Cheque,
        PagoFicha = Ficha,
        TipoPagoEfectivo = Efectivo,
        TipoPagoTransferencia = Transferencia,
        TipoPagoCheque = Cheque,
        TipoPagoFicha = Ficha
    }
}
