/*
 * Shows the progress of sending one closure record through the SyncCierre service passed to the
 * constructor. OnCreateView inflates the sync layout, finds the views and hooks the host
 * activity's back and menu buttons. It also subscribes to the service's events and loads the ok
 * and no icons. StartEnvio then queues the service's Enviar on a thread-pool thread, so events
 * reach the handlers off the UI thread. Handlers that touch a view post their work through
 * RunOnUiThread, while the color and status handlers only update the current route. StartEnvio
 * relies on OnCreateView having run, and the back button removes the subscriptions and finishes
 * the activity.
 */
using Android.Graphics.Drawables;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.OS;
using VELRENIA.Business;
using Midazo.Mobile.Business;
using Midazo.WMobile;
using VELRENIA.Envio.Cobranza;
using System;
using System.Threading;
using Java.Util;
using Java.Lang;

namespace VELRENIA {
    public class EnvioCierre : Android.Support.V4.App.Fragment {
        public delegate void ClearPictureBox();
        private delegate void SetPictures(EstadoEnvio status, Midazo.WMobile.Estado estado);
        public delegate void UpdateText(ResourceBundle.Control control, string text);
        public delegate void UpdateCursor();
        /// <summary>
        /// Sync service supplied by the constructor; its events drive every progress view on this
        /// screen.
        /// </summary>
        SyncCierre servicio;

        /// <summary>
        /// Backing value of PrintAllowed, copied into enablePrint when the view is created and
        /// again whenever the property is set.
        /// </summary>
        private bool _PrintAllowed;
        private VELRENIA.Clases.Cobranza.Cierre CierreEnviar;
        Drawable imageNo;
        Drawable imageOk;
        VELRENIA.Clases.Rutas.RutaElemento rElemento;
        /// <summary>
        /// Host activity, taken by cast in screenControl, so the fragment must be attached to an
        /// EnvioBaseActivity or the cast throws.
        /// </summary>
        EnvioBaseActivity activity;
        View v;

        /// <summary>
        /// Step icons, one per EstadoEnvio value handled by SetImages; ClearBoxes hides them and a
        /// step report shows them again.
        /// </summary>
        public ImageView webService;
        public ImageView catalogos;
        public ImageView cargaDatos;
        public ImageView registro;
        public ImageView archivos;
        public ImageView folioLocal;
        public ImageView idSistema;

        bool enablePrint;
        bool enableBack;
        private TextView labelService;
        private TextView labelLoad;
        private TextView labelExtraCat;
        private TextView labelHeader;
        private TextView labelImage;
        private TextView labelFolioLocal;
        private TextView labelNumeroFolio;
        private TextView labelProgresoGeneral;

        public EnvioCierre(SyncCierre syncManager) {
            this.servicio = syncManager;
        }

        /// <summary>
        /// screenControl runs first because it sets activity, which LoadImages needs for its
        /// resources, and the views must exist before any event handler writes to them.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState) {

            v = inflater.Inflate(Resource.Layout.sincroGeneral, container, false);
            screenControl();
            RegisterEvents();
            LoadImages();
            enablePrint = _PrintAllowed;
            return v;
        }

