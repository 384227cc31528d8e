/*
 * Lists the distinct zones of a route, or its scheduled dates when GlobalCache reports the detail
 * channel, and opens the routing tree for the entry the user picks. The list is built from both
 * the downloaded and the locally created route elements, in OnCreate and again in OnResume. When
 * it holds exactly one entry, OnStart opens that entry directly and closes this screen. Choosing
 * an entry makes it the current zone or date in DataStore before the next activity starts.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using VELRENIA.ZonaMain.Adapter;
using System.Collections.Generic;
using System.Linq;

namespace VELRENIA.ZonaMain
{
    [Activity(Label = "Zona Activity", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ZonaMainActivity : FragmentActivity
    { 
        private ListView listViewRutaMain;
        private ZonaMainAdapter adapter;
        private List<string> agrupador;
        private int rUID;
        private string selectedZona;
        private string tipoRuta;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Extra "i" carries the route id as text. It is parsed with int.Parse, which throws
            // when it is missing or not a number. Extra "t" is passed on unchanged to the next
            // screen.
            string idRuta = Intent.GetStringExtra("i");
            tipoRuta = Intent.GetStringExtra("t");
            SetContentView(Resource.Layout.ZonaMainView);

            rUID = int.Parse(idRuta);
            AssignUI();
            CreaLista();

            adapter = new ZonaMainAdapter(this, agrupador);

            View campos = LayoutInflater.Inflate(Resource.Layout.listable_rowheader_main, null);

            // In the detail channel the header's Zomachange_NoPedido column is left blank.
            if (GlobalCache.Instance.IsCanalDetalle)
            { campos.FindViewById<TextView>(Resource.Id.Zomachange_NoPedido).Text = ""; }
            // The header is added before the adapter is assigned, as older Android versions
            // require. It also shifts the positions of clicked rows by one.
            listViewRutaMain.AddHeaderView(campos);
            listViewRutaMain.Adapter = adapter;
        }

        private void AssignUI()
        {
            listViewRutaMain = FindViewById<ListView>(Resource.Id.zonaMainList);
            listViewRutaMain.ItemClick += ListViewOnItemClick;
        }

        /// <summary>
        /// Merges the values from both managers, then removes duplicates and sorts. For example,
        /// ["B","A"] and ["A","C"] become ["A","B","C"].
        /// </summary>
        public void CreaLista()
        {
            Data.Managers.RutaElementoManager rutaManager = new Data.Managers.RutaElementoManager(ConnectionStringManager.GetConnectionString());
            Data.Managers.RutaElementoLocalManager rutalocalManager = new Data.Managers.RutaElementoLocalManager(ConnectionStringManager.GetConnectionString());

            agrupador = new List<string>();
            if (GlobalCache.Instance.IsCanalDetalle)
            {

                agrupador.AddRange(rutaManager.ObtenerFechasProgramacion(rUID));
                agrupador.AddRange(rutalocalManager.ObtenerFechasProgramacion(rUID));

            }
            else
            {
                agrupador.AddRange(rutaManager.ObtenerZonas(rUID));
                agrupador.AddRange(rutalocalManager.ObtenerZonas(rUID));
            }
            agrupador = agrupador.Distinct().OrderBy(z => z).ToList();
        }

        protected override void OnResume()
        {
            base.OnResume();
            CreaLista();
            adapter = new ZonaMainAdapter(this, agrupador);
            listViewRutaMain.Adapter = adapter;
            listViewRutaMain.SetBackgroundColor(Android.Graphics.Color.White);
        }

        /// <summary>
        /// Runs after OnCreate and again whenever the activity comes back into view, before
        /// OnResume. With exactly one entry it opens that entry and closes this screen.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            if (agrupador.Count == 1)
            {
                selectedZona = agrupador[0];
                LoadRutaElementosActivity(rUID);
                Finish();
            }
        }

        private void ListViewOnItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
        {
            // The header row reports Id -1 and is ignored. For data rows, Id is the adapter's
            // GetItemId, which is already the index into agrupador without the header offset.
            if (itemClickEventArgs.Id != -1)
            {
                selectedZona = agrupador[(int)itemClickEventArgs.Id];
                LoadRutaElementosActivity(rUID);
            }
        }

        public void LoadRutaElementosActivity(int idRutaSeleccionada)
        {
            Services services = new Services(ApplicationContext);

            // Switches the current route only when either the route id or the selected zone or
            // date differs from what DataStore holds.
            if (DataStore.Instance.CurrentRuta.Id != idRutaSeleccionada || DataStore.Instance.CurrentZona != selectedZona)
            {
                if (GlobalCache.Instance.IsCanalDetalle)
                {
                    services.SwithCurrentRutaFecha(idRutaSeleccionada, selectedZona);
                }
                else
                {
                    services.SwithCurrentRutaZona(idRutaSeleccionada, selectedZona);
                }
            }
            var intent = new Android.Content.Intent(this, typeof(RoutingTreeActivity));
            // The next screen receives the selected zone or date under "i", not the route id.
            intent.PutExtra("i", selectedZona);
            intent.PutExtra("t", tipoRuta);
            StartActivity(intent);
        }
    }
}
