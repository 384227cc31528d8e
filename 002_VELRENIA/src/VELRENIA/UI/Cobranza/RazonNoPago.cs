/*
 * Defines nine no-payment reasons as an enum, numbered implicitly from zero upward.
 */
namespace VELRENIA.UI.Cobranza
{
    #region Razones No Pago
    public enum RazonNoPago    {
        NoSeEncuentraPersona,
        NegativaPago,
        CambioDomicilio,
        DiaPagoDistinto,
        PagaMasTarde,
        NoReconoce,
        Insolvente,
        Otro,
        /// <summary>
        /// Last member, with the implicit value 8.
        /// </summary>
        NoAplica,

    }
    #endregion
}
