/*
 * Runs a series of send steps chosen from a BandejaSteps bit mask and merges each step's callbacks
 * into one OnStepProgressReported event. GetValues turns the mask into a list of steps, StartSync
 * walks that list, and each starter attaches handlers to its sync object, records whether the
 * device is on Wi-Fi, and calls StartGeneralSync. The handlers turn start, progress and done
 * callbacks into SyncBandejaProgressEventArgs tagged with the step and its phase. Two steps
 * continue from their done callbacks: RutaElemento resumes StartSync with the saved mask, and
 * Tarea starts TareaLog when EnableTareaLog is set.
 */
using Midazo.Mobile.Business.Business.Enums;
using Midazo.WMobile;
using Midazo.Mobile.Business;
using System;
using VELRENIA.Business;
using System.Collections.Generic;
using System.Linq;

namespace VELRENIA.Envio.Cobranza.Fragments
{
    partial class EnvioBandejaManager
    {
        private EnvioBaseActivity _Activiy;
        /// <summary>
        /// Mask stored by StartRutaElemento so that RutaElemento_OnWorkDone can call StartSync with
        /// the same mask once RutaElemento finishes.
        /// </summary>
        private BandejaSteps _Mascara;
        /// <summary>
        /// Backing value for IsStarted; the members shown here only read it.
        /// </summary>
        private bool _started = false;
        private SyncCierre syncCierre;
        private SyncEvento syncEvento;
        private SyncGestion syncGestion;
        private SyncParcial syncParcial;
        private SyncRegistroDatos syncRegistro;
        /// <summary>
        /// Checked by StartSync before each step; when it is true the loop ends early and the flag
        /// is reset, so the stop request applies to one run only.
        /// </summary>
        private bool syncStop = false;
        private SyncTarea syncTarea;
        private SyncTareaLog syncTareaLog;
        private SyncRutaElemento syncRutaElemento;
        private SyncPoliza syncPoliza;
        private SyncEmpresa syncEmpresa;

        /// <summary>
        /// Signature for OnStepProgressReported, the single event through which every step reports
        /// its Starting, Running and Done phases.
        /// </summary>
        public delegate void StepProgressReportedEventHandler(object sender, SyncBandejaProgressEventArgs ea);
        public event StepProgressReportedEventHandler OnStepProgressReported;
        public EnvioBaseActivity Activiy { get => _Activiy; set => _Activiy = value; }
        public bool IsStarted => _started;
        /// <summary>
        /// Returns every BandejaSteps value except None that shares no bits with toSync, in the
        /// order Utils.GetLongValues yields them. Example: if toSync has only the Registro bit set,
        /// Registro is left out and every other non-None value is returned.
        /// </summary>
        public static IList<BandejaSteps> GetValues(BandejaSteps toSync)
        {
            List<BandejaSteps> values = new List<BandejaSteps>();
            foreach (long itm in Utils.GetLongValues(typeof(BandejaSteps)))
            {
                BandejaSteps step = (BandejaSteps)itm;
                // None is skipped because its value would pass the bit test for any mask and is
                // not a real step.
                if (step != BandejaSteps.None)
                    if ((toSync & step) == 0)
                    {
                        values.Add(step);
                        toSync = toSync & ~step;
                    }
            }
            return values;
        }
        /// <summary>
        /// Entry point that puts RutaElemento first. It saves the mask, runs the parameterless
        /// StartRutaElemento if GetValues selects RutaElemento, and otherwise goes straight to
        /// StartSync. In the first case, the remaining steps start from RutaElemento_OnWorkDone.
        /// </summary>
        internal void StartRutaElemento(BandejaSteps mascara)
        {
            _Mascara = mascara;
            // Uses the same selection rule as StartSync: RutaElemento runs when its bit is absent
            // from the mask.
            if (GetValues(_Mascara).Contains(BandejaSteps.RutaElemento))
                StartRutaElemento();
            else
                StartSync(mascara);
        }
        /// <summary>
        /// Starts each step that GetValues selects from the mask, one starter call per step.
        /// RutaElemento has no case in the switch, so this loop never restarts it; that is why
        /// RutaElemento_OnWorkDone can call back into this method without looping.
        /// </summary>
        internal void StartSync(BandejaSteps mascara)
        {
            foreach (BandejaSteps step in GetValues(mascara))
            {
                // Tested at the top of each step, so a stop takes effect only between steps and
                // never interrupts a step that is running.
                if (syncStop)
                {
                    syncStop = false;
                    break;
                }
                switch (step)
                {
                    case BandejaSteps.None:
                        break;
                    case BandejaSteps.Registro:
                        StartRegistro();
                        break;
                    case BandejaSteps.Evento:
                        StartEvento();
                        break;
                    case BandejaSteps.Gestion:
                        StartGestion();
                        break;
                    case BandejaSteps.Cierre:
                        StartCierre();
                        break;
                    case BandejaSteps.Parcial:
                        StartParcial();
                        break;
                    // TareaLog has no starter of its own here. Both values start Tarea, and
                    // TareaLog only begins from Tarea_OnWorkDone.
                    case BandejaSteps.Tarea:
                    case BandejaSteps.TareaLog:
                        // Set before StartTarea, as Tarea_OnWorkDone reads this flag to decide
                        // whether to chain into TareaLog.
                        EnableTareaLog = true;
                        StartTarea();
                        break;
                    case BandejaSteps.Poliza:
                        StartPoliza();
                        break;
                    case BandejaSteps.Empresa:
                        StartEmpresa();
                        break;
                }
            }

        }