        public void screenControl() {
            activity = (EnvioBaseActivity)Activity;
            // Each call adds another handler to the activity's buttons, so running screenControl
            // twice would run the exit handler twice per click.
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

        private void RegisterEvents() {
            servicio.OnProgressReported += new Midazo.Mobile.Business.SyncBase.ProgressReported(servicio_OnProgressReported);
            servicio.OnFileProgressReported += new Midazo.Mobile.Business.SyncBase.FileProgressReported(servicio_OnFileProgressReported);
            servicio.OnIdReceived += new Midazo.Mobile.Business.SyncBase.IdReceived(servicio_OnIdReceived);
            servicio.OnColorChanged += new Midazo.Mobile.Business.SyncBase.ColorChanged(servicio_OnColorReceived);
            servicio.OnEstatusChanged += new Midazo.Mobile.Business.SyncBase.ColorChanged(servicio_OnEstatusChanged);
            servicio.OnGeneralProgress += new SyncBase.SyncGeneralProgressEventHandler(servicio_OnGeneralProgress);
        }

        /// <summary>
        /// Removing with new delegate instances works because delegates compare equal when they
        /// share the same target and method.
        /// </summary>
        private void UnRegisterEvents() {
            servicio.OnProgressReported -= new Midazo.Mobile.Business.SyncBase.ProgressReported(servicio_OnProgressReported);
            servicio.OnFileProgressReported -= new Midazo.Mobile.Business.SyncBase.FileProgressReported(servicio_OnFileProgressReported);
            servicio.OnIdReceived -= new Midazo.Mobile.Business.SyncBase.IdReceived(servicio_OnIdReceived);
            servicio.OnColorChanged -= new Midazo.Mobile.Business.SyncBase.ColorChanged(servicio_OnColorReceived);
            servicio.OnEstatusChanged -= new Midazo.Mobile.Business.SyncBase.ColorChanged(servicio_OnEstatusChanged);
            servicio.OnGeneralProgress -= new SyncBase.SyncGeneralProgressEventHandler(servicio_OnGeneralProgress);
        }

        private void LoadImages() {
            imageOk = activity.Resources.GetDrawable(Resource.Drawable.ok);
            imageNo = activity.Resources.GetDrawable(Resource.Drawable.no);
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

        void menuItemImprimir_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// Unsubscribes before finishing so the service no longer calls into this fragment once its
        /// activity is gone.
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

        /// <summary>
        /// Sets the icon for the reported step and shows it: for example Catalogo with Estado.OK
        /// gives catalogos the ok icon, any other Estado gives the no icon, and a status outside
        /// these five cases changes nothing.
        /// </summary>
        void SetImages(EstadoEnvio status, Midazo.WMobile.Estado estado) {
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

        public bool PrintAllowed {
            get { return _PrintAllowed; }
            set {
                _PrintAllowed = value;
                enablePrint = _PrintAllowed;
            }
        }

        public void SetPrinterData(VELRENIA.Clases.Rutas.RutaElemento rutaElemento) {
            this.rElemento = rutaElemento;
        }

        /// <summary>
        /// Called on the thread that raises the event, without RunOnUiThread, because it updates
        /// route data rather than views.
        /// </summary>
        void servicio_OnColorReceived(int color, int idRutaElemento) {
            Midazo.Mobile.Business.DataStore.Instance.CurrentRuta.UpdateColor(color, idRutaElemento);
        }

        void servicio_OnDone() {
        }

        void servicio_OnEstatusChanged(int estatus, int idRutaElemento) {
            Midazo.Mobile.Business.DataStore.Instance.CurrentRuta.UpdateEstatus(estatus, idRutaElemento);
        }

        /// <summary>
        /// With cuenta 3 and total 10 the label reads "Imagenes: 3/10".
        /// </summary>
        void servicio_OnFileProgressReported(int cuenta, int total) {
            activity.RunOnUiThread(() => {
                string texto = string.Format("{2}: {0}/{1}", cuenta, total, "Imagenes");
                labelImage.Text = texto;
            });
        }

        /// <summary>
        /// The counter label always updates, e.g. to 2/5. While Cuenta differs from Total the icons
        /// are also cleared so the next record starts blank, and at 5/5 they stay showing the last
        /// record's result. Both posts run on the UI thread in the order queued.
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
        /// Shows the id the service received for the sent record next to the system-id label text.
        /// </summary>
        void servicio_OnIdReceived(int id) {
            activity.RunOnUiThread(() => {
                string texto = string.Format("{0}: {1}", activity.Resources.GetString(Resource.String.sync_SyncReceipSystemId), id);
                labelNumeroFolio.Text = texto;
            });
        }

        void servicio_OnProgressReported(EstadoEnvio status, Midazo.WMobile.Estado estado) {
            activity.RunOnUiThread(() => {
                SetImages(status, estado);
            });
        }

        /// <summary>
        /// Needs the fragment attached and its view created, since it reads Resources and writes
        /// labelFolioLocal; any failure here is reported and closes the activity instead of
        /// starting the send.
        /// </summary>
        internal void StartEnvio(VELRENIA.Clases.Cobranza.Cierre registroDatos) {
            try {
                this.enableBack = true;
                this.CierreEnviar = registroDatos;
                // The N format gives 32 hex digits with no hyphens, so Substring(22, 10) shows the
                // last 10 of them as the local folio.
                string folioLocalText = registroDatos.UniqueId.ToString("N");
                labelFolioLocal.Text = string.Format("{0}: {1}", Resources.GetString(Resource.String.sync_SyncReceipLocalId), folioLocalText.Substring(folioLocalText.Length - 10, 10));
                servicio.Accion = LogAccion.Envio;
                servicio.IsOnWiFi = this.activity.DetectNetwork();
                // Enviar receives the record as its state object and runs on a pool thread, so
                // this method returns at once and progress arrives only through the events.
                ThreadPool.QueueUserWorkItem(new WaitCallback(servicio.Enviar), registroDatos);
            } catch (System.Exception ex) {
                new Notificacion().Notifica("Error al iniciar sincronización: " + ex.Message);
                activity.Finish();
            }
        }
    }
}
