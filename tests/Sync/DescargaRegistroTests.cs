using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Midazo.Mobile.Business;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using Xunit;

namespace VELRENIA.Tests.Sync
{
    /// <summary>
    /// The full download (SyncManager.Start as the sync dialog runs it) and the device
    /// registration (EquipoRegistroManager as the registration dialog runs it), against the
    /// stand-in server on the sample data.
    /// </summary>
    [Collection("BaseLocal")]
    public class DescargaRegistroTests
    {
        private readonly BaseLocalFixture _base;

        public DescargaRegistroTests(BaseLocalFixture baseLocal)
        {
            _base = baseLocal;
            _base.NuevaBase();
        }

        private static string Conexion { get { return ConnectionStringManager.GetConnectionString(); } }

        [Fact]
        public void SyncManager_Start_DownloadsEveryTableIntoTheNewDatabase_AndReportsStartAndFinish()
        {
            GlobalCache.Instance.GpsEstado = new RegistroGps();
            GlobalCache.Instance.FormatosPath = Directory.CreateDirectory(Path.Combine(_base.Archivos, "formatos")).FullName;
            GlobalCache.Instance.CuentasPath = Directory.CreateDirectory(Path.Combine(_base.Archivos, "cuentas")).FullName;
            GlobalCache.Instance.CuentasDetallesPath = Directory.CreateDirectory(Path.Combine(_base.Archivos, "detalles")).FullName;
            Android.App.AndroidHost.DataFolder = Path.Combine(_base.Archivos, "android");
            // As Activity1 seeds them before any sync.
            new UltimaSincronizacionManager(Conexion).GenerarRegistrosIniciales(TablaEnum.Todos);

            var sync = new SyncManager(_base.Servidor.Url("WsSincronizacion"), Android.App.Application.Context)
            {
                GuidDevice = GlobalCache.Instance.DeviceId,
                descargando = "Sincronizando",
                archivoslbl = "Archivos"
            };
            var errores = new List<string>();
            sync.OnProgress += (tabla, estado, mensaje) => { if (estado == Midazo.WMobile.Estado.Error) errores.Add(tabla + ": " + mensaje); };
            bool terminado = false;
            sync.OnCompleted += (s, e) => terminado = true;

            sync.Start(TablaEnum.Todos);

            Assert.True(terminado);
            Assert.Empty(errores);
            Assert.Equal(new[] { 1 }, new RutaManager(Conexion).Load().Select(z => z.Id).ToArray());
            var paradas = new RutaElementoManager(Conexion).Load();
            Assert.NotEmpty(paradas);
            Assert.All(paradas, z => Assert.Equal(1, z.IdRuta));
            Assert.NotEmpty(new RutaElementoFormatoManager(Conexion).Load());
            Assert.Equal(3, new FormatoManager(Conexion).Load().Count);
            Assert.Equal(11, new FormatoElementoManager(Conexion).Load().Count);
            Assert.Equal(5, new CatalogoElementosManager(Conexion).Load().Count);
            Assert.NotEmpty(new EmpresaManager(Conexion).Load());
            Assert.NotEmpty(new DomicilioManager(Conexion).Load());
            Assert.NotEmpty(new ParametroDispositivoManager(Conexion).Load());
            Assert.NotEmpty(new Midazo.Mobile.Business.Data.Managers.Tareas.TareaManager(Conexion).Load());
            Assert.NotEmpty(new Midazo.Mobile.Business.Data.Managers.Mensajes.PushMensajeManager(Conexion).Load());
            Assert.NotEmpty(new ProductoManager(Conexion).Load());
            // The dates kept make the next download incremental.
            Assert.All(new UltimaSincronizacionManager(Conexion).CargaUltimaSincronizacion().Where(z => z.Key == TablaEnum.Formato || z.Key == TablaEnum.Ruta),
                z => Assert.True(z.Value > Constantes.DefaultDatetime));

            // The tables are fetched only once the server took the start report. The reports of
            // one run share its id (EquipoUid), so the server keeps the run's row, last the
            // finish report (or, on a day with visits' files to download, the files report that
            // follows it), under the sending device.
            var reportes = Newtonsoft.Json.Linq.JArray.Parse(_base.TablaServidor("SyncReport"));
            var reporte = Assert.Single(reportes);
            Assert.NotEqual((int)SyncReportEnum.Normal, (int)reporte["Tipo"]);
            Assert.Equal(1, (int)reporte["IdEquipo"]);
        }

        private static EquipoRegistroManager Registro(string url)
        {
            string serie = Guid.NewGuid().ToString();
            return new EquipoRegistroManager(url)
            {
                DeviceInfo = new Midazo.WMobile.Device.DeviceInfo
                {
                    SerialNumber = serie,
                    SubscriberID = serie,
                    OsVersion = "8.1",
                    OsName = "Android",
                    Fabricante = "Acme",
                    Modelo = "X1",
                    VersionSistemaOperativo = "8.1.0",
                    Telefono = "5511112222",
                    TipoSistemaOperativo = "Android"
                }
            };
        }

        [Fact]
        public void ActivarEquipo_WithAKnownKey_GivesTheDeviceItsIdentity_WhichIsStoredAsTheRegistrationDialogDoes()
        {
            var registro = Registro(_base.Servidor.Url("WsEquipo"));

            Assert.True(registro.ActivarEquipo("4.2.0", "VLR-ACT-2026"));

            Equipo equipo = registro.EquipoData;
            Assert.NotNull(equipo);
            Assert.NotEqual(Guid.Empty, equipo.DeviceId);
            var equipos = new EquipoManager(Conexion);
            equipos.Borrar();
            Assert.True(equipos.Insertar(equipo), equipos.UltimoError);
            Assert.Equal(equipo.DeviceId, equipos.LoadEquipo().DeviceId);
            Assert.Contains(equipo.DeviceId.ToString(), _base.TablaServidor("Equipo"));
        }

        [Fact]
        public void ActivarEquipo_WithAnUnknownKey_GivesNoIdentity_AndSaysWhy()
        {
            var registro = Registro(_base.Servidor.Url("WsEquipo"));

            Assert.True(registro.ActivarEquipo("4.2.0", "CLAVE-QUE-NO-EXISTE"));

            Assert.Null(registro.EquipoData);
            Assert.False(string.IsNullOrEmpty(GlobalCache.Instance.ErrorRegistro));
            Assert.DoesNotContain(registro.DeviceInfo.SerialNumber, _base.TablaServidor("Equipo"));
        }
    }
}
