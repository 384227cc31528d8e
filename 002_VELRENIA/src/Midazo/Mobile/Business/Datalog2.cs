/*
 * Records the device's GPS state, with its battery level, in the local database at fixed
 * intervals. Start arms a timer. On each tick the battery level is stamped on the shared
 * RegistroGps, and a new RegistroGps built from it is queued on the thread pool. There it is saved
 * with status GpsReporte.Tiempo unless its coordinates are unset. Close waits until no insert is
 * running, then unhooks and disposes the timer.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Util;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using System.Timers;
using System.Threading;
namespace Midazo.Mobile.Business
{
    public class Datalog2
    {
        RegistroGpsManager manager = new RegistroGpsManager(ConnectionStringManager.GetConnectionString());
        int _distanciaLimite, _tiempoLimite;
        VELRENIA.Clases.RegistroGps gpsSistema;
        bool guardarBusy;
        System.Timers.Timer timerDatalog;
        Context _context;


        /// <summary>
        /// estadoGps is kept by reference, so each tick reads whatever the caller last wrote into
        /// it. tiempoLimite is in minutes.
        /// </summary>
        public Datalog2(Context context, RegistroGps estadoGps, int distanciaLimite, int tiempoLimite)
        {
            this._distanciaLimite = distanciaLimite;
            this._tiempoLimite = tiempoLimite;
            this.gpsSistema = estadoGps;
            this.timerDatalog = new System.Timers.Timer();
            this._context = context;
        }

        /// <summary>
        /// Polls once a second while a save is running, which blocks the calling thread for that
        /// time.
        /// </summary>
        public void Close()
        {
            while (guardarBusy)
            {
                Android.Util.Log.Info("Velrenia", "Envio o Guardado Trabajando");
                Thread.Sleep(1000);
            }
            if (timerDatalog != null)
            {
                timerDatalog.Elapsed -= timer_Tick;
                timerDatalog.Dispose();

            }

        }

        public void Start()
        {
            StartTimer();
        }

        void Guardar(object o)
        {
            Android.Util.Log.Info("Velrenia", "Tiempo Guardado");
            GuardarPuntoDB2((RegistroGps)o);
        }

        void GuardarPuntoDB2(RegistroGps o)
        {
            GuardarPuntoDB2(o, Midazo.WMobile.GpsReporte.Tiempo);
        }

        void GuardarPuntoDB2(RegistroGps o, Midazo.WMobile.GpsReporte tipoReporte)
        {
            Android.Util.Log.Info("Velrenia", "Guardando con Reporte " + tipoReporte.ToString());
            // Double.MinValue marks a missing coordinate. Such points are logged and not stored.
            if (o.Latitud == Double.MinValue || o.Longitud == Double.MinValue)
            {
                Android.Util.Log.Info("Velrenia", DateTime.Now.ToString() + (" Longitud o Latitud invalidas"));
                return;
            }
            // The flag is set only around the insert, which lets Close wait. It is cleared even
            // if Insertar throws.
            guardarBusy = true;
            try
            {
                // The status records why the point was saved; points arriving from the timer carry
                // Tiempo.
                o.Estatus = (int)tipoReporte;
                manager.Insertar(o);
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("Velrenia", DateTime.Now.ToString() + " Error al guardar: " + ex.Message);
                return;
            }
            finally
            {
                guardarBusy = false;
            }
            Android.Util.Log.Info("Velrenia", string.Format("{0} Guardado OK {1:00.00000}{2:00.00000}", DateTime.Now, o.Latitud, o.Longitud));
        }

        void StartTimer()
        {
            Android.Util.Log.Info("Velrenia", DateTime.Now.ToString() + (" Configurando Timers Datalogger"));
            // Converts minutes to milliseconds, e.g. 5 gives 300000 ms. A zero limit falls back to
            // one minute.
            if (_tiempoLimite != 0)
            {
                timerDatalog.Interval = _tiempoLimite * 60 * 1000;
                timerDatalog.Elapsed += timer_Tick;
                timerDatalog.Enabled = true;


            }
            else
            {
                timerDatalog.Interval = 60000;
                timerDatalog.Elapsed += timer_Tick;
                timerDatalog.Enabled = true;

            }

        }

        void timer_Tick(object sender, ElapsedEventArgs e)
        {

            var dele = new WaitCallback(Guardar);
            gpsSistema.Bateria = GetLevelBatery();
            // The pool thread receives a new RegistroGps built from the shared state rather than
            // the shared object itself.
            RegistroGps gps = new RegistroGps(gpsSistema);
            System.Threading.ThreadPool.QueueUserWorkItem(dele, gps);
        }

        /// <summary>
        /// Reads the sticky battery broadcast without registering a real receiver. It returns level
        /// over scale as a floored percent, e.g. 37 of 50 gives 74.
        /// </summary>
        int GetLevelBatery()
        {
            var ifilter = new IntentFilter(Intent.ActionBatteryChanged);
            Intent batteryStatus = _context.RegisterReceiver(null, ifilter);
            int level = batteryStatus.GetIntExtra(BatteryManager.ExtraLevel, -1);
            int scale = batteryStatus.GetIntExtra(BatteryManager.ExtraScale, -1);
            return (int)Math.Floor(level * 100D / scale);
        }
    }
}
