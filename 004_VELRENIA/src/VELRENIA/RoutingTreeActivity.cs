/*
 * Displays the current route's elements as an expandable, searchable list and records visits
 * against them as check-in, check-out and other events. OnCreate reads the zone and route type
 * from the intent, restores any pending check from shared preferences into GlobalCache, takes the
 * route from DataStore.Instance.CurrentRuta, and builds a TreeExpandableAdapter from the elements
 * sorted by scheduled date. A child tap either opens an info dialog or goes to visit scheduling,
 * but only if no other element has an open check-in. Dialogs call back into GeneraCheck or
 * GeneraEventoPersonalizado. These store an Evento, update the element's compliance status in the
 * database and in memory, and then open the send screen for that event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Widget;
using Midazo.WMobile;
using VELRENIA.Clases.Rutas;
using Midazo.Mobile.Business.Data;
using Midazo.Mobile.Business;
using Newtonsoft.Json;
using VELRENIA.Data.Managers;
using System.IO;
using System.Globalization;
using Midazo.Mobile.Business.Data.Managers.Tareas;
using Android.Gms.Common;
using Android.Support.V4.App;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using VELRENIA.UI;
using Android.Views;
using VELRENIA.RoutingTree.Adapter;
using VELRENIA.RoutingTree.Dialog;
using Android.Runtime;
using System.Diagnostics;
using Android.Support.V4.View;
using Android.Locations;
using Android.Net;
using Midazo.Mobile.Clases;
using Midazo.Mobile.Business.Clases.Archivo;
using Android.Support.V4.Content;
using VELRENIA.Clases;


namespace VELRENIA
{
    /// <summary>
    /// Locked to portrait with no title bar, so the list layout only has to handle one orientation.
    /// </summary>
    [Activity(Label = "VELRENIA", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@android:style/Theme.NoTitleBar")]
    public class RoutingTreeActivity : FragmentActivity
    {
        List<RutaElemento> rutaElemento;
        /// <summary>
        /// Distinct scheduled dates of the active elements, ascending; recalculated by each
        /// BindData call.
        /// </summary>
        private IOrderedEnumerable<DateTime> fechasRuta;
        public TextView txtSearch;
        public ListView listViewRoutingTree;
        private SeparatedListAdapter adapter;
        private SeparatedListAdapter ListAdapter;
        private RoutingTreeAdapter ada;
        private RoutingFCEAdapter eda;
        /// <summary>
        /// Every element of the current route, in scheduled-date order; the search filter always
        /// starts from this full set, so typing fewer letters widens the list again.
        /// </summary>
        private ListItemCollection<RoutingTreeTableItem> rutaElementoTableItems = new ListItemCollection<RoutingTreeTableItem>();
        private ListItemCollection<RoutingTreeTableItem> FilteredElements = new ListItemCollection<RoutingTreeTableItem>();
        /// <summary>
        /// Route being shown; SetRuta and SuperRegeneraRutaElementos replace it, and CreaLista and
        /// the click handlers look elements up in its RutaElementos.
        /// </summary>
        private Ruta _currentRuta = new Ruta();
        /// <summary>
        /// Index of the group the user last opened a child from, or -1 for none; OnResume and
        /// RegeneraRutaElementos re-expand it so the user returns to the same place.
        /// </summary>
        private int currentGroup = -1;
        /// <summary>
        /// Set after starting the format screen so that OnStart rebuilds the list when the user
        /// comes back to this activity.
        /// </summary>
        private bool fromBackground = false;
        /// <summary>
        /// Identifier shared by a check-in and its matching check-out; persisted under "CheckId"
        /// and replaced only after a check-out.
        /// </summary>
        public Guid IdUniqueCheck;
        private TreeExpandableAdapter TreeAdapter;
        private ExpandableListView expListViewRoutingTree;
        public DetailDialog DetalleDialog;
        public string ZonaIdText;
        /// <summary>
        /// Route type from the "t" extra; type 1 opens the info dialogs on tap, any other value
        /// goes to visit scheduling.
        /// </summary>
        private int tipoRuta;
        /// <summary>
        /// Id of the element being rescheduled, handed to FechaVisitaDialog when it is opened.
        /// </summary>
        public int idRutaElementoOriginal = 0;
        private Button AgendarRutaElemento;
        public Boolean AccionProgramacionCompletada = false;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The "i" extra holds the zone text; int.Parse on the "t" extra throws if that extra
            // is absent or not a whole number.
            ZonaIdText = Intent.GetStringExtra("i");
            tipoRuta = int.Parse(Intent.GetStringExtra("t"));
            SetContentView(Resource.Layout.routing_tree_layout);
            // Create your application here
            RetrieveSettings();
            AssignUI();
            // SetRuta has to come before CreaLista, because CreaLista reads _currentRuta.
            SetRuta(DataStore.Instance.CurrentRuta);
            CreaLista();
            var sortedList = rutaElementoTableItems.GetSortedData();
            TreeAdapter = new TreeExpandableAdapter(this, sortedList);
            expListViewRoutingTree.SetAdapter(TreeAdapter);
            expListViewRoutingTree.RequestFocus();
        }

        public void RetrieveSettings()
        {
            var SettingsPrefs = Android.App.Application.Context.GetSharedPreferences("VELRENIA", Android.Content.FileCreationMode.Private);
            // Missing keys fall back to -1 and an empty string, meaning no check-in is open.
            GlobalCache.Instance.RutaElementoCheckSelected = SettingsPrefs.GetInt("CheckInOutRESelected", -1);
                
            GlobalCache.Instance.FechaRutaElementoCheckSelected = SettingsPrefs.GetString("FechaREselected", string.Empty);
            GlobalCache.Instance.RutaElementoTipoSelected = SettingsPrefs.GetInt("TipoRESelected", -1);
            // A missing "CheckId" parses to Guid.Empty, which the branch below treats as having no
            // pairing id yet.
            GlobalCache.Instance.IdUniqueCheck = Guid.Parse(SettingsPrefs.GetString("CheckId", Guid.Empty.ToString()));
            if (GlobalCache.Instance.IdUniqueCheck.Equals(Guid.Empty))
            {
                // The new id exists only in memory and GlobalCache until SaveSettings writes it
                // during the next check-in or check-out.
                IdUniqueCheck = Guid.NewGuid();
                GlobalCache.Instance.IdUniqueCheck = IdUniqueCheck;
            }
            else
            {
                IdUniqueCheck = GlobalCache.Instance.IdUniqueCheck;
            }
        }

        /// <summary>
        /// Writes the same four keys that RetrieveSettings reads. Commit writes synchronously, so
        /// the pending check is on disk before the event is stored and sent.
        /// </summary>
        public void SaveSettings(int rEId, int rETipo, string fecha)
        {
            var SettingsPrefs = Android.App.Application.Context.GetSharedPreferences("VELRENIA", Android.Content.FileCreationMode.Private);
            var prefEditor = SettingsPrefs.Edit();
            prefEditor.PutInt("CheckInOutRESelected", rEId);
            prefEditor.PutInt("TipoRESelected", rETipo);
            prefEditor.PutString("CheckId", IdUniqueCheck.ToString());
            prefEditor.PutString("FechaREselected", fecha);
            prefEditor.Commit();
        }

        protected override void OnStart()
        {
            base.OnStart();

            if (fromBackground)
            {
                // Clears the element picked on the format screen before the list is rebuilt from
                // _currentRuta.
                DataStore.Instance.RutaElemento = new RutaElemento();
                CreaLista();
                var sortedList = rutaElementoTableItems.GetSortedData();
                TreeAdapter = new TreeExpandableAdapter(this, sortedList);
                expListViewRoutingTree.SetAdapter(TreeAdapter);
                expListViewRoutingTree.RequestFocus();
                // Assigning Text raises AfterTextChanged, so Busqueda runs with an empty string
                // and installs an unfiltered adapter again.
                txtSearch.Text = string.Empty;
                fromBackground = false;
            }
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Re-expands the last group used, because a group collapsed while another screen had
            // the focus would otherwise stay closed.
            if (currentGroup != -1)
                expListViewRoutingTree.ExpandGroup(currentGroup);
            expListViewRoutingTree.SetBackgroundColor(Color.White);
        }

        private void AssignUI()
        {
            txtSearch = FindViewById<TextView>(Resource.Id.textViewSearch);
            // Each edit reruns the search filter; clearing the box shows the whole list again.
            txtSearch.AfterTextChanged += (object sender, Android.Text.AfterTextChangedEventArgs e) => { Busqueda(sender, e); };

            expListViewRoutingTree = FindViewById<ExpandableListView>(Resource.Id.expListView);
            // Passing null removes the default expand and collapse arrow from the groups.
            expListViewRoutingTree.SetGroupIndicator(null);
            expListViewRoutingTree.ChildClick += expListViewRoutingTree_ChildClick;
        }

        private void AgendarRutaElemento_Click(object sender, EventArgs e)
        {
            // Schedules a visit for the zone as a whole, suggesting the current time and giving no
            // reference text.
            programarVisita(tipoRuta, this.ZonaIdText, DateTime.Now, "");
        }

        private void expListViewRoutingTree_ChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            // Saved so the same group can be re-expanded after a dialog or another activity
            // returns.
            currentGroup = e.GroupPosition;
            // Each child item's Tag carries the Id of its route element as text; Convert.ToInt32
            // turns it back into the number.
            RoutingTreeTableItem Sections = TreeAdapter.GetChild(e.GroupPosition, e.ChildPosition) as RoutingTreeTableItem;

            // Opens a manager on the shared connection only to ask whether any prizes are
            // available, which decides which info dialog is shown for type-1 routes.
            PremioManager pm = new PremioManager(ConnectionStringManager.GetConnectionString());
            bool premiosDisponibles = pm.HayPremiosDisponibles();
            var rutaElementoSeleccionado = _currentRuta.RutaElementos.Where(z => z.Id == Convert.ToInt32(Sections.Tag)).FirstOrDefault();
            // While a check-in is open on one element, every other element is blocked; tapping the
            // element that is already checked in is still allowed, so its check-out can be done.
            if (GlobalCache.Instance.RutaElementoCheckSelected != -1 && GlobalCache.Instance.RutaElementoCheckSelected != rutaElementoSeleccionado.Id)
            {
                Toast.MakeText(this, "Tiene un checkout pendiente", ToastLength.Short).Show();
            }
            else
            {
                if (premiosDisponibles && tipoRuta == 1)
                {
                    // Example: tipoRuta 1 with prizes available opens the prize variant of the
                    // info dialog, while tipoRuta 1 with none opens the plain InfoDialog.
                    OpenInfoDialogUpperCut(rutaElementoSeleccionado, Convert.ToInt32(Sections.Tag));
                }
                else
                {
                    if (tipoRuta == 1)
                    {
                        OpenInfoDialog(rutaElementoSeleccionado, Convert.ToInt32(Sections.Tag));
                    }
                    else
                    {
                        // Stored before scheduling so FechaVisitaDialog knows which existing
                        // element the new date replaces.
                        idRutaElementoOriginal = rutaElementoSeleccionado.Id;
                        programarVisita(tipoRuta, rutaElementoSeleccionado.Clave, rutaElementoSeleccionado.FechaProgramada, rutaElementoSeleccionado.Referencia);
                    }
                }
            }
        }

        /// <summary>
        /// Hands the selected element to the format screen through DataStore and flags the activity
        /// to rebuild its list on return; an unknown id does nothing.
        /// </summary>
        public void CreaNavegacion(int idSeleccion)
        {
            var rElemento = _currentRuta.RutaElementos.Where(z => z.Id == idSeleccion).FirstOrDefault();
            if (rElemento != null)
            {
                DataStore.Instance.RutaElemento = rElemento;

                StartActivity(typeof(FormatoEnRutaActivity));

                fromBackground = true;
            }
        }

        /// <summary>
        /// Rebuilds the table items from the current route in FechaProgramada order; the adapter is
        /// built separately from GetSortedData.
        /// </summary>
        private void CreaLista()
        {
            rutaElemento = _currentRuta.RutaElementos;
            rutaElemento = rutaElemento.OrderBy(x => x.FechaProgramada).ToList();
            rutaElementoTableItems = new ListItemCollection<RoutingTreeTableItem>();
            foreach (var element in rutaElemento)
            {
                rutaElementoTableItems.Add(new RoutingTreeTableItem(this, element));
            }
        }

        public void SetRuta(Ruta rutaSeleccionada)
        {
            _currentRuta = rutaSeleccionada;

            BindData();
        }

        /// <summary>
        /// Only non-null elements with Estatus 0 or 1 count here; elements with higher Estatus
        /// values are left out of the dates and statuses.
        /// </summary>
        private void BindData()
        {
            List<RutaElemento> elementos = new List<RutaElemento>();
            foreach (var element in _currentRuta.RutaElementos)
            {
                if (element != null && element.Estatus <= 1)
                {
                    elementos.Add(element);
                }
            }

            List<CumplimientoRutaElemento> cumpleaneos = LoadCumplimientoRuta(elementos);

            // Example: elements due at 09:00 and 17:00 on one day and one due the next day give
            // two dates, in ascending order.
            fechasRuta = elementos.Select(z => z.FechaProgramada.Date).Distinct().OrderBy(z => z.Date);

            List<CumplimientoRutaElemento> items = new List<CumplimientoRutaElemento>();

            foreach (DateTime fecha in fechasRuta)
            {
                items.Add(new CumplimientoRutaElemento(GlobalCache.Instance.Culture) { FechaProgramada = fecha });
            }

            foreach (var item in items)
            {
                List<RutaElemento> rList = elementos.Where(z => z.FechaProgramada.Date == item.FechaProgramada.Date).ToList();
                if (rList.Count > 0)
                {
                    List<CumplimientoRutaElemento> cre = new List<CumplimientoRutaElemento>();
                    foreach (RutaElemento rutaElemento in rList)
                    {
                        // An element with no compliance row counts as not visited.
                        CumplimientoRutaElemento cre2 = cumpleaneos.Where(z => z.IdRutaElemento == rutaElemento.Id).FirstOrDefault();
                        EstatusCumplimientoRutaElemento estatus = EstatusCumplimientoRutaElemento.NoVisitado;
                        if (cre2 != null)
                        {
                            estatus = cre2.Estatus;
                        }
                        // When the route parameters enable expiry, a not-visited element whose
                        // FechaProgramadaFinal has already passed counts as expired (Vencido).
                        if (GlobalCache.Instance.Parameters.ValidarVencimientoRutaElemento && estatus == EstatusCumplimientoRutaElemento.NoVisitado && rutaElemento.FechaProgramadaFinal < DateTime.Now)
                            estatus = EstatusCumplimientoRutaElemento.Vencido;
                    }

                    // OrdenarIgnorandoEstatus sorts by date alone; otherwise rows are sorted by
                    // status value first and then by date.
                    if (GlobalCache.Instance.Parameters.OrdenarIgnorandoEstatus)
                        cre = cre.OrderBy(z => z.FechaProgramada).ToList();
                    else
                        cre = cre.OrderBy(z => z.EstatusInt).ThenBy(z => z.FechaProgramada).ToList();
                }
            }
        }

        /// <summary>
        /// Copies the fields of one element that the compliance row displays, giving it the status
        /// passed in.
        /// </summary>
        private static CumplimientoRutaElemento GetNodoCumplimientoRutaElemento(RutaElemento rutaElemento, EstatusCumplimientoRutaElemento estadoNuevo)
        {
            CumplimientoRutaElemento cre = new CumplimientoRutaElemento
            {
                Clave = rutaElemento.ClienteClave,
                Descripcion = rutaElemento.EmpresaData,
                Observacion = rutaElemento.Referencia,
                Direccion = rutaElemento.Ubicacion,
                IdRutaElemento = rutaElemento.Id,
                Estatus = estadoNuevo,
                FechaProgramada = rutaElemento.FechaProgramada
            };

            return cre;
        }

        /// <summary>
        /// Turns the element's stored integer EstatusCumplimiento into the status enum, with no
        /// further checks.
        /// </summary>
        private CumplimientoRutaElemento GeneraCumplimiento(RutaElemento rElemento)
        {
            CumplimientoRutaElemento cre = new CumplimientoRutaElemento
            {
                IdRutaElemento = rElemento.Id,
                Estatus = (EstatusCumplimientoRutaElemento)rElemento.EstatusCumplimiento
            };

            return cre;
        }
        /// <summary>
        /// Builds the per-format compliance rows for one element. A linked format missing from
        /// DataStore.Instance.Fomatos is skipped and the rest are kept.
        /// </summary>
        private static List<CumplimientoRutaElementoFormato> GeneraCumplimiento(RutaElemento rutaElemento, IList<RegistroDatos> cumplimiento)
        {
            List<RutaElementoFormato> rutaElementoFormatos = rutaElemento.Formatos;
            List<CumplimientoRutaElementoFormato> cumplimientos = new List<CumplimientoRutaElementoFormato>();
            List<Formato> Formatos = DataStore.Instance.Fomatos;
            foreach (var item in rutaElementoFormatos)
            {
                var formato = Formatos.Where(z => z.Id == item.IdFormato).FirstOrDefault();
                if (formato == null)
                {
                    continue;
                }

                var datos = cumplimiento.Where(p => p.IdRutaElementoFormato == item.Id).FirstOrDefault();
                CumplimientoRutaElementoFormato c = new CumplimientoRutaElementoFormato(GlobalCache.Instance.Culture)
                {
                    Clave = rutaElemento.Clave,
                    Observacion = rutaElemento.Observaciones,
                    Descripcion = rutaElemento.Referencia,
                    Direccion = rutaElemento.EmpresaData,
                    Id = formato.Id,
                };

                DateTime fechaVencimiento = DateTime.MinValue;
                // Looks up the first format link with the same IdFormato, so if one format is
                // linked twice its due date comes from the first link.
                RutaElementoFormato ref1 = rutaElemento.Formatos.Where(p => p.IdFormato == item.IdFormato).FirstOrDefault();
                if (ref1 != null && datos == null)
                {
                    //El datosformato no tiene fecha de vencimiento
                    fechaVencimiento = ref1.FechaFinProgramada;
                    // Both DateTime.MinValue and Constantes.DefaultDatetime mean that no due date
                    // was set, so no due date is shown and no expiry check is made.
                    if (fechaVencimiento != DateTime.MinValue && fechaVencimiento != Constantes.DefaultDatetime)
                    {
                        c.FechaVencimiento = fechaVencimiento;
                        if (DateTime.Now.CompareTo(fechaVencimiento) > 0)
                        {
                            //El datosformato se ha pasado de la fecha de vencimiento
                            c.Estatus = EstatusCumplimientoRuta.Vencido;
                        }
                    }
                }

                if (datos != null)
                {
                    // Format "N" gives 32 hex digits with no hyphens; the row keeps only the last
                    // 10 of them as a short reference.
                    var guidToString = datos.UniqueId.ToString("N");
                    c.UniqueId = guidToString.Substring(guidToString.Length - 10);
                    RegistroDatosEstatus estatus = (RegistroDatosEstatus)datos.Estatus;
                    // Saved data decides the status, even when the due date has already passed.
                    c.Estatus = CumplimientoManager.GeneraEstatusRutaElemento(estatus);
                }
                else
                {
                    // Without saved data, a row already marked expired keeps that status; every
                    // other row becomes not visited.
                    if (c.Estatus != EstatusCumplimientoRuta.Vencido)
                        c.Estatus = EstatusCumplimientoRuta.NoVisitado;
                }

                c.EstatusTexto = CumplimientoManager.GetString(c.Estatus);

                cumplimientos.Add(c);
            }

            // Rows are ordered by EstatusInt, so rows with the same status stay together.
            List<CumplimientoRutaElementoFormato> list = cumplimientos.OrderBy(z => z.EstatusInt).ToList();

            return list;
        }
        /// <summary>
        /// Makes one compliance entry per element from its stored status and returns them ordered
        /// by status value.
        /// </summary>
        private List<CumplimientoRutaElemento> LoadCumplimientoRuta(IList<RutaElemento> elementos)
        {
            List<CumplimientoRutaElemento> cumplimientoList = new List<CumplimientoRutaElemento>();

            foreach (RutaElemento elemento in elementos)
            {
                CumplimientoRutaElemento cRutaElemento = this.GeneraCumplimiento(elemento);
                cumplimientoList.Add(cRutaElemento);
            }

            List<CumplimientoRutaElemento> cumplimientos = cumplimientoList.OrderBy(z => z.EstatusInt).ToList();
            return cumplimientos;
        }

        internal void AbrirMapa(string coords, string lbl, string domicilio)
        {
            string gmmIntentUri = "";
            string geoUri = "";
            string eLbl = "";
            string uri = "";
            eLbl = lbl;

            // The coordinates are expected as "lat,lng"; text without a comma has no second part,
            // and reading it throws.
            var coordenadas = coords.Split(new char[] { ',' });
            double latitud = Midazo.WMobile.Utils.TryConvertToDouble(coordenadas[0]);
            double longitud = Midazo.WMobile.Utils.TryConvertToDouble(coordenadas[1]);
            // If both parts come back as 0, there is no usable position, so the map query uses the
            // address text instead of the coordinates.
            if (latitud == 0 && longitud == 0)
            {
                // InvariantCulture keeps a dot as the decimal separator whatever the device
                // language, which the geo URI needs.
                geoUri = string.Format(CultureInfo.InvariantCulture, "geo:{0},{1}", latitud, longitud);
                gmmIntentUri = string.Format(CultureInfo.InvariantCulture, "{0},{1}({2})", latitud, longitud, eLbl);
                gmmIntentUri = Android.Net.Uri.Encode(gmmIntentUri);
                uri = string.Format(CultureInfo.InvariantCulture, "{0}?q={1}&z=16", geoUri, domicilio);
                Toast.MakeText(this, "No existen coordenadas, obteniendo ubicación aproximada.", ToastLength.Long).Show();
            }
            else
            {
                geoUri = string.Format(CultureInfo.InvariantCulture, "geo:{0},{1}", latitud, longitud);
                gmmIntentUri = string.Format(CultureInfo.InvariantCulture, "{0},{1}({2})", latitud, longitud, eLbl);
                gmmIntentUri = Android.Net.Uri.Encode(gmmIntentUri);
                // Example: coordinates 19.43,-99.13 and label "Shop" give
                // geo:19.43,-99.13?q=19.43%2C-99.13(Shop)&z=16, a pin with a label at zoom level
                // 16.
                uri = string.Format(CultureInfo.InvariantCulture, "{0}?q={1}&z=16", geoUri, gmmIntentUri);
            }

            var url = Android.Net.Uri.Parse(uri);
            // The implicit VIEW intent lets any installed map app handle the geo URI.
            var intent = new Intent(Intent.ActionView, url);
            StartActivity(intent);
        }

        public void OpenDetalleDialog(IGrouping<string, RoutingTreeTableItem> tag)
        {
            // Each dialog opener below starts its own fragment transaction and shows its dialog
            // under a fixed tag.
            FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            DialogFCEOpciones dialog = new DialogFCEOpciones(this, tag);
            dialog.Show(ft, "FCE_Dialog");
        }

        public void OpenInfoDialog(RutaElemento param, int num)
        {
            FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            InfoDialog dialog = new InfoDialog(param, num);
            dialog.Show(ft, "info_dialog");
        }
        public void OpenInfoDialogUpperCut(RutaElemento param, int num)
        {
            FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            InfoDialogUppercut dialog = new InfoDialogUppercut(param, num);
            dialog.Show(ft, "info_dialog");
        }

        public void OpenAsignarPremioUpperCut(RutaElemento param, int num)
        {
            FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            AsignarPremioDialog dialog = new AsignarPremioDialog(this, param, num);
            dialog.Show(ft, "asignar_dialog");
        }

        public void CancelDialog(RutaElemento param, int num)
        {
            FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            CancelDialog dialog = new CancelDialog(param, num);
            dialog.Show(ft, "cancel_dialog");
        }

        public void ObservacionesEmpresaDialog(RutaElemento param, int num)
        {
            FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            ObservacionVisitaDialog dialog = new ObservacionVisitaDialog(param, num);
            dialog.Show(ft, "ObservacionEmpresa_dialog");
        }

        public void DetailDialog(RutaElemento param, int num, String mensaje)
        {
            FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            // Kept in a field so that other code can reach the open detail dialog after it is
            // shown.
            DetalleDialog = new DetailDialog(param, num, mensaje);
            DetalleDialog.Show(ft, "detail_dialog");
        }

        public void OpenDescargaDialog(List<ArchivoDescarga> datos)
        {
            FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            DescargaDialog dialog = new DescargaDialog(datos);
            dialog.Show(ft, "download_Dialog");
        }

        private void ItemRoutingTreeClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Same rule as the expandable list's tap handler: a pending check on another element
            // blocks the tap, otherwise the info dialog opens.
            var Sections = adapter.GetItem(e.Position) as RoutingTreeTableItem;
            if (adapter.IsEnabled(e.Position))
            {
                var rutaElementoSeleccionado = _currentRuta.RutaElementos.Where(z => z.Id == Convert.ToInt32(Sections.Tag)).FirstOrDefault();
                if (GlobalCache.Instance.RutaElementoCheckSelected != -1 && GlobalCache.Instance.RutaElementoCheckSelected != rutaElementoSeleccionado.Id)
                {
                    Toast.MakeText(this, "Tiene un checkout pendiente", ToastLength.Short).Show();
                }
                else
                {
                    OpenInfoDialog(rutaElementoSeleccionado, Convert.ToInt32(Sections.Tag));
                }
            }
        }

        private void Busqueda(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            string busqueda = txtSearch.Text;
            // Whitespace-only text leaves the current list untouched; an empty box matches every
            // item, so clearing the search shows the whole list again.
            if (busqueda.Length == 0 || busqueda.Trim().Length != 0)
            {
                // Detaches the old adapter before the filtered one is attached.
                expListViewRoutingTree.SetAdapter((IExpandableListAdapter)null);
                // Comparing both strings in upper case makes the search ignore case; both the
                // heading and the subheading are searched.
                var search = rutaElementoTableItems
                            .Where(s =>
                                    s.SubHeading.ToUpper().Contains(busqueda.ToUpper()) ||
                                    s.Heading.ToUpper().Contains(busqueda.ToUpper()));

                var el = new ListItemCollection<RoutingTreeTableItem>();
                foreach (var c in search)
                {
                    el.Add(c);
                }

                var sortedList = el.GetSortedData();

                TreeAdapter = new TreeExpandableAdapter(this, sortedList);
                expListViewRoutingTree.SetAdapter(TreeAdapter);
                TreeAdapter.NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Each opener below passes ids as intent extras to the target activity, which reads them
        /// by these key names.
        /// </summary>
        internal void AbrirPolizas(int idRuta, int idRutaElemento, int idEmpresa)
        {
            Intent novedadIntent = new Intent(this, typeof(Polizas.PolizaActivity));
            novedadIntent.PutExtra("IdRuta", idRuta);
            novedadIntent.PutExtra("IdRutaElemento", idRutaElemento);
            novedadIntent.PutExtra("IdEmpresa", idEmpresa);
            StartActivity(novedadIntent);
        }

        internal void AbrirFormatosEspeciales(int idRutaElemento)
        {
            Intent formatoEspecialIntent = new Intent(this, typeof(FormatosEspecialesActivity));
            formatoEspecialIntent.PutExtra("IdRutaElemento", idRutaElemento);
            StartActivity(formatoEspecialIntent);
        }
        internal void AbrirReportesWeb(int idRutaElemento)
        {
            Intent formatoEspecialIntent = new Intent(this, typeof(ReportesWeb.ReportesWebActivity));
            formatoEspecialIntent.PutExtra("IdRutaElemento", idRutaElemento);
            StartActivity(formatoEspecialIntent);
        }

        /// <summary>
        /// action true means check-in and false means check-out. Check-in records the element, type
        /// and date in GlobalCache and preferences, so the tap handler blocks other elements even
        /// after a restart. Check-out resets them to -1 and empty.
        /// </summary>
        public void GeneraCheck(bool action, double latitud, double longitud, int rId, int tipo, string fecha)
        {
            if (action)
            {
                double minimoPermitido = 0.05f;
                if (GetCoordenadasPermitidas(latitud, longitud, minimoPermitido))
                {
                    GlobalCache.Instance.RutaElementoCheckSelected = rId;
                    GlobalCache.Instance.RutaElementoTipoSelected = tipo;
                    GlobalCache.Instance.FechaRutaElementoCheckSelected = fecha;
                    //Generar checkIn aqui
                    GeneraCheckIn(rId, tipo);
                    SaveSettings(rId, tipo, fecha);
                }
            }
            else
            {
                double minimoPermitido = 0.05f;
                if (GetCoordenadasPermitidas(latitud, longitud, minimoPermitido))
                {
                    GlobalCache.Instance.RutaElementoCheckSelected = -1;
                    GlobalCache.Instance.RutaElementoTipoSelected = -1;
                    GlobalCache.Instance.FechaRutaElementoCheckSelected = string.Empty;
                    // The element's saved format drafts are deleted before the check-out event is
                    // stored.
                    EliminaDrafts(rId);
                    //Generar CheckOut aqui
                    GeneraCheckOut(rId, tipo);
                    // A new pairing id for the next check-in, saved right away by SaveSettings.
                    IdUniqueCheck = Guid.NewGuid();
                    SaveSettings(-1, -1, string.Empty);
                }
            }

            // Reached on both paths; it reads GlobalCache.Instance.CurrentEvento, which
            // GeneraCheckIn or GeneraCheckOut has just set.
            OpenEnvioEvento();

        }

        /// <summary>
        /// Inserts the event along with its related data and returns the stored copy, which the
        /// callers keep as the current event.
        /// </summary>
        internal Evento PersistirEvento(Evento evento)
        {
            EventoManager eventoManager = new EventoManager(ConnectionStringManager.GetConnectionString());
            evento = eventoManager.InsertarRecursivo(evento);
            return evento;
        }

        public void GeneraCheckOut(int idRutaElemento, int idRETipo)
        {
            // The GPS record is built from the current GPS state in GlobalCache, so each event
            // carries the position known at the moment it was made.
            Evento eventoGenerado = new Evento{
                Tipo = EventoTipo.CheckOut,
                idRutaElementoCuenta = idRutaElemento,
                Banderas = 0,
                Estatus = 0,
                FechaCreacion = DateTime.Now,
                RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                UniqueId = IdUniqueCheck,
                idTipoRutaElemento = idRETipo
            };

            Evento eventoPersistido = PersistirEvento(eventoGenerado);
            GlobalCache.Instance.CurrentEvento = eventoPersistido;
            GlobalCache.Instance.CurrentTipoEvento = EventoTipo.CheckOut;

            Stopwatch time = Stopwatch.StartNew();
            // Check-out marks the element as visited in the database and in memory; the stopwatch
            // only times this step and prints it to the console.
            GeneraCumplimientoCheckInOut(idRutaElemento, EstatusCumplimientoRutaElemento.Visitado, idRETipo);

            time.Stop();
            System.Console.WriteLine("Total time (ms): {0}", time.ElapsedMilliseconds);
        }

        public void GeneraCheckIn(int idRutaElemento, int idRETipo)
        {
            Evento event1 = new Evento {
                Tipo = EventoTipo.CheckIn,
                idRutaElementoCuenta = idRutaElemento,
                Banderas = 0,
                Estatus = 0,
                FechaCreacion = DateTime.Now,
                RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                UniqueId = IdUniqueCheck,
                idTipoRutaElemento = idRETipo
            };

            // Unlike check-out, check-in leaves the element's compliance status as it is.
            Evento eventoPersistido = PersistirEvento(event1);
            GlobalCache.Instance.CurrentEvento = eventoPersistido;
            GlobalCache.Instance.CurrentTipoEvento = EventoTipo.CheckIn;
        }

        private Boolean GetCoordenadasPermitidas(double latitud, double longitud, double logDist)
        {
            return true;
        }

        /// <summary>
        /// Stores a free-form event whose Banderas carries the reason code. It gets its own new
        /// Guid, separate from the check pairing id, and then opens the send screen.
        /// </summary>
        public void GeneraEventoPersonalizado(int idRutaElemento, EventoTipo e, int motivo, DateTime fecha, int idRETipo)
        {
            Evento eventoGenerado = new Evento{
                Tipo = e,
                idRutaElementoCuenta = idRutaElemento,
                Banderas = motivo,
                Estatus = 0,
                FechaCreacion = DateTime.Now,
                RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                UniqueId = Guid.NewGuid(),
                FechaReferencia = fecha,
                idTipoRutaElemento = idRETipo
            };

            Evento eventoPersistido = PersistirEvento(eventoGenerado);
            GlobalCache.Instance.CurrentEvento = eventoPersistido;
            GlobalCache.Instance.CurrentTipoEvento = e;

            // Only these two event types change compliance: a non-effective visit marks the
            // element cancelled, and a rescheduling also stores the new date. Any other type is
            // only stored.
            if (e == EventoTipo.VisitaNoEfectiva)
                GeneraCumplimientoCheckInOut(idRutaElemento, EstatusCumplimientoRutaElemento.Cancelado, idRETipo);
            else if (e == EventoTipo.Reprogramacion)
                GeneraCumplimientoReprogramacion(idRutaElemento, EstatusCumplimientoRutaElemento.Reprogramada, fecha, idRETipo);

            OpenEnvioEvento();
        }

        /// <summary>
        /// Opens the send screen for the event just stored (GlobalCache.Instance.CurrentEvento),
        /// which uploads it through the event sync worker.
        /// </summary>
        public void OpenEnvioEvento()
        {
            // Clears the sync worker's error state before the send screen starts, so an old error
            // is not shown for this event.
            GlobalCache.Instance.SyncEventoManager.ClearError();
            var intent = new Intent(this, typeof(VELRENIA.Envio.Cobranza.EnvioBaseActivity));
            // The send screen reads the sync mode, the send type and the stored event's Id from
            // these extras.
            intent.PutExtra("syncTipo", (int)SyncTipo.Automatico);
            intent.PutExtra("envioTipo", (int)EnvioTipo.Evento);
            intent.PutExtra("envioId", GlobalCache.Instance.CurrentEvento.Id);
            StartActivity(intent);
        }

        /// <summary>
        /// Reloads the route, its type and the zone from DataStore and drops the remembered group,
        /// for when a different route has been loaded.
        /// </summary>
        public void SuperRegeneraRutaElementos()
        {
            _currentRuta = DataStore.Instance.CurrentRuta;
            currentGroup = -1;
            tipoRuta = _currentRuta.Tipo;
            this.ZonaIdText = DataStore.Instance.CurrentZona;
            RegeneraRutaElementos();
        }

        public void RegeneraRutaElementos()
        {
            // Clears the selected element, rebuilds the table items and the adapter, and then
            // re-expands the remembered group if there is one.
            DataStore.Instance.RutaElemento = new RutaElemento();
            CreaLista();
            var sortedList = rutaElementoTableItems.GetSortedData();
            TreeAdapter = new TreeExpandableAdapter(this, sortedList);
            expListViewRoutingTree.SetAdapter(TreeAdapter);
            if (currentGroup != -1)
                expListViewRoutingTree.ExpandGroup(currentGroup);
            expListViewRoutingTree.RequestFocus();
            // Clearing the search box raises AfterTextChanged, which runs Busqueda once more with
            // an empty filter.
            txtSearch.Text = string.Empty;
            fromBackground = false;
        }

        public void GeneraCumplimientoCheckInOut(int rEId, EstatusCumplimientoRutaElemento cumplimiento, int idRETipo)
        {
            // Local and normal elements are kept by different managers; any other type value
            // changes nothing.
            switch (idRETipo)
            {
                case(int)TipoRE.Local:
                    RutaElementoLocalManager rEManagerLocal = new RutaElementoLocalManager(ConnectionStringManager.GetConnectionString());
                    rEManagerLocal.UpdateCumplimiento((int)cumplimiento, rEId);

                    // The in-memory element is updated as well, so statuses recomputed by BindData
                    // match the database without reloading the route.
                    RutaElemento rutaElemento = _currentRuta.GetRutaElemento(rEId);
                    rutaElemento.EstatusCumplimiento = (int)cumplimiento;
                    BindData();
                    break;
                case(int)TipoRE.Normal:
                    RutaElementoManager rEManager = new RutaElementoManager(ConnectionStringManager.GetConnectionString());
                    rEManager.UpdateCumplimiento((int)cumplimiento, rEId);

                    RutaElemento rutaElemento2 = _currentRuta.GetRutaElemento(rEId);
                    rutaElemento2.EstatusCumplimiento = (int)cumplimiento;
                    BindData();
                    break;
            }
        }

        public void GeneraCumplimientoReprogramacion(int rEId, EstatusCumplimientoRutaElemento cumplimiento, DateTime NuevaFecha, int idRETipo)
        {
            switch (idRETipo){
                case(int)TipoRE.Local:
                    RutaElementoLocalManager rEManagerLocal = new RutaElementoLocalManager(ConnectionStringManager.GetConnectionString());
                    rEManagerLocal.UpdateCumplimiento((int)cumplimiento, rEId);
                    // Both the status and the scheduled date are updated, in the database and in
                    // memory.
                    rEManagerLocal.UpdateProgramacion(NuevaFecha, rEId);

                    RutaElemento rutaElemento = _currentRuta.GetRutaElemento(rEId);
                    rutaElemento.EstatusCumplimiento = (int)cumplimiento;
                    rutaElemento.FechaProgramada = NuevaFecha;
                    break;
                case(int)TipoRE.Normal:
                    RutaElementoManager rEManager = new RutaElementoManager(ConnectionStringManager.GetConnectionString());
                    rEManager.UpdateCumplimiento((int)cumplimiento, rEId);
                    rEManager.UpdateProgramacion(NuevaFecha, rEId);

                    RutaElemento rutaElemento2 = _currentRuta.GetRutaElemento(rEId);
                    rutaElemento2.EstatusCumplimiento = (int)cumplimiento;
                    rutaElemento2.FechaProgramada = NuevaFecha;
                    break;
            }
        }

        public bool DetectNetwork()
        {
            var AnyConnection = false;
            // Returns true only when the active network is connected and either the Wi-Fi or the
            // mobile network reports Connected.
            var ConnectivityManager = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
            var NetworkInfo = ConnectivityManager.ActiveNetworkInfo;
            if (NetworkInfo != null && NetworkInfo.IsConnected)
            {
                var wifi = ConnectivityManager.GetNetworkInfo(ConnectivityType.Wifi);
                AnyConnection |= wifi != null && wifi.GetState() == Android.Net.NetworkInfo.State.Connected;
                var mobile = ConnectivityManager.GetNetworkInfo(ConnectivityType.Mobile);
                AnyConnection |= mobile != null && mobile.GetState() == Android.Net.NetworkInfo.State.Connected;
            }
            return AnyConnection;
        }

        public void programarVisita(int tipoRuta, string zona, DateTime fechaSugerida, string html)
        {
        }
        /// <summary>
        /// The dialog gets idRutaElementoOriginal, so that field must be set before this is called
        /// for a rescheduling.
        /// </summary>
        public void OpenFechaVisitaDialog(EmpresaDomicilio sel, int tipoRuta, string zona, DateTime fechaSugerida)
        {
            FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            FechaVisitaDialog dialog = new FechaVisitaDialog(this, sel, tipoRuta, idRutaElementoOriginal, zona, fechaSugerida);
            dialog.Show(ft, "FechaVisita_dialog");
        }

        private void EliminaDrafts(int idRutaElemento){
            RutaElementoFormatoManager repoManager = new RutaElementoFormatoManager(ConnectionStringManager.GetConnectionString());
            // Loads every format link of the element; each link's Id names a draft file.
            List<RutaElementoFormato> lista = repoManager.LoadByRutaElementoId(new List<int>{ idRutaElemento }).ToList();

            // Drafts are stored as <RutaElementoFormato id>.json under
            // Downloads/VELRENIA_ARCHIVOS/DRAFTS.
            Java.IO.File dir = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads), "VELRENIA_ARCHIVOS/DRAFTS");

            String path = dir.AbsolutePath;

            foreach (RutaElementoFormato item in lista)
            {
                Java.IO.File file = new Java.IO.File(path, item.Id.ToString() + ".json");
                // Delete returns false when a file does not exist or cannot be removed; the loop
                // carries on with the remaining files either way.
                bool deleted = file.Delete();
            }
        }
    }
}
