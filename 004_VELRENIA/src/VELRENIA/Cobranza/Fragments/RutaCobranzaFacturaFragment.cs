/*
 * Builds the expandable route list for the collection screen and opens an account when one of its
 * rows is tapped. SetRuta first applies the saved "gestionado" and "más tarde" flags from a log
 * file. It then loads the route's accounts with their overdue and regular elements into the lista
 * field. BindData keeps only the entries with status 1 and groups them under date headers in
 * listaAdapter, which backs the CobranzaRutaExpandable adapter. Tapping an account row passes that
 * account and its route ids to the activity. The current flags are then written back to the same
 * file, which SetRuta reads the next time the view is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRENIA.Cobranza.Adapters;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Data.Managers.Cobranza;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers.Rutas;
using Newtonsoft.Json;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.WMobile;
using VELRENIA.Business.Log;

namespace VELRENIA.Cobranza.Fragments
{
    class RutaCobranzaFacturaFragment : Android.Support.V4.App.Fragment
    {
        List<RutaElementoCuentaDisplay> lista = new List<RutaElementoCuentaDisplay>();
        private List<RouteCobranzaTableItem> listaAdapter = new List<RouteCobranzaTableItem>();
        private List<Cuenta> _Cuentas;
        private Ruta _currentRuta;
        private View _View;

        private CobranzaActivity activity;

        private CobranzaRutaExpandable adapter;
        private ExpandableListView list;

        private string searchString;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _View = inflater.Inflate(Resource.Layout.FragmentRutaCobranzaFactura, container, false);
            activity = (CobranzaActivity)Activity;
            screenControl();
            return _View;
        }
        public void screenControl()
        {
            _currentRuta = activity.CurrentRuta;

            // The order matters: SetRuta fills lista, BindData turns it into listaAdapter, and
            // only then is the adapter built over listaAdapter.
            SetRuta();
            BindData();
            list = _View.FindViewById<ExpandableListView>(Resource.Id.listRuta);
            // Passing null removes the default expand and collapse arrow from the groups.
            list.SetGroupIndicator(null);
            adapter = new CobranzaRutaExpandable(activity, listaAdapter);
            list.SetAdapter(adapter);
            list.ChildClick += (object sender, ExpandableListView.ChildClickEventArgs e) => { listView_Click(sender, e); };
            
        }
        private void BindData()
        {
            // Entries with status 3 or higher are dropped. Of the rest, only status 1 is kept:
            // unvisited entries first, then visited ones, each group sorted by Orden. Because of
            // this order, visited accounts appear after pending ones within each date header.
            List<RutaElementoCuentaDisplay> _currentListElements = lista.Where(z => z.Estatus < 3).ToList();
            var listaAtrasada = _currentListElements.Where(z => z.Estatus == 1 && z.Visitado == false).OrderBy(z => z.Orden).ToList();
            var listaAtrasadaGestionada = _currentListElements.Where(z => z.Estatus == 1 && z.Visitado).OrderBy(z => z.Orden).ToList();
            listaAtrasada.AddRange(listaAtrasadaGestionada);
            listaAdapter = GetNodosRegulares(listaAtrasada);
        }

        /// <summary>
        /// Produces one display row per route-account link and uses the first overdue and first
        /// regular element found for that account. A link whose account is missing from _Cuentas is
        /// skipped. Elements may be null when the account has none.
        /// </summary>
        private List<RutaElementoCuentaDisplay> GetElementos(Ruta rutaSeleccionada, List<RutaElementoCuenta> listaRutaElementoCuenta, IList<CuentaElemento> elementosAtrasados, IList<CuentaElemento> elementosRegulares)
        {
            List<RutaElementoCuentaDisplay> _listaRutaElementoCuenta = new List<RutaElementoCuentaDisplay>();
            foreach (RutaElementoCuenta rElementoCuenta in listaRutaElementoCuenta)
            {
                Cuenta cuenta = _Cuentas.Where(z => z.Id == rElementoCuenta.IdCuenta).FirstOrDefault();
                CuentaElemento cuentaElementoAtrasado = elementosAtrasados.Where(z => z.IdCuenta == rElementoCuenta.IdCuenta).FirstOrDefault();
                CuentaElemento cuentaElementoRegular = elementosRegulares.Where(z => z.IdCuenta == rElementoCuenta.IdCuenta).FirstOrDefault();
                RutaElemento rutaElemento = rutaSeleccionada.GetRutaElemento(rElementoCuenta.IdRutaElemento);
                if (cuenta != null)
                {
                    RutaElementoCuentaDisplay r = RutaElementoCuentaDisplay.GetRutaElementoCuentaDisplay(rElementoCuenta, cuenta, cuentaElementoAtrasado, cuentaElementoRegular, rutaElemento);
                    _listaRutaElementoCuenta.Add(r);
                }
            }
            return _listaRutaElementoCuenta;
        }
        private List<RouteCobranzaTableItem> GetNodosRegulares(List<RutaElementoCuentaDisplay> listaElementosRegulares)
        {
            List<RouteCobranzaTableItem> items = new List<RouteCobranzaTableItem>();
            // Builds the distinct scheduled days in ascending order; this list becomes the date
            // headers.
            var fechasProgramas = listaElementosRegulares.Select(z => z.FechaProgramada.Date).Distinct().OrderBy(z => z.Date).ToList();

            //no agrego los que estaban de mas tiempo
            for(int i = fechasProgramas.Count -1; i>=0 ; i--)
            {
                // Past days get no header of their own. Their entries are not lost, because the
                // first remaining header collects every entry dated on or before it.
                if(fechasProgramas[i].Date < DateTime.Now.Date)
                {
                    fechasProgramas.RemoveAt(i);
                }
            }

            if (fechasProgramas.Count == 0)
            {
                // When every date is in the past, a single header for today gathers all entries.
                fechasProgramas.Add(DateTime.Now.Date);
            }

            List<RutaElementoCuentaDisplay> listaHeaderRegulares = new List<RutaElementoCuentaDisplay>();
            foreach (DateTime fechaProgramada in fechasProgramas)
            {
                listaHeaderRegulares.Add(new RutaElementoCuentaDisplay(GlobalCache.Instance.Culture) { FechaProgramada = fechaProgramada, TipoHeader = true });
            }
            bool par = false;
            foreach (RutaElementoCuentaDisplay item in listaHeaderRegulares)
            {
                RouteCobranzaTableItem header = new RouteCobranzaTableItem(item);
                // Uses "on or before" rather than equality. Example: with entries for yesterday,
                // today and tomorrow, the today header takes both yesterday's and today's entries.
                // The tomorrow header then takes only tomorrow's, because the loop below removes
                // the ones already placed from the source list.
                var listaRegularesMismaFecha = listaElementosRegulares.Where(z => z.FechaProgramada.Date <= item.FechaProgramada.Date).ToList();

                if (listaRegularesMismaFecha.Count == 0)
                    continue;

                //removemos los que ya se procesaron
                for (int i = listaElementosRegulares.Count - 1; i >= 0; i--)
                {
                    if (listaRegularesMismaFecha.Contains(listaElementosRegulares[i]))
                    {
                        listaElementosRegulares.RemoveAt(i);
                    }
                }
                foreach (RutaElementoCuentaDisplay elementoRegular in listaRegularesMismaFecha)
                {
                    RouteCobranzaTableItem details = new RouteCobranzaTableItem(elementoRegular);

                    details.Par = par;
                    // The alternating row flag continues across headers instead of restarting for
                    // each date.
                    par = !par;


                    // With a search text, only rows whose DisplayInfo or Nombre contain it,
                    // ignoring case, are added. The header is still added even if nothing matches.
                    if (!string.IsNullOrEmpty(searchString))
                    {
                        if (elementoRegular.DisplayInfo.ContainsCaseInsensitive(searchString) || elementoRegular.Nombre.ContainsCaseInsensitive(searchString))
                        {
                            header.AddElementos(details);
                        }
                    }

                    else
                    {
                        if (header.Elementos == null)
                        {
                            header.Elementos = new List<RouteCobranzaTableItem>();
                        }
                        header.AddElementos(details);

                    }
                }
                items.Add(header);
            }
            return items;
        }

        private void listView_Click(object sender, Android.Widget.ExpandableListView.ChildClickEventArgs e)
        {
            View view = e.ClickedView;

            Java.Lang.Object item = view.Tag;

            // The comparison uses the exact runtime type, so only views tagged with a
            // RouteCobranzaTableItem respond. Header rows are ignored as well.
            if (item.GetType() == typeof(RouteCobranzaTableItem))
            {
                RouteCobranzaTableItem dItem = (RouteCobranzaTableItem)item;
                if (!dItem.TipoHeader)
                {
                    Cuenta currentCuenta = _Cuentas.Where(z => z.Id == dItem.IdCuenta).FirstOrDefault();
                    int rutaElementoCuentaId = _currentRuta.GetRutaElementoCuenta(dItem.IdRutaElemento, dItem.IdCuenta);
                    // The account and route ids are set on the activity before NavegaCuenta,
                    // because the payment fragment reads CurrentCuenta and CurrentRutaElemento
                    // when its view is created.
                    activity.CurrentCuenta = currentCuenta;
                    activity.SetCurrentRutaElementoCuenta(rutaElementoCuentaId);
                    activity.SetRutaElemento(dItem.IdRutaElemento);
                    activity.NavegaCuenta(dItem.IdRutaElementoCuenta);
                    ResetEstatus();
                    PersistirEstatusActual();
                }
            }
        }
        private void PersistirEstatusActual()
        {
            // Saves one entry per route element, holding its Id, MasTarde and Gestionado. SetRuta
            // matches these entries by Id to restore the flags.
            List<SeleccionCumplimiento> selecciones = _currentRuta.RutaElementos.Select(z => new SeleccionCumplimiento(z.Id, z.MasTarde, z.Gestionado)).ToList();

            var str = JsonConvert.SerializeObject(selecciones);
            LogCobranza.CultureInfo = GlobalCache.Instance.Culture;
            LogCobranza.LogMessageToFile(GlobalCache.Instance.AppPath, str);
        }
        private void ResetEstatus()
        {
        }

        private void SetRuta()
        {
            LogCobranza.CultureInfo = GlobalCache.Instance.Culture;
            string _currentRutaInfo = LogCobranza.ReadFromFile(GlobalCache.Instance.AppPath);
            // A null result leaves the route's flags as they were loaded. A saved id that does not
            // match any route element is ignored.
            List<SeleccionCumplimiento> selecciones = JsonConvert.DeserializeObject<List<SeleccionCumplimiento>>(_currentRutaInfo);
            if (selecciones != null)
            {
                foreach (RutaElemento re in _currentRuta.RutaElementos)
                {
                    for (int i = 0; i < selecciones.Count; i++)
                    {
                        if (re.Id == selecciones[i].Id)
                        {
                            re.Gestionado = selecciones[i].Gestionado;
                            re.MasTarde = selecciones[i].MasTarde;
                        }
                    }
                }
            }

            CuentaManager cuentaManager = new CuentaManager(ConnectionStringManager.GetConnectionString());
            CuentaElementoManager cuentaElementoManager = new CuentaElementoManager(ConnectionStringManager.GetConnectionString());
            List<RutaElementoCuenta> listaRutaElementoCuenta = new List<RutaElementoCuenta>();
            listaRutaElementoCuenta = _currentRuta.GetRutaElementoCuentaDisplay();
            _Cuentas = cuentaManager.Load(listaRutaElementoCuenta.Select(z => z.IdCuenta).ToList()).ToList();
            // Overdue and regular elements are loaded in two queries over the same account ids.
            // GetElementos then pairs each account with the first element of each kind.
            IList<CuentaElemento> elementosAtrasados = cuentaElementoManager.LoadByIdCuentaIdTipo(_Cuentas.Select(z => z.Id).ToList(), TipoCuentaElemento.Atrasado);
            IList<CuentaElemento> elementosRegulares = cuentaElementoManager.LoadByIdCuentaIdTipo(_Cuentas.Select(z => z.Id).ToList(), TipoCuentaElemento.Regular);
            // Clears the list before refilling it, so rebuilding the view does not duplicate rows.
            lista.Clear();
            var listaElementos = GetElementos(_currentRuta, listaRutaElementoCuenta, elementosAtrasados, elementosRegulares);
            lista.AddRange(listaElementos);
        }
    }
}
