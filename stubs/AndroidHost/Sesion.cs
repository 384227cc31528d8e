// Stand-in for the device's user and its input (touch screen, keyboard, back key, GPS, camera, taps on
// notifications), for the system's broadcasts to the app's receivers (boot, clock set by hand) and for
// Firebase's calls to the app's messaging service (its token on the app's first start, push messages): reads one
// command a line from standard input, does it on the app's UI loop, and prints the screen after it. Between
// commands the host keeps pumping the UI loop, as the device's main looper runs on its own.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Host = Android.App.AndroidHost;

namespace Anfitrion
{
    /// <summary>The command loop over the running app.</summary>
    public sealed class Sesion
    {
        #region Fields
        private const string Ayuda =
            "commands: screen | click ID | longclick ID | type ID TEXT | check ID | select ID N | dialog BUTTON|N | back | tab TAG\n" +
            "          | wait [SECONDS] | gps LAT LON | camera FILE | push KEY=VALUE... | message KEY=VALUE... | notification N\n" +
            "          | broadcast ACTION | quit\n" +
            "  ID is a view's id name (or \"android:NAME\"), ID:N the N-th such view on screen, else a visible view's text,\n" +
            "  else its type (DatePicker); type takes yyyy-MM-dd for a date picker and HH:mm for a time picker;\n" +
            "  select ID N on a seek bar drags it to N.";

        /// <summary>How long "wait" lets queued and background work run when no time is given.</summary>
        private const int EsperaPorDefecto = 120;

        /// <summary>The action Firebase starts the app's messaging service with for a push message.</summary>
        private const string AccionMensaje = "com.google.firebase.MESSAGING_EVENT";

        private readonly Ids ids;
        private readonly Pantalla pantalla;

        /// <summary>The receivers the app declares for system broadcasts, with their actions.</summary>
        private readonly List<KeyValuePair<Type, string[]>> receptores = new List<KeyValuePair<Type, string[]>>();

        /// <summary>The app's Firebase messaging service (the [Service] with the MESSAGING_EVENT filter), or null.</summary>
        private Type servicioMensajes;
        #endregion

        public Sesion(Assembly app)
        {
            ids = new Ids(app);
            pantalla = new Pantalla(ids);
        }

        #region Loop
        /// <summary>Runs app work on the UI loop, then the work it queued. An exception the app lets out stops the
        /// app as on a device: the host says so and lets it go on unhandled (the app's UnhandledException handlers run,
        /// then the process ends).</summary>
        public void Ejecutar(string que, Action accion)
        {
            try
            {
                accion();
                Host.Pump();
            }
            catch (Exception ex)
            {
                Exception causa = ex;
                while (causa is TargetInvocationException && causa.InnerException != null) causa = causa.InnerException;
                Program.Salida.WriteLine("[host] the app stopped (" + que + "): " + causa.GetType().FullName + ": " + causa.Message);
                Program.Salida.Flush();
                throw;
            }
        }

        /// <summary>Prints the first screen, then reads and does commands until "quit" or the end of the input.</summary>
        public int Bucle()
        {
            var lineas = new BlockingCollection<string>();
            var lector = new Thread(() =>
            {
                string l;
                while ((l = Console.In.ReadLine()) != null) lineas.Add(l);
                lineas.CompleteAdding();
            }) { IsBackground = true, Name = "stdin" };
            lector.Start();
            Imprimir();

            while (true)
            {
                if (!lineas.TryTake(out string linea, 20))
                {
                    if (lineas.IsCompleted) return 0;
                    Ejecutar("UI loop", () => { });
                    continue;
                }
                linea = linea.Trim();
                if (linea.Length == 0 || linea.StartsWith("#")) continue;
                Program.Salida.WriteLine("> " + linea);
                int esp = linea.IndexOf(' ');
                string orden = (esp < 0 ? linea : linea.Substring(0, esp)).ToLowerInvariant();
                string resto = esp < 0 ? "" : linea.Substring(esp + 1).Trim();
                if (orden == "quit" || orden == "exit")
                {
                    Program.Salida.WriteLine("[host] bye");
                    return 0;
                }
                string aviso = null;
                Ejecutar(orden, () => aviso = Hacer(orden, resto));
                if (aviso != null) Program.Salida.WriteLine("[host] " + aviso);
                Imprimir();
            }
        }

        /// <summary>Prints the screen and an empty line (its end). Drawing lays out lists, which runs the app's adapters.</summary>
        private void Imprimir()
        {
            string texto = null;
            Ejecutar("layout", () => texto = pantalla.Dibujar());
            Program.Salida.Write(texto);
            Program.Salida.WriteLine();
            Program.Salida.Flush();
        }
        #endregion

