using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Support.V4.App;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Drafts;
using Midazo.Mobile.Business.Clases.Tareas;
using Midazo.Mobile.Business.Data.Managers.Tareas;
using Midazo.WMobile;
using Newtonsoft.Json;
using VELRENIA.Clases;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;
using VELRENIA.Task.Adapters;
using VELRENIA.Task.Dialog;
using VELRENIA.UI;

namespace VELRENIA
{
    /// <summary>
    /// A stop's forms and tasks: lists the forms assigned to the stop in DataStore.Instance.RutaElemento
    /// with their compliance, opens the questionnaire of the one tapped (restoring its draft), and
    /// hosts the task dialogs of the stop's company.
    /// </summary>
    [Activity(Label = "VELRENIA", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@android:style/Theme.NoTitleBar")]
    public class FormatoEnRutaActivity : FragmentActivity
    {
        #region Members

        private RutaElemento rutaElemento;
        private ListView listViewFormatoEnRuta;
        private FormatoEnRutaAdapter adapter;
        private List<RouteElementTableItem> items = new List<RouteElementTableItem>();
        private List<TareaViewObject> tareas = new List<TareaViewObject>();

        /// <summary>
        /// Photos taken for the task event being recorded; SearchPictures stores and clears them.
        /// </summary>
        public List<string> pathPics => fotos.Rutas;

        private readonly VELRENIA.Task.FotosTarea fotos = new VELRENIA.Task.FotosTarea();

        #endregion

        #region Lifecycle

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.formato_en_ruta);
            rutaElemento = DataStore.Instance.RutaElemento;

            FindViewById<TextView>(Resource.Id.txtTituloFormatoEnRuta).Text =
                string.Format("{0} - {1}", rutaElemento.ClienteClave, rutaElemento.ClienteNombre);
            FindViewById<Button>(Resource.Id.btnTareasFormatoEnRuta).Click += (s, e) => openListDialog();

            listViewFormatoEnRuta = FindViewById<ListView>(Resource.Id.listViewFormatoEnRuta);
            // The adapter counts positions from the header row, so one is always added.
            var header = new TextView(this) { Text = "Formatos" };
            listViewFormatoEnRuta.AddHeaderView(header);
            listViewFormatoEnRuta.ItemClick += listViewFormatoEnRuta_ItemClick;
        }

        /// <summary>
        /// Rebuilt on every resume, so a form answered in the questionnaire shows its new status.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            CreaLista();
        }

        #endregion

        #region Forms

        private void CreaLista()
        {
            if (DataStore.Instance.Fomatos == null || DataStore.Instance.Fomatos.Count == 0)
            {
                DataStore.Instance.Fomatos = new FormatoManager(ConnectionStringManager.GetConnectionString()).Load().ToList();
            }

            var formatos = rutaElemento.Formatos ?? new List<RutaElementoFormato>();
            var registros = new RegistroDatosManager(ConnectionStringManager.GetConnectionString()).LoadByRutaElementoFormato(formatos);

            items = new List<RouteElementTableItem>();
            foreach (var rutaElementoFormato in formatos)
            {
                var formato = DataStore.Instance.Fomatos.FirstOrDefault(z => z.Id == rutaElementoFormato.IdFormato);
                if (formato == null)
                {
                    continue;
                }
                var cumplimiento = new CumplimientoRutaElementoFormato(GlobalCache.Instance.Culture)
                {
                    Clave = formato.Nombre,
                    Nombre = formato.Descripcion,
                    Id = formato.Id,
                    IdRutaElementoFormato = rutaElementoFormato.Id,
                    CaldevelClave = rutaElementoFormato.Clave,
                    CaldevelDescripcion = rutaElementoFormato.Descripcion
                };
                var datos = registros.Where(p => p.IdRutaElementoFormato == rutaElementoFormato.Id).LastOrDefault();
                if (datos != null)
                {
                    cumplimiento.Estatus = CumplimientoManager.GeneraEstatusRutaElemento((RegistroDatosEstatus)datos.Estatus);
                }
                else if (rutaElementoFormato.FechaFinProgramada != DateTime.MinValue && rutaElementoFormato.FechaFinProgramada != Constantes.DefaultDatetime
                    && DateTime.Now > rutaElementoFormato.FechaFinProgramada)
                {
                    cumplimiento.FechaVencimiento = rutaElementoFormato.FechaFinProgramada;
                    cumplimiento.Estatus = EstatusCumplimientoRuta.Incumplido;
                }
                else
                {
                    cumplimiento.Estatus = EstatusCumplimientoRuta.Pendiente;
                }
                cumplimiento.EstatusTexto = CumplimientoManager.GetString(cumplimiento.Estatus);
                items.Add(new RouteElementTableItem(cumplimiento) { FechaVigenciaFin = rutaElementoFormato.FechaFinProgramada });
            }

            // Forms still to answer first, answered ones last.
            items = items.OrderBy(p => p.EstatusCumplimiento == EstatusCumplimientoRuta.Cumplido).ThenBy(p => p.Heading).ToList();
            adapter = new FormatoEnRutaAdapter(this, items);
            listViewFormatoEnRuta.Adapter = adapter;
        }

