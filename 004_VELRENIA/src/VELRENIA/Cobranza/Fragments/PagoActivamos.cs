/*
 * Records the result of one collection visit for a single account element. OnCreateView inflates
 * the layout, and screenControl then binds the controls and reads the current account and route
 * element from the hosting CobranzaActivity. It builds a Gestion header from these, shows the
 * element's Folio and Concepto, and prefills the quota box with its Importe. Every edit to the
 * three amount boxes recalculates the total. Registering attaches one payment record and up to
 * three amount lines to the Gestion. Both the register and no-register buttons save the Gestion,
 * mark the element with status 2 and pass it back to the activity.
 */
using System;
using System.Collections.Generic;
using VELRENIA.Clases.Cobranza;
using Android.Widget;
using VELRENIA.Data.Managers.Cobranza;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Views;
using Midazo.Mobile.Business;
using Midazo.WMobile;
using VELRENIA.Clases;
using VELRENIA.Data.Managers.Rutas;
using VELRENIA.Clases.Rutas;

namespace VELRENIA.Cobranza.Fragments
{
    public class PagoActivamos : Android.Support.V4.App.Fragment
    {
        #region Declaraciones
        private CheckBox cbA;
        private CheckBox cbF;
        private CheckBox cbEP;
        private CheckBox cbNS;
        private CheckBox cbNP;
        private CheckBox cbRA;
        private CheckBox cbMU;
        private CheckBox cbNoPago;
        private CheckBox cbNoAhorro;
        private CheckBox cbNoSolidario;
        private Button _btnRegistrar;
        private Button _btnNoRegistar;
        private TextView _txtTotal;
        private TextView _txtNombreCliente;
        private TextView _txtNumeroCliente;
        private EditText _txtPagoAhorro;
        private EditText _txtPagoCuota;
        private EditText _txtPagoSolidario;
        private EditText _itemTextBoxObservaciones;
        private View v;
        /// <summary>
        /// Starts as an empty Gestion so SetIdRutaElementoCuenta can run before the view exists.
        /// screenControl replaces it with the header built by GetGestion.
        /// </summary>
        private Gestion _currentGestion = new Gestion();
        private Cuenta _currentCuenta;
        private RutaElemento _Elemento;
        private readonly CuentaElemento _ElementosAPagar;
        private List<GestionElemento> _pagosRegistrar = new List<GestionElemento>();
        private double _pagoTotal;
        /// <summary>
        /// Copied into the Gestion when it is built. A value set through SetIdRutaElementoCuenta
        /// before OnCreateView therefore still reaches the header.
        /// </summary>
        private int _rutaElementoCuenta;
        private readonly bool _TipoRosa;
        private CobranzaActivity activity;
        #endregion

        #region Constructores

        public PagoActivamos(CuentaElemento elementosAPagar, bool tipoRosa)
        {
            this._TipoRosa = tipoRosa;
            this._ElementosAPagar = elementosAPagar;
        }
        #endregion

        #region Metodos
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // screenControl reads controls through v, so v must be assigned first.
            v = inflater.Inflate(Resource.Layout.FragmentRutaCobranzaPago, container, false);
            screenControl();
            return v;
        }

        public void screenControl()
        {
            // The cast requires the host activity to be a CobranzaActivity. The account and route
            // element it holds must already be set, because GetGestion dereferences both.
            activity = (CobranzaActivity)this.Activity;
            cbA = v.FindViewById<CheckBox>(Resource.Id.cbA);
            cbF = v.FindViewById<CheckBox>(Resource.Id.cbF);
            cbEP = v.FindViewById<CheckBox>(Resource.Id.cbEP);
            cbNS = v.FindViewById<CheckBox>(Resource.Id.cbNS);
            cbNP = v.FindViewById<CheckBox>(Resource.Id.cbNP);
            cbRA = v.FindViewById<CheckBox>(Resource.Id.cbRA);
            cbMU = v.FindViewById<CheckBox>(Resource.Id.cbMU);
            cbNoPago = v.FindViewById<CheckBox>(Resource.Id.cbNoPago);
            cbNoAhorro = v.FindViewById<CheckBox>(Resource.Id.cbNoAhorro);
            cbNoSolidario = v.FindViewById<CheckBox>(Resource.Id.cbNoSolidario);
            _btnRegistrar = v.FindViewById<Button>(Resource.Id.btnRegistrar);
            _btnRegistrar.Click += menuItemRegistrar_Click;
            _btnNoRegistar = v.FindViewById<Button>(Resource.Id.btnNoRegistar);
            _btnNoRegistar.Click += menuItemNoRegistar_Click;
            _itemTextBoxObservaciones = v.FindViewById<EditText>(Resource.Id.itemTextBoxObservaciones);
            _txtTotal = v.FindViewById<TextView>(Resource.Id.txtTotal);
            _txtNombreCliente = v.FindViewById<TextView>(Resource.Id.txtNombreCliente);
            _txtNumeroCliente = v.FindViewById<TextView>(Resource.Id.txtNumeroCliente);
            _txtPagoCuota = v.FindViewById<EditText>(Resource.Id.txtPagoCuota);
            // All three amount boxes share one handler, so a change in any of them refreshes the
            // single total.
            _txtPagoCuota.TextChanged += txtPago_TextChanged;
            _txtPagoAhorro = v.FindViewById<EditText>(Resource.Id.txtPagoAhorro);
            _txtPagoAhorro.TextChanged += txtPago_TextChanged;
            _txtPagoSolidario = v.FindViewById<EditText>(Resource.Id.txtPagoSolidario);
            _txtPagoSolidario.TextChanged += txtPago_TextChanged;
            _itemTextBoxObservaciones = v.FindViewById<EditText>(Resource.Id.itemTextBoxObservaciones);
            _currentCuenta = activity.CurrentCuenta;
            _Elemento = activity.CurrentRutaElemento;

            // Must follow the reads of CurrentCuenta and CurrentRutaElement above, since
            // GetGestion takes ids from both.
            _currentGestion = GetGestion();
            ConfiguraForma();
            // Setting the quota text fires txtPago_TextChanged. The total is therefore shown as
            // soon as the form opens.
            SetMontos();
        }