        #region Commands
        /// <summary>Does one command; returns a note for the user (what could not be done), or null.</summary>
        private string Hacer(string orden, string resto)
        {
            switch (orden)
            {
                case "screen":
                    return null;
                case "click":
                    return Click(resto, false);
                case "longclick":
                    return Click(resto, true);
                case "type":
                    return Escribir(resto);
                case "check":
                    return Marcar(resto);
                case "select":
                    return Seleccionar(resto);
                case "dialog":
                    return Dialogo(resto);
                case "back":
                    return Atras();
                case "tab":
                    return Pestana(resto);
                case "wait":
                    return Esperar(resto);
                case "gps":
                    return Gps(resto);
                case "camera":
                    return Camara(resto);
                case "push":
                    return Notificacion(resto);
                case "message":
                    return Mensaje(resto);
                case "notification":
                    return TocarNotificacion(resto);
                case "broadcast":
                    return Difundir(resto);
                default:
                    return "unknown command '" + orden + "'\n" + Ayuda;
            }
        }

        private string Click(string clave, bool largo)
        {
            View v = Buscar(clave, out string error);
            if (v == null) return error;
            if (!v.Enabled) return clave + " is disabled";
            if (largo ? v.PerformLongClick() : v.PerformClick()) return null;
            // A tap on a list row's text (not on a button of the row) is a tap on the row.
            if (!v.Clickable && FilaDe(v, out AdapterView lista, out int posicion))
            {
                if (largo ? lista.PerformItemLongClick(posicion) : lista.PerformItemClick(posicion)) return null;
            }
            return (largo ? "long click" : "click") + " on " + clave + ": nothing listens to it";
        }

