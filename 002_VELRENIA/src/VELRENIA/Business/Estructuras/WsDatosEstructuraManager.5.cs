using System;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Tareas;
using Midazo.Mobile.Business.WsDatos;

namespace VELRENIA.Business.Estructuras
{
    /// <summary>
    /// Mapper for a task-log entry. Its photo files are attached by the sender.
    /// </summary>
    public static partial class WsDatosEstructuraManager
    {
        #region Bitacora de tareas

        /// <summary>
        /// The entry's author (IdUser) travels as IdAuthor and this device's id as IdEquipoUid.
        /// </summary>
        public static TaskLogStruct Convertir(TareaLog registro)
        {
            if (registro == null)
            {
                return null;
            }
            Guid autor;
            Guid.TryParse(registro.IdUser, out autor);
            return new TaskLogStruct
            {
                IdTask = registro.IdTask,
                EventType = registro.EventType,
                EventDate = registro.EventDate,
                Comments = registro.Comments,
                IdAuthor = autor,
                IdEquipoUid = GlobalCache.Instance.DeviceId,
                IdSource = registro.IdSource,
                SourceObject = registro.SourceObject,
                IdRegistroGps = registro.IdRegistroGps,
                RegistroGps = Convertir(registro.RegistroGps)
            };
        }

        #endregion
    }
}
