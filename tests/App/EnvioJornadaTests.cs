using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Polizas;
using VELRENIA.Business;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using VELRENIA.Envio.Cobranza;
using VELRENIA.Tests.Servicios;
using VELRENIA.Tests.Sync;
using Xunit;

namespace VELRENIA.Tests.App
{
    /// <summary>
    /// The pending-send tray and the start of the working day, driven through
    /// their screens on the sample data downloaded from the stand-in server.
    /// </summary>
    [Collection("BaseLocal")]
    public class EnvioJornadaTests : IDisposable
    {
        private readonly BaseLocalFixture _base;

        /// <summary>
        /// A server of its own (over a fresh copy of the sample data), so what these tests upload
        /// and download does not reach the other tests' shared server.
        /// </summary>
        private readonly ServidorSoapFixture _servidor = new ServidorSoapFixture();

        public EnvioJornadaTests(BaseLocalFixture baseLocal)
        {
            _base = baseLocal;
            _base.NuevaBase();
        }

        public void Dispose()
        {
            _servidor.Dispose();
        }

        private string TablaServidor(string tabla)
        {
            string archivo = Path.Combine(_servidor.Carpeta, tabla + ".json");
            return File.Exists(archivo) ? File.ReadAllText(archivo) : string.Empty;
        }

        private static string Conexion { get { return ConnectionStringManager.GetConnectionString(); } }

        [Fact]
        public void EnvioBandeja_Start_SendsThePendingEventAndPoliza()
        {
            Preparar();
            Evento evento = new EventoManager(Conexion).InsertarRecursivo(EventoFactory.GeneraEvento(EventoTipo.Inicio, (int)EventoEstatus.Creado));
            int idParada = new RutaElementoManager(Conexion).Load().First(z => z.IdRuta == 1).Id;
            Poliza poliza = new PolizaManager(Conexion).InsertarRecursivo(new Poliza
            {
                Guid = Guid.NewGuid(),
                IdEmpresa = 1,
                IdProductoPrecioLista = 1,
                IdPolizaTipo = 1,
                IdRutaElemento = idParada,
                SeguimientoExterno = "F-002",
                Observaciones = string.Empty,
                Referencias = string.Empty,
                IsPendiente = 1,
                FechaCreacionEquipo = DateTime.Now,
                RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado)
            });
            Assert.Equal(1, new EventoManager(Conexion).CuentaPendientesEnvio());
            Assert.Equal(1, new PolizaManager(Conexion).NumeroPolizasPendientes());

            var intent = new Intent(Application.Context, typeof(EnvioBaseActivity));
            intent.PutExtra("envioTipo", (int)EnvioTipo.General);
            AndroidHost.StartActivity(null, intent, -1);
            Esperar(() => AndroidHost.CurrentActivity is EnvioBaseActivity && AndroidHost.CurrentActivity.FindViewById<Button>(Resource.Id.btnStart) != null);
            var pantalla = AndroidHost.CurrentActivity;
            Assert.Equal(" 1 Eventos", pantalla.FindViewById<TextView>(Resource.Id.txtViewEvento).Text);
            Assert.Equal(" 1 Poliza", pantalla.FindViewById<TextView>(Resource.Id.txtViewPoliza).Text);

            pantalla.FindViewById<Button>(Resource.Id.btnStart).PerformClick();
            Esperar(() => new EventoManager(Conexion).CuentaPendientesEnvio() == 0 && new PolizaManager(Conexion).NumeroPolizasPendientes() == 0);

            Assert.Contains(evento.UniqueId.ToString(), TablaServidor("Evento"), StringComparison.OrdinalIgnoreCase);
            Assert.Contains(poliza.Guid.ToString(), TablaServidor("Poliza"), StringComparison.OrdinalIgnoreCase);
            Esperar(() => pantalla.FindViewById<TextView>(Resource.Id.txtViewPolizaEstatus).Text == "Fin - Exito");
        }

