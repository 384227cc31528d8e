using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using Android.Widget;
using global::TabsMenuPrincipal.Ftp.Dialog;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.WsEquipo;
using VELRENIA.Main;
using VELRENIA.Sync;

namespace VELRENIA
{
    /// <summary>
    /// The tools tab of Activity1: registers the device, tests the registration service, opens
    /// support (call, Firebase token, FTP backup upload), runs a full sync and opens the help list.
    /// </summary>
    [Activity(Label = "VELRENIA", MainLauncher = false, Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]
    public class HerramientasTabActivity : FragmentActivity
    {
        #region Propiedades

        private ProgressDialog progress;

        #endregion

        #region Eventos Sobre ciclo de vida

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.HerramientasTab);
            ScreenControl();
        }

        #endregion

        #region Metodos de Controles

        private void ScreenControl()
        {
            FindViewById<Button>(Resource.Id.btnRegistroEquipo).Click += (s, e) => OpenRegistroDialog();
            FindViewById<Button>(Resource.Id.btnProbarConexion).Click += (s, e) => ProbarConexion();
            FindViewById<Button>(Resource.Id.btnSoporte).Click += (s, e) => OpenSupportDialog();
            FindViewById<Button>(Resource.Id.btnSincronizarHerramientas).Click += (s, e) => OpenSyncDialog();
            FindViewById<Button>(Resource.Id.btnAyuda).Click += (s, e) => StartActivity(new Intent(this, typeof(AyudaActivity)));
        }

        /// <summary>
        /// Asks the registration service whether it answers; 1 means available.
        /// </summary>
        private void ProbarConexion()
        {
            progress = ProgressDialog.Show(this,
                Resources.GetString(Resource.String.Espere),
                Resources.GetString(Resource.String.Buscandoenlared),
                true);

            int res;
            var serviceEquipo = new WsEquipo();
            serviceEquipo.Url = GlobalCache.Instance.RegisterServiceUrl;
            using (serviceEquipo)
            {
                try
                {
                    res = serviceEquipo.EstaDisponible();
                }
                catch (Exception ex)
                {
                    res = 0;
                    Android.Util.Log.Error("HerramientasTabActivity.ProbarConexion", ex.Message);
                }
            }

            progress.Dismiss();

            var mensajeParaUsuario = res == 1 ?
                Resources.GetString(Resource.String.ServicioDisponible) :
                Resources.GetString(Resource.String.ServicioNoDisponible);

            Toast.MakeText(this, mensajeParaUsuario, ToastLength.Short).Show();
        }

        public void OpenRegistroDialog()
        {
            FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
            var registro = new RegistroDialog();
            registro.Show(transaction, "registro_dialog");
        }

        private void OpenSupportDialog()
        {
            FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
            var soporte = new FtpInfoDialog(this);
            soporte.Show(transaction, "ftpinfo_dialog");
        }

        private void OpenSyncDialog()
        {
            FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
            var sync = new SyncDialog();
            sync.Show(transaction, "sync_dialog");
        }

        /// <summary>
        /// The support dialog's FTP button: the backup upload needs a registered device.
        /// </summary>
        public void ftp_Click(object sender, EventArgs e)
        {
            if (GlobalCache.Instance.DeviceId != Guid.Empty)
            {
                FragmentTransaction transaction = SupportFragmentManager.BeginTransaction();
                var ftp = new FtpDialog();
                ftp.Show(transaction, "ftp_dialog");
            }
            else
            {
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Favor de Registrar el equipo", ToastLength.Short).Show();
                });
            }
        }

        #endregion
    }
}
