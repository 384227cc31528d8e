namespace VELRENIA.Clases.Cobranza
{
    /// <summary>
    /// Normal is zero, so an unset account type reads as Normal.
    /// </summary>
    public enum TipoCuenta
    {
        Normal,
        Nueva,
        PrimerPago
    }
}
