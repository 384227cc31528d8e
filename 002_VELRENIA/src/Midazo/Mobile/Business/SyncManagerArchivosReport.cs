using System;

namespace Midazo.Mobile.Business
{
    /// <summary>
    /// What happened to one downloadable file in a sync: whether it was on the device, whether it
    /// had to be fetched again, and how long and with what error. The list is sent to the server as
    /// JSON.
    /// </summary>
    public class SyncManagerArchivosReport
    {
        #region Properties

        public string NombreArchivo { get; set; } = string.Empty;
        public string RutaArchivo { get; set; } = string.Empty;
        public bool ExisteLocal { get; set; }
        public DateTime FechaUltimaModificacionEquipo { get; set; }
        public DateTime FechaCreacionEnEquipo { get; set; }
        public bool ActualizaLocal { get; set; }
        public bool CreacionExitosa { get; set; }
        public string TimeElapsed { get; set; } = string.Empty;
        public string MensajeError { get; set; } = string.Empty;

        #endregion Properties
    }
}
