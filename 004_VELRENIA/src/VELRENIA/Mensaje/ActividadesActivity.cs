/*
 * Turns the comma-separated formato ids from the launching intent into a list of activities,
 * filters all stored formatos down to those ids, and shows them sorted by heading in an expandable
 * list. OnCreate must run CargarFormatos (which calls CreaLista), then ConsolidarActividades, then
 * CargarAdapter, because each step reads the list the one before it fills. Choosing a child makes
 * that formato current in the shared DataStore, publishes a fresh RegistroDatos there, and starts
 * QuestionActivity. If exactly one activity exists, OnResume takes that step on its own and
 * finishes this screen.
 */
using Android.App;
using Android.Runtime;
using Android.OS;
using Android.Widget;
using Android.Views;
using System.Collections.Generic;
using VELRENIA.Clases;
using Midazo.Mobile.Business;
using VELRENIA.Mensaje.Adapters;
using System.Linq;
using System;
using ZXing.Mobile;
using ZXing;
using Android.Content.PM;
using VELRENIA.Data.Managers;
using Android.Support.V7.App;
using Android.Preferences;
using Android.Text;
using Android.Content;
using Android.Graphics;
using Android.Hardware;
using Android.Net;
using Android.Text.Style;
using VELRENIA.Widgets.ListAdapters.FormatAdapters;
using Fragment = Android.Support.V4.App.Fragment;
using FragmentManager = Android.Support.V4.App.FragmentManager;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using SupportDialog = Android.Support.V7.App.AlertDialog;
using Android.Support.V4.Content.Res;
using Android.Content.Res;

namespace VELRENIA.Mensaje
{
    [Activity(Label = "ActividadesActivity", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ActividadesActivity : Activity
    {
        /// <summary>
        /// Ids parsed from the "idFormatos" extra; when this stays empty, CreaLista keeps no
        /// formato and the list shows nothing.
        /// </summary>
        List<int> idsFormatos = new List<int>();
        int idPushMensaje;
        int estadoActualPushMensaje;
        string idsFormatosTexto;
        string idsPolizasTexto;
        List<int> idsPolizas = new List<int>();
        List<FormatTableItem> formatoTableItems = new List<FormatTableItem>();
        List<VELRENIA.Clases.Formato> todosformatos;
        ActividadesExpandableAdapter adapter;
        List<ActividadesItem> actividades = new List<ActividadesItem>();
        ExpandableListView actividadesList;
        /// <summary>
        /// The last record built by a selection; it is handed to DataStore before the formato
        /// switch and replaced once the new formato has elements.
        /// </summary>
        RegistroDatos registro = new RegistroDatos();
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Actividades);
            actividadesList = FindViewById<ExpandableListView>(Resource.Id.actividadesList);
            idsFormatosTexto = Intent.GetStringExtra("idFormatos");
            idsPolizasTexto = Intent.GetStringExtra("idPolizas");
            // Both message values default to 0 when the extra is missing, and are copied into
            // every RegistroDatos this screen builds.
            idPushMensaje = Intent.GetIntExtra("idMensaje", 0);
            estadoActualPushMensaje = Intent.GetIntExtra("idEstadoMensaje", 0);
            CargarFormatos();
            CargarPolizas();
            ConsolidarActividades();
            CargarAdapter();
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Each time the screen becomes visible, DataStore gets a blank record before OnResume
            // may build a real one.
            Midazo.Mobile.Business.DataStore.Instance.CurrentRegistroDatos = new RegistroDatos();
        }

        protected override void OnResume()
        {
            base.OnResume();
            MostrarAutomatico();
        }

        public void MostrarAutomatico()
        {
            // With one activity the choice is made automatically; with zero or several, the user
            // picks from the list.
            if (actividades.Count == 1)
            {
                ActividadesItem item = actividades[0];

                DataStore.Instance.CurrentRegistroDatos = registro;
                Services businessService = new Services(this.ApplicationContext);
                // Assumes DataStore already holds a current formato, and switches only when its Id
                // differs from the selected one.
                if (DataStore.Instance.CurrentFormato.Id != item.Id)
                {
                    businessService.SwithCurrentFormato(item.Id);
                }

                // A formato without elements starts no questions; the method returns with the
                // previous registro left in DataStore.
                if (DataStore.Instance.CurrentFormato.Elementos.Count == 0)
                {
                    return;
                }

                //Debemos inicializar un registro de datos para ser actualizado
                registro = new RegistroDatos
                {
                    IdRutaElementoFormato = DataStore.Instance.RutaElemento.GetRutaElementoFormato(DataStore.Instance.CurrentFormato.Id),
                    IdRutaElemento = DataStore.Instance.RutaElemento.Id,
                    RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado),
                    FechaCreacion = DateTime.Now,
                    IdFormato = DataStore.Instance.CurrentFormato.Id,
                    FechaInicio = DateTime.Now,
                    IdMensaje = this.idPushMensaje,
                    IdEstadoMensaje = this.estadoActualPushMensaje,
                    IdFormatoElemento = 0
                };

                // QuestionActivity reads this record from DataStore, so it must be set before the
                // activity starts.
                DataStore.Instance.CurrentRegistroDatos = registro;

                StartActivity(typeof(QuestionActivity));
                // Finishing here means going back from the questions skips a one-item list.
                Finish();
            }
        }