        private void listViewFormatoEnRuta_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Position 0 is the header row.
            if (e.Position < 1)
            {
                return;
            }
            var item = adapter.GetItemAtPosition(e.Position);
            AbrirCuestionario(Convert.ToInt32(item.Tag), item.IdRutaElementoFormato, item.Descripcion);
        }

        /// <summary>
        /// Opens the questionnaire of a form of this stop; the draft kept for the stop's form
        /// (Downloads/VELRENIA_ARCHIVOS/DRAFTS/&lt;IdRutaElementoFormato&gt;.json) is restored when
        /// there is one.
        /// </summary>
        private void AbrirCuestionario(int idFormato, int idRutaElementoFormato, string subtitulo)
        {
            // Read again for each new record: the form last answered keeps its page and its flow's state.
            new Services(this.ApplicationContext).SwithCurrentFormato(idFormato);
            if (DataStore.Instance.CurrentFormato.Elementos.Count == 0)
            {
                Toast.MakeText(this, "El formato no tiene preguntas.", ToastLength.Short).Show();
                return;
            }
            DataStore.Instance.RutaElemento = rutaElemento;

            RegistroDatos registro = null;
            string draftFile = Path.Combine(new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads),
                "VELRENIA_ARCHIVOS/DRAFTS").AbsolutePath, idRutaElementoFormato + ".json");
            if (File.Exists(draftFile))
            {
                try
                {
                    var draft = JsonConvert.DeserializeObject<Draft>(File.ReadAllText(draftFile));
                    if (draft != null && draft.formatoSeleccionado != null && draft.registroDatosSeleccionado != null)
                    {
                        DataStore.Instance.CurrentFormato = draft.formatoSeleccionado;
                        registro = draft.registroDatosSeleccionado;
                    }
                }
                catch (Exception ex)
                {
                    Android.Util.Log.Error("FormatoEnRutaActivity.AbrirCuestionario", ex.ToString());
                }
            }
            if (registro == null)
            {
                registro = new RegistroDatos
                {
                    IdRutaElementoFormato = idRutaElementoFormato,
                    IdRutaElemento = rutaElemento.Id,
                    RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado),
                    FechaCreacion = DateTime.Now,
                    IdFormato = idFormato,
                    FechaInicio = DateTime.Now
                };
            }
            DataStore.Instance.CurrentRegistroDatos = registro;

            var intent = new Intent(this, typeof(QuestionActivity));
            intent.PutExtra("subtitle", subtitulo ?? string.Empty);
            StartActivity(intent);
        }

        #endregion

        #region Tasks

        /// <summary>
        /// Lists the tasks of the stop's company (server and device ones).
        /// </summary>
        public void openListDialog()
        {
            int idEmpresa = rutaElemento.Domicilio.IdEmpresa;
            var cs = ConnectionStringManager.GetConnectionString();
            var lista = new List<Tarea>();
            lista.AddRange(new TareaManager(cs).Load());
            lista.AddRange(new TareaLocalManager(cs).Load());
            tareas = lista.Where(t => t.IdAsset == idEmpresa)
                .Select(t => new TareaViewObject { task = t, asignacion = rutaElemento.ClienteNombre ?? string.Empty })
                .ToList();

            var dialog = new TareaListDialog(tareas, this);
            dialog.Show(SupportFragmentManager.BeginTransaction(), "tarea_list_dialog");
        }

        /// <summary>
        /// Opens the task with the given Id from the list last shown.
        /// </summary>
        public void openTask(int id)
        {
            var tarea = tareas.FirstOrDefault(t => t.task.Id == id);
            if (tarea == null)
            {
                return;
            }
            pathPics.Clear();
            var dialog = new TareaViewDialog(tarea, this);
            dialog.Show(SupportFragmentManager.BeginTransaction(), "tarea_view_dialog");
        }

        public void openNewTask()
        {
            pathPics.Clear();
            var dialog = new TareaNewDialog(this, rutaElemento.Domicilio.IdEmpresa);
            dialog.Show(SupportFragmentManager.BeginTransaction(), "tarea_new_dialog");
        }

        /// <summary>
        /// Takes an evidence photo (Pictures/&lt;guid&gt;.jpg); it is added to pathPics when the camera
        /// returns.
        /// </summary>
        public void LanzaCamara()
        {
            fotos.LanzaCamara(this);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            fotos.Resultado(requestCode, resultCode);
        }

        /// <summary>
        /// Stores the photos taken for the task event idTareaLog and, when the event is to be sent,
        /// opens the send screen for it.
        /// </summary>
        public void SearchPictures(int idTareaLog, bool isSending)
        {
            fotos.Guardar(this, idTareaLog, isSending);
        }

        #endregion
    }
}
