namespace VELRENIA.Clases.Cobranza
{
    /// <summary>
    /// Zero is unknown; Adicional is 3 implicitly.
    /// </summary>
    public enum TipoCuentaElemento
    {
        Desconocido = 0,
        Regular,
        Atrasado,
        Adicional,
        /// <summary>
        /// Receipt names the payment screens use, and the overdue balance the partial reads.
        /// </summary>
        ReciboRegular = Regular,
        TipoReciboRegular = Regular,
        ReciboAtrasado = Atrasado,
        Saldo = Atrasado
    }
}