        Gestion GetGestion()
        {


            // All three timestamps take the same UTC moment. Marks the header with type 1 and
            // status 1 (registered); the no-register handler later changes the type to 0.
            Gestion _currentGestion = new Gestion()
            {
                FechaInicio = DateTime.Now.ToUniversalTime(),
                IdCuenta = _currentCuenta.Id,
                IdTipoCuentaRef = _currentCuenta.IdTipo,
                RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                UniqueId = Guid.NewGuid(),
                IdRutaElemento = _Elemento.Id,
                IdTipo = 1,
                FechaFin = DateTime.Now.ToUniversalTime(),
                FechaCreacion = DateTime.Now.ToUniversalTime(),
                IdRutaElementoCuenta = _rutaElementoCuenta,
                Estatus = 1

            };
            return _currentGestion;
        }

        private void ConfiguraForma()
        {
            _txtNumeroCliente.Text = _ElementosAPagar.Folio;
            _txtNombreCliente.Text = _ElementosAPagar.Concepto;
        }
        private void SetMontos()
        {
            double pagoActual = 0;
            pagoActual = _ElementosAPagar.Importe;
            // Uses default double formatting, and CalculaTotal parses the value back through
            // Utils.TryConvertToDouble.
            _txtPagoCuota.Text = pagoActual.ToString();
        }
        private void CalculaTotal()
        {
            var pagoTotal = 0.0;
            var pa = Utils.TryConvertToDouble(_txtPagoAhorro.Text);
            var ps = Utils.TryConvertToDouble(_txtPagoSolidario.Text);
            var pagoActual = Utils.TryConvertToDouble(_txtPagoCuota.Text);
            // Example: quota 150, savings 20 and solidarity 10 give 180. That sum is stored in
            // _pagoTotal and shown in the current culture's currency format.
            pagoTotal = pa + pagoActual + ps;
            _pagoTotal = pagoTotal;
            _txtTotal.Text = pagoTotal.ToString("C");
        }

        /// <summary>
        /// Stores the id for the next GetGestion call and also patches the header if it has already
        /// been built.
        /// </summary>
        public void SetIdRutaElementoCuenta(int rutaElementoCuenta)
        {
            _rutaElementoCuenta = rutaElementoCuenta;
            if (_currentGestion != null)
            {
                _currentGestion.IdRutaElementoCuenta = rutaElementoCuenta;
            }
        }

        private bool GetPagos()
        {
            // A single payment record carries the whole total from CalculaTotal, not the separate
            // amounts. Its creation time is local, whereas the header and the amount lines use
            // UTC.
            var pagoCuota = new GestionElemento
            {
                Importe = _pagoTotal,
                FechaCreacion = DateTime.Now,
                RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                IdTipo = 1,
                IdCuenta = _currentCuenta.Id,
                IdTipoCuentaRef = _currentCuenta.IdTipo,
                Observaciones = GetObservaciones(),
                IdBancoRef = GetComportamiento(),
            };
            // Each call appends to _pagosRegistrar, which menuItemRegistrar_Click passes to
            // SetPagos.
            _pagosRegistrar.Add(pagoCuota);

            return true;
        }

        private string GetObservaciones()
        {
            string str = string.Empty;

            str = _itemTextBoxObservaciones.Text;
            return str;
        }

        /// <summary>
        /// Packs the seven behaviour checkboxes into one bit field, one bit per box. Example: cbA
        /// and cbNS checked give 1 | 8 = 9, and all seven give 127. GetPagos stores the result in
        /// IdBancoRef.
        /// </summary>
        private int GetComportamiento()
        {
            int comportamiento = 0;
            comportamiento = comportamiento | (cbA.Checked ? 1 : 0);
            comportamiento = comportamiento | (cbF.Checked ? 2 : 0);
            comportamiento = comportamiento | (cbEP.Checked ? 4 : 0);
            comportamiento = comportamiento | (cbNS.Checked ? 8 : 0);
            comportamiento = comportamiento | (cbNP.Checked ? 16 : 0);
            comportamiento = comportamiento | (cbRA.Checked ? 32 : 0);
            comportamiento = comportamiento | (cbMU.Checked ? 64 : 0);
            return comportamiento;
        }

