namespace VELRENIA.Clases.Cobranza
{
    /// <summary>
    /// Elemento is zero, the default kind.
    /// </summary>
    public enum TipoGestionElemento
    {
        Elemento,
        Pago,
        /// <summary>
        /// A charge line of the visit: the default kind, Elemento.
        /// </summary>
        Cargo = Elemento,
        /// <summary>
        /// A line that is neither a charge nor a payment (a visit without payment).
        /// </summary>
        General = 2
    }
}
