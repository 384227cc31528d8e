/*
 * Describes one sync report entry: the table, result text, date, error level, status and count. It
 * also captures the network type and battery level from the Android context when the report is
 * constructed. AgregarError appends messages to Resultados, each followed by a pipe.
 */
using System;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Util;
using Midazo.Mobile.Business;
using VELRENIA.Clases;
namespace Midazo.Mobile.Business
{
    public class SyncManagerReport
    {

        public string network;
        public double batery;

        public TablaEnum Tablas { get; set; }

        public string TablaNombre
        {
            get { return Tablas.ToString(); }
        }

        public string Resultados { get; set; }
        public DateTime Fecha { get; set; }
        public String ErrorLevel { get; set; }
        public string Estatus { get; set; }
        public string Cantidad { get; set; }
        public SyncManagerReport(Android.Content.Context ctx)
        {
            GetConectionType(ctx);
            GetLevelBatery(ctx);
        }
        /// <summary>
        /// Leaves network null when no network is connected. With a connection, a connected mobile
        /// network reads as "3G". Anything else, including a device with no mobile network info,
        /// reads as "WiFi", and an exception while querying gives "Error de Antena".
        /// </summary>
        public void GetConectionType(Context ctx)
        {
            ConnectivityManager connectivity = (ConnectivityManager)ctx.GetSystemService(Context.ConnectivityService);
            NetworkInfo info = connectivity.ActiveNetworkInfo;


            if (info != null && info.IsConnected)
            {
                try
                {
                    NetworkInfo mobile = connectivity.GetNetworkInfo(ConnectivityType.Mobile);
                    if (mobile != null)
                    {
                        NetworkInfo.State state = mobile.GetState();
                        if (state == NetworkInfo.State.Connected)
                        {
                            network = "3G";
                        }
                        else
                        {
                            // mobile is Disconnected  
                            network = "WiFi";
                        }
                    }
                    else
                    {
                        network = "WiFi";
                    }
                }
                catch (Exception)
                {

                    network = "Error de Antena";
                }

            }
        }
        /// <summary>
        /// Stores the battery as a floored percent taken from the sticky battery broadcast, e.g.
        /// level 45 of scale 60 gives 75.
        /// </summary>
        public void GetLevelBatery(Context ctx)
        {
            var ifilter = new IntentFilter(Intent.ActionBatteryChanged);
            Intent batteryStatus = ctx.RegisterReceiver(null, ifilter);
            int level = batteryStatus.GetIntExtra(BatteryManager.ExtraLevel, -1);
            int scale = batteryStatus.GetIntExtra(BatteryManager.ExtraScale, -1);
            batery = Math.Floor(level * 100D / scale);
        }

        /// <summary>
        /// Only the message is stored; the table and error level are not recorded. Starting from
        /// null, the first call gives "msg|", because null concatenates as an empty string.
        /// </summary>
        public void AgregarError(TablaEnum tabla, SyncErrorLevel syncErrorLevel, string message)
        {
            Resultados += message + "|";
        }



    }
}
