using System;

namespace Midazo.Mobile
{
    /// <summary>
    /// Unit a distance is given in.
    /// </summary>
    public enum GeoCodeCalcMeasurement
    {
        Kilometers
    }

    /// <summary>
    /// Great-circle distance between two positions given in decimal degrees (haversine formula
    /// over a sphere of the Earth's mean radius).
    /// </summary>
    public static class GeoCodeCalc
    {
        /// <summary>
        /// Mean Earth radius in kilometres.
        /// </summary>
        public const double EarthRadiusInKilometers = 6371.0;

        public static double CalcDistance(double lat1, double lng1, double lat2, double lng2, GeoCodeCalcMeasurement m)
        {
            double dLat = ToRadian(lat2 - lat1);
            double dLng = ToRadian(lng2 - lng1);
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2)
                       + Math.Cos(ToRadian(lat1)) * Math.Cos(ToRadian(lat2)) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
            return EarthRadiusInKilometers * c;
        }

        static double ToRadian(double grados)
        {
            return grados * Math.PI / 180.0;
        }
    }
}
