using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Polizas;
using Midazo.Mobile.Business.Clases.Tareas;
using Midazo.Mobile.Business.Data.Managers.Tareas;
using VELRENIA.Business;
using VELRENIA.Clases;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;
using VELRENIA.Data.Managers.Cobranza;
using Xunit;

namespace VELRENIA.Tests.Sync
{
    /// <summary>
    /// Each upload worker as the pending tray runs it (StartGeneralSync, or Enviar from a send
    /// screen): a local record is sent, the server stores it, the local row gets its server id
    /// and leaves the pending count.
    /// </summary>
    [Collection("BaseLocal")]
    public class TrabajadoresEnvioTests
    {
        private readonly BaseLocalFixture _base;

        public TrabajadoresEnvioTests(BaseLocalFixture baseLocal)
        {
            _base = baseLocal;
            _base.NuevaBase();
        }

        private static string Conexion { get { return ConnectionStringManager.GetConnectionString(); } }

        private static RegistroGps Gps()
        {
            return new RegistroGps { Latitud = 19.4326, Longitud = -99.1332, FechaGPS = DateTime.Now, FechaSistema = DateTime.Now };
        }

        [Fact]
        public void SyncRegistroDatos_SendsTheRecordGivenBySendScreen()
        {
            var registros = new RegistroDatosManager(Conexion);
            var registro = registros.InsertarRecursivo(new RegistroDatos
            {
                IdFormato = 1,
                UniqueId = Guid.NewGuid(),
                FechaCreacion = DateTime.Now,
                FechaInicio = DateTime.Now.AddMinutes(-3),
                FechaFin = DateTime.Now,
                IdRutaElemento = 1,
                IdRutaElementoFormato = 1,
                IdTipoRutaElemento = 1,
                RegistroGPS = Gps(),
                Elementos = new List<RegistroDatosElemento>
                {
                    new RegistroDatosElemento { IdFormatoElemento = 1, ValorString = "NO", FechaCreacion = DateTime.Now, UniqueId = Guid.NewGuid() }
                }
            });
            Assert.Equal(1, registros.CuentaPendientes());

            var sync = new SyncRegistroDatos(_base.UrlDatos, _base.Archivos) { DeviceId = GlobalCache.Instance.DeviceId };
            int idServidor = -1;
            sync.OnIdReceived += id => idServidor = id;
            sync.Enviar(registro);

            Assert.Equal(0, registros.CuentaPendientes());
            Assert.True(idServidor > 0);
            Assert.Equal(idServidor, registros.Load(registro.Id).ServerId);
            Assert.Contains(registro.UniqueId.ToString(), _base.TablaServidor("RegistroDatos"));
        }

        [Fact]
        public void SyncEvento_SendsAPendingEvent()
        {
            var eventos = new EventoManager(Conexion);
            var evento = eventos.InsertarRecursivo(new Evento
            {
                IdTipo = 1,
                FechaCreacion = DateTime.Now,
                FechaReferencia = DateTime.Now,
                Observaciones = "ENTRADA A TIENDA",
                idRutaElementoCuenta = 1,
                idTipoRutaElemento = 1,
                RegistroGps = Gps()
            });
            Assert.True(evento.Id > 0, eventos.UltimoError);
            Assert.Equal(1, eventos.CuentaPendientesEnvio());

            var sync = new SyncEvento(_base.UrlDatos, _base.Archivos) { DeviceId = GlobalCache.Instance.DeviceId };
            sync.StartGeneralSync(null);

            Assert.Equal(0, eventos.CuentaPendientesEnvio());
            Assert.True(eventos.Load(evento.Id).IdServer > 0);
            Assert.Contains("ENTRADA A TIENDA", _base.TablaServidor("Evento"));
        }

