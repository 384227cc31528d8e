namespace Midazo.Mobile.Business
{
    /// <summary>
    /// GlobalCache members that hold the GPS and status-report services.
    /// </summary>
    public sealed partial class GlobalCache
    {
        #region Servicios GPS

        public GpsManagerAndroid GpsManagerAndroid { get; set; }

        public Datalog2 DataLog { get; set; }

        public WsReporter WsReporter { get; set; }

        #endregion
    }
}
