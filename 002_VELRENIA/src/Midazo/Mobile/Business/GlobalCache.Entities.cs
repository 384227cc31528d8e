using Midazo.Mobile.Business.Clases;
using VELRENIA.Clases;

namespace Midazo.Mobile.Business
{
    /// <summary>
    /// GlobalCache members whose types are entities.
    /// </summary>
    public sealed partial class GlobalCache
    {
        #region Entidades

        /// <summary>
        /// The latest GPS reading. Never null: before the first fix it is an empty reading, which
        /// callers copy with new RegistroGps(GpsEstado).
        /// </summary>
        public RegistroGps GpsEstado { get; set; } = new RegistroGps();

        /// <summary>
        /// The working-day event in progress (start, pause, end...), or null.
        /// </summary>
        public Evento CurrentEvento { get; set; }

        /// <summary>
        /// The buttons of the visit summary and their order, from the device parameters.
        /// </summary>
        public VisitBotones DispositivoVisitBotones { get; set; } = new VisitBotones();

        #endregion
    }
}
