/*
 * Shows the available routes as a list sorted by name and opens the zone screen for the chosen
 * one, passing its id and type as the intent extras "i" and "t". OnCreate builds the row items
 * from DataStore and binds them to a RutaMainAdapter. OnStart then resets the current route and,
 * when exactly one route is listed, skips the list by launching the zone screen itself and
 * finishing. Picking a row switches the stored current route through Services only when its id
 * differs from the current one.
 */
using System.Linq;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using VELRENIA.Clases;
using VELRENIA.Clases.Rutas;
using Midazo;
using Midazo.Mobile.Business;
using VELRENIA.ZonaMain;

namespace VELRENIA
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Label = "VELRENIA", Theme = "@android:style/Theme.NoTitleBar")]
    public class RutaMainActivity : Activity
    {
        List<Ruta> rutaLista;
        ListView listViewRutaMain;
        RutaMainAdapter adapter;

        #region Controls
        void AssignUI()
        {
            listViewRutaMain = FindViewById<ListView>(Resource.Id.listViewRutaMain);
            listViewRutaMain.ItemClick += ListViewOnItemClick;
        }
        #endregion
        bool isDetalle = false;
        List<RouteTableItem> rutaTableItems = new List<RouteTableItem>();
        /// <summary>
        /// Fills rutaTableItems from the DataStore routes, leaving out type 5 routes in
        /// channel-detail debug mode. Items are appended, not replaced, so it relies on running
        /// once per activity, as OnCreate does.
        /// </summary>
        public void CreaLista()
        {
          
            rutaLista = DataStore.Instance.Rutas;
            if (GlobalCache.Instance.IsCanalDetalle && GlobalCache.Instance.DebugIsON)
            {

               
                rutaLista = DataStore.Instance.Rutas.Where(z => z.Tipo != 5).ToList();

            }
            foreach (Ruta r in rutaLista)
            {
                rutaTableItems.Add(new RouteTableItem(r));

                // In the filtered mode no type 5 route remains, so isDetalle can only become true
                // when the filter is off.
                if (r.Tipo == 5)
                {
                    isDetalle = true; // existe detalle, debe seleccionarlo al presionar el boton detalle
                }
            }
            // Only the table items are sorted, by route name; rutaLista keeps DataStore order,
            // which is what OnStart reads.
            rutaTableItems = rutaTableItems.OrderBy(p => p.Heading).ToList();
        }


        #region Activity Life Cycle Methods
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.main_rutaMain);

            AssignUI();

            CreaLista();

            adapter = new RutaMainAdapter(this, rutaTableItems);
               
                listViewRutaMain.Adapter = adapter;
          
           
        }
        protected override void OnStart()
        {
            base.OnStart();
          
            DataStore.Instance.CurrentRuta = new Ruta();


           
            // With a single route the list is skipped: the zone screen opens directly without
            // calling SwithCurrentRuta, and Finish takes this screen off the back stack.
            if (rutaLista.Count == 1)
            {
               
               
          
                    var intent = new Intent(this, typeof(ZonaMainActivity));
                    intent.PutExtra("i", rutaLista[0].Id.ToString());
                    intent.PutExtra("t", rutaLista[0].Tipo.ToString());
                    this.StartActivity(intent);

                   
                    this.Finish();
            }

            return;
        }
        #endregion

        void ListViewOnItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
        {
            RouteTableItem tableItem = adapter.GetItemAtPosition(itemClickEventArgs.Position);
            // Tag holds ruta.Id from RouteTableItem(Ruta), and this unboxing cast expects it to be
            // an int.
            int id = (int)tableItem.Tag;
            LoadRutaElementosActivity(id, tableItem.tipo);
        }

        public void LoadRutaElementosActivity(int idRutaSeleccionada, int tipoRutaSeleccionada)
        {
            Services services = new Services(this.ApplicationContext);
            if (DataStore.Instance.CurrentRuta.Id != idRutaSeleccionada)
            {
                services.SwithCurrentRuta(idRutaSeleccionada);
            }
            Intent intentCalls = new Intent(this, typeof(ZonaMainActivity));
            intentCalls.PutExtra("i", idRutaSeleccionada.ToString());
            intentCalls.PutExtra("t", tipoRutaSeleccionada.ToString());
            this.StartActivity(intentCalls);
            return;
        }
    }

    public class RouteTableItem : BaseTableItem
    {
        public int Estatus { get; set; }
        public int tipo { get; set; }
        public RouteTableItem() { }

        public RouteTableItem(string heading) : base(heading) { }
        public RouteTableItem(Ruta ruta)
        {
            Heading = ruta.Nombre;
            SubHeading = ruta.Clave;
            Tag = ruta.Id;
            tipo = ruta.Tipo;
        }
    }
}