        private string Escribir(string resto)
        {
            int esp = resto.IndexOf(' ');
            string clave = esp < 0 ? resto : resto.Substring(0, esp);
            string texto = esp < 0 ? "" : resto.Substring(esp + 1);
            View v = Buscar(clave, out string error);
            if (v == null) return error;
            if (v is DatePicker dp)
            {
                if (!DateTime.TryParseExact(texto.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime fecha))
                    return "a date picker takes a date as yyyy-MM-dd";
                dp.UpdateDate(fecha.Year, fecha.Month - 1, fecha.Day);
                return null;
            }
            if (v is TimePicker tp)
            {
                if (!DateTime.TryParseExact(texto.Trim(), "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime hora))
                    return "a time picker takes a time as HH:mm";
                tp.CurrentHour = new Java.Lang.Integer(hora.Hour);
                tp.CurrentMinute = new Java.Lang.Integer(hora.Minute);
                return null;
            }
            if (!(v is TextView t)) return clave + " is a " + v.GetType().Name + ", not a text field";
            if (!v.Enabled) return clave + " is disabled";
            v.RequestFocus();
            t.Text = texto;
            (t as EditText)?.SetSelection(texto.Length);
            return null;
        }

        private string Marcar(string clave)
        {
            View v = Buscar(clave, out string error);
            if (v == null) return error;
            if (!v.Enabled) return clave + " is disabled";
            switch (v)
            {
                case CompoundButton c:
                    c.PerformClick();
                    return null;
                case CheckedTextView ct:
                    ct.Checked = !ct.Checked;
                    ct.PerformClick();
                    return null;
                default:
                    return clave + " is a " + v.GetType().Name + ", not a check box";
            }
        }

        private string Seleccionar(string resto)
        {
            string[] p = resto.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length != 2 || !int.TryParse(p[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out int n))
                return "usage: select ID N";
            View v = Buscar(p[0], out string error);
            if (v == null) return error;
            if (!v.Enabled) return p[0] + " is disabled";
            switch (v)
            {
                case AbsSpinner s:
                    if (n < 0 || n >= s.Count) return p[0] + " has " + s.Count + " choices (0 to " + (s.Count - 1) + ")";
                    s.SetSelection(n);
                    return null;
                case AdapterView a:
                    if (n < 0 || n >= a.Rows.Count) return p[0] + " has " + a.Rows.Count + " rows (0 to " + (a.Rows.Count - 1) + ")";
                    return a.PerformItemClick(n) ? null : "row " + n + " of " + p[0] + ": nothing listens to it";
                case SeekBar sb:
                    // The user drags the bar's thumb to N.
                    if (n < 0 || n > sb.Max) return p[0] + " goes from 0 to " + sb.Max;
                    sb.Progress = n;
                    return null;
                case RadioGroup g:
                    var botones = Todas(g).OfType<RadioButton>().ToList();
                    if (n < 0 || n >= botones.Count) return p[0] + " has " + botones.Count + " choices (0 to " + (botones.Count - 1) + ")";
                    botones[n].PerformClick();
                    return null;
                default:
                    return p[0] + " is a " + v.GetType().Name + ", not a list or spinner";
            }
        }

        private string Dialogo(string clave)
        {
            Dialog d;
            lock (Host.Dialogs) d = Host.Dialogs.LastOrDefault();
            if (d == null) return "no dialog is open";
            bool numero = int.TryParse(clave, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n);
            if (d is AlertDialog a)
            {
                int items = a.Items?.Length ?? 0;
                List<Button> botones = a.Buttons.Where(b => b.Visibility == ViewStates.Visible).ToList();
                if (!numero)
                {
                    n = -1;
                    for (int i = 0; i < items && n < 0; i++)
                        if (Igual(a.Items[i], clave)) n = i;
                    for (int i = 0; i < botones.Count && n < 0; i++)
                        if (Igual(botones[i].Text, clave)) n = items + i;
                }
                if (n >= 0 && n < items)
                {
                    a.ClickItem(n);
                    return null;
                }
                if (n >= items && n < items + botones.Count)
                {
                    Button b = botones[n - items];
                    return b.Enabled ? (b.PerformClick() ? null : "the button does nothing") : "the button is disabled";
                }
            }
            // The dialog's own buttons (a custom layout): by text, id name or position among them.
            List<Button> propios = Raices(d).SelectMany(Todas).OfType<Button>().Where(b => !(b is CompoundButton)).ToList();
            Button elegido = numero ? (n >= 0 && n < propios.Count ? propios[n] : null)
                : propios.FirstOrDefault(b => Igual(b.Text, clave)) ?? propios.FirstOrDefault(b => Igual(ids.Nombre(b.Id), clave));
            if (elegido == null) return "the dialog has no button '" + clave + "'";
            if (!elegido.Enabled) return "the button is disabled";
            return elegido.PerformClick() ? null : "the button does nothing";
        }

        private string Atras()
        {
            bool hayDialogo;
            lock (Host.Dialogs) hayDialogo = Host.Dialogs.Count > 0;
            // The back key goes to the focused window: the top dialog, else the activity of the current tab, else the activity.
            if (!hayDialogo)
            {
                TabHost th = Host.CurrentActivity == null ? null : Todas(Host.CurrentActivity.DecorView).OfType<TabHost>().FirstOrDefault();
                Activity deLaPestana = th != null && th.CurrentTab >= 0 ? th.Tabs[th.CurrentTab].Activity : null;
                if (deLaPestana != null)
                {
                    deLaPestana.PerformBackPressed();
                    return null;
                }
            }
            if (Host.CurrentActivity == null && !hayDialogo) return "nothing to go back from";
            Host.Back();
            return null;
        }

        private string Pestana(string clave)
        {
            TabHost th = Host.CurrentActivity == null ? null : Todas(Host.CurrentActivity.DecorView).OfType<TabHost>().FirstOrDefault();
            if (th == null) return "the screen has no tabs";
            int i = th.Tabs.ToList().FindIndex(t => Igual(t.Tag, clave));
            if (i < 0) i = th.Tabs.ToList().FindIndex(t => Igual(t.Label, clave));
            if (i < 0 && int.TryParse(clave, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) && n >= 0 && n < th.Tabs.Count) i = n;
            if (i < 0) return "no tab '" + clave + "' (tabs: " + string.Join(", ", th.Tabs.Select(t => t.Tag)) + ")";
            // A tap on the tab's indicator.
            View indicador = th.TabWidget.GetChildAt(i);
            if (indicador == null || !indicador.PerformClick()) th.CurrentTab = i;
            return null;
        }

        private string Esperar(string resto)
        {
            int segundos = EsperaPorDefecto;
            if (resto.Length > 0 && !int.TryParse(resto, NumberStyles.Integer, CultureInfo.InvariantCulture, out segundos))
                return "usage: wait [SECONDS]";
            return Host.WaitIdle(segundos * 1000) ? null : "still busy after " + segundos + " s";
        }

        private string Gps(string resto)
        {
            string[] p = resto.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length != 2
                || !double.TryParse(p[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double lat)
                || !double.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double lon))
                return "usage: gps LAT LON (decimal degrees, '.' as the decimal point)";
            Host.Location = new Android.Locations.Location(Android.Locations.LocationManager.GpsProvider) { Latitude = lat, Longitude = lon, Accuracy = 5 };
            return null;
        }

        private string Camara(string resto)
        {
            if (resto.Length == 0) return "usage: camera FILE";
            string f = Path.GetFullPath(resto);
            if (!File.Exists(f)) return "no such file: " + f;
            Host.CameraFile = f;
            return null;
        }

        /// <summary>The user taps a push notification of the app (Firebase shows it while the app is in the
        /// background): the launcher activity starts with the message's data as text extras and a google.message_id.</summary>
        private string Notificacion(string resto)
        {
            Type lanzador = Host.AppAssembly.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t)
                && t.GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().Any(a => a.MainLauncher));
            if (lanzador == null) return "the app has no launcher activity";
            var intent = new Intent(Host.Application, lanzador);
            intent.AddFlags(ActivityFlags.NewTask);
            if (!DatosPush(intent, resto)) return "usage: push KEY=VALUE...";
            Host.StartActivity(null, intent, -1);
            return null;
        }