        internal void StopSync()
        {

        }
        /// <summary>
        /// Runs the Cierre step. syncCierre and Activiy must be assigned before this call, or the
        /// first line throws NullReferenceException.
        /// </summary>
        private void StartCierre()
        {
            syncCierre.OnProgressReported += Cierre_OnProgressReported;
            syncCierre.OnGeneralProgress += Cierre_OnGeneralProgress;
            syncCierre.OnWorkDone += Cierre_OnWorkDone;
            syncCierre.OnWorkStart += Cierre_OnWorkStart;
            // The network check runs again for every step, so each step sees the connection as it
            // is when that step begins.
            syncCierre.IsOnWiFi = Activiy.DetectNetwork();
            // The handlers are detached right after this call returns. Only callbacks raised
            // before StartGeneralSync returns reach them and become progress events.
            syncCierre.StartGeneralSync(null);
            syncCierre.OnProgressReported -= Cierre_OnProgressReported;
            syncCierre.OnGeneralProgress -= Cierre_OnGeneralProgress;
            syncCierre.OnWorkDone -= Cierre_OnWorkDone;
            syncCierre.OnWorkStart -= Cierre_OnWorkStart;
        }

        /// <summary>
        /// Same attach, run and detach pattern as StartCierre, for the Gestion step. The handlers
        /// are gone once StartGeneralSync returns, so UnregisterListeners does not deal with
        /// syncGestion.
        /// </summary>
        private void StartGestion()
        {
            syncGestion.OnProgressReported += gestion_OnProgressReported;
            syncGestion.OnGeneralProgress += gestion_OnGeneralProgress;
            syncGestion.OnWorkDone += gestion_OnWorkDone;
            syncGestion.OnWorkStart += gestion_OnWorkStart;
            syncGestion.IsOnWiFi = Activiy.DetectNetwork();
            syncGestion.StartGeneralSync(null);
            syncGestion.OnProgressReported -= gestion_OnProgressReported;
            syncGestion.OnGeneralProgress -= gestion_OnGeneralProgress;
            syncGestion.OnWorkDone -= gestion_OnWorkDone;
            syncGestion.OnWorkStart -= gestion_OnWorkStart;
        }
        /// <summary>
        /// Same attach, run and detach pattern as StartCierre, for the Parcial step.
        /// </summary>
        private void StartParcial()
        {
            syncParcial.OnProgressReported += Parcial_OnProgressReported;
            syncParcial.OnGeneralProgress += Parcial_OnGeneralProgress;
            syncParcial.OnWorkDone += Parcial_OnWorkDone;
            syncParcial.OnWorkStart += Parcial_OnWorkStart;
            syncParcial.IsOnWiFi = Activiy.DetectNetwork();
            syncParcial.StartGeneralSync(null);

            syncParcial.OnProgressReported -= Parcial_OnProgressReported;
            syncParcial.OnGeneralProgress -= Parcial_OnGeneralProgress;
            syncParcial.OnWorkDone -= Parcial_OnWorkDone;
            syncParcial.OnWorkStart -= Parcial_OnWorkStart;
        }
        /// <summary>
        /// Read by Tarea_OnWorkDone to decide whether TareaLog follows Tarea. StartSync sets it for
        /// both the Tarea and the TareaLog values.
        /// </summary>
        private bool EnableTareaLog = false;
        /// <summary>
        /// Detaches handlers from the sync objects whose starters do not detach them themselves,
        /// which excludes Cierre, Gestion and Parcial.
        /// </summary>
        public void UnregisterListeners()
        {
            // The else-if chain clears at most one object per call, the first non-null one in this
            // order: Tarea, TareaLog, Evento, Registro, RutaElemento, Poliza, Empresa. Clearing
            // all of them takes one call per non-null field.
            if (syncTarea != null)
            {
                syncTarea.OnProgressReported -= Tarea_OnProgressReported;
                syncTarea.OnGeneralProgress -= Tarea_OnGeneralProgress;
                syncTarea.OnWorkDone -= Tarea_OnWorkDone;
                syncTarea.OnWorkStart -= Tarea_OnWorkStart;
                // Setting the field to null is what moves the next call on to the next object in
                // the chain; the field must be assigned again before Tarea can run another time.
                syncTarea = null;
            }
            else if (syncTareaLog != null)
            {
                syncTareaLog.OnProgressReported -= TareaLog_OnProgressReported;
                syncTareaLog.OnGeneralProgress -= TareaLog_OnGeneralProgress;
                syncTareaLog.OnWorkDone -= TareaLog_OnWorkDone;
                syncTareaLog.OnWorkStart -= TareaLog_OnWorkStart;
                syncTareaLog = null;
            }
            else if (syncEvento != null)
            {
                syncEvento.OnProgressReported -= Evento_OnProgressReported;
                syncEvento.OnGeneralProgress -= Evento_OnGeneralProgress;
                syncEvento.OnWorkDone -= Evento_OnWorkDone;
                syncEvento.OnWorkStart -= Evento_OnWorkStart;
                syncEvento = null;
            }
            else if (syncRegistro != null)
            {
                syncRegistro.OnProgressReported -= Registro_OnProgressReported;
                syncRegistro.OnGeneralProgress -= Registro_OnGeneralProgress;
                syncRegistro.OnWorkDone -= Registro_OnWorkDone;
                syncRegistro.OnWorkStart -= Registro_OnWorkStart;
                syncRegistro = null;
            }
            else if (syncRutaElemento != null)
            {
                syncRutaElemento.OnProgressReported -= RutaElemento_OnProgressReported;
                syncRutaElemento.OnGeneralProgress -= RutaElemento_OnGeneralProgress;
                syncRutaElemento.OnWorkDone -= RutaElemento_OnWorkDone;
                syncRutaElemento.OnWorkStart -= RutaElemento_OnWorkStart;
                syncRutaElemento = null;
            }
            else if (syncPoliza != null)
            {
                syncPoliza.OnProgressReported -= Poliza_OnProgressReported;
                syncPoliza.OnGeneralProgress -= Poliza_OnGeneralProgress;
                syncPoliza.OnWorkDone -= Poliza_OnWorkDone;
                syncPoliza.OnWorkStart -= Poliza_OnWorkStart;
                syncPoliza = null;
            }
            else if (syncEmpresa != null)
            {
                syncEmpresa.OnProgressReported -= syncEmpresa_OnProgressReported;
                syncEmpresa.OnGeneralProgress -= syncEmpresa_OnGeneralProgress;
                syncEmpresa.OnWorkDone -= syncEmpresa_OnWorkDone;
                syncEmpresa.OnWorkStart -= syncEmpresa_OnWorkStart;
                syncEmpresa = null;
            }
        }
        /// <summary>
        /// Single point through which every step handler raises OnStepProgressReported. It is
        /// protected virtual, so a derived class can intercept or change all step reporting here.
        /// </summary>
        protected virtual void RaiseOnProgressReported(object obj, SyncBandejaProgressEventArgs ea)
        {
            StepProgressReportedEventHandler handler = OnStepProgressReported;
            // Skips raising the event when no listener is attached, so steps still run without a
            // subscriber.
            if (handler != null)
                OnStepProgressReported(obj, ea);
        }

