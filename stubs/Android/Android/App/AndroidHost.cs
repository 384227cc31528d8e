// Stand-in for the Android runtime itself (the zygote, the activity manager, the main looper): the static
// place where a host program plugs in the data folder, the app's folder, the UI loop pump, the layout
// inflater, outside apps and the device's position, and where it finds the activity stack, open dialogs
// and running services.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Content;
using Android.Views;

namespace Android.App
{
    public static class AndroidHost
    {
        #region Folders and app
        /// <summary>The device's data folder: preferences, personal and external storage live under it.</summary>
        public static string DataFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "data");

        /// <summary>The app's project folder, holding Resources/ and Assets/.</summary>
        public static string AppFolder { get; set; } = Directory.GetCurrentDirectory();

        /// <summary>The app's package name (from the manifest).</summary>
        public static string PackageName { get; set; } = "velrenia.app";

        /// <summary>The app's version name (from the manifest).</summary>
        public static string VersionName { get; set; } = "1.0";

        private static Assembly appAssembly;

        /// <summary>The app's assembly (where its Resource class lives); found among the loaded ones when not set.</summary>
        public static Assembly AppAssembly
        {
            get
            {
                if (appAssembly == null)
                    foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                        if (a.GetType("VELRENIA.Resource") != null) { appAssembly = a; break; }
                return appAssembly;
            }
            set { appAssembly = value; }
        }

        /// <summary>The running Application object.</summary>
        public static Application Application { get; set; }

        /// <summary>Builds a layout's views: (context, layout id, parent, attach to parent). Replaceable by the host.</summary>
        public static Func<Context, int, ViewGroup, bool, View> Inflater { get; set; } = LayoutInflation.Inflate;

        /// <summary>Where Log and Toast print.</summary>
        public static Action<string> Output { get; set; } = Console.WriteLine;

        /// <summary>Ends the app; by default the process ends.</summary>
        public static Action<int> ExitAction { get; set; } = Environment.Exit;

        public static void Exit(int status) => ExitAction(status);
        #endregion

        #region Outside apps and device
        /// <summary>Answers an intent no app activity handles (camera, gallery, dialer, maps, viewers):
        /// returns the result data to hand back, or null when it was cancelled. Called with the intent and the request code.</summary>
        public static Func<Intent, int, Intent> OutsideApp { get; set; } = AppsDeFuera;

        /// <summary>The default outside apps: the camera writes the host's picture where the intent asks, the
        /// gallery hands it back; every other app (dialer, maps, viewers, settings) is only reported and cancelled.</summary>
        private static Intent AppsDeFuera(Intent intent, int requestCode)
        {
            Output("[intent] " + intent);
            switch (intent.Action)
            {
                case Android.Provider.MediaStore.ActionImageCapture:
                case Android.Provider.MediaStore.ActionVideoCapture:
                    string foto = TakeCameraFile();
                    var salida = intent.GetParcelableExtra(Android.Provider.MediaStore.ExtraOutput) as Android.Net.Uri;
                    string destino = Android.Support.V4.Content.FileProvider.PathOf(salida);
                    if (foto == null || destino == null) return null;
                    Directory.CreateDirectory(Path.GetDirectoryName(destino));
                    File.Copy(foto, destino, true);
                    return new Intent().SetData(salida);
                case Intent.ActionGetContent:
                case Intent.ActionPick:
                    string elegido = TakeCameraFile();
                    return elegido == null ? null : new Intent().SetData(Android.Net.Uri.FromFile(new Java.IO.File(elegido)));
            }
            return null;
        }

        private static Android.Locations.Location posicion;

        /// <summary>The device's position, set by the host (null until known); a new one reaches the location listeners.</summary>
        public static Android.Locations.Location Location
        {
            get => posicion;
            set
            {
                posicion = value;
                if (value != null) Android.Locations.LocationManager.NuevaPosicion(value);
            }
        }

        /// <summary>The file the next camera, gallery or scanner request gets.</summary>
        public static string CameraFile { get; set; }

        /// <summary>Hands out the camera file once.</summary>
        public static string TakeCameraFile()
        {
            string f = CameraFile;
            CameraFile = null;
            return f;
        }
        #endregion

        #region Screens
        /// <summary>The activity stack, top last.</summary>
        public static readonly List<Activity> Activities = new List<Activity>();

        public static Activity CurrentActivity => Activities.Count > 0 ? Activities[Activities.Count - 1] : null;

