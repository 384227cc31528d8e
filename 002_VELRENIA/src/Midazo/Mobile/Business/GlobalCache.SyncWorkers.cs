using VELRENIA.Business;

namespace Midazo.Mobile.Business
{
    /// <summary>
    /// GlobalCache members that hold the workers sending each kind of record to the server.
    /// </summary>
    public sealed partial class GlobalCache
    {
        #region Envio

        public SyncRegistroDatos SyncRegistroManager { get; set; }

        public SchedulerSyncRegistrosDatos SchedulerSyncRegistroManager { get; set; }

        public SyncGestion SyncGestionManager { get; set; }

        public SyncParcial SyncParcialManager { get; set; }

        public SyncCierre SyncCierreManager { get; set; }

        public SyncEvento SyncEventoManager { get; set; }

        public SyncRutaElemento SyncRutaElemento { get; set; }

        public SyncTarea SyncTarea { get; set; }

        public SyncPoliza SyncPoliza { get; set; }

        public SyncEmpresa SyncEmpresa { get; set; }

        public SyncMensajesManager SyncMensajesManager { get; set; }

        #endregion
    }
}
