/*
 * Records a payment revision for the items passed in. The screen shows their total and lets the
 * user pick a revision type, an anomaly, a date, a folio and notes. On register it saves a
 * payment-type Gestion holding one General element for each item plus a single payment line for
 * the full total, marks the items Terminado and sends the saved Gestion through CobranzaActivity.
 * OnCreateView finds the views and then calls screenControl, which builds the base Gestion from
 * the activity's current route element and account. SetIdRutaElementoCuenta can patch that Gestion
 * afterwards. The sendGestion flag blocks a repeat register and triggers the return in OnDestroy.
 */
using Android.Locations;
using Android.OS;
using Android.Support.V4.App;
using Android.Text.Format;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Clases.Encuestas;
using SignatureCapture.Library;
using System;
using System.Collections.Generic;
using System.Linq;

using VELRENIA.Clases.Cobranza;
using VELRENIA.Clases.Rutas;
using VELRENIA.Clases;
using VELRENIA.Data.Managers.Cobranza;
using VELRENIA.Data;

namespace VELRENIA
{
    public class PagoFragmentRevisionAE : Android.Support.V4.App.Fragment
    {
		#region Variables

		private Cuenta _currentCuenta;
        /// <summary>
        /// Replaced in screenControl by GetGestion, then by the instance returned from the insert.
        /// </summary>
        private Gestion _currentGestion = new Gestion();
        private TipoPago _CurrentTipoPago;
        private RutaElemento _Elemento;
        /// <summary>
        /// Filled by GetPagos with the single payment line and attached to the Gestion in the click
        /// handler.
        /// </summary>
        private List<GestionElemento> _pagosRegistrar = new List<GestionElemento>();
        private List<CuentaElemento> _ElementosAPagar;
        private int _NumeroAdicionales;
        private double _PagoAdicional;
        private double _PagoRosa;
        private double _PagoSemanal;
        /// <summary>
        /// The sum of the item amounts, computed by SetMontos and stored as the payment line's
        /// Importe.
        /// </summary>
        private double _pagoTotal;
        /// <summary>
        /// Stays 0 unless SetIdRutaElementoCuenta runs, and it is copied into the Gestion only when
        /// GetGestion is called.
        /// </summary>
        private int _rutaElementoCuenta;
        private readonly bool _TipoRosa;
        private double _UltimoSaldo;
        private CobranzaActivity activity;
        private Spinner cbPersona;
        private Spinner comboBoxTipoPago;
        private Spinner comboBoxAnomalia;
        private EditText fecha;
        private DateTime fechaActual;
        private Button menuItemRegistrar;
        private ImageButton numericDown;
        private ImageButton numericUp;
        private TextView txtAdicional;
        private EditText txtPago;
        private EditText observaciones;
        private EditText folio;
        private TextView txtRosa;
        private TextView txtTotal;
        /// <summary>
        /// Each index matches a spinner position in comboBoxTipoPago, because the adapter is built
        /// straight from this list.
        /// </summary>
        private List<Item> items = new List<Item>();
        /// <summary>
        /// Backs the anomaly spinner, with "No aplica" (value 0) at position 0.
        /// </summary>
        private List<JItem> opciones = new List<JItem>();
        private Android.Views.View v;
        private bool sendGestion = false;
        #endregion