        /// <summary>Dialogs open over the activities, top last.</summary>
        public static readonly List<Dialog> Dialogs = new List<Dialog>();

        /// <summary>Toasts shown since the host last cleared the list.</summary>
        public static readonly List<string> Toasts = new List<string>();

        /// <summary>Activities in the stack not made yet: of the activities one activity starts in one go, Android
        /// makes only the last (the top); the others are made when they come back to the top.</summary>
        private static readonly HashSet<Activity> sinCrear = new HashSet<Activity>();

        /// <summary>Starts of app activities asked for by each activity and not yet done.</summary>
        private static readonly Dictionary<Activity, int> arranques = new Dictionary<Activity, int>();

        /// <summary>Starts an activity of the app for the intent, or hands the intent to an outside app.</summary>
        public static void StartActivity(Context from, Intent intent, int requestCode)
        {
            var caller = from as Activity;
            if (intent.ComponentType == null)
            {
                Post(() =>
                {
                    // The outside app covers the caller while it runs, as on a device.
                    bool cubre = caller != null && caller.Resumed;
                    if (cubre) { caller.PerformPause(); caller.PerformStop(); }
                    Intent data = OutsideApp(intent, requestCode);
                    if (cubre) { caller.PerformRestart(); caller.PerformStart(); }
                    if (caller != null && requestCode >= 0)
                        caller.DeliverResult(requestCode, data != null ? Result.Ok : Result.Canceled, data);
                    if (cubre) caller.PerformResume();
                });
                return;
            }
            if (caller != null)
                lock (arranques) arranques[caller] = arranques.TryGetValue(caller, out int pedidos) ? pedidos + 1 : 1;
            Post(() =>
            {
                bool otroDespues = false;
                if (caller != null)
                    lock (arranques)
                    {
                        int quedan = arranques[caller] - 1;
                        if (quedan == 0) arranques.Remove(caller); else arranques[caller] = quedan;
                        otroDespues = quedan > 0;
                    }
                // A single-top activity already on top is not made again: it only pauses and resumes.
                Activity top = CurrentActivity;
                if (top != null && top.GetType() == intent.ComponentType && Atributo(top)?.LaunchMode == Android.Content.PM.LaunchMode.SingleTop)
                {
                    top.PerformPause();
                    top.PerformResume();
                    return;
                }
                var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
                activity.Intent = intent;
                activity.Caller = caller;
                activity.RequestCode = requestCode;
                if (otroDespues)
                {
                    Activities.Add(activity);
                    sinCrear.Add(activity);
                    return;
                }
                Launch(activity);
            });
        }

        private static ActivityAttribute Atributo(Activity a) =>
            (ActivityAttribute)Attribute.GetCustomAttribute(a.GetType(), typeof(ActivityAttribute));

        /// <summary>Creates, starts and resumes an activity over the current one (as the launcher does first);
        /// a no-history activity left behind is finished.</summary>
        public static void Launch(Activity activity)
        {
            hiloUi = Thread.CurrentThread.ManagedThreadId;
            Activity previous = Activities.LastOrDefault(a => !sinCrear.Contains(a));
            if (previous != null && previous.Resumed) previous.PerformPause();
            Activities.Add(activity);
            activity.PerformCreate(null);
            if (activity.IsFinishing) return;
            activity.PerformStart();
            activity.PerformResume();
            if (previous != null && previous.Started) previous.PerformStop();
            if (previous != null && Atributo(previous)?.NoHistory == true) previous.Finish();
        }

        /// <summary>Removes a finished activity, hands its result to its caller and brings back the one below.</summary>
        internal static void Finished(Activity activity)
        {
            Post(() =>
            {
                int i = Activities.IndexOf(activity);
                if (i < 0) return;
                bool top = i == Activities.Count - 1;
                if (activity.Resumed) activity.PerformPause();
                if (activity.Started) activity.PerformStop();
                activity.PerformDestroy();
                Activities.RemoveAt(i);
                Dialogs.RemoveAll(d => d.Context == activity);
                // The one below comes back as Android brings it: restart and start, the result, then resume.
                Activity abajo = top ? CurrentActivity : null;
                if (abajo != null && sinCrear.Remove(abajo))
                {
                    // Made now that it is on top.
                    abajo.PerformCreate(null);
                    if (abajo.IsFinishing) abajo = null;
                    else abajo.PerformStart();
                }
                else if (abajo != null && !abajo.Started)
                {
                    abajo.PerformRestart();
                    abajo.PerformStart();
                }
                if (activity.Caller != null && activity.RequestCode >= 0)
                    activity.Caller.DeliverResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
                abajo?.PerformResume();
            });
        }

