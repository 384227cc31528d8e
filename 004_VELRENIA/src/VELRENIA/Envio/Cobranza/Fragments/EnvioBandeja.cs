/*
 * Shows a send tray: one label and one status line for each upload category, with progress
 * reported while the categories are sent. OnCreateView inflates the layout and calls ScreenControl
 * to bind the views and the start button. It then calls HabilitarOpciones, which reads the
 * GlobalCache flags, hides the categories that are not required, writes pending counts for the
 * others and builds the step mask. ScreenControl must run before HabilitarOpciones, because
 * HabilitarOpciones uses the TextView fields that ScreenControl assigns. The start button hands
 * the mask to EnvioBandejaManager and listens for its step progress, and each progress event is
 * posted back to the UI thread to update the matching status line.
 */
using System;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Business.Enums;
using Midazo.Mobile.Business.Data.Managers.Tareas;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using VELRENIA.Envio.Cobranza;
using Android.App;
using VELRENIA.Envio.Cobranza.Fragments;

namespace VELRENIA.Envio.Cobranza.Fragments
{
    /// <summary>
    /// Fragment hosted by an EnvioBaseActivity; the cast in OnCreateView fails with an
    /// InvalidCastException under any other host.
    /// </summary>
    public class EnvioBandeja : Android.Support.V4.App.Fragment
    {
        private Button _btnStart;

        /// <summary>
        /// One manager per fragment instance, created with the field. Its Activiy property is set
        /// in OnCreateView, so it has no activity before the view is created.
        /// </summary>
        EnvioBandejaManager mgr = new EnvioBandejaManager();
        /// <summary>
        /// Bit flags built by HabilitarOpciones: starts at Init and gains one flag for each
        /// category whose sync the cache marks as not required. For example, if only Cierre and
        /// Parcial are not required, the mask is Init | Cierre | Parcial. It is passed as is to
        /// StartRutaElemento.
        /// </summary>
        BandejaSteps _Mascara;

        /// <summary>
        /// Each category has a pair of views: the plain one shows the category (with a pending
        /// count for some), and the Estatus one shows the progress text written by
        /// mgr_OnStepProgressReported.
        /// </summary>
        TextView _txtViewCierre;
        TextView _txtViewCierreEstatus;
        TextView _txtViewEvento;
        TextView _txtViewEventoEstatus;
        TextView _txtViewGestion;
        TextView _txtViewGestionEstatus;
        TextView _txtViewParcial;
        TextView _txtViewParcialEstatus;
        TextView _txtViewRegistro;
        TextView _txtViewRegistroEstatus;
        TextView _txtViewTarea;
        TextView _txtViewTareaEstatus;
        TextView _txtViewTareaLog;
        TextView _txtViewTareaLogEstatus;
        TextView _txtViewRutaElementos;
        TextView _txtViewRutaElementosEstatus;
        TextView _txtViewPoliza;
        TextView _txtViewPolizaEstatus;
        TextView _txtViewEmpresa;
        TextView _txtViewEmpresaEstatus;

        /// <summary>
        /// Host activity, kept to marshal progress updates through RunOnUiThread.
        /// </summary>
        EnvioBaseActivity activity;
        bool syncStop;

        /// <summary>
        /// Root of the inflated layout; ScreenControl looks up every view inside it.
        /// </summary>
        View v;