        /// <summary>Firebase delivers a push message to the running app: its messaging service starts with the
        /// MESSAGING_EVENT intent carrying the message's data as text extras and a google.message_id.</summary>
        private string Mensaje(string resto)
        {
            if (servicioMensajes == null) return "the app has no Firebase messaging service";
            var intent = new Intent(Host.Application, servicioMensajes) { Action = AccionMensaje };
            if (!DatosPush(intent, resto)) return "usage: message KEY=VALUE...";
            Host.StartService(intent);
            return null;
        }

        /// <summary>A push message's extras: a google.message_id, then each KEY=VALUE; false when a pair has no key.</summary>
        private static bool DatosPush(Intent intent, string resto)
        {
            intent.PutExtra("google.message_id", "0:" + DateTime.UtcNow.Ticks.ToString(CultureInfo.InvariantCulture));
            foreach (string par in resto.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int igual = par.IndexOf('=');
                if (igual <= 0) return false;
                intent.PutExtra(par.Substring(0, igual), par.Substring(igual + 1));
            }
            return true;
        }

        /// <summary>The user taps a notification the screen shows: its intent is sent, and an auto-cancel one goes.</summary>
        private string TocarNotificacion(string resto)
        {
            if (!int.TryParse(resto, NumberStyles.Integer, CultureInfo.InvariantCulture, out int id)) return "usage: notification N";
            Notification n;
            lock (NotificationManager.Shown) NotificationManager.Shown.TryGetValue(id, out n);
            if (n == null) return "no notification " + id + " is shown";
            if (n.AutoCancel) NotificationManager.FromContext(Host.Application).Cancel(id);
            if (n.ContentIntent == null) return "notification " + id + " does nothing when tapped";
            n.ContentIntent.Send();
            return null;
        }

        /// <summary>The system sends a broadcast (the device booted, the clock was set by hand): every receiver with
        /// that action gets it, the app's declared ones and those it registered.</summary>
        private string Difundir(string accion)
        {
            if (accion.Length == 0) return "usage: broadcast ACTION (e.g. android.intent.action.TIME_SET)";
            List<string> declarados = receptores.Where(r => r.Value.Contains(accion)).Select(r => r.Key.FullName).ToList();
            Host.Output("[broadcast] " + accion + (declarados.Count > 0 ? " to " + string.Join(", ", declarados) : ""));
            Host.Application.SendBroadcast(new Intent(accion));
            return null;
        }

