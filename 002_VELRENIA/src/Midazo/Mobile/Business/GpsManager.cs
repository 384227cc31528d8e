/*
 * Wraps a LocationManager and a RegistroGps and offers a PositionChanged event carrying latitude
 * and longitude. Derived classes raise it through RaiseOnPositionChanged, which does nothing when
 * no handler is attached.
 */
using Android.Locations;
using VELRENIA.Clases;

namespace Midazo.Mobile.Business
{
    public class GpsManager
    {
        LocationManager gpsSistema;
        RegistroGps gpsLocal = new RegistroGps();

        public GpsManager(LocationManager gpsSistema, RegistroGps gps)
        {
            this.gpsSistema = gpsSistema;
            gpsLocal = gps;
        }

        public event PositionChanged OnPositionChanged;
        public delegate void PositionChanged(double latitud, double longitud);

        protected void RaiseOnPositionChanged(double latitud, double longitud)
        {
            PositionChanged handler = OnPositionChanged;
            if (null != handler)
            {
                OnPositionChanged(latitud, longitud);
            }
        }

    }
}
