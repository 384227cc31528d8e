using System;
using System.IO;
using System.Linq;
using System.Threading;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Tareas;
using Midazo.Mobile.Business.Data.Managers.Tareas;
using VELRENIA.Business;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using Xunit;

namespace VELRENIA.Tests.Sync
{
    /// <summary>
    /// The upload workers and the background senders, as Activity1 and the send screens use
    /// them, against the stand-in server: a local record is sent, the server stores it, the local
    /// row gets its server id and leaves the pending count.
    /// </summary>
    [Collection("BaseLocal")]
    public class TrabajosEnvioTests
    {
        private readonly BaseLocalFixture _base;

        public TrabajosEnvioTests(BaseLocalFixture baseLocal)
        {
            _base = baseLocal;
            _base.NuevaBase();
        }

        private static string Conexion { get { return ConnectionStringManager.GetConnectionString(); } }

        private static RegistroGps Gps()
        {
            var gps = new RegistroGps { Latitud = 19.4326, Longitud = -99.1332, FechaGPS = DateTime.Now, FechaSistema = DateTime.Now };
            return new RegistroGpsManager(Conexion).InsertarRefetch(gps);
        }

        [Fact]
        public void SyncTareaLog_SendsAProgressEntryWithItsPhoto_AndTheEntryLeavesThePending()
        {
            RegistroGps gps = Gps();
            var logs = new TareaLogManager(Conexion);
            var log = new TareaLog
            {
                IdTask = 1,
                EventType = 50,
                EventDate = DateTime.Now,
                Comments = "MITAD DEL TRABAJO",
                IdUser = ServidorSoapFixtureDevice,
                IdTaskLocal = -1,
                IsSend = 0,
                IdFile = Guid.NewGuid().ToString(),
                IdRegistroGps = gps.Id
            };
            Assert.True(logs.Insertar(log));
            int idLog = logs.LastInsert();

            File.WriteAllBytes(Path.Combine(_base.Archivos, "avance.jpg"), new byte[] { 1, 2, 3, 4 });
            var archivos = new RegistroArchivoManager(Conexion);
            Assert.True(archivos.Insertar(new RegistroArchivo { RutaArchivo = "avance.jpg", IdTaskLog = idLog, IdRegistroGps = gps.Id, Estatus = (int)ArchivoEstatus.NoEnviado }));
            Assert.Equal(1, logs.NumeroTareaLogPendientes());

            var sync = new SyncTareaLog(_base.UrlDatos, _base.Archivos) { DeviceId = GlobalCache.Instance.DeviceId };
            int idServidor = -1;
            sync.OnIdReceived += id => idServidor = id;
            sync.Enviar(new TareaLog { Id = idLog });

            Assert.True(idServidor > 0);
            Assert.Equal(0, logs.NumeroTareaLogPendientes());
            Assert.Equal(1, logs.Load(idLog).IsSend);
            Assert.Contains("MITAD DEL TRABAJO", _base.TablaServidor("TaskLog"));
            Assert.Contains(log.IdFile, _base.TablaServidor("Archivo"));
            Assert.False(File.Exists(Path.Combine(_base.Archivos, "avance.jpg")));
            Assert.Equal((int)ArchivoEstatus.Enviado, archivos.Load(archivos.Load().Single().Id).Estatus);
        }

        [Fact]
        public void SyncTareaLog_GeneralSync_WaitsForALocalTaskUntilItHasItsServerId()
        {
            var tareas = new TareaLocalManager(Conexion);
            var tarea = new TareaLocal { Descripcion = "REVISAR ANAQUEL", IdUser = ServidorSoapFixtureDevice, CreateDay = DateTime.Now, UpdateDay = DateTime.Now };
            Assert.True(tareas.Insertar(tarea), tareas.UltimoError);
            int idTareaLocal = tareas.Load().Single().Id;
            var logs = new TareaLogManager(Conexion);
            Assert.True(logs.Insertar(new TareaLog { IdTask = -1, IdTaskLocal = idTareaLocal, EventType = 25, EventDate = DateTime.Now, IdUser = ServidorSoapFixtureDevice, IdFile = Guid.NewGuid().ToString(), Comments = "INICIO" }));

            var sync = new SyncTareaLog(_base.UrlDatos, _base.Archivos) { DeviceId = GlobalCache.Instance.DeviceId };
            sync.StartGeneralSync(null);
            Assert.Equal(1, logs.NumeroTareaLogPendientes());

            tareas.UpdateServerId(idTareaLocal, 41);
            sync.StartGeneralSync(null);
            Assert.Equal(0, logs.NumeroTareaLogPendientes());
            Assert.Equal(41, logs.Load().Single().IdTask);
            Assert.Contains("INICIO", _base.TablaServidor("TaskLog"));
        }

        [Fact]
        public void SyncFrames_SendsTheStoredPositions_AndEachGetsItsServerId()
        {
            RegistroGps gps = Gps();
            var posiciones = new RegistroGpsManager(Conexion);
            Assert.Single(posiciones.CargarNoEnviado());

            var frames = new SyncFrames(_base.UrlDatos, GlobalCache.Instance.DeviceId);
            frames.StartGeneralSync(null);

            Assert.Empty(posiciones.CargarNoEnviado());
            Assert.True(posiciones.Load(gps.Id).ServerId > 0);
            Assert.Contains(gps.UniqueId.ToString(), _base.TablaServidor("RegistroGps"));
        }

        [Fact]
        public void SchedulerSyncRegistrosDatos_SendsAFinishedRecordByItself()
        {
            var registros = new RegistroDatosManager(Conexion);
            var registro = registros.InsertarRecursivo(new RegistroDatos
            {
                IdFormato = 1,
                UniqueId = Guid.NewGuid(),
                FechaCreacion = DateTime.Now,
                FechaInicio = DateTime.Now.AddMinutes(-5),
                FechaFin = DateTime.Now,
                IdRutaElemento = 1,
                IdRutaElementoFormato = 1,
                IdTipoRutaElemento = 1,
                RegistroGPS = new RegistroGps { Latitud = 19.4, Longitud = -99.1, FechaGPS = DateTime.Now, FechaSistema = DateTime.Now },
                Elementos = new System.Collections.Generic.List<RegistroDatosElemento>
                {
                    new RegistroDatosElemento { IdFormatoElemento = 1, ValorString = "SI", FechaCreacion = DateTime.Now, UniqueId = Guid.NewGuid() }
                }
            });
            Assert.True(registro.Id > 0, registros.UltimoError);
            Assert.Equal(1, registros.CuentaPendientes());

            var sync = new SyncRegistroDatos(_base.UrlDatos, _base.Archivos) { DeviceId = GlobalCache.Instance.DeviceId };
            var terminado = new ManualResetEventSlim();
            sync.OnWorkDone += () => terminado.Set();
            var scheduler = new SchedulerSyncRegistrosDatos(sync);
            scheduler.SetTimeOut(1);
            scheduler.Start();
            try
            {
                // The period is in minutes: the first send comes one minute after Start.
                Assert.True(terminado.Wait(TimeSpan.FromSeconds(100)), "no send within 100 s");
            }
            finally
            {
                scheduler.Stop();
            }

            Assert.Equal(0, registros.CuentaPendientes());
            Assert.True(registros.Load(registro.Id).ServerId > 0);
            Assert.Contains(registro.UniqueId.ToString(), _base.TablaServidor("RegistroDatos"));
        }

        private const string ServidorSoapFixtureDevice = VELRENIA.Tests.Servicios.ServidorSoapFixture.DeviceId;
    }
}
