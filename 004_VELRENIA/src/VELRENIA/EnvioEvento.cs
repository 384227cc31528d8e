/*
 * Shows the step-by-step progress of sending one event record, or of a general sync, while the
 * work itself runs on a background thread. OnCreateView wires everything in a fixed order. First
 * screenControl takes the shared SyncEvento service from GlobalCache and finds the views, then
 * RegisterEvents subscribes to the service's progress events, then LoadImages loads the ok and
 * fail icons, and only then does the send start. The service raises its events off the UI thread,
 * so handlers that touch views post their work through RunOnUiThread, while the color and status
 * handlers write straight into DataStore's current route. Pressing back detaches every handler
 * before the host activity is finished.
 */
using System;
using System.Threading;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using VELRENIA.Business;
using VELRENIA.Clases;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers.Cobranza;
using VELRENIA.Envio.Cobranza;

namespace VELRENIA
{
    public partial class EnvioEvento : Fragment
    {
        private bool _PrintAllowed;
        /// <summary>
        /// SetImages shows imageOk for a stage reported as Estado.Ok and imageNo for any other
        /// state.
        /// </summary>
        private Drawable imageNo;
        private Drawable imageOk;
        private Evento EventoEnviar;
        private RutaElemento rElemento;
        private SyncEvento servicio;
        /// <summary>
        /// Read once in OnCreateView: General runs StartGeneralSync, and any other value sends the
        /// single event identified by _IdEnviar.
        /// </summary>
        private readonly SyncType _Type;
        private readonly int _IdEnviar;
        private EnvioBaseActivity activity;
        private View v;
        private bool enablePrint;
        private bool enableBack;
        public ImageView webService;
        public ImageView catalogos;
        public ImageView cargaDatos;
        public ImageView registro;
        public ImageView archivos;
        public ImageView folioLocal;
        public ImageView idSistema;

        private TextView labelImage;
        private TextView labelFolioLocal;
        private TextView labelNumeroFolio;
        private TextView labelProgresoGeneral;
      

        /// <summary>
        /// Only stores what to send. Nothing starts until the view is created, because the send
        /// needs the inflated labels and the host activity.
        /// </summary>
        public EnvioEvento(SyncType type, int idEnviar)
        {
            _Type = type;
            _IdEnviar = idEnviar;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            v = inflater.Inflate(Resource.Layout.EnvioView_FolioLocal_WS, container, false);
            // The host must be an EnvioBaseActivity, or this cast throws. Its back and menu
            // buttons, its resources and DetectNetwork are used throughout.
            activity = (EnvioBaseActivity)Activity;
            // Must run before RegisterEvents, since it assigns servicio, and before the send
            // starts, since StartEnvio writes to labelFolioLocal.
            screenControl();
            RegisterEvents();
            // The icons are loaded before the background work is queued, so they are already set
            // when the first progress event arrives.
            LoadImages();
            // Printing starts enabled here whatever PrintAllowed holds.
            enablePrint = true;
            if (_Type == SyncType.General)
                StartGeneralSync();
            else
                StartEnvio(_IdEnviar);
            return v;
        }


        public void screenControl()
        {
            // The service object comes from GlobalCache rather than being created here, so the
            // handlers added in RegisterEvents stay attached to it until UnRegisterEvents removes
            // them.
            servicio = GlobalCache.Instance.SyncEventoManager;
            activity.back.Click += menuItemSalir_Click;
            activity.menu.Click += menuItemImprimir_Click;
            webService = v.FindViewById<ImageView>(Resource.Id.imageViewWS);
            catalogos = v.FindViewById<ImageView>(Resource.Id.imageViewCatalogos);
            cargaDatos = v.FindViewById<ImageView>(Resource.Id.imageViewCarga);
            registro = v.FindViewById<ImageView>(Resource.Id.imageViewRegistro);
            archivos = v.FindViewById<ImageView>(Resource.Id.imageViewArchivos);
            labelImage = v.FindViewById<TextView>(Resource.Id.textViewLabelImage);
            labelFolioLocal = v.FindViewById<TextView>(Resource.Id.textViewLabelFolioLocal);
            labelNumeroFolio = v.FindViewById<TextView>(Resource.Id.textViewLabelNumeroFolio);
            labelProgresoGeneral = v.FindViewById<TextView>(Resource.Id.textViewLabelProgresoGeneral);

        }

