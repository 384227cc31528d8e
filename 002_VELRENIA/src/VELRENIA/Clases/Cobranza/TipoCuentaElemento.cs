namespace VELRENIA.Clases.Cobranza
{
    /// <summary>
    /// Zero is unknown; Adicional is 3 implicitly.
    /// </summary>
    public enum TipoCuentaElemento
    {
        Desconocido = 0,
        Regular,
        Atrasado,
        Adicional
    }
}