        /// <summary>The back key: cancels the top dialog, else goes back in the activity.</summary>
        public static void Back()
        {
            if (Dialogs.Count > 0)
            {
                Dialog d = Dialogs[Dialogs.Count - 1];
                if (d.Cancelable) d.Cancel();
                return;
            }
            CurrentActivity?.PerformBackPressed();
        }
        #endregion

        #region Services
        /// <summary>The app services running, by class.</summary>
        public static readonly Dictionary<Type, Service> Services = new Dictionary<Type, Service>();

        private static int ultimoInicio;

        /// <summary>Starts the intent's service: created (and its OnCreate run) when not running, then its
        /// OnStartCommand, on the UI loop as Android runs them.</summary>
        public static void StartService(Intent intent)
        {
            Service servicio;
            bool nuevo = false;
            int inicio;
            lock (Services)
            {
                if (!Services.TryGetValue(intent.ComponentType, out servicio))
                {
                    servicio = (Service)Activator.CreateInstance(intent.ComponentType);
                    Services[intent.ComponentType] = servicio;
                    nuevo = true;
                }
                inicio = ++ultimoInicio;
            }
            if (nuevo) Post(servicio.OnCreate);
            Post(() => servicio.OnStartCommand(intent, 0, inicio));
        }

        /// <summary>Stops the intent's service when it runs: its OnDestroy follows on the UI loop. False when it was not running.</summary>
        public static bool StopService(Intent intent)
        {
            Service servicio;
            lock (Services)
            {
                if (intent.ComponentType == null || !Services.TryGetValue(intent.ComponentType, out servicio)) return false;
                Services.Remove(intent.ComponentType);
            }
            Post(servicio.OnDestroy);
            return true;
        }
        #endregion

        #region UI loop
        private static readonly ConcurrentQueue<Action> cola = new ConcurrentQueue<Action>();
        private static int enSegundoPlano;
        private static int hiloUi = -1;

        /// <summary>True on the thread that pumps the UI loop (or before any pump).</summary>
        public static bool IsUiThread => hiloUi == -1 || hiloUi == Thread.CurrentThread.ManagedThreadId;

        /// <summary>Queues work for the UI loop.</summary>
        public static void Post(Action action) => cola.Enqueue(action);

        /// <summary>Runs work in the background, counted until it ends.</summary>
        public static void RunInBackground(Action action)
        {
            Interlocked.Increment(ref enSegundoPlano);
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try { action(); }
                catch (Exception ex) { Output("[background] " + ex); }
                finally { Interlocked.Decrement(ref enSegundoPlano); }
            });
        }

        /// <summary>Runs the work queued on the UI loop (and what that work queues); returns how many ran.</summary>
        public static int Pump()
        {
            hiloUi = Thread.CurrentThread.ManagedThreadId;
            if (!(SynchronizationContext.Current is ContextoUi)) SynchronizationContext.SetSynchronizationContext(new ContextoUi());
            int n = 0;
            while (cola.TryDequeue(out Action a))
            {
                n++;
                a();
            }
            return n;
        }

        /// <summary>As on Android's main thread, an await or a BackgroundWorker started there ends on
        /// the UI loop; until it has, the loop is not idle.</summary>
        private sealed class ContextoUi : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => AndroidHost.Post(() => d(state));

            public override void OperationStarted() => Interlocked.Increment(ref enSegundoPlano);

            public override void OperationCompleted() => Interlocked.Decrement(ref enSegundoPlano);

            public override SynchronizationContext CreateCopy() => this;
        }

        /// <summary>True when nothing is queued and no background work runs.</summary>
        public static bool Idle => cola.IsEmpty && Volatile.Read(ref enSegundoPlano) == 0;

        /// <summary>Pumps the UI loop until queued and background work has finished, or the time is up.</summary>
        public static bool WaitIdle(int timeoutMs)
        {
            var fin = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (true)
            {
                Pump();
                if (Idle) return true;
                if (DateTime.UtcNow > fin) return false;
                Thread.Sleep(10);
            }
        }
        #endregion
    }
}
