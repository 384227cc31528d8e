/*
 * Names the GpsTrackerCoordinates table, whose name differs from the class name. Its fields cover
 * position, speed, accuracy, bearing, GPS and device dates, status, battery, VersionUDP and flags.
 */
namespace VELRENIA.Data.Fields.GpsService
{
    class GpsTrackerFields
    {
        public const string TableName = "GpsTrackerCoordinates";

        public const string Id = "Id";
        public const string UniqueId = "UniqueId";
        public const string Latitud = "Latitud";
	    public const string Longitud = "Longitud";
	    public const string Speed = "Speed";
	    public const string Accuracy = "Accuracy";
	    public const string Bearing = "Bearing";
	    public const string FechaGps = "FechaGps";
	    public const string Estatus = "Estatus";
        /// <summary>
        /// FechaGps and FechaEquipo are separate fields, so a row keeps both the GPS date and the
        /// device date.
        /// </summary>
        public const string FechaEquipo = "FechaEquipo";
        public const string Bateria = "Bateria";
        public const string VersionUDP = "VersionUDP";
        public const string Banderas = "Banderas";
    }
}
