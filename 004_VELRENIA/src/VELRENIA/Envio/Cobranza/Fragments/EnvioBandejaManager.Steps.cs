using System.Threading;
using VELRENIA.Business;
using Midazo.Mobile.Business;

namespace VELRENIA.Envio.Cobranza.Fragments
{
    partial class EnvioBandejaManager
    {
        #region Constructor

        /// <summary>
        /// Takes the shared upload workers of the closing, visit and partial steps from the global
        /// cache. The other steps take theirs each time they start, since UnregisterListeners
        /// drops them between sends.
        /// </summary>
        public EnvioBandejaManager()
        {
            syncCierre = GlobalCache.Instance.SyncCierreManager;
            syncGestion = GlobalCache.Instance.SyncGestionManager;
            syncParcial = GlobalCache.Instance.SyncParcialManager;
        }

        #endregion

        #region Pasos

        /// <summary>
        /// Sends the pending route stops on a worker thread, so the screen stays free while the
        /// whole tray is sent; RutaElemento_OnWorkDone then runs the other steps on that thread.
        /// </summary>
        internal void StartRutaElemento()
        {
            syncRutaElemento = GlobalCache.Instance.SyncRutaElemento;
            syncRutaElemento.OnProgressReported += RutaElemento_OnProgressReported;
            syncRutaElemento.OnGeneralProgress += RutaElemento_OnGeneralProgress;
            syncRutaElemento.OnWorkDone += RutaElemento_OnWorkDone;
            syncRutaElemento.OnWorkStart += RutaElemento_OnWorkStart;
            syncRutaElemento.IsOnWiFi = Activiy.DetectNetwork();
            _started = true;
            SyncRutaElemento worker = syncRutaElemento;
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    worker.StartGeneralSync(null);
                }
                finally
                {
                    worker.OnProgressReported -= RutaElemento_OnProgressReported;
                    worker.OnGeneralProgress -= RutaElemento_OnGeneralProgress;
                    worker.OnWorkDone -= RutaElemento_OnWorkDone;
                    worker.OnWorkStart -= RutaElemento_OnWorkStart;
                    _started = false;
                }
            });
        }

        /// <summary>
        /// Sends the pending captured records (forms).
        /// </summary>
        private void StartRegistro()
        {
            syncRegistro = GlobalCache.Instance.SyncRegistroManager;
            syncRegistro.OnProgressReported += Registro_OnProgressReported;
            syncRegistro.OnGeneralProgress += Registro_OnGeneralProgress;
            syncRegistro.OnWorkDone += Registro_OnWorkDone;
            syncRegistro.OnWorkStart += Registro_OnWorkStart;
            syncRegistro.IsOnWiFi = Activiy.DetectNetwork();
            syncRegistro.StartGeneralSync(null);
            syncRegistro.OnProgressReported -= Registro_OnProgressReported;
            syncRegistro.OnGeneralProgress -= Registro_OnGeneralProgress;
            syncRegistro.OnWorkDone -= Registro_OnWorkDone;
            syncRegistro.OnWorkStart -= Registro_OnWorkStart;
        }

        /// <summary>
        /// Sends the pending visit events (check-in, check-out, cancel, working-day events).
        /// </summary>
        private void StartEvento()
        {
            syncEvento = GlobalCache.Instance.SyncEventoManager;
            syncEvento.OnProgressReported += Evento_OnProgressReported;
            syncEvento.OnGeneralProgress += Evento_OnGeneralProgress;
            syncEvento.OnWorkDone += Evento_OnWorkDone;
            syncEvento.OnWorkStart += Evento_OnWorkStart;
            syncEvento.IsOnWiFi = Activiy.DetectNetwork();
            syncEvento.StartGeneralSync(null);
            syncEvento.OnProgressReported -= Evento_OnProgressReported;
            syncEvento.OnGeneralProgress -= Evento_OnGeneralProgress;
            syncEvento.OnWorkDone -= Evento_OnWorkDone;
            syncEvento.OnWorkStart -= Evento_OnWorkStart;
        }

        /// <summary>
        /// Sends the pending tasks; when the task step is done, Tarea_OnWorkDone goes on with the
        /// task progress entries once EnableTareaLog is set.
        /// </summary>
        private void StartTarea()
        {
            syncTarea = GlobalCache.Instance.SyncTarea;
            syncTarea.OnProgressReported += Tarea_OnProgressReported;
            syncTarea.OnGeneralProgress += Tarea_OnGeneralProgress;
            syncTarea.OnWorkDone += Tarea_OnWorkDone;
            syncTarea.OnWorkStart += Tarea_OnWorkStart;
            syncTarea.IsOnWiFi = Activiy.DetectNetwork();
            syncTarea.StartGeneralSync(null);
            syncTarea.OnProgressReported -= Tarea_OnProgressReported;
            syncTarea.OnGeneralProgress -= Tarea_OnGeneralProgress;
            syncTarea.OnWorkDone -= Tarea_OnWorkDone;
            syncTarea.OnWorkStart -= Tarea_OnWorkStart;
        }

        /// <summary>
        /// Sends the pending task progress entries.
        /// </summary>
        private void StartTareaLog()
        {
            syncTareaLog = GlobalCache.Instance.SyncTareaLog;
            syncTareaLog.OnProgressReported += TareaLog_OnProgressReported;
            syncTareaLog.OnGeneralProgress += TareaLog_OnGeneralProgress;
            syncTareaLog.OnWorkDone += TareaLog_OnWorkDone;
            syncTareaLog.OnWorkStart += TareaLog_OnWorkStart;
            syncTareaLog.IsOnWiFi = Activiy.DetectNetwork();
            syncTareaLog.StartGeneralSync(null);
            syncTareaLog.OnProgressReported -= TareaLog_OnProgressReported;
            syncTareaLog.OnGeneralProgress -= TareaLog_OnGeneralProgress;
            syncTareaLog.OnWorkDone -= TareaLog_OnWorkDone;
            syncTareaLog.OnWorkStart -= TareaLog_OnWorkStart;
        }

        /// <summary>
        /// Sends the pending pólizas with their products.
        /// </summary>
        private void StartPoliza()
        {
            syncPoliza = GlobalCache.Instance.SyncPoliza;
            syncPoliza.OnProgressReported += Poliza_OnProgressReported;
            syncPoliza.OnGeneralProgress += Poliza_OnGeneralProgress;
            syncPoliza.OnWorkDone += Poliza_OnWorkDone;
            syncPoliza.OnWorkStart += Poliza_OnWorkStart;
            syncPoliza.IsOnWiFi = Activiy.DetectNetwork();
            syncPoliza.StartGeneralSync(null);
            syncPoliza.OnProgressReported -= Poliza_OnProgressReported;
            syncPoliza.OnGeneralProgress -= Poliza_OnGeneralProgress;
            syncPoliza.OnWorkDone -= Poliza_OnWorkDone;
            syncPoliza.OnWorkStart -= Poliza_OnWorkStart;
        }

        /// <summary>
        /// Sends the pending company photos.
        /// </summary>
        private void StartEmpresa()
        {
            syncEmpresa = GlobalCache.Instance.SyncEmpresa;
            syncEmpresa.OnProgressReported += syncEmpresa_OnProgressReported;
            syncEmpresa.OnGeneralProgress += syncEmpresa_OnGeneralProgress;
            syncEmpresa.OnWorkDone += syncEmpresa_OnWorkDone;
            syncEmpresa.OnWorkStart += syncEmpresa_OnWorkStart;
            syncEmpresa.IsOnWiFi = Activiy.DetectNetwork();
            syncEmpresa.StartGeneralSync(null);
            syncEmpresa.OnProgressReported -= syncEmpresa_OnProgressReported;
            syncEmpresa.OnGeneralProgress -= syncEmpresa_OnGeneralProgress;
            syncEmpresa.OnWorkDone -= syncEmpresa_OnWorkDone;
            syncEmpresa.OnWorkStart -= syncEmpresa_OnWorkStart;
        }

        #endregion
    }
}
