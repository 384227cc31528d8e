/*
 * Modal dialog that runs a full catalogue synchronisation through SyncManager on a thread-pool
 * thread and reports its progress. OnCreateView records which of four host activities owns it and
 * takes that activity's application context; ScreenControl then binds the views and builds the
 * SyncManager. btnSyncClick checks the check-in state and connectivity before StartSync hooks the
 * progress and completion events and queues the work. Those handlers post UI changes back to the
 * UI thread, and completion reloads global data and unhooks the handlers. Dismissal asks the host
 * activity to refresh.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Net;
using Android.Content;
using Midazo.Mobile.Business;
using Midazo.WMobile;
using VELRENIA.Clases;
using VELRENIA.Main;
using VELRENIA.Mensaje;

namespace VELRENIA.Sync
{
    public class SyncDialog : Android.Support.V4.App.DialogFragment
    {
        /// <summary>
        /// Only the field matching the host activity's type is set and the others stay null;
        /// OnDismiss uses that to pick which activity to refresh.
        /// </summary>
        private MenuTabActivity act;
        private HerramientasTabActivity act2;
        private InboxMessageActivity act3;

        MainActivity act4;
        Context ctx;
        View v;
        SyncManager syncManager;
        ProgressBar progress;
        List<SyncTableItem> listaGeneral;
        SyncCatalogsAdapter adapter;
        Button btnSync;
        Button btnCancel;
        bool syncStart = false;
        TextView lbl_estatus, lbl_error;
        public global::TablaEnum value = global::TablaEnum.Todos;
        /// <summary>
        /// Latches to Error as soon as any progress report is an error, and stays so until the next
        /// btnSyncClick resets it to Ok.
        /// </summary>
        Estado estadoSync;
        /// <summary>
        /// Must be set through setIdPushMensaje before the view is created, because ScreenControl
        /// copies it into SyncManager only once.
        /// </summary>
        int idPushMensaje = 0;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            // Both the dialog and the fragment are made non-cancelable, so Back and outside
            // touches do nothing and the Cancel button is the only way to close.
            Dialog.SetCancelable(false);
            v = inflater.Inflate(Resource.Layout.SyncDialog, null);
            // GetType().Equals compares exact runtime types, so an activity derived from one of
            // these classes would match no branch and leave ctx unset.
            if (Activity.GetType().Equals(typeof(MenuTabActivity)))
            {
                act = ((MenuTabActivity)Activity);
                ctx = act.ApplicationContext;
            }

            else if (Activity.GetType().Equals(typeof(HerramientasTabActivity)))
            {
                act2 = ((HerramientasTabActivity)Activity);
                ctx = act2.ApplicationContext;
            }
            else if (Activity.GetType().Equals(typeof(InboxMessageActivity)))
            {
                act3 = ((InboxMessageActivity)Activity);
                ctx = act3.ApplicationContext;
            }

             else if (Activity.GetType().Equals(typeof(MainActivity)))
            {
                act4 = ((MainActivity)Activity);
                ctx = act4.ApplicationContext;
            }
            // Runs after ctx is assigned, because the SyncManager it creates takes that context.
            ScreenControl();

            this.Cancelable = false;
            return v;
        }

        void ScreenControl()
        {
            lbl_estatus = v.FindViewById<TextView>(Resource.Id.lbl_estatus);
            lbl_estatus.Visibility = ViewStates.Gone;
            progress = v.FindViewById<ProgressBar>(Resource.Id.progress);
            progress.Visibility = ViewStates.Gone;
            lbl_error = v.FindViewById<TextView>(Resource.Id.lbl_error);
            lbl_error.Visibility = ViewStates.Gone;
            btnSync = v.FindViewById<Button>(Resource.Id.btnSync);

            btnSync.Click += (object sender, EventArgs e) => { btnSyncClick(); };

           

            btnCancel = v.FindViewById<Button>(Resource.Id.btnCancelar);
            btnCancel.Click += btnCancel_Click;

            // The manager is created once per view, and its progress label strings are read from
            // resources.
            syncManager = new SyncManager(GlobalCache.Instance.SyncServiceUrl, ctx);
            syncManager.GuidDevice = GlobalCache.Instance.DeviceId;
            syncManager.descargando = Resources.GetString(Resource.String.lbl_syncronizando);
            syncManager.archivoslbl = Resources.GetString(Resource.String.lbl_archivos);
            syncManager.IdPushMensaje = idPushMensaje;

        }

        public void setIdPushMensaje(int idPush) {
            idPushMensaje = idPush;
        }

        public void btnSyncClick()
        {
            // While GlobalCache's current event has IdTipo equal to CheckIn, the sync is refused
            // with a toast and nothing else changes.
            if (GlobalCache.Instance.CurrentEvento.IdTipo == (int)EventoTipo.CheckIn) {

                Toast.MakeText(ctx, Resources.GetString(Resource.String.actualiza_datoso), ToastLength.Short).Show();
                return;
            
            }

            if (DetectNetwork())
            {
                value = global::TablaEnum.Todos;
                estadoSync = Estado.Ok;
                // The UI is reset before StartSync, so the Sync button is disabled and cannot
                // queue a second run while one is in progress.
                Activity.RunOnUiThread(() =>
                {
                    lbl_estatus.Text = Resources.GetString(Resource.String.lbl_inicializando);
                    lbl_estatus.Visibility = ViewStates.Visible;
                    progress.Visibility = ViewStates.Visible;
                    lbl_error.Visibility = ViewStates.Gone;
                    btnSync.Enabled = false; });
                StartSync();
            }
            else
                Toast.MakeText(ctx, Resources.GetString(Resource.String.lbl_igeneral8), ToastLength.Short).Show();
        }
        public void btnCancel_Click(object sender, EventArgs e)
        {
            // During a sync, cancelling stops the manager and re-enables the Sync button but keeps
            // the dialog open. Only a press with no sync running dismisses it.
            if (syncStart)
            {
                Activity.RunOnUiThread(() =>
                {
                    lbl_estatus.Text = Resources.GetString(Resource.String.lbl_cancelando);
                    progress.Visibility = ViewStates.Gone;
                    lbl_error.Visibility = ViewStates.Visible;
                    btnSync.Enabled = true;
                });
                syncStart = false;
                syncManager.StopSync();
            }
            else
                Dismiss();
        }
        void StartSync()
        {
            syncStart = true;
            // Handlers are added on every start and removed in syncManager_OnCompleted, which
            // keeps them from stacking across repeated runs.
            syncManager.OnProgress += new SyncManager.ProgressReported(syncManager_OnProgress);
            syncManager.OnCompleted += syncManager_OnCompleted;
            syncManager.GuidDevice = GlobalCache.Instance.DeviceId;
            System.Threading.WaitCallback wc = new System.Threading.WaitCallback(syncManager.Start);

            // value is passed as the WaitCallback state, so SyncManager.Start gets the
            // TablaEnum.Todos set in btnSyncClick.
            System.Threading.ThreadPool.QueueUserWorkItem(wc, value);
        }

        void syncManager_OnProgress(global::TablaEnum status, Estado estado, string msg)
        {
            // The event can be raised from the thread-pool work item, so the label and estadoSync
            // are updated on the UI thread.
            Activity.RunOnUiThread(() =>
            {
                lbl_estatus.Text =  msg;
                if (estado == Estado.Error)
                {
                    estadoSync = Estado.Error;
                }
            });
        }

        void syncManager_OnCompleted(object sender, EventArgs e)
        {
            // The flag is cleared at once, so a Cancel pressed afterwards dismisses the dialog
            // instead of stopping a finished sync.
            syncStart = false;
            Activity.RunOnUiThread(() =>
            {
                lbl_estatus.Text = Resources.GetString(Resource.String.lbl_igeneral11);
                progress.Visibility = ViewStates.Gone;
                if (estadoSync == Estado.Error)
                    lbl_error.Visibility = ViewStates.Visible;
                btnSync.Enabled = true;
            });

            // refresh Datos Globales
            var serv = new Services(ctx);
            // The reload runs here, outside the posted UI action, so it may still be running after
            // the label already shows completion.
            serv.LoadInitialData();
            serv.LoadDispostivoParametro();
            if (GlobalCache.Instance.SyncRegistroManager != null)
            {
                // After the reload, GlobalCache.SyncImages is copied onto the registro sync
                // manager when one exists.
                GlobalCache.Instance.SyncRegistroManager.ImagesSyncFlags = GlobalCache.Instance.SyncImages;
            }

            // Removing with a new delegate instance works because C# delegate equality compares
            // target and method, so this detaches the handler added in StartSync.
            syncManager.OnProgress -= new SyncManager.ProgressReported(syncManager_OnProgress);
            syncManager.OnCompleted -= syncManager_OnCompleted;
        }

        public bool DetectNetwork( )
        {
            bool ret = false;



            ConnectivityManager cm = (ConnectivityManager)Activity.GetSystemService(Context.ConnectivityService);

            NetworkInfo netInfo = cm.ActiveNetworkInfo;


            // Returns true only when an active network is connected and the mobile or Wi-Fi
            // network reports Connected. An active connection of another type, or no connection,
            // gives false.
            if (netInfo != null && netInfo.IsConnected)
            {
                NetworkInfo mi = cm.GetNetworkInfo(ConnectivityType.Mobile);
                ret |= mi != null && mi.GetState() == NetworkInfo.State.Connected;

                NetworkInfo wi = cm.GetNetworkInfo(ConnectivityType.Wifi);
                ret |= wi != null && wi.GetState() == NetworkInfo.State.Connected;

            }

            return ret;
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            // Refresh goes to the first non-null host in the order menu, inbox, main. With
            // HerramientasTabActivity as host, none of these calls runs.
            if (act != null)
                act.RefreshMenu();
            else
                if (act3 != null)
                    act3.RefreshData();
                    

            else
                if (act4 != null)
                    act4.RefreshMenu();

        }
    }
}