        /// <summary>
        /// Poliza Running report. The EstadoEnvio argument is not passed on; only estado travels in
        /// the event args.
        /// </summary>
        private void Poliza_OnProgressReported(EstadoEnvio status, Estado estado)
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Poliza, SincronizacionStep.Running) { Estado = estado });
        }

        private void Poliza_OnGeneralProgress(object sender, SyncGeneralProgressEventArgs fe)
        {

        }
        /// <summary>
        /// Reports the Starting phase for Poliza.
        /// </summary>
        private void Poliza_OnWorkStart()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Poliza, SincronizacionStep.Starting));
        }

        /// <summary>
        /// Reports the Done phase for Poliza. No further step is chained from here.
        /// </summary>
        private void Poliza_OnWorkDone()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Poliza, SincronizacionStep.Done));
        }

        /// <summary>
        /// TareaLog Running report. It forwards estado and drops status, like the other step
        /// handlers.
        /// </summary>
        private void TareaLog_OnProgressReported(EstadoEnvio status, Estado estado)
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.TareaLog, SincronizacionStep.Running) { Estado = estado });
        }

        private void TareaLog_OnGeneralProgress(object sender, SyncGeneralProgressEventArgs fe)
        {

        }
        /// <summary>
        /// Reports the Starting phase for TareaLog, which can only come after Tarea has reported
        /// Done.
        /// </summary>
        private void TareaLog_OnWorkStart()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.TareaLog, SincronizacionStep.Starting));
        }

        private void TareaLog_OnWorkDone()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.TareaLog, SincronizacionStep.Done));
        }
        /// <summary>
        /// Tarea Running report; only estado is forwarded.
        /// </summary>
        private void Tarea_OnProgressReported(EstadoEnvio status, Estado estado)
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Tarea, SincronizacionStep.Running) { Estado = estado });
        }

        private void Tarea_OnGeneralProgress(object sender, SyncGeneralProgressEventArgs fe)
        {

        }
        private void Tarea_OnWorkStart()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Tarea, SincronizacionStep.Starting));
        }

        /// <summary>
        /// Raises Tarea's Done report before starting TareaLog, so listeners see Tarea finish
        /// before TareaLog's Starting report.
        /// </summary>
        private void Tarea_OnWorkDone()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Tarea, SincronizacionStep.Done));
            // Chains into TareaLog only when StartSync set EnableTareaLog for this run.
            if (EnableTareaLog)
                StartTareaLog();
        }

        /// <summary>
        /// RutaElemento Running report; only estado is forwarded.
        /// </summary>
        private void RutaElemento_OnProgressReported(EstadoEnvio status, Estado estado)
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.RutaElemento, SincronizacionStep.Running) { Estado = estado });
        }

        private void RutaElemento_OnGeneralProgress(object sender, SyncGeneralProgressEventArgs fe)
        {

        }
        private void RutaElemento_OnWorkStart()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.RutaElemento, SincronizacionStep.Starting));
        }

        /// <summary>
        /// Completion of RutaElemento is what releases the remaining steps. Until this handler
        /// runs, none of the other steps in the saved mask have started.
        /// </summary>
        private void RutaElemento_OnWorkDone()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.RutaElemento, SincronizacionStep.Done));
            // Uses the mask saved by StartRutaElemento. StartSync has no RutaElemento case, so
            // this call does not start RutaElemento again.
            StartSync(_Mascara);
        }
        /// <summary>
        /// Gestion Running report. It is only heard while syncGestion.StartGeneralSync is still
        /// running, because StartGestion detaches this handler afterwards.
        /// </summary>
        private void gestion_OnProgressReported(EstadoEnvio status, Estado estado)
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Gestion, SincronizacionStep.Running) { Estado = estado });
        }

        private void gestion_OnGeneralProgress(object sender, SyncGeneralProgressEventArgs fe)
        {

        }
        private void gestion_OnWorkStart()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Gestion, SincronizacionStep.Starting));
        }

        private void gestion_OnWorkDone()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Gestion, SincronizacionStep.Done));
        }
        /// <summary>
        /// Registro Running report; only estado is forwarded.
        /// </summary>
        private void Registro_OnProgressReported(EstadoEnvio status, Estado estado)
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Registro, SincronizacionStep.Running) { Estado = estado });
        }

        private void Registro_OnGeneralProgress(object sender, SyncGeneralProgressEventArgs fe)
        {

        }
        private void Registro_OnWorkStart()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Registro, SincronizacionStep.Starting));
        }

        /// <summary>
        /// Reports the Done phase for Registro; no step is chained from it.
        /// </summary>
        private void Registro_OnWorkDone()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Registro, SincronizacionStep.Done));
        }

        /// <summary>
        /// Evento Running report; only estado is forwarded.
        /// </summary>
        private void Evento_OnProgressReported(EstadoEnvio status, Estado estado)
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Evento, SincronizacionStep.Running) { Estado = estado });
        }

        private void Evento_OnGeneralProgress(object sender, SyncGeneralProgressEventArgs fe)
        {

        }
        private void Evento_OnWorkStart()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Evento, SincronizacionStep.Starting));
        }

        private void Evento_OnWorkDone()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Evento, SincronizacionStep.Done));
        }
        /// <summary>
        /// Parcial Running report, received only while StartParcial's call to StartGeneralSync is
        /// still running.
        /// </summary>
        private void Parcial_OnProgressReported(EstadoEnvio status, Estado estado)
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Parcial, SincronizacionStep.Running) { Estado = estado });
        }

        private void Parcial_OnGeneralProgress(object sender, SyncGeneralProgressEventArgs fe)
        {

        }
        private void Parcial_OnWorkStart()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Parcial, SincronizacionStep.Starting));
        }

        private void Parcial_OnWorkDone()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Parcial, SincronizacionStep.Done));
        }

        /// <summary>
        /// Cierre Running report, received only while StartCierre's call to StartGeneralSync is
        /// still running.
        /// </summary>
        private void Cierre_OnProgressReported(EstadoEnvio status, Estado estado)
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Cierre, SincronizacionStep.Running) { Estado = estado });
        }

        private void Cierre_OnGeneralProgress(object sender, SyncGeneralProgressEventArgs fe)
        {

        }
        private void Cierre_OnWorkStart()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Cierre, SincronizacionStep.Starting));
        }

        private void Cierre_OnWorkDone()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Cierre, SincronizacionStep.Done));
        }
        /// <summary>
        /// Empresa Running report. It is tagged BandejaSteps.Empresa even though the handler names
        /// carry the syncEmpresa prefix.
        /// </summary>
        private void syncEmpresa_OnProgressReported(EstadoEnvio status, Estado estado)
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Empresa, SincronizacionStep.Running) { Estado = estado });
        }

        private void syncEmpresa_OnGeneralProgress(object sender, SyncGeneralProgressEventArgs fe)
        {

        }
        private void syncEmpresa_OnWorkStart()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Empresa, SincronizacionStep.Starting));
        }

        /// <summary>
        /// Reports the Done phase for Empresa; no step is chained from it.
        /// </summary>
        private void syncEmpresa_OnWorkDone()
        {
            RaiseOnProgressReported(this, new SyncBandejaProgressEventArgs(BandejaSteps.Empresa, SincronizacionStep.Done));
        }


    }
}