        private void CargarFormatos()
        {
            // Null or empty text leaves idsFormatos empty. Otherwise "12,7" yields [12, 7]; a
            // token that is not a number, as the empty one in "3,,5", makes int.Parse throw a
            // FormatException.
            if (idsFormatosTexto != null && idsFormatosTexto.Length > 0)
            {
                String[] arrIdFormatos = idsFormatosTexto.Split(',');
                foreach (String id in arrIdFormatos)
                {
                    idsFormatos.Add(int.Parse(id));
                }
            }

            CreaLista();
        }

        private void CargarPolizas()
        {
            if (idsPolizasTexto != null && idsPolizasTexto.Length > 0)
            {
                String[] arrIdPoliza = idsPolizasTexto.Split(',');
                foreach (String id in arrIdPoliza)
                {
                    idsPolizas.Add(int.Parse(id));
                }
            }
        }

        private void CreaLista()
        {
            bool tieneFormatoRestriccion = false;
            List<VELRENIA.Clases.Formato> listaFiltrada = new List<VELRENIA.Clases.Formato>();

            // Cargamos la lista de Formatos
            FormatoManager formatoManager = new FormatoManager(ConnectionStringManager.GetConnectionString());
            // Every formato is loaded and cached in DataStore, whatever filter follows.
            List<VELRENIA.Clases.Formato> formatos = formatoManager.Load().ToList();

            DataStore.Instance.Fomatos = formatos;
            // Este cache se usa para la operacion de los formatos
            this.todosformatos = DataStore.Instance.Fomatos;

            // Only formatos whose Id is in idsFormatos are kept: with ids [12, 7], only formatos
            // 12 and 7 become table items.
            if (idsFormatos.Count > 0)
            {
                tieneFormatoRestriccion = true;
                listaFiltrada = todosformatos.Where(z => idsFormatos.Contains(z.Id)).ToList();
            }

            foreach (VELRENIA.Clases.Formato item in listaFiltrada)
            {
                formatoTableItems.Add(new FormatTableItem(item));
            }
            // Sorting by Heading gives the alphabetical order that ConsolidarActividades and the
            // adapter keep.
            formatoTableItems = formatoTableItems.OrderBy(p => p.Heading).ToList();

        }

        public void ConsolidarActividades()
        {
            foreach (FormatTableItem item in formatoTableItems)
            {
                ActividadesItem actividad = new ActividadesItem();
                // The item's Tag is unboxed to int and becomes the Id later passed to
                // SwithCurrentFormato.
                actividad.Id = (int)item.Tag;
                actividad.Nombre = item.Heading;
                actividad.Tipo = ActividadesTipo.FORMATOS;
                actividades.Add(actividad);
            }
        }

        public void CargarAdapter()
        {
            adapter = new ActividadesExpandableAdapter(this, actividades);
            actividadesList.SetAdapter(adapter);
            // The handler is attached only here, so CargarAdapter must run once to avoid duplicate
            // handlers.
            actividadesList.ChildClick += ActividadesList_ChildClick;
        }

        private void ActividadesList_ChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            var selectedView = e.ClickedView;
            // The adapter must store each child's ActividadesItem in the view's Tag. Tag accepts
            // only Java objects, which is why ActividadesItem derives from Java.Lang.Object.
            ActividadesItem item = (ActividadesItem)selectedView.Tag;

            // Same sequence as MostrarAutomatico, except this screen stays open, so going back
            // returns to the list.
            DataStore.Instance.CurrentRegistroDatos = registro;
            Services businessService = new Services(this.ApplicationContext);
            if (DataStore.Instance.CurrentFormato.Id != item.Id)
            {
                businessService.SwithCurrentFormato(item.Id);
            }

            if (DataStore.Instance.CurrentFormato.Elementos.Count == 0)
            {
                return;
            }

            //Debemos inicializar un registro de datos para ser actualizado
            registro = new RegistroDatos
            {
                IdRutaElementoFormato = DataStore.Instance.RutaElemento.GetRutaElementoFormato(DataStore.Instance.CurrentFormato.Id),
                IdRutaElemento = DataStore.Instance.RutaElemento.Id,
                RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado),
                FechaCreacion = DateTime.Now,
                IdFormato = DataStore.Instance.CurrentFormato.Id,
                FechaInicio = DateTime.Now,
                IdMensaje = this.idPushMensaje,
                IdEstadoMensaje = this.estadoActualPushMensaje,
                IdFormatoElemento = 0
            };

            DataStore.Instance.CurrentRegistroDatos = registro;

            StartActivity(typeof(QuestionActivity));
        }
    }

    /// <summary>
    /// One row of the activity list: the formato Id, its display name and the kind of activity.
    /// </summary>
    public class ActividadesItem : Java.Lang.Object
    {
        public int Id;
        public String Nombre;
        public ActividadesTipo Tipo;
        public ActividadesItem()
        {
        }

        /// <summary>
        /// Convenience constructor; ConsolidarActividades uses the empty one and sets the fields
        /// one by one.
        /// </summary>
        public ActividadesItem(int id, String nombre, ActividadesTipo tipo)
        {
            Id = id;
            Nombre = nombre;
            Tipo = tipo;
        }
    }
}
