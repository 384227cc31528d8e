/*
 * Shows a modal dialog that downloads a list of ArchivoDescarga files and then refreshes the file
 * list of the host activity's DetailDialog. The host is one of three activity types, set by the
 * constructor used or taken from Activity in OnCreateView, and every host-dependent step checks
 * them in the order RoutingTreeActivity, MenuTabActivity, MainActivity. Pressing Sync checks
 * connectivity, then starts a DescargaArchivoAsyncTask that receives this dialog and the file
 * list. SyncStart and the Sync button's enabled state track a running download until
 * DownloaderTermino resets them. Dismissing the dialog rebinds the host's file list with a fresh
 * adapter.
 */
namespace VELRENIA.RoutingTree.Dialog
{
    #region START

    #region Using

    using Android.App;
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using Midazo.Mobile.Business;
    using Midazo.Mobile.Business.Clases.Archivo;
    using Midazo.Mobile.Clases;
    using Resource = VELRENIA.Resource;
    using VELRENIA.Clases;
    using VELRENIA.Clases.Rutas;
    using VELRENIA.Data.Managers;
    using VELRENIA.RoutingTree.Adapter;
    using Android.Support.V4.App;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using VELRENIA.RoutingTree.AsynkTask;
    using Android.Content;
    using VELRENIA.Main;
    using Android.Net;

    #endregion

    #endregion

    #region CLASS

    public class DescargaDialog : Android.Support.V4.App.DialogFragment
    {
        #region Propiedades

        View v;
        /// <summary>
        /// Host references: at most one of atx, act and act2 is filled, and NetworkOK, the
        /// no-connection toast and OnDismiss pick the first non-null one in the order atx, act,
        /// act2.
        /// </summary>
        RoutingTreeActivity atx;
        MenuTabActivity act;
        MainActivity act2;
        List<ArchivoDescarga> archivosDescargar;
        Button btnSync;
        Button btnCancel;
        /// <summary>
        /// The status label and progress bar are public; ScreenControl hides both, and nothing in
        /// this class makes them visible again.
        /// </summary>
        public TextView lbl_estatus;
        public ProgressBar progress;
        DescargaArchivoAsyncTask Downloader;

        public ConnectivityManager connectivityManager;

        /// <summary>
        /// True from a started download until DownloaderTermino runs; btnCancel_Click reads it to
        /// choose between cancelling the task and closing the dialog.
        /// </summary>
        bool SyncStart;
        #endregion

        #region Constructores
        /// <summary>
        /// With no host passed, OnCreateView casts Activity to RoutingTreeActivity, so this
        /// constructor expects that host.
        /// </summary>
        public DescargaDialog(List<ArchivoDescarga> datos)
        {
            archivosDescargar = datos;
        }

        public DescargaDialog(MenuTabActivity act, List<ArchivoDescarga> datos)
        {
            archivosDescargar = datos;
            this.act = act;
        }

        public DescargaDialog(MainActivity act, List<ArchivoDescarga> datos)
        {
            archivosDescargar = datos;
            act2 = act;
        }
        #endregion

        #region Eventos Sobre ciclo de vida

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            // Back and outside touches do not close the dialog, so the user leaves it through the
            // Cancel button.
            Cancelable = false;
            v = inflater.Inflate(Resource.Layout.layout_descarga_dialog, null);
            // Only when neither constructor host was given is atx filled, which keeps the host
            // checks in the other methods unambiguous.
            if (act == null && act2 == null)
            {
                atx = (RoutingTreeActivity)base.Activity;
            }
            ScreenControl();
            return v;
        }
        #endregion

        #region Metodos de Controles

        void ScreenControl()
        {
            lbl_estatus = v.FindViewById<TextView>(Resource.Id.lblStatus);
            lbl_estatus.Visibility = ViewStates.Gone;
            progress = v.FindViewById<ProgressBar>(Resource.Id.progress_bar);
            progress.Visibility = ViewStates.Gone;
            btnSync = v.FindViewById<Button>(Resource.Id.btnSync);
            btnSync.Click += (object sender, EventArgs e) =>
            {
                btnSyncClick();
            };
            btnCancel = v.FindViewById<Button>(Resource.Id.btnClose);
            btnCancel.Click += btnCancel_Click;
        }

