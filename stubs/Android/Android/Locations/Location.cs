// Stand-in for Android.Locations.Location, LocationManager, Address and Geocoder of Mono.Android: a position
// fix (the host's set position is AndroidHost.Location); addresses come from a geocoder the host may plug in.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;

namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
        public Location(string provider)
        {
            Provider = provider;
            Time = Java.Lang.JavaSystem.CurrentTimeMillis();
        }

        public string Provider { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Altitude { get; set; }
        public float Accuracy { get; set; }
        public float Bearing { get; set; }
        public float Speed { get; set; }
        public long Time { get; set; }
    }

    /// <summary>The device's position: the host's set position (AndroidHost.Location) is the last fix, and each new
    /// one reaches the registered listeners on the UI loop.</summary>
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";

        private static readonly List<ILocationListener> oyentes = new List<ILocationListener>();

        public Location GetLastKnownLocation(string provider) => Android.App.AndroidHost.Location;

        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            lock (oyentes) if (!oyentes.Contains(listener)) oyentes.Add(listener);
        }

        public void RemoveUpdates(ILocationListener listener)
        {
            lock (oyentes) oyentes.Remove(listener);
        }

        /// <summary>A new fix from the host: queued for every listener.</summary>
        internal static void NuevaPosicion(Location location)
        {
            ILocationListener[] todos;
            lock (oyentes) todos = oyentes.ToArray();
            foreach (var o in todos) Android.App.AndroidHost.Post(() => o.OnLocationChanged(location));
        }
    }

    public interface ILocationListener : Android.Runtime.IJavaObject
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Android.OS.Bundle extras);
    }

    public enum Availability
    {
        Available = 2,
    }

    public class Address : Java.Lang.Object
    {
        public string AdminArea { get; set; }
        public string SubAdminArea { get; set; }
        public string Locality { get; set; }
        public string SubLocality { get; set; }
        public string Thoroughfare { get; set; }
        public string SubThoroughfare { get; set; }
        public string PostalCode { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public sealed class Geocoder : Java.Lang.Object
    {
        /// <summary>The reverse-geocoding service (latitude, longitude, max results); none by default, so no addresses.</summary>
        public static Func<double, double, int, IList<Address>> Servicio { get; set; } = (lat, lon, max) => new List<Address>();

        public Geocoder(Context context)
        {
        }


        public IList<Address> GetFromLocation(double latitude, double longitude, int maxResults) => Servicio(latitude, longitude, maxResults);

        public Task<IList<Address>> GetFromLocationAsync(double latitude, double longitude, int maxResults) =>
            Task.Run(() => GetFromLocation(latitude, longitude, maxResults));
    }
}
