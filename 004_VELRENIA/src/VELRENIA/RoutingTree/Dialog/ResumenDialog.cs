/*
 * Shows the details of one route stop in a dialog and drives its visit actions, plus a second
 * dialog for picking a visit date. InfoDialog binds up to seven button slots from the cached,
 * ordered button list, renders the stop's HTML reference, and refreshes the GPS readout every 30
 * seconds from a timer thread marshalled onto the UI thread. Its register button toggles between
 * check-in and check-out through GetInicioPermitido. It gates that action on a GPS fix, a
 * geofence, an optional facade-photo confirmation and a configurable validation query before
 * asking the host RoutingTreeActivity to generate the check. FechaVisitaDialog works with one of
 * two host activities, chosen by its constructor, and validates a date against both the route and
 * the local agenda.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Provider;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Java.Net;
using Java.Lang;

using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.Graphics.Drawable;

using Midazo.Mobile;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Business;
using Midazo.Mobile.Business.Clases;

using VELRENIA;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using VELRENIA.Clases.Rutas;
using VELRENIA.Business;

using Microsoft.WindowsAzure.Messaging;



namespace VELRENIA.RoutingTree.Dialog
{
	/// <summary>
	/// Fragment dialog for one route stop; every action is delegated to the hosting
	/// RoutingTreeActivity, so the host must be that type.
	/// </summary>
	public class InfoDialog : Android.Support.V4.App.DialogFragment
	{
		View v;
		RoutingTreeActivity atx;
		RutaElemento rElemento;
		/// <summary>
		/// Passed unchanged to host calls (CreaNavegacion, DetailDialog, CancelDialog) so the host
		/// can locate the stop.
		/// </summary>
		int pointer;
		Button registrar;
		Button cancelar;
		Button mapa;
		Button detalles;
		Button polizas;
		Button archivos;
		Button formatos;
		Button fotoempresa;
		Button observaciones;
		Button formatosespeciales;
		Button reportesweb;
		WebView browser;
		string contenido;
		/// <summary>
		/// Set once a register click passes the GPS and geofence checks; OnDismiss then asks the
		/// host to regenerate route elements.
		/// </summary>
		bool checkInClick;
		/// <summary>
		/// One-shot flag set by the "Sí" answer of the missing-facade prompt and consumed at the
		/// start of the next registrar_Click.
		/// </summary>
		bool fotoFachadaConfirmada;
		TextView coordenadas;
		/// <summary>
		/// Periodic timer feeding actualizaCoordenadas; it is disposed in OnDismiss.
		/// </summary>
		System.Threading.Timer countDown;
		LinearLayout lay1;
		LinearLayout lay2;
		LinearLayout lay3;
		Midazo.Mobile.Business.Business.Enums.ParamVisitBotones parametro;
		Button btn1;
		Button btn2;
		Button btn3;
		Button btn4;
		Button btn5;
		Button btn6;
		Button btn7;
		/// <summary>
		/// Default labels, replaced by string resources in OnCreateView.
		/// </summary>
		public string CHECKIN = "Entrada";
		public string CHECKOUT = "Salida";
		public enum DistanceUnit : int { Miles = 0, Kilometers };

		/// <summary>
		/// Only stores the stop and its index; views and the timer are created in OnCreateView.
		/// </summary>
		public InfoDialog(RutaElemento data, int num)
		{
			rElemento = data;
			pointer = num;
		}

		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			// Window features must be requested before content is attached, so this comes before
			// inflation.
			Dialog.Window.RequestFeature(Android.Views.WindowFeatures.NoTitle);
			Dialog.SetCancelable(true);
			v = inflater.Inflate(Resource.Layout.formatosinfodialog, null);
			// Throws InvalidCastException if the dialog is shown from any other activity type.
			atx = (RoutingTreeActivity)Activity;
			atx.RetrieveSettings();
			CHECKIN = Activity.Resources.GetString(Resource.String.clienteEntrada);
			CHECKOUT = Activity.Resources.GetString(Resource.String.clienteSalida);
			ScreenControl();
			// Due time 0 fires at once, then every 30000 ms on a thread-pool thread.
			countDown = new System.Threading.Timer(new System.Threading.TimerCallback(actualizaCoordenadas), null, 0, 30000);

			return v;
		}

		public override void OnDismiss(IDialogInterface dialog)
		{
			// Regeneration happens only after a register attempt, so browsing the other buttons
			// leaves the route list untouched.
			base.OnDismiss(dialog);
			if (this.checkInClick)
			{
				atx.RegeneraRutaElementos();
			}
			// Stops further ticks that would post to a dismissed view.
			countDown.Dispose();
		}

		/// <summary>
		/// Binds the button slot pos to botones.orden[pos] when pos &lt; total; otherwise the slot
		/// is hidden. Example: with total 3, btn1 to btn3 get entries 0 to 2 and btn4 to btn7
		/// become Gone. The two-letter Posicion code selects the handler, icon and field, the first
		/// label becomes the text, and the entry is kept in Tag.
		/// </summary>
		private void ProcesaBoton(Button btn, int total, VisitBotones botones, int pos)
		{
			if (pos < total)
			{
				var elem = botones.orden[pos];

				switch (elem.Posicion)
				{
					// The CH entry is stored in Tag so refeshCheckControl can switch between its
					// first (check-in) and second (check-out) labels.
					case "CH":
						{

							btn.Click += registrar_Click;
							btn.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.checkin, 0, 0);
							// FirstOrDefault yields null text when the entry has no labels.
							btn.Text = elem.Etiquetas.FirstOrDefault();
							btn.Tag = elem;
							this.registrar = btn;
							break;
						}
					case "PO":
						{
							btn.Click += polizas_Click;
							btn.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.polizas, 0, 0);
							btn.Text = elem.Etiquetas.FirstOrDefault();
							btn.Tag = elem;
							this.polizas = btn;
							break;
						}
					case "AR":
						{
							btn.Click += archivos_Click;
							btn.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.files, 0, 0);
							btn.Text = elem.Etiquetas.FirstOrDefault();
							btn.Tag = elem;
							this.archivos = btn;
							break;
						}
					case "CA":
						{
							btn.Click += cancelar_Click;
							btn.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.cancelar, 0, 0);
							btn.Text = elem.Etiquetas.FirstOrDefault();
							btn.Tag = elem;
							this.cancelar = btn;
							break;
						}
					case "MA":
						{
							btn.Click += mapa_Click;
							btn.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.mapa, 0, 0);
							btn.Text = elem.Etiquetas.FirstOrDefault();
							btn.Tag = elem;
							this.mapa = btn;
							break;
						}
					case "AC":
						{
							btn.Click += formatos_Click;
							btn.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.form, 0, 0);
							btn.Text = elem.Etiquetas.FirstOrDefault();
							btn.Tag = elem;
							this.formatos = btn;
							break;
						}
					case "FO":
						{
							btn.Click += fotoempresa_Click;
							btn.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.foto, 0, 0);
							btn.Text = elem.Etiquetas.FirstOrDefault();
							btn.Tag = elem;
							this.fotoempresa = btn;
							break;
						}
					case "OB":
						{
							btn.Click += observacionesempresa_Click;
							btn.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.foto, 0, 0);
							btn.Text = elem.Etiquetas.FirstOrDefault();
							btn.Tag = elem;
							this.observaciones = btn;
							break;
						}
					case "FE":
						{
							btn.Click += formatosespeciales_Click;
							btn.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.form, 0, 0);
							btn.Text = elem.Etiquetas.FirstOrDefault();
							btn.Tag = elem;
							this.formatosespeciales = btn;
							break;
						}
					case "RW":
						{
							btn.Click += reportesweb_Click;
							btn.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.polizas, 0, 0);
							btn.Text = elem.Etiquetas.FirstOrDefault();
							btn.Tag = elem;
							this.reportesweb = btn;
							break;
						}
				}

				// An entry whose code matches no case is still shown, with no click handler.
				btn.Visibility = ViewStates.Visible;

				return;
			}
			btn.Visibility = ViewStates.Gone;
			btn.Click -= null;
		}

		/// <summary>
		/// Finds the views, binds the button slots, loads the HTML reference and applies the daily
		/// visit limit to the register button.
		/// </summary>
		private void ScreenControl()
		{
			this.coordenadas = v.FindViewById<TextView>(Resource.Id.txtFechaTop);
			this.browser = v.FindViewById<WebView>(Resource.Id.webview);

			var botones = Midazo.Mobile.Business.GlobalCache.Instance.DispositivoVisitBotones;

			VisitBotonesOrden tmpDefault = null;
			int chIndex = -1;
			// Fixed-point stops get no check button. Removing CH shifts later entries up one slot.
			// Example: orden [CH, MA, CA] gives chIndex 0, btn1 = MA, btn2 = CA, total 2, and CH
			// is reinserted at index 0 afterwards.
			if ((rElemento.Banderas & (int)RutaElementoBanderas.FixedPoint) == (int)RutaElementoBanderas.FixedPoint)
			{
				tmpDefault = botones.orden.Where(z => z.Posicion == "CH").FirstOrDefault();
				// This removes from the shared cached list; the entry is put back once the slots
				// are bound so later dialogs still see it.
				chIndex = botones.orden.IndexOf(tmpDefault);
				botones.orden.Remove(tmpDefault);
			}

			var total = botones.orden.Count();

			btn1 = v.FindViewById<Button>(Resource.Id.btnPrimero);
			ProcesaBoton(btn1, total, botones, 0);
			btn2 = v.FindViewById<Button>(Resource.Id.btnSegundo);
			ProcesaBoton(btn2, total, botones, 1);
			btn3 = v.FindViewById<Button>(Resource.Id.btnTercero);
			ProcesaBoton(btn3, total, botones, 2);
			btn4 = v.FindViewById<Button>(Resource.Id.btnCuarto);
			ProcesaBoton(btn4, total, botones, 3);
			btn5 = v.FindViewById<Button>(Resource.Id.btnQuinto);
			ProcesaBoton(btn5, total, botones, 4);
			btn6 = v.FindViewById<Button>(Resource.Id.btnSexto);
			ProcesaBoton(btn6, total, botones, 5);
			btn7 = v.FindViewById<Button>(Resource.Id.btnSeptimo);
			ProcesaBoton(btn7, total, botones, 6);
			// Restores CH at its original position in the shared list.
			if (chIndex >= 0)
			{
				botones.orden.Insert(chIndex, tmpDefault);
			}


			// Sets the register label and icon and the cancel state once the slots, and their Tag
			// entries, exist.
			this.refeshCheckControl();

			this.contenido = rElemento.Referencia;

			browser.Settings.BuiltInZoomControls = true;
			browser.Settings.SetSupportZoom(true);
			// Loads Referencia as an HTML string with an empty base URL.
			browser.LoadDataWithBaseURL("", this.contenido, "text/html", "UTF-8", "");

			lay1 = v.FindViewById<LinearLayout>(Resource.Id.vlyt1);
			lay2 = v.FindViewById<LinearLayout>(Resource.Id.vlyt2);
			lay3 = v.FindViewById<LinearLayout>(Resource.Id.btnlayout);
			RegistroDatosManager rdm = new RegistroDatosManager(ConnectionStringManager.GetConnectionString());
			// Ids of stops already completed today, so a stop visited today is not blocked by the
			// limit.
			var dialog_today = rdm.IdRutaElementosRealizadosEnDia(DateTime.Now);
			bool newVisita = DisableNewVisita();
			var inicioPermitido = this.GetInicioPermitido();
			// The register button is hidden only when the daily maximum is reached, the next
			// action would be a check-in, and this stop is not among today's completed ones.
			// Example: limit 5, 5 done, stop not in today's list, so it is hidden and a toast is
			// shown.
			if ((newVisita) && (inicioPermitido) && (!dialog_today.Any(a => a == this.rElemento.Id)))
			{
				if (registrar != null)
				{
					registrar.Visibility = ViewStates.Gone;
					atx.RunOnUiThread(() =>
					{
						Toast.MakeText(atx, "Se ha alcanzado el límite de visitas por día",
							ToastLength.Short).Show();
					});
				}
			}
			else if (registrar != null)
			{
				registrar.Visibility = ViewStates.Visible;
			}

		}

		/// <summary>
		/// Timer callback; runs off the UI thread, so the TextView update is posted with
		/// RunOnUiThread.
		/// </summary>
		void actualizaCoordenadas(object state)
		{
			atx.RunOnUiThread(() =>
			{
				// n5 prints five decimals with group separators of the current culture, e.g.
				// "19.43261 , -99.13320".
				this.coordenadas.SetText(string.Format("{0:n5} , {1:n5}",
											Midazo.Mobile.Business.GlobalCache.Instance.GpsEstado.Latitud,
											Midazo.Mobile.Business.GlobalCache.Instance.GpsEstado.Longitud),
							TextView.BufferType.Normal);
			});

		}

		/// <summary>
		/// True means the next check is a check-in: no stop is currently checked (-1) and the
		/// current event is absent, unset (-1) or a finished, cancelled or rescheduled visit. Fixed-point stops
		/// always return false.
		/// </summary>
		private bool GetInicioPermitido()
		{
			if ((rElemento.Banderas & (int)RutaElementoBanderas.FixedPoint) == (int)RutaElementoBanderas.FixedPoint)
			{
				return false;
			}

			var evt = Midazo.Mobile.Business.GlobalCache.Instance.CurrentEvento;
			if (Midazo.Mobile.Business.GlobalCache.Instance.RutaElementoCheckSelected == -1) //Sin check
			{
				if ((evt == null) || (evt.Id == -1) || (evt.Tipo == EventoTipo.VisitaTerminada) ||
					(evt.Tipo == EventoTipo.VisitaTerminadaSinCita) || (evt.Tipo == EventoTipo.VisitaCancelada) ||
					(evt.Tipo == EventoTipo.Reprogramacion))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Syncs the register button with GetInicioPermitido. Before check-in it uses label 0 and
		/// the check-in icon and enables cancel; afterwards it uses label 1 and the exit icon and
		/// disables cancel. The CH entry needs at least two labels for the check-out case.
		/// </summary>
		public void refeshCheckControl()
		{
			if (this.GetInicioPermitido())
			{
				if (this.registrar != null)
				{
					var tag = (VisitBotonesOrden)this.registrar.Tag;
					this.registrar.Text = tag.Etiquetas[0];
					this.registrar.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.checkin, 0, 0);
				}

				if (this.cancelar != null)
				{
					this.cancelar.Enabled = true;
				}
			}
			else
			{
				if (this.registrar != null)
				{
					var tag = (VisitBotonesOrden)this.registrar.Tag;
					this.registrar.Text = tag.Etiquetas[1];
					this.registrar.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.salida, 0, 0);
				}

				if (this.cancelar != null)
				{
					this.cancelar.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Builds a map address "calle num, cp, estado, pais" with null parts replaced by empty
		/// text and the country defaulting to "mexico". Example: Calle "Reforma", NumeroExterior
		/// "10", CodigoPostal null, Estado "CDMX", Pais null gives "Reforma 10, , CDMX, mexico".
		/// Domicilio itself must be non-null.
		/// </summary>
		public string returnBigString()
		{
			string calle = string.Empty;
			string num_ext = string.Empty;
			string cp = string.Empty;
			string estado = string.Empty;
			string pais = "mexico";

			if (rElemento.Domicilio.Calle != null)
				calle = rElemento.Domicilio.Calle;
			if (rElemento.Domicilio.NumeroExterior != null)
				num_ext = rElemento.Domicilio.NumeroExterior;
			if (rElemento.Domicilio.CodigoPostal != null)
				cp = rElemento.Domicilio.CodigoPostal;
			if (rElemento.Domicilio.Estado != null)
				estado = rElemento.Domicilio.Estado;
			if (rElemento.Domicilio.Pais != null)
				pais = rElemento.Domicilio.Pais;

			return string.Format("{0} {1}, {2}, {3}, {4}", calle, num_ext, cp, estado, pais);

		}

		/// <summary>
		/// True when the "rutamaxvisitas" parameter exists and today's completed visits are at or
		/// above it. Example: value "3" with 3 done gives true. A missing parameter returns false,
		/// and any exception is logged and also returns false.
		/// </summary>
		private bool DisableNewVisita()
		{

			try
			{
				ParametroDispositivoManager pdm = new ParametroDispositivoManager(ConnectionStringManager.GetConnectionString());
				var number_parametro = pdm.GetByLlave("rutamaxvisitas").FirstOrDefault();
				if (number_parametro != null)
				{
					int num_about_to_pass = int.MaxValue;
					if (!int.TryParse(number_parametro.Valor, out num_about_to_pass))
					{
						// A non-numeric value falls back to a limit of 9999.
						num_about_to_pass = 9999;
					}

					RegistroDatosManager rdm = new RegistroDatosManager(ConnectionStringManager.GetConnectionString());
					int realizados = rdm.RealizadosEnDia(DateTime.Now);

					return realizados >= num_about_to_pass;
				}

			}
			catch (System.Exception we)
			{
				Android.Util.Log.Error("InfoDialog.DisableNewVisita", we.ToString());
			}

			return false;

		}

		/// <summary>
		/// Hands off to the host's observations dialog, then closes this one.
		/// </summary>
		void observacionesempresa_Click(object sender, EventArgs e)
		{
			atx.ObservacionesEmpresaDialog(this.rElemento, pointer);
			this.Dismiss();
		}

		/// <summary>
		/// Opens FotoEmpresaDialog with the company id in its Arguments bundle and leaves this
		/// dialog open; any failure is shown as a toast with the exception text.
		/// </summary>
		void fotoempresa_Click(object sender, EventArgs e)
		{
			try
			{
				int empresaId = this.rElemento.Domicilio.IdEmpresa;

				var ft = FragmentManager.BeginTransaction();

				var fragment = new FotoEmpresaDialog();
				Bundle bd = new Bundle();
				bd.PutInt("IdEmpresa", empresaId);
				fragment.Arguments = bd;

				fragment.Show(ft, "fotoEmpresaDialog");
			}
			catch (System.Exception ex)
			{
				atx.RunOnUiThread(() =>
				{
					Toast.MakeText(atx, "Hubo un problema al abrir la foto: " + ex,
						ToastLength.Short).Show();
				});
			}
		}

		/// <summary>
		/// Policies open only after check-in, that is when GetInicioPermitido is false; fixed-point
		/// stops always qualify.
		/// </summary>
		void polizas_Click(object sender, EventArgs e)
		{
			try
			{
				if (!this.GetInicioPermitido())
				{
					atx.AbrirPolizas(this.rElemento.IdRuta, this.rElemento.Id, this.rElemento.Domicilio.Empresa.Id);
				}
				else
				{
					atx.RunOnUiThread(() =>
					{
						Toast.MakeText(atx, "Debe registrar su inicio de visita.",
										ToastLength.Short).Show();
					});
				}
			}
			catch (System.Exception we)
			{
				Toast.MakeText(atx, we.Message,
					ToastLength.Long).Show();
			}

		}

		/// <summary>
		/// Reuses the host's detail dialog with a files title, then dismisses.
		/// </summary>
		void archivos_Click(object sender, EventArgs e)
		{
			atx.DetailDialog(this.rElemento, this.pointer, "Archivos Visita");
			this.Dismiss();
		}

		void formatos_Click(object sender, EventArgs e)
		{
			// Clears the register flag so a later dismiss does not regenerate route elements
			// unless register is pressed again.
			checkInClick = false;

			// Forms require a check-in first; otherwise the host navigates to the stop's forms.
			if (this.GetInicioPermitido())
			{
				atx.RunOnUiThread(() =>
				{
					Toast.MakeText(atx, "Debe registrar su inicio de visita.",
									ToastLength.Short).Show();
				});
			}
			else
			{
				atx.CreaNavegacion(this.pointer);
			}
		}

		/// <summary>
		/// Same host detail dialog as archivos_Click, with a details title.
		/// </summary>
		void detalles_Click(object sender, EventArgs e)
		{
			atx.DetailDialog(this.rElemento, this.pointer, "Detalles Visita");
			this.Dismiss();
		}

		void mapa_Click(object sender, EventArgs e)
		{
			// Invariant culture keeps a dot decimal separator, e.g. "19.4326,-99.1332", whatever
			// the device locale.
			var location_tmp = string.Format(System.Globalization.CultureInfo.InvariantCulture,
										"{0},{1}",
						this.rElemento.Latitud, this.rElemento.Longitud);
			var bigstring = returnBigString();
			atx.AbrirMapa(location_tmp, this.rElemento.ClienteNombre, bigstring);

		}

		/// <summary>
		/// Cancellation is handled by the host; this dialog closes at once.
		/// </summary>
		void cancelar_Click(object sender, EventArgs e)
		{
			atx.CancelDialog(this.rElemento, this.pointer);
			this.Dismiss();
		}

		/// <summary>
		/// Validates GPS, then the geofence, then decides between check-in and check-out. For
		/// check-out with device setting bit 1 and no stored facade photo, it asks for confirmation
		/// and reruns itself. It then runs the configured validation query and, if that query does
		/// not block, asks the host to generate the check and refreshes the buttons.
		/// </summary>
		void registrar_Click(object sender, EventArgs e)
		{
			bool isCheckIn = false;
			// Reading and clearing the flag first means one "Sí" answer covers exactly one rerun.
			bool fachadaConfirmada = this.fotoFachadaConfirmada;
			this.fotoFachadaConfirmada = false;

			if (ValidarGps())
			{
				if (this.ValidarGeoCerca())
				{
					// Set before any prompt, so dismissing after a declined prompt still
					// regenerates the route elements.
					this.checkInClick = true;


					// Direction is captured before GeneraCheck, whose effect would otherwise
					// invert it for the callbacks below.
					isCheckIn = this.GetInicioPermitido();
					string llaveValidacion = "validacioninfocheckin";

					if (!isCheckIn)
					{
						bool validaFotoFachadaCheckOut = false;
						// Lowest bit of the device configuration bitmask enables the facade-photo
						// check on check-out.
						validaFotoFachadaCheckOut = (GlobalCache.Instance.DispositivoConfiguraciones & 1L) == 1;

						if (validaFotoFachadaCheckOut)
						{
							var empresaId = this.rElemento.Domicilio.IdEmpresa;
							EmpresaManager empresamanager = new EmpresaManager(ConnectionStringManager.GetConnectionString());
							var tieneFoto = empresamanager.HasFoto(empresaId);

							if (!tieneFoto && !fachadaConfirmada)
							{
								var alert = new AlertDialog.Builder(Activity);
								alert.SetMessage("El cliente actual aun no cuenta foto de fachada, ¿seguro que desea salir?");
								alert.SetPositiveButton("Sí", (a, b) =>
								{
									this.fotoFachadaConfirmada = true;
									// The rerun repeats the GPS and geofence checks with
									// fotoFachadaConfirmada set.
									registrar_Click(sender, e);
								});
								alert.SetNegativeButton("No", (a, b) => { });

								alert.Show();
								// The confirmation dialog reruns the check with the prompt answered,
								// so the normal path must stop here; the configured pre-check
								// query still runs.
								return;
							}
						}

						llaveValidacion = "validacioninfocheckout";
					}

					ParametroDispositivoManager pdm = new ParametroDispositivoManager(ConnectionStringManager.GetConnectionString());
					// The parameter value is a query text run with the stop Id as its single
					// argument; the key differs for check-in and check-out.
					var valInfo = pdm.GetByLlave(llaveValidacion).FirstOrDefault();
					if (valInfo != null)
					{
						ValidacionInfoManager vim = new ValidacionInfoManager(ConnectionStringManager.GetConnectionString());
						var resultado = vim.ExecuteQuery(valInfo.Valor, new object[] { this.rElemento.Id }).FirstOrDefault();

						// ValorInt1 == 1 shows ValorString1. ValorInt2 == 1 allows proceeding
						// through "Sí"; otherwise only "Ok" is offered and no check is generated.
						if (resultado != null && resultado.ValorInt1 == 1)
						{
							var alert = new AlertDialog.Builder(Activity);
							alert.SetMessage(resultado.ValorString1);
							if (resultado.ValorInt2 == 1)
							{
								alert.SetPositiveButton("Sí", (a, b) =>
								{
									atx.GeneraCheck(isCheckIn, this.rElemento.Latitud, this.rElemento.Longitud, this.rElemento.Id, this.rElemento.IdTipo, this.rElemento.Agrupador2);
									this.refeshCheckControl();
								});
								alert.SetNegativeButton("No", (a, b) => { });
							}
							else
							{
								alert.SetNeutralButton("Ok", (a, b) => { });
							}

							alert.Show();
							return;
						}
					}

					// Reached when no validation parameter exists or the query returns nothing
					// flagged.
					atx.GeneraCheck(isCheckIn, this.rElemento.Latitud, this.rElemento.Longitud, this.rElemento.Id, this.rElemento.IdTipo, this.rElemento.Agrupador2);

					this.refeshCheckControl();

				}
				else
				{
					Toast.MakeText(Activity, "Se encuentra fuera del área permitida.", ToastLength.Short).Show();
				}
			}
			else
			{
				Toast.MakeText(Activity, "Es necesario tener ubicación GPS.", ToastLength.Short).Show();
			}

		}

		/// <summary>
		/// Applies only to stops flagged UseGPS. An exact 0,0 reading counts as no fix. Example: 0,
		/// 0 returns false, while 0, -99.1 returns true.
		/// </summary>
		public bool ValidarGps()
		{
			if ((rElemento.Banderas & (int)RutaElementoBanderas.UseGPS) == (int)RutaElementoBanderas.UseGPS)
			{

				if (!(Midazo.Mobile.Business.GlobalCache.Instance.GpsEstado.Latitud == 0 &&
				   Midazo.Mobile.Business.GlobalCache.Instance.GpsEstado.Longitud == 0)
				   )
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Applies only to stops flagged GeoCerca. The distance from the stop to the current GPS
		/// position must be under 10 km. Example: 9.99 passes and 10.0 fails.
		/// </summary>
		public bool ValidarGeoCerca()
		{
			if ((rElemento.Banderas & (int)RutaElementoBanderas.GeoCerca) == (int)RutaElementoBanderas.GeoCerca)
			{
				var test = Midazo.Mobile.GeoCodeCalc.CalcDistance(rElemento.Latitud, rElemento.Longitud,
					Midazo.Mobile.Business.GlobalCache.Instance.GpsEstado.Latitud,
					Midazo.Mobile.Business.GlobalCache.Instance.GpsEstado.Longitud,
					Midazo.Mobile.GeoCodeCalcMeasurement.Kilometers);

				if (test < 10)
				{
					return true;
				}
				else
				{
					return false;
				}

			}
			else
			{
				return true;
			}
		}

		void formatosespeciales_Click(object sender, EventArgs e)
		{
			try
			{
				// Same gate as polizas_Click: available only once the stop is checked in.
				if (!this.GetInicioPermitido())
				{
					atx.AbrirFormatosEspeciales(rElemento.Id);
				}
				else
				{
					atx.RunOnUiThread(() =>
					{
						Toast.MakeText(atx, "Debe registrar su inicio de visita.",
										ToastLength.Short).Show();
					});

				}
			}
			catch (System.Exception we)
			{
				Toast.MakeText(atx, we.Message,
					ToastLength.Long).Show();
			}
		}

		/// <summary>
		/// Opens web reports with no check-in gate and keeps this dialog open.
		/// </summary>
		void reportesweb_Click(object sender, EventArgs e)
		{
			atx.AbrirReportesWeb(rElemento.Id);
		}
	}

	public partial class FechaVisitaDialog : Android.Support.V4.App.DialogFragment
	{
		private View v;
		private DatePicker date;
		private Button guardar;
		private DateTime dt;
		private EmpresaDomicilio sel;
		private TextView nombreSelected;
		private EditText edtObservaciones;
		private int tipoRuta;
		private string zona;
		private DateTime fechaSugerida;
		private int idRutaElementoOriginal;
		/// <summary>
		/// Set only by the first constructor; act2 is set only by the second, so exactly one host
		/// field is non-null.
		/// </summary>
		private MenuTabActivity act;
		private RoutingTreeActivity act2;
		/// <summary>
		/// Menu-host variant: tipoRuta stays 0, so the date picker remains editable.
		/// </summary>
		public FechaVisitaDialog(MenuTabActivity at, EmpresaDomicilio sel)
		{
			this.act = at;
			this.sel = sel;
		}

		/// <summary>
		/// Routing-host variant carrying the route type, the original stop id, the zone and a
		/// suggested date.
		/// </summary>
		public FechaVisitaDialog(RoutingTreeActivity at, EmpresaDomicilio sel, int tipoRuta, int id, string zona, DateTime fechaSugerida)
		{
			this.act2 = at;
			this.sel = sel;
			this.tipoRuta = tipoRuta;
            this.idRutaElementoOriginal = id;
			this.zona = zona;
			this.fechaSugerida = fechaSugerida;

		}

		/// <summary>
		/// Same no-title, cancelable setup as InfoDialog, then the views are bound in
		/// ScreenControl.
		/// </summary>
		public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			Dialog.Window.RequestFeature(Android.Views.WindowFeatures.NoTitle);
			Dialog.SetCancelable(true);
			v = inflater.Inflate(Resource.Layout.dialog_fecha, null);

			this.ScreenControl();

			return v;
		}

		public void ScreenControl()
		{
			this.edtObservaciones = v.FindViewById<EditText>(Resource.Id.edtObservaciones);
			this.nombreSelected = v.FindViewById<TextView>(Resource.Id.txtClienteSelected);
			this.nombreSelected.Text = string.Format("{0} - {1}", this.sel.Clave, this.sel.Nombre);
			this.date = v.FindViewById<DatePicker>(Resource.Id.datePicker1);
			this.guardar = v.FindViewById<Button>(Resource.Id.btnConfirmarFecha);
			// The save handler is attached once here, when the view is created.
			this.guardar.Click += btnSave_Click;

			// Route type 5 fixes the date to the suggested one and locks the picker.
			if (this.tipoRuta == 5)
			{
				this.date.DateTime = this.fechaSugerida;
				this.date.Enabled = false;
			}
		}

		/// <summary>
		/// A date is allowed only if both the route-element manager and the local agenda manager
		/// accept it for the address.
		/// </summary>
		private bool ValidaFechaPermitida(int idDomicilio, string fecha)
		{
			RutaElementoManager rema = new RutaElementoManager(ConnectionStringManager.GetConnectionString());
			RutaElementoLocalManager rdlm = new RutaElementoLocalManager(ConnectionStringManager.GetConnectionString());
			var resultadoRuta = rema.ValidaProgramacionElementos(idDomicilio, fecha);
			var resultadoAgenda = rdlm.ValidaProgramacionElementos(idDomicilio, fecha);
			return (resultadoRuta && resultadoAgenda);
		}

		/// <summary>
		/// AvisaYaProgramadaMenu and AvisaFechaInvalidaMenu report through the MenuTabActivity host, AvisaYaProgramadaRuta and AvisaFechaInvalidaRuta through the
		/// RoutingTreeActivity host; each is meant for the dialog built with the matching
		/// constructor, since the other host field stays null.
		/// </summary>
		private void AvisaYaProgramadaMenu()
		{
			Toast.MakeText(this.act, "Visita ya programada.", ToastLength.Short).Show();
		}
		private void AvisaYaProgramadaRuta()
		{
			Toast.MakeText(this.act2, "Visita ya programada.", ToastLength.Short).Show();
		}

		private void AvisaFechaInvalidaMenu()
		{
			Toast.MakeText(this.act, "Fecha de programación invalida o fuera del periodo.", ToastLength.Short).Show();
		}

		private void AvisaFechaInvalidaRuta()
		{
			Toast.MakeText(this.act2, "Fecha de programación invalida o fuera del periodo.", ToastLength.Short).Show();
		}
	}
}
