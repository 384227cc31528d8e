namespace VELRENIA.Clases.Cobranza
{
    /// <summary>
    /// NoPago is zero, the default visit result.
    /// </summary>
    public enum TipoGestion
    {
        NoPago = 0,
        Pago = 1,
        Revision = 2
    }
}
