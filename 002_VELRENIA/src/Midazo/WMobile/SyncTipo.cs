namespace Midazo.WMobile
{
    /// <summary>
    /// How a send was started, passed to the send screen in the "syncTipo" extra. That screen
    /// reads the extra as VELRENIA.SyncType, where 0 (Single) sends only the item whose id comes
    /// with it.
    /// </summary>
    public enum SyncTipo
    {
        /// <summary>
        /// Started by the app right after the item was saved, for that item alone.
        /// </summary>
        Automatico = 0
    }
}
