using System;
using Midazo.Mobile.Business.Clases.Tareas;
using Midazo.Mobile.Business.WsDatos;

namespace VELRENIA.Business.Estructuras
{
    /// <summary>
    /// Mapper for the task log: the progress events recorded on a task, sent by SyncTareaLog.
    /// </summary>
    public static partial class WsDatosEstructuraManager
    {
        #region Tareas

        /// <summary>
        /// A task log entry; its evidence files go apart (GuardaArchivo). IdTask must be the
        /// task's server id. The entry's IdFile, its unique key (the one its files are uploaded under),
        /// travels as IdEquipoUid, as a record's UniqueId travels as EquipoUid; IdUser (the device
        /// id as text) as IdAuthor.
        /// </summary>
        public static TaskLogStruct Convertir(TareaLog log)
        {
            if (log == null)
            {
                return null;
            }
            Guid idAutor;
            Guid.TryParse(log.IdUser, out idAutor);
            Guid idUnico;
            Guid.TryParse(log.IdFile, out idUnico);
            return new TaskLogStruct
            {
                Id = log.Id,
                IdTask = log.IdTask,
                EventType = log.EventType,
                EventDate = log.EventDate,
                Comments = log.Comments,
                IdAuthor = idAutor,
                IdEquipoUid = idUnico,
                IdSource = log.IdSource,
                SourceObject = log.SourceObject,
                IdRegistroGps = log.IdRegistroGps,
                RegistroGps = Convertir(log.RegistroGps)
            };
        }

        #endregion
    }
}