        /// <summary>Registers the receivers the app declares with their actions ([BroadcastReceiver] with [IntentFilter],
        /// which Xamarin's build writes into the manifest), as Android does when the app is installed; one with no
        /// action only gets intents that name it.</summary>
        public void RegistrarReceptores(Context contexto, IEnumerable<Type> tipos)
        {
            foreach (Type t in tipos.Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && !t.IsAbstract
                && t.IsDefined(typeof(BroadcastReceiverAttribute), false)))
            {
                string[] acciones = t.GetCustomAttributes(typeof(IntentFilterAttribute), false).Cast<IntentFilterAttribute>()
                    .SelectMany(f => f.Actions ?? new string[0]).ToArray();
                if (acciones.Length == 0) continue;
                var receptor = (BroadcastReceiver)Activator.CreateInstance(t);
                foreach (string accion in acciones) contexto.RegisterReceiver(receptor, new IntentFilter(accion));
                receptores.Add(new KeyValuePair<Type, string[]>(t, acciones));
            }
        }

        /// <summary>Finds the app's Firebase messaging service; on the app's first start on this device Firebase gives
        /// it a new token, kept in the app's preferences (as Firebase keeps it) so that later starts don't give it again.</summary>
        public void RegistrarMensajeria(Context contexto, IEnumerable<Type> tipos)
        {
            servicioMensajes = tipos.FirstOrDefault(t => typeof(Firebase.Messaging.FirebaseMessagingService).IsAssignableFrom(t) && !t.IsAbstract
                && t.IsDefined(typeof(ServiceAttribute), false) && t.GetCustomAttributes(typeof(IntentFilterAttribute), false)
                    .Cast<IntentFilterAttribute>().Any(f => f.Actions != null && f.Actions.Contains(AccionMensaje)));
            ISharedPreferences firebase = contexto.GetSharedPreferences("com.google.android.gms.appid", FileCreationMode.Private);
            if (servicioMensajes == null || firebase.GetString("token", null) != null) return;
            string token = Guid.NewGuid().ToString("N").Substring(0, 11) + ":APA91b" + Guid.NewGuid().ToString("N");
            firebase.Edit().PutString("token", token).Commit();
            var intent = new Intent(contexto, servicioMensajes) { Action = "com.google.firebase.messaging.NEW_TOKEN" };
            intent.PutExtra("token", token);
            Host.StartService(intent);
            Program.Salida.WriteLine("[host] Firebase gives the app's messaging service a new token: " + token);
        }
        #endregion

        #region Finding views
        /// <summary>What takes input now: the top dialog's views, else the top activity's.</summary>
        private static IEnumerable<View> Raices()
        {
            Dialog d;
            lock (Host.Dialogs) d = Host.Dialogs.LastOrDefault();
            if (d != null) return Raices(d);
            return Host.CurrentActivity == null ? Enumerable.Empty<View>() : new View[] { Host.CurrentActivity.DecorView };
        }

        private static IEnumerable<View> Raices(Dialog d)
        {
            var r = new List<View> { d.ContentView };
            if (d is AlertDialog a)
            {
                if (a.View != null) r.Add(a.View);
                r.AddRange(a.Buttons);
            }
            return r;
        }

        /// <summary>The visible views under a root, depth first (list rows included).</summary>
        private static IEnumerable<View> Todas(View v)
        {
            if (v == null || v.Visibility != ViewStates.Visible) yield break;
            yield return v;
            if (v is ViewGroup g)
                for (int i = 0; i < g.ChildCount; i++)
                    foreach (View h in Todas(g.GetChildAt(i)))
                        yield return h;
        }

        /// <summary>A visible view by id name (ID or ID:N for the N-th), else by its text.</summary>
        private View Buscar(string clave, out string error)
        {
            error = null;
            if (clave.Length == 0)
            {
                error = "which view? (an id name or a text)";
                return null;
            }
            List<View> vistas = Raices().SelectMany(Todas).ToList();
            string nombre = clave;
            int n = 0;
            int dos = clave.LastIndexOf(':');
            if (dos > 0 && int.TryParse(clave.Substring(dos + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out int k))
            {
                nombre = clave.Substring(0, dos);
                n = k;
            }
            int? id = ids.Valor(nombre);
            if (id != null)
            {
                List<View> conId = vistas.Where(v => v.Id == id.Value).ToList();
                if (n < conId.Count) return conId[n];
                error = conId.Count == 0 ? "no visible view " + nombre + " on the screen" : nombre + " is on the screen " + conId.Count + " time(s)";
                // An id name that is also a type (datePicker, DatePicker) names the type when no view has the id.
                if (conId.Count > 0 || !vistas.Any(v => Igual(v.GetType().Name, nombre))) return null;
            }
            List<View> conTexto = vistas.Where(v => v is TextView t && Igual(t.Text, clave)).ToList();
            if (conTexto.Count > 0) return conTexto[0];
            // Last, a view by its type (a dialog's date picker has no id).
            List<View> deTipo = vistas.Where(v => Igual(v.GetType().Name, nombre)).ToList();
            if (n < deTipo.Count) return deTipo[n];
            error = error ?? "no view with id, text or type '" + clave + "' on the screen";
            return null;
        }

        /// <summary>The list row a view is in, and its position.</summary>
        private static bool FilaDe(View v, out AdapterView lista, out int posicion)
        {
            for (View hijo = v, padre = v.Parent as View; padre != null; hijo = padre, padre = padre.Parent as View)
            {
                if (padre is AdapterView a)
                {
                    lista = a;
                    posicion = a.Rows.IndexOf(hijo);
                    if (posicion >= 0) return true;
                }
            }
            lista = null;
            posicion = -1;
            return false;
        }

        private static bool Igual(string a, string b) =>
            a != null && b != null && string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);
        #endregion
    }
}
