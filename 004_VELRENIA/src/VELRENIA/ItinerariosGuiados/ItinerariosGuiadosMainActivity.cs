using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Drafts;
using Newtonsoft.Json;
using VELRENIA.Clases;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;
using VELRENIA.ItinerariosGuiados.Adapters;
using VELRENIA.ItinerariosGuiados.AsyncTasks;
using VELRENIA.ItinerariosGuiados.Dialogs;
using VELRENIA.ItinerariosGuiados.Enums;
using VELRENIA.ItinerariosGuiados.Interfaces;

namespace VELRENIA.ItinerariosGuiados
{
    /// <summary>
    /// Guided itineraries: the user picks a profile (a route of the Regular or MisAsignaciones
    /// type) and a day, sees that day's stops as coloured cards, opens a stop's activities (its
    /// forms) and answers them; stops and forms can be downloaded on demand. ActivityLoader loads
    /// the stops and calls back through CallBacksItinerariosGuiados.
    /// </summary>
    [Activity(Label = "VELRENIA", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@android:style/Theme.NoTitleBar")]
    public class ItinerariosGuiadosMainActivity : FragmentActivity, CallBacksItinerariosGuiados
    {
        #region Members

        private const int SurveyRequestCode = 71;

        /// <summary>
        /// The type of the route chosen as profile; ActivityLoader sets it when it loads a stop.
        /// </summary>
        public TipoPerfil tipoPerfilSeleccionado;

        private TextView txtPerfil;
        private TextView txtNoti;
        private ListView lstItinerario;
        private RutaElementoAdapter adapter;
        private List<RutaElemento> elementos = new List<RutaElemento>();
        private Ruta perfilSeleccionado;
        private DateTime fechaSeleccionada = DateTime.MinValue;
        private RutaElemento elementoSeleccionado;

        #endregion

        #region Lifecycle

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.itinerarios_guiados_main);

            txtPerfil = FindViewById<TextView>(Resource.Id.txtPerfilItinerario);
            txtNoti = FindViewById<TextView>(Resource.Id.txtNotiItinerario);
            lstItinerario = FindViewById<ListView>(Resource.Id.lstItinerario);
            lstItinerario.ItemClick += lstItinerario_ItemClick;
            FindViewById<Button>(Resource.Id.btnPerfilItinerario).Click += (s, e) => Cargar(null, DateTime.MinValue, 0);
            FindViewById<Button>(Resource.Id.btnDescargaItinerario).Click += btnDescarga_Click;

            Cargar(null, DateTime.MinValue, 0);
        }

        /// <summary>
        /// Back from a questionnaire: the stop's day is loaded again, so its colour shows the new
        /// state.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == SurveyRequestCode && resultCode == Result.Ok && data != null)
            {
                int idRutaElemento = data.GetIntExtra("idRutaElemento", 0);
                Cargar(perfilSeleccionado, fechaSeleccionada, idRutaElemento);
            }
        }

        #endregion

        #region Loading

        /// <summary>
        /// Runs the loader: with a stop id, that stop's route and day; with a profile, its stops
        /// of the day; with neither, the loader asks for a profile when there are several.
        /// </summary>
        private void Cargar(Ruta perfil, DateTime fecha, int idRutaElemento)
        {
            OcultarNoti("Cargando...");
            var loader = new ActivityLoader(this, this);
            if (perfil != null)
            {
                loader.SetPerfil(perfil);
            }
            loader.SetFecha(fecha);
            loader.SetIdRutaElemento(idRutaElemento);
            loader.Execute();
        }

        public void SelecionarPerfil(List<Ruta> perfiles)
        {
            OcultarNoti("Seleccione un perfil.");
            var dialog = PopUpPerfilesDialog.NewInstace(new Bundle(), this);
            dialog.SetOpciones(perfiles);
            dialog.Show(SupportFragmentManager.BeginTransaction(), "perfiles_dialog");
        }

        public void PerfilSeleccionado(Ruta perfil, DateTime fecha)
        {
            perfilSeleccionado = perfil;
            fechaSeleccionada = fecha;
            tipoPerfilSeleccionado = (TipoPerfil)perfil.Tipo;
            Cargar(perfil, fecha, 0);
        }

