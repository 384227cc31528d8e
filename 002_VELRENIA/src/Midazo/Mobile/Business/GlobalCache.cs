using System;
using System.Net;
using Midazo.Mobile.Business.Clases.Firebase;
using Midazo.Mobile.Business.Enums;
using Midazo.WMobile;
using VELRENIA.Clases;

namespace Midazo.Mobile.Business
{
    /// <summary>
    /// Process-wide singleton holding what the app learns at start-up and keeps for the whole run:
    /// settings read from the config file and from the device parameters, the registered device,
    /// the current user and event, the selections of the route screen and the background workers.
    /// Every member is set by the app; the defaults below are what holds before that.
    /// GlobalCache.Entities.cs, .GpsServices.cs, .SyncWorkers.cs and .TaskLogWorker.cs hold the
    /// members whose types are entities, GPS services and send workers.
    /// </summary>
    public sealed partial class GlobalCache
    {
        #region Singleton Pattern
        private static readonly GlobalCache _instance = new GlobalCache();

        public static GlobalCache Instance
        {
            get
            {
                return _instance;
            }
        }

        private GlobalCache()
        {
        }
        #endregion

        #region Aplicacion

        public string AppName { get; set; }

        public string AppVersion { get; set; }

        /// <summary>
        /// The app's private folder; the other paths are built under it.
        /// </summary>
        public string AppPath { get; set; }

        public string ArchivosPath { get; set; }

        public string ImagesPath { get; set; }

        public string FormatosPath { get; set; }

        public string CuentasPath { get; set; }

        public string CuentasDetallesPath { get; set; }

        public string CatalogoFile { get; set; }

        public string GprsConfigPath { get; set; }

        /// <summary>
        /// Name of the settings file in the app's assets.
        /// </summary>
        public string ConfigFile { get; set; }

        /// <summary>
        /// Full path of the SQLite database file.
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Culture name used to format and read dates and amounts, e.g. "es-MX".
        /// </summary>
        public string Culture { get; set; }

        public string DeviceName { get; set; }

        public string NetCFVersion { get; set; }

        public string OperatingSystem { get; set; }

        public string OperatingSystemVersion { get; set; }

        public bool IsAdmin { get; set; }

        public bool DebugIsON { get; set; }

        public int SistemaTipo { get; set; }

        public DeviceSistema DeviceSistema { get; set; }

        /// <summary>
        /// Menu options the app shows.
        /// </summary>
        public Menus MenuFlags { get; set; }

        /// <summary>
        /// Tables the download sync fetches.
        /// </summary>
        public TablaEnum SyncFlags { get; set; }

        /// <summary>
        /// Seconds between GPS points the data log records.
        /// </summary>
        public int DatalogTiempo { get; set; }

        /// <summary>
        /// Metres the device must move before the data log records another point.
        /// </summary>
        public int DatalogDistancia { get; set; }

        /// <summary>
        /// Interval of the status reporter.
        /// </summary>
        public int ReporteTiempo { get; set; }

        #endregion

        #region Servicios

        public string SyncServiceUrl { get; set; }

        public string BusinessServiceUrl { get; set; }

        public string RegisterServiceUrl { get; set; }

        public string CatalogoServiceUrl { get; set; }

        public bool UsarProxy { get; set; }

        public WebProxy ProxyConexion { get; set; }

        #endregion

        #region Dispositivo

        /// <summary>
        /// Id the server gave this device when it was registered; Guid.Empty before that.
        /// </summary>
        public Guid DeviceId { get; set; }

        public EquipoEstatus DeviceEstatus { get; set; }

        /// <summary>
        /// Message of the last failed registration; empty when it succeeded.
        /// </summary>
        public string ErrorRegistro { get; set; }

        public FirebaseToken FireToken { get; set; }

        public string DispositivoNumEconomico { get; set; }

        public string DispositivoUsuario { get; set; }

        /// <summary>
        /// Confirmation flags from the device parameters (ParamConfirmaciones bits).
        /// </summary>
        public long DispositivoConfiguraciones { get; set; }

        /// <summary>
        /// Buttons of the general menu from the device parameters (bits).
        /// </summary>
        public long DispositivoGeneralBotones { get; set; }

        public ImagesSyncType SyncImages { get; set; }

        public AppParameters Parameters { get; set; }

        #endregion

        #region Usuario y evento

        /// <summary>
        /// The signed-in user; null until someone signs in.
        /// </summary>
        public Usuario CurrentUser { get; set; }

        public EventoTipo CurrentTipoEvento { get; set; }

        #endregion

        #region Ruta

        /// <summary>
        /// Id of the route stop checked in, or -1.
        /// </summary>
        public int RutaElementoCheckSelected { get; set; } = -1;

        /// <summary>
        /// Kind (TipoRE) of the route stop checked in, or -1.
        /// </summary>
        public int RutaElementoTipoSelected { get; set; } = -1;

        public string FechaRutaElementoCheckSelected { get; set; }

        /// <summary>
        /// Id of the current check-in, shared by the events it produces.
        /// </summary>
        public Guid IdUniqueCheck { get; set; }

        /// <summary>
        /// The device has a route of the Detalle kind.
        /// </summary>
        public bool IsCanalDetalle { get; set; }

        #endregion

        #region Pendientes

        public bool HayPendientesDeEnvio { get; set; }

        public bool HayPushMensajesNuevos { get; set; }

        /// <summary>
        /// Whether the send screen offers each kind of record. Each is true (offered) until the app
        /// learns there is nothing of that kind waiting to be sent.
        /// </summary>
        public bool IsSyncRegistroDatosReq { get; set; } = true;

        public bool IsSyncEvaluacionFotosReq { get; set; } = true;

        public bool IsSyncGestionReq { get; set; } = true;

        public bool IsSyncParcialReq { get; set; } = true;

        public bool IsSyncCierreReq { get; set; } = true;

        public bool IsSyncEventoReq { get; set; } = true;

        public bool IsSyncRutaElementoReq { get; set; } = true;

        public bool IsSyncTareaReq { get; set; } = true;

        public bool IsSyncTareaLogReq { get; set; } = true;

        public bool IsSyncPolizaReq { get; set; } = true;

        public bool IsSyncFotoEmpresaReq { get; set; } = true;

        #endregion
    }
}
