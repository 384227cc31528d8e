/*
 * Dialog that starts DescargaElementoFormatoAsync when a network is connected and lets the user
 * cancel it. The dialog passes itself to the task twice, once as the activity's fragment and once
 * as ElementoFormatoInterfaz. SyncStart and the disabled sync button mark a running download;
 * DownloaderTermino clears both. ObtieneElementoFormato stores a list handed in through that
 * interface.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using VELRENIA.Clases.Rutas;
using VELRENIA.ItinerariosGuiados.AsyncTasks;
using VELRENIA.ItinerariosGuiados.Dialogs;
using VELRENIA.ItinerariosGuiados.Interfaces;

#endregion

namespace VELRENIA.ItinerariosGuiados.Dialogs
{
	public class DescargaDialogElementoFormato : DialogFragment, ElementoFormatoInterfaz
	{
		private View v;
		private ItinerariosGuiadosMainActivity atx;

		//id Ruta Elemento actividad
		private int idRutaElemento;
		private Button btnSync;
		private Button btnCancel;
        public TextView lbl_estatus;
        public ProgressBar progress;
        private DescargaElementoFormatoAsync Downloader;

        public ConnectivityManager connectivityManager;

		private bool SyncStart;
        private List<RutaElementoFormato> lista;

        public DescargaDialogElementoFormato() : base()
		{
		}

		public override View OnCreateView(LayoutInflater inflater,
				ViewGroup container,
				Bundle savedInstanceState)
		{
			// hide the title bar
			Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
			// Back and outside touches do not close the dialog, so the Cancel button is the way
			// out.
			Cancelable = false;

			// Creates the dialog view.
			v = inflater.Inflate(Resource.Layout.sync_download, null);
			this.atx = ((ItinerariosGuiadosMainActivity)Activity);
			this.ScreenControl();
			return v;
		}

		private void ScreenControl()
		{
            this.lbl_estatus = v.FindViewById<TextView>(Resource.Id.lblEstatus_Down);
            // The status label and progress bar start hidden; the fields are public so other code
            // can show them.
            this.lbl_estatus.Visibility = ViewStates.Gone;
            this.progress = v.FindViewById<ProgressBar>(Resource.Id.progressDown);
            this.progress.Visibility = ViewStates.Gone;

            this.btnSync = v.FindViewById<Button>(Resource.Id.btnSync);
			this.btnSync.Click += (sender, e) =>
			{
                btnSyncClick();
            };

            this.btnCancel = v.FindViewById<Button>(Resource.Id.btncanelSync);
            this.btnCancel.Click += btnCancel_Click;
		}

        public void btnSyncClick()
        {
            if (this.NetworkOK())
            {
                // SyncStart is set before the task starts, so that Cancel cancels the download
                // instead of dismissing the dialog.
                this.SyncStart = true;
                this.btnSync.Enabled = false;
                // A new task is created on each click, because an Android AsyncTask instance can
                // be executed only once.
                Downloader = new DescargaElementoFormatoAsync(this.atx, this, this);
                Downloader.Execute();

            }
            else
            {
                if (this.atx != null)
                    Toast.MakeText(this.atx, "No hay conexión disponible.", ToastLength.Short).Show();
            }
        }

        public void btnCancel_Click(object sender, EventArgs e)
        {
            if (this.SyncStart)
            {
                // Cancel(false) asks the task to stop without interrupting its thread; the dialog
                // stays open, and the button is re-enabled only through DownloaderTermino.
                this.Downloader.Cancel(false);
            }
            else
            {
                Dismiss();
            }
        }

        public void DownloaderTermino()
        {
            this.btnSync.Enabled = true;
            this.SyncStart = false;
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            this.Downloader = null;
        }

        public bool NetworkOK()
        {
            // The connectivity manager is refreshed only when the activity is known; otherwise the
            // value stored earlier is used.
            if (this.atx != null)
                this.connectivityManager = (ConnectivityManager)this.atx.GetSystemService(Context.ConnectivityService);
            NetworkInfo networkInfo = this.connectivityManager.ActiveNetworkInfo;
            // A null ActiveNetworkInfo means no network, which counts as offline.
            if (networkInfo != null && networkInfo.IsConnected)
                return true;
            else
                return false;
        }

        public void ObtieneElementoFormato(List<RutaElementoFormato> lista)
        {
            this.lista = lista;
        }
    }
}
