using System;

namespace Midazo.Mobile.Business
{
    /// <summary>
    /// What happened to one downloaded file during a sync; the list of these is sent to the server
    /// as JSON in the files report.
    /// </summary>
    public class SyncManagerArchivosReport
    {
        #region Propiedades

        public string NombreArchivo { get; set; }

        public string RutaArchivo { get; set; }

        /// <summary>
        /// The file was already on the device when its turn came.
        /// </summary>
        public bool ExisteLocal { get; set; }

        /// <summary>
        /// The server's last modification date of the file.
        /// </summary>
        public DateTime FechaUltimaModificacionEquipo { get; set; }

        /// <summary>
        /// When the copy already on the device was created.
        /// </summary>
        public DateTime FechaCreacionEnEquipo { get; set; }

        public bool ActualizaLocal { get; set; }

        public bool CreacionExitosa { get; set; }

        /// <summary>
        /// How long the download request took.
        /// </summary>
        public string TimeElapsed { get; set; }

        public string MensajeError { get; set; }

        #endregion
    }
}
