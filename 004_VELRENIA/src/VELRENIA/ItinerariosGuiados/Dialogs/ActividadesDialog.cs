/*
 * Shows the RutaElementoFormato activities of one route element in a list. Tapping an entry either
 * warns that its data already exists or starts the survey for it through the activity, and then
 * closes the dialog. The list and element id come from the constructor. OnCreateView creates the
 * manager and adapter before calling ScreenControl, which needs both.
 */
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;
using VELRENIA.ItinerariosGuiados.Adapters;
using VELRENIA.ItinerariosGuiados.Interfaces;
using System.Collections.Generic;
using Android.Content;
using Android.Net;
using Android.Widget;
using Android.Support.V4.App;
using Midazo.Mobile.Business;

namespace VELRENIA.ItinerariosGuiados.Dialogs
{
    public class ActividadesDialog : DialogFragment
    {

        private ListView listActividades;
        private List<RutaElementoFormato> lista;
        private ItinerariosGuiadosMainActivity context;
        private ActividadesListaAdapter adapter;
        private RutaElementoFormatoManager manager;
        //id Ruta Elemento actividad
        private int idRutaElemento;
        public ActividadesDialog(ItinerariosGuiadosMainActivity ctx, List<RutaElementoFormato> listaFormato, int IdRutaElemento)
        {
            this.context = ctx;
            this.lista = listaFormato;
            this.idRutaElemento = IdRutaElemento;
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater,
                Android.Views.ViewGroup container,
                Android.OS.Bundle savedInstanceState)
        {
            // hide the title bar
            Dialog.Window.RequestFeature(Android.Views.WindowFeatures.NoTitle);
            Dialog.SetCancelable(true);

            // Creates the dialog view.
            var view = inflater.Inflate(Resource.Layout.lista_actividades, null);
            this.manager = new RutaElementoFormatoManager(ConnectionStringManager.GetConnectionString());
            this.adapter = new ActividadesListaAdapter(this.context);
            this.ScreenControl(view);
            return view;
        }

        public void ScreenControl(Android.Views.View v)
        {
            this.listActividades = v.FindViewById<ListView>(Resource.Id.list_actividades_lv);
            this.adapter.SetActividades(this.lista);
            this.adapter.SetIdRutaElemento(this.idRutaElemento);
            listActividades.Adapter = this.adapter;

            // Removing the handler before adding it keeps a single subscription if ScreenControl
            // runs again on the same ListView.
            this.listActividades.ItemClick -= this.ListActividades_ItemClick;
            this.listActividades.ItemClick += this.ListActividades_ItemClick;
        }

        public void ListActividades_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The click position indexes lista directly, because the adapter was given this same
            // list.
            var rutaElementoFormat = this.lista[e.Position];

            // The check is made by the format's Id, and only formats without saved data open the
            // survey.
            bool existeRegistro = this.manager.TieneRegistroDatos(rutaElementoFormat.Id);
            if (existeRegistro)
            {
                Toast.MakeText(this.context, "Ya cuenta con este regristro.", ToastLength.Long).Show();
            }
            else
            {
                ((ItinerariosGuiadosMainActivity)context).StartSurveyActividades(rutaElementoFormat,false);
            }


            // The dialog closes whether or not the survey was started.
            this.Dismiss();
        }
    }
}
