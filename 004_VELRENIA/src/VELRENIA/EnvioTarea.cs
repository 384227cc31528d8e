/*
 * Shows and drives the upload of one task, or a general sync, on a shared send screen.
 * OnCreateView wires up the views, subscribes to the task sync service taken from the global cache
 * and loads the tick and cross images. It then starts the work, and the service runs on a
 * thread-pool thread. The service reports back through events raised off the UI thread: view
 * updates are posted with RunOnUiThread, while colour and status changes go straight to the
 * current route in the data store. The back button removes every subscription before finishing the
 * host activity.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Midazo.WMobile;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Clases.Rutas;
using VELRENIA.Envio.Cobranza;
using Midazo.Mobile.Business.Clases.Tareas;

namespace VELRENIA
{
    [Activity(Label = "EnvioTarea")]
    public partial class EnvioTarea : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Task id to send; it is used only when _Type is not General.
        /// </summary>
        private readonly int _IdEnviar;
        /// <summary>
        /// Set at construction: General starts StartGeneralSync, and any other value sends the task
        /// with _IdEnviar.
        /// </summary>
        private readonly SyncType _Type;
        private EnvioBaseActivity activity;
        public ImageView archivos;
        public ImageView cargaDatos;
        public ImageView catalogos;
        private Cuenta cuenta;
        private bool enableBack;
        private bool enablePrint;
        public ImageView folioLocal;
        public ImageView idSistema;
        /// <summary>
        /// Cross and tick drawables, loaded once in LoadImages and cleared when leaving the screen.
        /// </summary>
        private Drawable imageNo;
        private Drawable imageOk;
        private TextView labelFolioLocal;
        private TextView labelImage;
        private TextView labelNumeroFolio;
        private TextView labelProgresoGeneral;
        private List<CuentaPlantilla> _PlantillasDisponibles;
        private bool _PrintAllowed;
        public ImageView registro;
        private RutaElemento rElemento;
        private View v;
        public ImageView webService;

        /// <summary>
        /// The task most recently handed to StartEnvio.
        /// </summary>
        private Midazo.Mobile.Business.Clases.Tareas.Tarea tareaEnviar;
        /// <summary>
        /// Shared sync instance from the global cache, so handlers added here stay attached until
        /// UnRegisterEvents removes them.
        /// </summary>
        private Business.SyncTarea servicio;

        public EnvioTarea(SyncType type, int idEnviar)
        {
            _Type = type;
            _IdEnviar = idEnviar;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // screenControl must run first: it sets activity and servicio, which RegisterEvents
            // and LoadImages both use.
            v = inflater.Inflate(Resource.Layout.Envio, container, false);
            screenControl();
            RegisterEvents();
            LoadImages();
            // On the single-send path, StartEnvio overwrites this with true.
            enableBack = _PrintAllowed;
            if (_Type == SyncType.General)
            {
                StartGeneralSync();
            }
            else
            {
                StartEnvio(_IdEnviar);
            }
            return v;
        }

        public void screenControl()
        {
            // The host must be an EnvioBaseActivity, or this cast throws.
            activity = (EnvioBaseActivity)Activity;
            servicio = Midazo.Mobile.Business.GlobalCache.Instance.SyncTarea;

            activity.back.Click += menuItemSalir_Click;
            webService = v.FindViewById<ImageView>(Resource.Id.imgEnvioWebService);
            catalogos = v.FindViewById<ImageView>(Resource.Id.imgEnvioCatalogos);
            cargaDatos = v.FindViewById<ImageView>(Resource.Id.imgEnvioCargaDatos);
            registro = v.FindViewById<ImageView>(Resource.Id.imgEnvioRegistro);
            archivos = v.FindViewById<ImageView>(Resource.Id.imgEnvioArchivos);

            labelImage = v.FindViewById<TextView>(Resource.Id.textViewImage);
            labelFolioLocal = v.FindViewById<TextView>(Resource.Id.textViewFolioLocal);
            labelNumeroFolio = v.FindViewById<TextView>(Resource.Id.textViewIdSistema);
            labelProgresoGeneral = v.FindViewById<TextView>(Resource.Id.textViewProgresoGeneral);
        }

        private void ClearBoxes()
        {
            webService.Visibility = ViewStates.Gone;
            catalogos.Visibility = ViewStates.Gone;
            cargaDatos.Visibility = ViewStates.Gone;
            registro.Visibility = ViewStates.Gone;
            archivos.Visibility = ViewStates.Gone;
            labelImage.Text = activity.Resources.GetString(Resource.String.lblEnvioLocal);
            labelNumeroFolio.Text = string.Empty;
        }

        private void LoadImages()
        {
            imageOk = activity.Resources.GetDrawable(Resource.Drawable.tic);
            imageNo = activity.Resources.GetDrawable(Resource.Drawable.x);
        }

        /// <summary>
        /// Unsubscribes before finishing, because the service outlives this fragment and would
        /// otherwise keep calling its handlers.
        /// </summary>
        private void menuItemSalir_Click(object sender, EventArgs e)
        {
            UnRegisterEvents();
            if (imageNo != null)
            {
                imageNo = null;
            }
            if (imageOk != null)
            {
                imageOk = null;
            }
            activity.Finish();
        }

        private void RegisterEvents()
        {
            servicio.OnProgressReported += servicio_OnProgressReported;
            servicio.OnFileProgressReported += servicio_OnFileProgressReported;
            servicio.OnIdReceived += servicio_OnIdReceived;
            servicio.OnColorChanged += servicio_OnColorReceived;
            servicio.OnEstatusChanged += servicio_OnEstatusChanged;
            servicio.OnGeneralProgress += servicio_OnGeneralProgress;
        }

        /// <summary>
        /// Runs on the thread that raised the event and touches no views, so it is not posted to
        /// the UI thread.
        /// </summary>
        private void servicio_OnColorReceived(int color, int idRutaElemento)
        {
            Midazo.Mobile.Business.DataStore.Instance.CurrentRuta.UpdateColor(color, idRutaElemento);
        }

        private void servicio_OnDone()
        {
        }

        private void servicio_OnEstatusChanged(int estatus, int idRutaElemento)
        {
            Midazo.Mobile.Business.DataStore.Instance.CurrentRuta.UpdateEstatus(estatus, idRutaElemento);
        }

        /// <summary>
        /// Raised from the worker thread, so the label update is posted to the UI thread; for
        /// example, 3 of 10 shows "Imagenes: 3/10".
        /// </summary>
        private void servicio_OnFileProgressReported(int cuenta, int total)
        {
            activity.RunOnUiThread(delegate
            {
                var label = string.Format("{2}: {0}/{1}", cuenta, total, "Imagenes");
                labelImage.Text = label;
            });
        }

        /// <summary>
        /// The counter label is updated on every report, and the icons are reset only between
        /// items.
        /// </summary>
        private void servicio_OnGeneralProgress(object sender, Midazo.Mobile.Business.SyncGeneralProgressEventArgs fe)
        {
            activity.RunOnUiThread(delegate
            {
                var label = string.Format("{2}: {0}/{1}", fe.Cuenta, fe.Total, activity.Resources.GetString(Resource.String.lblGeneral));
                labelProgresoGeneral.Text = label;
            });
            // While items remain (for example, 2 of 5), the five icons are hidden for the next
            // item. At 5 of 5, the last item's results stay visible.
            if (fe.Cuenta != fe.Total)
            {
                // Posted after the label update, so both run on the UI thread in that order.
                activity.RunOnUiThread(delegate { ClearBoxes(); });
            }
        }

        private void servicio_OnIdReceived(int id)
        {
            activity.RunOnUiThread(delegate
            {
                var label = string.Format("{0}: {1}", activity.Resources.GetString(Resource.String.lblServidor), id);
                labelNumeroFolio.Text = label;
            });
        }

        /// <summary>
        /// Moves each step report to the UI thread before any icon is changed.
        /// </summary>
        private void servicio_OnProgressReported(Midazo.Mobile.Business.EstadoEnvio status, Estado estado)
        {
            activity.RunOnUiThread(delegate { SetImages(status, estado); });
        }

        private void SetImages(Midazo.Mobile.Business.EstadoEnvio status, Estado estado)
        {
            // Each step maps to one icon, shown with the tick when estado is Ok and the cross
            // otherwise. Any step not listed leaves the screen unchanged.
            switch (status)
            {
                case Midazo.Mobile.Business.EstadoEnvio.CatalogoCuentas:
                    webService.SetImageDrawable(estado == Estado.Ok ? imageOk : imageNo);
                    webService.Visibility = ViewStates.Visible;
                    break;
                case Midazo.Mobile.Business.EstadoEnvio.CatalogoImagenes:
                    catalogos.SetImageDrawable(estado == Estado.Ok ? imageOk : imageNo);
                    catalogos.Visibility = ViewStates.Visible;
                    break;
                case Midazo.Mobile.Business.EstadoEnvio.DatosGenerales:
                    cargaDatos.SetImageDrawable(estado == Estado.Ok ? imageOk : imageNo);
                    cargaDatos.Visibility = ViewStates.Visible;
                    break;
                case Midazo.Mobile.Business.EstadoEnvio.RegistroCobranza:
                    registro.SetImageDrawable(estado == Estado.Ok ? imageOk : imageNo);
                    registro.Visibility = ViewStates.Visible;
                    break;
                case Midazo.Mobile.Business.EstadoEnvio.Archivos:
                    archivos.SetImageDrawable(estado == Estado.Ok ? imageOk : imageNo);
                    archivos.Visibility = ViewStates.Visible;
                    break;
            }
        }

        private void StartEnvio(int idEnviar)
        {
            // Only Id is set on the new task, which becomes the work item passed to the service.
            StartEnvio(new Tarea { Id = idEnviar });
        }

        private void UnRegisterEvents()
        {
            servicio.OnProgressReported -= servicio_OnProgressReported;
            servicio.OnFileProgressReported -= servicio_OnFileProgressReported;
            servicio.OnIdReceived -= servicio_OnIdReceived;
            servicio.OnColorChanged -= servicio_OnColorReceived;
            servicio.OnEstatusChanged -= servicio_OnEstatusChanged;
            servicio.OnGeneralProgress -= servicio_OnGeneralProgress;
        }

       
        internal void StartEnvio(Midazo.Mobile.Business.Clases.Tareas.Tarea registro)
        {
            enableBack = true;
            tareaEnviar = registro;
            // A Guid string is 36 characters, so Substring(26, 10) takes the last ten hex digits
            // of its final group as a local reference.
            var token = Guid.NewGuid().ToString();
            labelFolioLocal.Text = $"{Resources.GetString(Resource.String.lblServidor)}: {token.Substring(token.Length - 10, 10)}";
            // Set before queuing so the worker sees the action when Enviar starts.
            servicio.Accion = Business.LogAccion.Agregar;
            // The network type is read once here and is not refreshed during the send.
            servicio.IsOnWiFi = activity.DetectNetwork();

            // Enviar runs on a thread-pool thread with registro as its state argument, so this
            // method returns at once and results arrive only through the subscribed events.
            System.Threading.WaitCallback waitCallback = new System.Threading.WaitCallback(servicio.Enviar);
            System.Threading.ThreadPool.QueueUserWorkItem(waitCallback, registro);
        }
    }
}
