/*
 * Runs the event screen, whose four buttons (start, partial, pause, stop) are shown or hidden from
 * a state saved in default shared preferences under "Actividad". Start, pause and stop each save
 * the new state before updating the buttons. Pause and start also notify the host activity, and
 * start chooses between ending a pause and a new start from the state saved before the click. Stop
 * shows a totals panel: if no gestión lacks a parcial and some parciales have no cierre, those
 * parciales are summed into a Cierre that the register button inserts, links and passes to the
 * host activity. OnCreateView must run first, since it sets v and activity, which every handler
 * uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Preferences;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using VELRENIA.Clases;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Clases.Rutas;
using VELRENIA.Cobranza.Fragments.Evento;
using VELRENIA.Cobranza.UIDataSources;
using VELRENIA.Data.Managers.Cobranza;
using VELRENIA.Data.Managers;
using Newtonsoft.Json;

namespace VELRENIA
{
    public class EventoFragment : Android.Support.V4.App.Fragment
    {
		/// <summary>
		/// Values stored under the "Actividad" preference; they are stored, so they must stay
		/// 2, 1 and 0.
		/// </summary>
		private const int ACTIVO = 2;
		private const int PAUSA = 1;
		private const int DESACTIVO = 0; 
        /// <summary>
        /// Read once, when the fragment object is created, so a later change of
        /// DataStore.Instance.CurrentRuta is not seen by this fragment.
        /// </summary>
        private readonly Ruta _Ruta = DataStore.Instance.CurrentRuta;
        /// <summary>
        /// Set only by GeneraDisplay inside screenControl. InsertarInformacion reads it, which
        /// works because the branches that skip GeneraDisplay disable the register button.
        /// </summary>
        private Cierre _CurrentCierre;
        private Button _btnRegistrar;
        private Button _btnSalir;
        /// <summary>
        /// The parciales without a cierre that screenControl loaded; InsertarInformacion writes the
        /// new cierre id into each one.
        /// </summary>
        IList<Parcial> _Listado;
        EventActivity activity;
        View v;

        LinearLayout play;
        LinearLayout partial;
        LinearLayout pause;
        LinearLayout stop;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            v = inflater.Inflate(Resource.Layout.fragment_evento, container, false);
            // A hard cast, so it throws InvalidCastException if the fragment is hosted by any
            // other activity type.
            activity = (EventActivity)Activity;
			// Runs after the inflate because ConfiguraBotones looks the buttons up in v.
			ConfiguraBotones ();
            return v;
        }

		public void ConfiguraBotones ()
		{
			// The four controls are LinearLayouts used as buttons, not Button widgets.
			play = v.FindViewById<LinearLayout>(Resource.Id.event_btnPlay);
			partial = v.FindViewById<LinearLayout>(Resource.Id.event_btnPartial);
			pause = v.FindViewById<LinearLayout>(Resource.Id.event_btnPause);
			stop = v.FindViewById<LinearLayout>(Resource.Id.event_btnStop);

			play.Click += play_Click;
			// The partial control only opens the partial screen and leaves the saved state as it
			// is.
			partial.Click += (sender, e) => activity.OpenParcial();
			pause.Click += pause_Click;
			stop.Click += stop_Click;

			// Rebuilds button visibility from the saved state, so a recreated view matches the
			// last start, pause or stop.
			checkState ();
		}

		private void stop_Click(object sender, EventArgs e)
		{
			ISharedPreferences settings =  PreferenceManager.GetDefaultSharedPreferences (activity);
			ISharedPreferencesEditor editor = settings.Edit ();
			editor.PutInt ("Actividad", DESACTIVO);
			// Apply updates the in-memory preferences at once and writes to disk in the
			// background, so the following reads already see the new value.
			editor.Apply ();

			screenButtonControl (DESACTIVO);
			// Only stop shows the totals panel; screenControl inflates it into v and loads its
			// data at that moment.
			screenControl ();
		}

		private void pause_Click(object sender, EventArgs e)
		{
			ISharedPreferences settings =  PreferenceManager.GetDefaultSharedPreferences (activity);
			ISharedPreferencesEditor editor = settings.Edit ();
			editor.PutInt ("Actividad", PAUSA);
			editor.Apply ();

			screenButtonControl (PAUSA);
			activity.GenerarEvento (EventoTipo.Pausa);
			// The host activity is told about the pause before GlobalCache records Pausa as the
			// current event type.
			GlobalCache.Instance.CurrentTipoEvento = EventoTipo.Pausa;
		}

		private void play_Click(object sender, EventArgs e)
		{
			ISharedPreferences settings =  PreferenceManager.GetDefaultSharedPreferences (activity);
			// The old value must be read before it is overwritten with ACTIVO, because it decides
			// the branch below.
			bool enPausa = settings.GetInt ("Actividad", DESACTIVO) == PAUSA;
			ISharedPreferencesEditor editor = settings.Edit ();
			editor.PutInt ("Actividad", ACTIVO);
			editor.Apply ();

			screenButtonControl (ACTIVO);
			// Example: a saved 1 (PAUSA) calls GeneraFinPausa; a saved 0 or 2 calls
			// GeneraAccionInicio with Inicio.
			if (enPausa)
				activity.GeneraFinPausa ();
			else
				activity.GeneraAccionInicio (EventoTipo.Inicio);
		}
			

		private void checkState()
		{
			ISharedPreferences preferences =  PreferenceManager.GetDefaultSharedPreferences (activity);
			// A missing key falls back to DESACTIVO, so on first use only the start control is
			// visible.
			screenButtonControl (preferences.GetInt("Actividad", DESACTIVO));
		}

		/// <summary>
		/// Integers other than 0, 1 and 2 match no case and leave every visibility unchanged.
		/// </summary>
		private void screenButtonControl(int state)
		{
			switch (state) {
			case ACTIVO:
					play.Visibility = ViewStates.Gone;
					partial.Visibility = ViewStates.Visible;
					pause.Visibility = ViewStates.Visible;
					stop.Visibility = ViewStates.Visible;
				break;

			// Only pause and start change here, so partial and stop keep their earlier visibility;
			// after ACTIVO that means start, partial and stop are visible and pause is gone.
			case PAUSA:
					pause.Visibility = ViewStates.Gone;
					play.Visibility = ViewStates.Visible;				
				break;

			case DESACTIVO:
					play.Visibility = ViewStates.Visible;	
					partial.Visibility = ViewStates.Gone;				
					pause.Visibility = ViewStates.Gone;				
					stop.Visibility = ViewStates.Gone;				
				break;
			}
		}

        public void screenControl()
        {
            //Display totals
            Android.Views.View view = ((Android.App.Activity)activity).LayoutInflater.Inflate(Resource.Layout.fragment_event_display_data, (ViewGroup)v, true);

            _btnRegistrar = v.FindViewById<Button>(Resource.Id.event_btnStart);
            _btnRegistrar.Click += menuItemRegistrar_Click;

            _btnSalir = v.FindViewById<Button>(Resource.Id.event_btnCancel);
            _btnSalir.Click += menuItemSalir_Click;

            LinearLayout lyData = view.FindViewById<LinearLayout>(Resource.Id.event_display_totals_ly1);
            List<DItem> toDisplay = new List<DItem>();

            GestionManager gestMgr = new GestionManager(ConnectionStringManager.GetConnectionString());
            // A count above zero blocks the cierre, since every gestión must belong to a parcial
            // first.
            int comodines = gestMgr.GetSinParcialCuenta();

            if (comodines > 0)
            {
                toDisplay.Add(new DItem { N = "Hay gestiones sin parcial, es necesario generar un parcial previo a relizar un cierre", V = "" });
                _btnRegistrar.Enabled = false;
            }
            else
            {
                ParcialManager parcialMgr = new ParcialManager(ConnectionStringManager.GetConnectionString());
                // Kept in the field so InsertarInformacion can link these same parciales to the
                // new cierre.
                _Listado = parcialMgr.GetSinCierre();
				if (_Listado == null || _Listado.Count() == 0)
				{
                    toDisplay.Add(new DItem { N = "No hay parciales pendientes", V = "" });
                    _btnRegistrar.Enabled = false;
                }
                else
                {
                    //Score data
                    toDisplay = GeneraDisplay(_Listado);
                }
            }                        

            // Each row becomes two TextViews, name then value, added to lyData in that order.
            var screenData = PushToScreen(view, toDisplay);
            foreach (var tv in screenData)
            {
                lyData.AddView(tv);
            }
        }

        /// <summary>
        /// Sums the fields of the given parciales into a new Cierre and stamps route, user, GPS,
        /// time and status. Eficiencia is total cobros divided by the number of route elements: 12
        /// cobros over 40 elements gives 0.3. With zero route elements the double division gives
        /// Infinity, or NaN when cobros is also zero, instead of throwing.
        /// </summary>
        private Cierre GeneraCierre(IList<Parcial> parcial)
        {
			Cierre parcialGenerado = new Cierre ();
			int RutElemCuentasProgramadas = _Ruta.RutaElementos.Count;
			double montoRegular = 0; double montoAdicional = 0; double montoAtrasado = 0; double montoTotal = 0;			
			int numeroVisitasAtrasoCobradas = 0;
			int numeroVisitasProgramadas = 0;						 
			int numeroVisitas = 0;
			int numeroVisitasAtraso = 0; 
            int numeroCliSinGest = 0;
            int numeroGestiones = 0;
			int numeroTotalCobros = 0;
			int recibosAdicionalesCobrados = 0; 
            int numRecCuentaNormalCobrado = 0;
            int numRecCuentaNuevaCobrado = 0;
            int visitasClieAtrasoCobradas = 0;

            GestionManager gestMgr = new GestionManager(ConnectionStringManager.GetConnectionString());
            // The count of clients without a gestión comes from the database for the whole route,
            // not from the parciales.
            numeroCliSinGest = gestMgr.CuentaRutaElementoCuentaSinGestion(_Ruta.Id);
                     
            // Each total is a plain sum of the matching parcial field, so a cierre of parciales
            // with 3 and 5 gestiones records 8.
            foreach (Parcial parc in parcial)
            {                                                
				montoRegular = montoRegular + parc.MontoRegular;
				montoAdicional = montoAdicional + parc.MontoAdicional;
				montoAtrasado = montoAtrasado + parc.MontoAtrasado;
				montoTotal = montoTotal + parc.MontoTotal;
				numeroVisitasAtrasoCobradas = numeroVisitasAtrasoCobradas + parc.NumeroVisitasAtrasoCobradas;
				numeroVisitasProgramadas = numeroVisitasProgramadas + parc.NumeroVisitasProgramadas;
                numeroGestiones = numeroGestiones + parc.NumeroGestiones;
                numeroVisitas = numeroVisitas + parc.NumeroVisitas;
				numeroVisitasAtraso = numeroVisitasAtraso + parc.NumeroVisitasAtraso;
                numeroTotalCobros = numeroTotalCobros + parc.NumeroTotalCobros;
				recibosAdicionalesCobrados = recibosAdicionalesCobrados + parc.RecibosAdicionalesCobrados;
				numRecCuentaNormalCobrado = numRecCuentaNormalCobrado + parc.NumeroRecibosCuentaNormalCobrados;
				numRecCuentaNuevaCobrado = numRecCuentaNuevaCobrado + parc.NumeroRecibosCuentaNuevaCobrados;
				visitasClieAtrasoCobradas = visitasClieAtrasoCobradas + parc.NumeroVisitasClientesAtraso;
            }
                              	
			var parcialFormado = new Cierre ();
			parcialFormado.MontoRegular = montoRegular;
			parcialFormado.MontoAdicional = montoAdicional;
			parcialFormado.MontoAtrasado = montoAtrasado;
			parcialFormado.MontoTotal = montoTotal;
			parcialFormado.NumeroVisitasAtrasoCobradas = numeroVisitasAtrasoCobradas;
			parcialFormado.NumeroVisitasProgramadas = numeroVisitasProgramadas;
			parcialFormado.NumeroGestiones = numeroGestiones;
			parcialFormado.NumeroVisitas = numeroVisitas;
			parcialFormado.NumeroVisitasAtraso = numeroVisitasAtraso;
			parcialFormado.NumeroTotalCobros = numeroTotalCobros;
			parcialFormado.RecibosAdicionalesCobrados = recibosAdicionalesCobrados;
			// The cierre carries its parciales as Elementos, which InsertarRecursivo receives
			// along with it.
			parcialFormado.Elementos = parcial.ToList ();
			// Both timestamps are the current UTC time when the totals are built, not when the
			// register button is pressed.
			parcialFormado.FechaCreacion = DateTime.Now.ToUniversalTime();
			parcialFormado.FechaInicio = DateTime.Now.ToUniversalTime();
			parcialFormado.RegistroGps = new RegistroGps (GlobalCache.Instance.GpsEstado);
			parcialFormado.IdUsuario = GlobalCache.Instance.CurrentUser.IdUsuario;
			parcialFormado.UniqueId = Guid.NewGuid();
			// SaldoResultante is set to the summed total paid.
			parcialFormado.SaldoResultante = montoTotal;
			parcialFormado.Eficiencia = (double)((double)numeroTotalCobros / (double)RutElemCuentasProgramadas);
			parcialFormado.Estatus = (int)RegistroEstatus.PendienteAlta;
			parcialFormado.NumeroClienteSinGestion = numeroCliSinGest;
			parcialFormado.NumeroRecibosCuentaNormalCobrados = numRecCuentaNormalCobrado;
			parcialFormado.NumeroRecibosCuentaNuevaCobrados = numRecCuentaNuevaCobrado;
			parcialFormado.NumeroVisitasClientesAtraso = visitasClieAtrasoCobradas;
			parcialFormado.RutaNombre = _Ruta.Clave;
			parcialFormado.IdRuta = _Ruta.Id;

			parcialGenerado = parcialFormado;

			return parcialGenerado;
        }

        private List<DItem> GeneraDisplay(IList<Parcial> gestiones)
        {            
            _CurrentCierre = GeneraCierre(gestiones);
            List<DItem> data = CorteBaseHelper.GetValores((CorteBase)_CurrentCierre, activity);
            return data;
        }

        /// <summary>
        /// The cierre is inserted first because its database id is needed to update the parciales
        /// and the gestiones afterwards.
        /// </summary>
        private Cierre InsertarInformacion()
        {
            CierreManager mgr = new CierreManager(ConnectionStringManager.GetConnectionString());
            var insertado = mgr.InsertarRecursivo(this._CurrentCierre);

            ParcialManager parcialManager = new ParcialManager(ConnectionStringManager.GetConnectionString());
            foreach (Parcial parcial in _Listado)
            {
                // One update per parcial loaded in screenControl, each pointing it at the new
                // cierre.
                var actualizado = parcialManager.UpdateIdCierre(parcial.Id, insertado.Id);
            }

            GestionManager gestionMgr = new GestionManager(ConnectionStringManager.GetConnectionString());
            var act = gestionMgr.UpdateIdCierre(insertado.Id);

            return insertado;
        }

        private void menuItemRegistrar_Click(object sender, EventArgs e)
        {
            var cierreParc = InsertarInformacion();
            // Only an id above zero moves on to sending; otherwise the click has no visible
            // effect.
            if (cierreParc.Id > 0)
            {
                activity.OpenEnvioCierre(cierreParc);
            }
        }

        private void menuItemSalir_Click(object sender, EventArgs e)
        {
            // Cancel just returns to the event screen through the host activity and writes
            // nothing.
            activity.openEvento();
        }

        /// <summary>
        /// Two new TextViews per item, its name and its value, for the totals' layout.
        /// </summary>
        private List<TextView> PushToScreen(View v, List<DItem> values)
        {
            List<TextView> cells = new List<TextView>();
            // A null list gives an empty result, so no rows are added.
            if (values != null)
            {
                foreach (DItem di in values)
                {
                    TextView tv_n = new TextView(activity);
                    tv_n.Text = di.N;
                    cells.Add(tv_n);

                    TextView tv_v = new TextView(activity);
                    tv_v.Text = di.V;
                    cells.Add(tv_v);
                }
            }
            return cells;
        }
    }
}