        /// <summary>
        /// The list is held by reference, so the total and the elements reflect its contents at the
        /// time they are computed.
        /// </summary>
        public PagoFragmentRevisionAE(List<CuentaElemento> elementosAPagar, bool tipoRosa)
        {
            _TipoRosa = tipoRosa;
            _ElementosAPagar = elementosAPagar;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            v = inflater.Inflate(Resource.Layout.layout_cobranza_fragment_pago_revision_ae, container, false);
            // Must be set before SetTipoPagos and CargaOpciones, which use it as the adapter
            // context.
            activity = (CobranzaActivity)this.Activity;

            // Found before SetMontos, which writes the formatted total into it.
            txtPago = v.FindViewById<EditText>(Resource.Id.tbCantidadPago);
            SetMontos();

            comboBoxTipoPago = v.FindViewById<Spinner>(Resource.Id.SpinnerTipoPago);
            SetTipoPagos();
            // Attached after the adapter is set. When position 0 ("No aplica") is reported, the
            // switch's default branch leaves the folio field as it is.
            comboBoxTipoPago.ItemSelected += spinner_ItemSelected;

            comboBoxAnomalia = v.FindViewById<Spinner>(Resource.Id.SpinnerAnomalia);
            CargaOpciones();

            folio = v.FindViewById<EditText>(Resource.Id.folio);

            ImageView calendar = v.FindViewById<ImageView>(Resource.Id.BTcalendar);
            calendar.Click += this.OpenCalendar;

            fecha = v.FindViewById<EditText>(Resource.Id.tbFecha);
            observaciones = v.FindViewById<EditText>(Resource.Id.tbObservaciones);

            menuItemRegistrar = v.FindViewById<Button>(Resource.Id.buttonRegistrar);
            menuItemRegistrar.Click += MenuItemRegistrar_Click;

            // Runs last, once the activity is known. It calls SetMontos again, so the total
            // reflects the list at this point.
            screenControl();            
            return v;
        }

        public void screenControl()
        {
            _Elemento = activity.CurrentRutaElemento;
            _currentCuenta = activity.CurrentCuenta;
            _currentGestion = GetGestion();
            SetMontos();
        }
        
        /// <summary>
        /// Loads the anomalies with clave "HPT", treating null as an empty list, keeps the first
        /// row for each IdAnomalia and sorts them by description. "No aplica" is added first, so it
        /// stays at position 0 ahead of the sorted rows.
        /// </summary>
        private void CargaOpciones()
        {
            CuentaAnomaliaManager manager = new CuentaAnomaliaManager(ConnectionStringManager.GetConnectionString());

            List<CuentaAnomalia> anomaliasHPT = manager.LoadByClave("HPT") ?? new List<CuentaAnomalia>();
            List<CuentaAnomalia> anomaliasTemp = new List<CuentaAnomalia>();

            foreach (CuentaAnomalia item in anomaliasHPT)
            {
                // Deduplicates by IdAnomalia: if two rows share id 3, only the first one found is
                // kept.
                if (!anomaliasTemp.Select(z => z.IdAnomalia).ToList().Contains(item.IdAnomalia))
                {
                    anomaliasTemp.Add(item);
                }
            }

            List<JItem> temp = anomaliasTemp.Select(z => new JItem { Value = z.IdAnomalia, Data = z.Descripcion }).OrderBy(z => z.Data).ToList();
            opciones.Add(new JItem
            {
                Value = 0,
                Data = "No aplica"
            });
            opciones.AddRange(temp);

            ArrayAdapter<JItem> dataAdapter = new ArrayAdapter<JItem>(activity, Android.Resource.Layout.SimpleSpinnerItem, opciones);
            dataAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            comboBoxAnomalia.Adapter = dataAdapter;
        }

