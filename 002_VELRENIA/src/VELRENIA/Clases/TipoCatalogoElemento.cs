namespace VELRENIA.Clases
{
    /// <summary>
    /// Zero means unknown; Learned is 2.
    /// </summary>
    public enum TipoCatalogoElemento
    {
        Desconocido = 0,
        Normal,
        Learned
    }
}
