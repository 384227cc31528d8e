namespace Midazo.WMobile
{
    /// <summary>
    /// Reasons a visited customer did not pay, offered as choices on the no-payment screen.
    /// </summary>
    public enum TipoNoPago
    {
        NoEncontrado = 1,
        Negativa = 2,
        CambioDomicilio = 3,
        NoTraeDinero = 4,
        PidioTiempo = 5
    }
}
