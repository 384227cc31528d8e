namespace Midazo.WMobile
{
    /// <summary>
    /// What a send screen is asked to do, passed in the "syncTipo" extra (read there as
    /// VELRENIA.SyncType; 0 sends only the item whose id comes with it).
    /// </summary>
    public enum SyncOption
    {
        /// <summary>
        /// Send the given item to the server.
        /// </summary>
        ENVIA = 0
    }
}
