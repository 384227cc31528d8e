namespace VELRENIA.Data.Formatos
{
    /// <summary>
    /// Values are 0 and 1, not bit masks, so they cannot be combined as flags.
    /// </summary>
    public enum FormatoFlags
    {
        ///El formato muestra pantalla de acciones al finalizar
        Acciones=0,
        ///El formato toma una fotografía al iniciar
        Fotografia=1
    }
 
}
