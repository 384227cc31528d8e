/*
 * Records a payment against account elements passed in by the caller. On view creation it hides
 * the bank and payment-date rows, fills the payment-type and bank spinners, shows the sum of the
 * elements' amounts, and builds one Gestion header from the activity's current route element and
 * account. Choosing a payment type enables or clears the amount, reference, bank and date fields.
 * Registering validates the form, attaches the element entries and the typed payment, saves
 * locally, sends through the activity and opens its gestiones view. OnDestroy returns control to
 * the activity only after such a registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Hardware;
using Android.Graphics;
using Android.Locations;

using VELRENIA.Clases;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Clases.Rutas;
using Midazo.Mobile.Business;
using Midazo.Mobile.Clases.Encuestas;
using VELRENIA.Data.Managers.Cobranza;
using Midazo.WMobile;

namespace VELRENIA
{
    public class PagoFragmentPM : Android.Support.V4.App.Fragment
    {
        #region Miembros
        RutaElemento _Elemento;
        List<CuentaElemento> _ElementosAPagar;

        TipoPago _CurrentTipoPago;

        Cuenta _currentCuenta;
        Gestion _currentGestion = new Gestion();
        List<GestionElemento> _pagosRegistrar = new List<GestionElemento>();

        bool sendGestion;

        double _pagoTotal;
        int _rutaElementoCuenta;

        readonly bool _TipoRosa;

        CobranzaActivity activity;

        EditText dtFecha;
        EditText importe; EditText txtReferencia;
        EditText txtObservaciones;
        EditText txtPago;
        Spinner cbBanco;
        Spinner comboBoxTipoPago;
        Button menuItemRegistrar;
        List<Item> items = new List<Item>();
        View v;
        #endregion


        /// <summary>
        /// Only stores the elements to pay; everything read from views or the activity waits until
        /// OnCreateView.
        /// </summary>
        public PagoFragmentPM(List<CuentaElemento> elementosAPagar, bool tipoRosa)
        {
            _TipoRosa = tipoRosa;
            _ElementosAPagar = elementosAPagar;

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            v = inflater.Inflate(Resource.Layout.PagoPM, container, false);
            OcultarCampos(v);

            txtPago = v.FindViewById<EditText>(Resource.Id.txtPago);
            importe = v.FindViewById<EditText>(Resource.Id.txtImporte);
            importe.InputType = Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal;
            dtFecha = v.FindViewById<EditText>(Resource.Id.dtFecha);
            txtReferencia = v.FindViewById<EditText>(Resource.Id.txtReferencia);
            txtObservaciones = v.FindViewById<EditText>(Resource.Id.txtObservaciones);
            cbBanco = v.FindViewById<Spinner>(Resource.Id.comboBoxBanco);
            comboBoxTipoPago = v.FindViewById<Spinner>(Resource.Id.comboBoxTipoPago);
            menuItemRegistrar = v.FindViewById<Button>(Resource.Id.btnRegistrarPago);

            var buttonCalendar = v.FindViewById<ImageView>(Resource.Id.imgBtnCalendar);
            buttonCalendar.Click += OpenCalendar;
            menuItemRegistrar.Click += menuItemRegistrar_Click;

            comboBoxTipoPago.ItemSelected += comboBoxTipoPago_SelectedIndexChanged;
            // screenControl runs last because it needs txtPago, both spinners and the attached
            // activity, all set above.
            screenControl();
            return v;
        }
        
        public void screenControl()
        {
            activity = (CobranzaActivity)Activity;
            _Elemento = activity.CurrentRutaElemento;
            _currentCuenta = activity.CurrentCuenta;
            ConfiguraForma();

            // SetMontos fills _pagoTotal before GetGestion copies it into PagoTotal; in the other
            // order the header would store zero.
            SetMontos();

            _currentGestion = GetGestion();
        }
        public void OcultarCampos(View v)
        {
            var lyBanco = v.FindViewById<RelativeLayout>(Resource.Id.lyBank_);
            lyBanco.Visibility = ViewStates.Gone;

            var lyFechaPago = v.FindViewById<RelativeLayout>(Resource.Id.lyFechaPago_);
            lyFechaPago.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Stores the id for a Gestion not yet built and also patches the one already held, so the
        /// value holds whether this is called before or after OnCreateView.
        /// </summary>
        public void SetIdRutaElementoCuenta(int rutaElementoCuenta)
        {
            _rutaElementoCuenta = rutaElementoCuenta;
            if (_currentGestion != null)
            {
                _currentGestion.IdRutaElementoCuenta = rutaElementoCuenta;
            }
        }

        private void comboBoxTipoPago_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedItemPosition = comboBoxTipoPago.SelectedItemPosition;
            if (selectedItemPosition != -1)
            {
                var jItem = comboBoxTipoPago.GetItemAtPosition(comboBoxTipoPago.SelectedItemPosition) as JItem;

                TipoPagoFactura selected = (TipoPagoFactura)jItem.Value;
                switch (selected)
                {
                    // Cash keeps whatever amount is typed, but clears and locks the reference.
                    // Registering asks for a reference only while that field is enabled, so a
                    // cash payment can be registered with it empty.
                    case TipoPagoFactura.TipoPagoEfectivo:
                        cbBanco.Enabled = false;

                        txtReferencia.Enabled = false;
                        txtReferencia.Text = string.Empty;

                        dtFecha.Enabled = false;
                        break;
                    // Transferencia and Ficha clear the amount and reference for new entry and
                    // need a bank; the date stays disabled and emptied.
                    case TipoPagoFactura.TipoPagoTransferencia:
                    case TipoPagoFactura.TipoPagoFicha:
                        cbBanco.Enabled = true;
                        importe.Enabled = true;
                        importe.Text = string.Empty;
                        txtReferencia.Enabled = true;
                        txtReferencia.Text = string.Empty;
                        dtFecha.Enabled = false;
                        dtFecha.Text = string.Empty;

                        break;
                    // Cheque is the one type that leaves the date field enabled.
                    case TipoPagoFactura.TipoPagoCheque:
                        cbBanco.Enabled = true;
                        importe.Enabled = true;
                        importe.Text = string.Empty;
                        txtReferencia.Enabled = true;
                        txtReferencia.Text = string.Empty;
                        dtFecha.Enabled = true;
                        dtFecha.Text = string.Empty;
                        break;
                }
            }
        }
        private void ConfiguraForma()
        {
            txtPago.Text = 0.ToString();

            SetTiposPago();
        }

        /// <summary>
        /// Returns -1 while the bank spinner is disabled, as for cash, or has no selection;
        /// otherwise the selected bank's catalog Id.
        /// </summary>
        private int GetBanco()
        {
            var idbanco = -1;
            if (cbBanco.Enabled)
            {
                if (cbBanco.SelectedItemPosition != -1)
                {
                    idbanco = (cbBanco.GetItemAtPosition(cbBanco.SelectedItemPosition) as JItem).Value;
                }
                else
                {
                    idbanco = -1;
                }
            }

            return idbanco;
        }

        /// <summary>
        /// Called once per view creation: each call gets a new UniqueId, IdTipo and Estatus 1, and
        /// start, end and creation times from separate UTC clock reads, which can differ slightly.
        /// </summary>
        private Gestion GetGestion()
        {
            var geGps = GlobalCache.Instance.GpsEstado;
            Gestion gestion = new Gestion()
                {
                    FechaInicio = DateTime.Now.ToUniversalTime(),
                    IdCuenta = _currentCuenta.Id,
                    IdTipoCuentaRef = _currentCuenta.IdTipo,
                    RegistroGps = new RegistroGps(geGps),
                    UniqueId = Guid.NewGuid(),
                    IdRutaElemento = _Elemento.Id,
                    IdTipo = 1,
                    FechaFin = DateTime.Now.ToUniversalTime(),
                    FechaCreacion = DateTime.Now.ToUniversalTime(),
                    IdRutaElementoCuenta = _rutaElementoCuenta,
                    Estatus = 1,
                    PagoTotal = _pagoTotal
                };
            return gestion;
        }

        /// <summary>
        /// One entry per element to pay, with IdTipo 0 and that element's type and Importe;
        /// IdCuentaElemento comes from GetIdReciboRegular for every entry.
        /// </summary>
        private List<GestionElemento> GetGestionElementos()
        {
            var elementos = new List<GestionElemento>();
            foreach (var element in _ElementosAPagar)
            {
                var gestionElemento = new GestionElemento()
                {
                    FechaCreacion = DateTime.Now.ToUniversalTime(),
                    RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                    IdTipo = 0,
                    IdCuenta = _currentCuenta.Id,
                    IdTipoCuentaRef = _currentCuenta.IdTipo,
                    IdTipoCuenta = (int)element.TipoCuentaElemento,
                    IdCuentaElemento = GetIdReciboRegular(),
                    Importe = element.Importe
                };

                elementos.Add(gestionElemento);
            }

            return elementos;
        }

        /// <summary>
        /// Id of the first element of type TipoReciboRegular, or -1 when the list has none.
        /// </summary>
        private int GetIdReciboRegular()
        {
            int idreciborprme = -1;
            var rpmeElement = _ElementosAPagar.Where(z => z.TipoCuentaElemento == TipoCuentaElemento.TipoReciboRegular).FirstOrDefault();
            if (rpmeElement != null)
            {
                idreciborprme = rpmeElement.Id;
            }

            return idreciborprme;
        }

        /// <summary>
        /// Joins date, notes and reference with " | " plus a trailing empty slot: empty date, notes
        /// "ok" and reference "55" give " | ok | 55 | ".
        /// </summary>
        private string GetObservaciones()
        {
            string observaciones = string.Empty;

            observaciones += string.Format("{0} | {1} | {2} | {3}", dtFecha.Text, txtObservaciones.Text, txtReferencia.Text, "");
            return observaciones;
        }

        /// <summary>
        /// Appends one payment entry with IdTipo 1 built from the form and returns true; unlike the
        /// other timestamps here, FechaCreacion is local time. Each call adds another entry to the
        /// same list.
        /// </summary>
        private bool GetPagos()
        {
            _pagosRegistrar.Add(new GestionElemento()
            {
                Importe = Utils.TryConvertToDouble(importe.Text),
                FechaCreacion = DateTime.Now,
                RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                IdTipo = 1,
                IdTipoPago = GetTipoPagoSeleccionado(),
                IdCuenta = _currentCuenta.Id,
                IdTipoCuentaRef = _currentCuenta.IdTipo,
                Observaciones = GetObservaciones(),
                IdBancoRef = GetBanco()
            });
            return true;
        }

        /// <summary>
        /// -1 when no type is selected, otherwise the TipoPagoFactura value stored in the item.
        /// </summary>
        private int GetTipoPagoSeleccionado()
        {
            int iditemseleccionado = -1;
            var item = comboBoxTipoPago.SelectedItemPosition;
            if (item > -1)
            {
                iditemseleccionado = ((JItem)comboBoxTipoPago.GetItemAtPosition(item)).Value;
            }

            return iditemseleccionado;
        }

        /// <summary>
        /// The insert's return value replaces _currentGestion, so the object later sent by
        /// EnvioGestion is the one returned; the elements are then set to status 2.
        /// </summary>
        private void GuardarGestion()
        {
            var connectionStrig = ConnectionStringManager.GetConnectionString();
            var gestionManager = new GestionManager(connectionStrig);
            _currentGestion = gestionManager.InsertarRecursivo(_currentGestion);

            var cuentaElemService = new CuentaElementoManager(connectionStrig);
            cuentaElemService.UpdateEstatus(_ElementosAPagar, 2);

        }

        /// <summary>
        /// A failed check returns without a message: a payment type must be selected, the amount
        /// must be non-empty, and the reference must be non-empty unless that field is disabled.
        /// </summary>
        private void menuItemRegistrar_Click(object sender, EventArgs e)
        {
            if (comboBoxTipoPago.SelectedItemPosition != -1)
            {
                if (importe.Text.Length>0)
                {
                    if (txtReferencia.Text.Length > 0 || !txtReferencia.Enabled)
                    {
                        if (GetPagos())
                        {
                            _currentGestion.Banderas = 0;
                            _currentGestion.ControlTexto = string.Empty;

                            // Elements and payments are attached before GuardarGestion so they are
                            // on the object passed to the insert.
                            _currentGestion.SetElementos(GetGestionElementos());
                            _currentGestion.SetPagos(_pagosRegistrar);
                            GuardarGestion();
                            // Tells OnDestroy to hand the elements and control back to the
                            // activity.
                            sendGestion = true;

                            // Clears the activity's no-payment reason to -1 before the gestion is
                            // sent.
                            activity.MotivoNoPago = -1;
                            activity.EnvioGestion(_currentGestion, false);
                            activity.OpenGestiones();
                        }
                        else
                        {
                            Toast.MakeText(activity, "Revise el campo de pago adicional", ToastLength.Short).Show();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sums Importe over the elements; 100.5 and 49.5 give 150, shown by the "C" format as
        /// currency in the current culture.
        /// </summary>
        private void SetMontos()
        {
            var total = 0.0;
            foreach (var element in _ElementosAPagar)
            {
                total += element.Importe;
            }
            _pagoTotal = total;
            txtPago.Text = total.ToString("C");
        }

        /// <summary>
        /// The four payment types carry their TipoPagoFactura value; bank items come from the local
        /// catalog with Clave as text and Id as the value GetBanco returns.
        /// </summary>
        private void SetTiposPago()
        {
            var tipos = new List<JItem>();
            tipos.Add(new JItem() { Data = "PagoEfectivo", Value = (int)TipoPagoFactura.TipoPagoEfectivo });
            tipos.Add(new JItem() { Data = "PagoTransferencia", Value = (int)TipoPagoFactura.TipoPagoTransferencia });
            tipos.Add(new JItem() { Data = "PagoFicha", Value = (int)TipoPagoFactura.TipoPagoFicha });
            tipos.Add(new JItem() { Data = "PagoCheque", Value = (int)TipoPagoFactura.TipoPagoCheque });
            ArrayAdapter<JItem> adapter = new ArrayAdapter<JItem>(activity, Android.Resource.Layout.SimpleSpinnerItem, tipos);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            comboBoxTipoPago.Adapter = adapter;

            var catalogoBancoService= new CatalogoBancoManager(ConnectionStringManager.GetConnectionString());
            var bancos = catalogoBancoService.Load().Select(z => new JItem() { Data = z.Clave, Value = z.Id }).ToList();

            ArrayAdapter<JItem> adapterBanco = new ArrayAdapter<JItem>(activity, Android.Resource.Layout.SimpleSpinnerItem, bancos);

            adapterBanco.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            cbBanco.Adapter = adapterBanco;
        }
        public void OpenCalendar(object sender, EventArgs e)
        {
            var fragmentTransaction = FragmentManager.BeginTransaction();
            var dialog = new RevisionFechaDialogAE(dtFecha);
            // The dialog receives dtFecha itself as the field to fill with the chosen date.
            dialog.Show(fragmentTransaction, "dialog_fragment");
        }
        public override void OnDestroy()
        {
            base.OnDestroy();
            // Leaving without registering calls neither activity method.
            if (sendGestion)
            {
                activity.RegresoReprogramarPM(_ElementosAPagar);
                activity.ReturnFromAccountPagoPM();
            }
        }
    }
}