        [Fact]
        public void EventActivity_Play_StartsTheDayAndSendsItsEvent()
        {
            Preparar();
            var intent = new Intent(Application.Context, typeof(EventActivity));
            intent.PutExtra("isEvento", "0");
            AndroidHost.StartActivity(null, intent, -1);
            Esperar(() => AndroidHost.CurrentActivity is EventActivity && AndroidHost.CurrentActivity.FindViewById(Resource.Id.event_btnPlay) != null);

            AndroidHost.CurrentActivity.FindViewById(Resource.Id.event_btnPlay).PerformClick();
            Esperar(() => AndroidHost.CurrentActivity is EnvioBaseActivity);
            Esperar(() => new EventoManager(Conexion).Load().Any() && new EventoManager(Conexion).CuentaPendientesEnvio() == 0);

            Evento inicio = new EventoManager(Conexion).Load().Single();
            Assert.Equal(EventoTipo.Inicio, inicio.Tipo);
            Assert.Equal(EventoTipo.Inicio, GlobalCache.Instance.CurrentTipoEvento);
            Assert.Contains(inicio.UniqueId.ToString(), TablaServidor("Evento"), StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void EnvioBaseActivity_Parcial_SendsThePartialOnceItsScreenIsUp()
        {
            Preparar();
            var manager = new VELRENIA.Data.Managers.Cobranza.ParcialManager(Conexion);
            VELRENIA.Clases.Cobranza.Parcial parcial = manager.InsertarRecursivo(new VELRENIA.Clases.Cobranza.Parcial
            {
                FechaCreacion = DateTime.Now,
                FechaInicio = DateTime.Now,
                RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                IdUsuario = GlobalCache.Instance.CurrentUser.IdUsuario,
                UniqueId = Guid.NewGuid(),
                RutaNombre = "R1",
                IdRuta = 1,
                Estatus = (int)VELRENIA.Clases.Cobranza.RegistroEstatus.PendienteAlta
            });
            Assert.Equal(1, manager.CuentaPendientesEnvio());

            var intent = new Intent(Application.Context, typeof(EnvioBaseActivity));
            intent.PutExtra("envioTipo", (int)EnvioTipo.Parcial);
            intent.PutExtra("envioId", parcial.Id);
            AndroidHost.StartActivity(null, intent, -1);
            Esperar(() => manager.CuentaPendientesEnvio() == 0);

            Assert.Contains(parcial.UniqueId.ToString(), TablaServidor("Parcial"), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The sample data downloaded as the sync dialog does it, the upload workers as Activity1
        /// makes them, a user and a GPS reading.
        /// </summary>
        private void Preparar()
        {
            GlobalCache.Instance.GpsEstado = new RegistroGps();
            GlobalCache.Instance.CurrentUser = new Usuario { IdUsuario = Guid.NewGuid() };
            GlobalCache.Instance.FormatosPath = Directory.CreateDirectory(Path.Combine(_base.Archivos, "formatos")).FullName;
            GlobalCache.Instance.CuentasPath = Directory.CreateDirectory(Path.Combine(_base.Archivos, "cuentas")).FullName;
            GlobalCache.Instance.CuentasDetallesPath = Directory.CreateDirectory(Path.Combine(_base.Archivos, "detalles")).FullName;
            AndroidHost.DataFolder = Path.Combine(_base.Archivos, "android");
            AndroidHost.AppFolder = CarpetaApp();
            AndroidHost.Activities.Clear();
            AndroidHost.Dialogs.Clear();
            new UltimaSincronizacionManager(Conexion).GenerarRegistrosIniciales(TablaEnum.Todos);
            new SyncManager(_servidor.Url("WsSincronizacion"), Application.Context)
            {
                GuidDevice = GlobalCache.Instance.DeviceId,
                descargando = "Sincronizando",
                archivoslbl = "Archivos"
            }.Start(TablaEnum.Todos);

            string url = _servidor.Url("WsDatos");
            string archivos = _base.Archivos;
            Guid equipo = GlobalCache.Instance.DeviceId;
            GlobalCache.Instance.SyncRegistroManager = new SyncRegistroDatos(url, archivos) { DeviceId = equipo };
            GlobalCache.Instance.SyncGestionManager = new SyncGestion(url, archivos) { DeviceId = equipo };
            GlobalCache.Instance.SyncEventoManager = new SyncEvento(url, archivos) { DeviceId = equipo };
            GlobalCache.Instance.SyncParcialManager = new SyncParcial(url, archivos) { DeviceId = equipo };
            GlobalCache.Instance.SyncCierreManager = new SyncCierre(url, archivos) { DeviceId = equipo };
            GlobalCache.Instance.SyncTarea = new SyncTarea(url, archivos) { DeviceId = equipo };
            GlobalCache.Instance.SyncTareaLog = new SyncTareaLog(url, archivos) { DeviceId = equipo };
            GlobalCache.Instance.SyncPoliza = new SyncPoliza(url, archivos) { DeviceId = equipo };
            GlobalCache.Instance.SyncRutaElemento = new SyncRutaElemento(url, archivos) { DeviceId = equipo };
            GlobalCache.Instance.SyncEmpresa = new SyncEmpresa(url, archivos) { DeviceId = equipo };
        }

        /// <summary>Pumps the UI loop (and lets worker threads run) until the condition holds.</summary>
        private static void Esperar(Func<bool> condicion)
        {
            DateTime fin = DateTime.UtcNow.AddSeconds(AnfitrionApp.Paciencia);
            while (true)
            {
                AndroidHost.Pump();
                if (condicion())
                    return;
                Assert.True(DateTime.UtcNow < fin, "timed out");
                Thread.Sleep(20);
            }
        }

        /// <summary>004_VELRENIA, whose Resources the layouts are read from.</summary>
        private static string CarpetaApp()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string app = Path.Combine(dir.FullName, "004_VELRENIA");
                if (Directory.Exists(Path.Combine(app, "Resources")))
                    return app;
            }
            throw new DirectoryNotFoundException("004_VELRENIA");
        }
    }
}
