/*
 * Shows the progress of sending one record, or of a general sync, as a sectioned list and keeps it
 * updated from events raised by the shared sync service. OnCreate reads the sync type from the
 * intent, builds the sections with CreaLista, binds an EnvioAdapter, subscribes to the service and
 * only then starts the work. Enviar is queued on the thread pool, so the handlers that touch the
 * list hop to the UI thread first. The adapter copies the folio, id and progress strings when it
 * is built, so handlers that change one of them build a new adapter and rebind the list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using VELRENIA.Clases.Formatos;
using Org.Apache.Http;
using Midazo.Mobile.Business;
using Exception = System.Exception;
using Thread = System.Threading.Thread;
using VELRENIA.Clases;
using Midazo.WMobile;
using Midazo.Mobile;
using VELRENIA.Data.Managers;

using System.Threading;
using Midazo.Mobile.Clases;

namespace VELRENIA
{

    [Activity(Label = "VELRENIA", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public partial class EnvioActivity : Activity
    {
        #region Declaraciones

        public delegate void UpdateCursor();
        private delegate void SetPictures(EstadoEnvio status, Estado estado);
        /// <summary>
        /// Templates of the record's format, loaded by CargarFormatosPlantillas before the send is
        /// queued.
        /// </summary>
        private List<VELRENIA.Clases.Formatos.FormatoPlantilla> _PlantillasDisponibles;
        List<EnvioTableItem> listaSyncElem = new List<EnvioTableItem>();
        /// <summary>
        /// Record being sent; StartEnvio sets it before CargarFormatosPlantillas reads its
        /// IdFormato.
        /// </summary>
        RegistroDatos rd;
        SyncRegistroDatos servicio;
        bool _IsGeneralSync;
        /// <summary>
        /// Id received in servicio_OnIdReceived; empty until that event arrives.
        /// </summary>
        public string idSync = string.Empty;
        /// <summary>
        /// Last ten characters of the record's GUID, set in StartEnvio.
        /// </summary>
        string foliolocal = string.Empty;
        public ListView listaEnvio;
        /// <summary>
        /// Text of the form "count/total", built in servicio_OnGeneralProgress.
        /// </summary>
        string generalProgress = string.Empty;
        SyncType type;
        /// <summary>
        /// Sections on screen; replaced by CreaLista and by adapter.items on every adapter rebuild.
        /// </summary>
        private IList<SectionData2> _data = new List<SectionData2>();
        EnvioAdapter adapter;
        internal IList<SectionData2> Data { get { return _data; } }
        public delegate void ClearPictureBox();
        public SectionData2 sectionData;

        #endregion

        /// <summary>
        /// The first section always holds the five stage rows, each tagged with the EstadoEnvio it
        /// stands for so SetImages can find it by tag. The second section depends on the mode:
        /// folio and id rows (Section 1) for a single send, or one progress row (Section 3) for
        /// general sync. EnvioAdapter reads items[0] and items[1], so both sections must exist.
        /// </summary>
        public void CreaLista()
        {
            this._data = new List<SectionData2>();

            SectionData2 EnvioData = new SectionData2("sectionEnvio");


            EnvioData.Data.Add(new EnvioTableItem
            {
                Heading = Resources.GetString(Resource.String.lbl_EnviandoInfo),
                Tag = EstadoEnvio.Instalado,
                Section = 0
            });
            EnvioData.Data.Add(new EnvioTableItem
            {
                Heading = Resources.GetString(Resource.String.lbl_Error),
                Tag = EstadoEnvio.Error,
                Section = 0
            });
            EnvioData.Data.Add(new EnvioTableItem
            {
                Heading = Resources.GetString(Resource.String.lbl_Error2),
                Tag = EstadoEnvio.Envio,
                Section = 0
            });
            EnvioData.Data.Add(new EnvioTableItem
            {
                Heading = Resources.GetString(Resource.String.lbl_Error3),
                Tag = EstadoEnvio.Multimedia,
                Section = 0
            });
            EnvioData.Data.Add(new EnvioTableItem
            {
                Heading = Resources.GetString(Resource.String.lbl_ArchInst),
                Tag = EstadoEnvio.Terminado,
                Section = 0
            });
            EnvioData.Title = Resources.GetString(Resource.String.lbl_EstInst);
            _data.Add(EnvioData);

            if (_IsGeneralSync == false)
            {
                SectionData2 ResponseData = new SectionData2("sectionResponse");

                ResponseData.Data.Add(new EnvioTableItem
                {
                    Heading = Resources.GetString(Resource.String.lbl_Folio),
                    Section = 1
                });
                ResponseData.Data.Add(new EnvioTableItem
                {
                    Heading = Resources.GetString(Resource.String.lbl_IdSync),
                    Section = 1
                });
                ResponseData.Title = Resources.GetString(Resource.String.lbl_Response);
                _data.Add(ResponseData);
            }
            else
            {
                SectionData2 GeneralData = new SectionData2("sectionGeneral");


                GeneralData.Data.Add(new EnvioTableItem
                {
                    Heading = Resources.GetString(Resource.String.lbl_Instalaciones),
                    Section = 3
                });


                GeneralData.Title = Resources.GetString(Resource.String.lbl_SyncGeneral);
                _data.Add(GeneralData);
            }            
        }
        void AssignUI()
        {
            listaEnvio = FindViewById<ListView>(Resource.Id.ListaEnvio);
        }
        #region Override Metodos
        protected override void OnCreate(Bundle bundle)            
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ActivityEnvio);

            // A missing extra yields -100, which is not General, so the activity falls back to a
            // single send of DataStore's current record.
            type = (SyncType)Intent.GetIntExtra("syncType", -100);
            servicio = GlobalCache.Instance.SyncRegistroManager;
            _IsGeneralSync = type == SyncType.General;         

            AssignUI();
            
            CreaLista();
            // Built before StartEnvio sets foliolocal, so the folio shows only after a later
            // rebuild, such as the one in servicio_OnIdReceived, passes the new value.
            adapter = new EnvioAdapter(this, Data, _IsGeneralSync, foliolocal, generalProgress, idSync);

            View headerView = LayoutInflater.Inflate(Resource.Layout.ListItemEnvios, null);
            listaEnvio.AddHeaderView(headerView);
            listaEnvio.Adapter = adapter;

            // Handlers are attached before the work starts so events raised by the background send
            // reach them.
            RegisterEvents();

            if (_IsGeneralSync)
                StartGeneralSync();
            else
                StartEnvio(DataStore.Instance.CurrentRegistroDatos);
        }

        /// <summary>
        /// Resets every stage row to Espera so the next record in a general sync starts with blank
        /// indicators; it changes the data only and does not notify the adapter.
        /// </summary>
        void ClearBoxes()
        {
            foreach (var e in this.Data)
            {
                if (e.CellId == "sectionEnvio")
                    e.SetEstatus(Estado.Espera);
            }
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
        /// Forwards a color for a route element to the current route; no UI hop is made because the
        /// list is not touched.
        /// </summary>
        private void servicio_OnColorReceived(int color, int idRutaElemento)
        {
            DataStore.Instance.CurrentRuta.UpdateColor(color, idRutaElemento);
        }

        /// <summary>
        /// Forwards a status for a route element to the current route, without touching the list.
        /// </summary>
        private void servicio_OnEstatusChanged(int estatus, int idRutaElemento)
        {
            DataStore.Instance.CurrentRuta.UpdateEstatus(estatus, idRutaElemento);
        }

        private void servicio_OnDone()
        {
        }

        void servicio_OnFileProgressReported(int cuenta, int total)
        {
        }

        /// <summary>
        /// For example Cuenta 3 and Total 10 give "3/10". The rebuild takes its sections from
        /// adapter.items, so statuses set by SetImages survive into the new adapter.
        /// </summary>
        void servicio_OnGeneralProgress(object sender, SyncGeneralProgressEventArgs fe)
        {

            generalProgress = string.Format("{0}/{1}", fe.Cuenta, fe.Total);

            RunOnUiThread(() =>
            {
                adapter.NotifyDataSetInvalidated();
                _data = adapter.items;
                adapter = new EnvioAdapter(this, Data, _IsGeneralSync, foliolocal, generalProgress, idSync);
                adapter.NotifyDataSetChanged();
                listaEnvio.Adapter = null;
                listaEnvio.Adapter = adapter;
            });
            
            // While items remain the stage rows are reset for the next one; when Cuenta equals
            // Total they keep their final statuses. This is posted after the rebuild, so it runs
            // after it on the UI thread.
            if (fe.Cuenta != fe.Total)
            {
                RunOnUiThread(() =>
                {
                    ClearBoxes();
                });
            }
        }

        /// <summary>
        /// Stores the id as text and rebuilds the adapter the same way as for general progress so
        /// the id row shows the new value.
        /// </summary>
        void servicio_OnIdReceived(int id)
        {
            idSync = id.ToString();

            RunOnUiThread(() =>
            {
                adapter.NotifyDataSetInvalidated();
                _data = adapter.items;
                adapter = new EnvioAdapter(this, Data, _IsGeneralSync, foliolocal, generalProgress, idSync);
                adapter.NotifyDataSetChanged();
                listaEnvio.Adapter = null;
                listaEnvio.Adapter = adapter;
            });
        }

        void servicio_OnProgressReported(EstadoEnvio status, Estado estado)
        {
            // Raised from the sending thread, so the row update is posted to the UI thread.
            RunOnUiThread(() => SetImages(status, estado));            
        }

        /// <summary>
        /// Finds the stage row whose Tag equals status and stores estado as its int Estatus, which
        /// EnvioAdapter.GetView turns into an icon; rows with another tag are left unchanged.
        /// </summary>
        private void SetImages(EstadoEnvio status, Estado estado)
        {
            foreach (var e in this.Data)
            {
                if (e.CellId == "sectionEnvio") {
                    foreach (var f in e.Data)
                    {
                        if ((EstadoEnvio)f.Tag == status)
                        {
                            f.Estatus = (int)estado;
                            adapter.NotifyDataSetChanged();
                        }   
                    }                                        
                }
            }
        }
        
        /// <summary>
        /// Detaches each handler that RegisterEvents attaches.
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
        /// Loads templates by rd.IdFormato, so rd must already be set.
        /// </summary>
        private void CargarFormatosPlantillas()
        {
            FormatoPlantillaManager FPManager = new FormatoPlantillaManager(ConnectionStringManager.GetConnectionString());
            _PlantillasDisponibles = FPManager.LoadByFormato(rd.IdFormato);

            int totalPlantillas = _PlantillasDisponibles.Count;
        }

        /// <summary>
        /// A GUID in "N" format is 32 hex digits with no hyphens, so Substring(22, 10) keeps its
        /// last ten digits as the local folio. Enviar then runs on a pool thread with the record as
        /// its state argument, and its progress comes back through the registered handlers.
        /// </summary>
        internal void StartEnvio(RegistroDatos registroDatos)
        {
            rd = registroDatos;
            var guid = registroDatos.UniqueId.ToString("N");
            foliolocal = guid.Substring(guid.Length - 10, 10);
            CargarFormatosPlantillas();
            ThreadPool.QueueUserWorkItem(servicio.Enviar, registroDatos);
        }

        #endregion

        #region EventHandlers

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // Back finishes the activity directly and reports the key as handled.
            if (keyCode == Keycode.Back)
            {
                Finish();
                return true;
            }
            return base.OnKeyDown(keyCode, e);
        }

        #endregion
    }
}
