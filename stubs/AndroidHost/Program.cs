// Stand-in for the Android device and its launcher: loads the built app (VELRENIA.dll), reads its manifest,
// creates its [Application] and starts its [Activity(MainLauncher = true)] on a data folder that stands for the
// device's storage, as a tap on the launcher icon does; then reads commands on standard input and prints the
// screen as text after each one.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Host = Android.App.AndroidHost;

namespace Anfitrion
{
    public static class Program
    {
        #region Constants
        /// <summary>Set in the environment of the app's process, so it is not started twice.</summary>
        private const string VariableProceso = "ANDROIDHOST_APP_PROCESS";

        private const string Uso =
            "usage: mono AndroidHost.exe [--app PATH/VELRENIA.dll] [--app-folder APP_PROJECT_FOLDER] DATA_FOLDER\n" +
            "  DATA_FOLDER stands for the device's storage (created when missing);\n" +
            "  the app is VELRENIA.dll beside the host unless --app names it; its project folder (Resources/, Assets/,\n" +
            "  Properties/AndroidManifest.xml) is found above the assembly unless --app-folder names it.";
        #endregion

        /// <summary>Standard output, where the screens go; what the app itself writes to the console
        /// goes to standard error with the log, so it never lands inside a screen.</summary>
        public static TextWriter Salida { get; private set; }

        #region Entry point
        public static int Main(string[] args)
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            Salida = Console.Out;
            Console.SetOut(Console.Error);
            string datos = null, ensamblado = null, carpetaApp = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--app" && i + 1 < args.Length) ensamblado = args[++i];
                else if (args[i] == "--app-folder" && i + 1 < args.Length) carpetaApp = args[++i];
                else if (args[i] == "-h" || args[i] == "--help") { Salida.WriteLine(Uso); return 0; }
                else if (datos == null && !args[i].StartsWith("--")) datos = args[i];
                else { Console.Error.WriteLine("unknown argument: " + args[i]); Console.Error.WriteLine(Uso); return 64; }
            }
            if (datos == null) { Console.Error.WriteLine(Uso); return 64; }
            datos = Path.GetFullPath(datos);

            // The app: its assembly, its project folder and its manifest.
            ensamblado = Path.GetFullPath(ensamblado ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VELRENIA.dll"));
            if (!File.Exists(ensamblado))
                return NoArranca("the app's assembly is not there: " + ensamblado + " (build the solution, or name it with --app)");
            carpetaApp = carpetaApp != null ? Path.GetFullPath(carpetaApp) : BuscarCarpetaApp(ensamblado);
            string archivoManifiesto = carpetaApp == null ? null : Path.Combine(carpetaApp, "Properties", "AndroidManifest.xml");
            if (archivoManifiesto == null || !File.Exists(archivoManifiesto))
                return NoArranca("the app's project folder (with Properties/AndroidManifest.xml) was not found above " + ensamblado + " (name it with --app-folder)");
            Manifiesto manifiesto;
            try { manifiesto = Manifiesto.Leer(archivoManifiesto); }
            catch (Exception ex) { return NoArranca("the manifest " + archivoManifiesto + " could not be read: " + ex.Message); }
            if (string.IsNullOrEmpty(manifiesto.Paquete))
                return NoArranca("the manifest " + archivoManifiesto + " has no package");

            // The app's personal folder (Environment.SpecialFolder.Personal, Android's files dir) is its process's
            // HOME; Mono reads HOME once at start, so the app runs in a process started with it.
            string personal = Path.Combine(datos, "data", "data", manifiesto.Paquete, "files");
            Directory.CreateDirectory(personal);
            if (Type.GetType("Mono.Runtime") != null && Environment.GetEnvironmentVariable(VariableProceso) == null
                && !MismaCarpeta(Environment.GetFolderPath(Environment.SpecialFolder.Personal), personal))
                return ArrancarProceso(args, personal);

            VigilarPadre(Environment.GetEnvironmentVariable(VariableProceso));
            return Arrancar(datos, ensamblado, carpetaApp, manifiesto);
        }
        #endregion

