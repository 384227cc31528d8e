using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using VELRENIA.Business.Log;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Cobranza.Adapters;
using VELRENIA.UI.Cobranza;
using Newtonsoft.Json;

namespace VELRENIA
{
    /// <summary>
    /// Account screen: lists the account's charges so they can be picked, and offers detail,
    /// rescheduling and non-payment actions.
    /// </summary>
    public class RouteAccountFragment : Android.Support.V4.App.Fragment
    {
        private List<CuentaElementoTableItem> listaAdapter = new List<CuentaElementoTableItem>();

        private List<CuentaElemento> _cuentasDisponibles;
        private Cuenta _currentCuenta;

        private CobranzaActivity activity;
        private AccountTicketsList adapter;
        private Button btnNoPago;
        private Button btnPago;
        private ListView list;
        private List<int> seleccionados;

        private View v;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            activity = (CobranzaActivity)Activity;
            v = inflater.Inflate(Resource.Layout.FragmentRouteAccount, container, false);

            //Screen
            screenControl();
            return v;
        }

        /*
         * Controles de la pantalla
         */

        public void screenControl()
        {
            // Reads the account that GestionesFragment set on the activity before navigating here.
            _currentCuenta = activity.CurrentCuenta;

            v.FindViewById<TextView>(Resource.Id.subTitle).Text = _currentCuenta.Descripcion;
            list = v.FindViewById<ListView>(Resource.Id.listView);

            //Listener de la lista
            list.ItemClick += OnListItemClick;

            //Buttons
            var btnDetalle = v.FindViewById<Button>(Resource.Id.btnDetalle);
            btnDetalle.Click += ShowDetalle;

            var btnReprogramar = v.FindViewById<Button>(Resource.Id.btnReprogramar);
            btnReprogramar.Click += ShowReprogramar;

            var btnRevision = v.FindViewById<Button>(Resource.Id.btnRevision);
            btnRevision.Click += ShowRevision;

            //Controles independientes para el pago.
            seleccionados = new List<int>();
            btnPago = v.FindViewById<Button>(Resource.Id.btnPago);
            btnPago.Click += btnPago_Click;

            //Iniciamos el botón de no pago.
            btnNoPago = v.FindViewById<Button>(Resource.Id.btnNoPago);
            btnNoPago.Click += btnNoPago_Click;

            //Cargamos cuentas
            _cuentasDisponibles = activity.LoadCuentasDisponibles();

            // RefreshData replaces the _cuentasDisponibles list that was just loaded with the
            // elements filtered by Visita status.
            RefreshData();
        }

        #region Manejo de la lista

        /*
         * Implementación de la lista
         */

        public void BindData()
        {
            listaAdapter = activity.GetNodos();
            // With no charges left, the screen navigates back, but the adapter is still built on
            // the empty list afterwards.
            if (listaAdapter.Count == 0) activity.OnBackPressed();
            //1. Creamos DataAdapter
            adapter = new AccountTicketsList(activity, listaAdapter);
            //2. Configuramos el DataAdapter en la lista
            list.Adapter = adapter;
            //3. Limpiamos la lista de seleccionados
            seleccionados.Clear();
        }

        /// <summary>
        /// isSelected is the state before the tap: true removes the id and false adds it. The id is
        /// the charge's IdCuentaElemento.
        /// </summary>
        public void addRemoveSelected(bool isSelected, int tag)
        {
            //Si contiene el elemento lo remueve.
            if (isSelected)
            {
                seleccionados.Remove(tag);
                Log.Info("TicketSelected", "Removido: " + tag);
            }
            else
            {
                //Si no contiene el elemento agrega selecionado, sino lo elimina de la lista
                seleccionados.Add(tag);
                Log.Info("TicketSelected", "Agregado: " + tag);
            }

            //Pasamos la lista de seleccionados
            adapter.setSeleccionados(seleccionados);
        }

        /// <summary>
        ///     Se utiliza para reemplazar el elemento en lista
        /// </summary>
        /// <param name="isSelected"></param>
        /// <param name="tag"></param>
        public void addRemoveSingle(bool isSelected, int tag)
        {
            // Single-selection mode: the list ends with exactly this one id.
            seleccionados.Clear();
            seleccionados.Add(tag);
            //Pasamos la lista de seleccionados
            adapter.setSeleccionados(seleccionados);
        }


        //Validar CheckBox
        public bool findSeleccionados(int tag)
        {
            if (seleccionados.Contains(tag)) return true;
            return false;
        }

        private bool ContieneTicketRevision(int tipo)
        {
            //Contiene Ordenes de cobro
            if (tipo == 1) return false;
            //Contiene Cortes
            return true;
        }

