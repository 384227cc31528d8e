/*
 * Records a refused payment for one account: the screen offers a fixed list of refusal reasons, a
 * reschedule date and notes. On register it builds a refused-payment Gestion carrying one element
 * for each account item given to the constructor, saves it through GestionManager and hands the
 * saved copy to the hosting CobranzaActivity. OnCreateView must run screenControl before
 * CargaOpciones, because the latter needs the activity and the reason spinner already found. The
 * sendGestion flag, set only after a successful save, blocks a second register and makes OnDestroy
 * send the items back to the activity.
 */
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Java.Util;
using Midazo.Mobile.Business;
using Midazo.Mobile.Clases.Encuestas;
using System;
using System.Collections.Generic;
using System.Linq;

using VELRENIA.Clases.Cobranza;
using VELRENIA.Clases.Rutas;
using VELRENIA.Clases;
using VELRENIA.Data.Managers.Cobranza;


namespace VELRENIA
{
    public class NoPagoDinamicoFragment : Android.Support.V4.App.Fragment
    {
		#region Variables

		private const int INT_LOWER_RANDOM = 0;
        private const int INT_UPPER_RANDOM = 3;
        /// <summary>
        /// Set in the constructor and read for the account id and type in both the Gestion and each
        /// of its elements.
        /// </summary>
        private Cuenta _currentCuenta;
        private int _Banderas;
        /// <summary>
        /// Holds the chosen reason's Value. It is assigned in the click handler before
        /// GetGestionElementos runs, which copies it into every element as IdAnomalia, so that
        /// order must stay.
        /// </summary>
        private int _IdObservaciones;
        private string _Observaciones;
        private readonly string _sCEReferencia;
        private CobranzaActivity activity;
        private Button buttonRegistrar;
        private Spinner comboMotivos;
        private List<CuentaElemento> _ElementosNoPagar = new List<CuentaElemento>();
        private List<JItem> currentOptions = new List<JItem>();
        private EditText txtObservaciones;
        private EditText dtRepro;
        private Android.Views.View v;
        private RutaElemento _rElemento;
        /// <summary>
        /// Becomes true only once a Gestion has been saved. It guards the register button and
        /// drives the return in OnDestroy.
        /// </summary>
        private bool sendGestion = false;
        #endregion

        public int MotivoNoPago { get; set; }

        /// <summary>
        /// The tickets list is held by reference, not copied, so later changes by the caller show
        /// up in the saved elements.
        /// </summary>
        public NoPagoDinamicoFragment(Cuenta c, RutaElemento r,  string s, List<CuentaElemento> tickets)
        {
            _currentCuenta = c;
            _sCEReferencia = s;
            _rElemento = r;
            _ElementosNoPagar = tickets;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            v = inflater.Inflate(Resource.Layout.layout_cobranza_fragment_pago_no_pago_ae, container, false);
            // Must come first: CargaOpciones uses activity as the adapter context and needs
            // comboMotivos already found.
            screenControl();            
            CargaOpciones();
            return v;
        }

        public void screenControl(){
            // The cast throws InvalidCastException if the fragment is hosted by any activity other
            // than CobranzaActivity.
            activity = (CobranzaActivity)this.Activity;
            comboMotivos = v.FindViewById<Spinner>(Resource.Id.ComboBoxMotivoNoPago);

            dtRepro = v.FindViewById<EditText>(Resource.Id.FechaReprogramar);
            txtObservaciones = v.FindViewById<EditText>(Resource.Id.pMotivoRespuesta);

            buttonRegistrar = v.FindViewById<Button>(Resource.Id.BTRegistrarNoPago);

            buttonRegistrar.Click += this.buttonRegistrar_Click;

            ImageView calendar = v.FindViewById<ImageView>(Resource.Id.BTcalendar);
            calendar.Click += this.OpenCalendar;
        }

        public void OcultarControles(View v){
            RelativeLayout datos = v.FindViewById<RelativeLayout>(Resource.Id.pFormularioNoPago);
            datos.Visibility = ViewStates.Gone;
        }

        public void OpenCalendar(object sender, EventArgs e)
        {
            var transaction = this.FragmentManager.BeginTransaction();
            RevisionFechaDialogAE dialog = new RevisionFechaDialogAE(dtRepro);
            dialog.Show(transaction, "dialog_fragment");
        }

