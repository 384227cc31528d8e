// Stand-in for the outside SOAP services and access API the app calls: the console entry point
// of the stand-in server.
using System;
using System.Threading;

namespace ServiceStandIn
{
    /// <summary>
    /// ServiceStandIn.exe PORT DATA_FOLDER: serves the data folder on http://127.0.0.1:PORT/ until
    /// the process is stopped, printing one line per call.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int puerto;
            if (args.Length < 2 || !int.TryParse(args[0], out puerto))
            {
                Console.Error.WriteLine("uso: ServiceStandIn.exe PUERTO CARPETA_DE_DATOS");
                return 2;
            }

            var servidor = new ServidorSoap(puerto, args[1]) { Bitacora = Console.Out };
            servidor.Iniciar();
            Console.WriteLine("Servicios en {0} ({1}) sobre {2}", servidor.UrlBase, string.Join(", ", servidor.Servicios), args[1]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
