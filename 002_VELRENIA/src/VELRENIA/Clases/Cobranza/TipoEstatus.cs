namespace VELRENIA.Clases.Cobranza
{
    /// <summary>
    /// Whether a collection record is in force.
    /// </summary>
    public enum TipoEstatus
    {
        Activo = 1
    }
}