        /// <summary>
        /// Sello, Firma and S/N clear and disable the folio field. Folio clears it and enables it
        /// for input. No aplica leaves the field unchanged.
        /// </summary>
        private void spinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            int pos = e.Position;
            if (pos != -1)
            {
                // Indexing items directly works because the spinner's adapter was built from this
                // same list in this same order.
                Item temp = items[e.Position];
                switch (temp.Value)
                {
                    case (int)TipoRevision.Sello:
                    case (int)TipoRevision.Firma:
                    case (int)TipoRevision.SinNumero:
                        folio.Text = string.Empty;
                        folio.Enabled = false;
                        break;
                    case (int)TipoRevision.Folio:
                        folio.Text = string.Empty;
                        folio.Enabled = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Needed because GetGestion has usually already run; without patching _currentGestion, the
        /// saved Gestion would keep the earlier value.
        /// </summary>
        public void SetIdRutaElementoCuenta(int rutaElementoCuenta)
        {
            _rutaElementoCuenta = rutaElementoCuenta;
            if(_currentGestion != null)
            {
                _currentGestion.IdRutaElementoCuenta = rutaElementoCuenta;
            }
        }

        /// <summary>
        /// Adds up every item's Importe (an empty list gives 0) and shows the sum in currency
        /// format for the current culture; for example, 150.5 and 49.5 show as the culture's form
        /// of 200.
        /// </summary>
        private void SetMontos()
        {
            double pchico = 0.0;
            foreach (var item in _ElementosAPagar)
            {
                pchico += item.Importe;
            }
            _pagoTotal = pchico;
            txtPago.Text = pchico.ToString("C");
        }

        /// <summary>
        /// The order of insertion fixes the spinner positions that spinner_ItemSelected relies on.
        /// </summary>
        private void SetTipoPagos()
        {
            items.Add(new Item
            {
                Data = "No aplica",
                Value = (int)TipoRevision.NoAplica
            });
            items.Add(new Item
            {
                Data = "Sello",
                Value = (int)TipoRevision.Sello
            });
            items.Add(new Item
            {
                Data = "Firma",
                Value = (int)TipoRevision.Firma
            });
            items.Add(new Item
            {
                Data = "Folio",
                Value = (int)TipoRevision.Folio
            });
            items.Add(new Item
            {
                Data = "S/N",
                Value = (int)TipoRevision.SinNumero
            });

            ArrayAdapter<Item> dataAdapter = new ArrayAdapter<Item>(activity, Android.Resource.Layout.SimpleSpinnerItem, items);
            dataAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            comboBoxTipoPago.Adapter = dataAdapter;
        }

        /// <summary>
        /// Builds a Pending payment-type Gestion for the current account and route element. Its
        /// IdRutaElementoCuenta is whatever _rutaElementoCuenta holds at the moment of the call.
        /// </summary>
        private Gestion GetGestion()
        {
            Gestion gestion;
            gestion = new Gestion
            {
                FechaInicio = DateTime.Now.ToUniversalTime(),
                IdCuenta = _currentCuenta.Id,
                IdTipoCuentaRef = _currentCuenta.IdTipo,
                RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                UniqueId = Guid.NewGuid(),
                IdRutaElemento = _Elemento.Id,
                IdTipo = (int)TipoGestion.Pago,
                FechaFin = DateTime.Now.ToUniversalTime(),
                FechaCreacion = DateTime.Now.ToUniversalTime(),
                IdRutaElementoCuenta = _rutaElementoCuenta                
            };
            gestion.Estatus = (int)GestionEstatus.Pendiente;
            return gestion;
        }

        /// <summary>
        /// Builds one General element for each item to pay. Each element reads its anomaly from the
        /// spinner's current choice, so "No aplica" stores 0.
        /// </summary>
        private List<GestionElemento> GetGestionElementos()
        {
            List<GestionElemento> elementos = new List<GestionElemento>();
            foreach (CuentaElemento item in _ElementosAPagar)
            {
                GestionElemento temp;
                temp = new GestionElemento
                    {
                        FechaCreacion = DateTime.Now.ToUniversalTime(),
                        RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                        IdTipo = (int)TipoGestionElemento.General,
                        IdCuenta = _currentCuenta.Id,
                        IdTipoCuentaRef = _currentCuenta.IdTipo,
                        IdTipoCuenta = (int)item.TipoCuentaElemento,
                        IdCuentaElemento = item.Id,
						Importe = item.Importe,
						IdAnomalia = (comboBoxAnomalia.GetItemAtPosition(comboBoxAnomalia.SelectedItemPosition) as JItem).Value
                    };
                elementos.Add(temp);
            }
            return elementos;
        }

        /// <summary>
        /// Returns the Id of the first ReciboRegular item, or -1 when there is none.
        /// </summary>
        private int GetIdReciboRegular()
        {
            int id = -1;
            CuentaElemento temp = _ElementosAPagar.Where(z => z.TipoCuentaElemento == TipoCuentaElemento.ReciboRegular).FirstOrDefault();
            if (temp != null)
            {
                id = temp.Id;
            }
            return id;
        }

        /// <summary>
        /// Returns -1 when nothing is selected, otherwise the selected Item's TipoRevision value.
        /// </summary>
        private int GetTipoPagoSeleccionado()
        {
            int id = -1;
            var position = comboBoxTipoPago.SelectedItemPosition;
            if (position > -1)
            {
                id = (comboBoxTipoPago.GetItemAtPosition(position) as Item).Value;                
            }
            return id;
        }

        /// <summary>
        /// Joins the date, the notes and the folio with " | ". Blank parts keep their separators,
        /// so empty notes with folio "12" give "date |  | 12".
        /// </summary>
        private string GetObservaciones()
        {
            string info = string.Empty;
            info += string.Format("{0} | {1} | {2}",fecha.Text, observaciones.Text, folio.Text);

            return info;
        }
        
        /// <summary>
        /// Adds one line to _pagosRegistrar and returns true in every case.
        /// </summary>
        private bool GetPagos()
        {
            // One payment line holds the whole total, with local time here unlike the UTC dates
            // elsewhere; the sendGestion check lets only one register reach here.
            _pagosRegistrar.Add(new GestionElemento
            {
                Importe = _pagoTotal,
                FechaCreacion = DateTime.Now,
                RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                IdTipo = (int)TipoGestionElemento.Pago,
                IdTipoPago = GetTipoPagoSeleccionado(),
                IdCuenta = _currentCuenta.Id,
                IdTipoCuentaRef = _currentCuenta.IdTipo,
                Observaciones = GetObservaciones()
            });
            return true;
        }

        private void MenuItemRegistrar_Click(object sender, EventArgs e)
        {
            if (sendGestion)
            {
                return;
            }
            // Both a revision type and a valid yyyy/MM/dd date are needed to go on, and
            // ValidarFormatoFechas shows the toast itself.
            if (comboBoxTipoPago.SelectedItemPosition != -1 && ValidarFormatoFechas())
            {
                bool pagos = GetPagos();
                if (pagos)
                {
                    _currentGestion.SetElementos(GetGestionElementos());
                    _currentGestion.SetPagos(_pagosRegistrar);
                    // The Gestion is saved with a resulting balance of zero.
                    _currentGestion.SaldoResultado = 0;
                    
                    GestionManager mangerGestion = new GestionManager(ConnectionStringManager.GetConnectionString());
                    // The returned instance replaces the field and is the object passed to
                    // EnvioGestion.
                    _currentGestion = mangerGestion.InsertarRecursivo(_currentGestion);

                    CuentaElementoManager manager = new CuentaElementoManager(ConnectionStringManager.GetConnectionString());
                    // Runs after the insert, so if the insert throws, the items are not marked
                    // Terminado and sendGestion stays false.
                    manager.UpdateEstatus(_ElementosAPagar, (int)GestionEstatus.Terminado);
                    sendGestion = true;
                    // -1 here contrasts with the refused-payment screen, which stores the id of
                    // the chosen reason in this same property.
                    activity.MotivoNoPago = -1;
                    activity.EnvioGestion(_currentGestion, false);


                    activity.OpenGestiones();
                }
                else
                {
                    Toast.MakeText(activity, "Revise el campo de pago adicional", ToastLength.Short);
                }
            }
        }

        /// <summary>
        /// An empty field counts as invalid, so a date is required. The text is trimmed, parsed as
        /// yyyy/MM/dd under the invariant culture and rewritten in that format on success.
        /// </summary>
        public bool ValidarFormatoFechas()
        {
            string formatDate = "yyyy/MM/dd";

            bool val = false;
            if (fecha.Length() > 0)
            {
                DateTime selected;
                bool result = (DateTime.TryParseExact(fecha.Text.Trim(), formatDate, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out selected));
                if (result)
                {
                    fecha.Text = selected.ToString(formatDate, System.Globalization.CultureInfo.InvariantCulture);
                    val = true;
                }
                else
                {
                    val = false;
                }
            }

            if (!val)
            {
                Toast.MakeText(activity, "Error de Formato [Año/Mes/Dia] = 2014/01/30", ToastLength.Short).Show();
            }

            return val;
        }

        public void OpenCalendar(object sender, EventArgs e)
        {
            var transaction = this.FragmentManager.BeginTransaction();
            RevisionFechaDialogAE dialog = new RevisionFechaDialogAE(fecha);
            dialog.Show(transaction, "dialog_fragment");
        }

        /// <summary>
        /// Only after a successful save does the activity get the items back, through
        /// RegresoReprogramar, followed by ReturnFromAccount.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            if (sendGestion)
            {
                activity.RegresoReprogramar(_ElementosAPagar);
                activity.ReturnFromAccount();
            }
        }
    }
}
