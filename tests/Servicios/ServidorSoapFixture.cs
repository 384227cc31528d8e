using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using ServiceStandIn;

namespace VELRENIA.Tests.Servicios
{
    /// <summary>
    /// Starts the stand-in server in-process on a port in 18000–18999, over a copy of the sample
    /// data folder (tests/data/servicios), so uploads don't change the sample. The copy's dates are
    /// moved by <see cref="Desfase"/> days, so the sample's day falls on the day the tests run.
    /// </summary>
    public sealed class ServidorSoapFixture : IDisposable
    {
        public const string DeviceId = "3f2a9c4e-0b1d-4c6e-9a57-2d8e1f0c7b31";

        /// <summary>The day the sample's dates are set around: its visits are on this day and the next.</summary>
        public static readonly DateTime DiaMuestra = new DateTime(2026, 12, 14);

        /// <summary>The days from the sample's day to today, by which the copy's dates are moved.</summary>
        public static readonly int Desfase = (DateTime.Today - DiaMuestra).Days;

        /// <summary>A date of the sample as the moved copy has it, in the given format.</summary>
        public static string Fecha(string formato, int anio, int mes, int dia)
        {
            return new DateTime(anio, mes, dia).AddDays(Desfase).ToString(formato, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The server answers on this process's thread pool, which the tests running beside it keep
        /// busy (their apps' workers wait on this same process's servers); with the pool's slow
        /// growth a call could wait past the caller's patience, so the pool starts with threads
        /// enough for the servers.
        /// </summary>
        static ServidorSoapFixture()
        {
            int trabajo, entradaSalida;
            System.Threading.ThreadPool.GetMinThreads(out trabajo, out entradaSalida);
            System.Threading.ThreadPool.SetMinThreads(Math.Max(trabajo, 64), Math.Max(entradaSalida, 64));
        }

        /// <summary>
        /// The ports this process's servers have taken. A port is never tried twice: Mono's listener
        /// that fails on a port another listener of the process holds takes, as it closes, that
        /// listener's prefix away.
        /// </summary>
        private static readonly HashSet<int> Puertos = new HashSet<int>();

        private static readonly Random Azar = new Random();

        public ServidorSoap Servidor { get; private set; }
        public string Carpeta { get; private set; }

        public ServidorSoapFixture()
        {
            Carpeta = Path.Combine(Path.GetTempPath(), "velrenia-servicios-" + Guid.NewGuid().ToString("N"));
            Copiar(Muestra(), Carpeta);
            for (int intento = 0; ; intento++)
            {
                int puerto;
                lock (Puertos)
                    do puerto = 18000 + Azar.Next(1000); while (!Puertos.Add(puerto));
                var servidor = new ServidorSoap(puerto, Carpeta);
                try
                {
                    servidor.Iniciar();
                    Servidor = servidor;
                    break;
                }
                catch (Exception e) when ((e is System.Net.HttpListenerException || e is System.Net.Sockets.SocketException) && intento < 10)
                {
                    // A port another process holds fails Mono's listener to close as it failed to start.
                    try { servidor.Dispose(); }
                    catch (System.Net.Sockets.SocketException) { }
                }
            }
        }

        /// <summary>URL of a service at the path the settings asset names (ws/NAME.asmx).</summary>
        public string Url(string servicio)
        {
            return Servidor.UrlBase + "ws/" + servicio + ".asmx";
        }

        public void Dispose()
        {
            Servidor.Dispose();
            try { Directory.Delete(Carpeta, true); }
            catch (IOException) { }
        }

        private static string Muestra()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string muestra = Path.Combine(dir.FullName, "data", "servicios");
                if (Directory.Exists(muestra))
                    return muestra;
            }
            throw new DirectoryNotFoundException("tests/data/servicios");
        }

        private static void Copiar(string origen, string destino)
        {
            Directory.CreateDirectory(destino);
            foreach (string archivo in Directory.GetFiles(origen))
            {
                string copia = Path.Combine(destino, Path.GetFileName(archivo));
                if (archivo.EndsWith(".json", StringComparison.Ordinal))
                    File.WriteAllText(copia, Regex.Replace(File.ReadAllText(archivo), "\"(\\d{4}-\\d{2}-\\d{2})T", f => "\"" + DateTime.ParseExact(f.Groups[1].Value,
                        "yyyy-MM-dd", CultureInfo.InvariantCulture).AddDays(Desfase).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "T"));
                else
                    File.Copy(archivo, copia);
            }
            foreach (string carpeta in Directory.GetDirectories(origen))
                Copiar(carpeta, Path.Combine(destino, Path.GetFileName(carpeta)));
        }
    }
}
