using System;
using System.IO;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Data;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using VELRENIA.Tests.Servicios;
using Xunit;

namespace VELRENIA.Tests.Sync
{
    /// <summary>
    /// The device side of the sync jobs: the stand-in server (over a copy of the sample data) and
    /// the app's local database, where ConnectionStringManager puts it (the personal folder),
    /// made anew from the schema asset for each test. The device is the sample's registered one.
    /// Tests that use the local database belong to the collection "BaseLocal", so they never run
    /// at the same time.
    /// </summary>
    public sealed class BaseLocalFixture : IDisposable
    {
        public ServidorSoapFixture Servidor { get; private set; }

        /// <summary>The app's files folder (photos and evidence, ArchivosPath).</summary>
        public string Archivos { get; private set; }

        public BaseLocalFixture()
        {
            Servidor = new ServidorSoapFixture();
            Archivos = Path.Combine(Path.GetTempPath(), "velrenia-archivos-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Archivos);
        }

        public string UrlDatos { get { return Servidor.Url("WsDatos"); } }

        /// <summary>
        /// A new database from MobileDataCF.sql, as Activity1 makes it, holding the registered
        /// device (EquipoManager), whose id GlobalCache and the workers carry.
        /// </summary>
        public void NuevaBase()
        {
            string ruta = ConnectionStringManager.GetDataBasePath();
            Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
            if (File.Exists(ruta))
                File.Delete(ruta);
            new DatabaseHelper().InitDatabase(File.ReadAllText(Esquema()));

            Guid deviceId = Guid.Parse(ServidorSoapFixture.DeviceId);
            GlobalCache.Instance.DeviceId = deviceId;
            GlobalCache.Instance.BusinessServiceUrl = UrlDatos;
            GlobalCache.Instance.ArchivosPath = Archivos;
            var equipos = new EquipoManager(ConnectionStringManager.GetConnectionString());
            Assert.True(equipos.Insertar(new Equipo { DeviceId = deviceId, Imei = "356938035643809", NumeroSerie = "356938035643809", Version = "4.2.0" }), equipos.UltimoError);
        }

        /// <summary>The rows the server holds in a table (its data folder's TABLE.json).</summary>
        public string TablaServidor(string tabla)
        {
            string archivo = Path.Combine(Servidor.Carpeta, tabla + ".json");
            return File.Exists(archivo) ? File.ReadAllText(archivo) : string.Empty;
        }

        public void Dispose()
        {
            Servidor.Dispose();
            try { Directory.Delete(Archivos, true); }
            catch (IOException) { }
        }

        private static string Esquema()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string esquema = Path.Combine(dir.FullName, "004_VELRENIA", "Assets", "MobileDataCF.sql");
                if (File.Exists(esquema))
                    return esquema;
            }
            throw new FileNotFoundException("004_VELRENIA/Assets/MobileDataCF.sql");
        }
    }

    [CollectionDefinition("BaseLocal")]
    public class BaseLocalCollection : ICollectionFixture<BaseLocalFixture>
    {
    }
}