        /// <summary>
        /// Goes through the categories one by one. A category that is not required has both of its
        /// views hidden and its flag ORed into the mask. For a required category, the Ruta, Evento,
        /// Registro, TareaLog, Tarea and Poliza branches query a local manager for the pending
        /// count and write it into the label. Cierre, Parcial, Gestion and FotoEmpresa have no such
        /// branch, so their label keeps the text from the layout.
        /// </summary>
        public void HabilitarOpciones()
        {
            // Resetting to Init means a second call rebuilds the mask from scratch instead of
            // adding to the flags from an earlier call.
            _Mascara = BandejaSteps.Init;

            if (!GlobalCache.Instance.IsSyncCierreReq)
            {
                _txtViewCierre.Visibility = ViewStates.Gone;
                _txtViewCierreEstatus.Visibility = ViewStates.Gone;
                _Mascara |= BandejaSteps.Cierre;
            }

            if (!GlobalCache.Instance.IsSyncParcialReq)
            {
                _txtViewParcial.Visibility = ViewStates.Gone;
                _txtViewParcialEstatus.Visibility = ViewStates.Gone;
                _Mascara |= BandejaSteps.Parcial;
            }

            if (!GlobalCache.Instance.IsSyncGestionReq)
            {
                _txtViewGestion.Visibility = ViewStates.Gone;
                _txtViewGestionEstatus.Visibility = ViewStates.Gone;
                _Mascara |= BandejaSteps.Gestion;
            }

            if (!GlobalCache.Instance.IsSyncRutaElementoReq)
            {
                _txtViewRutaElementos.Visibility = ViewStates.Gone;
                _txtViewRutaElementosEstatus.Visibility = ViewStates.Gone;
                _Mascara |= BandejaSteps.Ruta;
            }
            else
            {
                // A new manager is built from the connection string for this single count, which
                // runs on the calling thread. The reference is cleared right after use.
                RutaElementoLocalManager rutaMgr = new RutaElementoLocalManager(ConnectionStringManager.GetConnectionString());
                _txtViewRutaElementos.Text = string.Format(" {0} RutaElementos", rutaMgr.NumeroRutaElementosPendientes());
                rutaMgr = null;
                // Passing 0 for all four sides removes every compound drawable from the label.
                // This happens only while that sync is not busy, so a busy sync keeps whatever
                // drawable the layout gives it.
                if (!GlobalCache.Instance.SyncRutaElemento.IsGralBusy)
                {
                    _txtViewRutaElementos.SetCompoundDrawablesWithIntrinsicBounds(0, 0, 0, 0);
                }
            }

            if (!GlobalCache.Instance.IsSyncEventoReq)
            {
                _txtViewEvento.Visibility = ViewStates.Gone;
                _txtViewEventoEstatus.Visibility = ViewStates.Gone;
                _Mascara |= BandejaSteps.Evento;
            }
            else
            {
                // Same pattern as Ruta: the label is rewritten as " N Eventos" with N from
                // CuentaPendientesEnvio.
                EventoManager eventManager = new EventoManager(ConnectionStringManager.GetConnectionString());
                _txtViewEvento.Text = string.Format(" {0} Eventos", eventManager.CuentaPendientesEnvio());
                eventManager = null;
                if (!GlobalCache.Instance.SyncEventoManager.IsGralBusy)
                {
                    _txtViewEvento.SetCompoundDrawablesWithIntrinsicBounds(0, 0, 0, 0);
                }
            }

            if (!GlobalCache.Instance.IsSyncRegistroDatosReq)
            {
                _txtViewRegistro.Visibility = ViewStates.Gone;
                _txtViewRegistroEstatus.Visibility = ViewStates.Gone;
                _Mascara |= BandejaSteps.RegistroDatos;
            }
            else
            {
                RegistroDatosManager rdMgr = new RegistroDatosManager(ConnectionStringManager.GetConnectionString());
                _txtViewRegistro.Text = string.Format(" {0} Registro Datos", rdMgr.CuentaPendientes());
                rdMgr = null;
                if (!GlobalCache.Instance.SyncRegistroManager.IsGralBusy)
                {
                    _txtViewRegistro.SetCompoundDrawablesWithIntrinsicBounds(0, 0, 0, 0);
                }
            }

            // Tarea Logs
            if (!GlobalCache.Instance.IsSyncTareaLogReq)
            {
                _txtViewTareaLog.Visibility = ViewStates.Gone;
                _txtViewTareaLogEstatus.Visibility = ViewStates.Gone;
                _Mascara |= BandejaSteps.TareaLogSync;
            }
            else
            {
                // The local here is named rmgr, like the ones in the Tarea and Poliza branches;
                // each sits in its own else block, so the names do not clash.
                TareaLogManager rmgr = new TareaLogManager(ConnectionStringManager.GetConnectionString());
                _txtViewTareaLog.Text = string.Format(" {0} Avance Tareas", rmgr.NumeroTareaLogPendientes());
                rmgr = null;
                if (!GlobalCache.Instance.SyncTareaLog.IsGralBusy)
                {
                    _txtViewTareaLog.SetCompoundDrawablesWithIntrinsicBounds(0, 0, 0, 0);
                }
            }

            // Tarea Generales
            if (!GlobalCache.Instance.IsSyncTareaReq)
            {
                _txtViewTarea.Visibility = ViewStates.Gone;
                _txtViewTareaEstatus.Visibility = ViewStates.Gone;
                _Mascara |= BandejaSteps.TareaSync;
            }
            else
            {
                TareaLocalManager rmgr = new TareaLocalManager(ConnectionStringManager.GetConnectionString());
                _txtViewTarea.Text = string.Format(" {0} Tareas", rmgr.NumeroTareaPendientes());
                rmgr = null;
                if (!GlobalCache.Instance.SyncTarea.IsGralBusy)
                {
                    _txtViewTarea.SetCompoundDrawablesWithIntrinsicBounds(0, 0, 0, 0);
                }
            }

            if (!GlobalCache.Instance.IsSyncPolizaReq)
            {
                _txtViewPoliza.Visibility = ViewStates.Gone;
                _txtViewPolizaEstatus.Visibility = ViewStates.Gone;
                _Mascara |= BandejaSteps.PolizaSync;
            }
            else
            {
                PolizaManager rmgr = new PolizaManager(ConnectionStringManager.GetConnectionString());
                _txtViewPoliza.Text = string.Format(" {0} Poliza", rmgr.NumeroPolizasPendientes());
                rmgr = null;
                if (!GlobalCache.Instance.SyncPoliza.IsGralBusy)
                {
                    _txtViewPoliza.SetCompoundDrawablesWithIntrinsicBounds(0, 0, 0, 0);
                }
            }

            // No else branch: when the empresa photo sync is required, its label is left exactly
            // as the layout defines it.
            if (!GlobalCache.Instance.IsSyncFotoEmpresaReq)
            {
                _txtViewEmpresa.Visibility = ViewStates.Gone;
                _txtViewEmpresaEstatus.Visibility = ViewStates.Gone;
                _Mascara |= BandejaSteps.FotoEmpresaSync;
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// The order matters: inflate first so v exists, store and share the activity, bind the
        /// views, and only then fill them.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            v = inflater.Inflate(Resource.Layout.envio_bandeja, container, false);
            activity = (EnvioBaseActivity)this.Activity;
            mgr.Activiy = activity;
            ScreenControl();
            HabilitarOpciones();
            return v;
        }

        /// <summary>
        /// Binds every field by resource id. The Ruta pair uses txtViewRuta and txtViewRutaEstatus,
        /// not ids named after the field. The click handler is attached once per call.
        /// </summary>
        public void ScreenControl()
        {
            _txtViewPoliza = v.FindViewById<TextView>(Resource.Id.txtViewPoliza);
            _txtViewPolizaEstatus = v.FindViewById<TextView>(Resource.Id.txtViewPolizaEstatus);
            _txtViewRegistro = v.FindViewById<TextView>(Resource.Id.txtViewRegistro);
            _txtViewRegistroEstatus = v.FindViewById<TextView>(Resource.Id.txtViewRegistroEstatus);
            _txtViewEvento = v.FindViewById<TextView>(Resource.Id.txtViewEvento);
            _txtViewEventoEstatus = v.FindViewById<TextView>(Resource.Id.txtViewEventoEstatus);
            _txtViewGestion = v.FindViewById<TextView>(Resource.Id.txtViewGestion);
            _txtViewGestionEstatus = v.FindViewById<TextView>(Resource.Id.txtViewGestionEstatus);
            _txtViewCierre = v.FindViewById<TextView>(Resource.Id.txtViewCierre);
            _txtViewCierreEstatus = v.FindViewById<TextView>(Resource.Id.txtViewCierreEstatus);
            _txtViewParcial = v.FindViewById<TextView>(Resource.Id.txtViewParcial);
            _txtViewParcialEstatus = v.FindViewById<TextView>(Resource.Id.txtViewParcialEstatus);
            _txtViewTarea = v.FindViewById<TextView>(Resource.Id.txtViewTarea);
            _txtViewTareaEstatus = v.FindViewById<TextView>(Resource.Id.txtViewTareaEstatus);
            _txtViewTareaLog = v.FindViewById<TextView>(Resource.Id.txtViewTareaLog);
            _txtViewTareaLogEstatus = v.FindViewById<TextView>(Resource.Id.txtViewTareaLogEstatus);
            _txtViewRutaElementos = v.FindViewById<TextView>(Resource.Id.txtViewRuta);
            _txtViewRutaElementosEstatus = v.FindViewById<TextView>(Resource.Id.txtViewRutaEstatus);
            _txtViewEmpresa = v.FindViewById<TextView>(Resource.Id.txtViewEmpresa);
            _txtViewEmpresaEstatus = v.FindViewById<TextView>(Resource.Id.txtViewEmpresaEstatus);
            _btnStart = v.FindViewById<Button>(Resource.Id.btnStart);
            _btnStart.Click += new EventHandler(_btnStart_Click);

        }

        /// <summary>
        /// Works as a toggle on mgr.IsStarted: a tap while not started begins a run with the
        /// current mask, and a tap while started stops it.
        /// </summary>
        void _btnStart_Click(object sender, EventArgs e)
        {
            if (!mgr.IsStarted)
            {
                // Listeners are cleared before the new run starts. The progress handler is
                // attached only after StartRutaElemento returns, so only progress reported after
                // that point reaches the status lines.
                mgr.UnregisterListeners();
                mgr.StartRutaElemento(_Mascara);
                mgr.OnStepProgressReported += new EnvioBandejaManager.StepProgressReportedEventHandler(mgr_OnStepProgressReported);
            }
            else
            {
                mgr.StopSync();
            }
        }

        /// <summary>
        /// Turns the step value carried in ea.Total into a status word; any value without a case
        /// gives an empty string.
        /// </summary>
        private string GetString(SincronizacionStep estado)
        {
            string txt = string.Empty;

            switch (estado)
            {
                case SincronizacionStep.Init:
                    txt = "Inicio";
                    break;
                case SincronizacionStep.Enviando:
                    txt = "Enviando";
                    break;
                case SincronizacionStep.Fin:
                    txt = "Fin";
                    break;
                default:
                    break;
            }

            return txt;
        }

        /// <summary>
        /// Turns the result state into a word. Inicial and any value without a case both give an
        /// empty string, and Correcto gives "Exito".
        /// </summary>
        private string GetString(Midazo.WMobile.Estado estado)
        {
            string txt = string.Empty;

            switch (estado)
            {
                case Midazo.WMobile.Estado.Inicial:
                    txt = string.Empty;
                    break;
                case Midazo.WMobile.Estado.Fin:
                    txt = "Fin";
                    break;
                case Midazo.WMobile.Estado.Correcto:
                    txt = "Exito";
                    break;
            }

            return txt;
        }

        /// <summary>
        /// Picks the status view for the reported step and writes "&lt;step&gt; - &lt;state&gt;",
        /// for example Total Enviando with Estado Correcto gives "Enviando - Exito". Each write is
        /// posted with RunOnUiThread, so the TextView is changed on the UI thread whatever thread
        /// raises the event.
        /// </summary>
        private void mgr_OnStepProgressReported(object sender, SyncBandejaProgressEventArgs ea)
        {
            // Matches a single exact flag only; Init, a combined flag value or any other step
            // falls through to default and changes nothing.
            switch (ea.Step)
            {
                case BandejaSteps.RegistroDatos:
                    ((Activity)activity).RunOnUiThread(() => _txtViewRegistroEstatus.Text = string.Format("{0} - {1}", GetString(ea.Total), GetString(ea.Estado)));
                    break;
                case BandejaSteps.Evento:
                    ((Activity)activity).RunOnUiThread(() => _txtViewEventoEstatus.Text = string.Format("{0} - {1}", GetString(ea.Total), GetString(ea.Estado)));
                    break;
                case BandejaSteps.Gestion:
                    ((Activity)activity).RunOnUiThread(() => _txtViewGestionEstatus.Text = string.Format("{0} - {1}", GetString(ea.Total), GetString(ea.Estado)));
                    break;
                case BandejaSteps.Cierre:
                    ((Activity)activity).RunOnUiThread(() => _txtViewCierreEstatus.Text = string.Format("{0} - {1}", GetString(ea.Total), GetString(ea.Estado)));
                    break;
                case BandejaSteps.Parcial:
                    ((Activity)activity).RunOnUiThread(() => _txtViewParcialEstatus.Text = string.Format("{0} - {1}", GetString(ea.Total), GetString(ea.Estado)));
                    break;
                case BandejaSteps.TareaSync:
                    ((Activity)activity).RunOnUiThread(() => _txtViewTareaEstatus.Text = string.Format("{0} - {1}", GetString(ea.Total), GetString(ea.Estado)));
                    break;
                case BandejaSteps.TareaLogSync:
                    ((Activity)activity).RunOnUiThread(() => _txtViewTareaLogEstatus.Text = string.Format("{0} - {1}", GetString(ea.Total), GetString(ea.Estado)));
                    break;
                case BandejaSteps.Ruta:
                    ((Activity)activity).RunOnUiThread(() => _txtViewRutaElementosEstatus.Text = string.Format("{0} - {1}", GetString(ea.Total), GetString(ea.Estado)));
                    break;
                case BandejaSteps.PolizaSync:
                    ((Activity)activity).RunOnUiThread(() => _txtViewPolizaEstatus.Text = string.Format("{0} - {1}", GetString(ea.Total), GetString(ea.Estado)));
                    break;
                case BandejaSteps.FotoEmpresaSync:
                    ((Activity)activity).RunOnUiThread(() => _txtViewEmpresaEstatus.Text = string.Format("{0} - {1}", GetString(ea.Total), GetString(ea.Estado)));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Detaches the manager's listeners when the fragment is destroyed, the same call the start
        /// button makes before each run.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            mgr.UnregisterListeners();            
            
        }
    }
}
