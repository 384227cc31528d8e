namespace Midazo.WMobile
{
    /// <summary>
    /// Why a GPS point was recorded; Datalog2 stores it in the point's Estatus column.
    /// </summary>
    public enum GpsReporte
    {
        /// <summary>
        /// Recorded because the reporting interval elapsed.
        /// </summary>
        Tiempo = 1
    }
}