        private void buttonRegistrar_Click(object sender, EventArgs e)
        {
            // A second tap after a successful save returns here, so no duplicate Gestion is
            // inserted.
            if (sendGestion)
            {
                return;
            }
            // ValidarFormatoFechas shows its own toast on failure and rewrites the date text on
            // success, so the date is normalised before it is copied into ControlTexto.
            if (comboMotivos.SelectedItemPosition != -1 && ValidarFormatoFechas())
            {
                // The adapter holds JItem objects, so Value is the reason code; picking "Otro"
                // gives 7.
                var temp = (comboMotivos.GetItemAtPosition(comboMotivos.SelectedItemPosition) as JItem);
                _Observaciones = txtObservaciones.Text;
                _IdObservaciones = temp.Value;

                // BanderasOperacion becomes 1 when the account reports SoloAtraso and 0 otherwise.
                Gestion gestion = new Gestion
                {
                    BanderasOperacion = _currentCuenta.SoloAtraso() ? 1 : 0,
                    FechaInicio = DateTime.Now.ToUniversalTime(),
                    IdCuenta = _currentCuenta.Id,
                    IdTipoCuentaRef = _currentCuenta.IdTipo,
                    RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                    UniqueId = Guid.NewGuid(),
                    IdRutaElemento = _rElemento.Id,
                    IdTipo = (int)TipoGestion.PagoNegado,
                    Observaciones = _Observaciones,
                    FechaCreacion = DateTime.Now.ToUniversalTime(),
                    FechaFin = DateTime.Now.ToUniversalTime(),
                    IdRutaElementoCuenta = _rElemento.GetRutaElementoCuenta(_currentCuenta.Id)
                };

                gestion.Estatus = (int)GestionEstatus.Pendiente;
                // On this path the date has already passed validation and so is non-empty, which
                // means the reschedule flag is set.
                gestion.Banderas = verificaReprogramacion();
                gestion.ControlTexto = dtRepro.Text;
                gestion.SetElementos(GetGestionElementos());
                activity.MotivoNoPago = _IdObservaciones;
                _Banderas = 0;
                GestionManager mangerGestion = new GestionManager(ConnectionStringManager.GetConnectionString());
                // The instance returned by the insert replaces the local one, and that returned
                // object is what gets sent.
                gestion = mangerGestion.InsertarRecursivo(gestion);
                
                // Set only after the insert returns. If the insert throws, this line is never
                // reached, so the user can try again.
                sendGestion = true;
                activity.EnvioGestion(gestion, false);
                activity.OpenGestiones();
            }
        }

        /// <summary>
        /// Returns the TecnoReprogramacion flag when the date field has any text, and 0 when it is
        /// empty.
        /// </summary>
        public int verificaReprogramacion()
        {
            if (dtRepro.Text.Length > 0)
                return (int)GestionBanderas.TecnoReprogramacion;
            return 0;
        }

        /// <summary>
        /// An empty field counts as invalid, so a date is required. Surrounding spaces are trimmed,
        /// the text must match yyyy/MM/dd under the invariant culture, and on success the field is
        /// rewritten in that exact format.
        /// </summary>
        public bool ValidarFormatoFechas()
        {
            string formatDate = "yyyy/MM/dd";

            bool val = false;
            if (dtRepro.Length() > 0)
            {
                DateTime selected;
                bool result = (DateTime.TryParseExact(dtRepro.Text.Trim(), formatDate, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out selected));
                if (result)
                {
                    dtRepro.Text = selected.ToString(formatDate, System.Globalization.CultureInfo.InvariantCulture);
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

        /// <summary>
        /// Builds one General element for each item. Each element copies that item's amount and id,
        /// and all of them share the single reason id.
        /// </summary>
        private List<GestionElemento> GetGestionElementos()
        {
            List<GestionElemento> elementos = new List<GestionElemento>();
            foreach (CuentaElemento item in _ElementosNoPagar)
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
						IdAnomalia = _IdObservaciones,
						Importe = item.Importe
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
            CuentaElemento temp = _ElementosNoPagar.Where(z => z.TipoCuentaElemento == TipoCuentaElemento.ReciboRegular).FirstOrDefault();
            if (temp != null)
            {
                id = temp.Id;
            }
            return id;
        }

        /// <summary>
        /// The reasons are a fixed set of five in display order. The spinner starts on the first
        /// one ("Paga mas tarde", value 4), so a reason is normally already selected.
        /// </summary>
        private void CargaOpciones()
        {
            CuentaAnomaliaManager manager = new CuentaAnomaliaManager(ConnectionStringManager.GetConnectionString());

            List<JItem> temp = new List<JItem>();
            temp.Add(new JItem { Value = 4, Data = "Paga mas tarde" });
            temp.Add(new JItem { Value = 5, Data = "No reconoce la deuda" });
            temp.Add(new JItem { Value = 6, Data = "Se dice insolvente" });
            temp.Add(new JItem { Value = 1, Data = "Negativa de pago" });
            temp.Add(new JItem { Value = 7, Data = "Otro" });
            currentOptions = temp;

            ArrayAdapter<JItem> dataAdapter = new ArrayAdapter<JItem>(activity, Android.Resource.Layout.SimpleSpinnerItem, currentOptions);
            dataAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            comboMotivos.Adapter = dataAdapter;
        }

        /// <summary>
        /// Only after a successful save does the activity get the items back, through
        /// RegresoReprogramarPM, followed by ReturnFromAccountPagoPM.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            if (sendGestion)
            {
                activity.RegresoReprogramarPM(_ElementosNoPagar);
                activity.ReturnFromAccountPagoPM();
            }
        }
    }
}
