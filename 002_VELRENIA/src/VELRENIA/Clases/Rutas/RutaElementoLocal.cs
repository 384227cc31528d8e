using System;

namespace VELRENIA.Clases.Rutas
{
    /// <summary>
    /// A route element created or changed on the device. It is sent to the server later;
    /// IdServer stays -1 until the server gives it an id.
    /// </summary>
    public class RutaElementoLocal : RutaElemento
    {
        #region Properties (4)

        /// <summary>
        /// When the element was created on the device (column FechaCreacionEnEquipo).
        /// </summary>
        public DateTime FechaCreacionEnEquipo { get; set; } = Constantes.DefaultDatetime;

        public Guid GuidId { get; set; } = Guid.Empty;

        public int IdServer { get; set; } = -1;

        /// <summary>
        /// Id of the RutaElemento this local row derives from; -1 for a new element.
        /// </summary>
        public int IdRutaElementoOriginal { get; set; } = -1;

        #endregion Properties
    }

    /// <summary>
    /// A form assigned on the device to a local route element (RutaElementoLocal). IdServer stays
    /// -1 until the server gives it an id.
    /// </summary>
    public class RutaElementoFormatoLocal : RutaElementoFormato
    {
        #region Properties (3)

        public DateTime FechaCreacionEnEquipo { get; set; } = Constantes.DefaultDatetime;

        public Guid GuidId { get; set; } = Guid.Empty;

        public int IdServer { get; set; } = -1;

        #endregion Properties
    }
}
