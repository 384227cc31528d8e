namespace VELRENIA.Clases.Cobranza
{
    /// <summary>
    /// Elemento is zero, the default kind.
    /// </summary>
    public enum TipoGestionElemento
    {
        Elemento,
        Pago
    }
}
