/*
 * Help screen that lists support actions and shows the app version in a list footer. Tapping one
 * of the first three rows asks the adapter which action that row stands for, then runs a service
 * availability check or opens the support or registration dialog. The availability check runs on a
 * background task and reports back on the UI thread through the shared progress field. The FTP
 * dialog opens only once a device id has been set.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using global::TabsMenuPrincipal.Ftp.Dialog;

using Android.Net;
using Android.Views;
using Java.Net;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.WsEquipo;
using VELRENIA.Main.Adapters;
using Midazo.Mobile.Clases;
using Android.Support.V4.App;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using Android.Content;
using Android.Content.PM;
using Android.Support.V4.Widget;
using Midazo.Mobile.Business.Business.Enums;

namespace VELRENIA.Main
{
    [Activity(Label = "VELRENIA", MainLauncher = false, Theme = "@android:style/Theme.NoTitleBar", LaunchMode = LaunchMode.SingleTop, ScreenOrientation = ScreenOrientation.Portrait)]
    public class  AyudaActivity : FragmentActivity
    {
        /// <summary>
        /// Kept as a field so the click handler can map a row position back to its action.
        /// </summary>
        private ListAyudaAdapter adapter;
        /// <summary>
        /// Field rather than local so the UI-thread callback at the end of the background task can
        /// dismiss it.
        /// </summary>
        private ProgressDialog progress;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.AyudaView);

            ScreenControl();

        }


        /// <summary>
        /// The footer is added before the adapter is assigned, because older Android ListView
        /// versions reject footers added after an adapter is set.
        /// </summary>
        private void ScreenControl()
        {
            var lista = (ListView)FindViewById(Resource.Id.TextListAyuda);
            var footerViewItem = LayoutInflater.Inflate(Resource.Layout.ListaAyudaViewUpFooterData, null);

            // Reads the version name of the app's own package, with flags 0 (no extra package
            // data).
            string version = global::Android.App.Application.Context.ApplicationContext.PackageManager
                .GetPackageInfo(global::Android.App.Application.Context.ApplicationContext.PackageName, 0)
                .VersionName;


            footerViewItem.FindViewById<TextView>(Resource.Id.textSubTitle).Text = version;


            lista.AddFooterView(footerViewItem);

            adapter = new ListAyudaAdapter(this);
            lista.Adapter = adapter;
            lista.ItemClick += this.Lista_ItemClick;
        }

        private void Lista_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Positions 3 and above do nothing here, and an action that matches no case is also
            // ignored.
            if (e.Position < 3)
            {
                var action = adapter.GetTypeAccion(e.Position);

                switch (action)
                {
                    case ToolsActions.ProbarConexion:
                        ProbarConexion();
                        break;
                    case ToolsActions.Soporte:
                        this.OpenSupportDialog();
                        break;
                    case ToolsActions.RegistroEquipo:
                        this.OpenRegistroDialog();
                        break;
                }
            }
        }

        private void ProbarConexion()
        {
            // The availability check runs on a background task; the progress dialog is dismissed
            // and the result shown back on the UI thread.
            progress = ProgressDialog.Show(this,
                Resources.GetString(Resource.String.Espere),
                Resources.GetString(Resource.String.Buscandoenlared),
                true);

            System.Threading.Tasks.Task.Run(() =>
            {

            // A value of 1 means available; any other value, including the 0 set on failure,
            // produces the "not available" message.
            int res;
			var serviceEquipo = new WsEquipo();
			serviceEquipo.Url = GlobalCache.Instance.RegisterServiceUrl;
            
            // The using block disposes the service client after the call, whether or not the call
            // throws.
            using (serviceEquipo)
            {
                try
                {
                    res = serviceEquipo.EstaDisponible();
                }
                catch (Exception ex)
                {
                    // An exception is turned into 0 so the user still gets a result toast instead
                    // of the task failing silently.
                    res = 0;
                    string mensaje = string.Format("{0} {1}", Resources.GetString(Resource.String.ErrorenEstaDisponible), ex.Message);
                    ManejaNotificacion(mensaje, true, false);
                }
            }

            // Dismissing the dialog and showing the toast touch views, so they are posted back to
            // the UI thread.
            RunOnUiThread(() =>
            {
            progress.Dismiss();

            var mensajeParaUsuario = res == 1 ? 
                Resources.GetString(Resource.String.ServicioDisponible) : 
                Resources.GetString(Resource.String.ServicioNoDisponible);

            Toast.MakeText(this, mensajeParaUsuario, ToastLength.Short).Show();
            });
            });
        }


        private static void ManejaNotificacion(string mensaje, bool esError, bool mostrarEnGui)
        {
        }


        public void OpenRegistroDialog()
        {
            
            FragmentTransaction transaction = this.SupportFragmentManager.BeginTransaction();

            var verRegistroScreen = new RegistroDialog();
            // The tag names this dialog fragment in the support fragment manager.
            verRegistroScreen.Show(transaction, "registro_dialog");
        }

        private void OpenSupportDialog()
        {
            FragmentTransaction transaction = this.SupportFragmentManager.BeginTransaction();

            var verRegistroScreen = new FtpInfoDialog(this);
            verRegistroScreen.Show(transaction, "ftpinfo_dialog");
        }


        /// <summary>
        /// Public handler that opens the FTP dialog only once GlobalCache.Instance.DeviceId is not
        /// Guid.Empty; otherwise a toast asks the user to register the device.
        /// </summary>
        public void ftp_Click(object sender, EventArgs e)
        {
            if(GlobalCache.Instance.DeviceId != Guid.Empty) {
                FragmentTransaction transaction = this.SupportFragmentManager.BeginTransaction();

                var verRegistroScreen = new FtpDialog();
                verRegistroScreen.Show(transaction, "ftp_dialog");
            } else {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Favor de Registrar el equipo", ToastLength.Short).Show();

                });
            }
        }
    }


}
