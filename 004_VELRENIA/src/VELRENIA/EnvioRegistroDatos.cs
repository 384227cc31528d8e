/*
 * Shows the progress of sending captured data to the server inside the host send activity. The
 * fragment subscribes to events of the sync manager held in GlobalCache, then starts either a
 * general sync or a single RegistroDatos queued on the thread pool. The manager raises events from
 * that background work, and the handlers post text and ok/stop icons back to the UI thread.
 * Leaving through the activity's back button removes every handler before finishing, because the
 * manager is shared and outlives this fragment.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using VELRENIA.Business;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Envio.Cobranza;
using VELRENIA.Clases.Rutas;
using VELRENIA.Clases;
namespace VELRENIA
{
	[Activity(Label = "EnvioGestion")]
	public partial class EnvioRegistroDatos : Android.Support.V4.App.Fragment
	{
		/// <summary>
		/// Record id used only when the sync type is not General; a general sync ignores it.
		/// </summary>
		private readonly int _IdEnviar;
		private RegistroDatos gestionEnviar;
		private EnvioBaseActivity activity;
		private SyncRegistroDatos servicio;
		private Drawable imageOk;
		private Drawable imageNo;
		public ImageView webService;
		public ImageView catalogos;
		public ImageView cargaDatos;
		public ImageView registro;
		public ImageView archivos;
		public ImageView idSistema;
		public ImageView folioLocal;
		private TextView labelImage;
		private TextView labelFolioLocal;
		private TextView labelNumeroFolio;
		private TextView labelProgresoGeneral;
		private List<CuentaPlantilla> _PlantillasDisponibles;
		/// <summary>
		/// Chooses in OnCreateView between StartGeneralSync and a single-record StartEnvio.
		/// </summary>
		private readonly SyncType _Type;
		private bool _PrintAllowed;
		private bool enablePrint;
		private bool enableBack;
		private Cuenta cuenta;
		private RutaElemento rElemento;
		private View v;

		public EnvioRegistroDatos(SyncType type, int idEnviar)
		{
			_Type = type;
			_IdEnviar = idEnviar;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			
			v = inflater.Inflate(Resource.Layout.EnvioGestion, container, false);

			// Must run first, because it sets activity, servicio and the views that
			// RegisterEvents, LoadImages and both start calls use.
			screenControl();
			// Handlers are attached before any work starts, so no early progress event is missed.
			RegisterEvents();
			LoadImages();
			enableBack = _PrintAllowed;

			if (_Type == SyncType.General)
			{
				StartGeneralSync();
			}
			else
			{
				StartEnvio(_IdEnviar);
			}



			return v;

		}

		public void screenControl()
		{
			// The cast requires the host to be an EnvioBaseActivity; any other host throws
			// InvalidCastException here.
			activity = (EnvioBaseActivity)Activity;
			// The manager is a shared instance, so handlers added to it stay attached until
			// UnRegisterEvents removes them.
			servicio = GlobalCache.Instance.SyncRegistroManager;
			activity.back.Click += menuItemSalir_Click;

			webService = v.FindViewById<ImageView>(Resource.Id.imgWebService);
			catalogos = v.FindViewById<ImageView>(Resource.Id.imgCatalogos);
			cargaDatos = v.FindViewById<ImageView>(Resource.Id.imgCargaDatos);
			registro = v.FindViewById<ImageView>(Resource.Id.imgRegistro);
			archivos = v.FindViewById<ImageView>(Resource.Id.imgArchivos);
			labelImage = v.FindViewById<TextView>(Resource.Id.textImage);
			labelFolioLocal = v.FindViewById<TextView>(Resource.Id.labelFolioLocal);
			labelNumeroFolio = v.FindViewById<TextView>(Resource.Id.textNoFolio);
			labelProgresoGeneral = v.FindViewById<TextView>(Resource.Id.labelProgresoGeneral);
		}

		/// <summary>
		/// Resets the per-record indicators between records of a general sync: hides all five step
		/// icons, shows the waiting text and blanks the server folio.
		/// </summary>
		private void ClearBoxes()
		{
			webService.Visibility = ViewStates.Gone;
			catalogos.Visibility = ViewStates.Gone;
			cargaDatos.Visibility = ViewStates.Gone;
			registro.Visibility = ViewStates.Gone;
			archivos.Visibility = ViewStates.Gone;
			labelImage.Text = activity.Resources.GetString(Resource.String.Espera);
			labelNumeroFolio.Text = string.Empty;
		}

		private void LoadImages()
		{
			imageOk = activity.Resources.GetDrawable(Resource.Drawable.ok);
			imageNo = activity.Resources.GetDrawable(Resource.Drawable.stop);
			
		}

		/// <summary>
		/// Handlers come off the shared manager before the activity finishes, so events from a send
		/// still running cannot reach this fragment's views.
		/// </summary>
		private void menuItemSalir_Click(object sender, EventArgs e)
		{
			UnRegisterEvents();

			if (imageNo != null)
			{
				imageNo = null;
			}
			if (imageOk != null)
			{
				imageOk = null;
			}

			activity.Finish();
		}

		private void RegisterEvents()
		{
			servicio.OnProgressReported += servicio_OnProgressReported;
			servicio.OnFileProgressReported += servicio_OnFileProgressReported;
			servicio.OnIdReceived += servicio_OnIdReceived;
			servicio.OnColorChanged += servicio_OnColorReceived;
			servicio.OnEstatusChanged += servicio_OnEstatusChanged;
			servicio.OnGeneralProgress += servicio_OnGeneralProgress;
		}

		private void servicio_OnColorReceived(int color, int idRutaElemento)
		{
			Midazo.Mobile.Business.DataStore.Instance.CurrentRuta.UpdateColor(color, idRutaElemento);
		}

		private void servicio_OnDone()
		{
		}

		private void servicio_OnEstatusChanged(int estatus, int idRutaElemento)
		{
			Midazo.Mobile.Business.DataStore.Instance.CurrentRuta.UpdateEstatus(estatus, idRutaElemento);
		}

		private void servicio_OnFileProgressReported(int cuenta, int total)
		{
			// Raised from the background send, so the label change is posted to the UI thread; for
			// example, 3 of 8 files shows "Imagenes: 3/8".
			activity.RunOnUiThread(() =>
			{
				var text = string.Format("{2}: {0}/{1}", cuenta, total, "Imagenes");
				labelImage.Text = text;
			});
		}

		private void servicio_OnGeneralProgress(object sender, SyncGeneralProgressEventArgs fe)
		{
			activity.RunOnUiThread(() =>
			{
				var text = string.Format("{2}: {0}/{1}", fe.Cuenta, fe.Total, activity.Resources.GetString(Resource.String.Cuenta));
				labelProgresoGeneral.Text = text;
			});

			// While records remain, for example 2 of 5, the step icons are reset for the next
			// record; at 5 of 5 the last record's icons stay visible.
			if (fe.Cuenta != fe.Total)
			{
				activity.RunOnUiThread(() =>
				{
					ClearBoxes();
				});
			}
			
		}

		private void servicio_OnIdReceived(int id)
		{
			activity.RunOnUiThread(() =>
			{
				var text = string.Format("{0}: {1}", activity.Resources.GetString(Resource.String.Folio), id);
				labelNumeroFolio.Text = text;
			});
		}

		private void servicio_OnProgressReported(EstadoEnvio status, Midazo.WMobile.Estado estado)
		{
			activity.RunOnUiThread(() => SetImages(status, estado));
		}

		/// <summary>
		/// Each step maps to one icon. Estado Ok shows the ok drawable and any other value shows
		/// the stop drawable, then the icon is made visible. Statuses not listed change nothing.
		/// </summary>
		private void SetImages(EstadoEnvio status, Midazo.WMobile.Estado estado)
		{
			switch (status)
			{
				case EstadoEnvio.WebServicePing:
					webService.SetImageDrawable(estado == Midazo.WMobile.Estado.Ok ? imageOk : imageNo);
					webService.Visibility = ViewStates.Visible;
					break;
				case EstadoEnvio.WebServiceVersionCatalogos:
					catalogos.SetImageDrawable(estado == Midazo.WMobile.Estado.Ok ? imageOk : imageNo);
					catalogos.Visibility = ViewStates.Visible;
					break;
				case EstadoEnvio.WebServiceEnviarCuenta:
					cargaDatos.SetImageDrawable(estado == Midazo.WMobile.Estado.Ok ? imageOk : imageNo);
					cargaDatos.Visibility = ViewStates.Visible;
					break;
				case EstadoEnvio.WebServiceEnviarRegistro:
					registro.SetImageDrawable(estado == Midazo.WMobile.Estado.Ok ? imageOk : imageNo);
					registro.Visibility = ViewStates.Visible;
					break;
				case EstadoEnvio.WebServiceEnviarImagen:
					archivos.SetImageDrawable(estado == Midazo.WMobile.Estado.Ok ? imageOk : imageNo);
					archivos.Visibility = ViewStates.Visible;
					break;

			}
		}

		private void StartEnvio(int idEnviar)
		{
			// Wraps the id in a RegistroDatos that has only Id set, then follows the same path as
			// a full record.
			StartEnvio(new RegistroDatos { Id = idEnviar });
		}

		private void UnRegisterEvents()
		{
			servicio.OnProgressReported -= servicio_OnProgressReported;
			servicio.OnFileProgressReported -= servicio_OnFileProgressReported;
			servicio.OnIdReceived -= servicio_OnIdReceived;
			servicio.OnColorChanged -= servicio_OnColorReceived;
			servicio.OnEstatusChanged -= servicio_OnEstatusChanged;
			servicio.OnGeneralProgress -= servicio_OnGeneralProgress;
		}

		internal void StartEnvio(RegistroDatos registroDatos)
		{
			enableBack = true;

			gestionEnviar = registroDatos;
			// Show Guid

			var guid = registroDatos.UniqueId.ToString("N");
			// "N" formatting gives 32 hex digits without hyphens, and the label keeps the last 10,
			// which is Substring(22, 10).
			labelFolioLocal.Text = string.Format("{0}: {1}", activity.Resources.GetString(Resource.String.Folio), guid.Substring(guid.Length - 10, 10));

			// Accion and IsOnWiFi are set on the shared manager before the work is queued, so they
			// are already in place when Enviar starts on a pool thread.
			servicio.Accion = LogAccion.Enviar;
			servicio.IsOnWiFi = activity.DetectNetwork();

			// Enviar runs on a thread pool thread with the record as its state argument. Progress
			// comes back only through the events registered earlier.
			ThreadPool.QueueUserWorkItem(servicio.Enviar, registroDatos);
		}
	}
}