        public bool PrintAllowed
        {
            get { return _PrintAllowed; }
            set
            {
                _PrintAllowed = value;
                enablePrint = _PrintAllowed;
            }
        }


        
        /// <summary>
        /// Builds an Evento that carries only the Id and hands it to the overload that queues the
        /// send. Every other property stays at its default.
        /// </summary>
        private void StartEnvio(int idEnviar)
        {
            Evento _registro = new Evento() { Id = idEnviar };
            StartEnvio(_registro);
        }

        public delegate void ClearPictureBox();

        private delegate void SetPictures(Midazo.Mobile.Business.EstadoEnvio status, Midazo.WMobile.Estado estado);

        /// <summary>
        /// Maps each reported stage to its icon. The icon gets imageOk when estado is Ok and
        /// imageNo otherwise, and then becomes visible. A stage not covered by the switch changes
        /// nothing. It touches views, so it has to run on the UI thread.
        /// </summary>
        private void SetImages(Midazo.Mobile.Business.EstadoEnvio status, Midazo.WMobile.Estado estado)
        {
            switch (status)
            {
                case Midazo.Mobile.Business.EstadoEnvio.WebService:
                    webService.SetImageDrawable(estado == Midazo.WMobile.Estado.Ok ? imageOk : imageNo);
                    webService.Visibility = ViewStates.Visible;
                    break;
                case Midazo.Mobile.Business.EstadoEnvio.Catalogos:
                    catalogos.SetImageDrawable(estado == Midazo.WMobile.Estado.Ok ? imageOk : imageNo);
                    catalogos.Visibility = ViewStates.Visible;
                    break;
                case Midazo.Mobile.Business.EstadoEnvio.Cargando:
                    cargaDatos.SetImageDrawable(estado == Midazo.WMobile.Estado.Ok ? imageOk : imageNo);
                    cargaDatos.Visibility = ViewStates.Visible;
                    break;
                case Midazo.Mobile.Business.EstadoEnvio.Registrando:
                    registro.SetImageDrawable(estado == Midazo.WMobile.Estado.Ok ? imageOk : imageNo);
                    registro.Visibility = ViewStates.Visible;
                    break;
                case Midazo.Mobile.Business.EstadoEnvio.Archivos:
                    archivos.SetImageDrawable(estado == Midazo.WMobile.Estado.Ok ? imageOk : imageNo);
                    archivos.Visibility = ViewStates.Visible;
                    break;
            }
        }

       public void SetPrinterData(RutaElemento rutaElemento)
        {
            rElemento = rutaElemento;
        }

   
        /// <summary>
        /// Hides every stage icon, resets labelImage to the start message and blanks the server
        /// folio, so the screen is ready for the next item. Must run on the UI thread.
        /// </summary>
        private void ClearBoxes()
        {
            webService.Visibility = ViewStates.Gone;
            catalogos.Visibility = ViewStates.Gone;
            cargaDatos.Visibility = ViewStates.Gone;
            registro.Visibility = ViewStates.Gone;
            archivos.Visibility = ViewStates.Gone;
            labelImage.Text = activity.Resources.GetString(Resource.String.MsgEnvioStart);
            labelNumeroFolio.Text = string.Empty;
        }

 
 
        private void LoadImages()
        {
            imageOk = activity.Resources.GetDrawable(Resource.Drawable.ok_24);
            imageNo = activity.Resources.GetDrawable(Resource.Drawable.NoBtn_35);
          
        }


        private void menuItemImprimir_Click(object sender, EventArgs e)
        {
          
           
        }

