using System;
using System.IO;
using ServiceStandIn;

namespace VELRENIA.Tests.Servicios
{
    /// <summary>
    /// Starts the stand-in server in-process on a port in 18000–18999, over a copy of the sample
    /// data folder (tests/data/servicios), so uploads don't change the sample.
    /// </summary>
    public sealed class ServidorSoapFixture : IDisposable
    {
        public const string DeviceId = "3f2a9c4e-0b1d-4c6e-9a57-2d8e1f0c7b31";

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

        public ServidorSoap Servidor { get; private set; }
        public string Carpeta { get; private set; }

        public ServidorSoapFixture()
        {
            Carpeta = Path.Combine(Path.GetTempPath(), "velrenia-servicios-" + Guid.NewGuid().ToString("N"));
            Copiar(Muestra(), Carpeta);
            var azar = new Random();
            for (int intento = 0; ; intento++)
            {
                var servidor = new ServidorSoap(18000 + azar.Next(1000), Carpeta);
                try
                {
                    servidor.Iniciar();
                    Servidor = servidor;
                    break;
                }
                catch (Exception e) when ((e is System.Net.HttpListenerException || e is System.Net.Sockets.SocketException) && intento < 10)
                {
                    servidor.Dispose();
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
                File.Copy(archivo, Path.Combine(destino, Path.GetFileName(archivo)));
            foreach (string carpeta in Directory.GetDirectories(origen))
                Copiar(carpeta, Path.Combine(destino, Path.GetFileName(carpeta)));
        }
    }
}
