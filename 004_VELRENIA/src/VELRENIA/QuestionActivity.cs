/*
 * Runs one questionnaire capture session: it loads the current form and any preloaded answers,
 * shows one capture group at a time as a list of questions, validates and stores that group's
 * answers, then either moves to the next group or finishes and hands the whole record to a
 * background worker for database insertion. Shared state lives in the activity fields: `formato`
 * keeps the page index, `registro` holds every answer, and `currentViews` mirrors the questions on
 * screen. OnCreate either runs a form sync first, with OnCreateWrapper called from the sync
 * completion handler, or calls OnCreateWrapper directly. Camera, gallery, OCR and drawing results
 * come back through OnActivityResult and the helper dialogs and are appended to the adapter's file
 * list. A JSON draft of form and record is rewritten after each forward page move and before
 * sending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Util;
using Log = Android.Util.Log;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Midazo.Mobile.Business.Business.Enums;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Drafts;
using Midazo.Mobile.Clases;
using VELRENIA.Business.Expresiones;
using VELRENIA.Clases;
using VELRENIA.Clases.FormatoPrecargado;
using VELRENIA.Clases.Formatos;
using VELRENIA.Clases.Rutas;
using VELRENIA.Controles;
using VELRENIA.Cuestionario;
using VELRENIA.Cuestionario.Adapter;
using VELRENIA.Cuestionario.Listeners;
using VELRENIA.Data.Managers;
using VELRENIA.Data.Managers.FormatoPrecargado;
using Newtonsoft.Json;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using VELRENIA.Cuestionario.Dialog;
using VELRENIA.Cuestionario.Interface;
using VELRENIA.ItinerariosGuiados;
using Formato = VELRENIA.Clases.Formato;
using Object = Java.Lang.Object;
using Uri = Android.Net.Uri;
using Midazo.WMobile;

namespace VELRENIA
{
	[Activity(Label = "VELRENIA", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden,
		ScreenOrientation = ScreenOrientation.Portrait, Theme = "@android:style/Theme.NoTitleBar",
		WindowSoftInputMode = SoftInput.AdjustPan)]
	public partial class QuestionActivity : FragmentActivity, EvidenciaInterface
	{
		/// <summary>
		/// Request codes passed to StartActivityForResult and matched in OnActivityResult. Each
		/// value routes the returned intent to one branch: camera photo, camera photo for OCR, OCR
		/// text, or gallery pick.
		/// </summary>
		private const int TakePictureRequestCode = 42;
		private const int TakePictureOCRRequestCode = 43;
		private const int ReceiveStringOCRRequestedCode = 44;
		private const int TakePictureGalleryRequestcode = 45;

		/// <summary>
		/// Created by CrearBackGroundWorker each time InitData runs. It performs the recursive
		/// insert of the finished record off the UI thread, and EnviarInformacion only starts it
		/// when it is not already running.
		/// </summary>
		private BackgroundWorker _backgroundWorker;

		/// <summary>
		/// Answer record for the whole session. OnCreateWrapper replaces the initial instance with
		/// the shared current record before InitData merges preloaded answers into it, and
		/// OpenNewFormat replaces it again before restarting the activity.
		/// </summary>
		public RegistroDatos registro = new RegistroDatos();
		/// <summary>
		/// Route element the form was opened from, set by InitData. GetDisplayElementos reads its
		/// Id to count sub-forms already completed, so it must be set before any page is displayed.
		/// </summary>
		private RutaElemento _RutaElemento;

		/// <summary>
		///     Página actual a mostrar
		/// </summary>
		private Pagina currentPagina;

		/// <summary>
		///     Elementos que conforman la página actual
		/// </summary>
		private List<FormatoElemento> currentElementos = new List<FormatoElemento>();

		/// <summary>
		///     Agrupaciones de captura en las que se dividen las preguntas
		/// </summary>
		private List<AgrupacionCapturaDS> ListaAgrupacionCaptura;

		/// <summary>
		///     Vistas que conforman la página actual
		/// </summary>
		private List<DisplayElemento> currentViews = new List<DisplayElemento>();

		/// <summary>
		/// Navigation buttons wired in ScreenControl. SetUpPage sets their text and visibility for
		/// each page kind.
		/// </summary>
		private Button _btnBack;
		private Button _btnNext;
		private LinearLayout _layoutFElementos;
		private TextView _txtCurrentProgress;
		private TextView _txtTituloCurrentPagina;
		private View currentViewEvidencia;

		/// <summary>
		/// Must be set before the time dialog is requested: the text view that shows the chosen
		/// time and the question whose ValorTiempo it edits. OnCreateDialog and its callback read
		/// both fields.
		/// </summary>
		public TextView currentTextHora;
		public DisplayElemento currentDisplayElemento;

		/// <summary>
		/// Built on the first request of the time dialog and cached; later requests only refresh
		/// the time it opens on.
		/// </summary>
		public TimePickerDialog timePickerDialog;
		/// <summary>
		/// One progress dialog shared by the start-up sync and the send step. The sync callbacks
		/// and EnviarInformacion update or dismiss it on the UI thread.
		/// </summary>
		private ProgressDialog progress;
		/// <summary>
		/// Reset to 1 by ValidaRespuestas and incremented once for every question checked.
		/// </summary>
		private int IndexPreguntasPendientes;

		/// <summary>
		///     Nombre de la primera pregunta pendiente
		/// </summary>
		private string TextPreguntasPendientes;
		/// <summary>
		/// Drafts folder inside the public Downloads directory, set in OnCreateWrapper.
		/// </summary>
		private string _dirTemp;
		/// <summary>
		/// Draft file path: the drafts folder plus the record's IdRutaElementoFormato and ".json",
		/// e.g. id 57 gives ".../DRAFTS/57.json".
		/// </summary>
		private string filename;
		/// <summary>
		/// Re-entrancy guard: a tap on Next or Back is ignored while a page change is still
		/// running.
		/// </summary>
		private bool isBusy;
		public int cantidadFormatosRealizados;

		/// <summary>
		///     Definición para solicitar selección de hora
		/// </summary>
		public const int ID_DIALOG_HORA = 1001;

		/// <summary>
		///     Diálogo de confirmación activo
		/// </summary>
		public AlertDialog dlgAlert;

		/// <summary>
		///     Formato cargado desde la base de datos local
		/// </summary>
		private Formato formato = new Formato();

		/// <summary>
		/// Shows one row per question of the current page through `adapter`.
		/// </summary>
		private ListView _listaPreguntas;
		/// <summary>
		/// Rebuilt on every page change by DisplayElementos. Camera, gallery, drawing and OCR
		/// results are pushed into it.
		/// </summary>
		public PreguntasAdapter adapter;
		/// <summary>
		/// Text appended under the page title, read from the "subtitle" intent extra; it is empty
		/// when the extra is absent.
		/// </summary>
		private string subtitle = "";

		/// <summary>
		///     éMétodo sobreescrito para inicializar el control de diálogos (pickers date-time)
		/// </summary>
		/// <param name="id">Número de control del diálogo</param>
		/// <param name="args">Parámetros para inicializar el control</param>
		/// <returns>Retorna el control de diálogo</returns>
		protected override Dialog OnCreateDialog(int id, Bundle args)
		{
			// Only the time dialog id is handled here; any other id goes to the base
			// implementation.
			if (id == ID_DIALOG_HORA)
			{
				// The dialog is built once. Its callback reads currentDisplayElemento and
				// currentTextHora when a time is set, not when the dialog was built, so it edits
				// whichever question is current at that moment.
				if (timePickerDialog == null)
				{
					// Building the dialog reads currentDisplayElemento.ValorTiempo for its initial
					// hour and minute, so a current question must be set before this id is
					// requested. The false argument selects the 12-hour picker.
					timePickerDialog = new TimePickerDialog(this, delegate(object o, TimePickerDialog.TimeSetEventArgs e)
						{
							int position = args.GetInt("Position", -1);
							// If no question or text view is current, the picked time is
							// discarded.
							if (currentDisplayElemento != null && currentTextHora != null)
							{
								var val = currentDisplayElemento.ValorTiempo;
								currentDisplayElemento.Contestada = true;
								// Keeps the stored date, replaces hour and minute, and zeroes the
								// seconds; e.g. a stored 14:05:33 becomes the same day at a picked
								// 09:30:00.
								currentDisplayElemento.ValorTiempo = new DateTime(val.Year, val.Month, val.Day,
									e.HourOfDay, e.Minute, 0);
								// Shown in 12-hour form with the culture's AM/PM designator, e.g.
								// "09:30 AM".
								currentTextHora.Text = string.Format("{0:hh:mm tt}", currentDisplayElemento.ValorTiempo);
							}
						}, currentDisplayElemento.ValorTiempo.Hour, currentDisplayElemento.ValorTiempo.Minute, false);
				}
				else
				{
					// When the dialog is reused, only its preset time is refreshed from the
					// current question, so the picker opens on the stored value.
					timePickerDialog.UpdateTime(currentDisplayElemento.ValorTiempo.Hour,
						currentDisplayElemento.ValorTiempo.Minute);
				}

				return timePickerDialog;
			}
			else
			{
				return base.OnCreateDialog(id);
			}
		}

		/// <summary>
		///     Invoca una ventana de aviso de errores de validación de respuestas
		/// </summary>
		/// <param name="fElemento">Elemento que se quiso capturar</param>
		/// <param name="responsesOptions">Opciones de respuesta sugeridas</param>
		/// <param name="estado">Indica si es éxito o error</param>
		private void DisplayValidacion(FormatoElemento fElemento, List<string> responsesOptions, Estado estado)
		{
			// Only errors produce a message; success is silent.
			if (estado == Estado.Error)
			{
				// With suggestions, the toast shows a localized prefix and the count, then every
				// item except the last followed by a comma and a line break, then the last item;
				// e.g. ["A","B"] gives "prefix #2 : A,\nB".
				if (responsesOptions.Count > 0)
				{
					var sbResponseOptions = new StringBuilder();
					sbResponseOptions.AppendFormat(
						string.Format("{0} #{1} : ", GetString(Resource.String.regActualmenteiscribstring), responsesOptions.Count));
					for (var i = 0; i < responsesOptions.Count - 1; i++)
					{
						sbResponseOptions.AppendLine(responsesOptions[i] + ",");
					}

					sbResponseOptions.Append(responsesOptions[responsesOptions.Count - 1]);
					var responseOptions = sbResponseOptions.ToString();

					Toast.MakeText(this, responseOptions, ToastLength.Short).Show();
				}
				else
				{
					// Without suggestions, a generic validation message is shown.
					Toast.MakeText(this, GetString(Resource.String.responseOptionValidacionText), ToastLength.Short).Show();
				}
			}
		}

		/// <summary>
		///     Invoca una ventana de aviso de errores de validación de respuestas
		/// </summary>
		/// <param name="fElemento">Elemento que se quiso capturar</param>
		/// <param name="valorEsperado">Valor recibido que propicia el error</param>
		/// <param name="estado">Indica si es éxito o error</param>
		/// <param name="validacionTipo">Tipo de validación a ejecutar</param>
		private void DisplayValidacion(FormatoElemento fElemento, ValidacionTipo validacionTipo, string valorEsperado,
			Estado estado)
		{
			if (estado == Estado.Error)
			{
				// Callers pass a null element together with ValidacionTipo.Ninguna for an unknown
				// operator or an unreadable rule, and that pair gets the fixed
				// malformed-questionnaire message.
				if (fElemento == null && validacionTipo == ValidacionTipo.Ninguna)
				{
					Toast.MakeText(this, "Cuestionario mal formado", ToastLength.Short).Show();
				}
				else
				{
					// Otherwise the message combines the label, the operator text from
					// GetString(ValidacionTipo) and the expected value, e.g. "Error al validar
					// Edad: <mayor text> 18".
					Toast.MakeText(this, string.Format("Error al validar {0}: {1} {2}", fElemento.Etiqueta,
						GetString(validacionTipo), valorEsperado), ToastLength.Short).Show();
				}
			}
		}

		private void ForzaCalculo()
		{
			foreach (var dElemento in currentViews)
			{
				if (dElemento != null)
				{
					switch (dElemento.FElemento.TipoCampo)
					{
						case TipoCampo.Autocalculado:
							break;
					}
				}
			}
		}

		/// <summary>
		///     Valida respuestas de tipo fecha y hora
		/// </summary>
		/// <param name="toReturn">Indica si la respuesta es correcta</param>
		/// <param name="fElemento"></param>
		/// <param name="xText"></param>
		/// <param name="valorRecibido"></param>
		/// <param name="valorEsperado"></param>
		private void ValidacionConFechaHora(ref bool toReturn, DisplayElemento fElemento, String xText, int valorRecibido, string valorEsperado)
		{
			// valorRecibido is a CompareTo result read as -1, 0 or 1, and each operator accepts
			// the matching results. toReturn is only ever lowered here, never raised, so a caller
			// can chain several checks on one flag.
			switch (xText)
			{
				case ">":
					if (valorRecibido == 1)
					{
						DisplayValidacion(fElemento.FElemento, ValidacionTipo.Mayor, valorEsperado, Estado.Exito);
					}
					else
					{
						DisplayValidacion(fElemento.FElemento, ValidacionTipo.Mayor, valorEsperado, Estado.Error);
						toReturn = false;
					}
					break;
				case ">=":
					// ">=" accepts 0 or 1, so equal values pass; "<=" below accepts -1 or 0.
					if (valorRecibido == 1 || valorRecibido == 0)
					{
						DisplayValidacion(fElemento.FElemento, ValidacionTipo.MayorIgual, valorEsperado, Estado.Exito);
					}
					else
					{
						DisplayValidacion(fElemento.FElemento, ValidacionTipo.MayorIgual, valorEsperado, Estado.Error);
						toReturn = false;
					}
					break;
				case "<":
					if (valorRecibido == -1)
					{
						DisplayValidacion(fElemento.FElemento, ValidacionTipo.Menor, valorEsperado, Estado.Exito);
					}
					else
					{
						DisplayValidacion(fElemento.FElemento, ValidacionTipo.Menor, valorEsperado, Estado.Error);
						toReturn = false;
					}
					break;
				case "<=":
					if (valorRecibido == -1 || valorRecibido == 0)
					{
						DisplayValidacion(fElemento.FElemento, ValidacionTipo.MenorIgual, valorEsperado, Estado.Exito);
					}
					else
					{
						DisplayValidacion(fElemento.FElemento, ValidacionTipo.MenorIgual, valorEsperado, Estado.Error);
						toReturn = false;
					}
					break;
				case "=":
					if (valorRecibido == 0)
					{
						DisplayValidacion(fElemento.FElemento, ValidacionTipo.Igual, valorEsperado, Estado.Exito);
					}
					else
					{
						DisplayValidacion(fElemento.FElemento, ValidacionTipo.Igual, valorEsperado, Estado.Error);
						toReturn = false;
					}

					break;
				// Any other operator text, including null or empty, is reported as a malformed
				// rule and fails.
				default:
					DisplayValidacion(null, ValidacionTipo.Ninguna, valorEsperado, Estado.Error);
					toReturn = false;
					break;
			}
		}

		/// <summary>
		///     Valida las respuestas obtenidas a partir de una fecha
		/// </summary>
		/// <param name="toReturn">Indica si la respuesta es correcta</param>
		/// <param name="fElemento">Última pregunta elemento mostrada</param>
		/// <param name="xText">Expresión regular a buscar en la respuesta</param>
		/// <param name="valorRecibido">Valor contestado por el usuario</param>
		/// <param name="valorEsperado">Valor de la respuesta esperada</param>
		private void ValidaRespuestaFecha(ref bool toReturn, DisplayElemento fElemento, String xText, int valorRecibido, string valorEsperado)
		{
			// Same operator table as ValidacionConFechaHora. ValidaRespuestas uses it for
			// FechaHora questions with a date-only comparison; e.g. an answer two days before the
			// reference gives -1, which passes "<" and "<=" and fails ">", ">=" and "=".
			switch (xText)
			{
				case ">":
					if (valorRecibido == 1)
					{
						DisplayValidacion(fElemento.FElemento, ValidacionTipo.Mayor, valorEsperado, Estado.Exito);
						break;
					}
					DisplayValidacion(fElemento.FElemento, ValidacionTipo.Mayor, valorEsperado, Estado.Error);
					toReturn = false;
					break;
				case ">=":
					if (valorRecibido == 1 || valorRecibido == 0)
					{
						DisplayValidacion(fElemento.FElemento, ValidacionTipo.MayorIgual, valorEsperado, Estado.Exito);
						break;
					}
					DisplayValidacion(fElemento.FElemento, ValidacionTipo.MayorIgual, valorEsperado, Estado.Error);
					toReturn = false;
					break;
				case "<":
					if (valorRecibido == -1)
					{
						DisplayValidacion(fElemento.FElemento, ValidacionTipo.Menor, valorEsperado, Estado.Exito);
						break;
					}
					DisplayValidacion(fElemento.FElemento, ValidacionTipo.Menor, valorEsperado, Estado.Error);
					toReturn = false;
					break;
				case "<=":
					if (valorRecibido == -1 || valorRecibido == 0)
					{
						DisplayValidacion(fElemento.FElemento, ValidacionTipo.MenorIgual, valorEsperado, Estado.Exito);
						break;
					}
					DisplayValidacion(fElemento.FElemento, ValidacionTipo.MenorIgual, valorEsperado, Estado.Error);
					toReturn = false;
					break;
				case "=":
					if (valorRecibido == 0)
					{
						DisplayValidacion(fElemento.FElemento, ValidacionTipo.Igual, valorEsperado, Estado.Exito);
					}
					else
					{
						DisplayValidacion(fElemento.FElemento, ValidacionTipo.Igual, valorEsperado, Estado.Error);
						toReturn = false;
					}

					break;

				default:
					DisplayValidacion(null, ValidacionTipo.Ninguna, valorEsperado, Estado.Error);
					toReturn = false;
					break;
			}
		}

		/// <summary>
		/// Parses a rule of the form {op,number}; e.g. "{&gt;,10}" gives operador "&gt;" and
		/// valueRecibido 10 and returns true. Both outputs start at 0 and empty, and operador is
		/// already filled in when only the operator test fails.
		/// </summary>
		private static bool ValidaRespuestasExtracted(string xText, out double valueRecibido, out string operador)
		{
			var toReturn = true;
			valueRecibido = 0;
			operador = string.Empty;

			// Text that lacks either the opening or the closing brace is rejected.
			if (!xText.StartsWith("{") || !xText.EndsWith("}"))
			{
				toReturn = false;
				return toReturn;
			}

			// TrimStart and TrimEnd remove every leading "{" and trailing "}", so "{{>,5}}" is
			// read like "{>,5}".
			xText = xText.TrimStart('{').TrimEnd('}');
			var valida = xText.Split(',');

			// Exactly one comma is required, so "{>,5,6}" and "{>5}" both fail.
			if (valida.Length != 2)
			{
				toReturn = false;
				return toReturn;
			}
			// The number part must convert through Utils.TryToConvertDouble.
			if (!Utils.TryToConvertDouble(valida[1], ref valueRecibido))
			{
				toReturn = false;
				return toReturn;
			}

			operador = valida[0];

			// Only ">", "<" and "=" are accepted, compared exactly, so ">=" or " >" are rejected.
			var possibleValues = new string[] { ">", "<", "=" };
			if (string.IsNullOrEmpty(operador) || !possibleValues.Contains(operador))
			{
				toReturn = false;
				return toReturn;
			}

			return toReturn;
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// En caso de que el formato actual tenga un setting de sincronización y tengo internet activo
			if (((ActionsFormats)DataStore.Instance.CurrentFormato.Flags).HasFlag(ActionsFormats.SincronizaInicioFormato) &&
				DetectNetwork())
			{
				// The form asks for a sync at start and a connection exists, so a progress dialog
				// is shown and the screen is only built after the sync completes. The else branch
				// builds it at once.
				RunOnUiThread(() =>
				{
					progress = ProgressDialog.Show(this, "Sincronizando...",
								GetString(Resource.String.mensajeGenerico), true);
				});

				// The sync targets the current form id on the cached service URL and carries the
				// device id. Its completion event calls syncManager_OnCompleted, which runs
				// OnCreateWrapper.
				var sMan = new SyncManager(GlobalCache.Instance.SyncServiceUrl, this, DataStore.Instance.CurrentFormato.Id)
				{
					GuidDevice = GlobalCache.Instance.DeviceId
				};
				sMan.OnProgress += syncManager_OnProgress;
				sMan.OnCompleted += syncManager_OnCompleted;
				sMan.GuidDevice = GlobalCache.Instance.DeviceId;

				// Start is queued on a pool thread with TablaEnum.Formato as its state argument,
				// so OnCreate returns at once; the progress handlers post back to the UI thread.
				WaitCallback waitCallback = sMan.Start;
				ThreadPool.QueueUserWorkItem(waitCallback, TablaEnum.Formato);
			}
			else
			{
				OnCreateWrapper();
			}
		}

		/// <summary>
		///     Método al que se llama al terminar de sincronizar o en su defecto, ninguna sincronización
		/// </summary>
		private void OnCreateWrapper()
		{
			// The layout is set first because ScreenControl looks up its views by id in it.
			SetContentView(Resource.Layout.question_screen);

			// InitData merges preloaded answers into this object, so the shared record must be
			// assigned before InitData runs.
			registro = DataStore.Instance.CurrentRegistroDatos;

			_dirTemp = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads),
									   "VELRENIA_ARCHIVOS/DRAFTS").AbsolutePath;

			// GuardarDraft and EliminaDraft use this path, so it must be set before the first page
			// move.
			filename = System.IO.Path.Combine(_dirTemp, registro.IdRutaElementoFormato + ".json");
			// The drafts directory is created here when it does not exist yet, so GuardarDraft
			// can write into it.
			if (!Directory.Exists(_dirTemp))
			{
				Directory.CreateDirectory(_dirTemp);
			}
			// An IdRuta of -1 means the form has no route, and an empty RutaElemento is passed
			// instead so later code can still read its Id.
			if (DataStore.Instance.RutaElemento.IdRuta != -1)
				InitData(DataStore.Instance.CurrentFormato, DataStore.Instance.RutaElemento);

			else
				InitData(DataStore.Instance.CurrentFormato, new RutaElemento());

			subtitle = Intent.GetStringExtra("subtitle") ?? "";
			// Order matters: ScreenControl wires the views that SetUpPage and DisplayElementos
			// use, and ListaAgrupacionCaptura must be loaded before DisplayElementos because
			// CrearExtras indexes it.
			ScreenControl();
			SetUpPage();
			ListaAgrupacionCaptura = formato.GetPaginas();

			DisplayElementos(currentElementos);
			// Saved answers are restored after the views exist, because SetRespuestas walks
			// currentViews.
			SetRespuestas();
		}

		/// <summary>
		///     Inicializa los datos necesarios para contestar un cuestionario
		/// </summary>
		/// <param name="formato">Cuestionario que se quiere contestar</param>
		/// <param name="rutaElemento">Información de la ruta de donde proviene la encuesta</param>
		public void InitData(Formato formato, RutaElemento rutaElemento)
		{
			// Both fields are replaced on every call, so a second call rebinds the screen to
			// another form and route.
			_RutaElemento = rutaElemento;
			this.formato = formato;

			// A page index of 0 resets the form's index state; any other index is left as it is.
			if (formato.idxPagina == 0)
			{
				this.formato.ResetIndex();
			}

			// Preloaded answers for this record are loaded and merged into registro one element at
			// a time. registro must already be the session record at this point.
			FormatoPrecargadoManager fpMan = new FormatoPrecargadoManager(ConnectionStringManager.GetConnectionString());

			FormatoPrecargado formatoPrecargado = fpMan.CargarFormatoPrellenadoByRutaElementoFormato(registro.IdRutaElementoFormato, true);
			List<RegistroDatosElemento> registros = fpMan.GeneraListaRegistroDatosElemento(formatoPrecargado);

			foreach (var registroDatosElemento in registros)
			{
				registro.UpdateRegistroDatos(registroDatosElemento);
			}

			// After SetInicio, the page kind and the elements of the current page are read from
			// the form.
			formato.SetInicio(formato.Id);
			currentPagina = formato.GetPagina();
			currentElementos = formato.CurrentElementos;
			// A new worker is created on every call.
			CrearBackGroundWorker();
		}

		/// <summary>
		///     Inicializa todos los controles de interacción
		/// </summary>
		public void ScreenControl()
		{
			_btnNext = FindViewById<Button>(Resource.Id.next_button);
			_btnNext.Click += NavegacionAdelante;

			_btnBack = FindViewById<Button>(Resource.Id.back_button);
			_btnBack.Click += NavegacionAtras;

			_listaPreguntas = FindViewById<ListView>(Resource.Id.listPreguntas);
			// Scroll events on the question list go to MyScrollListener, which receives this
			// activity.
			var myListener = new MyScrollListener(this);
			_listaPreguntas.SetOnScrollListener(myListener);

			_txtTituloCurrentPagina = FindViewById<TextView>(Resource.Id.txtTituloCurrentPagina);
			_txtCurrentProgress = FindViewById<TextView>(Resource.Id.txtCurrentProgress);
		}

		/// <summary>
		///     Configura la página actual que se le presenta al usuario
		/// </summary>
		private void SetUpPage()
		{
			// Button setup per page kind: Inicio hides Back, Contenido shows both buttons, Final
			// shows Back, and Derivada hides Back and gives Next the send label.
			switch (currentPagina)
			{
				case Pagina.Inicio:
					_btnNext.SetText(GetString(Resource.String.Iniciar), TextView.BufferType.Normal);
					_btnBack.Visibility = ViewStates.Invisible;
					_btnNext.Visibility = ViewStates.Visible;
					break;
				case Pagina.Contenido:
					_btnNext.SetText(GetString(Resource.String.Iniciar), TextView.BufferType.Normal);
					_btnBack.SetText(" " + GetString(Resource.String.Atras), TextView.BufferType.Normal);
					_btnBack.Visibility = ViewStates.Visible;
					_btnNext.Visibility = ViewStates.Visible;
					break;
				// Final and Derivada don't set Next's visibility, so it keeps whatever an earlier
				// call or EnviarInformacion left.
				case Pagina.Final:
					_btnNext.SetText(GetString(Resource.String.Enviar), TextView.BufferType.Normal);
					_btnBack.SetText(" " + GetString(Resource.String.Atras), TextView.BufferType.Normal);
					_btnBack.Visibility = ViewStates.Visible;
					break;
				case Pagina.Derivada:
					_btnBack.Visibility = ViewStates.Invisible;
					_btnNext.SetText(" " + GetString(Resource.String.Enviar) + " ",
						TextView.BufferType.Normal);
					break;
			}
		}

		/// <summary>
		///     Muestra los elementos en la interfaz de usuario
		/// </summary>
		/// <param name="elemento">Elementos a mostrar en pantalla</param>
		private void DisplayElementos(List<FormatoElemento> elemento)
		{
			// The list is detached and the old adapter dropped before new rows are built from the
			// page's elements.
			_listaPreguntas.Adapter = null;
			adapter = null;

			currentViews = GetDisplayElementos(elemento);
			adapter = new PreguntasAdapter(this, currentViews);
			_listaPreguntas.Adapter = adapter;

			// Updates the page title and progress text, which needs ListaAgrupacionCaptura to be
			// loaded.
			CrearExtras(currentViews);
		}

		/// <summary>
		///     Muestra las respuestas previamente capturadas
		/// </summary>
		private void SetRespuestas()
		{
			// Copies each saved answer back into its on-screen question. A ValorRespuesta of -1
			// means no stored answer, and such questions end with ChkEnable and Contestada both
			// true, which ObtenerRespuestas turns back into a -1 entry for most field types.
			foreach (var displayElemento in currentViews)
			{
				var respuesta = registro.GetRegistroDatos(displayElemento.FElemento.Id);
				if (respuesta.ValorRespuesta != -1)
				{
					switch (displayElemento.FElemento.TipoCampo)
					{
						case TipoCampo.Email:
						case TipoCampo.Ciudad:
						case TipoCampo.Texto:
						case TipoCampo.Telefono:
						case TipoCampo.Descripcion:
						case TipoCampo.Código:
							// Text-like fields clear ChkEnable and count as answered only when the
							// stored string is non-empty.
							displayElemento.ChkEnable = false;
							if (respuesta.ValorString.Length > 0)
							{
								displayElemento.Contestada = true;
								displayElemento.ObtenTexto = respuesta.ValorString;
							}

							break;
						case TipoCampo.Codigo_de_barras:
							displayElemento.ChkEnable = false;
							if (respuesta.ValorString.Length > 0)
							{
								displayElemento.Contestada = true;
								displayElemento.ObtenTexto = respuesta.ValorString;
							}
							// Barcode answers also restore the catalog selection when one was
							// stored.
							if (respuesta.RespuestaCatalogos.Count > 0)
							{
								displayElemento.Contestada = true;
								displayElemento.ValorCatalogo = respuesta.GetIdCatalogoElemento();
							}

							break;
						case TipoCampo.Numerico:
						case TipoCampo.Monetario:
							// Numeric and money fields count as answered even when zero, and a
							// stored 0 leaves ObtenDouble unchanged.
							displayElemento.Contestada = true;
							if (respuesta.ValorNumerico != 0)
								displayElemento.ObtenDouble = respuesta.ValorNumerico;
							break;
						case TipoCampo.Rango:
							displayElemento.Contestada = true;
							displayElemento.ObtenDouble = respuesta.ValorNumerico;
							break;
						case TipoCampo.OpcionUnica:
							if (respuesta.RespuestaCatalogos.Count > 0)
							{
								displayElemento.Contestada = true;
								displayElemento.ValorCatalogo = respuesta.GetIdCatalogoElemento();
							}

							break;
						case TipoCampo.Foto:
						case TipoCampo.Firma:
							// For photos and signatures the stored ValorRespuesta becomes
							// ObtenInt, and the file list is restored.
							if (respuesta.ValorRespuesta > -1)
							{
								displayElemento.Contestada = true;
								displayElemento.ObtenInt = respuesta.ValorRespuesta;
								displayElemento.Archivos = respuesta.Archivos;
							}

							break;
						case TipoCampo.OpcionMultiple:
							if (respuesta.RespuestaCatalogos.Count > 0)
							{
								displayElemento.Contestada = true;
								displayElemento.ValorCatalogoMultiple =
									respuesta.RespuestaCatalogos.Select(z => z.IdCatalogoElemento).ToList();
							}

							break;
						case TipoCampo.SinValidacion:
							if (respuesta.RespuestaCatalogos.Count > 0)
							{
								displayElemento.Contestada = true;
								displayElemento.ValorCatalogoMultiple =
									respuesta.RespuestaCatalogos.Select(z => z.IdCatalogoElemento).ToList();
							}

							break;
						case TipoCampo.Estado:
							if (respuesta.ValorString.Length > 0)
							{
								displayElemento.Contestada = true;
								displayElemento.ObtenTexto = respuesta.ValorString;
							}

							break;
						case TipoCampo.Video:
						case TipoCampo.Audio:
						case TipoCampo.FotoGaleria:
							if (respuesta.Archivos.Count > 0)
							{
								displayElemento.Contestada = true;
								displayElemento.Archivos = respuesta.Archivos;
							}

							break;
						case TipoCampo.Autocalculado:
						case TipoCampo.AutocalculadoOculto:
							// Calculated fields are recomputed by calcAuto instead of being read
							// from storage, and calcAuto also writes the result back into
							// registro.
							displayElemento.Contestada = true;
							displayElemento.ObtenDouble = calcAuto(displayElemento);
							break;
						case TipoCampo.Hora:
						case TipoCampo.Fecha:
						case TipoCampo.FechaHora:
							displayElemento.Contestada = true;
							var fechaHora = respuesta.ValorFecha;
							// The default date constant means no date was stored, so the
							// question's current value is kept.
							if (fechaHora != Constantes.DefaultDatetime)
								displayElemento.ValorTiempo = fechaHora;
							break;
						case TipoCampo.ETIQUETA:
							displayElemento.ChkEnable = false;
							// Labels need both stored text and at least one file before they count
							// as answered.
							if (respuesta.ValorString.Length > 0 && respuesta.Archivos.Count > 0)
							{
								displayElemento.Contestada = true;
								displayElemento.ObtenTexto = respuesta.ValorString;
								displayElemento.Archivos = respuesta.Archivos;
							}

							break;
						case TipoCampo.TextoEstatico:
							// Los campos estáticos siempre tienen valor
							displayElemento.ChkEnable = false;
							if (respuesta.ValorString.Length > 0)
							{
								displayElemento.Contestada = true;
								displayElemento.ObtenTexto = respuesta.ValorString;
							}
							else
							{
								displayElemento.Contestada = true;
								// With no stored text the static field is still answered, with
								// Convert.ToInt32(false).ToString(), which is "0".
								displayElemento.ObtenTexto = Convert.ToInt32(false).ToString() ?? "";
							}

							break;
						case TipoCampo.Calificacion:
							displayElemento.ChkEnable = false;
							if (respuesta.RespuestaCatalogos.Count > 0)
							{
								// Ratings restore both the text and the catalog selection.
								displayElemento.Contestada = true;
								displayElemento.ObtenTexto = respuesta.ValorString;
								displayElemento.ValorCatalogo = respuesta.GetIdCatalogoElemento();
							}

							break;
					}
				}
				else
				{
					//Marca el elemento como habilitado y contestado
					displayElemento.ChkEnable = true;
					// A question with no stored answer is marked enabled and answered.
					displayElemento.Contestada = true;
				}
			}
		}

		/// <summary>
		///     Método que convierte los elementos en los formatoElementos en vistas en la interfaz
		/// </summary>
		/// <param name="elemento">Elementos a mostrar en pantalla</param>
		/// <returns></returns>
		private List<DisplayElemento> GetDisplayElementos(List<FormatoElemento> elemento)
		{
			// Each element is wrapped in a DisplayElemento whose ControlDisplay starts null.
			RegistroDatosManager registroDatosManager = new RegistroDatosManager(ConnectionStringManager.GetConnectionString());

			var _vistas = new List<DisplayElemento>();
			foreach (var f in elemento)
			{
				View displayElemento = null;

				var current = new DisplayElemento
				{
					ControlDisplay = displayElemento,
					Nombre = f.Etiqueta,
					FElemento = f
				};
				// For sub-form questions the number of records already completed for this route
				// element and question is counted, which relies on _RutaElemento having been set
				// by InitData.
				if (f.TipoCampo == TipoCampo.Formato)
				{
					int cantidadFormatosRealizados = registroDatosManager.CountRegistrosRealizados(_RutaElemento.Id, f.Id);
					current.CantidadFormatos = cantidadFormatosRealizados;
				}
				_vistas.Add(current);
			}

			return _vistas;
		}

		/// <summary>
		///     Construye el mensaje para mostrar en el cintillo de resultados
		/// </summary>
		/// <param name="elemento">Elementos a mostrar</param>
		private void CrearExtras(List<DisplayElemento> elemento)
		{
			string Texto = "";

			// Format slots: {4} part word, {1} page number (index + 1), {2} group count, {0}
			// question count, {3} singular or plural word; e.g. page index 1 of 4 with 3 questions
			// gives "<parte> 2/4 - 3 <Preguntas>".
			Texto = string.Format("{4} {1}/{2} - {0} {3}", elemento.Count, formato.GetPaginaIdx() + 1,
				ListaAgrupacionCaptura.Count, elemento.Count == 1 ? GetString(Resource.String.pregunta) : GetString(Resource.String.Preguntas), GetString(Resource.String.parte));

			var index = formato.GetPaginaIdx();
			// The title comes from the group at the current page index, so that index must be
			// below ListaAgrupacionCaptura.Count.
			var nombre = ListaAgrupacionCaptura[index].Nombre;
			if (!string.IsNullOrWhiteSpace(subtitle))
			{
				// The subtitle, when present, goes on its own line under the group name.
				nombre += "\n" + subtitle;
			}

			_txtTituloCurrentPagina.Text = nombre;
			_txtCurrentProgress.Text = Texto;
		}

		/// <summary>
		///     Método que revisa que todos los campos obligatorios estén contestados
		///     y todas las respuestas cumplan procedimiento de validación
		/// </summary>
		/// <returns>True si todos los elementos están contestados</returns>
		private bool ValidaRespuestas(out string mensajeLog)
		{
			// Checks the page's questions in order and stops after the first failure. mensajeLog
			// carries a length-rule message; without one, the caller shows
			// TextPreguntasPendientes.
			var toReturn = true;
			IndexPreguntasPendientes = 1;
			TextPreguntasPendientes = string.Empty;
			mensajeLog = string.Empty;

			foreach (var displayElemento in currentViews)
			{
				// The break happens at the start of the next iteration, so the failing question's
				// name is recorded below before the loop ends.
				if (!toReturn)
				{
					break;
				}

				switch (displayElemento.FElemento.TipoCampo)
				{
					case TipoCampo.Texto:
					case TipoCampo.Descripcion:
					case TipoCampo.Email:
					case TipoCampo.Código:
					case TipoCampo.Telefono:
						{
							toReturn &= displayElemento.Contestada;

							var fFlag = displayElemento.FElemento.FlagsFormatoElemento;
							// The answer is compared upper-cased and trimmed, and a null answer
							// becomes empty.
							var compareTextIn = (displayElemento.ObtenTexto ?? "").ToUpper().Trim();
							// With the mandatory-catalog flag the text must match a catalog name
							// for this element; on a miss, the suggestions collected in fallos are
							// shown.
							if ((fFlag & FormatoElementoFlags.CatalogoObligatorio) == FormatoElementoFlags.CatalogoObligatorio)
							{
								var fallos = new List<string>();
								var catbus = new CatalogoElementosManager(ConnectionStringManager.GetConnectionString());

								bool valorEnCatalogo = catbus.BuscaNombre(compareTextIn, displayElemento.FElemento.Id, ref fallos);

								if (!valorEnCatalogo)
								{
									DisplayValidacion(displayElemento.FElemento, fallos, Estado.Error);
								}
								toReturn &= valorEnCatalogo;
							}

							if (toReturn)
							{
								// Length limits come from ValorMinimo and ValorMaximo when they
								// parse as integers, and are checked only if everything so far
								// passed; e.g. a minimum of 3 rejects "AB", and a maximum of 10
								// rejects an 11-character answer.
								int min = 0, max = 999;
								if (int.TryParse(displayElemento.FElemento.ValorMinimo, out min) && compareTextIn.Length < min)
								{
									mensajeLog = "El campo \"" + displayElemento.Nombre + "\" debe tener al menos " + min +
												 " caracteres";
									toReturn = false;
								}
								else if (int.TryParse(displayElemento.FElemento.ValorMaximo, out max) && compareTextIn.Length > max)
								{
									mensajeLog = "El campo \"" + displayElemento.Nombre + "\" debe tener máximo " + max +
												 " caracteres";
									toReturn = false;
								}
							}

							break;
						}
					case TipoCampo.Nombre:
						// Name fields always pass.
						toReturn = true;
						break;
					case TipoCampo.Ciudad:
						toReturn &= displayElemento.Contestada;

						var fv2 = displayElemento.FElemento.FlagsFormatoElemento;
						// City answers get the same catalog check as text when the flag is set,
						// but no length limits.
						if ((fv2 & FormatoElementoFlags.CatalogoObligatorio) == FormatoElementoFlags.CatalogoObligatorio)
						{
							var comparaTextIn = displayElemento.ObtenTexto.ToUpper().Trim();
							var fallos = new List<string>();
							var catbus = new CatalogoElementosManager(ConnectionStringManager.GetConnectionString());

							bool valorEnCatalogo = catbus.BuscaNombre(comparaTextIn, displayElemento.FElemento.Id, ref fallos);

							if (!valorEnCatalogo)
							{
								DisplayValidacion(displayElemento.FElemento, fallos, Estado.Error);
							}
							toReturn &= valorEnCatalogo;
						}
						break;
					case TipoCampo.Codigo_de_barras:
					case TipoCampo.OpcionUnica:
					case TipoCampo.Calificacion:
						// For barcode, single choice and rating with ChkEnable false, a selection
						// must exist and its first item's Id must not be -1; e.g. an empty
						// ValorCatalogo fails, and so does a first item with Id -1.
						toReturn &= displayElemento.Contestada;
						if (displayElemento.ChkEnable)
						{
							toReturn &= displayElemento.Contestada;
						}
						else
						{
							if (displayElemento.ValorCatalogo != null && displayElemento.ValorCatalogo.Count > 0)
							{
								if (displayElemento.ValorCatalogo[0].Id != -1)
								{
								}
								else
								{
									toReturn = false;
								}
							}
							else
							{
								toReturn = false;
							}
						}

						break;
					case TipoCampo.Numerico:
					case TipoCampo.Monetario:
						{
							toReturn = toReturn;
							if (displayElemento.ObtenDouble == 0)
							{
								toReturn = toReturn;
							}
							else
							{
								// A zero value doesn't need to be marked answered; a non-zero
								// value does.
								toReturn &= displayElemento.Contestada;
							}

							var fFlag = displayElemento.FElemento.FlagsFormatoElemento;

							try
							{
								// Length limits here apply to the number's text, e.g. 1234.5 gives
								// 6 characters. The break leaves the switch early and skips the
								// comparison rules below.
								var respuestaNumerica = displayElemento.ObtenDouble.ToString();

								int min = 0, max = 999;
								if (int.TryParse(displayElemento.FElemento.ValorMinimo, out min) && respuestaNumerica.Length < min)
								{
									mensajeLog = "El campo \"" + displayElemento.Nombre + "\" debe tener al menos " + min +
												 " caracteres";
									toReturn = false;
									break;
								}
								if (int.TryParse(displayElemento.FElemento.ValorMaximo, out max) && respuestaNumerica.Length > max)
								{
									mensajeLog = "El campo \"" + displayElemento.Nombre + "\" debe tener máximo " + max +
												 " caracteres";
									toReturn = false;
									break;
								}
							}
							catch (Exception e)
							{
								Android.Util.Log.Error("QuestionActivity.ValidaRespuestas", "{0}", e);
							}

							// GreaterThanItem compares this value with the parent element's
							// numeric answer, using the operator stored in ExpresionAutocalculado;
							// e.g. 12 against a parent 10 with ">=" gives CompareTo 1 and passes.
							if ((fFlag & FormatoElementoFlags.GreaterThanItem) == FormatoElementoFlags.GreaterThanItem)
							{
								var valorAComparar = registro.GetRegistroDatos(
									displayElemento.FElemento.IdFormatoElementoPadre);
								var expresionRegular = displayElemento.FElemento.ExpresionAutocalculado;
								var incomingValue = displayElemento.ObtenDouble.CompareTo(valorAComparar.ValorNumerico);
								var esperado = valorAComparar.ValorNumerico.ToString();

								switch (expresionRegular)
								{
									case ">":
										if (incomingValue == 1)
										{
											DisplayValidacion(displayElemento.FElemento, ValidacionTipo.Mayor, esperado,
												Estado.Exito);
										}
										else
										{
											DisplayValidacion(displayElemento.FElemento, ValidacionTipo.Mayor, esperado,
												Estado.Error);
											toReturn = false;
										}
										break;
									case ">=":
										if (incomingValue == 1 || incomingValue == 0)
										{
											DisplayValidacion(displayElemento.FElemento, ValidacionTipo.MayorIgual, esperado,
												Estado.Exito);
										}
										else
										{
											DisplayValidacion(displayElemento.FElemento, ValidacionTipo.MayorIgual, esperado,
												Estado.Error);
											toReturn = false;
										}
										break;
									case "<":
										if (incomingValue == -1)
										{
											DisplayValidacion(displayElemento.FElemento, ValidacionTipo.Menor, esperado,
												Estado.Exito);
										}
										else
										{
											DisplayValidacion(displayElemento.FElemento, ValidacionTipo.Menor, esperado,
												Estado.Error);
											toReturn = false;
										}
										break;
									case "<=":
										if (incomingValue == -1 || incomingValue == 0)
										{
											DisplayValidacion(displayElemento.FElemento, ValidacionTipo.MenorIgual, esperado,
												Estado.Exito);
										}
										else
										{
											DisplayValidacion(displayElemento.FElemento, ValidacionTipo.MenorIgual, esperado,
												Estado.Error);
											toReturn = false;
										}
										break;
									case "=":
										if (incomingValue == 0)
										{
											DisplayValidacion(displayElemento.FElemento, ValidacionTipo.Igual, esperado,
												Estado.Exito);
										}
										else
										{
											DisplayValidacion(displayElemento.FElemento, ValidacionTipo.Igual, esperado,
												Estado.Error);
											toReturn = false;
										}
										break;
									default:
										DisplayValidacion(null, ValidacionTipo.Ninguna, esperado, Estado.Error);
										toReturn = false;
										break;
								}
							}
							else if ((fFlag & FormatoElementoFlags.ValidacionesGraterThat) ==
									 FormatoElementoFlags.ValidacionesGraterThat)
							{
								// ValidacionesGraterThat reads a {op,number} rule; e.g. "{<,100}"
								// with answer 120 gives CompareTo 1 and fails as Menor.
								var expresionRegular = displayElemento.FElemento.ExpresionAutocalculado;
								double resultNumber;
								var esperado = string.Empty;
								var valid = ValidaRespuestasExtracted(expresionRegular, out resultNumber,
									out esperado);
								if (valid && displayElemento.Contestada)
								{
									var respuestaArecibir = displayElemento.ObtenDouble;
									var resultCompare = respuestaArecibir.CompareTo(resultNumber);
									var _toReturn = false;
									var validTipo = ValidacionTipo.Ninguna;
									switch (esperado)
									{
										case ">":
											_toReturn = resultCompare == 1;
											validTipo = ValidacionTipo.Mayor;
											break;
										case "<":
											_toReturn = resultCompare == -1;
											validTipo = ValidacionTipo.Menor;
											break;
										case "=":
											_toReturn = resultCompare == 0;
											validTipo = ValidacionTipo.Igual;
											break;
										default:
											_toReturn = false;
											break;
									}
									// Called for both outcomes, but DisplayValidacion only shows a
									// toast for errors.
									DisplayValidacion(displayElemento.FElemento, validTipo, resultNumber + "",
										_toReturn ? Estado.Exito : Estado.Error);
									toReturn &= _toReturn;
								}
								else
								{
									// An unreadable rule, or a question not marked answered, fails
									// as a malformed questionnaire.
									DisplayValidacion(null, ValidacionTipo.Ninguna, resultNumber + "", Estado.Error);
									toReturn = false;
								}
							}

							break;
						}
					case TipoCampo.Rango:
						// A range value of 0 is not checked; any other value must be marked
						// answered.
						if (displayElemento.ObtenDouble != 0)
						{
							toReturn &= displayElemento.Contestada;
						}
						break;
					case TipoCampo.Autocalculado:
						toReturn &= displayElemento.Contestada;
						break;
					case TipoCampo.OpcionMultiple:
						toReturn &= displayElemento.Contestada;
						break;
					case TipoCampo.SinValidacion:
						toReturn = toReturn;
						break;
					case TipoCampo.Hora:
					case TipoCampo.Fecha:
						toReturn &= displayElemento.Contestada;
						break;
					case TipoCampo.Foto:
					case TipoCampo.Video:
					case TipoCampo.Audio:
					case TipoCampo.Firma:
					case TipoCampo.FotoGaleria:
						toReturn &= displayElemento.Contestada;
						break;
					case TipoCampo.Estado:
						toReturn &= displayElemento.Contestada;
						break;
					case TipoCampo.FechaHora:
						{
							var fFlag = displayElemento.FElemento.FlagsFormatoElemento;
							// Date-time questions are compared with the parent date only when the
							// flag is set. The time of day is ignored, and the expected date is
							// shown in the cached culture's short date format.
							if ((fFlag & FormatoElementoFlags.GreaterThanItem) ==
								FormatoElementoFlags.GreaterThanItem)
							{
								var valorAComparar = registro.GetRegistroDatos(displayElemento.FElemento.IdFormatoElementoPadre);
								var expresionRegular = displayElemento.FElemento.ExpresionAutocalculado;
								var incomingValue =
									displayElemento.ValorTiempo.Date.CompareTo(valorAComparar.ValorFecha.Date);
								var esperado = valorAComparar.ValorFecha.ToString("d", new CultureInfo(GlobalCache.Instance.Culture));
								ValidaRespuestaFecha(ref toReturn, displayElemento, expresionRegular, incomingValue, esperado);
							}
							else
							{
								toReturn = toReturn;
							}

							break;
						}
					case TipoCampo.TextoEstatico:
						toReturn &= displayElemento.Contestada;
						break;
					case TipoCampo.ETIQUETA:
						toReturn &= displayElemento.Contestada;
						break;
				}

				// Only the first failing question's name is kept.
				if (!toReturn && string.IsNullOrEmpty(TextPreguntasPendientes))
				{
					TextPreguntasPendientes += displayElemento.Nombre;
				}

				IndexPreguntasPendientes++;
			}

			return toReturn;
		}

		/// <summary>
		///     Obtiene las respuestas por cada vista en currentViews
		/// </summary>
		/// <returns>
		///     Lista de respuestas
		/// </returns>
		private bool ObtenerRespuestas(out List<RegistroDatosElemento> datosElementos)
		{
			// Builds one RegistroDatosElemento per question on the page, where ValorRespuesta 1
			// means a stored answer and -1 means none. For most types the return value also folds
			// in each question's Contestada flag.
			var toReturn = true;
			datosElementos = new List<RegistroDatosElemento>();

			foreach (var pregunta in currentViews)
			{
				var registroElemento = new RegistroDatosElemento();

				// The answer is keyed by the view's IdFormatoElemento.
				registroElemento.IdFormatoElemento = pregunta.IdFormatoElemento;
				switch (pregunta.FElemento.TipoCampo)
				{
					case TipoCampo.Texto:
					case TipoCampo.Email:
					case TipoCampo.Ciudad:
					case TipoCampo.Descripcion:
					case TipoCampo.Código:
					case TipoCampo.Telefono:
						// Text values are kept only when answered and ChkEnable is false;
						// otherwise the entry gets an empty string and -1.
						if (pregunta.Contestada && !pregunta.ChkEnable)
						{
							registroElemento.ValorString = pregunta.ObtenTexto;
							registroElemento.ValorRespuesta = 1;
						}
						else
						{
							registroElemento.ValorString = string.Empty;
							registroElemento.ValorRespuesta = -1;
						}
						toReturn &= pregunta.Contestada;
						break;
					case TipoCampo.Nombre:
						if (pregunta.Contestada && !pregunta.ChkEnable)
						{
							registroElemento.ValorString = pregunta.ObtenTexto;
							registroElemento.ValorRespuesta = 1;
						}
						else
						{
							registroElemento.ValorString = string.Empty;
							registroElemento.ValorRespuesta = -1;
						}
						toReturn &= pregunta.Contestada;
						break;
					case TipoCampo.Codigo_de_barras:
						var respuestaCatTexto = new List<RegistroDatosRespuestaCatalogo>();

						// A barcode keeps its text and each selected catalog item, stored with the
						// first catalog kind.
						if (pregunta.Contestada && !pregunta.ChkEnable)
						{
							registroElemento.ValorString = pregunta.ObtenTexto;
							foreach (var item in pregunta.ValorCatalogo)
							{
								var respuestaCat = new RegistroDatosRespuestaCatalogo();
								respuestaCat = new RegistroDatosRespuestaCatalogo
								{
									IdCatalogoElemento = item.Id,
									TipoCatalogo = TipoCatalogoElemento.Midazo
								};
								respuestaCatTexto.Add(respuestaCat);
							}

							registroElemento.ValorRespuesta = 1;
						}
						else
						{
							registroElemento.ValorString = string.Empty;
							registroElemento.ValorRespuesta = -1;
						}

						registroElemento.RespuestaCatalogos = respuestaCatTexto;
						toReturn &= pregunta.Contestada;
						break;
					case TipoCampo.Numerico:
					case TipoCampo.Monetario:
						// With ChkEnable false a numeric 0 is still stored as an answer, with
						// ValorRespuesta 1.
						if (!pregunta.ChkEnable)
						{
							if (pregunta.ObtenDouble != 0)
							{
								registroElemento.ValorNumerico = pregunta.ObtenDouble;
								registroElemento.ValorRespuesta = 1;
							}
							else
							{
								registroElemento.ValorNumerico = 0;
								registroElemento.ValorRespuesta = 1;
							}
						}
						else
						{
							registroElemento.ValorNumerico = 0;
							registroElemento.ValorRespuesta = -1;
						}
						toReturn &= pregunta.Contestada;
						break;
					case TipoCampo.Rango:
						if (!pregunta.ChkEnable)
						{
							// A range value of -1 is stored as -1 with ValorRespuesta 0, a state
							// separate from both an answer (1) and no answer (-1).
							if (pregunta.ObtenDouble == -1)
							{
								registroElemento.ValorNumerico = -1;
								registroElemento.ValorRespuesta = 0;
							}
							else if (pregunta.ObtenDouble != 0)
							{
								registroElemento.ValorNumerico = pregunta.ObtenDouble;
								registroElemento.ValorRespuesta = 1;
							}
							else
							{
								registroElemento.ValorNumerico = 0;
								registroElemento.ValorRespuesta = 1;
							}
						}
						else
						{
							registroElemento.ValorNumerico = 0;
							registroElemento.ValorRespuesta = -1;
						}
						toReturn &= pregunta.Contestada;
						break;
					case TipoCampo.OpcionUnica:
						{
							var respuestaCat = new List<RegistroDatosRespuestaCatalogo>();
							if (!pregunta.ChkEnable)
							{
								foreach (var item in pregunta.ValorCatalogo)
								{
									RegistroDatosRespuestaCatalogo _respuestaCat = new RegistroDatosRespuestaCatalogo();
									// Each selected item is stored by its catalog kind: catalog
									// items fill IdCatalogoElemento, learned items fill
									// IdCElementoLearned, and any other kind adds an empty entry.
									switch ((TipoCatalogoElemento)item.IdTipoCatElemento)
									{
										case TipoCatalogoElemento.Midazo:
											_respuestaCat = new RegistroDatosRespuestaCatalogo
											{
												IdCatalogoElemento = item.Id,
												TipoCatalogo = TipoCatalogoElemento.Midazo
											};
											break;
										case TipoCatalogoElemento.Learned:
											_respuestaCat = new RegistroDatosRespuestaCatalogo
											{
												IdCElementoLearned = item.Id,
												TipoCatalogo = TipoCatalogoElemento.Learned
											};
											break;
									}

									respuestaCat.Add(_respuestaCat);
								}

								registroElemento.ValorRespuesta = 1;
							}
							else
							{
								registroElemento.ValorRespuesta = -1;
							}

							registroElemento.RespuestaCatalogos = respuestaCat;
							break;
						}
					case TipoCampo.Foto:
					case TipoCampo.Firma:
						// Photos and signatures copy ObtenInt straight into ValorRespuesta,
						// whatever ChkEnable is.
						registroElemento.ValorRespuesta = pregunta.ObtenInt;
						registroElemento.Archivos = pregunta.Archivos;
						toReturn &= pregunta.Contestada;
						break;
					case TipoCampo.FotoGaleria:
						if (!pregunta.ChkEnable)
						{
							registroElemento.ValorRespuesta = 1;
							registroElemento.Archivos = pregunta.Archivos;
						}
						else
						{
							registroElemento.ValorRespuesta = -1;
						}

						toReturn &= pregunta.Contestada;
						break;
					case TipoCampo.OpcionMultiple:
						var respuestaCatMulti = new List<RegistroDatosRespuestaCatalogo>();
						if (!pregunta.ChkEnable)
						{
							var respuesta = pregunta.ValorCatalogoMultiple;
							foreach (var item in respuesta)
							{
								RegistroDatosRespuestaCatalogo _respuestaCat = new RegistroDatosRespuestaCatalogo
								{
									IdCatalogoElemento = item,
									TipoCatalogo = TipoCatalogoElemento.Midazo
								};
								respuestaCatMulti.Add(_respuestaCat);
							}

							registroElemento.ValorRespuesta = 1;
						}
						else
						{
							registroElemento.ValorRespuesta = -1;
						}

						registroElemento.RespuestaCatalogos = respuestaCatMulti;
						toReturn &= pregunta.Contestada;
						break;
					case TipoCampo.SinValidacion:
						var respuestas = new List<RegistroDatosRespuestaCatalogo>();
						if (!pregunta.ChkEnable)
						{
							var respuesta = pregunta.ValorCatalogoMultiple;

							// A null selection list is stored as ValorNumerico -1 with
							// ValorRespuesta 0 and no catalog entries.
							if (respuesta == null)
							{
								respuesta = new List<int>();
								registroElemento.ValorNumerico = -1;
								registroElemento.ValorRespuesta = 0;
							}
							else
							{
								foreach (var item in respuesta)
								{
									RegistroDatosRespuestaCatalogo _respuestaCat = new RegistroDatosRespuestaCatalogo
									{
										IdCatalogoElemento = item,
										TipoCatalogo = TipoCatalogoElemento.Midazo
									};
									respuestas.Add(_respuestaCat);
								}

								registroElemento.ValorRespuesta = 1;
							}
						}
						else
						{
							registroElemento.ValorRespuesta = -1;
						}

						registroElemento.RespuestaCatalogos = respuestas;
						toReturn = true;
						break;
					case TipoCampo.Hora:
					case TipoCampo.Fecha:
					case TipoCampo.FechaHora:
						if (!pregunta.ChkEnable)
						{
							registroElemento.ValorRespuesta = 1;
							registroElemento.ValorFecha = pregunta.ValorTiempo;
						}
						else
						{
							registroElemento.ValorRespuesta = -1;
						}
						toReturn &= pregunta.Contestada;
						break;
					case TipoCampo.Estado:
						// An answered state with ChkEnable false stores its text with 1, and an
						// unanswered one keeps the entry's defaults. With ChkEnable true the text
						// is stored with -1.
						if (!pregunta.ChkEnable)
						{
							if (pregunta.Contestada)
							{
								registroElemento.ValorString = pregunta.ObtenTexto;
								registroElemento.ValorRespuesta = 1;
							}
						}
						else
						{
							registroElemento.ValorString = pregunta.ObtenTexto;
							registroElemento.ValorRespuesta = -1;
						}
						toReturn &= pregunta.Contestada;
						break;
					case TipoCampo.Video:
					case TipoCampo.Audio:
						if (!pregunta.ChkEnable)
						{
							registroElemento.ValorRespuesta = 1;
							registroElemento.Archivos = pregunta.Archivos;
						}
						else
						{
							// Video and audio keep their file list even when marked as no answer.
							registroElemento.ValorRespuesta = -1;
							registroElemento.Archivos = pregunta.Archivos;
						}

						toReturn &= pregunta.Contestada;
						break;
					case TipoCampo.Autocalculado:
					case TipoCampo.AutocalculadoOculto:
						// Calculated values are filled in only when the question is answered;
						// otherwise the entry keeps its defaults.
						if (pregunta.Contestada)
						{
							registroElemento.ValorRespuesta = 1;
							registroElemento.ValorNumerico = pregunta.ObtenDouble;
						}

						toReturn &= pregunta.Contestada;

						break;
					case TipoCampo.ETIQUETA:
						if (pregunta.Contestada && !pregunta.ChkEnable)
						{
							registroElemento.ValorString = pregunta.ObtenTexto;
							registroElemento.ValorRespuesta = 1;
							registroElemento.Archivos = pregunta.Archivos;
						}
						else
						{
							registroElemento.ValorString = string.Empty;
							registroElemento.ValorRespuesta = -1;
						}
						toReturn &= pregunta.Contestada;
						break;
					case TipoCampo.TextoEstatico:
						if (pregunta.Contestada && !pregunta.ChkEnable)
						{
							registroElemento.ValorString = pregunta.ObtenTexto;
							registroElemento.ValorRespuesta = 1;
						}
						else
						{
							registroElemento.ValorString = pregunta.ObtenTexto;
							registroElemento.ValorRespuesta = -1;
						}
						toReturn &= pregunta.Contestada;
						break;
					case TipoCampo.Calificacion:
						var catCalif = new List<RegistroDatosRespuestaCatalogo>();
						if (pregunta.Contestada && !pregunta.ChkEnable)
						{
							foreach (var item in pregunta.ValorCatalogo)
							{
								RegistroDatosRespuestaCatalogo _respuestaCat = new RegistroDatosRespuestaCatalogo();
								switch ((TipoCatalogoElemento)item.IdTipoCatElemento)
								{
									case TipoCatalogoElemento.Midazo:
										_respuestaCat = new RegistroDatosRespuestaCatalogo
										{
											IdCatalogoElemento = item.Id,
											TipoCatalogo = TipoCatalogoElemento.Midazo
										};
										break;
									case TipoCatalogoElemento.Learned:
										_respuestaCat = new RegistroDatosRespuestaCatalogo
										{
											IdCElementoLearned = item.Id,
											TipoCatalogo = TipoCatalogoElemento.Learned
										};
										break;
								}

								catCalif.Add(_respuestaCat);
							}

							registroElemento.ValorString = pregunta.ObtenTexto;
							registroElemento.ValorRespuesta = 1;
						}
						else
						{
							registroElemento.ValorString = string.Empty;
							registroElemento.ValorRespuesta = -1;
						}

						registroElemento.RespuestaCatalogos = catCalif;
						toReturn &= pregunta.Contestada;
						break;
				}

				// Every entry is stamped with the current cached GPS state.
				registroElemento.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);

				datosElementos.Add(registroElemento);
			}

			return toReturn;
		}

		/// <summary>
		///     Manejador de eventos que captura los eventos del servicio de sincronización
		/// </summary>
		/// <param name="status">Estado del proceso de sincronización</param>
		/// <param name="msg">Mensaje emitido</param>
		private void syncManager_OnProgress(TablaEnum status, Estado estado, string msg)
		{
			// Raised on the sync thread, so the message is posted to the UI thread.
			RunOnUiThread(() =>
			{
				progress.SetMessage(msg);
			});
		}

		private void syncManager_OnCompleted(object sender, EventArgs e)
		{
			// On completion the dialog closes and the current form is switched through Services.
			// Only after that is the screen built by OnCreateWrapper.
			RunOnUiThread(() =>
				{
					progress.Dismiss();
					Services serv = new Services(ApplicationContext);
					serv.SwithCurrentFormato(DataStore.Instance.CurrentFormato.Id);

					OnCreateWrapper();
				});
		}

		/// <summary>
		///     Maneja el movimento de pagina en pagina
		/// </summary>
		/// <param name="sender">Objeto que inicia el evento</param>
		/// <param name="e">Parámetros del evento</param>
		private void NavegacionAdelante(object sender, EventArgs e)
		{
			// A second tap that arrives while a page change is still running does nothing.
			if (isBusy)
			{
				return;
			}

			isBusy = true;

			//Oculta el teclado virtual a la fuerza
			OcultaTeclado();

			List<RegistroDatosElemento> resultado;
			var validado = false;
			var mensajeLog = string.Empty;
			try
			{
				// An exception during validation is logged, and the page is then treated as not
				// valid.
				validado = ValidaRespuestas(out mensajeLog);
			}
			catch (Exception ex)
			{
				Android.Util.Log.Error("QuestionActivity.NavegacionAdelante", "{0}", ex);
			}

			//éValida las respuestas recibidas?
			if (validado)
			{
				// Answers are applied only when collecting them also succeeds; if it fails, the
				// page stays as it is with no message.
				if (ObtenerRespuestas(out resultado))
				{
					// Para cada una de las respuestas las notifica al formato
					foreach (var datos in resultado)
					{
						// Each answer goes into registro and is notified to the form, and the page
						// kind is read only after all of them are applied.
						registro.UpdateRegistroDatos(datos);
						formato.NotificaRespuesta(datos);
					}

					currentPagina = formato.GetPagina();

					SetUpPage();
					if (currentPagina == Pagina.Final || currentPagina == Pagina.Derivada)
					{
						// On Final or Derivada, a set PantallaEnvio flag in the device settings
						// sends the data at once; otherwise a confirm dialog asks first.
						if (((ParamConfirmaciones)GlobalCache.Instance.DispositivoConfiguraciones).HasFlag(ParamConfirmaciones.PantallaEnvio))
						{
							EnviarInformacion();
						}
						else
						{
							dlgAlert = new AlertDialog.Builder(this).Create();
							View customView = LayoutInflater.Inflate(Resource.Layout.EnviarForm, null);
							dlgAlert.SetView(customView);
							var btnAceptar = customView.FindViewById<Button>(Resource.Id.btnAceptar);
							var btnCancelar = customView.FindViewById<Button>(Resource.Id.btnCancelar);
							dlgAlert.SetTitle("Enviar Datos");
							btnAceptar.Click += BtnAceptar_Click;
							btnCancelar.Click += BtnCancelar_Click;
							dlgAlert.Show();
						}
					}
					else
					{
						// Any other page moves forward: Next advances the form, the new elements
						// and page kind are read, a draft is saved, then the screen is rebuilt and
						// saved answers restored.
						System.GC.Collect(0);
						formato.Next(formato.Id);
						currentElementos = formato.CurrentElementos;
						currentPagina = formato.GetPagina();
						GuardarDraft();

						SetUpPage();
						DisplayElementos(currentElementos);
						SetRespuestas();
					}
				}
			}
			else
			{
				// A length-rule message takes priority over the generic pending-question text.
				if (mensajeLog.Length > 0)
				{
					Toast.MakeText(this, mensajeLog, ToastLength.Short).Show();
				}
				else
				{
					Toast.MakeText(this, "Favor de contestar la pregunta: " + TextPreguntasPendientes, ToastLength.Short).Show();
				}
			}

			isBusy = false;
		}

		private void BtnAceptar_Click(object sender, EventArgs e)
		{
			// Confirming the send dialog closes it and starts the same send path used when no
			// confirmation is required.
			dlgAlert.Dismiss();
			EnviarInformacion();
		}

		private void BtnCancelar_Click(object sender, EventArgs e)
		{

			dlgAlert.Dismiss();
		}

		private void BtnSalirFormato_Click(object sender, EventArgs e)
		{
			// Accepting the exit dialog closes the activity; no draft or record is written here.
			Finish();
		}

		private void BtnCancelarFormato_Click(object sender, EventArgs e)
		{

			dlgAlert.Dismiss();
		}

		/// <summary>
		///     Navega hacia atrás
		/// </summary>
		/// <param name="sender">Objeto que inicia el evento</param>
		/// <param name="e">Parámetros del evento</param>
		private void NavegacionAtras(object sender, EventArgs e)
		{
			if (isBusy)
			{
				return;
			}

			isBusy = true;

			// éOcultar el teclado?
			OcultaTeclado();

			// Going back doesn't validate or store the current page's answers. The form steps back
			// and the previous page is rebuilt from registro.
			formato.Back(formato.Id);
			currentPagina = formato.GetPagina();
			currentElementos = formato.CurrentElementos;
			SetUpPage();
			DisplayElementos(currentElementos);
			SetRespuestas();

			isBusy = false;
		}

		/// <summary>
		///     Lanza el proceso de envío del formato
		/// </summary>
		private void EnviarInformacion()
		{
			// The draft is saved and the OK result intent set before the completeness check, so
			// both happen even when the form turns out to be incomplete.
			GuardarDraft();
			EnviaDatosFormato();

			RunOnUiThread(() => { progress = ProgressDialog.Show(this, GetString(Resource.String.enviarinfo), GetString(Resource.String.mensajeGenerico), true); });
			// Next is hidden while sending so the send can't be started twice.
			_btnNext.Visibility = ViewStates.Invisible;

			// Only a record that ValidaTerminado accepts is stamped with an end time and finished
			// status and inserted in the background. Otherwise the dialog is dismissed and Next
			// shown again.
			if (registro.ValidaTerminado(formato))
			{
				registro.FechaFin = DateTime.Now;
				registro.Estatus = (int)RegistroDatosEstatus.Terminada;
				if (!_backgroundWorker.IsBusy)
					_backgroundWorker.RunWorkerAsync();
			}
			else
			{
				Toast.MakeText(this, GetString(Resource.String.formatonopuedesguardar), ToastLength.Short).Show();
				progress.Dismiss();
				_btnNext.Visibility = ViewStates.Visible;
			}
		}

		/// <summary>
		///     Captura el evento cuando regreso de hacer una foto
		/// </summary>
		/// <param name="requestCode">Código del requerimiento de cámara fotográfica</param>
		/// <param name="resultCode">Resultado de ejecutar el evento</param>
		/// <param name="data">Datos entregados por el evento, especialmente cuando se recibe de vuelta de una imagen.</param>
		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);

			// The answer entry of the question that launched the capture, found through the shared
			// CurrentFelementoDraw; its GPS is refreshed on every accepted result.
			var currentRespuesta = registro.GetRegistroDatos(DataStore.Instance.CurrentFelementoDraw.Id);
			if (requestCode == TakePictureRequestCode && resultCode != Result.Canceled)
			{
				// Agrega la foto a la lista de archivos
				var artusItem = new RegistroArchivo();
				// On API level 24 and above, a path containing "imx" loses its first four
				// characters and gets the external storage root in front; e.g. "/imx/DCIM/a.jpg"
				// becomes "<root>/DCIM/a.jpg".
				if ((int)Build.VERSION.SdkInt >= 24)
				{
					var path = DataStore.Instance.PictureFileUri.EncodedPath;
					if (path.Contains("imx"))
					{
						path = path.Remove(0, 4);
						path = Android.OS.Environment.ExternalStorageDirectory?.ToString() + path;
					}
					artusItem.RutaArchivo = path;
					artusItem.IdTipoImagen = (int)Midazo.WMobile.TipoImagen.FotoArchivo;
					artusItem.RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado);
					currentRespuesta.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);
				}
				else
				{
					artusItem.RutaArchivo = DataStore.Instance.PictureFileUri.EncodedPath;
					artusItem.IdTipoImagen = (int)Midazo.WMobile.TipoImagen.FotoArchivo;
					artusItem.RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado);
					currentRespuesta.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);
				}

				// Lo agrega a la lista del adapter
				adapter.AddArchivos(artusItem);

				// A media scan broadcast for the picture uri lets other apps see the new file.
				var mediaScanIntent = new Intent("android.intent.action.MEDIA_SCANNER_SCAN_FILE");
				mediaScanIntent.SetData(DataStore.Instance.PictureFileUri);
				SendBroadcast(mediaScanIntent);
			}
			else if (requestCode == TakePictureOCRRequestCode && resultCode != Result.Canceled)
			{
				var artusItem = new RegistroArchivo();
				// The same path as a photo's: on API 24 and above the "imx" content uri is turned
				// back into the file under external storage.
				var path = DataStore.Instance.PictureFileUri.EncodedPath;
				if ((int)Build.VERSION.SdkInt >= 24 && path.Contains("imx"))
				{
					path = Android.OS.Environment.ExternalStorageDirectory?.ToString() + path.Remove(0, 4);
				}
				using (Bitmap bitmap = MediaStore.Images.Media.GetBitmap(ContentResolver, DataStore.Instance.PictureFileUri))
				{
					artusItem.RutaArchivo = path;
					artusItem.IdTipoImagen = (int)Midazo.WMobile.TipoImagen.FotoArchivo;
					artusItem.RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado);
					currentRespuesta.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);
					bitmap.Dispose();
				}

				// Lo agrega a la lista del adapter
				adapter.AddArchivosOCR(artusItem);

				var mediaScanIntent =
					new Intent("android.intent.action.MEDIA_SCANNER_SCAN_FILE");
				mediaScanIntent.SetData(DataStore.Instance.PictureFileUri);
				SendBroadcast(mediaScanIntent);

				// Iniciar OCR
				StartOCR(path);
			}
			else if (requestCode == TakePictureGalleryRequestcode && resultCode != Result.Canceled)
			{
				string mediaPath = null;

				// Obtiene la información acerca de la imagen
				var projection = new[] { MediaStore.Video.IVideoColumns.Data };
				// Gallery result: the file path is read from the data column of the returned uri.
				// If the cursor is null, mediaPath stays null and the entry is added with that
				// null path.
				using (ICursor cursor = ManagedQuery(data.Data, projection, null, null, null))
				{
					if (cursor != null)
					{
						var columnIndex = cursor.GetColumnIndexOrThrow(MediaStore.Images.ImageColumns.Data);
						cursor.MoveToFirst();
						mediaPath = cursor.GetString(columnIndex);
					}
				}

				// Crea un VELRENIAMedia art y lo almacena en la respuesta actual
				var artu = new RegistroArchivo();
				artu.RutaArchivo = mediaPath;
				artu.IdTipoImagen = (int)Midazo.WMobile.TipoImagen.FotoArchivo;
				artu.RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado);

				currentRespuesta.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);
				// Lo agrega a la lista de archivos
				adapter.AddArchivos(artu);
			}
			else if (requestCode == ReceiveStringOCRRequestedCode && resultCode != Result.Canceled)
			{
				// OCR text arrives as the returned intent's data string and goes to the adapter.
				adapter.SetOCRText(data.DataString);
			}
		}

		/// <summary>
		///     Método que inicia el reconocimiento óptico del texto en la imagen
		/// </summary>
		/// <param name="path">Ruta donde se encuentra la imagen a reconocer</param>
		public void StartOCR(string path)
		{
			try
			{
				// Looks up a launch intent for the external OCR package. When none is installed
				// the exception is caught and a toast says OCR is required.
				var appOCR =
					PackageManager.GetLaunchIntentForPackage("edu.sfsu.cs.orange.ocr");

				if (appOCR == null)
					throw new PackageManager.NameNotFoundException();

				appOCR.AddCategory(Intent.CategoryLauncher);
				// Flags are cleared and the image path goes in the "path" extra; the answer comes
				// back under ReceiveStringOCRRequestedCode.
				appOCR.SetFlags(0);

				// Envia los eventos de inicio al reconocedor, procesa y obtiene una respuesta de vuleta, 
				// la procesa en la función OnActivityResult
				appOCR.PutExtra("path", path);
				StartActivityForResult(appOCR, ReceiveStringOCRRequestedCode);
			}
			catch (Exception e)
			{
				Toast.MakeText(this, GetString(Resource.String.requiereocr),
					ToastLength.Short).Show();
			}
		}

		/// <summary>
		///     Inicializa el BackGroundWorker
		/// </summary>
		private void CrearBackGroundWorker()
		{
			// DoWork does the insert on a worker thread, and the completion handler receives its
			// result.
			_backgroundWorker = new BackgroundWorker();
			_backgroundWorker.DoWork += back_DoWork;
			_backgroundWorker.RunWorkerCompleted += back_RunWorkerCompleted;
		}

		/// <summary>
		///     Método que inserta de forma recursiva en bases de datos
		/// </summary>
		/// <param name="sender">Emisor del evento</param>
		/// <param name="e">Parámetros del evento</param>
		private void back_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs on the worker thread: a new manager opens its own connection and inserts the
			// whole record with InsertarRecursivo, and the result is handed to the completion
			// handler through e.Result.
			RegistroDatosManager registroManager = new RegistroDatosManager(ConnectionStringManager.GetConnectionString());

			Android.Util.Log.Info("REGISTRO_DATOS", "--------------INICIO DE INSERCIÓN RECURSIVA");
			var resultado = registroManager.InsertarRecursivo(registro);
			e.Result = resultado;
			Android.Util.Log.Info("REGISTRO_DATOS", "--------------FIN DE INSERCIÓN RECURSIVA");
		}

		public override void Finish()
		{
			// A full garbage collection follows every finish.
			base.Finish();
			GC.Collect();
		}

		private void EnviaDatosFormato()
		{
			// Sets an OK result with route element id, form id and form key for the calling
			// activity. The activity itself stays open.
			int idrutaElemento = DataStore.Instance.CurrentRegistroDatos.IdRutaElemento;
			var returnIntent = new Intent(this, typeof(ItinerariosGuiadosMainActivity));
			returnIntent.PutExtra("idRutaElemento", idrutaElemento);
			returnIntent.PutExtra("idFormato", formato.Id);
			returnIntent.PutExtra("claveFormato", formato.Clave);
			SetResult(Result.Ok, returnIntent);
		}

		public bool DetectNetwork()
		{
			var isOnline = false;

			// Returns true only when an active connection exists and the Wi-Fi or mobile network
			// reports Connected; any other transport gives false.
			var connectivityManager =
				(ConnectivityManager)GetSystemService(ConnectivityService);
			NetworkInfo activeConnection = connectivityManager.ActiveNetworkInfo;

			if (activeConnection != null && activeConnection.IsConnected)
			{
				NetworkInfo wifiNetworkInfo = connectivityManager.GetNetworkInfo(ConnectivityType.Wifi);
				isOnline |= wifiNetworkInfo != null && wifiNetworkInfo.GetState() == NetworkInfo.State.Connected;

				NetworkInfo mobileMobileInfo = connectivityManager.GetNetworkInfo(ConnectivityType.Mobile);
				isOnline |= mobileMobileInfo != null && mobileMobileInfo.GetState() == NetworkInfo.State.Connected;
			}

			return isOnline;
		}

		public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
		{
			// The Back key is consumed and a confirm dialog is shown: accepting finishes the
			// activity and cancelling dismisses the dialog. dlgAlert is replaced, so it always
			// refers to the most recent dialog.
			if (keyCode == Keycode.Back)
			{
				dlgAlert = new AlertDialog.Builder(this).Create();
				View customView = LayoutInflater.Inflate(Resource.Layout.SalirFormato, null);
				dlgAlert.SetView(customView);
				var btnAceptar = customView.FindViewById<Button>(Resource.Id.btnAceptar);
				var btnCancelar = customView.FindViewById<Button>(Resource.Id.btnCancelar);
				dlgAlert.SetTitle("Salir");
				btnAceptar.Click += BtnSalirFormato_Click;
				btnCancelar.Click += BtnCancelarFormato_Click;
				dlgAlert.Show();
				return true;
			}
			return base.OnKeyDown(keyCode, e);
		}

		/// <summary>
		///     Obtiene la cadena que representa este tipo de validación
		/// </summary>
		/// <returns>Cadena representativa de esta validación</returns>
		private string GetString(ValidacionTipo validacionTipo)
		{
			// Overloads the framework GetString by parameter type and maps each validation type to
			// its localized operator text. A value not listed returns an empty string.
			string validacionString = string.Empty;
			switch (validacionTipo)
			{
				case ValidacionTipo.Ninguna:
					validacionString = GetString(Resource.String.ninguna);
					break;
				case ValidacionTipo.Mayor:
					validacionString = GetString(Resource.String.mayor);
					break;
				case ValidacionTipo.Igual:
					validacionString = GetString(Resource.String.igual);
					break;
				case ValidacionTipo.Menor:
					validacionString = GetString(Resource.String.menor);
					break;
				case ValidacionTipo.MenorIgual:
					validacionString = GetString(Resource.String.menorIgual);
					break;
				case ValidacionTipo.MayorIgual:
					validacionString = GetString(Resource.String.mayorIgual);
					break;
			}

			return validacionString;
		}

		/// <summary>
		///     Método que oculta el teclado
		/// </summary>
		private void OcultaTeclado()
		{
			// Any failure, such as no view having focus, is swallowed so navigation goes on.
			try
			{
				var imm =
					(InputMethodManager)GetSystemService(
						InputMethodService);
				imm.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
			}
			catch
			{
			}
		}

		/// <summary>
		///     Manejador de evento que despliega el formuarlo GPS de domicilio
		/// </summary>
		public void OpenDomicilio(TextView tx, DisplayElemento dp)
		{
			// The address dialog gets the text view and question it fills.
			var fragmentTransaction = SupportFragmentManager.BeginTransaction();
			var domicilio = new GPSDomicilioDialog(tx, dp);
			domicilio.Show(fragmentTransaction, "GPSDomicilio_dialog");
		}

		/// <summary>
		///     Manejador de evento que despliega el diálogo de autorrellenado
		/// </summary>
		public void OpenAutoRellenado(EditText tx, DisplayElemento dp)
		{
			// A disabled text field doesn't open the autofill dialog.
			if (!tx.Enabled) return;
			var fragmentTransaction = SupportFragmentManager.BeginTransaction();
			var autoRellenado = new AutoRellenadoDialog(tx, dp);
			autoRellenado.Show(fragmentTransaction, "AutoRellenado_dialog");
		}

		/// <summary>
		///     Manejador de evento que despliega el diálogo de evidencia
		/// </summary>
		public void OpenEvidencia(EvidenciaTipo tipo, string path)
		{
			// The evidence dialog reports back through GuardarEvidencia, since this activity
			// implements its callback interface.
			var fragmentTransaction = SupportFragmentManager.BeginTransaction();
			var evidencia = new EvidenciaDialog(this, tipo, path);
			evidencia.Show(fragmentTransaction, "Evidencia_dialog");
		}

		public void OpenLienzo(QuestionActivity ctx)
		{
			// The drawing dialog gets this activity, which receives the saved drawing path through
			// agregarArchivo.
			var fragmentTransaction = SupportFragmentManager.BeginTransaction();
			var trazo = new TrazoDialog(ctx);
			trazo.Show(fragmentTransaction, "Trazo_dialog");
		}

		public void agregarArchivo(string path)
		{
			// Called with a saved drawing path and stored as a trace image for the question in
			// CurrentFelementoDraw.
			var currentRespuesta = registro.GetRegistroDatos(
					DataStore.Instance.CurrentFelementoDraw.Id);

			var artusItem = new RegistroArchivo();

			artusItem.RutaArchivo = path;
			artusItem.IdTipoImagen = (int)Midazo.WMobile.TipoImagen.Trazo;
			artusItem.RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado);
			currentRespuesta.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);

			adapter.AddArchivos(artusItem);
		}

		private double calcAuto(DisplayElemento displayElemento)
		{
			// An empty formula gives 0 without evaluation. Otherwise the formula is parsed against
			// all current answers and the ids of the shared current form's active elements, and a
			// failed parse leaves 0.
			double dResult = 0;
			FormatoElemento fElemento = displayElemento.FElemento;
			string dFormula = fElemento.ExpresionAutocalculado;

			if (string.IsNullOrEmpty(dFormula))
			{
				return dResult;
			}
			Formato frmt = DataStore.Instance.CurrentFormato;
			Parser p = new Parser(dFormula);
			List<int> activeElements = frmt.GetElementosActivos().Select(z => z.Id).ToList();
			p.SetRespuestas(registro.Elementos);
			p.SetItemsActivos(activeElements);
			p.FormatoActual = frmt;
			p.Parse();
			if (p.IsSuccessful)
			{
				dResult = p.Resultado;
				Android.Util.Log.Info("PARSE SUCESS SET RESPUESTA", string.Format("Evaluar {0} Resultado {1}", dFormula, dResult));
			}
			// The result is written to registro and notified to the form only when the question is
			// marked answered; it is returned either way.
			var registroDatosElemento = new RegistroDatosElemento();
			registroDatosElemento.IdFormatoElemento = fElemento.Id;

			if (displayElemento.Contestada)
			{
				registroDatosElemento.ValorNumerico = dResult;
				registroDatosElemento.ValorRespuesta = 1;
			}
			registroDatosElemento.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);

			if (displayElemento.Contestada)
			{
				registro.UpdateRegistroDatos(registroDatosElemento);
				frmt.NotificaRespuesta(registroDatosElemento);
			}
			return dResult;
		}

		public void GuardarEvidencia(bool resultado, TipoImagen tipo)
		{
			// Called back from the evidence dialog, and a false result adds nothing. The path is
			// PictureFileUri's encoded path, without the rewrite done in OnActivityResult.
			var currentRespuesta = registro.GetRegistroDatos(DataStore.Instance.CurrentFelementoDraw.Id);

			if (resultado)
			{
				// Agrega la foto a la lista de archivos
				var artusItem = new RegistroArchivo();

				artusItem.RutaArchivo = DataStore.Instance.PictureFileUri.EncodedPath;
				artusItem.IdTipoImagen = (int)tipo;
				artusItem.RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado);
				currentRespuesta.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);

				// Lo agrega a la lista del adapter
				adapter.AddArchivos(artusItem);
			}
		}

		private void GuardarDraft()
		{
			// Only records with a positive IdRutaElementoFormato get a draft, so records created
			// by OpenNewFormat, which use -1, are skipped.
			if (registro.IdRutaElementoFormato > 0)
			{
				try
				{
					// The old file is deleted first because FileMode.CreateNew throws when the
					// file already exists.
					EliminaDraft();
					Draft draft = new Draft
					{
						formatoSeleccionado = formato,
						registroDatosSeleccionado = registro
					};

					// Form and record are written together as one indented JSON object.
					using (FileStream fs = File.Open(filename, FileMode.CreateNew))
					{
						using (StreamWriter sw = new StreamWriter(fs))
						{
							using (JsonWriter jw = new JsonTextWriter(sw))
							{
								jw.Formatting = Formatting.Indented;
								JsonSerializer serializer = new JsonSerializer();
								serializer.Serialize(jw, draft);
							}
						}
					}
				}
				catch (Exception ex)
				{
					// A failed write is only printed to the console, and the page change goes on.
					Console.WriteLine(ex.Message);
				}
			}
		}

		private void EliminaDraft()
		{
			if (File.Exists(filename))
			{
				File.Delete(filename);
			}
		}

		private void RefreshImageFiles()
		{
			// On API level 14 and above the media scanner is asked to scan the external storage
			// root; below that a media-mounted broadcast is sent for it.
			if (int.Parse(Build.VERSION.SdkInt.ToString()) >= 14)
			{
				MediaScannerConnection.ScanFile(this, new string[] { Android.OS.Environment.ExternalStorageDirectory.AbsolutePath.ToString() }, null, null);
			}
			else
			{
				SendBroadcast(new Intent(Intent.ActionMediaMounted, Uri.Parse("file://" + Android.OS.Environment.ExternalStorageDirectory.AbsolutePath.ToString())));
			}
		}

		public void OpenNewFormat(int formatIdToOpen, int idFormatoElemento)
		{
			// The current form is switched only when a positive id is given.
			Services serv = new Services(ApplicationContext);

			if (formatIdToOpen > 0)
			{
				serv.SwithCurrentFormato(formatIdToOpen);
			}

			// A new empty record tied to the current route element and the launching question;
			// IdRutaElementoFormato -1 keeps GuardarDraft from writing a draft for it.
			registro = new RegistroDatos
			{
				IdRutaElementoFormato = -1,
				IdRutaElemento = DataStore.Instance.RutaElemento.Id,
				RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado),
				FechaCreacion = DateTime.Now,
				IdFormato = formatIdToOpen,
				FechaInicio = DateTime.Now,
				IdFormatoElemento = idFormatoElemento
			};

			// The new activity picks this record up in OnCreateWrapper, then this one closes.
			DataStore.Instance.CurrentRegistroDatos = registro;
			StartActivity(typeof(QuestionActivity));
			Finish();
		}
	}
}
