using System;
using VELRENIA.Clases;

namespace Midazo.Mobile.Business.Clases.Tareas
{
    /// <summary>
    /// An event recorded on a task (progress, comment, evidence), kept in table TaskLog until it
    /// is sent; IsSend is 1 once sent. IdFile names the evidence files of the event.
    /// </summary>
    public class TareaLog : BaseClase
    {
        #region Properties

        /// <summary>
        /// The task's server id.
        /// </summary>
        public int IdTask { get; set; }
        public int EventType { get; set; }
        public DateTime EventDate { get; set; } = Constantes.DefaultDatetime;
        public string Comments { get; set; } = string.Empty;
        public string IdUser { get; set; } = string.Empty;
        public string IdFile { get; set; } = string.Empty;
        public int IdSource { get; set; }
        public string SourceObject { get; set; } = string.Empty;
        /// <summary>
        /// The task's local id (TareaLocal.Id).
        /// </summary>
        public int IdTaskLocal { get; set; }
        public int IsSend { get; set; }
        public int IdRegistroGps { get; set; } = -1;
        public RegistroGps RegistroGps { get; set; }

        #endregion Properties
    }
}
