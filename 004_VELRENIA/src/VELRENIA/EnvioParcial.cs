/*
 * Shows the progress of sending one Parcial record through a SyncParcial service that the caller
 * supplies, using the same stage icons and counters as the event screen. OnCreateView only
 * inflates the layout, finds the views, subscribes to the service and loads the icons. The send
 * begins when the caller invokes StartEnvio, which must come after the view exists because it
 * writes a label and uses the host activity. Before the work is queued on the thread pool, the
 * account templates are loaded, and printing is turned off when there are none. Progress events
 * arrive off the UI thread and are posted back through RunOnUiThread when they touch views; back
 * detaches the handlers and closes the activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using ZXing.Mobile;
using ZXing;
using Midazo.Mobile.Business;
using Midazo.WMobile;
using VELRENIA.Business;
using VELRENIA.Clases;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers.Cobranza;
using VELRENIA.Envio.Cobranza;

namespace VELRENIA
{
    public class EnvioParcial : Fragment
    {
        private bool _PrintAllowed;
        private Drawable imageNo;
        private Drawable imageOk;
        /// <summary>
        /// Reloaded from the database on each StartEnvio. An empty list turns printing off.
        /// </summary>
        private List<CuentaPlantilla> _PlantillasDisponibles;
        private Parcial ParcialEnviar;
        private RutaElemento rElemento;
        private Cuenta cuenta;
        /// <summary>
        /// RegisterEvents and UnRegisterEvents skip their work when this is null, but StartEnvio
        /// needs a non-null service.
        /// </summary>
        private SyncParcial servicio;
       
        
        private EnvioBaseActivity activity;
        private View v;
        private bool enablePrint;
        private bool enableback;
        public ImageView webService;
        public ImageView catalogos;
        public ImageView cargaDatos;
        public ImageView registro;
        public ImageView archivos;
        public ImageView folioLocal;
        public ImageView idSistema;
        private TextView labelService;
        private TextView labelLoad;
        private TextView labelExtraCat;
        private TextView labelHeader;
        private TextView labelImage;
        private TextView labelFolioLocal;
        private TextView labelNumeroFolio;
        private TextView labelProgresoGeneral;
      
        /// <summary>
        /// Only stores the service; the subscription happens later, in OnCreateView.
        /// </summary>
        public EnvioParcial(SyncParcial syncManager)
        {
            servicio = syncManager;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            v = inflater.Inflate(Resource.Layout.EnvioView_FolioLocal_WS, container, false);
            screenControl();
            RegisterEvents();
            LoadImages();
            // Printing starts from whatever PrintAllowed held when the view was created. A later
            // PrintAllowed assignment or CargarFormatosPlantillas can change it.
            enablePrint = _PrintAllowed;
            return v;
        }


        public void screenControl()
        {
            // Here the host activity is captured inside screenControl, so screenControl must run
            // before anything that reads activity, such as LoadImages and StartEnvio. The cast
            // throws if the host is not an EnvioBaseActivity.
            activity = (EnvioBaseActivity)Activity;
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
        /// Stores the route element and the account so they are kept alongside the send for
        /// printing.
        /// </summary>
        public void SetPrinterData(RutaElemento rutaElemento, Cuenta cuenta)
        {
            rElemento = rutaElemento;
            this.cuenta = cuenta;
        }

        /// <summary>
        /// Opens a CuentaPlantillaManager on the app's connection string and loads every template
        /// into a list. An empty list switches printing off, but a non-empty list does not switch
        /// it back on.
        /// </summary>
        private void CargarFormatosPlantillas()
        {
             CuentaPlantillaManager gestor = new CuentaPlantillaManager(ConnectionStringManager.GetConnectionString());
             _PlantillasDisponibles = gestor.Load().ToList();
             if (_PlantillasDisponibles.Count == 0)
                 enablePrint = false;   
        }

   
        /// <summary>
        /// Hides the stage icons, resets labelImage to the start message and blanks the server
        /// folio. Must run on the UI thread.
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
        /// Detaches from the service before closing, so that later events stop reaching this
        /// fragment. Then it drops the icons and finishes the host activity.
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

        /// <summary>
        /// Subscribes only when a service was supplied. UnRegisterEvents removes the same six
        /// handlers.
        /// </summary>
        private void RegisterEvents()
        {
            if (servicio != null)
            {
                servicio.OnProgressReported += servicio_OnProgressReported;
                servicio.OnFileProgressReported += servicio_OnFileProgressReported;
                servicio.OnIdReceived += servicio_OnIdReceived;
                servicio.OnColorChanged += servicio_OnColorReceived;
                servicio.OnEstatusChanged += servicio_OnEstatusChanged;

                servicio.OnGeneralProgress += servicio_OnGeneralProgress;
            }
        }
        /// <summary>
        /// Runs on the service's thread and updates the element's color in DataStore's current
        /// route, without touching any view.
        /// </summary>
        private void servicio_OnColorReceived(int color, int idRutaElemento)
        {
            DataStore.Instance.CurrentRuta.UpdateColor(color, idRutaElemento);
        }

        private void servicio_OnDone()
        {
        }
        public delegate void UpdateCursor();

        public delegate void ClearPictureBox();

        private void servicio_OnEstatusChanged(int estatus, int idRutaElemento)
        {
            DataStore.Instance.CurrentRuta.UpdateEstatus(estatus, idRutaElemento);
        }
        /// <summary>
        /// Shows image upload progress. For example, cuenta 1 and total 3 give "Imagenes: 1/3".
        /// </summary>
        private void servicio_OnFileProgressReported(int cuenta, int total)
        {
            activity.RunOnUiThread(() =>
            {
                string text = string.Format("{2}: {0}/{1}", cuenta, total, "Imagenes");
                labelImage.Text = text;
            }
            );
        }

        /// <summary>
        /// Empties the general progress label on every report instead of showing counts. While
        /// Cuenta differs from Total, the icons and the server folio are reset too. For example,
        /// Cuenta 1 of Total 4 clears them, and Cuenta 4 of 4 leaves the final icons in place.
        /// </summary>
        private void servicio_OnGeneralProgress(object sender, Midazo.Mobile.Business.SyncGeneralProgressEventArgs fe)
        {
            activity.RunOnUiThread(() =>
            {
                string text = string.Empty;
                labelProgresoGeneral.Text = text;
            }
            );
            if (fe.Cuenta != fe.Total)
            {
                activity.RunOnUiThread(()=> 
                    {
                        ClearBoxes();
                    }
                );
            }
        }

      

        /// <summary>
        /// Shows the folio returned by the server, after the FolioLabelTitle resource text.
        /// </summary>
        private void servicio_OnIdReceived(int id)
        {
            activity.RunOnUiThread(() =>
            {
                string text = string.Format("{0}: {1}", activity.Resources.GetString(Resource.String.FolioLabelTitle), id);
              
                 labelNumeroFolio.Text = text;
            }
            );
        }

        private void servicio_OnProgressReported(Midazo.Mobile.Business.EstadoEnvio status, Midazo.WMobile.Estado estado)
        {
            activity.RunOnUiThread(() => 
            {
                SetImages(status, estado);
            });
        }
        private delegate void SetPictures(Midazo.Mobile.Business.EstadoEnvio status, Midazo.WMobile.Estado estado);

        /// <summary>
        /// Each stage gets imageOk when estado is Ok and imageNo otherwise, and is then made
        /// visible. A stage not covered by the switch changes nothing. It must run on the UI
        /// thread.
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

       

        private void UnRegisterEvents()
        {
            if (servicio != null)
            {
                servicio.OnProgressReported -= servicio_OnProgressReported;
                servicio.OnFileProgressReported -= servicio_OnFileProgressReported;
                servicio.OnIdReceived -= servicio_OnIdReceived;
                servicio.OnColorChanged -= servicio_OnColorReceived;
                servicio.OnEstatusChanged -= servicio_OnEstatusChanged;
                servicio.OnGeneralProgress -= servicio_OnGeneralProgress;
            }
        }



        /// <summary>
        /// OnCreateView must have run first, since this writes labelFolioLocal and reads the
        /// activity's resources. It shows the last ten characters of UniqueId formatted with "N"
        /// (fewer than ten would make Substring throw), reloads the templates, and sets the action
        /// and the Wi-Fi flag. It then queues servicio.Enviar with the record as its state and
        /// returns immediately.
        /// </summary>
        internal void StartEnvio(Parcial registroDatos)
        {
            enableback = true;
            ParcialEnviar = registroDatos;
            string s = registroDatos.UniqueId.ToString("N");
            labelFolioLocal.Text = string.Format("{0}: {1}", activity.Resources.GetString(Resource.String.FolioLabelTitle), s.Substring(s.Length - 10, 10));
            CargarFormatosPlantillas();
            servicio.Accion = LogAccion.Transmitir;
            servicio.IsOnWiFi = activity.DetectNetwork();
          
            ThreadPool.QueueUserWorkItem(new WaitCallback(servicio.Enviar), registroDatos);
          
        }
    }
}
