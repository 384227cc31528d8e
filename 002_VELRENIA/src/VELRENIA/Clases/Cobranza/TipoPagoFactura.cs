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
        NoAplica = 4
    }
}
