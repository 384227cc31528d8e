/*
 * Runs a collection-route workflow in one activity by swapping fragments in a single frame: route
 * picker, the route's account list, the account view, and the payment and no-payment screens. The
 * current route, route element and account are kept on the activity, and the hosted fragments read
 * and set them. SetRuta builds the flat display list from the database plus a file of per-element
 * management flags. BindData then turns that list into date-headed nodes in listaAdapter. Back
 * navigation is driven by the isAccount and isPago flags. Paid elements are persisted through the
 * data managers, and once the account has no pending elements it is marked fulfilled.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Java.Sql;
using VELRENIA.Clases;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Clases.Rutas;
using VELRENIA.Cobranza;
using VELRENIA.Cobranza.Adapters;
using VELRENIA.Cobranza.Fragments;
using Midazo.Mobile.Business;
using Midazo.Mobile;
using VELRENIA.Data.Managers;
using VELRENIA.Data.Managers.Cobranza;
using VELRENIA.UI.Cobranza;
using VELRENIA.Envio.Cobranza;
using Newtonsoft.Json;
using VELRENIA.Business.Log;
using Color = Android.Graphics.Color;
using Midazo.WMobile;

namespace VELRENIA
{
    [Activity(Label = "CobranzaActivity", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@android:style/Theme.NoTitleBar")]
    public class CobranzaActivity : FragmentActivity
    {
        #region Propiedades

        /// <summary>
        /// Account being worked on. ReturnFromAccount, LoadCuentasDisponibles,
        /// ValidaCuentaPendientes and the detail and no-payment screens dereference it, so it must
        /// be set before any of them run.
        /// </summary>
        public Cuenta CurrentCuenta
        {
            get { return _currentCuenta; }
            set { _currentCuenta = value; }
        }

        /// <summary>
        /// Route whose elements feed SetRuta. In OnCreate it is taken from DataStore only when
        /// exactly one route is available, and it is replaced by a fresh database read in
        /// CumplimientoRutaElementoPM.
        /// </summary>
        public Ruta CurrentRuta
        {
            get { return _currentRuta; }
            set { _currentRuta = value; }
        }

        /// <summary>
        /// Set through SetRutaElemento from CurrentRuta. ReturnFromAccount and the no-payment
        /// screens use it without a null check.
        /// </summary>
        public RutaElemento CurrentRutaElemento
        {
            get { return _currentRutaElemento; }
            set { _currentRutaElemento = value; }
        }

        private Cuenta _currentCuenta;

        private Ruta _currentRuta;

        private RutaElemento _currentRutaElemento;

        /// <summary>
        /// Read by ReturnFromAccount and ReturnFromAccountPagoPM. Only the value 4 sets MasTarde on
        /// the current route element and its display rows; any other value clears it.
        /// </summary>
        public int MotivoNoPago
           { get; set; }

        /// <summary>
        /// Id handed to the payment fragments through SetIdRutaElementoCuenta. It keeps whatever
        /// SetCurrentRutaElementoCuenta last stored, so that call has to come before PagoActivamos
        /// or PagoExtra.
        /// </summary>
        public int _RutaElementoCuenta;

        #endregion

        #region Campos
        private ListView menuListView;
        private LinearLayout menuClick;
        private ImageView back;
        /// <summary>
        /// Request code shared by EnvioGestion and EnvioEvento. OnActivityResult only acts on a
        /// cancelled result carrying this code.
        /// </summary>
        private readonly int PETICION_GESTION = 10;
        /// <summary>
        /// -1 means no group is selected; setGroupSelected toggles between -1 and a group index.
        /// </summary>
        private int groupSeleccionado = -1;
        /// <summary>
        /// Labels for the side menu. ItemMenuClick decides the action from the clicked view's Tag,
        /// not from the position in this array.
        /// </summary>
        string[] menuItems = new string[] { "Mapa", "Detalle", "Evento"};
        private MenuAccountList adapter;
        /// <summary>
        /// Flat display rows for the whole route. SetRuta clears and rebuilds it, ReturnFromAccount
        /// edits rows in place, and BindData derives listaAdapter from it.
        /// </summary>
        List<RutaElementoCuentaDisplay> lista = new List<RutaElementoCuentaDisplay>();
        public List<Cuenta> _Cuentas;
        /// <summary>
        /// Elements of the current account. It stays null until LoadCuentasDisponibles runs, and
        /// GetNodos, ActualizaEstatusPagadas, FiltraCuentasDisponiblesEstatus and
        /// ValidaCuentaPendientes all iterate it.
        /// </summary>
        private List<CuentaElemento> _cuentasDisponibles;
        /// <summary>
        /// Filter text used by GetNodosRegulares on the next BindData; null or empty shows every
        /// row.
        /// </summary>
        public string searchString;

        /// <summary>
        /// Output of BindData, replaced by a new list on every call rather than edited.
        /// </summary>
        public List<RouteCobranzaTableItem> listaAdapter = new List<RouteCobranzaTableItem>();
        /// <summary>
        /// Set by EnvioEvento so that OnResume performs one back step when the send screen returns.
        /// </summary>
        private bool isEnvioEvento;
        /// <summary>
        /// True while the account fragment, or a screen opened over it, is showing; it decides
        /// whether back returns to the list or finishes the activity.
        /// </summary>
        private bool isAccount;
        /// <summary>
        /// True while a payment or no-payment screen sits over the account, so that back returns to
        /// the account instead of the list.
        /// </summary>
        private bool isPago;

        Android.Support.V4.App.FragmentTransaction fragmentTx;
        #endregion

        /// <summary>
        /// screenControl has to run first, because OpenGestiones and OpenRoutePicker change
        /// menuClick's visibility. With exactly one route the picker is skipped, and SetRuta and
        /// BindData fill lista and listaAdapter before the list fragment that reads them is
        /// committed.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
            SetContentView(Resource.Layout.CobranzaActivity);
            screenControl();
            if (DataStore.Instance.NumRutasDisponibles == 1)
            {
                _currentRuta = DataStore.Instance.CurrentRuta;
                SetRuta();
                BindData();
                OpenGestiones();
            }
            else
            {
                OpenRoutePicker();
            }
        }

        /// <summary>
        /// Looks up the views and attaches the handlers; called once from OnCreate, and menuClick
        /// is used by every screen switch afterwards.
        /// </summary>
        public void screenControl()
        {
            menuClick = FindViewById<LinearLayout>(Resource.Id.menuClick);
            menuClick.Click += OpenHideMenu;

            menuListView = FindViewById<ListView>(Resource.Id.listViewMenu);
            adapter = new MenuAccountList(this, menuItems);
            menuListView.Adapter = adapter;
            menuListView.ItemClick += ItemMenuClick;

            back = FindViewById<ImageView>(Resource.Id.close_routeCobranza);
            back.Click += Regresar;
        }

        /// <summary>
        /// Copies the account's status onto the current route element and marks it managed. It then
        /// updates every display row with the same account id (status, visited, later flag) and
        /// rebuilds listaAdapter so the list shows the change.
        /// </summary>
        public void ReturnFromAccount()
        {
            _currentRutaElemento.UpdateCuentaEstatus(_currentCuenta);
            _currentRutaElemento.Gestionado = true;
            _currentRutaElemento.MasTarde = MotivoNoPago.Equals(4);
            foreach (RutaElementoCuentaDisplay item in lista.Where(z => z.IdCuenta == _currentCuenta.Id))
            {
                item.Estatus = _currentCuenta.Estatus;
                item.Visitado = true;
                item.MasTarde = _currentRutaElemento.MasTarde;
            }
            BindData();
        }

        /// <summary>
        /// Same row update as ReturnFromAccount, then CumplimientoRutaElementoPM reloads the route
        /// and rebuilds lista through SetRuta before BindData regroups it.
        /// </summary>
        public void ReturnFromAccountPagoPM()
        {
            _currentRutaElemento.UpdateCuentaEstatus(_currentCuenta);
            _currentRutaElemento.Gestionado = true;
            _currentRutaElemento.MasTarde = MotivoNoPago.Equals(4);
            foreach (RutaElementoCuentaDisplay item in lista.Where(z => z.IdCuenta == _currentCuenta.Id))
            {
                item.Estatus = _currentCuenta.Estatus;
                item.Visitado = true;
                item.MasTarde = _currentRutaElemento.MasTarde;
            }
            CumplimientoRutaElementoPM();
            BindData();
        }

        /// <summary>
        /// First snapshots Id, MasTarde and Gestionado of every element of the route as JSON and
        /// hands it to LogCobranza at the app path, the same file SetRuta reads back. It then
        /// updates the current element in the database, reloads the whole route into DataStore and
        /// the field, and looks the current element up again by id so it points into the reloaded
        /// route before SetRuta rebuilds lista.
        /// </summary>
        public void CumplimientoRutaElementoPM()
        {
            List<SeleccionCumplimiento> seleccionadosCumplimiento = _currentRuta.RutaElementos.Select(z => new SeleccionCumplimiento(z.Id, z.MasTarde, z.Gestionado)).ToList();
            string  cumplimiento = JsonConvert.SerializeObject(seleccionadosCumplimiento);
            // The culture is assigned before the write, the same way SetRuta does before reading.
            LogCobranza.CultureInfo = GlobalCache.Instance.Culture;
            LogCobranza.LogMessageToFile(GlobalCache.Instance.AppPath, cumplimiento);

            RutaManager rutaDataManager = new RutaManager(ConnectionStringManager.GetConnectionString());
            RutaElementoManager rutaElementoMAnager = new RutaElementoManager(ConnectionStringManager.GetConnectionString());
            
            rutaElementoMAnager.UpdateCumplimiento(2, _currentRutaElemento.Id);
            DataStore.Instance.CurrentRuta = rutaDataManager.LeerRutaTotal(_currentRuta.Id);
            _currentRuta = DataStore.Instance.CurrentRuta;
            // The old element object belongs to the route instance that was just replaced, so it
            // is resolved again from the new one.
            SetRutaElemento(_currentRutaElemento.Id);
            SetRuta();
        }

        /// <summary>
        /// Only a cancelled result for PETICION_GESTION is handled; it closes out the account like
        /// a normal return and then steps back once. Android reports Canceled when the started
        /// activity finishes without setting a result, and every other result is ignored here.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if ((resultCode == Result.Canceled) && (requestCode == PETICION_GESTION))
            {
                ReturnFromAccount();
                OnBackPressed();
            }
        }

        /// <summary>
        /// Three-state back handling. From a payment screen it returns to the account. From the
        /// account it rebinds and shows the list. From the list or route picker it finishes the
        /// activity. base.OnBackPressed is not called, so the fragment back stack plays no part.
        /// </summary>
        public override void OnBackPressed()
        {
            if ((isAccount) && (isPago))
            {
                isPago = false;
                OpenAccount();
            }
            else if ((isAccount) && (!isPago))
            {
                isPago = false;
                BindData();
                OpenGestiones();
            }
            else if(!isAccount)
            {
                Finish();
            }
        }

        /// <summary>
        /// Completes the back step that EnvioEvento requested; the flag is cleared so later resumes
        /// do nothing extra.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            if (isEnvioEvento)
            {
                OnBackPressed();
                isEnvioEvento = false;
            }
        }

        /// <summary>
        /// Clears any earlier error on the gestion sync manager, if one exists, then opens
        /// EnvioBaseActivity with the sync mode, send type and gestion id as extras. With forResult
        /// the outcome comes back through OnActivityResult under PETICION_GESTION.
        /// </summary>
        public void EnvioGestion(Gestion gestion, bool forResult)
        {
            if (GlobalCache.Instance.SyncGestionManager != null)
            {
                GlobalCache.Instance.SyncGestionManager.ClearError();
            }
            Intent intent = new Intent(this, typeof(EnvioBaseActivity));
            intent.PutExtra("syncTipo", (int)SyncOption.ENVIA);
            intent.PutExtra("envioTipo", (int)EnvioTipo.Gestion);
            intent.PutExtra("envioId", gestion.Id);
            if (forResult)
            {
                StartActivityForResult(intent, PETICION_GESTION);    
            }
            else
                StartActivity(intent);
        }

        /// <summary>
        /// Same launch as EnvioGestion for an event, but it sets isEnvioEvento first. With
        /// forResult and a cancelled result, OnActivityResult runs before OnResume, so both of
        /// their back steps take place.
        /// </summary>
        public void EnvioEvento(Evento evento, bool forResult)
        {
            isEnvioEvento = true;
            if (GlobalCache.Instance.SyncEventoManager != null)
            {
                GlobalCache.Instance.SyncEventoManager.ClearError();
            }
            Intent intent = new Intent(this, typeof(EnvioBaseActivity));
            intent.PutExtra("syncTipo", (int)SyncOption.ENVIA);
            intent.PutExtra("envioTipo", (int)EnvioTipo.Evento);
            intent.PutExtra("envioId", evento.Id);
            if (forResult)
            {
                StartActivityForResult(intent, PETICION_GESTION);
            }
            else
                StartActivity(intent);
        }

        //----------------------------------Fragments------------------------------------

        public void NavegaCuenta(int idCuenta)
        {
            // Marking the account view as active makes back return to the list, and the menu
            // button is shown only in this view.
            isAccount = true;
            menuClick.Visibility = ViewStates.Visible;
            fragmentTx = SupportFragmentManager.BeginTransaction();
            RouteAccountFragment routeAccountFragment = new RouteAccountFragment();
            fragmentTx.Replace(Resource.Id.frameRutasCobranza, routeAccountFragment);
            fragmentTx.Commit();
        }

        /// <summary>
        /// Shows the route's account list. The menu is hidden and isAccount cleared, so the next
        /// back finishes the activity.
        /// </summary>
        public void OpenGestiones()
        {
            isAccount = false;
            menuClick.Visibility = ViewStates.Gone;
            fragmentTx = SupportFragmentManager.BeginTransaction();
            RutaCobranzaFacturaFragment facturaFragment = new RutaCobranzaFacturaFragment();
            fragmentTx.Replace(Resource.Id.frameRutasCobranza, facturaFragment);
            fragmentTx.Commit();
        }

        /// <summary>
        /// Shows the account fragment. Back handling then depends on isPago, which callers such as
        /// PagoCancelado clear beforehand.
        /// </summary>
        public void OpenAccount()
        {
            isAccount = true;
            menuClick.Visibility = ViewStates.Visible;
            fragmentTx = SupportFragmentManager.BeginTransaction();
            RouteAccountFragment routeAccountFragment = new RouteAccountFragment();
            fragmentTx.Replace(Resource.Id.frameRutasCobranza, routeAccountFragment);
            fragmentTx.Commit();
        }

        /// <summary>
        /// The dialog is built for CurrentCuenta and shown under the tag "detalle_dialog"; Show
        /// commits the transaction itself.
        /// </summary>
        public void OpenDetalleDialog()
        {
            var transaction = this.SupportFragmentManager.BeginTransaction();
            var dialogFragment = new DetalleDialog(CurrentCuenta);
            dialogFragment.Show(transaction, "detalle_dialog");
        }

        /// <summary>
        /// Requires a non-empty list, because the first element's Concepto is read; an empty list
        /// throws. isPago is left unchanged, so back behaves as it did before this screen opened.
        /// </summary>
        public void OpenNoPagoPM(List<CuentaElemento> cElemento)
        {
            var transaction = this.SupportFragmentManager.BeginTransaction();
            NoPagoDinamicoFragment pagoFragment = new NoPagoDinamicoFragment(_currentCuenta, _currentRutaElemento, cElemento[0].Concepto, cElemento);
            transaction.Replace(Resource.Id.frameRutasCobranza, pagoFragment);
            transaction.Commit();
        }

        /// <summary>
        /// Same screen and list requirement as OpenNoPagoPM, also leaving isPago unchanged.
        /// </summary>
        public void OpenNoPagoDinamico(List<CuentaElemento> cElemento)
        {
            var transaction = this.SupportFragmentManager.BeginTransaction();
            NoPagoDinamicoFragment pagoFragment = new NoPagoDinamicoFragment(_currentCuenta, _currentRutaElemento, cElemento[0].Concepto, cElemento);
            transaction.Replace(Resource.Id.frameRutasCobranza, pagoFragment);
            transaction.Commit();
        }


        /// <summary>
        /// Same screen as OpenNoPagoDinamico, but it sets isPago so that back returns to the
        /// account.
        /// </summary>
        public void OpenNoPago(List<CuentaElemento> cElemento)
        {
            isPago = true;
            var transaction = this.SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.frameRutasCobranza, new NoPagoDinamicoFragment(_currentCuenta, _currentRutaElemento, cElemento[0].Concepto, cElemento));
            transaction.Commit();
        }

        /// <summary>
        /// Hands the element and the stored _RutaElementoCuenta to the payment fragment; isPago is
        /// not changed here.
        /// </summary>
        public void PagoActivamos(CuentaElemento elementosAPagar, bool tipoRosa)
        {
            var transaction = this.SupportFragmentManager.BeginTransaction();
            VELRENIA.Cobranza.Fragments.PagoActivamos pagoFragment = new VELRENIA.Cobranza.Fragments.PagoActivamos(elementosAPagar, tipoRosa);
            pagoFragment.SetIdRutaElementoCuenta(_RutaElementoCuenta);
            transaction.Replace(Resource.Id.frameRutasCobranza, pagoFragment);
            transaction.Commit();
        }

        /// <summary>
        /// Opens the extra-payment fragment for the given elements with the stored
        /// _RutaElementoCuenta.
        /// </summary>
        public void PagoExtra(List<CuentaElemento> elementosAPagar, bool tipoRosa)
        {
            var transactionAE = this.SupportFragmentManager.BeginTransaction();
            PagoFragmentAE pagoFragmentAE = new PagoFragmentAE(elementosAPagar, tipoRosa);
            pagoFragmentAE.SetIdRutaElementoCuenta(_RutaElementoCuenta);
            transactionAE.Replace(Resource.Id.frameRutasCobranza, pagoFragmentAE);
            transactionAE.Commit();
        }

        public void PagoRevision(List<CuentaElemento> elementosAPagar, bool tipoRosa)
        {
            // Only the tipoRosa case opens the review screen, setting isPago; otherwise nothing
            // changes.
            if (tipoRosa)
            {
                isPago = true;
                var transactionAE = this.SupportFragmentManager.BeginTransaction();
                PagoFragmentRevisionAE pagoFragmentAE = new PagoFragmentRevisionAE(elementosAPagar, tipoRosa);
                transactionAE.Replace(Resource.Id.frameRutasCobranza, pagoFragmentAE);
                transactionAE.Commit();
            }
            
        }

        /// <summary>
        /// A payment screen closed without registering: back to the account, nothing saved.
        /// </summary>
        public void PagoCancelado()
        {
            isPago = false;
            OpenAccount();
        }

        /// <summary>
        /// When tipoRosa is false it opens PagoExtra with isPago set. When it is true the flag ends
        /// false and no screen is opened.
        /// </summary>
        public void OpenPagos(List<CuentaElemento> elementosAPagar, bool tipoRosa)
        {
            isPago = true;
            if (!tipoRosa)
            {
                PagoExtra(elementosAPagar, tipoRosa);
            }
            else
            {
                isPago = false;
            }
        }

        public void SetCurrentRutaElementoCuenta(int rutaElementoCuenta)
        {
            _RutaElementoCuenta = rutaElementoCuenta;
        }

        /// <summary>
        /// Does nothing when there is no current route; otherwise stores whatever the route returns
        /// for that id.
        /// </summary>
        internal void SetRutaElemento(int idRutaElemento)
        {
            if (this.CurrentRuta != null)
            {
                CurrentRutaElemento = CurrentRuta.GetRutaElemento(idRutaElemento);
            }
        }

        /// <summary>
        /// The picker is a top-level screen like the list, so isAccount is cleared and back
        /// finishes the activity.
        /// </summary>
        public void OpenRoutePicker()
        {
            isAccount = false;
            menuClick.Visibility = ViewStates.Gone;
            var transaction = this.SupportFragmentManager.BeginTransaction();
            RoutePickerFragment pagoFragment = new RoutePickerFragment();
            transaction.Replace(Resource.Id.frameRutasCobranza, pagoFragment);
            transaction.Commit();
        }
        //------------------------------ Events ---------------------------------
        private void ItemMenuClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The option is taken from the view's Tag converted to an int and cast to MenuOptions.
            // After opening the detail dialog, PerformClick on menuClick runs OpenHideMenu, which
            // hides the menu list again.
            var view = e.View;
            var id = Convert.ToInt32(view.Tag);
            switch ((MenuOptions)id)
            {
                case MenuOptions.Mapa:
                    break;
                case MenuOptions.Detalle:
                    OpenDetalleDialog();
                    menuClick.PerformClick();
                    break;
                case MenuOptions.Evento:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Toggles the menu list between Visible and Gone; any state other than Visible counts as
        /// hidden.
        /// </summary>
        private void OpenHideMenu(object sender, EventArgs e)
        {
            if (menuListView.Visibility.Equals(ViewStates.Visible))
                menuListView.Visibility = ViewStates.Gone;
            else
                menuListView.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// The close icon goes through the same state logic as the hardware back button.
        /// </summary>
        private void Regresar(object sender, EventArgs e)
        {
            OnBackPressed();
        }

        /// <summary>
        /// Selecting the already selected group clears the selection. Example: with 3 selected, sel
        /// 3 gives -1 and sel 5 gives 5.
        /// </summary>
        public void setGroupSelected(int sel)
        {
            if (sel == groupSeleccionado)
            {
                groupSeleccionado = -1;
            }
            else
                groupSeleccionado = sel;
        }

        public int getGroupSelected()
        {
            return groupSeleccionado;
        }

        public void SetRuta()
        {
            // read from file
            LogCobranza.CultureInfo = GlobalCache.Instance.Culture;
            // Restores the saved Gestionado and MasTarde flags onto the route's elements by Id.
            // When deserialization yields null, the flags stay as loaded with the route.
            string read = LogCobranza.ReadFromFile(GlobalCache.Instance.AppPath);
            List<SeleccionCumplimiento> favoritos = JsonConvert.DeserializeObject<List<SeleccionCumplimiento>>(read);
            if (favoritos != null)
            {
                foreach (RutaElemento rutaElemento in _currentRuta.RutaElementos)
                {
                    // The scan does not stop at a match, so if an Id appears twice in the saved
                    // list the last entry wins.
                    for (int i = 0; i < favoritos.Count; i++)
                    {
                        if (rutaElemento.Id == favoritos[i].Id)
                        {
                            rutaElemento.Gestionado = favoritos[i].Gestionado;
                            rutaElemento.MasTarde = favoritos[i].MasTarde;
                        }
                    }
                }
            }
            CuentaManager cuentaManager = new CuentaManager(ConnectionStringManager.GetConnectionString());
            CuentaElementoManager cuentaElementoManager = new CuentaElementoManager(ConnectionStringManager.GetConnectionString());

            List<RutaElementoCuenta> rutaElementoCuenta = new List<RutaElementoCuenta>();

            rutaElementoCuenta = _currentRuta.GetRutaElementoCuentaDisplay();

            // Loads only the accounts referenced by the route's element-account links; later steps
            // read the ids from this loaded list.
            _Cuentas = cuentaManager.Load(rutaElementoCuenta.Select(z => z.IdCuenta).ToList()).ToList();

            // Overdue and regular elements are loaded as separate lists so that GetElementos can
            // pick one of each per account.
            IList<CuentaElemento> elementosAtrasados = cuentaElementoManager.LoadByIdCuentaIdTipo(_Cuentas.Select(z => z.Id).ToList(), TipoCuentaElemento.Atrasado);

            IList<CuentaElemento> elementosRegulares = cuentaElementoManager.LoadByIdCuentaIdTipo(_Cuentas.Select(z => z.Id).ToList(), TipoCuentaElemento.Regular);

            // lista is cleared before the rebuild so repeated calls never duplicate rows.
            lista.Clear();
            var returnLista = GetElementos(_currentRuta, rutaElementoCuenta, elementosAtrasados, elementosRegulares);

            lista.AddRange(returnLista);

        }

        /// <summary>
        /// Builds one display row per element-account link. It finds the account, the first overdue
        /// and first regular element of that account (either may be null) and the route element,
        /// and copies the route element's coordinates onto the row. Links whose account was not
        /// loaded into _Cuentas produce no row.
        /// </summary>
        private List<RutaElementoCuentaDisplay> GetElementos(Ruta rutaSeleccionada, List<RutaElementoCuenta> listaRutaElementoCuenta, IList<CuentaElemento> elementosAtrasados, IList<CuentaElemento> elementosRegulares)
        {
            List<RutaElementoCuentaDisplay> returnList = new List<RutaElementoCuentaDisplay>();
            foreach (RutaElementoCuenta rElementoCuenta in listaRutaElementoCuenta)
            {
                Cuenta cuenta = _Cuentas.Where(z => z.Id == rElementoCuenta.IdCuenta).FirstOrDefault();
                CuentaElemento cuentaElementoAtrasado = elementosAtrasados.Where(z => z.IdCuenta == rElementoCuenta.IdCuenta).FirstOrDefault();
                CuentaElemento cuentaElementoRegular = elementosRegulares.Where(z => z.IdCuenta == rElementoCuenta.IdCuenta).FirstOrDefault();
                RutaElemento rutaElemento = rutaSeleccionada.GetRutaElemento(rElementoCuenta.IdRutaElemento);
                if (cuenta != null)
                {
                    RutaElementoCuentaDisplay rutaElementoCuentaDisplay = RutaElementoCuentaDisplay.GetRutaElementoCuentaDisplay(rElementoCuenta, cuenta, cuentaElementoAtrasado, cuentaElementoRegular, rutaElemento);
                    rutaElementoCuentaDisplay.Latitud = rutaElemento.Latitud;
                    rutaElementoCuentaDisplay.Longitud = rutaElemento.Longitud;
                    returnList.Add(rutaElementoCuentaDisplay);
                }


            }
            return returnList;
        }

        public void BindData()
        {
            // Only rows with Estatus below 3 are considered, and only those with Estatus 1 reach
            // listaAdapter. Unvisited ones come first and visited ones are appended after them,
            // each group ordered by Orden. Example: Orden 1 visited and Orden 2 unvisited come out
            // as 2, then 1.
            List<RutaElementoCuentaDisplay> elementosCompletados = lista.Where(z => z.Estatus < 3).ToList();
            List<RutaElementoCuentaDisplay> elementosRegularesAtrasados = elementosCompletados.Where(z => z.Estatus == 2 && z.IdTipo).OrderBy(z => z.Orden).ToList();
            List<RutaElementoCuentaDisplay> elementosRegularesPendientes = elementosCompletados.Where(z => z.Estatus == 1 && !z.Visitado).OrderBy(z => z.Orden).ToList();
            List<RutaElementoCuentaDisplay> elementosRegularesGestionados = elementosCompletados.Where(z => z.Estatus == 1 && z.Visitado).OrderBy(z => z.Orden).ToList();
            elementosRegularesPendientes.AddRange(elementosRegularesGestionados);
            listaAdapter = GetNodosRegulares(elementosRegularesPendientes);
        }

        /// <summary>
        /// Builds date-headed nodes from the distinct scheduled days, dropping days before today,
        /// or using today alone when none remain. Each header in ascending order takes every
        /// remaining row dated on or before it, so past-dated rows land under the first header and
        /// each row appears once. Example: today the 10th with rows on the 8th, 10th and 12th gives
        /// header 10 (rows 8 and 10) and header 12 (row 12).
        /// </summary>
        private List<RouteCobranzaTableItem> GetNodosRegulares(List<RutaElementoCuentaDisplay> listaElementosRegulares)
        {
            List<RouteCobranzaTableItem> nodos = new List<RouteCobranzaTableItem>();
            List<DateTime> dias = listaElementosRegulares.Select(z => z.FechaProgramada.Date).Distinct().OrderBy(z => z.Date).ToList();
            for (int i = dias.Count - 1; i >= 0; i--)
            {
                if (dias[i].Date < DateTime.Now.Date)
                    dias.RemoveAt(i);
            }

            if (dias.Count == 0)
            {
                dias.Add(DateTime.Now.Date);
            }
            List<RutaElementoCuentaDisplay> headers = new List<RutaElementoCuentaDisplay>();
            for (int i = 0; i < dias.Count; i++)
            {
                headers.Add(new RutaElementoCuentaDisplay(GlobalCache.Instance.Culture) { FechaProgramada = dias[i], TipoHeader = true });
            }
            bool iter = false;

            foreach (RutaElementoCuentaDisplay item in headers)
            {
                RouteCobranzaTableItem nodo = new RouteCobranzaTableItem(item);
                List<RutaElementoCuentaDisplay> cElementosFiltrados = listaElementosRegulares.Where(z => z.FechaProgramada.Date <= item.FechaProgramada.Date).ToList();
                // A header with no rows is skipped entirely and never added. An empty input list
                // therefore returns no nodes.
                if (cElementosFiltrados.Count == 0)
                    continue;
                // Rows already placed are removed from the caller's list, so later headers never
                // see them. The passed list is emptied as a side effect.
                for (int i = listaElementosRegulares.Count - 1; i >= 0; i--)
                {
                    if (cElementosFiltrados.Contains(listaElementosRegulares[i]))
                        listaElementosRegulares.RemoveAt(i);
                }

                foreach (RutaElementoCuentaDisplay rutaCuentaDisplay in cElementosFiltrados)
                {
                    RouteCobranzaTableItem table = new RouteCobranzaTableItem(rutaCuentaDisplay);
                    table.Latitud = rutaCuentaDisplay.Latitud;
                    table.Longitud = rutaCuentaDisplay.Longitud;
                    // Par alternates across all rows of all headers, not per header, and
                    // filtered-out rows still flip it.
                    table.Par = iter;
                    iter = !iter;
                    // With search text, a node keeps only rows whose DisplayInfo or Nombre contain
                    // it, ignoring case. The node is still added even if nothing matches.
                    if (!String.IsNullOrEmpty(searchString))//si hay texto en el buscador, filtramos...
                    {
                        if (nodo.Elementos == null)
                            nodo.Elementos = new List<RouteCobranzaTableItem>();
                        if (rutaCuentaDisplay.DisplayInfo.ContainsCaseInsensitive(searchString) || rutaCuentaDisplay.Nombre.ContainsCaseInsensitive(searchString))//filtramos
                        {
                            nodo.Elementos.Add(table);
                        }
                    }
                    else//si no, solo agregamos los elementos al nodo.
                    {
                        if (nodo.Elementos == null)
                            nodo.Elementos = new List<RouteCobranzaTableItem>();
                        nodo.Elementos.Add(table);
                    }

                }
                nodos.Add(nodo);
            }

            return nodos;

        }

        /// <summary>
        /// Loads every element of the current account into _cuentasDisponibles and gives the
        /// account a new CuentaElemento built from each loaded one. The list returned and the
        /// account's elements are therefore separate object sets.
        /// </summary>
        public List<CuentaElemento> LoadCuentasDisponibles()
        {
            CuentaElementoManager cuentaElementoManager = new CuentaElementoManager(ConnectionStringManager.GetConnectionString());
            _cuentasDisponibles = cuentaElementoManager.LoadByCuenta(_currentCuenta.Id).ToList();
            List<CuentaElemento> ListaCopia = new List<CuentaElemento>();
            foreach (CuentaElemento cElemento in _cuentasDisponibles)
            {
                ListaCopia.Add(new CuentaElemento(cElemento));
            }
            this._currentCuenta.SetElementos(ListaCopia);
            return _cuentasDisponibles;
        }

        /// <summary>
        /// One table item per available element: concept as header, Importe as text as subheader,
        /// and the element id as both Tag and IdCuentaElemento. LoadCuentasDisponibles must have
        /// run first.
        /// </summary>
        public List<CuentaElementoTableItem> GetNodos()
        {
            List<CuentaElementoTableItem> nodos = new List<CuentaElementoTableItem>();
            foreach (CuentaElemento cElemento in _cuentasDisponibles)
            {
                CuentaElementoTableItem item = new CuentaElementoTableItem()
                {
                    Header = cElemento.Concepto,
                    Subheader = cElemento.Importe + "" ?? ""

                };
                item.Tag = cElemento.Id;
                item.IdCuentaElemento = cElemento.Id;
                item.IdFolio = cElemento.Folio;
                nodos.Add(item);
            }

            return nodos;
        }

        /// <summary>
        /// Persists Pagado for the given elements, marks them in memory, keeps only NoPago
        /// elements, and marks the account fulfilled if none remain. Persisting comes first because
        /// ActualizaEstatusPagadas removes matched entries from the passed list.
        /// </summary>
        public void RegresoReprogramar(List<CuentaElemento> elementosAPagar)
        {
            PersisteEstatusPagadas(elementosAPagar);
            ActualizaEstatusPagadas(elementosAPagar);
            FiltraCuentasDisponiblesEstatus(CuentaElementoEstatus.NoPago);
            ValidaCuentaPendientes();
        }
        
        /// <summary>
        /// Without the filter step, ValidaCuentaPendientes sees every loaded element, paid ones
        /// included.
        /// </summary>
        public void RegresoReprogramarPM(List<CuentaElemento> elementosAPagar)
        {
            PersisteEstatusPagadas(elementosAPagar);
            ActualizaEstatusPagadas(elementosAPagar);
            ValidaCuentaPendientes();
        }

        /// <summary>
        /// Sets Pagado for all given ids in one manager call and returns its result; the in-memory
        /// elements are not touched here.
        /// </summary>
        public bool PersisteEstatusPagadas(List<CuentaElemento> elementosPagar)
        {
            List<int> ids = elementosPagar.Select(z => z.Id).ToList();
            CuentaElementoManager cuentaElementoManager = new CuentaElementoManager(ConnectionStringManager.GetConnectionString());
            return cuentaElementoManager.UpdateCumplimiento(CuentaElementoEstatus.Pagado, ids);
        }

        /// <summary>
        /// For each available element it scans the passed list from the end, marks the first match
        /// Pagado, removes it from the passed list and stops. Example: available 1, 2, 3 and passed
        /// 2, 3 leave 2 and 3 Pagado and the passed list empty; ids with no match stay in it.
        /// </summary>
        public void ActualizaEstatusPagadas(List<CuentaElemento> elementosPagar)
        {
            foreach (CuentaElemento cElemento in _cuentasDisponibles)
            {
                for (int i = elementosPagar.Count - 1; i >= 0; i--)
                {
                    if (cElemento.Id == elementosPagar[i].Id)
                    {
                        cElemento.Estatus = (int)CuentaElementoEstatus.Pagado;
                        elementosPagar.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        public List<CuentaElemento> FiltraCuentasDisponiblesEstatus(CuentaElementoEstatus cElementoEstatus)
        {
            // Replaces the field with a new list holding only elements of the given status,
            // ordered by IdTipo.
            _cuentasDisponibles = _cuentasDisponibles.Where(z => z.Estatus == (int)cElementoEstatus).OrderBy(z => z.IdTipo).ToList();
            return _cuentasDisponibles;
        }

        public void ValidaCuentaPendientes()
        {
            CuentaManager cuentaManager = new CuentaManager(ConnectionStringManager.GetConnectionString());
            RutaElementoCuentaManager rutaElementoCuentaManager = new RutaElementoCuentaManager(ConnectionStringManager.GetConnectionString());
            // An empty list marks the account Cumplido in the account table, in its route-element
            // links and in memory; any remaining element leaves everything as it was.
            if (_cuentasDisponibles.Count == 0)
            {
                cuentaManager.UpdateEstatus((int)Midazo.Mobile.Business.Business.Enums.CuentaEstatus.Cumplido, _currentCuenta.Id);
                rutaElementoCuentaManager.UpdateCumplimientoByCuenta((int)Midazo.Mobile.Business.Business.Enums.CuentaEstatus.Cumplido, _currentCuenta.Id);
                _currentCuenta.Estatus = (int)Midazo.Mobile.Business.Business.Enums.CuentaEstatus.Cumplido;
            }
        }

        /// <summary>
        /// Expects coords as "lat,lng"; fewer than two comma parts throws. Invariant culture keeps
        /// '.' as the decimal mark in the URI. Example: "19.4,-99.1" with label "Casa" gives
        /// geo:19.4,-99.1?q= followed by the encoded "19.4,-99.1(Casa)" and &amp;z=16, opened with
        /// ActionView so any map app can handle it.
        /// </summary>
        internal void AbrirMapa(string coords, string lbl)
        {
            string[] array = coords.Split(',');
            var lat = Utils.TryConvertToDouble(array[0]);
            var lng = Utils.TryConvertToDouble(array[1]);
            var geoUri = string.Format(CultureInfo.InvariantCulture, "geo:{0},{1}", lat, lng);
            var center = string.Format(CultureInfo.InvariantCulture, "{0},{1}({2})", lat, lng, lbl);
            var encodedLabel = Android.Net.Uri.Encode(center);
            var geoMapUri = string.Format(CultureInfo.InvariantCulture, "{0}?q={1}&z=16", geoUri, encodedLabel); Android.Net.Uri uri = Android.Net.Uri.Parse(geoMapUri);
            Intent mapIntent = new Intent(Intent.ActionView, uri);
            this.StartActivity(mapIntent);
        }
    }
}
