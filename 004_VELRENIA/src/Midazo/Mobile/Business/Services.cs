using Android.Content;
using Android.Content.PM;
using VELRENIA.Business;
using VELRENIA.Clases;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;
using Midazo.WMobile;
using Midazo.Mobile.Business.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Midazo.Mobile.Business
{
    /// <summary>
    /// Holds the Android context needed for assets and package info, plus a lazily parsed copy of
    /// the config file that lives as long as this instance.
    /// </summary>
    public class Services
    {
        /// <summary>
        /// Parsed on the first GetAppSettingNode call and reused afterwards, so a later change to
        /// GlobalCache.ConfigFile has no effect on this instance.
        /// </summary>
        XDocument _configFile;

        /// <summary>
        /// Must be non-null before LoadDeviceData or any GetAppSetting call, since both dereference
        /// it.
        /// </summary>
        public Context _context;
        public Services(Context myContext)
        {
            _context = myContext;
        }

        /// <summary>
        /// Creates each of the four folders only when it is missing. It needs the paths that
        /// LoadAppSettings assigns, so call it after that method. Directory.CreateDirectory also
        /// creates any missing parent folders.
        /// </summary>
        public void CheckPaths()
        {
            if (!Directory.Exists(GlobalCache.Instance.ArchivosPath))
                Directory.CreateDirectory(GlobalCache.Instance.ArchivosPath);
            if (!Directory.Exists(GlobalCache.Instance.FormatosPath))
                Directory.CreateDirectory(GlobalCache.Instance.FormatosPath);
            if (!Directory.Exists(GlobalCache.Instance.CuentasPath))
                Directory.CreateDirectory(GlobalCache.Instance.CuentasPath);
            if (!Directory.Exists(GlobalCache.Instance.CuentasDetallesPath))
                Directory.CreateDirectory(GlobalCache.Instance.CuentasDetallesPath);
        }

        /// <summary>
        /// Reads every device parameter row once and maps each value by name into GlobalCache.
        /// Absent parameters come through LoadParamById as empty strings, so each conversion below
        /// falls back to whatever Utils returns for empty text, or to the explicit default where
        /// one is given.
        /// </summary>
        public void LoadDispostivoParametro()
        {
            var dbSetting = new ParametroDispositivoManager(ConnectionStringManager.GetConnectionString());
            var parametros = dbSetting.Load();
            GlobalCache.Instance.DispositivoUsuario = LoadParamById(parametros, DispositivoParametro.USUARIO_NOMBRE);
            // No screen signs a user in (LoginManager is empty): the device's user is the current one.
            if (GlobalCache.Instance.CurrentUser == null)
                GlobalCache.Instance.CurrentUser = new VELRENIA.Clases.Usuario { Nombre = GlobalCache.Instance.DispositivoUsuario };
            GlobalCache.Instance.DispositivoNumEconomico = LoadParamById(parametros, DispositivoParametro.DEVICE_NUM_ECONOMICO);
            var DispositivoGeneralBotones = dbSetting.GetByLlave("botones").FirstOrDefault();
            if (DispositivoGeneralBotones != null)
            {
                // Only a sign and group separators are allowed, read with the current culture. For
                // example, "-5" gives -5, and "1,024" gives 1024 where the comma is the group
                // separator. A leading space, a hex form or an empty value makes long.Parse throw
                // out of this method.
                var val = long.Parse(DispositivoGeneralBotones.Valor, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowThousands);
                GlobalCache.Instance.DispositivoGeneralBotones = val;
            }
            // The visit card's buttons in their order: JSON of VisitBotones, e.g.
            // {"orden":[{"Posicion":"CH","Etiquetas":["Entrada","Salida"]}]}.
            var DispositivoVisitBotones = dbSetting.GetByLlave("botonesvisita").FirstOrDefault();
            if (DispositivoVisitBotones != null)
                GlobalCache.Instance.DispositivoVisitBotones = Newtonsoft.Json.JsonConvert.DeserializeObject<Clases.VisitBotones>(DispositivoVisitBotones.Valor);
            // A missing or non-numeric value becomes whatever integer Utils.TryConvertToInt
            // yields, and that is then cast straight to ImagesSyncType without a range check.
            GlobalCache.Instance.SyncImages = (ImagesSyncType)Utils.TryConvertToInt(LoadParamById(parametros, DispositivoParametro.DEVICE_SYNCIMAGES));
            // Reused as the out target by every two-argument TryConvertToInt below. Each ternary
            // reads it right after its own call, so the sharing is harmless. When a conversion
            // fails, the literal after the colon applies: for example, a missing
            // SYNC_REGISTROS_TIMER gives 25.
            int result;
            AppParameters parameters = new AppParameters
            {
                WsUrlReportes = LoadParamById(parametros, DispositivoParametro.WEBSERVICE_WSREPORTES_URL),
                OcultarRutaElementoVencido = Utils.TryToConvertToBoolean(LoadParamById(parametros, DispositivoParametro.RUTA_OPTIONS_HIDE_DUE)),
                DesplegarSearchBox = Utils.TryToConvertToBoolean(LoadParamById(parametros, DispositivoParametro.RUTA_OPTIONS_TREE_SEARCH)),
                ValidarVencimientoRutaElemento = Utils.TryToConvertToBoolean(LoadParamById(parametros, DispositivoParametro.RUTA_OPTIONS_VALIDACION_FECHA)),
                OrdenarIgnorandoEstatus = Utils.TryToConvertToBoolean(LoadParamById(parametros, DispositivoParametro.RUTA_OPTIONS_IGNORAR_ESTATUS)),
                OcultarCumplimientoRutaElementoFormato = Utils.TryToConvertToBoolean(LoadParamById(parametros, DispositivoParametro.RUTA_OPTIONS_FORMATO_OCULTAR_CUMPLIMIENTO)),
                EnvioAutomatico = Utils.TryToConvertToBoolean(LoadParamById(parametros, DispositivoParametro.FORMATO_ENVIO_AUTOMATICO)),
                DesplegarTituloPantalla = Utils.TryToConvertToBoolean(LoadParamById(parametros, DispositivoParametro.FORMATO_DESPLEGAR_NOMBRE_PANTALLA)),
                DesplegarProgresoPantallas = Utils.TryToConvertToBoolean(LoadParamById(parametros, DispositivoParametro.FORMATO_DESPLEGAR_PROGRESO_PANTALLA)),
                DesplegarNumeroPreguntas = Utils.TryToConvertToBoolean(LoadParamById(parametros, DispositivoParametro.FORMATO_DESPLEGAR_NUMERO_PREGUNTAS)),
                FormatoRapido = Utils.TryToConvertToBoolean(LoadParamById(parametros, DispositivoParametro.FORMATO_RAPIDO)),
                MostrarEnvio = Utils.TryToConvertToBoolean(LoadParamById(parametros, DispositivoParametro.FORMATO_MOSTRAR_ENVIO)),
                ConfigurarGpsWpl = Utils.TryToConvertToBoolean(LoadParamById(parametros, DispositivoParametro.DEVICE_CONF_GPS)),
                RegistroDatosTimer = (
                    Utils.TryConvertToInt(LoadParamById(parametros, DispositivoParametro.SYNC_REGISTROS_TIMER), out result)
                    ? result : 25),
                MensajesTimer = (Utils.TryConvertToInt(LoadParamById(parametros, DispositivoParametro.SYNC_MENSAJES_TIMER), out result)
                    ? result : 15),

                PinIsEnabled = Utils.TryToConvertToBoolean(LoadParamById(parametros, DispositivoParametro.DEVICE_PIN_ENABLED)),
                Pin = LoadParamById(parametros, DispositivoParametro.DEVICE_PIN),
                VideoTime = (Utils.TryConvertToInt(LoadParamById(parametros, DispositivoParametro.DEVICE_VIDEO_TIMESPAN), out result)
                    ? result : 15),
                AudioTime = (Utils.TryConvertToInt(LoadParamById(parametros, DispositivoParametro.DEVICE_AUDIO_TIMESPAN), out result)
                    ? result : 20),

                BTPort = LoadParamById(parametros, DispositivoParametro.DEVICE_BT_PORT),

                //CleanUp
                CleanUpOptions = (VELRENIA.Business.CleanUpOptions)Utils.TryConvertToInt(LoadParamById(parametros, DispositivoParametro.DEVICE_CLEAN_OPTIONS)),
                PhotoResolution = (Utils.TryConvertToInt(LoadParamById(parametros, DispositivoParametro.DEVICE_RESOLUTION_PHOTO), out result)
                    ? result : -1),
                ScanResolution = (Utils.TryConvertToInt(LoadParamById(parametros, DispositivoParametro.DEVICE_RESOLUTION_SCAN), out result)
                    ? result : -1),

                CheckInRequired = Utils.TryToConvertToBoolean(LoadParamById(parametros, DispositivoParametro.DEVICE_CHECK_IN_REQUIRED)),
                CheckOutRequired = Utils.TryToConvertToBoolean(LoadParamById(parametros, DispositivoParametro.DEVICE_CHECK_OUT_REQUIRED)),
                CheckInEnforceGps = Utils.TryToConvertToBoolean(LoadParamById(parametros, DispositivoParametro.DEVICE_CHECK_IN_ENFORCE_GPS)),
                CheckInMaxMeters = Utils.TryConvertToInt(LoadParamById(parametros, DispositivoParametro.DEVICE_CHECK_IN_MAX_METERS), out result)
                    ? result : 50,
                CheckOutEnforceGps = Utils.TryToConvertToBoolean(LoadParamById(parametros, DispositivoParametro.DEVICE_CHECK_OUT_ENFORCE_GPS)),
                CheckOutMaxMeters = Utils.TryConvertToInt(LoadParamById(parametros, DispositivoParametro.DEVICE_CHECK_OUT_MAX_METERS), out result)
                    ? result : 50
            };
            GlobalCache.Instance.Parameters = parameters;

            // The credential is built even when no proxy will be used. It is attached only to a
            // proxy that has both a host and a port.
            string proxyUser = LoadParamById(parametros, DispositivoParametro.SERVICE_PROXY_USER);
            string proxyPass = LoadParamById(parametros, DispositivoParametro.SERVICE_PROXY_PASS);
            string proxyDomain = LoadParamById(parametros, DispositivoParametro.SERVICE_PROXY_DOMAIN);
            int proxyPort = (Utils.TryConvertToInt(LoadParamById(parametros, DispositivoParametro.SERVICE_PROXY_PORT)));
            string proxyHost = LoadParamById(parametros, DispositivoParametro.SERVICE_PROXY_ADDRESS);
            bool proxyFlag = Utils.TryToConvertToBoolean(LoadParamById(parametros, DispositivoParametro.SERVICE_PROXY));
            NetworkCredential myNetCred = new NetworkCredential(proxyUser, proxyPass, proxyDomain);
            WebProxy proxy;
            // A host with a port of "8080" gives WebProxy(host, 8080) carrying the credentials. An
            // empty host, or a port that converts to 0, gives a bare WebProxy with no address.
            if (!string.IsNullOrEmpty(proxyHost) && proxyPort != 0)
            {
                proxy = new WebProxy(proxyHost, proxyPort)
                {
                    Credentials = myNetCred

                };
            }
            else
            {
                proxy = new WebProxy();
            }
            // The flag is stored apart from the proxy object, so ProxyConexion is always assigned.
            // Callers must check UsarProxy to decide whether to use it.
            GlobalCache.Instance.UsarProxy = proxyFlag;
            GlobalCache.Instance.ProxyConexion = proxy;

            var dbRuta = new RutaManager(ConnectionStringManager.GetConnectionString());
            // Records whether any ruta of the detail type exists. This is read once here and not
            // refreshed when rutas change later.
            GlobalCache.Instance.IsCanalDetalle = dbRuta.ExisteTipoRutaDetalle();


            parametros = null;
        }

        /// <summary>
        /// Copies status and id from the first equipo row. With no rows, DeviceEstatus and DeviceId
        /// keep their previous values. The two timings come from the config file, and a missing key
        /// reaches TryConvertToInt as an empty string.
        /// </summary>
        public void LoadDeviceSpecific()
        {
            var dbSetting = new EquipoManager(ConnectionStringManager.GetConnectionString());
            var usuario = dbSetting.Load().FirstOrDefault();
            if (usuario != null)
            {
                GlobalCache.Instance.DeviceEstatus = (EquipoEstatus)usuario.Estatus;
                GlobalCache.Instance.DeviceId = usuario.DeviceId;
            }
            GlobalCache.Instance.DatalogTiempo = Utils.TryConvertToInt(GetAppSetting("DatalogTiempo"));
            GlobalCache.Instance.ReporteTiempo = Utils.TryConvertToInt(GetAppSetting("ReporteTiempo"));
        }

        /// <summary>
        /// Re-reads the full ruta for the current id, so DataStore.Instance.CurrentRuta must
        /// already be set or the Id access throws.
        /// </summary>
        public static void ReloadCurrentRuta()
        {
            var db = new RutaManager(ConnectionStringManager.GetConnectionString());
            DataStore.Instance.CurrentRuta = db.LeerRutaTotal(DataStore.Instance.CurrentRuta.Id);
        }

        /// <summary>
        /// Matches the row's Nombre against the enum member's name text. The first match wins when
        /// names repeat, and no match returns an empty string rather than null.
        /// </summary>
        private string LoadParamById(IList<ParametroDispositivo> parametros, DispositivoParametro searchParams)
        {
            var parametro = string.Empty;
            var param = parametros.Where(z => z.Nombre == searchParams.ToString()).FirstOrDefault();
            if (param != null)
                parametro = param.Valor;
            return parametro;
        }

        /// <summary>
        /// Replaces the current formato with a fully read copy for the given id.
        /// DataStore.Instance.Fomatos is left as it is.
        /// </summary>
        public void SwithCurrentFormato(int idFormato)
        {
            var db = new FormatoManager(ConnectionStringManager.GetConnectionString());
            DataStore.Instance.CurrentFormato = db.LeerFormatoTotal(idFormato);
        }

        public void SwithCurrentRuta(int idRuta)
        {
            var db = new RutaManager(ConnectionStringManager.GetConnectionString());
            DataStore.Instance.CurrentRuta = db.LeerRutaTotal(idRuta);
        }

        /// <summary>
        /// Reads the ruta restricted to the given zona text and remembers that text, so later
        /// screens know which filter built CurrentRuta.
        /// </summary>
        public void SwithCurrentRutaZona(int idRuta, string ZonaText)
        {
            var db = new RutaManager(ConnectionStringManager.GetConnectionString());
            DataStore.Instance.CurrentRuta = db.LeerRutaZonaTotal(idRuta, ZonaText);
            DataStore.Instance.CurrentZona = ZonaText;
        }

        /// <summary>
        /// Stores the date text in CurrentZona too, the same field the zona variant uses. That
        /// field therefore holds whichever filter text was applied last.
        /// </summary>
        public void SwithCurrentRutaFecha(int idRuta, string FechaText)
        {
            var db = new RutaManager(ConnectionStringManager.GetConnectionString());
            DataStore.Instance.CurrentRuta = db.LeerRutaFechaTotal(idRuta, FechaText);
            DataStore.Instance.CurrentZona = FechaText;
        }

        /// <summary>
        /// Replaces both lists in DataStore and makes the first entry of each the current one, read
        /// in full. An empty list still replaces the stored list but leaves the matching Current
        /// value untouched from earlier.
        /// </summary>
        public void LoadInitialData()
        {
            var dbFormato = new FormatoManager(ConnectionStringManager.GetConnectionString());
            var lstFormatos = dbFormato.Load().ToList();
            DataStore.Instance.Fomatos = lstFormatos;
            if (lstFormatos.Count >= 1)
                DataStore.Instance.CurrentFormato = dbFormato.LeerFormatoTotal(lstFormatos[0].Id);
                     

            var dbRuta = new RutaManager(ConnectionStringManager.GetConnectionString());
            var lstRutas = dbRuta.Load().ToList();
            DataStore.Instance.Rutas = lstRutas;
            if (lstRutas.Count >= 1)
                DataStore.Instance.CurrentRuta = dbRuta.LeerRutaTotal(lstRutas[0].Id);
            

        }

        /// <summary>
        /// Same as LoadInitialData, except the first ruta is read filtered by zona. CurrentZona is
        /// set only when at least one ruta exists.
        /// </summary>
        public void LoadInitialDataZona(string zona)
        {
            var dbFormato = new FormatoManager(ConnectionStringManager.GetConnectionString());
            var lstFormatos = dbFormato.Load().ToList();
            DataStore.Instance.Fomatos = lstFormatos;
            if (lstFormatos.Count >= 1)
                DataStore.Instance.CurrentFormato = dbFormato.LeerFormatoTotal(lstFormatos[0].Id);
                     

            var dbRuta = new RutaManager(ConnectionStringManager.GetConnectionString());
            var lstRutas = dbRuta.Load().ToList();
            DataStore.Instance.Rutas = lstRutas;
            if (lstRutas.Count >= 1)
            {
                DataStore.Instance.CurrentRuta = dbRuta.LeerRutaZonaTotal(lstRutas[0].Id, zona);
                DataStore.Instance.CurrentZona = zona;
            }
        }

        /// <summary>
        /// Date-filtered form of LoadInitialData. The date text is kept in CurrentZona, and only
        /// when a ruta exists.
        /// </summary>
        public void LoadInitialDataFecha(string fecha)
        {
            var dbFormato = new FormatoManager(ConnectionStringManager.GetConnectionString());
            var lstFormatos = dbFormato.Load().ToList();
            DataStore.Instance.Fomatos = lstFormatos;
            if (lstFormatos.Count >= 1)
                DataStore.Instance.CurrentFormato = dbFormato.LeerFormatoTotal(lstFormatos[0].Id);
                     

            var dbRuta = new RutaManager(ConnectionStringManager.GetConnectionString());
            var lstRutas = dbRuta.Load().ToList();
            DataStore.Instance.Rutas = lstRutas;
            if (lstRutas.Count >= 1)
            {
                DataStore.Instance.CurrentRuta = dbRuta.LeerRutaFechaTotal(lstRutas[0].Id, fecha);
                DataStore.Instance.CurrentZona = fecha;
            }
        }

        /// <summary>
        /// Must run before LoadAppSettings. It fixes AppPath to the app's personal folder and names
        /// the asset that GetAppSettingNode opens. The version comes from the installed package's
        /// VersionName.
        /// </summary>
        public void LoadDeviceData()
        {
            GlobalCache.Instance.AppPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal).ToString();
            GlobalCache.Instance.ConfigFile = "VELRENIA.exe.config";
            GlobalCache.Instance.DeviceName = Dns.GetHostName();
            GlobalCache.Instance.OperatingSystem = Environment.OSVersion.Platform.ToString();
            GlobalCache.Instance.OperatingSystemVersion = (Environment.OSVersion.Version).ToString();
            GlobalCache.Instance.NetCFVersion = (Environment.Version).ToString();
            PackageInfo info = _context.PackageManager.GetPackageInfo(_context.PackageName, 0);
            GlobalCache.Instance.AppVersion = info.VersionName;
        }

        /// <summary>
        /// Resolves folders under AppPath, service URLs and flags from the config. A missing path
        /// key yields an empty string, and Path.Combine(AppPath, "") returns AppPath itself, so
        /// that folder falls back to the app folder.
        /// </summary>
        public void LoadAppSettings()
        {
            #region Paths
            GlobalCache.Instance.ImagesPath = Path.Combine(GlobalCache.Instance.AppPath, "Images");

            // Points to the same personal folder that LoadDeviceData uses for AppPath.
            GlobalCache.Instance.ArchivosPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            GlobalCache.Instance.GprsConfigPath = Path.Combine(GlobalCache.Instance.AppPath, "GPRSConfig.xml");
            GlobalCache.Instance.CatalogoFile = Path.Combine(GlobalCache.Instance.AppPath, "catalogs.list");
            GlobalCache.Instance.FormatosPath = Path.Combine(GlobalCache.Instance.AppPath, GetAppSetting("FormatosPath"));
            GlobalCache.Instance.CuentasPath = Path.Combine(GlobalCache.Instance.AppPath, GetAppSetting("CuentasPath"));
            GlobalCache.Instance.CuentasDetallesPath = Path.Combine(GlobalCache.Instance.AppPath, GetAppSetting("CuentasDetallesPath"));
            #endregion

            #region Urls
            GlobalCache.Instance.SyncServiceUrl = GetAppSetting("UrlSync");
            GlobalCache.Instance.BusinessServiceUrl = GetAppSetting("UrlWebservice");
            GlobalCache.Instance.CatalogoServiceUrl = GetAppSetting("CatWebservice");
            GlobalCache.Instance.RegisterServiceUrl = GetAppSetting("UrlRegister");
            #endregion

            GlobalCache.Instance.AppName = GetAppSetting("AppName");
            GlobalCache.Instance.Culture = "es-MX";

            GlobalCache.Instance.IsAdmin = Utils.TryToConvertToBoolean(GetAppSetting("IsAdmin"));
            // The database location is a file path inside the app folder, taken from the DataBase
            // key.
            GlobalCache.Instance.ConnectionString = Path.Combine(GlobalCache.Instance.AppPath, GetAppSetting("DataBase"));
            GlobalCache.Instance.DeviceSistema = (DeviceSistema)Utils.TryConvertToInt(GetAppSetting("SistemaDevice"));
            GlobalCache.Instance.SistemaTipo = Utils.TryConvertToInt(GetAppSetting("SistemaTipo"));

            // Both flag sets are stored in the config as hex text and converted to their flag
            // enums. The sync flags go through a long, the menu flags through an int.
            GlobalCache.Instance.SyncFlags = (TablaEnum)Utils.TryConvertToLongFromHex(GetAppSetting("SyncFlags"));
            GlobalCache.Instance.MenuFlags = (Menus)Utils.TryConvertToIntFromHex(GetAppSetting("MenuFlags"));
        }

        /// <summary>
        /// Restores the last recorded evento as current and keeps its type, or uses ChecarPosicion
        /// when the loaded evento has Id -1. If LoadLast returns null, the Id access throws.
        /// </summary>
        public void LoadUltimoEvento()
        {
            var eManager = new EventoManager(ConnectionStringManager.GetConnectionString());
            var evento = eManager.LoadLast();
            GlobalCache.Instance.CurrentEvento = evento;
            GlobalCache.Instance.CurrentTipoEvento = GlobalCache.Instance.CurrentEvento.Id != -1
                ? GlobalCache.Instance.CurrentEvento.Tipo : EventoTipo.ChecarPosicion;

            var dbRuta = new RutaElementoManager(ConnectionStringManager.GetConnectionString());
            // The evento's Banderas value selects the ruta elemento it belongs to. When that
            // elemento is not found or has Id -1, the evento is discarded and a fresh one with
            // ChecarPosicion takes its place.
            RutaElemento ruta = dbRuta.Load(GlobalCache.Instance.CurrentEvento.Banderas);
            if (ruta == null || ruta.Id == -1)
            {
                GlobalCache.Instance.CurrentEvento = new Evento();
                GlobalCache.Instance.CurrentTipoEvento = EventoTipo.ChecarPosicion;
            }
        }

        /// <summary>
        /// Turns every failure into an empty string: a missing or duplicated key, a missing value
        /// attribute, or an unreadable asset. Callers cannot tell a failure apart from a genuinely
        /// empty value.
        /// </summary>
        public string GetAppSetting(string appSettingName)
        {
            try
            {
                var node = GetAppSettingNode(appSettingName);
                return node.Attribute("value").Value;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Searches every add element in the whole document, not only one section. Single throws
        /// when the key is absent or appears more than once, and this method lets that exception
        /// through to its caller.
        /// </summary>
        public XElement GetAppSettingNode(string appSettingName)
        {
            if (_configFile == null)
                _configFile = XDocument.Load(_context.Assets.Open(GlobalCache.Instance.ConfigFile));

            var setting = _configFile.Descendants("add").Where(appSetting => appSetting.Attribute("key") != null
                    && appSetting.Attribute("key").Value == appSettingName).Single();
            return setting;
        }
    }
}
