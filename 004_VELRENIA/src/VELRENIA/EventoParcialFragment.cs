/*
 * Builds a Parcial from all gestiones not yet assigned to a parcial and lets the user register it.
 * screenControl, which OnCreateView calls after inflating, loads those gestiones; with none it
 * shows a message and disables register. Otherwise GeneraParcial loads each gestión's cargo and
 * pago elements, counts and sums them into _CurrentParcial, and the result is shown as name/value
 * rows. Register inserts the parcial, writes its id into every listed gestión and, on a positive
 * id, hands it to the host activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using VELRENIA.Clases;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Clases.Rutas;
using VELRENIA.Cobranza.Fragments.Evento;
using VELRENIA.Cobranza.UIDataSources;
using VELRENIA.Data.Managers;
using VELRENIA.Data.Managers.Cobranza;
using Newtonsoft.Json;

namespace VELRENIA
{
	public class EventoParcialFragment : Android.Support.V4.App.Fragment
	{
		ScrollView _listView;
		Button _btnRegistrar;
		Button _btnSalir;
		/// <summary>
		/// Set only by GeneraDisplay; InsertarInformacion relies on it, and the button that calls
		/// it is disabled when GeneraDisplay did not run.
		/// </summary>
		Parcial _CurrentParcial;
		/// <summary>
		/// Gestiones without a parcial loaded in screenControl; InsertarInformacion links each to
		/// the inserted parcial.
		/// </summary>
		IList<Gestion> _Listado;
		private readonly Ruta _Ruta = DataStore.Instance.CurrentRuta;
		EventActivity activity;
		View v;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			v = inflater.Inflate(Resource.Layout.fragment_evento, container, false);

			// activity is assigned inside screenControl, not here, so screenControl must run
			// before any handler.
			screenControl ();
			return v;
		}

		private List<DItem> GeneraDisplay(IList<Gestion> gestiones)
		{
			_CurrentParcial = GeneraParcial(gestiones);
			List<DItem> data = CorteBaseHelper.GetValores((CorteBase)_CurrentParcial, activity);
			return data;
		}

		private Parcial GeneraParcial(IList<Gestion> gestion)
		{
			Parcial parcialGenerado = new Parcial ();
			double montoRegular = 0; 
			double montoAdicional = 0; 
			double montoAtrasado = 0; 
			double montoTotal = 0;			
			int numeroVisitasAtrasoCobradas = 0;
			int numeroVisitasProgramadas = 0;						 
			// Counts every gestión of any type, while numeroGestiones below counts only Cobranza
			// gestiones.
			int numeroVisitas = gestion.Count; //cuentas que se visitaron			 
			int numeroVisitasAtraso = 0; 
			int numeroCliSinGest = 0;
			int numeroGestiones = 0;
			int numeroTotalCobros = 0;
			int recibosAdicionalesCobrados = 0; 
			int numRecCuentaNormalCobrado = 0;
			int numRecCuentaNuevaCobrado = 0;
			int visitasClieAtrasoCobradas = 0;

			foreach (Gestion gest in gestion)
			{
				// Cargo elements and pago elements are loaded into each gestión before the amount
				// loop below reads them through GetImporteElementos, GetImportePagos and
				// TienePago.
				GestionElementoManager gestElemMgr = new GestionElementoManager (ConnectionStringManager.GetConnectionString ());
				gest.SetElementos(gestElemMgr.LeerElementos(gest.Id, TipoGestionElemento.Cargo).ToList());
				gest.SetPagos(gestElemMgr.LeerElementos (gest.Id, TipoGestionElemento.Pago).ToList());
			}

			GestionManager gestMgr = new GestionManager(ConnectionStringManager.GetConnectionString ());
			numeroCliSinGest = gestMgr.CuentaRutaElementoCuentaSinGestion(_Ruta.Id);
			var cuentasGestionadas = (from z in gestion select z.IdRutaElemento).ToList();

			// Counts route elements scheduled for today's local date; DateTime.Now.Date has no
			// time part, so only a FechaProgramada at exactly midnight matches.
			numeroVisitasProgramadas = (from rutaElementos in _Ruta.RutaElementos where rutaElementos.FechaProgramada == DateTime.Now.Date select rutaElementos).ToList().Count;

			// The Eficiencia denominator counts all route elements, not only those scheduled
			// today.
			int RutElemCuentasProgramadas = _Ruta.RutaElementos.Count;

			var rutaElementosCuentas = from rutaElementos in _Ruta.RutaElementos from cuenta in rutaElementos.Cuentas select cuenta;

			RutaElementoCuentaManager rutaElementoMgr = new RutaElementoCuentaManager(ConnectionStringManager.GetConnectionString());
			// Looks up the accounts in arrears among the route elements that have a gestión; their
			// count becomes numeroVisitasAtraso.
			List<RutaElementoCuenta> lsRutaElementoCuenta = rutaElementoMgr.GetElementosConAtraso(cuentasGestionadas);

			numeroVisitasAtraso = lsRutaElementoCuenta.Count;

			foreach (Gestion gestion2 in gestion)
			{
				TipoGestion tipoGestion = (TipoGestion)gestion2.IdTipo;

				// The amounts are summed for every gestión whatever its type, while the counters
				// below are limited to Cobranza.
				montoRegular = montoRegular + gestion2.GetImporteElementos(TipoCuentaElemento.Regular);
				montoAdicional = montoAdicional + gestion2.GetImporteElementos(TipoCuentaElemento.Adicional);
				montoAtrasado = montoAtrasado + gestion2.GetImporteElementos(TipoCuentaElemento.Saldo);
				montoTotal = montoTotal + gestion2.GetImportePagos();

				// Counted for every gestión type, before the type filter.
				if (gestion2.BanderasOperacion == 1)
				{
					visitasClieAtrasoCobradas++;
				}

				// Only Cobranza gestiones reach the counters. Example: a Cobranza gestión with a
				// Regular pago on a Normal account adds one to numRecCuentaNormalCobrado,
				// numeroTotalCobros and numeroGestiones.
				if (!(tipoGestion == TipoGestion.Cliente))
				{
					if (tipoGestion == TipoGestion.Cobranza)
					{
						if (gestion2.TienePago (TipoCuentaElemento.Saldo))
						{
							numeroVisitasAtrasoCobradas++;
						}

						if (gestion2.TienePago (TipoCuentaElemento.Adicional))
						{
							recibosAdicionalesCobrados++;
						}                         


						if (gestion2.TienePago (TipoCuentaElemento.Regular))
						{
							if (gestion2.IdTipoCuentaRef == (int)RutaElementoCuentaTipo.Normal)
							{
								numRecCuentaNormalCobrado++;
							}

							// Accounts of type Nuevas and Sin both count as new accounts
							// collected.
							if (gestion2.IdTipoCuentaRef == (int)RutaElementoCuentaTipo.Nuevas || gestion2.IdTipoCuentaRef == (int)RutaElementoCuentaTipo.Sin) 
							{
								numRecCuentaNuevaCobrado++;
							}

							// One cobro per gestión with a Regular pago, however many pago
							// elements it has.
							numeroTotalCobros++;
						}

						// Every Cobranza gestión is counted, paid or not.
						numeroGestiones++;
					}
				}
			}

			Parcial parcialFormado = new Parcial();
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
			parcialFormado.Elementos = gestion.ToList();
			parcialFormado.FechaCreacion = DateTime.Now.ToUniversalTime();
			parcialFormado.FechaInicio = DateTime.Now.ToUniversalTime();
			parcialFormado.RegistroGps = new RegistroGps (GlobalCache.Instance.GpsEstado);
			parcialFormado.IdUsuario = GlobalCache.Instance.CurrentUser.IdUsuario;
			parcialFormado.UniqueId = Guid.NewGuid();
			parcialFormado.SaldoResultante = montoTotal;
			// Same ratio as in the cierre: 10 cobros over 25 route elements gives 0.4, and zero
			// elements gives Infinity or NaN.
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


		private List<TextView> PushToScreen(View v, List<DItem> toDisplay)
		{
			List<TextView> cells = new List<TextView>();
			if (toDisplay != null)
			{
				foreach (DItem di in toDisplay)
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

		private Parcial InsertarInformacion()
		{
			ParcialManager mgr = new ParcialManager(ConnectionStringManager.GetConnectionString());
			// Inserted first so its id can be written into each gestión below.
			var insertado = mgr.InsertarRecursivo(this._CurrentParcial);

			GestionManager gestionMgr = new GestionManager(ConnectionStringManager.GetConnectionString());
			foreach (Gestion gestion in _Listado)
			{
				var actualizado = gestionMgr.UpdateIdParcial(gestion.Id, insertado.Id);
			}

			return insertado;
		}

		public void screenControl()
		{
			activity = (EventActivity)Activity;

			// The totals' layout is added to v, so the rows put into it are shown.
			Android.Views.View view = ((Android.App.Activity)activity).LayoutInflater.Inflate(Resource.Layout.fragment_event_display_partial, (ViewGroup)v, true);

			_btnRegistrar = v.FindViewById<Button>(Resource.Id.event_partial_btnStart);
			_btnRegistrar.Click += _btnRegistrar_Click;

			_btnSalir = v.FindViewById<Button>(Resource.Id.event_partial_btnCancel);
			_btnSalir.Click += _btnSalir_Click;

			//Display totals
			LinearLayout lyData = view.FindViewById<LinearLayout>(Resource.Id.event_display_totals_ly1);

			GestionManager gestMgr = new GestionManager(ConnectionStringManager.GetConnectionString());
			_Listado = gestMgr.GetSinParcial();

			List<DItem> toDisplay = new List<DItem>();
			// With no gestiones there is nothing to total, so register is disabled and only the
			// message row is shown.
			if (_Listado == null || _Listado.Count() == 0)
			{
				toDisplay.Add(new DItem { N = "No hay gestiones registradas", V = "" });
				_btnRegistrar.Enabled = false;
			}
			else
			{
				//Score data
				toDisplay = GeneraDisplay(_Listado);
			}


			var screenData = PushToScreen(view, toDisplay);
			foreach (var tv in screenData)
			{
				lyData.AddView(tv);
			}
		}

		private void _btnSalir_Click(object sender, EventArgs e)
		{
			activity.openEvento();
		}

		private void _btnRegistrar_Click(object sender, EventArgs e)
		{
			var parcial = InsertarInformacion();
			// Sending opens only for an id above zero; otherwise the screen stays as it is.
			if (parcial.Id > 0)
			{
				activity.OpenEnvioParcial(parcial);
			}
		}
	}
}