        [Fact]
        public void SyncGestion_SendsAPendingVisit()
        {
            var gestiones = new GestionManager(Conexion);
            var gestion = gestiones.InsertarRecursivo(new Gestion
            {
                IdRutaElemento = 1,
                IdCuenta = 1,
                IdRutaElementoCuenta = 1,
                FechaCreacion = DateTime.Now,
                FechaInicio = DateTime.Now.AddMinutes(-10),
                FechaFin = DateTime.Now,
                Observaciones = "PAGO PARCIAL",
                PagoTotal = 150,
                UniqueId = Guid.NewGuid(),
                RegistroGps = Gps(),
            });
            Assert.True(gestion.Id > 0, gestiones.UltimoError);
            Assert.Equal(1, gestiones.CuentaPendientesEnvio());

            var sync = new SyncGestion(_base.UrlDatos, _base.Archivos) { DeviceId = GlobalCache.Instance.DeviceId };
            sync.StartGeneralSync(null);

            Assert.Equal(0, gestiones.CuentaPendientesEnvio());
            Assert.True(gestiones.Load(gestion.Id).IdServer > 0);
            Assert.Contains(gestion.UniqueId.ToString(), _base.TablaServidor("Gestion"));
        }

        [Fact]
        public void SyncParcial_AndSyncCierre_SendThePartialAndTheClosingThatGathersIt()
        {
            var cierres = new CierreManager(Conexion);
            var cierre = cierres.InsertarRecursivo(new Cierre { FechaCreacion = DateTime.Now, FechaInicio = DateTime.Now.AddHours(-8), Observaciones = "CIERRE DEL DIA", UniqueId = Guid.NewGuid(), RegistroGps = Gps() });
            Assert.True(cierre.Id > 0, cierres.UltimoError);
            var parciales = new ParcialManager(Conexion);
            var parcial = parciales.InsertarRecursivo(new Parcial { FechaCreacion = DateTime.Now, FechaInicio = DateTime.Now.AddHours(-4), Observaciones = "CORTE DE MEDIO DIA", IdCierre = cierre.Id, UniqueId = Guid.NewGuid(), RegistroGps = Gps() });
            Assert.True(parcial.Id > 0, parciales.UltimoError);

            var syncParcial = new SyncParcial(_base.UrlDatos, _base.Archivos) { DeviceId = GlobalCache.Instance.DeviceId };
            syncParcial.StartGeneralSync(null);
            Assert.Equal(0, parciales.CuentaPendientesEnvio());
            Assert.True(parciales.Load(parcial.Id).IdServer > 0);
            Assert.Contains("CORTE DE MEDIO DIA", _base.TablaServidor("Parcial"));

            var syncCierre = new SyncCierre(_base.UrlDatos, _base.Archivos) { DeviceId = GlobalCache.Instance.DeviceId };
            syncCierre.StartGeneralSync(null);
            Assert.Equal(0, cierres.CuentaPendientesEnvio());
            Assert.True(cierres.Load(cierre.Id).IdServer > 0);
            Assert.Contains("CIERRE DEL DIA", _base.TablaServidor("Cierre"));
        }

        [Fact]
        public void SyncPoliza_SendsAPendingPoliza()
        {
            var polizas = new PolizaManager(Conexion);
            var poliza = polizas.InsertarRecursivo(new Poliza
            {
                Guid = Guid.NewGuid(),
                IdEmpresa = 1,
                IdPolizaTipo = 1,
                IdRutaElemento = 1,
                Observaciones = "PEDIDO SEMANAL",
                Referencias = string.Empty,
                SeguimientoExterno = string.Empty,
                IsPendiente = 1,
                FechaCreacionEquipo = DateTime.Now,
                RegistroGps = Gps(),
                PolizaElementos = new List<PolizaElemento>()
            });
            Assert.True(poliza.Id > 0, polizas.UltimoError);
            Assert.Equal(1, polizas.NumeroPolizasPendientes());

            var sync = new SyncPoliza(_base.UrlDatos, _base.Archivos) { DeviceId = GlobalCache.Instance.DeviceId };
            sync.StartGeneralSync(null);

            Assert.Equal(0, polizas.NumeroPolizasPendientes());
            Assert.True(polizas.Load(poliza.Id).IdServer > 0);
            Assert.Contains("PEDIDO SEMANAL", _base.TablaServidor("Poliza"));
        }

