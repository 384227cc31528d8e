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
        Unica,
        /// <summary>
        /// The names the form screens use: the first page, a middle one, and a page that is first
        /// and last at once.
        /// </summary>
        Inicio = Inicial,
        Home = Inicial,
        Contenido = Intermedia,
        Enmedio = Intermedia,
        Derivada = Unica,
        Sindescendencia = Unica
    }
}
