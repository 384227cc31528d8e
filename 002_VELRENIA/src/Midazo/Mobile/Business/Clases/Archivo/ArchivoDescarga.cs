using System;
using VELRENIA.Clases;

namespace Midazo.Mobile.Business.Clases.Archivo
{
    /// <summary>
    /// A file the server offers for download (to a client, task, company, route or device).
    /// Descargado is 1 once the file is on the device, 0 while it is only on the server.
    /// </summary>
    public class ArchivoDescarga : BaseClase
    {
        #region Properties

        public string NombreArchivo { get; set; } = string.Empty;
        public string Comentario { get; set; } = string.Empty;
        /// <summary>
        /// An eTipoArchivo value.
        /// </summary>
        public int IdTipoArchivo { get; set; }
        public int IdCliente { get; set; }
        public int IdTarea { get; set; }
        public int IdEmpresa { get; set; }
        public int IdRuta { get; set; }
        public int IdEquipo { get; set; }
        public DateTime FechaCreacion { get; set; } = Constantes.DefaultDatetime;
        public DateTime FechaUltimaModificacion { get; set; } = Constantes.DefaultDatetime;
        public int Descargado { get; set; }
        /// <summary>
        /// The file's content when it came with the download; null otherwise.
        /// </summary>
        public byte[] Archivo { get; set; }

        #endregion Properties
    }
}
