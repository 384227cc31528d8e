using Midazo.Mobile.Business.Clases.Mensajes;
using Midazo.Mobile.Business.WsDatos;

namespace VELRENIA.Business.Estructuras
{
    /// <summary>
    /// Mapper for the pushed messages' log: the state steps and cancellations recorded on a
    /// message, sent by SyncMessageLog.
    /// </summary>
    public static partial class WsDatosEstructuraManager
    {
        #region Mensajes

        /// <summary>
        /// A message log entry with its GPS reading (GpsMsg, loaded in full by the caller).
        /// </summary>
        public static PushMensajeLogStruct Convertir(PushMessageLog log)
        {
            if (log == null)
            {
                return null;
            }
            return new PushMensajeLogStruct
            {
                Id = log.Id,
                IdMensaje = log.IdMensaje,
                EstadoMensaje = log.EstadoMensaje,
                Comentario = log.Comentario,
                FechaCreacionEquipo = log.FechaCreacionEquipo,
                UniqueId = log.UniqueId,
                RegistroGps = Convertir(log.GpsMsg)
            };
        }

        #endregion
    }
}
