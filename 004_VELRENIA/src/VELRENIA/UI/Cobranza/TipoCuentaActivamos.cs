namespace VELRENIA.UI.Cobranza
{
    /// <summary>
    /// Enumerador para los tipos de cuenta de activamos
    /// </summary>
    public enum TipoCuentaActivamos : int
    {
        /// <summary>
        /// Explicit numbers from 0 to 3 keep each account type's value fixed.
        /// </summary>
        Ahorro = 0,
        Credito = 1,
        Solidario = 2,
        Devolucion = 3
    }

}
