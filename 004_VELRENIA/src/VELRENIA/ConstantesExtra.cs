/*
 * Defines shared string keys for sync type, send type and id values.
 */
using Android.Support.V4.App;

namespace VELRENIA
{
    public class ConstantesExtra
    {
        public const string STR_ENVIO_SYNC_TIPO = "syncTipo";
        public const string STR_ENVIO_ENVIO_TIPO = "envioTipo";
        public const string STR_ENVIO_ID = "envioId";
    }
}
