/*
 * Sends one collection visit, or starts a general sync, while showing step-by-step progress, and
 * prints a receipt for the visit on request. The constructor stores the sync type and a visit id.
 * OnCreateView takes the shared SyncGestion manager from GlobalCache, wires the views and the
 * activity's back and menu buttons, subscribes to the manager's events and loads the icons. It
 * then calls StartGeneralSync for SyncType.General, or otherwise loads the stored visit by id and
 * sends it. Sending loads the local print templates and queues the manager's Enviar on a
 * thread-pool thread, with the event handlers posting view changes back through RunOnUiThread. The
 * print button reloads the sent visit with its account, route element and route, fills the first
 * template and passes the text to the activity's sendPrint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using VELRENIA;
using VELRENIA.Business;
using VELRENIA.Business.Impresion;
using Midazo.Mobile.Business;
using Midazo.WMobile;
using System.Threading;
using VELRENIA.Envio.Cobranza;

namespace VELRENIA {
    [Activity(Label = "EnvioGestion")]
    public partial class EnvioGestion : Android.Support.V4.App.Fragment {

        View v;
        /// <summary>
        /// Shared manager from GlobalCache rather than a per-screen instance, so handlers added
        /// here stay on it until UnRegisterEvents removes them.
        /// </summary>
        SyncGestion servicio;

        /// <summary>
        /// Id of the visit to load and send; used only when the type is not SyncType.General.
        /// </summary>
        private readonly int _IdEnviar;
        /// <summary>
        /// Null until StartEnvio loads it through CargarFormatosPlantillas; the print handler does
        /// nothing while it is null or empty.
        /// </summary>
        private List<VELRENIA.Clases.Cobranza.CuentaPlantilla> _PlantillasDisponibles;
        private bool _PrintAllowed;
        private VELRENIA.Clases.Cobranza.Gestion _currentGestion;
        /// <summary>
        /// Visit handed to the service; the print handler reloads the full record from it.
        /// </summary>
        private VELRENIA.Clases.Cobranza.Gestion gestionEnviar;
        private Drawable imageNo;
        private Drawable imageOk;
        private EnvioBaseActivity activity;
        private bool enableBack;
        private bool enablePrint;
        private TextView labelFolioLocal;
        private TextView labelImage;
        private TextView labelNumeroFolio;
        private TextView labelProgresoGeneral;

        private readonly SyncType _Type;

        public ImageView webService;
        public ImageView catalogos;
        public ImageView cargaDatos;
        public ImageView registro;
        public ImageView archivos;
        public ImageView folioLocal;
        public ImageView idSistema;

        public EnvioGestion(SyncType type, int idEnviar) {
            _Type = type;
            _IdEnviar = idEnviar;
        }

        /// <summary>
        /// screenControl must run first because it sets activity and servicio, which RegisterEvents
        /// and LoadImages use; events are subscribed before the send starts so no early progress
        /// report is missed.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState) {
            v = inflater.Inflate(Resource.Layout.sincroGeneral, container, false);
            screenControl();
            RegisterEvents();
            LoadImages();
            enableBack = _PrintAllowed;
            if (_Type == SyncType.General) {
                StartGeneralSync();

            } else {
                StartEnvio(_IdEnviar);
            }
            return v;
        }

        public void screenControl() {
            activity = (EnvioBaseActivity)Activity;
            servicio = GlobalCache.Instance.SyncGestionManager;
            activity.back.Click += menuItemSalir_Click;
            activity.menu.Click += menuItemImprimir_Click;

            webService = v.FindViewById<ImageView>(Resource.Id.progreso_synchronizingWebserviceImage);
            catalogos = v.FindViewById<ImageView>(Resource.Id.progreso_synchronizingCatalogImage);
            cargaDatos = v.FindViewById<ImageView>(Resource.Id.progreso_synchronizingLoadImage);
            registro = v.FindViewById<ImageView>(Resource.Id.progreso_synchronizingRegisterImage);
            archivos = v.FindViewById<ImageView>(Resource.Id.progreso_synchronizingExtraCatImage);
            labelImage = v.FindViewById<TextView>(Resource.Id.progreso_synchronizingImage);
            labelFolioLocal = v.FindViewById<TextView>(Resource.Id.progreso_synchronizingFolioLocalLabel);
            labelNumeroFolio = v.FindViewById<TextView>(Resource.Id.progreso_synchronizingFolioSistemaLabel);
            labelProgresoGeneral = v.FindViewById<TextView>(Resource.Id.progreso_synchronizingGeneral);
        }

        /// <summary>
        /// Reads every template from the local catalog; ToList materialises the result so Count can
        /// be checked, and an empty catalog turns enablePrint off.
        /// </summary>
        private void CargarFormatosPlantillas() {
            // busca lo disponible en catalogo local
            VELRENIA.Data.Managers.Cobranza.CuentaPlantillaManager plantillaManager = new VELRENIA.Data.Managers.Cobranza.CuentaPlantillaManager(ConnectionStringManager.GetConnectionString());
            _PlantillasDisponibles = plantillaManager.Load().ToList();
            if (_PlantillasDisponibles.Count == 0) {
                enablePrint = false;
            }
        }

        private void ClearBoxes() {
            webService.Visibility = ViewStates.Gone;
            catalogos.Visibility = ViewStates.Gone;
            cargaDatos.Visibility = ViewStates.Gone;
            registro.Visibility = ViewStates.Gone;
            archivos.Visibility = ViewStates.Gone;
            labelImage.Text = activity.Resources.GetString(Resource.String.sync_StartingSynchronizationLabel);
            labelNumeroFolio.Text = string.Empty;
        }

        private void LoadImages() {
            imageOk = activity.Resources.GetDrawable(Resource.Drawable.ok);
            imageNo = activity.Resources.GetDrawable(Resource.Drawable.no);
        }

        void menuItemImprimir_Click(object sender, EventArgs e) {
            // Returns silently when no templates were loaded, which includes the case where no
            // send has started yet.
            if (_PlantillasDisponibles == null || _PlantillasDisponibles.Count == 0) {
                return;
            }
            VELRENIA.Data.Managers.Cobranza.GestionManager gManager = new VELRENIA.Data.Managers.Cobranza.GestionManager(ConnectionStringManager.GetConnectionString());
            VELRENIA.Data.Managers.Cobranza.CuentaManager cuentaManager = new VELRENIA.Data.Managers.Cobranza.CuentaManager(ConnectionStringManager.GetConnectionString());
            VELRENIA.Data.Managers.RutaElementoManager rutaElementoManager = new VELRENIA.Data.Managers.RutaElementoManager(ConnectionStringManager.GetConnectionString());
            VELRENIA.Data.Managers.RutaManager rutaManager = new VELRENIA.Data.Managers.RutaManager(ConnectionStringManager.GetConnectionString());
            // Reloads the full visit from the one that was sent, so the receipt has every field it
            // needs.
            VELRENIA.Clases.Cobranza.Gestion generaReporte = gManager.LoadTotal(gestionEnviar);
            // The account and route element come from the ids on the reloaded visit, and the
            // element's Ruta is filled in separately from its IdRuta so the print manager receives
            // the route as well.
            VELRENIA.Clases.Cobranza.Cuenta cuenta = cuentaManager.LoadTotal(generaReporte.IdCuenta);
            VELRENIA.Clases.Rutas.RutaElemento rutaElemento = rutaElementoManager.Load(generaReporte.IdRutaElemento);
            rutaElemento.Ruta = rutaManager.Load(rutaElemento.IdRuta);

            // Both branches take the first template, so with three templates loaded the id at
            // index 0 is used.
            int idPlantilla = 0;
            if (_PlantillasDisponibles.Count > 1) {
                //COMO EN ANDROID SIEMPRE LO MANDO IMPRIMIR DESDE LA GESTION DEBE QUEDARSE UNA SOLA PLANTILLA Y NO MOSTRAR NADA
                idPlantilla = _PlantillasDisponibles[0].Id;
            } else {
                idPlantilla = _PlantillasDisponibles[0].Id;
            }
            GestionPrintManager g = new GestionPrintManager(rutaElemento, cuenta, generaReporte);
            // The working folder is set before Generador builds the text from the chosen template;
            // the result then passes through ImprimeFormato2 before the activity sends it to the
            // printer.
            g.WorkingFolder = GlobalCache.Instance.CuentasPath;
            string lines = g.Generador(idPlantilla);
            lines = g.ImprimeFormato2(lines, true, 24);
            activity.sendPrint(lines);
        }

        /// <summary>
        /// Drops the subscriptions to the shared manager before finishing, otherwise it would keep
        /// calling into this fragment after the activity closes.
        /// </summary>
        private void menuItemSalir_Click(object sender, EventArgs e) {
            UnRegisterEvents();
            if (imageNo != null) {
                imageNo = null;
            }
            if (imageOk != null) {
                imageOk = null;
            }
            activity.Finish();
        }

        private void RegisterEvents() {
            servicio.OnProgressReported += new SyncBase.ProgressReported(servicio_OnProgressReported);
            servicio.OnFileProgressReported += new SyncBase.FileProgressReported(servicio_OnFileProgressReported);
            servicio.OnIdReceived += new SyncBase.IdReceived(servicio_OnIdReceived);
            servicio.OnColorChanged += new SyncBase.ColorChanged(servicio_OnColorReceived);
            servicio.OnEstatusChanged += new SyncBase.ColorChanged(servicio_OnEstatusChanged);
            servicio.OnGeneralProgress += new SyncBase.SyncGeneralProgressEventHandler(servicio_OnGeneralProgress);
        }

        /// <summary>
        /// Runs on the thread raising the event and changes only route data, so it skips
        /// RunOnUiThread.
        /// </summary>
        void servicio_OnColorReceived(int color, int idRutaElemento) {
            DataStore.Instance.CurrentRuta.UpdateColor(color, idRutaElemento);
        }

        void servicio_OnDone() {
        }

        void servicio_OnEstatusChanged(int estatus, int idRutaElemento) {
            DataStore.Instance.CurrentRuta.UpdateEstatus(estatus, idRutaElemento);
        }

        /// <summary>
        /// Shows image upload progress, e.g. "Imagenes: 4/7".
        /// </summary>
        private void servicio_OnFileProgressReported(int cuenta, int total) {
            activity.RunOnUiThread(() => {
                string texto = string.Format("{2}: {0}/{1}", cuenta, total, "Imagenes");
                labelImage.Text = texto;
            });
        }

        /// <summary>
        /// Updates the overall count label and, until Cuenta reaches Total, hides the step icons so
        /// each new record starts blank; both updates are posted to the UI thread in order.
        /// </summary>
        void servicio_OnGeneralProgress(object sender, SyncGeneralProgressEventArgs fe) {
            activity.RunOnUiThread(() => {
                string texto = string.Format("{2}: {0}/{1}", fe.Cuenta, fe.Total, activity.Resources.GetString(Resource.String.sync_SyncProgress));
                labelProgresoGeneral.Text = texto;
            });
            if (fe.Cuenta != fe.Total) {
                activity.RunOnUiThread(() => {
                    ClearBoxes();
                });
            }
        }

        /// <summary>
        /// Shows the id returned for the sent visit beside the system-id label text.
        /// </summary>
        void servicio_OnIdReceived(int id) {
            activity.RunOnUiThread(() => {
                string texto = string.Format("{0}: {1}", activity.Resources.GetString(Resource.String.sync_SyncReceipSystemId), id);
                labelNumeroFolio.Text = texto;
            });
        }

        /// <summary>
        /// Marshals the step report to the UI thread before SetImages touches the icons.
        /// </summary>
        void servicio_OnProgressReported(EstadoEnvio status, Estado estado) {
            activity.RunOnUiThread(() => {
                SetImages(status, estado);
            });
        }

        /// <summary>
        /// Estado.OK shows the ok icon and any other value the no icon for the named step, which
        /// becomes visible; an unlisted status leaves every icon as it is.
        /// </summary>
        void SetImages(EstadoEnvio status, Estado estado) {
            switch (status) {
                case EstadoEnvio.WebService:
                    webService.SetImageDrawable(estado == Estado.OK ? imageOk : imageNo);
                    webService.Visibility = ViewStates.Visible;
                    break;
                case EstadoEnvio.Catalogo:
                    catalogos.SetImageDrawable(estado == Estado.OK ? imageOk : imageNo);
                    catalogos.Visibility = ViewStates.Visible;
                    break;
                case EstadoEnvio.CargaDatos:
                    cargaDatos.SetImageDrawable(estado == Estado.OK ? imageOk : imageNo);
                    cargaDatos.Visibility = ViewStates.Visible;
                    break;
                case EstadoEnvio.Registro:
                    registro.SetImageDrawable(estado == Estado.OK ? imageOk : imageNo);
                    registro.Visibility = ViewStates.Visible;
                    break;
                case EstadoEnvio.Archivo:
                    archivos.SetImageDrawable(estado == Estado.OK ? imageOk : imageNo);
                    archivos.Visibility = ViewStates.Visible;
                    break;
            }
        }

        /// <summary>
        /// Loads the stored visit by its id so the service gets it and the local receipt shown
        /// comes from its UniqueId.
        /// </summary>
        private void StartEnvio(int idEnviar) {
            // A Gestion with only Id set acts as the lookup key for LoadTotal.
            VELRENIA.Data.Managers.Cobranza.GestionManager gManager = new VELRENIA.Data.Managers.Cobranza.GestionManager(ConnectionStringManager.GetConnectionString());
            VELRENIA.Clases.Cobranza.Gestion enviar = gManager.LoadTotal(new Clases.Cobranza.Gestion() { Id = idEnviar });
            StartEnvio(enviar);
        }

        /// <summary>
        /// New delegate instances still remove the earlier handlers because delegate equality
        /// compares target and method.
        /// </summary>
        private void UnRegisterEvents() {
            servicio.OnProgressReported -= new SyncBase.ProgressReported(servicio_OnProgressReported);
            servicio.OnFileProgressReported -= new SyncBase.FileProgressReported(servicio_OnFileProgressReported);
            servicio.OnIdReceived -= new SyncBase.IdReceived(servicio_OnIdReceived);
            servicio.OnColorChanged -= new SyncBase.ColorChanged(servicio_OnColorReceived);
            servicio.OnEstatusChanged -= new SyncBase.ColorChanged(servicio_OnEstatusChanged);
            servicio.OnGeneralProgress -= new SyncBase.SyncGeneralProgressEventHandler(servicio_OnGeneralProgress);
        }

        /// <summary>
        /// Templates are loaded before the send is queued so printing is possible once the record
        /// is on its way; the local folio label shows the last 10 of the 32 hex digits of UniqueId
        /// in N format.
        /// </summary>
        internal void StartEnvio(VELRENIA.Clases.Cobranza.Gestion registroDatos) {
            this.enableBack = true;
            this.gestionEnviar = registroDatos;
            string folioLocalText = registroDatos.UniqueId.ToString("N");
            labelFolioLocal.Text = string.Format("{0}: {1}", Resources.GetString(Resource.String.sync_SyncReceipLocalId), folioLocalText.Substring(folioLocalText.Length - 10, 10));
            CargarFormatosPlantillas();
            servicio.Accion = LogAccion.Envio;
            servicio.IsOnWiFi = this.activity.DetectNetwork();
            // Enviar gets the visit as its state object on a pool thread, so OnCreateView returns
            // without waiting for the send.
            ThreadPool.QueueUserWorkItem(new WaitCallback(servicio.Enviar), registroDatos);
        }
    }
}
