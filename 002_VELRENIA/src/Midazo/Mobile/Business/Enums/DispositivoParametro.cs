/*
 * Lists numeric keys for device parameters, grouped by hundreds: each group opens with a head
 * value ending in 00, such as DEVICE_BASE, USUARIO_BASE or FORMATO_BASE, and its members follow
 * it, as FORMATO_ENVIO_AUTOMATICO = 301 follows FORMATO_BASE = 300. The values are plain keys, not
 * bits. No two members share a value, so converting a stored number back to this enum yields
 * exactly one name.
 */
namespace Midazo.Mobile.Business.Enums
{
    public enum DispositivoParametro
    {
        DEVICE_BASE = 100,
        DEVICE_NUM_ECONOMICO = 101,
        DEVICE_CONF_GPS = 102,
        DEVICE_PIN = 103,
        DEVICE_PIN_ENABLED = 104,
        DEVICE_SYSTEM_TYPE = 105,
        DEVICE_VIDEO_TIMESPAN = 106,
        DEVICE_AUDIO_TIMESPAN = 107,
        DEVICE_RESOLUTION_PHOTO = 108,
        DEVICE_RESOLUTION_SCAN = 109,
        DEVICE_MENUS = 110,
        /// <summary>
        /// Inside the 100 group, sub-blocks start at tens: DEVICE_SYNCOPTIONS 120,
        /// DEVICE_SYNCIMAGES 140, proxy settings 150 to 156, timers 170 to 172 and record sync 180
        /// to 186.
        /// </summary>
        DEVICE_SYNCOPTIONS = 120,
        DEVICE_SYNCIMAGES = 140,
        SERVICE_PROXY = 150,
        SERVICE_PROXY_USER = 151,
        SERVICE_PROXY_PASS = 152,
        SERVICE_PROXY_DOMAIN = 153,
        SERVICE_PROXY_ADDRESS = 154,
        SERVICE_PROXY_PORT = 155,
        SERVICE_PROXY_DEFAULT = 156,
        SYNC_TIMERS = 170,
        SYNC_MENSAJES_TIMER = 171,
        SYNC_MENSAJES_TIMEOUT = 172,
        SYNC_REGISTROS = 180,
        /// <summary>
        /// Values 182 to 186 follow SYNC_REGISTROS = 180; no member has 181.
        /// </summary>
        SYNC_REGISTROS_DATA_TIMEOUT_ = 182,
        SYNC_REGISTROS_EVIDENCIAS_TIMEOUT = 183,
        SYNC_REGISTROS_CATALOGOS_TIMEOUT = 184,
        SYNC_REGISTROS_WEBSERVICE_TIMEOUT = 185,
        SYNC_REGISTROS_TIMER = 186,
        /// <summary>
        /// Declared after the sync members, yet its values 130 to 133 fall between
        /// DEVICE_SYNCOPTIONS and DEVICE_SYNCIMAGES; with explicit values, declaration order
        /// changes nothing.
        /// </summary>
        DATALOGGER_OPTIONS = 130,
        DATALOGGER_OPTIONS_LOG_TIME = 131,
        DATALOGGER_OPTIONS_LOG_REPORT = 132,
        DATALOGGER_OPTIONS_LOG_TIMEOUT = 133,
        UPDATE_TIMEOUT = 190,
        USUARIO_BASE = 200,
        USUARIO_NOMBRE = 201,
        /// <summary>
        /// The route options take 400 to 406 and appear before FORMATO_BASE = 300; each member has
        /// an explicit value, so this order has no effect.
        /// </summary>
        RUTA_OPTIONS = 400,
        RUTA_OPTIONS_TREE_SEARCH = 401,
        RUTA_OPTIONS_VALIDACION_FECHA = 402,
        RUTA_OPTIONS_ELEMENTOS_MULT = 403,
        RUTA_OPTIONS_HIDE_DUE = 404,
        RUTA_OPTIONS_IGNORAR_ESTATUS = 405,
        RUTA_OPTIONS_FORMATO_OCULTAR_CUMPLIMIENTO = 406,
        FORMATO_BASE = 300,
        FORMATO_ENVIO_AUTOMATICO = 301,
        FORMATO_MOSTRAR_ENVIO = 302,
        FORMATO_RAPIDO = 303,
        FORMATO_DESPLEGAR_NOMBRE_PANTALLA = 304,
        FORMATO_DESPLEGAR_NUMERO_PREGUNTAS = 305,
        FORMATO_DESPLEGAR_PROGRESO_PANTALLA = 306,
        MANTENIMIENTO_BASE = 500,
        MANTENIMIENTO_TIEMPO = 501,
        MANTENIMIENTO_ENABLED = 502,
        MANTENIMIENTO_CREATE_BACKUP = 503,
        MANTENIMIENTO_REMOVE_IMAGES = 504,
        MANTENIMIENTO_REMOVE_PATTERN_ = 505,
        WEBSERVICES = 600,
        WEBSERVICE_WSCONSULTA_URL = 601,
        WEBSERVICE_WSDATOS_URL = 602,
        WEBSERVICES_WSEQUIPO_URL = 603,
        WEBSERVICE_WSSYNC_URL = 604,
        WEBSERVICE_WSREPORTES_URL = 605,
        DEVICE_EXTRA = 700,
        DEVICE_BT_PORT = 701,
        DEVICE_CLEAN_OPTIONS = 702,
        /// <summary>
        /// Check-in and check-out settings form their own block, with 710 as its head and members
        /// 711 to 716, after DEVICE_EXTRA's 701 and 702.
        /// </summary>
        DEVICE_CHECK_IN_OUT_BLOCK = 710,
        DEVICE_CHECK_IN_REQUIRED = 711,
        DEVICE_CHECK_IN_ENFORCE_GPS = 712,
        DEVICE_CHECK_IN_MAX_METERS = 713,
        DEVICE_CHECK_OUT_REQUIRED = 714,
        DEVICE_CHECK_OUT_ENFORCE_GPS = 715,
        DEVICE_CHECK_OUT_MAX_METERS = 716,
        SIGMA_BASE = 800,
        SIGMA_CANAL = 801
    }
}