        private bool ValidaChecks()
        {
            //Validamos
            if (seleccionados != null && seleccionados.Count > 0) return true;
            return false;
        }

        /*
         * Configura las acciones de la pantalla.
         */

        private void ConfiguraAcciones()
        {
            // Payment and non-payment are only possible when there is at least one charge in
            // Visita status.
            btnPago.Enabled = _cuentasDisponibles.Count > 0;
            btnNoPago.Enabled = _cuentasDisponibles.Count > 0;
        }

        /*
         * Validamos por el elemento pago y restringimos de acuerdo a lo solicitado de Pago
         */

        private bool ContienePagoByTipo(TipoCuentaElemento tipoCuenta)
        {
            var habilitado = true;

            // Counts the pending charges of the given type; the toast just shows the type name.
            var pendientes =
                _cuentasDisponibles
                    .Where(z => z.IdTipo == (int)tipoCuenta)
                    .ToList();

            if (pendientes != null && pendientes.Count > 0)
                habilitado = true;
            else
                habilitado = false;

            Toast.MakeText(activity, tipoCuenta.ToString(), ToastLength.Short).Show();
            return habilitado;
        }

        /*
         * Sobrecarga de la validación de pago.
         */

        private bool ContienePagoByTipo(List<CuentaElemento> listaElementos, TipoCuentaElemento tipoCuenta)
        {
            var habilitado = true;

            var pendientes =
                _cuentasDisponibles
                    .Where(z => z.IdTipo == (int)tipoCuenta)
                    .ToList();

            // Returns true only if every available charge of the type is in listaElementos; if
            // there are none, it returns true.
            if (pendientes != null && pendientes.Count > 0)
                foreach (var elemento in pendientes)
                    if (!listaElementos.Contains(elemento))
                        habilitado = false;

            return habilitado;
        }

        protected internal void OnListItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var itemClickado = e.View;
            // The Tag is the IdCuentaElemento that GetView set on the row, so it is read back as
            // an int.
            var tag = Convert.ToInt32(itemClickado.Tag.ToString());
            var selected = findSeleccionados(tag);

            var iconoCheck = itemClickado.FindViewById<ImageView>(Resource.Id.imgCheckBox);

            // The selection list is updated before the check icon is toggled, so the icon follows
            // the tap even before the adapter redraws.
            addRemoveSelected(selected, tag);