        public void btnSyncClick()
        {
            // Without an active, connected network no task is created and only a toast is shown.
            if (NetworkOK())
            {
                SyncStart = true;
                btnSync.Enabled = false;
                // A new task is built on every press because an Android AsyncTask instance can be
                // executed only once.
                Downloader = new DescargaArchivoAsyncTask(this, archivosDescargar);
                Downloader.Execute();
            }
            else
            {
                // The toast needs a Context, taken from whichever host reference is set.
                if(atx!=null)
                    Toast.MakeText(atx, "No hay conexión disponible.", ToastLength.Short).Show();
                else if(act!=null)
                    Toast.MakeText(act, "No hay conexión disponible.", ToastLength.Short).Show();
                else
                    Toast.MakeText(act2, "No hay conexión disponible.", ToastLength.Short).Show();
            }
        }
        #endregion

        #region Metodos Privados
        public void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel(false) only flags the task as cancelled without interrupting its thread; the
            // dialog stays open and SyncStart stays true until DownloaderTermino runs, so a later
            // press while SyncStart is still true requests cancellation again rather than closing.
            if (SyncStart)
                Downloader.Cancel(false);
            else
                Dismiss();
        }
        #endregion

        /// <summary>
        /// Resets the state that btnSyncClick set, re-enabling Sync and making the next Cancel
        /// press dismiss the dialog.
        /// </summary>
        public void DownloaderTermino()
        {
            btnSync.Enabled = true;
            SyncStart = false;
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            Downloader = null;
            if (atx != null)
            {
                // For a RoutingTreeActivity host the list is reloaded for the company of the
                // DetailDialog's current RutaElemento; the other hosts reload through
                // ObtenerArchivos.
                atx.DetalleDialog.lista = atx.DetalleDialog.mgr.LoadbyIdEmpresa(atx.DetalleDialog.rElemento.Domicilio.IdEmpresa).ToList<ArchivoDescarga>();
                // The adapter is cleared before the new ListFilesAdapter is built and assigned, so
                // the ListView rebinds to the reloaded list.
                atx.DetalleDialog.fileOrganizer.Adapter = null;
                atx.DetalleDialog.adapterFiles = new ListFilesAdapter(atx, atx.DetalleDialog.lista);
                atx.DetalleDialog.fileOrganizer.Adapter = atx.DetalleDialog.adapterFiles;
                atx.DetalleDialog.fileOrganizer.RequestFocus();
            } else if (act != null)
            {
                act.DetalleDialog.lista = act.DetalleDialog.ObtenerArchivos();
                act.DetalleDialog.fileOrganizer.Adapter = null;
                act.DetalleDialog.adapterFiles = new ListFilesAdapter(act, act.DetalleDialog.lista);
                act.DetalleDialog.fileOrganizer.Adapter = act.DetalleDialog.adapterFiles;
                act.DetalleDialog.fileOrganizer.RequestFocus();
            }else{
                act2.DetalleDialog.lista = act2.DetalleDialog.ObtenerArchivos();
                act2.DetalleDialog.fileOrganizer.Adapter = null;
                act2.DetalleDialog.adapterFiles = new ListFilesAdapter(act2, act2.DetalleDialog.lista);
                act2.DetalleDialog.fileOrganizer.Adapter = act2.DetalleDialog.adapterFiles;
                act2.DetalleDialog.fileOrganizer.RequestFocus();
            }
        }

        public bool NetworkOK()
        {
            if (atx != null)
                connectivityManager = (ConnectivityManager)atx.GetSystemService(Context.ConnectivityService);
            else if (act != null)
                connectivityManager = (ConnectivityManager)act.GetSystemService(Context.ConnectivityService);
            else
                connectivityManager = (ConnectivityManager)act2.GetSystemService(Context.ConnectivityService);

            // ActiveNetworkInfo is null when there is no default network, so both the null check
            // and IsConnected must pass for true.
            var activeConnection = connectivityManager.ActiveNetworkInfo;
            if ((activeConnection != null) && activeConnection.IsConnected)
            {
                return true;
            }
            return false;
        }
    }

    #endregion
}