        #region Start
        /// <summary>Loads the app and starts it as the launcher does, then runs the command loop.</summary>
        private static int Arrancar(string datos, string ensamblado, string carpetaApp, Manifiesto manifiesto)
        {
            Assembly app;
            string carpetaEnsamblado = Path.GetDirectoryName(ensamblado);
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string f = Path.Combine(carpetaEnsamblado, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(f) ? Assembly.LoadFrom(f) : null;
            };
            try { app = Assembly.LoadFrom(ensamblado); }
            catch (Exception ex) { return NoArranca("the app's assembly could not be loaded: " + ex.Message); }

            Type[] tipos;
            try { tipos = app.GetTypes(); }
            catch (ReflectionTypeLoadException ex)
            {
                tipos = ex.Types.Where(t => t != null).ToArray();
                Console.Error.WriteLine("[host] some of the app's types could not be loaded: " + ex.LoaderExceptions.FirstOrDefault()?.Message);
            }

            // The [Application] class (Android's build writes it into the manifest); Android's own when there is none.
            Type tipoApp = tipos.FirstOrDefault(t => t.IsDefined(typeof(ApplicationAttribute), false) && typeof(Application).IsAssignableFrom(t));
            if (tipoApp == null && manifiesto.Aplicacion != null)
                tipoApp = tipos.FirstOrDefault(t => manifiesto.Nombra(manifiesto.Aplicacion, t) && typeof(Application).IsAssignableFrom(t));
            if (tipoApp == null && manifiesto.Aplicacion != null)
                return NoArranca("the manifest's application " + manifiesto.Aplicacion + " is not in " + Path.GetFileName(ensamblado) + " (no [Application] class)");
            if (tipoApp != null && manifiesto.Aplicacion != null && !manifiesto.Nombra(manifiesto.Aplicacion, tipoApp))
                Console.Error.WriteLine("[host] the manifest names the application " + manifiesto.Aplicacion + ", the [Application] class is " + tipoApp.FullName);

            // The launcher activity: [Activity(MainLauncher = true)], else the manifest's MAIN/LAUNCHER activity.
            Type lanzador = tipos.FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t)
                && t.GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().Any(a => a.MainLauncher));
            if (lanzador == null && manifiesto.Lanzador != null)
                lanzador = tipos.FirstOrDefault(t => manifiesto.Nombra(manifiesto.Lanzador, t) && typeof(Activity).IsAssignableFrom(t));
            if (lanzador == null)
                return NoArranca("the app has no launcher activity in " + Path.GetFileName(ensamblado) + " (no [Activity(MainLauncher = true)]"
                    + (manifiesto.Lanzador != null ? "; the manifest names " + manifiesto.Lanzador : "") + ")");
            if (manifiesto.Lanzador != null && !manifiesto.Nombra(manifiesto.Lanzador, lanzador))
                Console.Error.WriteLine("[host] the manifest names the launcher " + manifiesto.Lanzador + ", the MainLauncher activity is " + lanzador.FullName);

            // The device.
            Directory.CreateDirectory(datos);
            Host.DataFolder = datos;
            Host.AppFolder = carpetaApp;
            Host.AppAssembly = app;
            Host.PackageName = manifiesto.Paquete;
            if (!string.IsNullOrEmpty(manifiesto.Version)) Host.VersionName = manifiesto.Version;
            Host.Output = linea => Console.Error.WriteLine(linea);
            Host.ExitAction = Terminar;
            Func<Intent, int, Intent> deFuera = Host.OutsideApp;
            Host.OutsideApp = (intent, codigo) => AppDeFuera(deFuera, intent, codigo);

            var sesion = new Sesion(app);
            Salida.WriteLine("[host] " + manifiesto.Paquete + " " + (manifiesto.Version ?? "") + " from " + ensamblado);
            Salida.WriteLine("[host] data folder " + datos + "; personal folder " + Environment.GetFolderPath(Environment.SpecialFolder.Personal));

            // The process starts: the Application first, then the launcher's intent.
            sesion.Ejecutar("start", () =>
            {
                Application aplicacion = tipoApp == null ? new Application() : CrearAplicacion(tipoApp);
                Host.Application = aplicacion;
                sesion.RegistrarReceptores(aplicacion, tipos);
                sesion.RegistrarMensajeria(aplicacion, tipos);
                aplicacion.OnCreate();
                Host.Pump();
                var intent = new Intent(aplicacion, lanzador) { Action = Intent.ActionMain };
                intent.AddCategory(Intent.CategoryLauncher);
                intent.AddFlags(ActivityFlags.NewTask);
                var actividad = (Activity)Activator.CreateInstance(lanzador);
                actividad.Intent = intent;
                Host.Launch(actividad);
            });
            return sesion.Bucle();
        }

        /// <summary>The device's other apps (the stand-in's camera, gallery and the rest), the chooser first showing its
        /// first choice; the user sees which app opened and whether it answered.</summary>
        private static Intent AppDeFuera(Func<Intent, int, Intent> deFuera, Intent intent, int codigo)
        {
            if (intent.Action == Intent.ActionChooser && intent.GetParcelableExtra(Intent.ExtraIntent) is Intent elegido)
                intent = elegido;
            Intent respuesta = deFuera(intent, codigo);
            Salida.WriteLine("[host] outside app for " + intent + (respuesta != null ? ": answered" : ": back with no answer")
                + ((intent.Action == Android.Provider.MediaStore.ActionImageCapture || intent.Action == Intent.ActionPick || intent.Action == Intent.ActionGetContent)
                    && respuesta == null ? " (give it a file first: camera FILE)" : ""));
            return respuesta;
        }

        /// <summary>Creates the app's Application as Xamarin does: through its (IntPtr, JniHandleOwnership) constructor when it has one.</summary>
        private static Application CrearAplicacion(Type tipo)
        {
            ConstructorInfo c = tipo.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null,
                new[] { typeof(IntPtr), typeof(Android.Runtime.JniHandleOwnership) }, null);
            if (c != null) return (Application)c.Invoke(new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer });
            return (Application)Activator.CreateInstance(tipo, true);
        }

        /// <summary>The app's folder holding Properties/AndroidManifest.xml: the assembly's folder or one above it, or a
        /// project folder beside one of those whose project builds the assembly.</summary>
        private static string BuscarCarpetaApp(string ensamblado)
        {
            string nombre = Path.GetFileNameWithoutExtension(ensamblado);
            for (var d = new DirectoryInfo(Path.GetDirectoryName(ensamblado)); d != null; d = d.Parent)
            {
                if (File.Exists(Path.Combine(d.FullName, "Properties", "AndroidManifest.xml"))) return d.FullName;
                foreach (var sub in d.GetDirectories())
                    if (File.Exists(Path.Combine(sub.FullName, "Properties", "AndroidManifest.xml"))
                        && sub.GetFiles("*.csproj").Any(p => Path.GetFileNameWithoutExtension(p.Name) == nombre
                            || File.ReadAllText(p.FullName).Contains("<AssemblyName>" + nombre + "</AssemblyName>")))
                        return sub.FullName;
            }
            return null;
        }
        #endregion

        #region Process
        /// <summary>The app ended its process (Java.Lang.JavaSystem.Exit): the host says so and ends too.</summary>
        private static void Terminar(int estado)
        {
            Salida.WriteLine("[host] the app ended its process (exit " + estado + ")");
            Salida.Flush();
            Environment.Exit(estado);
        }

        /// <summary>Runs the host again with HOME set to the app's personal folder, handing it the console.</summary>
        private static int ArrancarProceso(string[] args, string personal)
        {
            var inicio = new ProcessStartInfo
            {
                FileName = Process.GetCurrentProcess().MainModule.FileName,
                Arguments = string.Join(" ", new[] { typeof(Program).Assembly.Location }.Concat(args).Select(Citar)),
                UseShellExecute = false,
            };
            inicio.EnvironmentVariables["HOME"] = personal;
            inicio.EnvironmentVariables[VariableProceso] = Process.GetCurrentProcess().Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
            using (Process p = Process.Start(inicio))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        /// <summary>In the app's process: ends it when the host that started it is gone (killed), so none is left behind.</summary>
        private static void VigilarPadre(string pid)
        {
            if (string.IsNullOrEmpty(pid) || !Directory.Exists("/proc/" + pid)) return;
            new System.Threading.Thread(() =>
            {
                while (Directory.Exists("/proc/" + pid)) System.Threading.Thread.Sleep(500);
                Environment.Exit(137);
            }) { IsBackground = true, Name = "host" }.Start();
        }

        private static string Citar(string a) => a.Length > 0 && a.IndexOfAny(new[] { ' ', '"', '\'', '\\' }) < 0 ? a : "\"" + a.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";

        private static bool MismaCarpeta(string a, string b) =>
            string.Equals(Path.GetFullPath(a).TrimEnd('/'), Path.GetFullPath(b).TrimEnd('/'), StringComparison.Ordinal);

        /// <summary>Says plainly why the app can't start, and ends with status 1.</summary>
        private static int NoArranca(string porque)
        {
            Salida.WriteLine("[host] the app can't start: " + porque);
            return 1;
        }
        #endregion
    }
}
