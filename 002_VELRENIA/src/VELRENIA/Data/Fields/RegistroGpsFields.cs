/*
 * Names the RegistroGps table and its fields. They cover position, speed, altitude, heading, GPS
 * and system dates, UniqueId, status, server and user ids, flags and battery.
 */
namespace VELRENIA.Data.Fields
{
    class RegistroGpsFields
    {
        public const string TableName = "RegistroGps";

        public const string Id = "Id";
        public const string Latitud = "Latitud";
        public const string Longitud = "Longitud";
        public const string Velocidad = "Velocidad";
        public const string Altitud = "Altitud";
        /// <summary>
        /// Rumbo and Velocidad use different names from the Bearing and Speed fields of
        /// GpsTrackerFields.
        /// </summary>
        public const string Rumbo = "Rumbo";
        public const string FechaGps = "FechaGps";
        public const string FechaSistema = "FechaSistema";
        public const string UniqueId = "UniqueId";
        public const string Estatus = "Estatus";
        public const string IdServer = "IdServer";
        public const string IdUsuario = "IdUsuario";

        public const string Banderas = "Banderas";
        public const string Bateria = "Bateria";

    }
}
