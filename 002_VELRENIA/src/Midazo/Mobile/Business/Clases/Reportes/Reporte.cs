using System;
using VELRENIA.Clases;

namespace Midazo.Mobile.Business.Clases.Reportes
{
    /// <summary>
    /// A web report the device can open (Url). IdEstatus keeps the server's status as it came,
    /// next to the inherited Estatus.
    /// </summary>
    public class Reporte : BaseClase
    {
        #region Properties

        public string Nombre { get; set; } = string.Empty;
        public string Descripcion { get; set; } = string.Empty;
        public int Banderas { get; set; }
        public int IdTipo { get; set; }
        public string Url { get; set; } = string.Empty;
        public string IdReporteRP { get; set; } = string.Empty;
        public int IdCliente { get; set; }
        public int IdRuta { get; set; }
        public int IdEquipo { get; set; }
        public int IdEstatus { get; set; }
        public DateTime FechaCreacion { get; set; } = Constantes.DefaultDatetime;
        public DateTime FechaUltimaModificacion { get; set; } = Constantes.DefaultDatetime;
        public string UsuarioRP { get; set; } = string.Empty;

        #endregion Properties
    }
}