        public void AsignacionesCargadas(List<RutaElemento> asignaciones)
        {
            elementos = asignaciones ?? new List<RutaElemento>();
            if (elementos.Count > 0)
            {
                var ruta = new RutaManager(ConnectionStringManager.GetConnectionString()).Load(elementos[0].IdRuta);
                if (ruta != null && ruta.Id > 0)
                {
                    perfilSeleccionado = ruta;
                    tipoPerfilSeleccionado = (TipoPerfil)ruta.Tipo;
                }
                fechaSeleccionada = elementos[0].FechaProgramada.Date;
            }
            txtPerfil.Text = perfilSeleccionado == null ? string.Empty
                : string.Format("{0} - {1:yyyy-MM-dd}", perfilSeleccionado.Nombre, fechaSeleccionada);

            adapter = new RutaElementoAdapter(this, elementos.OrderBy(z => z.FechaProgramada).ToList());
            lstItinerario.Adapter = adapter;
            OcultarNoti(elementos.Count == 0 ? "Sin asignaciones para el día." : string.Empty);
        }

        /// <summary>
        /// Shows the notice line with the message, or hides it when the message is empty.
        /// </summary>
        public void OcultarNoti(string mensaje)
        {
            txtNoti.Text = mensaje ?? string.Empty;
            txtNoti.Visibility = string.IsNullOrEmpty(mensaje) ? ViewStates.Gone : ViewStates.Visible;
        }

        /// <summary>
        /// Called when the on-demand download ends; with stops downloaded the current profile and
        /// day are loaded again from the local data.
        /// </summary>
        public void ActualizarAdapter(List<RutaElemento> lista)
        {
            if (lista == null)
            {
                Toast.MakeText(this, "No se descargaron asignaciones.", ToastLength.Short).Show();
                return;
            }
            Cargar(perfilSeleccionado, fechaSeleccionada, 0);
        }

        #endregion

        #region Activities

        private void lstItinerario_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            elementoSeleccionado = adapter.GetItemAtPosition(e.Position);
            var formatos = new RutaElementoFormatoManager(ConnectionStringManager.GetConnectionString())
                .LoadByRutaElementoId(new[] { elementoSeleccionado.Id }).ToList();
            if (formatos.Count == 0)
            {
                Toast.MakeText(this, "La asignación no tiene actividades.", ToastLength.Short).Show();
                return;
            }
            var dialog = new ActividadesDialog(this, formatos, elementoSeleccionado.Id);
            dialog.Show(SupportFragmentManager.BeginTransaction(), "actividades_dialog");
        }

        private void btnDescarga_Click(object sender, EventArgs e)
        {
            var dialog = new DescargaDialogElementoFormato();
            dialog.Show(SupportFragmentManager.BeginTransaction(), "descarga_elemento_formato");
        }

        /// <summary>
        /// Opens the questionnaire of one activity of the chosen stop; QuestionActivity answers
        /// back with the stop and format. With restaurarBorrador the draft kept for the activity
        /// is reopened when there is one.
        /// </summary>
        public void StartSurveyActividades(RutaElementoFormato actividad, bool restaurarBorrador)
        {
            var rutaElemento = new RutaElementoManager(ConnectionStringManager.GetConnectionString()).Load(actividad.IdRutaElemento);
            if (rutaElemento == null || rutaElemento.Id <= 0)
            {
                rutaElemento = elementoSeleccionado;
            }
            if (DataStore.Instance.CurrentFormato == null || DataStore.Instance.CurrentFormato.Id != actividad.IdFormato)
            {
                new Services(this.ApplicationContext).SwithCurrentFormato(actividad.IdFormato);
            }
            if (DataStore.Instance.CurrentFormato.Elementos.Count == 0)
            {
                Toast.MakeText(this, "El formato no tiene preguntas.", ToastLength.Short).Show();
                return;
            }
            DataStore.Instance.RutaElemento = rutaElemento;

            RegistroDatos registro = null;
            string draftFile = Path.Combine(new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads),
                "VELRENIA_ARCHIVOS/DRAFTS").AbsolutePath, actividad.Id + ".json");
            if (restaurarBorrador && File.Exists(draftFile))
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
                    Android.Util.Log.Error("ItinerariosGuiadosMainActivity", ex.ToString());
                }
            }
            if (registro == null)
            {
                registro = new RegistroDatos
                {
                    IdRutaElementoFormato = actividad.Id,
                    IdRutaElemento = rutaElemento.Id,
                    RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado),
                    FechaCreacion = DateTime.Now,
                    IdFormato = actividad.IdFormato,
                    FechaInicio = DateTime.Now
                };
            }
            DataStore.Instance.CurrentRegistroDatos = registro;

            var intent = new Intent(this, typeof(QuestionActivity));
            intent.PutExtra("subtitle", actividad.Descripcion ?? string.Empty);
            StartActivityForResult(intent, SurveyRequestCode);
        }

        #endregion
    }
}
