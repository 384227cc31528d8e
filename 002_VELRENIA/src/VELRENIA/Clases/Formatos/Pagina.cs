namespace VELRENIA.Clases.Formatos
{
    /// <summary>
    /// Inicial is zero; Unica marks a single page.
    /// </summary>
    public enum Pagina
    {
        Inicial,
        Intermedia,
        Final,
        Unica
    }
}
