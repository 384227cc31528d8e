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

    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";

        public bool IsProviderEnabled(string provider) => Android.App.AndroidHost.Location != null;

        public Location GetLastKnownLocation(string provider) => Android.App.AndroidHost.Location;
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
        public string CountryName { get; set; }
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

        public static bool IsPresent => true;

        public IList<Address> GetFromLocation(double latitude, double longitude, int maxResults) => Servicio(latitude, longitude, maxResults);

        public Task<IList<Address>> GetFromLocationAsync(double latitude, double longitude, int maxResults) =>
            Task.Run(() => GetFromLocation(latitude, longitude, maxResults));
    }
}
