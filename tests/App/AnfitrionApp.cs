using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;
using VELRENIA.Tests.Servicios;

namespace VELRENIA.Tests.App
{
    /// <summary>
    /// The app as a user starts it: the host program (stubs/AndroidHost, from its own build output)
    /// run as a process on a new data folder, with a stand-in server of its own. The app's settings
    /// asset points at port 18080; the host gets a copy of the app's folder whose settings point at
    /// this server's port instead, so each test has its own server and device.
    /// </summary>
    public sealed class AnfitrionApp : IDisposable
    {
        #region Fields
        private readonly Process _proceso;
        private readonly List<string> _salida = new List<string>();
        private readonly StringBuilder _log = new StringBuilder();
        private readonly StringWriter _bitacora = new StringWriter();
        private readonly string _carpeta;
        #endregion

        /// <summary>The stand-in server this device talks to.</summary>
        public ServidorSoapFixture Servidor { get; } = new ServidorSoapFixture();

        /// <summary>The folder standing for the device's storage.</summary>
        public string Datos { get; }

        /// <summary>The device's database (the app's personal folder, under the data folder).</summary>
        public string BaseDeDatos => Path.Combine(Datos, "data", "data", "midazo.seguridad", "files", "MobileDataCF4.sdf");

        /// <summary>The server's calls, one line each.</summary>
        public string BitacoraServidor { get { lock (_bitacora) return _bitacora.ToString(); } }

        /// <summary>Everything the host printed so far (commands and screens).</summary>
        public string Transcripcion { get { lock (_salida) return string.Join("\n", _salida); } }

        /// <summary>The first screen, printed at start.</summary>
        public string PrimeraPantalla { get; }

        /// <summary>
        /// The least time, in seconds, that a wait for a screen or for the server allows: the suite
        /// runs its classes' apps at once, and under that load a step can take many times longer
        /// than it does alone.
        /// </summary>
        public const int Paciencia = 120;

        public AnfitrionApp()
        {
            Servidor.Servidor.Bitacora = _bitacora;
            _carpeta = Path.Combine(Path.GetTempPath(), "velrenia-host-" + Guid.NewGuid().ToString("N"));
            Datos = Path.Combine(_carpeta, "datos");
            string raiz = Raiz();
            string app = Path.Combine(_carpeta, "app");
            foreach (string sub in new[] { "Resources", "Properties", "Assets" })
                Copiar(Path.Combine(raiz, "004_VELRENIA", sub), Path.Combine(app, sub));
            string ajustes = Path.Combine(app, "Assets", "VELRENIA.exe.config");
            File.WriteAllText(ajustes, File.ReadAllText(ajustes).Replace("127.0.0.1:18080", "127.0.0.1:" + Servidor.Servidor.Puerto));

            // The host's build output has the same configuration as the tests' (tests/bin/CONF/net48).
            string configuracion = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/')).Parent.Name;
            string anfitrion = Path.Combine(raiz, "stubs", "AndroidHost", "bin", configuracion, "net48", "AndroidHost.exe");
            var inicio = new ProcessStartInfo("mono", "\"" + anfitrion + "\" --app-folder \"" + app + "\" \"" + Datos + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8,
            };
            _proceso = Process.Start(inicio);
            _proceso.OutputDataReceived += (s, e) => { if (e.Data != null) lock (_salida) { _salida.Add(e.Data); Monitor.PulseAll(_salida); } };
            _proceso.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (_log) _log.AppendLine(e.Data); };
            _proceso.BeginOutputReadLine();
            _proceso.BeginErrorReadLine();
            PrimeraPantalla = Pantalla(0, null, Paciencia);
        }

        #region Commands
        /// <summary>Sends one command and returns the screen the host prints after it (with any note).</summary>
        public string Orden(string orden, int segundos = Paciencia)
        {
            int desde;
            lock (_salida) desde = _salida.Count;
            _proceso.StandardInput.WriteLine(orden);
            _proceso.StandardInput.Flush();
            return Pantalla(desde, "> " + orden, segundos);
        }

        /// <summary>Asks for the screen every second until it shows what is wanted, for at least
        /// <see cref="Paciencia"/> seconds; the last screen if it never does.</summary>
        public string EsperarPantalla(Func<string, bool> condicion, int segundos)
        {
            DateTime limite = DateTime.UtcNow.AddSeconds(Math.Max(segundos, Paciencia));
            string pantalla = Orden("screen");
            while (!condicion(pantalla) && DateTime.UtcNow < limite)
            {
                Thread.Sleep(1000);
                pantalla = Orden("screen");
            }
            return pantalla;
        }

