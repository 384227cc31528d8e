namespace VELRENIA.Clases
{
    /// <summary>
    /// Zero means unknown; Learned is 2.
    /// </summary>
    public enum TipoCatalogoElemento
    {
        Desconocido = 0,
        Normal,
        Learned,
        /// <summary>
        /// A server catalog entry is Normal; Campo takes the value typed in the field.
        /// </summary>
        Midazo = Normal,
        Campo = 3
    }
}
