namespace VELRENIA.UI.Cobranza
{
    /// <summary>
    /// Starts at 1, so the default zero matches no member.
    /// </summary>
    public enum CuentaElementoEstatus
    {
        //No confundir con PagoCuenta
        Incompleto=1,
        Completo=2,
        /// <summary>
        /// Paid is complete; the visit closed without payment, or with a visit only.
        /// </summary>
        Pagado = Completo,
        NoPago = 3,
        Visita = 4
    }
}
