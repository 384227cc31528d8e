using System;
using Android.Content;
using Android.Locations;
using Android.OS;
using VELRENIA.Clases;

namespace Midazo.Mobile.Business
{
    /// <summary>
    /// Listens to the device's GPS and keeps the shared GPS state (GlobalCache.GpsEstado) up to
    /// date: each fix is copied into the RegistroGps given at construction, the same object the
    /// data log and the screens read.
    /// </summary>
    public class GpsManagerAndroid : Java.Lang.Object, ILocationListener
    {
        /// <summary>
        /// Shortest time between updates asked of the GPS, in milliseconds.
        /// </summary>
        const long TIEMPO_MINIMO = 5000;

        /// <summary>
        /// Shortest distance between updates asked of the GPS, in metres.
        /// </summary>
        const float DISTANCIA_MINIMA = 0;

        readonly Context _context;
        readonly RegistroGps _gpsEstado;
        LocationManager _locationManager;

        public GpsManagerAndroid(Context context, RegistroGps gpsEstado)
        {
            _context = context;
            _gpsEstado = gpsEstado;
        }

        public event GpsManager.PositionChanged OnPositionChanged;

        /// <summary>
        /// Asks for GPS updates; the last known fix, if any, is taken at once.
        /// </summary>
        public void StartGps()
        {
            _locationManager = (LocationManager)_context.GetSystemService(Context.LocationService);
            _locationManager.RequestLocationUpdates(LocationManager.GpsProvider, TIEMPO_MINIMO, DISTANCIA_MINIMA, this);
            Location ultima = _locationManager.GetLastKnownLocation(LocationManager.GpsProvider);
            if (ultima != null)
            {
                OnLocationChanged(ultima);
            }
        }

        public void StopGps()
        {
            if (_locationManager != null)
            {
                _locationManager.RemoveUpdates(this);
            }
        }

        /// <summary>
        /// Speed is kept as the GPS gives it (m/s); the GPS time arrives in milliseconds since
        /// 1970 (UTC) and is kept as local time. The fix also renews the state's age, so it counts
        /// as valid (GpsValido) for the next minutes, and is shown on the home panel's label.
        /// </summary>
        public void OnLocationChanged(Location location)
        {
            _gpsEstado.Latitud = location.Latitude;
            _gpsEstado.Longitud = location.Longitude;
            _gpsEstado.Velocidad = location.Speed;
            _gpsEstado.Altitud = location.Altitude;
            _gpsEstado.Rumbo = (int)location.Bearing;
            _gpsEstado.FechaGPS = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(location.Time).ToLocalTime();
            _gpsEstado.FechaSistema = DateTime.Now;
            _gpsEstado.fechaActualizacion = DateTime.Now;
            var etiqueta = _gpsEstado.getLabelCoordenadas();
            if (etiqueta != null)
            {
                etiqueta.Text = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.000000}, {1:0.000000}", location.Latitude, location.Longitude);
            }

            var handler = OnPositionChanged;
            if (handler != null)
            {
                handler(location.Latitude, location.Longitude);
            }
        }

        public void OnProviderDisabled(string provider)
        {
        }

        public void OnProviderEnabled(string provider)
        {
        }

        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {
        }
    }
}
