using System;
using Midazo.Mobile.Business;
using VELRENIA.Clases;
using Xunit;

namespace VELRENIA.Tests.Sync
{
    /// <summary>
    /// The GPS listener as Activity1 starts it: each position Android's location service gives
    /// (here, the one the host sets, delivered on the UI loop) lands in GlobalCache's GPS state, which every screen and the
    /// data log read.
    /// </summary>
    [Collection("BaseLocal")]
    public class GpsTests
    {
        [Fact]
        public void GpsManagerAndroid_KeepsGlobalCachesPositionCurrent()
        {
            GlobalCache.Instance.GpsEstado = new RegistroGps();
            var gps = new GpsManagerAndroid(Android.App.Application.Context, GlobalCache.Instance.GpsEstado);
            gps.StartGps();
            try
            {
                var hora = new DateTime(2026, 12, 13, 18, 30, 0, DateTimeKind.Utc);
                Android.App.AndroidHost.Location = new Android.Locations.Location("gps")
                {
                    Latitude = 19.4326,
                    Longitude = -99.1332,
                    Speed = 2.5f,
                    Time = (long)(hora - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds
                };
                // The fix reaches the listener on the UI loop, which the host pumps.
                Android.App.AndroidHost.Pump();

                Assert.Equal(19.4326, GlobalCache.Instance.GpsEstado.Latitud);
                Assert.Equal(-99.1332, GlobalCache.Instance.GpsEstado.Longitud);
                Assert.Equal(hora.ToLocalTime(), GlobalCache.Instance.GpsEstado.FechaGPS);
                Assert.True(GlobalCache.Instance.GpsEstado.GpsValido);

                Android.App.AndroidHost.Location = new Android.Locations.Location("gps") { Latitude = 20.6597, Longitude = -103.3496, Time = (long)(hora.AddMinutes(1) - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds };
                Android.App.AndroidHost.Pump();
                Assert.Equal(20.6597, GlobalCache.Instance.GpsEstado.Latitud);
            }
            finally
            {
                gps.StopGps();
            }
        }
    }
}
