using System;
using VELRENIA.Clases;

namespace Midazo.Mobile.Business.Clases.Tareas
{
    /// <summary>
    /// A task assigned to the device (the server's TaskStruct). TaskStatus holds a TaskStatus value
    /// and PctComplete the progress in percent; dates not set are Constantes.DefaultDatetime.
    /// </summary>
    public class Tarea : BaseClase
    {
        #region Properties

        public int IdParent { get; set; }
        public int IdCliente { get; set; }
        public string Descripcion { get; set; } = string.Empty;
        public string DescripcionHTML { get; set; } = string.Empty;
        public int Prioridad { get; set; }
        public int TaskStatus { get; set; }
        public double PctComplete { get; set; }
        public DateTime EstStartDate { get; set; } = Constantes.DefaultDatetime;
        public DateTime EstEndDate { get; set; } = Constantes.DefaultDatetime;
        public DateTime ActStartDate { get; set; } = Constantes.DefaultDatetime;
        public DateTime ActEndDate { get; set; } = Constantes.DefaultDatetime;
        public string IdUser { get; set; } = string.Empty;
        public DateTime CreateDay { get; set; } = Constantes.DefaultDatetime;
        public DateTime UpdateDay { get; set; } = Constantes.DefaultDatetime;
        public int IdAsset { get; set; }
        public int IdCatalogo { get; set; }
        public int IdAnomalia { get; set; }
        public int IdRoute { get; set; }
        /// <summary>
        /// 1 for tasks that came from the server.
        /// </summary>
        public int Tipo { get; set; }
        /// <summary>
        /// How progress is captured (a TaskTypePercent value).
        /// </summary>
        public int IdTypePercent { get; set; }
        public int IdRegistroGps { get; set; } = -1;
        public RegistroGps RegistroGps { get; set; }

        #endregion Properties
    }
}