        /// <summary>The lines from the command's echo (or from index desde) up to the empty line ending its screen.</summary>
        private string Pantalla(int desde, string eco, int segundos)
        {
            DateTime limite = DateTime.UtcNow.AddSeconds(segundos);
            lock (_salida)
            {
                int inicio = -1;
                while (true)
                {
                    for (int i = desde; i < _salida.Count; i++)
                    {
                        if (inicio < 0 && (eco == null || _salida[i] == eco)) inicio = i;
                        if (inicio >= 0 && i > inicio && _salida[i].Length == 0)
                            return string.Join("\n", _salida.GetRange(inicio, i - inicio));
                    }
                    int vistas = _salida.Count;
                    bool termino = _proceso.HasExited;
                    if (DateTime.UtcNow >= limite || termino && !Monitor.Wait(_salida, 1000) && vistas == _salida.Count)
                        throw new TimeoutException("no screen after '" + (eco ?? "start") + "'; host output:\n"
                            + string.Join("\n", _salida.GetRange(desde, _salida.Count - desde)) + "\nlog:\n" + Log());
                    if (!termino) Monitor.Wait(_salida, 1000);
                }
            }
        }

        private string Log() { lock (_log) return _log.ToString(); }
        #endregion

        #region Steps
        /// <summary>Registers the device with the sample key from the tools tab, as a new user does;
        /// returns the registration dialog once it shows the device id (or the last screen).</summary>
        public string Registrar()
        {
            Orden("tab tools");
            Orden("click btnRegistroEquipo");
            Orden("type RegistroClave VLR-ACT-2026");
            Orden("type RegistroTelefono 5512345678");
            Orden("click RegistroBtn");
            return EsperarPantalla(p => p.Contains("lnImageStatus  ImageView  @drawable/icn_exito")
                && !p.Contains("ProgressDialog"), 60);
        }

        /// <summary>Registers the device, then syncs from the menu as a new user does; returns the
        /// sync dialog once it ends. The dialog is closed with its button (back can't cancel it),
        /// and the menu is shown again until the downloaded routes give it the guided itineraries'
        /// tile: the dialog shows the end before its thread reloads the data.</summary>
        public string Sincronizar()
        {
            Registrar();
            Orden("back");
            Orden("tab menu");
            Orden("click Sincronizar");
            Orden("click btnSync");
            string dialogo = EsperarPantalla(p => p.Contains("\"Sincronización terminada\""), 120);
            Orden("click btnCancelar");
            DateTime limite = DateTime.UtcNow.AddSeconds(Paciencia);
            while (!Orden("screen").Contains("btnAction \"Itinerarios Guiados\"") && DateTime.UtcNow < limite)
            {
                Thread.Sleep(500);
                Orden("tab home");
                Orden("tab menu");
            }
            return dialogo;
        }

        /// <summary>The first column of the first row of a query on the device's database.</summary>
        public object Escalar(string sql)
        {
            using (var conexion = new SqliteConnection("Data Source=" + BaseDeDatos))
            {
                conexion.Open();
                using (var comando = new SqliteCommand(sql, conexion))
                    return comando.ExecuteScalar();
            }
        }
        #endregion

        public void Dispose()
        {
            try
            {
                if (!_proceso.HasExited)
                {
                    _proceso.StandardInput.WriteLine("quit");
                    _proceso.StandardInput.Close();
                    if (!_proceso.WaitForExit(15000)) _proceso.Kill();
                }
            }
            catch (InvalidOperationException) { }
            catch (IOException) { }
            _proceso.Dispose();
            Servidor.Dispose();
            try { Directory.Delete(_carpeta, true); }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }

        #region Folders
        /// <summary>The repository's root: the folder above the tests holding VELRENIA.slnx.</summary>
        private static string Raiz()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
                if (File.Exists(Path.Combine(dir.FullName, "VELRENIA.slnx")))
                    return dir.FullName;
            throw new DirectoryNotFoundException("VELRENIA.slnx above " + AppDomain.CurrentDomain.BaseDirectory);
        }

        private static void Copiar(string origen, string destino)
        {
            Directory.CreateDirectory(destino);
            foreach (string archivo in Directory.GetFiles(origen))
                File.Copy(archivo, Path.Combine(destino, Path.GetFileName(archivo)));
            foreach (string carpeta in Directory.GetDirectories(origen))
                Copiar(carpeta, Path.Combine(destino, Path.GetFileName(carpeta)));
        }
        #endregion
    }
}
