/*
 * Shows the cached routes sorted by heading under a header row, and hands the tapped route to the
 * hosting RutaActivity. OnCreateView inflates the layout and captures the host activity. It builds
 * one RouteTableItem per route in DataStore.Instance.Rutas, binds the adapter and returns the
 * ListView itself rather than the inflated root. A tap turns the list position into an adapter
 * index by removing the header count, then selects the route by its tag and opens the route
 * element screen.
 */
using System.Collections.Generic;
using System.Linq;

using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;

using Midazo.Mobile.Business;
using VELRENIA.Clases.Rutas;
using VELRENIA.Rutas;
using Android.Content;

namespace VELRENIA.Rutas.Fragments
{
    public class RutaPickerFragment: Android.Support.V4.App.Fragment
    {
        private RutaActivity activity;
        View v;

        private List<Ruta> rutaLista;
        ListView listViewRutaMain;

        List<RouteTableItem> rutaTableItems = new List<RouteTableItem>();
        RutaMainAdapter adapter;

        private void AssignUI()
        {

        }
        public void CreaLista()
        {
            rutaLista = DataStore.Instance.Rutas;

            // Appends to rutaTableItems without clearing it, so a second call repeats every route.
            foreach (Ruta r in rutaLista)
            {
                rutaTableItems.Add(new RouteTableItem(r));
            }

            rutaTableItems = rutaTableItems.OrderBy(p => p.Heading).ToList();
        }

        public void screenControl()
        {
            // The cast throws if the fragment is hosted by any activity other than RutaActivity.
            activity = (RutaActivity)this.Activity;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            v = inflater.Inflate(Resource.Layout.rutapicker, container, false);

            listViewRutaMain = v.FindViewById<ListView>(Resource.Id.listViewRutaMain);
            listViewRutaMain.ItemClick += ListViewOnItemClick;

            AssignUI();
            // Must run before the adapter is built, because the adapter receives activity.
            screenControl();
            CreaLista();
            adapter = new RutaMainAdapter(activity, rutaTableItems);

            Android.Views.View headerView = inflater.Inflate(Resource.Layout.rutapicker_header, container, false);
            listViewRutaMain.AddHeaderView(headerView);

            listViewRutaMain.Adapter = adapter;

            // The ListView is returned as the fragment's view, not the inflated root v.
            return listViewRutaMain;
        }

        private void ListViewOnItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
        {
            // Aquí es donde se obtiene la posición de la lista y se muestra el detalle de los elementos de ruta.
            int index = itemClickEventArgs.Position - listViewRutaMain.HeaderViewsCount;
            // Taps on the header give a negative index and are ignored.
            if (index < 0)
            {
                return;
            }
            // With one header, position 3 maps to adapter index 2. That item's Tag is used as the
            // route id.
            int tag = (int)adapter.GetItemAtPosition(index).Tag;
            activity.SetCurrentRuta(tag);

            activity.OpenRutaElemento();
        }

    }
}