            if (iconoCheck.Visibility.Equals(ViewStates.Invisible))
                iconoCheck.Visibility = ViewStates.Visible;
            else
                iconoCheck.Visibility = ViewStates.Invisible;
        } //Fin de la implementación del OnListItemClick

        #endregion

        #region Eventos de Botones

        public void ShowDetalle(object sender, EventArgs e)
        {
            var fm = FragmentManager.BeginTransaction();

            var dialog = new DetalleDialog(_currentCuenta);
            dialog.Show(fm, "dialog_fragment");
        }

        public void ShowReprogramar(object sender, EventArgs e)
        {
            // GetElementoById maps the selected ids to account elements; nothing is shown unless
            // at least one matches.
            var elements = _currentCuenta.GetElementoById(seleccionados);

            if (elements.Count > 0)
            {
                var fm = FragmentManager.BeginTransaction();

                var dialog = new ReprogramarDialogAE(_currentCuenta, elements, GlobalCache.Instance.Culture,
                    activity._RutaElementoCuenta);
                dialog.Show(fm, "dialog_fragment");
            }
        }

        public void ShowRevision(object sender, EventArgs e)
        {
            if (ValidaChecks())
            {
                //Traemos elementos
                var elementos = _currentCuenta.GetElementoById(seleccionados);
            }
        }

        /*
         * En éste listener, verificamos si la cuenta tiene para pagar, ó la cuenta completa está seleccionada
         */

        private void btnPago_Click(object sender, EventArgs e)
        {
            //Validamos
            if (ValidaChecks())
            {
                //Traemos elementos
                var elementos = _currentCuenta.GetElementoById(seleccionados);
                if (elementos.Count > 0) activity.OpenPagos(elementos, false);
            }
        }

        /*
         * Revisamos que los elementos requieran solo un concepto, si la lista contiene 1, entonces el concepto debe mostrar la ventana.
         */

        private void btnNoPago_Click(object sender, EventArgs e)
        {
            if (ValidaChecks())
            {
                //Traemos elementos
                var elementos = _currentCuenta.GetElementoById(seleccionados);
                // Non-payment needs at least one selected id that maps to an element.
                if (elementos.Count > 0) activity.OpenNoPago(elementos);
            }
        }

        /*
         * Ésta función valida si existe algún elemento con un tipo de cuenta diferente, ésto solo si la cuenta
         * consta de más de un elemento. 
         */

        public bool ValidaConcepto(List<CuentaElemento> elementos)
        {
            var habilitado = false;

            // With a single element there is nothing to compare. An empty list would fail on
            // elementos[0].
            if (elementos.Count == 1)
            {
                habilitado = true;
            }
            else
            {
                //Obtenemos el primer concepto
                var primerConcepto = elementos[0].Concepto;
                habilitado = true;
                //Recorremos la lista y nos aseguramos que todas las ordenes seleccionadas sean del mismo concepto
                foreach (var cuentaElemento in elementos)
                    if (!primerConcepto.Equals(cuentaElemento.Concepto))
                    {
                        habilitado = false;
                        break;
                    }
            }

            return habilitado;
        }

        /*
         * Actualiza el listado de datos
         */

        public void RefreshData()
        {
            // Filters first, then enables the buttons, then rebinds the list, which also clears
            // the selection.
            _cuentasDisponibles = activity.FiltraCuentasDisponiblesEstatus(CuentaElementoEstatus.Visita);
            ConfiguraAcciones();
            BindData();
        }

        #endregion
    }

    #region Adapter de la ventana de Cuentas

    /// <summary>
    /// Adapter for the account's charges; rows show a check icon when their IdCuentaElemento is in
    /// seleccionados.
    /// </summary>
    public class AccountTicketsList : BaseAdapter
    {
        private readonly Activity context;
        private readonly List<CuentaElementoTableItem> items;
        private List<int> seleccionados;

        public AccountTicketsList(Activity context, List<CuentaElementoTableItem> items)
        {
            this.context = context;
            this.items = items;
            seleccionados = new List<int>();
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return items[position];
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView; // re-use an existing view, if one is available

            if (view == null) // otherwise create a new one
                view = context.LayoutInflater.Inflate(Resource.Layout.CuentaListElement, null);

            // Every row uses the IXRIVAN layout binding.
            viewIXRIVAN(view, position);

            //obtenemos los elementos de la lista
            var checkBox = view.FindViewById<ImageView>(Resource.Id.imgCheckBox);
            checkBox.Visibility = isSelected(items[position].IdCuentaElemento);
            view.Tag = items[position].IdCuentaElemento; //Necesitamos el Folio de la orden.

            return view;
        }

        public void setSeleccionados(List<int> selected)
        {
            seleccionados = selected;
        }

        /// <summary>
        /// The argument is an IdCuentaElemento, not a row position.
        /// </summary>
        public ViewStates isSelected(int pos)
        {
            //Si la lista contiine la posición
            if (seleccionados.Contains(pos))
                return ViewStates.Visible;
            return ViewStates.Invisible;
        }

        #region Vistas del Adapter

        /// <summary>
        ///     Vista de los activamos
        /// </summary>
        /// <param name="view"></param>
        /// <param name="position"></param>
        public void viewActivamos(View view, int position)
        {
            var textHeader = view.FindViewById<TextView>(Resource.Id.txtDescripcion);
            textHeader.Text = "Cliente # " + items[position].IdFolio;
            var folioVenta = view.FindViewById<TextView>(Resource.Id.txtFolioVenta);
            var txtMonto = view.FindViewById<TextView>(Resource.Id.txtMonto);
            folioVenta.Text = items[position].Header;
            txtMonto.Text = "$ " + items[position].Subheader;
        }

        /// <summary>
        ///     Vista de los IXRIVAN
        /// </summary>
        /// <param name="view"></param>
        /// <param name="position"></param>
        public void viewIXRIVAN(View view, int position)
        {
            var textHeader = view.FindViewById<TextView>(Resource.Id.txtDescripcion);
            textHeader.Text = items[position].Header;
            var folioVenta = view.FindViewById<TextView>(Resource.Id.txtFolioVenta);
            var txtMonto = view.FindViewById<TextView>(Resource.Id.txtMonto);
            folioVenta.Text = items[position].IdFolio;
            txtMonto.Text = "$ " + items[position].Subheader;
            var listItem = view.FindViewById<RelativeLayout>(Resource.Id.listItem);

            // TipoTicket 2 and 1 get their own backgrounds. Any other value keeps whatever
            // background the reused view already had.
            if (items[position].TipoTicket == 2)
                listItem.SetBackgroundResource(Resource.Drawable.shape_cuentafactura);
            else if (items[position].TipoTicket == 1)
                listItem.SetBackgroundResource(Resource.Drawable.shape_cuenta);
        }

        #endregion
    }

    #endregion
}
