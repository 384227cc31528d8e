namespace VELRENIA.Clases.Cobranza
{
    /// <summary>
    /// Normal is zero, so an unset account type reads as Normal.
    /// </summary>
    public enum TipoCuenta
    {
        Normal,
        Nueva,
        PrimerPago,
        /// <summary>
        /// Which amount an account's summary shows.
        /// </summary>
        CantidadRestante = 3,
        DeudaTotal = 4,
        Semanal = 5
    }
}
