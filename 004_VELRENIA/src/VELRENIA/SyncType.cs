namespace VELRENIA
{
    /// <summary>
    /// Single is 0 and is therefore the default.
    /// </summary>
    public enum SyncType
    {
        /// <summary>
        /// Descargara todo.
        /// </summary>
        Single,

        /// <summary>
        /// Descargara los datos con mas de 3 dias 
        /// </summary>
        General
    }
}
