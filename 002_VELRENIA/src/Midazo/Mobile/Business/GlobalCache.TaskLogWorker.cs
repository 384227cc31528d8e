using VELRENIA.Business;

namespace Midazo.Mobile.Business
{
    /// <summary>
    /// GlobalCache member holding the worker that sends the task log.
    /// </summary>
    public sealed partial class GlobalCache
    {
        #region Envio

        public SyncTareaLog SyncTareaLog { get; set; }

        #endregion
    }
}