        [Fact]
        public void SyncTarea_SendsATaskCreatedOnTheDevice()
        {
            var tareas = new TareaLocalManager(Conexion);
            Assert.True(tareas.Insertar(new TareaLocal { Descripcion = "LIMPIAR EXHIBIDOR", IdUser = GlobalCache.Instance.DeviceId.ToString(), CreateDay = DateTime.Now, UpdateDay = DateTime.Now }), tareas.UltimoError);
            int id = tareas.Load().Single().Id;
            Assert.Equal(1, tareas.NumeroTareaPendientes());

            var sync = new SyncTarea(_base.UrlDatos, _base.Archivos) { DeviceId = GlobalCache.Instance.DeviceId };
            sync.StartGeneralSync(null);

            Assert.Equal(0, tareas.NumeroTareaPendientes());
            Assert.True(tareas.Load(id).IdServer > 0);
            Assert.Contains("LIMPIAR EXHIBIDOR", _base.TablaServidor("Task"));
        }

        [Fact]
        public void SyncRutaElemento_SendsAStopScheduledOnTheDevice_WithItsForm()
        {
            var paradas = new RutaElementoLocalManager(Conexion);
            var parada = new RutaElementoLocal { IdRuta = 1, Orden = 9, FechaProgramada = DateTime.Today.AddDays(1), Zona = "NORTE", Referencia = "VISITA NUEVA", Observaciones = string.Empty, Clave = "RL-1", GuidId = Guid.NewGuid(), FechaCreacionEnEquipo = DateTime.Now };
            Assert.True(paradas.Insertar(parada), paradas.UltimoError);
            int id = paradas.Load().Single().Id;
            var formatos = new RutaElementoFormatoLocalManager(Conexion);
            Assert.True(formatos.Insertar(new RutaElementoFormatoLocal { IdFormato = 1, IdRutaElemento = id, GuidId = Guid.NewGuid(), FechaCreacionEnEquipo = DateTime.Now, Observaciones = string.Empty, Clave = string.Empty, Descripcion = string.Empty }), formatos.UltimoError);
            Assert.Equal(1, paradas.NumeroRutaElementosPendientes());

            var sync = new SyncRutaElemento(_base.UrlDatos, _base.Archivos) { DeviceId = GlobalCache.Instance.DeviceId };
            sync.StartGeneralSync(null);

            Assert.Equal(0, paradas.NumeroRutaElementosPendientes());
            Assert.True(paradas.Load(id).IdServer > 0);
            Assert.True(formatos.LoadByRutaElementoId(new[] { id }).Single().IdServer > 0);
            Assert.Contains(parada.GuidId.ToString(), _base.TablaServidor("RutaElemento"));
        }

        [Fact]
        public void SyncEmpresa_SendsTheFacadePhoto_AndTheCompanyLeavesThePending()
        {
            Android.App.AndroidHost.DataFolder = Path.Combine(_base.Archivos, "android");
            string fotos = Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath, "VELRENIA_ARCHIVOS/FOTOSEMPRESAS");
            Directory.CreateDirectory(fotos);
            File.Copy(Path.Combine(_base.Servidor.Carpeta, "archivos", "empresa1.png"), Path.Combine(fotos, "fachada1.png"), true);

            var empresas = new EmpresaManager(Conexion);
            Assert.True(empresas.Insertar(new Empresa { Id = 1, Clave = "E1", Nombre = "ABARROTES", Foto = "fachada1.png", ToSend = 1 }), empresas.UltimoError);
            Assert.Equal(1, empresas.NumeroPendientes());

            var sync = new SyncEmpresa(_base.UrlDatos, _base.Archivos) { DeviceId = GlobalCache.Instance.DeviceId };
            sync.StartGeneralSync(null);

            Assert.Equal(0, empresas.NumeroPendientes());
            Assert.Contains("fachada1.png", _base.TablaServidor("Empresa"));
        }
    }
}