        /// <summary>
        /// Builds one amount line per component whose "no" box is unchecked: IdTipoCuenta 1 for the
        /// quota, 0 for savings and 2 for solidarity. Each line points at the same account element
        /// through GetIdReciboRegular and reads its own text box. With all three boxes checked the
        /// list is empty.
        /// </summary>
        private List<GestionElemento> GetGestionElementos()
        {
            List<GestionElemento> _gestionElementoCuentas = new List<GestionElemento>();
            if (!cbNoPago.Checked)
            {
                var elementoFactura = new GestionElemento()
                {
                    FechaCreacion = DateTime.Now.ToUniversalTime(),
                    RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                    IdTipo = 0,
                    IdCuenta = _currentCuenta.Id,
                    IdTipoCuentaRef = _currentCuenta.IdTipo,
                    IdTipoCuenta = 1,
                    IdCuentaElemento = GetIdReciboRegular(),
                    Importe = Utils.TryConvertToDouble(_txtPagoCuota.Text)
                };
                _gestionElementoCuentas.Add(elementoFactura);
            }
            if (!cbNoAhorro.Checked)
            {
                var elementoAhorro = new GestionElemento()
                {
                    FechaCreacion = DateTime.Now.ToUniversalTime(),
                    RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                    IdTipo = 0,
                    IdCuenta = _currentCuenta.Id,
                    IdTipoCuentaRef = _currentCuenta.IdTipo,
                    IdTipoCuenta = 0,
                    IdCuentaElemento = GetIdReciboRegular(),
                    Importe = Utils.TryConvertToDouble(_txtPagoAhorro.Text)
                };
                _gestionElementoCuentas.Add(elementoAhorro);
            }
            if (!cbNoSolidario.Checked)
            {

                var elementoSolidario = new GestionElemento()
                {
                    FechaCreacion = DateTime.Now.ToUniversalTime(),
                    RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                    IdTipo = 0,
                    IdCuenta = _currentCuenta.Id,
                    IdTipoCuentaRef = _currentCuenta.IdTipo,
                    IdTipoCuenta = 2,
                    IdCuentaElemento = GetIdReciboRegular(),
                    Importe = Utils.TryConvertToDouble(_txtPagoSolidario.Text)
                };
                _gestionElementoCuentas.Add(elementoSolidario);
            }
            return _gestionElementoCuentas;
        }
        private int GetIdReciboRegular()
        {
            int idCuentaElemento = -1;
            // The -1 initial value is always overwritten, so the result is simply the Id of the
            // element being paid.
            idCuentaElemento = _ElementosAPagar.Id;
            return idCuentaElemento;
        }

        private void GuardarGestion()
        {
            GestionManager gestionManager = new GestionManager(ConnectionStringManager.GetConnectionString());
            // The returned Gestion replaces the field, so EnvioGestion receives the object the
            // manager gave back rather than the one built here.
            _currentGestion = gestionManager.InsertarRecursivo(_currentGestion);
            CuentaElementoManager cuentaElementoManager = new CuentaElementoManager(ConnectionStringManager.GetConnectionString());
            // Marks the paid element with status 2 in the same step, whichever button was pressed.
            cuentaElementoManager.UpdateEstatus(new List<CuentaElemento> { _ElementosAPagar }, 2);
        }

        #endregion

        #region Handlers

        private void menuItemSalir_Click(object sender, EventArgs e)
        {
            activity.PagoCancelado();
        }
        private void txtPago_TextChanged(object sender, TextChangedEventArgs e)
        {
            CalculaTotal();
        }
        private void menuItemRegistrar_Click(object sender, EventArgs e)
        {
            // Payments and amount lines must be attached before GuardarGestion, because the insert
            // saves the Gestion together with what it holds.
            if (GetPagos())
            {

                _currentGestion.SetElementos(GetGestionElementos());
                _currentGestion.SetPagos(_pagosRegistrar);
                _currentGestion.SaldoResultado = 0;
                GuardarGestion();
                activity.EnvioGestion(_currentGestion, false);
            }
            else
            {
                Toast.MakeText(activity, "Revise el campo de pago adicional", ToastLength.Short).Show();
            }
        }
        #endregion

        private void menuItemNoRegistar_Click(object sender, EventArgs e)
        {
            // Switches the header from type 1 to type 0. It then saves and sends it without
            // attaching payments or amount lines.
            _currentGestion.IdTipo = 0;
            _currentGestion.SaldoResultado = 0;
            GuardarGestion();
            activity.EnvioGestion(_currentGestion, false);
        }
    }
}
