/*
 * Builds a payment form for the current account of CobranzaActivity and saves it as a Gestion. The
 * constructor gets the account elements to pay and whether the late-receipt mode applies.
 * screenControl then reads the route element and account from the host activity, builds a fresh
 * Gestion, resets the form, loads amounts from the elements, computes the total and loads the last
 * saved balance. The regular and late amounts come from the elements; the user changes only the
 * number of extra payments with the up and down buttons. On register, the Gestion gets charges and
 * payments and is checked. Only a passing Gestion gets its balance, is stored with its elements
 * marked Pagado and is handed to the activity.
 */
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Clases.Encuestas;
using VELRENIA.Clases;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers.Cobranza;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRENIA
{
    public class PagoFragment : Fragment
    {
        CobranzaActivity activity;
        View v;
        Button menuItemRegistrar;
        TextView txtTotal;
        TextView txtRosa;
        TextView txtPago;
        TextView txtAdicional;
        Spinner comboBoxTipoPago;
        Spinner cbPersona;
        ImageButton numericDown;
        ImageButton numericUp;

        /// <summary>
        /// Collects the payments built by GetPagos. It is replaced with an empty list when the
        /// amount check fails, so a retry does not add the same payment twice.
        /// </summary>
        List<GestionElemento> _pagosRegistrar = new List<GestionElemento>();
        Gestion _currentGestion = new Gestion();

        VELRENIA.Clases.Cobranza.Cuenta _currentCuenta;
        TipoPago _CurrentTipoPago;
        /// <summary>
        /// Set by CalculaTotal. It is used both as the cash amount in GetPagos and as the amount
        /// taken off the balance in GetSaldosOperados.
        /// </summary>
        double _pagoTotal;
        double _PagoRosa;
        double _PagoSemanal;
        double _PagoAdicional;
        int _NumeroAdicionales;
        RutaElemento _Elemento;
        int _rutaElementoCuenta;
        /// <summary>
        /// Stays 0 when LoadUltimoSaldo finds no earlier Gestion. GetSaldosOperados then falls back
        /// to the account's own Saldo.
        /// </summary>
        double _UltimoSaldo;
        List<CuentaElemento> _ElementosAPagar;
        readonly bool _TipoRosa;

        /// <summary>
        /// elementosAPagar drives the amounts, the element ids and the status update on save;
        /// tipoRosa enables the late-receipt rules in CalculaTotal and ConfiguraAdicional.
        /// </summary>
        public PagoFragment(List<CuentaElemento> elementosAPagar, bool tipoRosa)
        {
            _TipoRosa = tipoRosa;
            _ElementosAPagar = elementosAPagar;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            v = inflater.Inflate(Resource.Layout.PagoLayout, container, false);
            txtAdicional = v.FindViewById<EditText>(Resource.Id.txtAdicional);
            txtPago = v.FindViewById<TextView>(Resource.Id.txtPago);
            txtRosa = v.FindViewById<TextView>(Resource.Id.txtRosa);
            numericDown = v.FindViewById<ImageButton>(Resource.Id.numericDown);
            numericDown.Click += numericDown_Click;
            numericUp = v.FindViewById<ImageButton>(Resource.Id.numericUp);
            numericUp.Click += numericUp_Click;
            txtTotal = v.FindViewById<TextView>(Resource.Id.txtTotal);
            cbPersona = v.FindViewById<Spinner>(Resource.Id.comboBoxPersona);
            comboBoxTipoPago = v.FindViewById<Spinner>(Resource.Id.comboBoxTipoPago);
            menuItemRegistrar = v.FindViewById<Button>(Resource.Id.menuItemRegistrar);
            menuItemRegistrar.Click += menuItemRegistrar_Click;

            screenControl();

            return v;
        }

        /// <summary>
        /// The order matters. GetGestion reads _currentCuenta and _Elemento, so they are loaded
        /// first. ConfiguraForma writes "0" into the fields before SetMontos overwrites them with
        /// formatted amounts. CalculaTotal then parses the "0" extra count, so the first total is
        /// just the late plus the regular amount.
        /// </summary>
        public void screenControl()
        {
            activity = (CobranzaActivity)Activity;
            _Elemento = activity.CurrentRutaElemento;
            _currentCuenta = activity.CurrentCuenta;

            _currentGestion = GetGestion();

            ConfiguraForma();

            SetMontos();

            CalculaTotal();

            LoadUltimoSaldo();
        }

        /// <summary>
        /// The base for each extra payment is the regular amount, except in late mode with no
        /// regular amount, where the late amount is used. Example: regular 150, late 300, extra "2"
        /// gives 300+150+2×150 = 750. Example: late mode, regular 0, late 300, extra "2" gives
        /// 300+0+600 = 900. If the text does not parse, TryParse yields 0, so no extra is added and
        /// _NumeroAdicionales keeps its last value.
        /// </summary>
        void CalculaTotal()
        {
            int valor = 0;
            double txtvalor = 0;
            var esvalido = GetNumeroPagoAdicional(out valor);
            double valorBase = 0;
            if (_PagoSemanal == 0 && _TipoRosa)
            {
                valorBase = _PagoRosa;
            }
            else
            {
                valorBase = _PagoSemanal;
            }
            var esvalidoAdicional = GetPagoAdicional(valor, valorBase, out _PagoAdicional);

            txtvalor += _PagoRosa;
            txtvalor += _PagoSemanal;
            if (esvalido && esvalidoAdicional)
            {
                _NumeroAdicionales = valor;
                txtvalor += _PagoAdicional;
            }
            _pagoTotal = txtvalor;
            // "C" formats with the currency of the current culture.
            txtTotal.Text = txtvalor.ToString("C");
        }

        /// <summary>
        /// In late mode, disables the extra-payment field when no element has the ReciboAtrasado
        /// type; outside late mode the field is left as it is.
        /// </summary>
        void ConfiguraAdicional()
        {
            if (_TipoRosa)
            {
                var elementoRosa = _ElementosAPagar.Where(z => z.IdTipo == (int)TipoCuentaElemento.ReciboAtrasado).ToList();
                if (elementoRosa != null)
                {
                    if (elementoRosa.Count == 0)
                        txtAdicional.Enabled = false;
                }
                else
                    txtAdicional.Enabled = false;
            }
        }

        /// <summary>
        /// Lists only the payment types the account allows, in the order Efectivo, Tarjeta, Mixto;
        /// if none are allowed, the spinner is empty.
        /// </summary>
        void SetTiposPago()
        {
            List<Item> dataSource = new List<Item>();

            if (_currentCuenta.PagoEfectivo)
                dataSource.Add(new Item() { Data = "Efectivo", Value = (int)TipoPago.Efectivo });
            if (_currentCuenta.PagoTarjeta)
                dataSource.Add(new Item() { Data = "Tarjeta", Value = (int)TipoPago.Tarjeta });
            if (_currentCuenta.PagoMixto)
                dataSource.Add(new Item() { Data = "Mixto", Value = (int)TipoPago.Mixto });
            ArrayAdapter<Item> adapter = new ArrayAdapter<Item>(activity, Android.Resource.Layout.SelectDialogItem, dataSource);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SelectDialogSingleChoice);
            comboBoxTipoPago.Adapter = adapter;
        }

        /// <summary>
        /// The values 1 to 3 become Gestion.Banderas on register.
        /// </summary>
        void SetPersonas()
        {
            List<Item> dataSource = new List<Item>();

            dataSource.Add(new Item() { Data = "Cliente", Value = 1 });
            dataSource.Add(new Item() { Data = "Aval", Value = 2 });
            dataSource.Add(new Item() { Data = "Referencia", Value = 3 });
            ArrayAdapter<Item> adapter = new ArrayAdapter<Item>(activity, Android.Resource.Layout.SelectDialogItem, dataSource);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SelectDialogSingleChoice);
            cbPersona.Adapter = adapter;
        }

        void ConfiguraForma()
        {
            ConfiguraAdicional();
            txtPago.Text = (0).ToString();
            txtRosa.Text = (0).ToString();
            txtAdicional.Text = (0).ToString();
            SetPersonas();
            SetTiposPago();
        }

        /// <summary>
        /// All three timestamps are UTC now. IdRutaElementoCuenta is 0 unless
        /// SetIdRutaElementoCuenta ran earlier; because that method also patches an existing
        /// Gestion, either call order gives the same result.
        /// </summary>
        Gestion GetGestion()
        {
            return new Gestion()
            {
                FechaInicio = DateTime.Now.ToUniversalTime(),
                IdCuenta = _currentCuenta.Id,
                IdTipoCuentaRef = _currentCuenta.IdTipo,
                RegistroGps = new Clases.RegistroGps(GlobalCache.Instance.GpsEstado),
                UniqueId = Guid.NewGuid(),
                IdRutaElemento = _Elemento.Id,
                IdTipo = (int)TipoGestion.Regular,
                FechaFin = DateTime.Now.ToUniversalTime(),
                FechaCreacion = DateTime.Now.ToUniversalTime(),
                IdRutaElementoCuenta = _rutaElementoCuenta,
                Estatus = (int)TipoEstatus.Activo
            };
        }

        /// <summary>
        /// Asigna el Id a la RutaElementoCuenta asi como tambien a la gestion
        /// </summary>
        public void SetIdRutaElementoCuenta(int rutaElementoCuenta)
        {
            _rutaElementoCuenta = rutaElementoCuenta;
            if (_currentGestion != null)
                _currentGestion.IdRutaElementoCuenta = rutaElementoCuenta;
        }

        /// <summary>
        /// Adds one Cargo element per amount above zero, in this order: regular, late, extra. The
        /// extra element takes its IdCuentaElemento from the late receipt and carries the count of
        /// extras.
        /// </summary>
        List<GestionElemento> GetGestionElementos()
        {
            var result = new List<GestionElemento>();
            if (_PagoSemanal > 0)
            {
                var elem = new GestionElemento()
                {
                    FechaCreacion = DateTime.Now.ToUniversalTime(),
                    RegistroGps = new Clases.RegistroGps(GlobalCache.Instance.GpsEstado),
                    IdTipo = (int)TipoGestionElemento.Cargo,
                    IdCuenta = _currentCuenta.Id,
                    IdTipoCuenta = (int)TipoCuentaElemento.ReciboRegular,
                    IdTipoCuentaRef = _currentCuenta.IdTipo,
                    IdCuentaElemento = GetIdReciboRegular(),
                    Importe = _PagoSemanal
                };
                result.Add(elem);
            }
            if (_PagoRosa > 0)
            {
                var elem = new GestionElemento()
                {
                    FechaCreacion = DateTime.Now.ToUniversalTime(),
                    RegistroGps = new Clases.RegistroGps(GlobalCache.Instance.GpsEstado),
                    IdTipo = (int)TipoGestionElemento.Cargo,
                    IdCuenta = _currentCuenta.Id,
                    IdTipoCuenta = (int)TipoCuentaElemento.ReciboAtrasado,
                    IdTipoCuentaRef = _currentCuenta.IdTipo,
                    IdCuentaElemento = GetIdReciboAtrasado(),
                    Importe = _PagoRosa
                };
                result.Add(elem);
            }
            if (_PagoAdicional > 0)
            {
                var elem = new GestionElemento()
                {
                    FechaCreacion = DateTime.Now.ToUniversalTime(),
                    RegistroGps = new Clases.RegistroGps(GlobalCache.Instance.GpsEstado),
                    IdTipo = (int)TipoGestionElemento.Cargo,
                    Importe = _PagoAdicional,
                    IdCuenta = _currentCuenta.Id,
                    IdTipoCuentaRef = _currentCuenta.IdTipo,
                    IdTipoCuenta = (int)TipoCuentaElemento.Adicional,
                    IdCuentaElemento = GetIdReciboAtrasado(),
                    NumAdicionales = _NumeroAdicionales
                };
                result.Add(elem);
            }

            return result;
        }

        /// <summary>
        /// Returns the Id of the first ReciboAtrasado element, or -1 when there is none;
        /// GetIdReciboRegular works the same way for ReciboRegular.
        /// </summary>
        int GetIdReciboAtrasado()
        {
            var result = -1;
            var elemento = _ElementosAPagar.Where(z => z.TipoCuentaElemento == TipoCuentaElemento.ReciboAtrasado).FirstOrDefault();
            if (elemento != null)
                result = elemento.Id;
            return result;
        }

        int GetIdReciboRegular()
        {
            var result = -1;
            var elemento = _ElementosAPagar.Where(z => z.TipoCuentaElemento == TipoCuentaElemento.ReciboRegular).FirstOrDefault();
            if (elemento != null)
                result = elemento.Id;
            return result;
        }

        /// <summary>
        /// False for empty, non-numeric or out-of-range text. Negative numbers still parse as
        /// valid.
        /// </summary>
        bool GetNumeroPagoAdicional(out int valor)
        {
            valor = 0;
            bool esValido = int.TryParse(txtAdicional.Text, out valor);
            return esValido;
        }

        /// <summary>
        /// A plain product that always reports valid, for example 3 × 150 = 450.
        /// </summary>
        bool GetPagoAdicional(int numPagos, double valorStd, out double valor)
        {
            var esValido = true;
            valor = (numPagos * valorStd);
            return esValido;
        }

        /// <summary>
        /// When the payment type is Efectivo, adds one cash payment for the whole total; other
        /// types add nothing. Returns true.
        /// </summary>
        bool GetPagos()
        {
            if (_CurrentTipoPago == TipoPago.Efectivo)
            {
                _pagosRegistrar.Add(new GestionElemento()
                {
                    Importe = _pagoTotal,
                    FechaCreacion = DateTime.Now,
                    RegistroGps = new Clases.RegistroGps(GlobalCache.Instance.GpsEstado),
                    IdTipo = (int)TipoGestionElemento.Pago,
                    IdTipoPago = (int)TipoPago.Efectivo,
                    IdCuenta = _currentCuenta.Id
                });
            }
            return true;
        }

        /// <summary>
        /// Example: no earlier Gestion, Saldo 1000 and total 750 give 250. Example: earlier balance
        /// 900 and total 750 give 150.
        /// </summary>
        double GetSaldosOperados()
        {
            double result = 0;
            if (_UltimoSaldo == 0)
            {
                result = _currentCuenta.Saldo - _pagoTotal;
            }
            else
            {
                result = _UltimoSaldo - _pagoTotal;
            }
            return result;
        }

        /// <summary>
        /// InsertarRecursivo's return replaces _currentGestion, so the object later passed to
        /// EnvioGestion is the stored one. Every element in _ElementosAPagar is then marked Pagado.
        /// </summary>
        void GuardarGestion()
        {
            GestionManager gestionManager = new GestionManager(ConnectionStringManager.GetConnectionString());
            _currentGestion = gestionManager.InsertarRecursivo(_currentGestion);
            CuentaElementoManager cuentaElementoManager = new CuentaElementoManager(ConnectionStringManager.GetConnectionString());
            cuentaElementoManager.UpdateEstatus(_ElementosAPagar, (int)VELRENIA.UI.Cobranza.CuentaElementoEstatus.Pagado);
        }

        /// <summary>
        /// An Id above 0 means an earlier Gestion exists for the account; otherwise _UltimoSaldo
        /// stays 0.
        /// </summary>
        void LoadUltimoSaldo()
        {
            GestionManager manager = new GestionManager(ConnectionStringManager.GetConnectionString());
            Gestion _UltimaGestion = manager.GetLastGestionByCuenta(_currentCuenta.Id);
            if (_UltimaGestion.Id > 0)
            {
                _UltimoSaldo = _UltimaGestion.SaldoResultado;
            }
        }

        void menuItemRegistrar_Click(object sender, EventArgs e)
        {
            // Without a selected person, nothing happens.
            if (cbPersona.SelectedItemPosition != -1)
            {
                if (GetPagos())
                {
                    // BanderasOperacion is 1 when the account has only arrears, otherwise 0.
                    _currentGestion.BanderasOperacion = _currentCuenta.SoloAtraso() ? 1 : 0;
                    _currentGestion.Banderas = ((cbPersona.GetItemAtPosition(cbPersona.SelectedItemPosition) as JItem).Value);
                    _currentGestion.SetElementos(GetGestionElementos());
                    _currentGestion.SetPagos(_pagosRegistrar);

                    // If the amounts do not match, the elements and payments are cleared so the
                    // visit can be rebuilt on the next tap. _pagosRegistrar is also replaced with
                    // an empty list.
                    if (!_currentGestion.EstaPagado())
                    {
                        Toast.MakeText(activity, "Importe cobrado no es igual al total", ToastLength.Short).Show();
                        _currentGestion.ClearElementos();
                        _currentGestion.ClearPagos();
                        _pagosRegistrar = new List<GestionElemento>();
                    }
                    else
                    {
                        // The balance is computed and saved only after the amounts match.
                        _currentGestion.SaldoResultado = GetSaldosOperados();
                        GuardarGestion();
                        activity.EnvioGestion(_currentGestion, false);
                    }
                }
                else
                {
                    Toast.MakeText(activity, "Revise el campo de pago adicional", ToastLength.Short).Show();
                }
            }
        }

        /// <summary>
        /// Never goes below 0. Text that does not parse is reset to "0", and the total is not
        /// recomputed in that case.
        /// </summary>
        void numericDown_Click(object sender, EventArgs e)
        {
            int valor = 0;
            var esValido = GetNumeroPagoAdicional(out valor);
            if (esValido)
            {
                if (valor > 0)
                {
                    valor--;
                    txtAdicional.Text = valor.ToString();
                    CalculaTotal();
                }
            }
            else
            {
                txtAdicional.Text = (0).ToString();
            }
        }

        /// <summary>
        /// Increments without an upper bound. Text that does not parse is reset to "0" without
        /// recomputing the total.
        /// </summary>
        void numericUp_Click(object sender, EventArgs e)
        {
            int valor = 0;
            var esValido = GetNumeroPagoAdicional(out valor);
            if (esValido)
            {
                valor++;
                txtAdicional.Text = valor.ToString();
                CalculaTotal();
            }
            else
            {
                txtAdicional.Text = (0).ToString();
            }
        }

        /// <summary>
        /// When several elements share a type, the last one wins. Other types are ignored, and an
        /// amount with no matching element stays 0.
        /// </summary>
        void SetMontos()
        {
            foreach (var item in _ElementosAPagar)
            {
                switch (item.IdTipo)
                {
                    case (int)TipoCuentaElemento.ReciboRegular:
                        _PagoSemanal = item.Importe;
                        txtPago.Text = item.Importe.ToString("C");
                        break;
                    case (int)TipoCuentaElemento.ReciboAtrasado:
                        _PagoRosa = item.Importe;
                        txtRosa.Text = item.Importe.ToString("C");
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