        /// <summary>
        /// Detaches from the service first, so that later progress events no longer reach this
        /// fragment once its activity closes. Then it drops the icon references and finishes the
        /// host activity.
        /// </summary>
        private void menuItemSalir_Click(object sender, EventArgs e)
        {
            UnRegisterEvents();
            if (imageNo != null)
                imageNo = null;
            if (imageOk != null)
                imageOk = null;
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
        /// Runs on whatever thread raises the event. It stores the new color for that route element
        /// in DataStore's current route and touches no view.
        /// </summary>
        private void servicio_OnColorReceived(int color, int idRutaElemento)
        {
            DataStore.Instance.CurrentRuta.UpdateColor(color, idRutaElemento);
        }

        private void servicio_OnDone()
        {
        }

         
        private void servicio_OnEstatusChanged(int estatus, int idRutaElemento)
        {
            DataStore.Instance.CurrentRuta.UpdateEstatus(estatus, idRutaElemento);
        }

        /// <summary>
        /// Shows image upload progress. For example, cuenta 2 and total 5 give "Imagenes: 2/5".
        /// </summary>
        private void servicio_OnFileProgressReported(int cuenta, int total)
        {
            activity.RunOnUiThread(() =>
            {
                string text = string.Format("{2}: {0}/{1}", cuenta, total, "Imagenes");
                labelImage.Text = text;
            });
        }

        /// <summary>
        /// Shows progress across a general sync; for example, Cuenta 3 and Total 10 display "
        /// Buscar ProgresoGeneral: 3/10". While Cuenta differs from Total, the stage icons and the
        /// folio are also cleared, so each intermediate item starts from a blank screen. When the
        /// two are equal, the last item's icons stay visible.
        /// </summary>
        private void servicio_OnGeneralProgress(object sender, Midazo.Mobile.Business.SyncGeneralProgressEventArgs fe)
        {
            activity.RunOnUiThread(() =>
            {
                string text = string.Format("{2}: {0}/{1}", fe.Cuenta, fe.Total," Buscar ProgresoGeneral");
                labelProgresoGeneral.Text = text;
            });
            if (fe.Cuenta != fe.Total)
            {
                activity.RunOnUiThread(()=> 
                {
                    ClearBoxes();
                });
            }
               
            
          
        }

        /// <summary>
        /// Shows the folio number assigned by the server, after the FolioLabelTitle resource text.
        /// </summary>
        private void servicio_OnIdReceived(int id)
        {
            activity.RunOnUiThread(() =>
            {
                string text = string.Format("{0}: {1}", activity.Resources.GetString(Resource.String.FolioLabelTitle), id);
                labelNumeroFolio.Text = text;
            });
        }

        private void servicio_OnProgressReported(Midazo.Mobile.Business.EstadoEnvio status, Midazo.WMobile.Estado estado)
        {
            activity.RunOnUiThread(() => 
            {
                SetImages(status, estado);
            });
        }

        /// <summary>
        /// Must remove exactly the handlers added in RegisterEvents. Any handler left attached
        /// keeps this fragment reachable from the service.
        /// </summary>
        private void UnRegisterEvents()
        {
            servicio.OnProgressReported -= servicio_OnProgressReported;
            servicio.OnFileProgressReported -= servicio_OnFileProgressReported;
            servicio.OnIdReceived -= servicio_OnIdReceived;
            servicio.OnColorChanged -= servicio_OnColorReceived;
            servicio.OnEstatusChanged -= servicio_OnEstatusChanged;
            servicio.OnGeneralProgress -= servicio_OnGeneralProgress;
        }



        /// <summary>
        /// Shows the local folio as the last ten characters of UniqueId formatted with "N"; a
        /// string shorter than ten characters would make Substring throw. It then sets the action
        /// to Transmitir, records whether the device is on Wi-Fi, and queues servicio.Enviar on the
        /// thread pool with the record as its state argument. The method returns at once, and the
        /// result arrives only through the service's events.
        /// </summary>
        internal void StartEnvio(Evento registroDatos)
        {
            enableBack = true;
            EventoEnviar = registroDatos;
            string s = registroDatos.UniqueId.ToString("N");
            labelFolioLocal.Text = string.Format("{0}: {1}", activity.Resources.GetString(Resource.String.FolioLabelTitle), s.Substring(s.Length - 10, 10));
            servicio.Accion = LogAccion.Transmitir;
            servicio.IsOnWiFi = activity.DetectNetwork();
         
           
            ThreadPool.QueueUserWorkItem(new WaitCallback(servicio.Enviar), registroDatos);
          
        }
    }
 }
