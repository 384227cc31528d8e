/*
 * Shows the current route's accounts in an expandable list built from the activity's listaAdapter,
 * and reacts to typing, group expansion and taps on child rows. Typing stores the trimmed filter
 * on the activity, calls its BindData and swaps in a fresh adapter. Tapping an account row sets
 * the activity's current account, route element and route-element account, navigates to that
 * account, and logs every route element's status as JSON. The expanded group index lives on the
 * activity, so a recreated fragment expands it again.
 */
using System;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Util;
using Log = Android.Util.Log;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using VELRENIA.Business.Log;
using VELRENIA.Cobranza;
using VELRENIA.Cobranza.Adapters;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Clases.Rutas;
using Newtonsoft.Json;
using Midazo.Mobile.Business;
using Midazo.Mobile.Clases;
using Debug = System.Diagnostics.Debug;

namespace VELRENIA
{
    public class GestionesFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Read from the activity in screenControl; PersistirEstatusActual serialises its
        /// RutaElementos.
        /// </summary>
        private Ruta _currentRuta;

        private View _View;
        private CobranzaActivity activity;
        private CobranzaRutaExpandable adapter;
        private ExpandableListView list;
        private EditText searchBox;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _View = inflater.Inflate(Resource.Layout.RouteMenu, container, false);

            activity = (CobranzaActivity)Activity;

            screenControl();

            return _View;
        }

        public void screenControl()
        {
            _currentRuta = activity.CurrentRuta;

            list = _View.FindViewById<ExpandableListView>(Resource.Id.ListView);
            // Passing null removes the default expand/collapse arrow beside each group.
            list.SetGroupIndicator(null);
            adapter = new CobranzaRutaExpandable(activity, activity.listaAdapter);
            list.SetAdapter(adapter);
            list.GroupExpand += list_GroupExpand;
            list.ChildClick += (sender, e) => listView_Click(sender, e);

            // -1 means no group has been recorded; otherwise the group saved by list_GroupExpand
            // is reopened.
            if (activity.getGroupSelected() != -1)
                list.ExpandGroup(activity.getGroupSelected());

            searchBox = _View.FindViewById<EditText>(Resource.Id.editFilter);
            searchBox.TextChanged += searchBox_TextChanged;
        }

        private void searchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The new adapter is built only after BindData, so it wraps the listaAdapter the
            // activity holds once the filter is applied.
            activity.searchString = e.Text.ToString().Trim();
            activity.BindData();
            adapter = null;
            adapter = new CobranzaRutaExpandable(activity, activity.listaAdapter);
            list.SetAdapter(adapter);
        }

        /*
         * Listener del tap de los elementos del listado
         */

        private void listView_Click(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            // The filter is cleared before navigating away from the list.
            activity.searchString = string.Empty;
            try
            {
                // CurrentFocus is null when no view has focus; any exception here is swallowed so
                // the tap still navigates.
                var inputMethodManager = (InputMethodManager)activity.GetSystemService(Android.Content.Context.InputMethodService);
                inputMethodManager.HideSoftInputFromWindow(activity.CurrentFocus.WindowToken,
                    HideSoftInputFlags.NotAlways);
            }
            catch
            {
            }

            var itemClickado = e.ClickedView;
            // GetChildView stores the RouteCobranzaTableItem of the row in its Tag.
            Android.Util.Log.Info("Seleccionado", itemClickado.Tag.ToString());
            var as_Object = itemClickado.Tag;

            // An exact type match is required; subclasses of RouteCobranzaTableItem are ignored.
            if (as_Object.GetType() == typeof(RouteCobranzaTableItem))
            {
                var dItem = (RouteCobranzaTableItem)as_Object;
                // Header rows only group accounts and do nothing when tapped.
                if (!dItem.TipoHeader)
                {
                    // FirstOrDefault gives null when no account has this id, and that null becomes
                    // CurrentCuenta.
                    var cuentaSelected =
                        activity._Cuentas.Where(z => z.Id == dItem.IdCuenta)
                            .FirstOrDefault();
                    var _idDelElementoCuenta = _currentRuta.GetRutaElementoCuenta(dItem.IdRutaElemento, dItem.IdCuenta);

                    activity.CurrentCuenta = cuentaSelected;
                    activity.SetCurrentRutaElementoCuenta(_idDelElementoCuenta);
                    activity.SetRutaElemento(dItem.IdRutaElemento);

                    // All activity state is set first, because RouteAccountFragment reads
                    // CurrentCuenta while building its screen.
                    activity.NavegaCuenta(dItem.IdCuenta);

                    ResetEstatus();
                    PersistirEstatusActual();
                }
            }
        }

        /*
         * Evento implementado al cambiar de bloque en la ruta
         */

        private void list_GroupExpand(object sender, ExpandableListView.GroupExpandEventArgs e)
        {
            // The index is stored so screenControl can re-expand it later.
            activity.setGroupSelected(e.GroupPosition);
        }


        private void PersistirEstatusActual()
        {
            //Creamos la lista de elementos para el elemento a guardar
            var cuentasSelectedCumplimiento =
                _currentRuta.RutaElementos.Select(z => new SeleccionCumplimiento(z.Id, z.MasTarde, z.Gestionado)).ToList();

            // One object per route element with its Id, MasTarde and Gestionado; for two elements
            // the JSON is a two-item array, written under AppPath with the global culture.
            var jsonCumplimientoUsuario = JsonConvert.SerializeObject(cuentasSelectedCumplimiento);
            //Mandamos llamar nuestro logger
             LogCobranza.CultureInfo = GlobalCache.Instance.Culture;
            LogCobranza.LogMessageToFile(GlobalCache.Instance.AppPath, jsonCumplimientoUsuario);
        }

        private void ResetEstatus()
        {
        }
    }
}
