/*
 * Hosts the special-format flow for one route element. It loads the element from the id passed in
 * the intent, then swaps fragments in a single container to pick a format, filter it by search or
 * by combos, and list the answered items. CurrentTipoFragment records which fragment is shown and
 * drives back navigation, while LastTipoFragment decides where the answered list returns. Opening
 * a question puts the format, the route element and a new or draft RegistroDatos into DataStore
 * before starting QuestionActivity. Drafts are JSON files under the public Downloads folder, named
 * by route-element-format id.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common.Apis;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Midazo.Mobile;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases;
using Midazo.Mobile.Business.Clases.Drafts;
using VELRENIA.Clases;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;
using VELRENIA.FormatosEspeciales.Fragments;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VELRENIA
{
	[Activity(Label = "VELRENIA", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@android:style/Theme.NoTitleBar")]
	public class FormatosEspecialesActivity : FragmentActivity
	{
		public ProgressDialog progressDialog;
		public Formato CurrentFormato { get; set; }
		public RutaElemento CurrentRutaElemento { get; set; }
		public Android.Support.V4.App.Fragment CurrentFragment { get; set; }
		public FormatoEspecialFragment CurrentTipoFragment { get; set; }
		public FormatoEspecialFragment LastTipoFragment { get; set; }
		public RutaElementoFormato CurrentRutaElementoFormato { get; set; }
		public List<string> ComboFiltros { get; set; }
		public TextView TxtTitle { get; set; }

		public FormatosEspecialesActivity()
		{

		}

		/// <summary>
		/// Only sets CurrentRutaElemento; OnCreate then overwrites it with the element loaded from
		/// the intent id.
		/// </summary>
		public FormatosEspecialesActivity(RutaElemento currentRutaElemento)
		{
			CurrentRutaElemento = currentRutaElemento;
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.FormatosEspeciales);

			// -1 is the fallback when the intent carries no id, and it is passed to Load
			// unchanged.
			var idRutaElemento = Intent.GetIntExtra("IdRutaElemento", -1);

			var mr = new RutaElementoManager(ConnectionStringManager.GetConnectionString());
			CurrentRutaElemento = mr.Load(idRutaElemento);

			// Created once and reused by ShowLoadingDialog and HideLoadingDialog. It cannot be
			// dismissed with back or by touching outside it.
			progressDialog = new ProgressDialog(this);
			progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
			progressDialog.SetCancelable(false);
			progressDialog.SetMessage("Espere un momento...");
			progressDialog.SetCanceledOnTouchOutside(false);

			ScreenControl();

			// Starts at format selection, which also sets CurrentTipoFragment to Seleccionar.
			OpenSeleccionarFormato();
		}

		private void ScreenControl()
		{
			TxtTitle = FindViewById<TextView>(Resource.Id.txtTitle);
		}

		public override void OnBackPressed()
		{
			// Back moves up one level. The filters return to selection, and selection leaves the
			// activity. The answered list returns to whichever filter LastTipoFragment names, or
			// to selection otherwise.
			switch (CurrentTipoFragment)
			{
				case FormatoEspecialFragment.Buscar:
					OpenSeleccionarFormato();
					break;
				case FormatoEspecialFragment.Combos:
					OpenSeleccionarFormato();
					break;
				case FormatoEspecialFragment.Seleccionar:
					base.OnBackPressed();
					break;
				case FormatoEspecialFragment.Contestados:
					if (LastTipoFragment == FormatoEspecialFragment.Buscar)
					{
						OpenFiltroBuscar();
					}
					else if (LastTipoFragment == FormatoEspecialFragment.Combos)
					{
						OpenFiltroCombos();
					}
					else
					{
						OpenSeleccionarFormato();
					}
					break;
				default:
					base.OnBackPressed();
					break;
			}
		}

		public void SetTitle(string title)
		{
			TxtTitle.Text = title;
		}

		public void ShowToast(string message)
		{
			RunOnUiThread(() =>
			{
				Toast.MakeText(this, message, ToastLength.Short).Show();
			});
		}

		/// <summary>
		/// The message is set on the calling thread and only Show is posted to the UI thread. A
		/// null or whitespace message falls back to the default wait text.
		/// </summary>
		public void ShowLoadingDialog(string message)
		{
			if (!string.IsNullOrWhiteSpace(message))
			{
				progressDialog.SetMessage(message);
			}
			else
			{
				progressDialog.SetMessage("Espere un momento...");
			}
			RunOnUiThread(() =>
			{
				progressDialog.Show();
			});
		}

		public void HideLoadingDialog()
		{
			RunOnUiThread(() =>
			{
				// Hide keeps the dialog instance, so a later ShowLoadingDialog can show it again.
				progressDialog.Hide();
			});
		}

		public enum FormatoEspecialFragment
		{
			Seleccionar,
			Buscar,
			Combos,
			Contestados
		}

		/// <summary>
		/// Replace removes the previous fragment from the container and nothing is added to the
		/// back stack, so back navigation depends entirely on OnBackPressed and
		/// CurrentTipoFragment.
		/// </summary>
		public void OpenSeleccionarFormato()
		{
			var ft = SupportFragmentManager.BeginTransaction();
			var fragment = new SeleccionarFormatoFragment();
			CurrentFragment = fragment;
			CurrentTipoFragment = FormatoEspecialFragment.Seleccionar;
			ft.Replace(Resource.Id.primaryFragment, fragment);
			ft.Commit();
		}

		public void OpenFiltroBuscar()
		{
			// The filter fragments need a selected format. Without one, a toast is shown and the
			// fragment does not change.
			if (CurrentFormato == null)
			{
				ShowToast("Error al abrir filtro de buscar [CurrentFormato == null]");
				return;
			}

			var ft = SupportFragmentManager.BeginTransaction();
			var fragment = new FiltroBuscarFragment();
			CurrentFragment = fragment;
			CurrentTipoFragment = FormatoEspecialFragment.Buscar;
			ft.Replace(Resource.Id.primaryFragment, fragment);
			ft.Commit();
		}

		public void OpenFiltroCombos()
		{
			if (CurrentFormato == null)
			{
				ShowToast("Error al abrir filtro de combos [CurrentFormato == null]");
				return;
			}

			var ft = SupportFragmentManager.BeginTransaction();
			var fragment = new FiltroCombosFragment();
			CurrentFragment = fragment;
			CurrentTipoFragment = FormatoEspecialFragment.Combos;
			ft.Replace(Resource.Id.primaryFragment, fragment);
			ft.Commit();
		}

		public void OpenQuestionsActivity(RutaElementoFormato rf)
		{
			try
			{
				// The shared DataStore state must be in place before QuestionActivity starts,
				// since the new activity only receives the subtitle through the intent.
				DataStore.Instance.CurrentFormato = CurrentFormato;				
				DataStore.Instance.RutaElemento = CurrentRutaElemento;
				CurrentRutaElementoFormato = rf;
				RegistroDatos registroDatos = new RegistroDatos();

				//Valida si tiene un registro guardado
				if (rf.Id > 0)
				{
					string filename = ValidaDirectorio(rf.Id);
					Draft draft = ObtenerDraft(filename,rf.Id);
					DataStore.Instance.CurrentFormato = draft.formatoSeleccionado;
					registroDatos = draft.registroDatosSeleccionado;
				}
				else
				{		
					// A new record takes its ids from the chosen element-format, the route element
					// and the current format, with creation and start both stamped with the
					// current time.
					registroDatos = new RegistroDatos()
					{
						IdRutaElementoFormato = CurrentRutaElementoFormato.Id,
						IdRutaElemento = DataStore.Instance.RutaElemento.Id,
						RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado),
						FechaCreacion = DateTime.Now,
						IdFormato = DataStore.Instance.CurrentFormato.Id,
						FechaInicio = DateTime.Now
					};
				}

				DataStore.Instance.CurrentRegistroDatos = registroDatos;

				Intent i = new Intent(this, typeof(QuestionActivity));
				i.PutExtra("subtitle", rf.Descripcion);
				StartActivity(i);
			}
			catch (Exception ex)
			{
				// Any exception in this method is only logged, and the question screen is not
				// opened.
				Log.Error("Velrenia.FormatosEspecialesActivity", "{0}", ex);
			}
		}

		/// <summary>
		/// Returns the draft path, for example rf.Id 42 gives
		/// .../Download/VELRENIA_ARCHIVOS/DRAFTS/42.json.
		/// </summary>
		private String ValidaDirectorio(int idRutaElementoFormato)
		{
			string path = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads), "VELRENIA_ARCHIVOS/DRAFTS").AbsolutePath;
			string filename = Path.Combine(path, idRutaElementoFormato.ToString() + ".json");

			//verifica si ya existe el folder
			if ((int)Android.OS.Build.VERSION.SdkInt < 28)
			{
				if (!Directory.Exists(path)) Directory.CreateDirectory(path);
			}

			return filename;
		}

		private Draft ObtenerDraft(String filename, int idRutaElementoFormato)
		{
			Draft draft = new Draft();
			// A missing file and an unreadable file both end with a fresh record. Only the
			// missing-file case also calls SwithCurrentFormato before reading the current format.
			if (File.Exists(filename))
			{
				string json;
				using (StreamReader reader = new StreamReader(filename))
				{
					json = reader.ReadToEnd();
				}

				try
				{
					// The text is parsed to a JObject first and then read again as a Draft.
					// Invalid JSON or any failure while converting falls into the catch below.
					var j = JsonConvert.DeserializeObject<JObject>(json);
					draft = JsonConvert.DeserializeObject<Draft>(j.ToString());
				}
				catch (Exception)
				{
					draft.formatoSeleccionado = DataStore.Instance.CurrentFormato;
					draft.registroDatosSeleccionado = new RegistroDatos()
					{
						IdRutaElementoFormato = idRutaElementoFormato,
						IdRutaElemento = DataStore.Instance.RutaElemento.Id,
						RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado),
						FechaCreacion = DateTime.Now,
						IdFormato = DataStore.Instance.CurrentFormato.Id,
						FechaInicio = DateTime.Now
					};
				}
			}
			else
			{
				Services servicio = new Services(this.ApplicationContext);
				servicio.SwithCurrentFormato(DataStore.Instance.CurrentFormato.Id);
				draft.formatoSeleccionado = DataStore.Instance.CurrentFormato;
				draft.registroDatosSeleccionado = new RegistroDatos()
				{
					IdRutaElementoFormato = idRutaElementoFormato,
					IdRutaElemento = DataStore.Instance.RutaElemento.Id,
					RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado),
					FechaCreacion = DateTime.Now,
					IdFormato = DataStore.Instance.CurrentFormato.Id,
					FechaInicio = DateTime.Now
				};
			}
			return draft;
		}

		public void OpenContestadosFragment(List<RutaElementoFormato> items, string title)
		{
			var ft = SupportFragmentManager.BeginTransaction();
			var fragment = new ContestadosFragment(items, title);
			CurrentFragment = fragment;
			CurrentTipoFragment = FormatoEspecialFragment.Contestados;
			ft.Replace(Resource.Id.primaryFragment, fragment);
			ft.Commit();
		}

		/// <summary>
		/// Same as the two-argument overload, but passes showClave on to the fragment.
		/// </summary>
		public void OpenContestadosFragment(List<RutaElementoFormato> items, string title, bool showClave)
		{
			var ft = SupportFragmentManager.BeginTransaction();
			var fragment = new ContestadosFragment(items, title, showClave);
			CurrentFragment = fragment;
			CurrentTipoFragment = FormatoEspecialFragment.Contestados;
			ft.Replace(Resource.Id.primaryFragment, fragment);
			ft.Commit();
		}
	}
}
