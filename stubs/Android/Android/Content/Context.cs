// Stand-in for Android.Content.Context of Mono.Android: the app's handle on its folders, preferences,
// resources, system services and the activity manager, all answered by AndroidHost.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        #region Service names
        public const string AlarmService = "alarm";
        public const string ClipboardService = "clipboard";
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string WifiService = "wifi";
        public const string LocationService = "location";
        public const string LayoutInflaterService = "layout_inflater";
        #endregion

        private static readonly Dictionary<string, Java.Lang.Object> servicios = new Dictionary<string, Java.Lang.Object>();
        internal static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> Receptores = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();

        public virtual Context ApplicationContext => (Context)AndroidHost.Application ?? this;

        public virtual AssetManager Assets => AssetManager.Instance;

        public virtual Resources Resources => Resources.Instance;

        public string GetString(int resId) => Resources.GetString(resId);

        public virtual ContentResolver ContentResolver => ContentResolver.Instance;

        public virtual PackageManager PackageManager => PackageManager.Instance;

        public virtual string PackageName => AndroidHost.PackageName;

        public virtual Permission CheckCallingOrSelfPermission(string permission) => Permission.Granted;

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Open(name);

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            lock (servicios)
            {
                if (!servicios.TryGetValue(name, out var s))
                {
                    switch (name)
                    {
                        case AlarmService: s = new AlarmManager(); break;
                        case ClipboardService: s = new ClipboardManager(); break;
                        case ConnectivityService: s = new Android.Net.ConnectivityManager(); break;
                        case InputMethodService: s = new Android.Views.InputMethods.InputMethodManager(); break;
                        case WifiService: s = new Android.Net.Wifi.WifiManager(); break;
                        case LocationService: s = new Android.Locations.LocationManager(); break;
                        case LayoutInflaterService: return new Android.Views.LayoutInflater(this);
                        default: return null;
                    }
                    servicios[name] = s;
                }
                return s;
            }
        }

        /// <summary>Registers a receiver; returns the sticky intent of the action when there is one (the battery's).</summary>
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            if (receiver != null)
                lock (Receptores) Receptores.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));
            if (filter.HasAction(Intent.ActionBatteryChanged))
            {
                var bateria = new Intent(Intent.ActionBatteryChanged);
                bateria.PutExtra(Android.OS.BatteryManager.ExtraLevel, 100);
                bateria.PutExtra(Android.OS.BatteryManager.ExtraScale, 100);
                return bateria;
            }
            return null;
        }

        /// <summary>Delivers the intent, on the UI loop, to the registered receivers whose filter has its action.</summary>
        public virtual void SendBroadcast(Intent intent)
        {
            List<BroadcastReceiver> destino = new List<BroadcastReceiver>();
            lock (Receptores)
                foreach (var p in Receptores)
                    if (p.Value.HasAction(intent.Action)) destino.Add(p.Key);
            foreach (var r in destino)
                AndroidHost.Post(() => r.OnReceive(this, intent));
        }

        public virtual void StartActivity(Intent intent) => AndroidHost.StartActivity(this, intent, -1);

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));

        /// <summary>Starts an app service (created once, then given each start on the UI loop); a service of
        /// another app is only reported to the host.</summary>
        public virtual ComponentName StartService(Intent service)
        {
            if (service.ComponentType != null) AndroidHost.StartService(service);
            else AndroidHost.Output("[service] " + service);
            return new ComponentName(PackageName, service.ComponentType?.FullName ?? service.Action);
        }

        /// <summary>Stops a running app service; false when it was not running.</summary>
        public virtual bool StopService(Intent service) => AndroidHost.StopService(service);

        public virtual ComponentName StartForegroundService(Intent service) => StartService(service);
    }

    public enum FileCreationMode
    {
        Private = 0,
        Append = 32768,
    }

    /// <summary>Stand-in for Android.Content.ComponentName: a package and class name.</summary>
    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public string PackageName { get; }
        public string ClassName { get; }
    }
}
