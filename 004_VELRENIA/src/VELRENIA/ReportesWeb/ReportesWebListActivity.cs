/*
 * Lists downloadable reports and opens the selected one in ReportesWebFrameActivity. OnCreate
 * finds the list and prepares the progress dialog, then adds a header row that holds the sync
 * button. If a network is connected and the device is registered, it starts AsyncGetReportes with
 * this activity as the callback and shows a spinner. The task answers through ReportsResult, which
 * replaces the data and adapter, wires item clicks and hides the spinner. isBusy is set by
 * showProgress and cleared by closeProgress, so the sync button cannot start a second download
 * while one is pending.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;

using Midazo.Mobile.Business.Clases.Reportes;
using VELRENIA.ReportesWeb.Adapters;
using VELRENIA.ReportesWeb.Async;
using VELRENIA.ReportesWeb.Link;

namespace VELRENIA.ReportesWeb
{
    [Activity(Label = "VELRENIA", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@android:style/Theme.NoTitleBar")]
    public class ReportesWebListActivity : Activity, ReportsResponse
    {
        ListView reportes;
        /// <summary>
        /// Replaced as a whole by each ReportsResult, and click indexes always refer to the latest
        /// list.
        /// </summary>
        List<Reporte> reports = new List<Reporte>();

        public ProgressDialog progressDialog;

        public AsyncGetReportes asyncReports;

        ListaReportesAdapter adapter;

        Button btn_sync;

        /// <summary>
        /// True from showProgress until closeProgress. Only btn_sync_Click checks it.
        /// </summary>
        bool isBusy = false;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.ReportesWebListViewMain);

            // Must run before the header is added, because it assigns reportes and creates
            // progressDialog.
            ScreenControl();

            View header = LayoutInflater.Inflate(Resource.Layout.ReportesWebListViewHeader, null);
            // The header takes list position 0, so every report row sits one position after its
            // index in reports.
            reportes.AddHeaderView(header);

            btn_sync = header.FindViewById<Button>(Resource.Id.btn_sync);
            btn_sync.Click += btn_sync_Click;

            if (DetectNetwork())
            {
                // An empty Guid means the device is not registered, so no download starts and only
                // a toast is shown.
                if (Midazo.Mobile.Business.GlobalCache.Instance.DeviceId != System.Guid.Empty)
                {
                    AsyncGetReportes asyncVentasDiarias = new AsyncGetReportes(this.ApplicationContext, this);
                    asyncVentasDiarias.Execute();
                    showProgress();
                }
                else
                {
                    Toast.MakeText(this, "Favor de registrar el dispositivo.", ToastLength.Short).Show();
                }
            }
            else
            {
                Toast.MakeText(this, "Conexión no disponible.", ToastLength.Short).Show();
            }
        }

        void reportes_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Subtracts 1 for the header row. Tapping the header gives -1 and is ignored, while
            // position 3 opens reports[2].
            int tag = e.Position - 1;

            if (tag >= 0)
            {
                // open web frame activity
                Intent intent = new Intent(this, typeof(ReportesWebFrameActivity));
                intent.PutExtra("Url", reports[tag].Url);
                this.StartActivity(intent);
            }
        }

        public void ScreenControl()
        {
            reportes = FindViewById<ListView>(Resource.Id.reportesListView);

            CreateProgressDialog();
        }

        public void CreateProgressDialog()
        {
            progressDialog = new ProgressDialog(this);
            progressDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
            // The spinner cannot be dismissed by Back or by an outside touch, so only
            // closeProgress hides it.
            progressDialog.SetCancelable(false);
            progressDialog.SetMessage("Descargando reportes espere un momento...");
            progressDialog.SetCanceledOnTouchOutside(false);
        }

        public void showProgress()
        {
            isBusy = true;
            RunOnUiThread(() =>
            {
                progressDialog.Show();
            });
        }

        public void closeProgress()
        {
            isBusy = false;
            RunOnUiThread(() =>
            {
                // Hide keeps the same dialog object, so later syncs can show it again.
                progressDialog.Hide();
            });
        }

        void btn_sync_Click(object sender, System.EventArgs e)
        {
            // Clicks made while a download is pending are ignored.
            if (!isBusy)
            {
                AsyncGetReportes asyncVentasDiarias = new AsyncGetReportes(this.ApplicationContext, this);
                asyncVentasDiarias.Execute();
                showProgress();
            }
        }

        public void ReportsResult(System.Collections.Generic.List<Midazo.Mobile.Business.Clases.Reportes.Reporte> data)
        {
            reports = data;
            adapter = new ListaReportesAdapter(this, reports);
            reportes.Adapter = adapter;
            // Removing before adding leaves exactly one handler, even though ReportsResult runs
            // after every sync.
            reportes.ItemClick -= reportes_ItemClick;
            reportes.ItemClick += reportes_ItemClick;

            closeProgress();
        }

        public bool DetectNetwork()
        {
            var internet = false;

            var connectivityManager = (ConnectivityManager)GetSystemService(ConnectivityService);

            var activeConnection = connectivityManager.ActiveNetworkInfo;

            // Wi-Fi and mobile are checked only when an active connection exists and reports
            // itself connected.
            if ((activeConnection != null) && activeConnection.IsConnected)
            {
                var mWifi = connectivityManager.GetNetworkInfo(ConnectivityType.Wifi);
                // The result becomes true if either Wi-Fi or mobile is connected. Any other
                // connection type leaves it false.
                internet |= mWifi != null && mWifi.GetState() == NetworkInfo.State.Connected;

                var mobileNetwork = connectivityManager.GetNetworkInfo(ConnectivityType.Mobile);
                internet |= mobileNetwork != null && mobileNetwork.GetState() == NetworkInfo.State.Connected;
            }

            return internet;
        }
    }
}
