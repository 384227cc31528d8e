/*
 * Lets the user register a payment for a set of account elements inside a CobranzaActivity. When
 * the view is created it reads the current route element and account from the host activity, shows
 * the summed amount of the elements, fills the payment-type, bank and receipt-type spinners, and
 * builds a pending Gestion. On Guardar it checks the dates, adds one payment entry, attaches one
 * GestionElemento per element, saves everything and sets the elements' status to 2, then hands the
 * Gestion to the activity. The sendGestion flag blocks a second save and tells OnDestroy to send
 * the activity back from the account.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers.Cobranza;
using Midazo.Mobile.Business;
using Midazo.Mobile.Clases.Encuestas;
using Midazo.WMobile;
using VELRENIA.Clases;


namespace VELRENIA
{
    public class PagoFragmentAE : Fragment
    {
        /// <summary>
        /// Read from the activity in screenControl; its Id and IdTipo are copied into the Gestion,
        /// every GestionElemento and the payment entry.
        /// </summary>
        private Cuenta _currentCuenta;
        private TipoPago _CurrentTipoPago;
        /// <summary>
        /// The instance created here is replaced in screenControl by GetGestion. On save it is
        /// replaced again by whatever InsertarRecursivo returns, and that object is what goes to
        /// the activity.
        /// </summary>
        private Gestion _currentGestion = new Gestion();
        private RutaElemento _Elemento;

        /// <summary>
        /// Supplied by the constructor and shared by the total, the element list, the status update
        /// and validarFechaPago, which reads index 0, so that method needs a non-empty list.
        /// </summary>
        private List<CuentaElemento> _ElementosAPagar;
        private List<GestionElemento> _pagosRegistrar = new List<GestionElemento>();
        /// <summary>
        /// Set by SetMontos and copied into PagoTotal by GetGestion, so SetMontos has to run before
        /// GetGestion.
        /// </summary>
        private double _pagoTotal;
        /// <summary>
        /// Stays 0 until SetIdRutaElementoCuenta is called; GetGestion copies whatever value it
        /// holds at that moment.
        /// </summary>
        private int _rutaElementoCuenta;
        private readonly bool _TipoRosa;
        private CobranzaActivity activity;
        private Spinner cbBanco;
        private Spinner comboBoxTipoPago;
        private Spinner comboBoxTipoContraRecibo;
        private EditText dtFecha;
        private EditText importe;
        private EditText dtRepro;
        private Button menuItemRegistrar;
        private EditText txtObservaciones;
        private EditText txtPago;
        private EditText txtReferencia;
        private View v;
        /// <summary>
        /// Becomes true only after a successful save. It stops a second click from saving again and
        /// makes OnDestroy notify the activity.
        /// </summary>
        private bool sendGestion;
        private List<Item> items = new List<Item>();

        /// <summary>
        /// Only stores the arguments; views and activity data are not available until OnCreateView.
        /// </summary>
        public PagoFragmentAE(List<CuentaElemento> elementosAPagar, bool tipoRosa)
        {

            _TipoRosa = tipoRosa;
            _ElementosAPagar = elementosAPagar;
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            v = inflater.Inflate(Resource.Layout.pagos_lay, container, false);


            txtPago = v.FindViewById<EditText>(Resource.Id.txtPago);
            importe = v.FindViewById<EditText>(Resource.Id.txtImporte);
            // Asks for a numeric keypad that allows a decimal point; GetPagos later parses this
            // text with Utils.TryConvertToDouble.
            importe.InputType = Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal;
            dtFecha = v.FindViewById<EditText>(Resource.Id.txtFecha);
            dtRepro = v.FindViewById<EditText>(Resource.Id.txtFecha2); // repro

            txtReferencia = v.FindViewById<EditText>(Resource.Id.txtReferenciaPago);
            txtObservaciones = v.FindViewById<EditText>(Resource.Id.txtObservaciones);
            cbBanco = v.FindViewById<Spinner>(Resource.Id.comboBoxBanco);
            comboBoxTipoPago = v.FindViewById<Spinner>(Resource.Id.comboBoxTipoPago);
            comboBoxTipoContraRecibo = v.FindViewById<Spinner>(Resource.Id.comboBoxTipoContraRecibo);
            menuItemRegistrar = v.FindViewById<Button>(Resource.Id.buttonGuardar);
            var dtPicker = v.FindViewById<ImageView>(Resource.Id.dtPicker);
            dtPicker.Click += OpenCalendar;
            var dtPicker2 = v.FindViewById<ImageView>(Resource.Id.dtPicker2);
            dtPicker2.Click += OpenCalendar2;
            menuItemRegistrar.Click += menuItemRegistrar_Click;

            comboBoxTipoPago.ItemSelected += comboBoxTipoPago_SelectedIndexChanged;

            // Runs after every view lookup, because ConfiguraForma and SetMontos write into those
            // controls.
            screenControl();
            return v;
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        /// <summary>
        /// When the first element has a due date other than Constantes.DefaultDatetime, it writes
        /// that date as yyyy/MM/dd, but only if the field is still enabled, and then locks the
        /// field. Otherwise it unlocks the field so the user can type a date.
        /// </summary>
        public void validarFechaPago()
        {
            if (_ElementosAPagar[0].FechaVencimiento != Constantes.DefaultDatetime)
            {
                if (dtFecha.Enabled)
                {
                    var formatDateFecha = "yyyy/MM/dd";
                    dtFecha.Text =
                        _ElementosAPagar[0].FechaVencimiento.ToString(formatDateFecha, CultureInfo.InvariantCulture);
                }
                dtFecha.Enabled = false;
            }
            else
            {
                dtFecha.Enabled = true;
            }
        }

        public void screenControl()
        {
            // Assumes the host is a CobranzaActivity; any other host makes this cast throw.
            activity = (CobranzaActivity) Activity;
            _Elemento = activity.CurrentRutaElemento;
            _currentCuenta = activity.CurrentCuenta;
            ConfiguraForma();
            // Must come before GetGestion so that _pagoTotal already holds the sum when the
            // Gestion is built.
            SetMontos();
           
            _currentGestion = GetGestion();
        }

        /// <summary>
        /// Because screenControl has already built the Gestion, the new value is written both to
        /// the field and to the existing Gestion.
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
            var selectedIndex = comboBoxTipoPago.SelectedItemPosition;
            if (selectedIndex != -1)
            {
                var item = comboBoxTipoPago.GetItemAtPosition(comboBoxTipoPago.SelectedItemPosition) as JItem;
                // The spinner item's Value is cast to the enum. Transfer, cheque and deposit slip
                // enable the bank and reference fields, while cash disables them, so GetBanco
                // returns -1 for cash. Every case clears the reference, and any value without a
                // case leaves the controls as they are.
                switch ((TipoPagoFactura) item.Value)
                {
                    case TipoPagoFactura.PagoTransferencia:
                        cbBanco.Enabled = true;
                        txtReferencia.Enabled = true;
                        txtReferencia.Text = string.Empty;
                        dtFecha.Enabled = true;
                        break;
                    case TipoPagoFactura.PagoCheque:
                        cbBanco.Enabled = true;
                        txtReferencia.Enabled = true;
                        txtReferencia.Text = string.Empty;
                        dtFecha.Enabled = true;
                        break;
                    case TipoPagoFactura.PagoEfectivo:
                        cbBanco.Enabled = false;
                        txtReferencia.Enabled = false;
                        txtReferencia.Text = string.Empty;
                         dtFecha.Enabled = true;
                        break;
                    case TipoPagoFactura.PagoFicha:
                        cbBanco.Enabled = true;
                        txtReferencia.Enabled = true;
                        txtReferencia.Text = string.Empty;
                        dtFecha.Enabled = true;
                        break;
                    default:
                        break;
                }

            }
        }


        private void ConfiguraForma()
        {
            // Only a placeholder; SetMontos overwrites it with the formatted total right after the
            // spinners are filled.
            txtPago.Text = 0.ToString() ?? "";

            SetTiposPago();
            SetTipoContraRecibos();
        }

        private int GetBanco()
        {
            // -1 is returned when the bank spinner is disabled or has no selection, which is the
            // same Value as the "No aplica" entry, so all three read as no bank.
            var result = -1;
            if (cbBanco.Enabled && cbBanco.SelectedItemPosition != -1)
            {
                result = (cbBanco.GetItemAtPosition(cbBanco.SelectedItemPosition) as JItem).Value;
            }
            return result;
        }

        private Gestion GetGestion()
        {
            // All three timestamps are taken in UTC at almost the same moment, and every call
            // creates a new UniqueId. Estatus starts as Pendiente.
            var gestion = new Gestion
            {
                FechaInicio = DateTime.Now.ToUniversalTime(),
                IdCuenta = _currentCuenta.Id,
                IdTipoCuentaRef = _currentCuenta.IdTipo,
                RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                Estatus = (int) GestionEstatus.Pendiente,
                UniqueId = Guid.NewGuid(),
                PagoTotal = _pagoTotal,
                IdRutaElemento = _Elemento.Id,
                IdTipo = (int) TipoGestion.Pago,
                FechaFin = DateTime.Now.ToUniversalTime(),
                FechaCreacion = DateTime.Now.ToUniversalTime(),
                IdRutaElementoCuenta = _rutaElementoCuenta,
            };

            return gestion;
        }

        /// <summary>
        /// Builds one entry per element to pay, each carrying that element's full Importe and
        /// IdTipo 0. With two elements of 100 and 50 it gives two entries, 100 and 50.
        /// </summary>
        private List<GestionElemento> GetGestionElementos()
        {
            var result = new List<GestionElemento>();
            foreach (var elementoAPagar in _ElementosAPagar)
            {
                var gestionElemento = new GestionElemento
                {
                    FechaCreacion = DateTime.Now.ToUniversalTime(),
                    RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                    IdTipo = 0,
                    IdCuenta = _currentCuenta.Id,
                    IdTipoCuentaRef = _currentCuenta.IdTipo,
                    IdTipoCuenta = (int) elementoAPagar.TipoCuentaElemento,
                    IdCuentaElemento = elementoAPagar.Id,
                    Importe = elementoAPagar.Importe,
                };
                result.Add(gestionElemento);
            }
            return result;
        }

        private string GetObservaciones()
        {
            string result = string.Empty;

            // Joins the fields with " | ". For example, payment date D, observation "ok",
            // reference "123" and receipt type Firma give "D | ok | 123 | 1". An empty field still
            // keeps its separator.
            result += string.Format("{0} | {1} | {2} | {3}", dtFecha.Text, txtObservaciones.Text, txtReferencia.Text, getContraRecibo());

            return result;
        }

        private bool GetPagos()
        {
            // Adds this save's payment to _pagosRegistrar; the sendGestion check in
            // menuItemRegistrar_Click lets only one save reach here.
            _pagosRegistrar.Add(new GestionElemento
            {
                Importe = Utils.TryConvertToDouble(importe.Text),
                FechaCreacion = DateTime.Now,
                RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                IdTipo = (int) TipoGestion.Pago,
                IdTipoPago = GetTipoPagoSeleccionado(),
                IdCuenta = _currentCuenta.Id,
                IdTipoCuentaRef = _currentCuenta.IdTipo,
                Observaciones = GetObservaciones(),
                IdBancoRef = GetBanco(),

            });
            return true;
        }

        /// <summary>
        /// Returns the item's Value, not its position. For example, choosing "PagoFicha", which is
        /// at position 3, gives 3, and "PagoCheque", at position 4, gives 2.
        /// </summary>
        private int GetTipoPagoSeleccionado()
        {
            var result = -1;
            var selectedItemPosition = comboBoxTipoPago.SelectedItemPosition;
            if (selectedItemPosition > -1)
            {
                result = ((JItem) comboBoxTipoPago.GetItemAtPosition(selectedItemPosition)).Value;
            }
            return result;
        }

        private void GuardarGestion()
        {
            // InsertarRecursivo's return value replaces _currentGestion, so later steps work on
            // the saved object.
            var gestionManager = new GestionManager(ConnectionStringManager.GetConnectionString());
            _currentGestion = gestionManager.InsertarRecursivo(_currentGestion);

            var cuentaElementoManager = new CuentaElementoManager(ConnectionStringManager.GetConnectionString());
            // Every element in the list gets status 2, whatever amount was typed into the payment
            // field.
            cuentaElementoManager.UpdateEstatus(_ElementosAPagar, 2);
        }

        private void menuItemRegistrar_Click(object sender, EventArgs e)
        {
            if (sendGestion)
            {
                return;
            }
            // Nothing happens unless a payment type is selected and at least one of the two date
            // fields holds a valid date.
            if (comboBoxTipoPago.SelectedItemPosition != -1 && ValidarFormatoFechas())
            {
                if (GetPagos()) {
                    // Flags and ControlTexto come from the reschedule date field. The elements and
                    // payments are attached before saving so that they are stored together with
                    // the Gestion.
                    _currentGestion.Banderas = verificaReprogramacion();
                    _currentGestion.ControlTexto = dtRepro.Text;
                    _currentGestion.SetElementos(GetGestionElementos());
                    _currentGestion.SetPagos(_pagosRegistrar);
                    GuardarGestion();
                    // Set right after the save and before the send, so that a second click returns
                    // at once even while EnvioGestion and OpenGestiones are running.
                    sendGestion = true;
                    // Resets the activity's no-payment reason to -1 before the Gestion is sent.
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

        /// <summary>
        /// Each date field that has text is parsed as yyyy/MM/dd with the invariant culture and
        /// rewritten in that same format when it parses. The check passes if either field is valid.
        /// For example, an empty payment date with a valid reschedule date returns true. The
        /// non-short-circuit &amp; and | still evaluate both flags.
        /// </summary>
        public bool ValidarFormatoFechas()
        {
            var formatDateFecha = "yyyy/MM/dd";
            var fechaCorrecta = false;
            var fechaCorrecta2 = false;

            if (dtFecha.Length() > 0)
            {
                var result = DateTime.TryParseExact(dtFecha.Text.Trim(), formatDateFecha, CultureInfo.InvariantCulture, DateTimeStyles.None, out var fecha);
                if (result)
                {
                    dtFecha.Text = fecha.ToString(formatDateFecha, CultureInfo.InvariantCulture);
                    fechaCorrecta = true;
                }
                else
                {
                    fechaCorrecta = false;
                }


            }
            if (dtRepro.Length() > 0)
            {
                
                var result = DateTime.TryParseExact(dtRepro.Text.Trim(), formatDateFecha, CultureInfo.InvariantCulture, DateTimeStyles.None, out var fecha2);
                if (result)
                {
                    dtRepro.Text = fecha2.ToString(formatDateFecha, CultureInfo.InvariantCulture);
                    fechaCorrecta2 = true;
                }
                else
                {
                    fechaCorrecta2 = false;
                }
            }
            // The format hint is shown only when neither field holds a valid date.
            if ((!fechaCorrecta)&(!fechaCorrecta2)){
                Toast.MakeText(activity, $"Error de Formato [Año/Mes/Dia] = 2014/01/30", ToastLength.Short).Show();
            }

            return fechaCorrecta|fechaCorrecta2;
        }

        /// <summary>
        /// Returns 8 when the reschedule field holds any text and 0 when it is empty; the click
        /// handler stores the result in Banderas.
        /// </summary>
        public int verificaReprogramacion()
        {
            if (dtRepro.Text.Length > 0)
            {
                return 8;
            }
            return 0;
        }

        private void SetMontos()
        {
            // Adds up Importe starting from 0, so an empty list gives 0. For example, 100.5 and 50
            // give 150.5, which is then shown in the current culture's currency format.
            var importeTotal = _ElementosAPagar.Aggregate<CuentaElemento, double>(0, (current, elementoAPagar) => current + elementoAPagar.Importe);
            _pagoTotal = importeTotal;
            txtPago.Text = importeTotal.ToString("C");
        }

        private void SetTiposPago()
        {
            // The list order differs from the Values, so code must use Value and never the
            // position. "No aplica" has Value 4.
            var tipos = new List<JItem>();
            tipos.Add(new JItem { Data = "No aplica", Value = 4 });     // Value no aplica
            tipos.Add(new JItem { Data = "PagoEfectivo", Value = 0 });
            tipos.Add(new JItem { Data = "PagoTransferencia", Value = 1 });
            tipos.Add(new JItem { Data = "PagoFicha", Value = 3 });
            tipos.Add(new JItem { Data = "PagoCheque", Value = 2 });

            var adapter = new ArrayAdapter<JItem>(activity, global::Android.Resource.Layout.SimpleSpinnerItem, tipos);
            adapter.SetDropDownViewResource(global::Android.Resource.Layout.SimpleSpinnerDropDownItem);
            comboBoxTipoPago.Adapter = adapter;

            var catalogoBancoManager = new CatalogoBancoManager(ConnectionStringManager.GetConnectionString());
            var bancos = new List<JItem>();
            // -1 marks "No aplica", the same value GetBanco returns when there is no bank. The
            // rest come from the bank catalog, showing Clave and carrying Id.
            bancos.Add(new JItem { Data = "No aplica", Value = -1 });   // Value no aplica
            bancos.AddRange(catalogoBancoManager.Load().Select(z => new JItem
            {
                Data = z.Clave,
                Value = z.Id
            }).ToList());

            var adapterBancos = new ArrayAdapter<JItem>(activity, global::Android.Resource.Layout.SimpleSpinnerItem, bancos);
            adapterBancos.SetDropDownViewResource(global::Android.Resource.Layout.SimpleSpinnerDropDownItem);
            cbBanco.Adapter = adapterBancos;


        }

        private void SetTipoContraRecibos()
        {
            // The selected Value becomes the last part of the Observaciones text; "No aplica" is
            // 4, and Sello through S/N are 0 to 3.
            items.Add(new Item { Data = "No aplica", Value = 4 });     // Value no aplica
            items.Add(new Item { Data = "Sello", Value = 0 });
            items.Add(new Item { Data = "Firma", Value = 1 });
            items.Add(new Item { Data = "Folio", Value = 2 });
            items.Add(new Item { Data = "S/N", Value = 3 });

            var adapter = new ArrayAdapter<Item>(activity, global::Android.Resource.Layout.SimpleSpinnerItem, items);
            adapter.SetDropDownViewResource(global::Android.Resource.Layout.SimpleSpinnerDropDownItem);
            comboBoxTipoContraRecibo.Adapter = adapter;
        }

        /// <summary>
        /// Returns the selected Value as text, for example "2" for Folio, or an empty string when
        /// nothing is selected.
        /// </summary>
        public string getContraRecibo()
        {
            var result = "";
            var selectedItemPosition = comboBoxTipoContraRecibo.SelectedItemPosition;
            if (selectedItemPosition > -1)
            {
                result = (comboBoxTipoContraRecibo.GetItemAtPosition(selectedItemPosition) as Item).Value.ToString();
            }
            return result;
        }

        public void OpenCalendar(object sender, EventArgs e)
        {
            FragmentTransaction ft = FragmentManager.BeginTransaction();
            // The dialog receives the payment date field. Both date pickers use the same fragment
            // tag.
            RevisionFechaDialogAE newFragment = new RevisionFechaDialogAE(dtFecha);
            newFragment.Show(ft, "dialog_fragment");
        }

        public void OpenCalendar2(object sender, EventArgs e)
        {
            FragmentTransaction ft = FragmentManager.BeginTransaction();
            // Same dialog as OpenCalendar, but it is given the reschedule date field.
            RevisionFechaDialogAE newFragment2 = new RevisionFechaDialogAE(dtRepro);
            newFragment2.Show(ft, "dialog_fragment");
        }


        public override void OnDestroy()
        {
            base.OnDestroy();

            // Only after a completed save does the activity get the paid elements and go back from
            // the account; otherwise closing the screen does nothing more.
            if (sendGestion)
            {
                activity.RegresoReprogramar(_ElementosAPagar);
                activity.ReturnFromAccount();
            }
        }
    }
}
