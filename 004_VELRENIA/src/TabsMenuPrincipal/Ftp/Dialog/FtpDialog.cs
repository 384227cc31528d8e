using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Net;
using System;
using VELRENIA.TabsMenuPrincipal.Ftp.Async;
using TabsMenuPrincipal.Ftp.Async;
using Midazo.Mobile.Business;
using Resource = VELRENIA.Resource;

namespace TabsMenuPrincipal.Ftp.Dialog
{
    public class FtpDialog : Android.Support.V4.App.DialogFragment, Link.FtpResponses
    {
        private Activity currentActivity;
        private View view;
        private FtpCredential passport;
        private ProgressBar globalState, uploadStatus;
        private ImageView imgZip, imgAuth, imgWifi, imgFile, imgDirectory, imgNotificacion;
        private TextView uploadLabel;
        private Button btnFinish;
        private int idTicket;
        public FtpDialog()
        {
        }
        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return base.OnCreateDialog(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.SetCanceledOnTouchOutside(false);

            view = inflater.Inflate(Resource.Layout.Ftp_Progress, null);
            currentActivity = Activity;

            passport = new FtpCredential(GlobalCache.Instance.DeviceId.ToString("N").Substring(0, 8));
            ScreenControl();
            ZipStep();
            return view;
        }

        public void ScreenControl()
        {
            globalState = view.FindViewById<ProgressBar>(Resource.Id.globalState);
            uploadStatus = view.FindViewById<ProgressBar>(Resource.Id.uploadStatus);
            uploadLabel = view.FindViewById<TextView>(Resource.Id.uploadLabel);
            uploadLabel.Text = "Validando...";
            imgZip = view.FindViewById<ImageView>(Resource.Id.imgZip);
            imgAuth = view.FindViewById<ImageView>(Resource.Id.imgAuth);
            imgWifi = view.FindViewById<ImageView>(Resource.Id.imgWifi);
            imgFile = view.FindViewById<ImageView>(Resource.Id.imgFile);
            imgDirectory = view.FindViewById<ImageView>(Resource.Id.imgDirectory);
            imgNotificacion = view.FindViewById<ImageView>(Resource.Id.imgNotificacion);
            btnFinish = view.FindViewById<Button>(Resource.Id.btnFinish);
            btnFinish.Enabled = false;
            btnFinish.Click += btnFinish_Click;
        }
        public void ZipStep()
        {
            if (GlobalCache.Instance.DeviceId != System.Guid.Empty)
            {
                AsyncBackUpZip asyncBackUpZip = new AsyncBackUpZip(currentActivity, passport, this);
                asyncBackUpZip.Execute();
            }
            else
            {
                Toast.MakeText(currentActivity, "Favor de Registrar el equipo", ToastLength.Short).Show();
                this.Dismiss();
            }
        }
        public void WifiStep()
        {
            if (DetectWifiNetwork())
            {
                imgWifi.SetImageResource(Resource.Drawable.checkboxon);
                imgWifi.Visibility = ViewStates.Visible;
                AsyncAuthenticate asyncAuthenticacion = new AsyncAuthenticate(currentActivity, this);
                asyncAuthenticacion.Execute();
            }
            else
            {
                imgWifi.SetImageResource(Resource.Drawable.checkboxoff);
                imgWifi.Visibility = ViewStates.Visible;
                globalState.Visibility = ViewStates.Invisible;
                btnFinish.Enabled = true;
            }
        }

        public void Auth(bool goIn)
        {
            if (goIn)
            {
                imgAuth.SetImageResource(Resource.Drawable.checkboxon);
                imgAuth.Visibility = ViewStates.Visible;
                AsyncFtpFileExists asyncFile = new AsyncFtpFileExists(currentActivity, passport, this);
                asyncFile.Execute();
            }
            else
            {
                imgAuth.SetImageResource(Resource.Drawable.checkboxoff);
                imgAuth.Visibility = ViewStates.Visible;
                globalState.Visibility = ViewStates.Invisible;
                btnFinish.Enabled = true;
            }
        }

        public void FileStep(bool exists)
        {
            AsyncFtpDirectoryExists asyncDirectory = new AsyncFtpDirectoryExists(currentActivity, passport, this);
            if (exists)
            {
                imgFile.SetImageResource(Resource.Drawable.checkboxon);
                imgFile.Visibility = ViewStates.Visible;
                AlertDialog.Builder builder = new AlertDialog.Builder(currentActivity);
                builder.SetTitle("Soporte");
                builder.SetMessage("¿Desea reemplazar el archivo .ZIP existente?");
                builder.SetPositiveButton("Si", (senderAlert, args) =>
                {
                    asyncDirectory.Execute();
                }
                );
                builder.SetNegativeButton("No", (senderAlert, args) =>
                {
                    globalState.Visibility = ViewStates.Invisible;
                    btnFinish.Enabled = true;
                });
                builder.Show();
            }
            else
            {
                imgFile.SetImageResource(Resource.Drawable.checkboxon);
                imgFile.Visibility = ViewStates.Visible;
                asyncDirectory.Execute();
            }
        }

        public void DirectoryStep(bool exists)
        {
            if (exists)
            {
                imgDirectory.SetImageResource(Resource.Drawable.checkboxon);
                imgDirectory.Visibility = ViewStates.Visible;

                uploadLabel.Text = "Enviando...";

                AsyncFtpUpload asyncUpload = new AsyncFtpUpload(currentActivity, passport, this);
                asyncUpload.setProgressBar(uploadStatus);
                asyncUpload.Execute();
            }
            else
            {
                imgDirectory.SetImageResource(Resource.Drawable.checkboxoff);
                imgDirectory.Visibility = ViewStates.Visible;
                globalState.Visibility = ViewStates.Invisible;
                btnFinish.Enabled = true;
            }
        }

        public void UploadStep(bool uploadedFtp)
        {
            if (uploadedFtp)
            {
                uploadLabel.Text = "Envio correcto.";
                AsyncWsReport asyncInform = new AsyncWsReport(currentActivity, passport, this, idTicket);
                asyncInform.Execute();
            }
            else
            {
                uploadLabel.Text = "Error de envio.";
                btnFinish.Enabled = true;
            }
        }

        public void InformStep(bool isUploaded)
        {
            if (isUploaded)
            {
                imgNotificacion.SetImageResource(Resource.Drawable.checkboxon);
                imgNotificacion.Visibility = ViewStates.Visible;
            }
            else
            {
                imgNotificacion.SetImageResource(Resource.Drawable.checkboxoff);
                imgNotificacion.Visibility = ViewStates.Visible;
            }

            globalState.Visibility = ViewStates.Invisible;
            btnFinish.Enabled = true;
        }

        public void BackUpZipFile(bool result, string mensaje)
        {
            if (result)
            {
                imgZip.SetImageResource(Resource.Drawable.checkboxon);
                imgZip.Visibility = ViewStates.Visible;
                WifiStep();
            }
            else
            {
                imgZip.SetImageResource(Resource.Drawable.checkboxoff);
                imgZip.Visibility = ViewStates.Visible;
                globalState.Visibility = ViewStates.Invisible;

                btnFinish.Enabled = true;
                Toast.MakeText(currentActivity, mensaje, ToastLength.Short).Show();
            }
        }

        public void Authorizate(bool goIn, int idTckt)
        {
            idTicket = idTckt;
            Auth(goIn);
        }

        public void FileExist(bool exists)
        {
            FileStep(exists);
        }

        public void DirectoryExists(bool exists)
        {
            DirectoryStep(exists);
        }

        public void FileUploaded(bool uploadedFtp)
        {
            UploadStep(uploadedFtp);
        }

        public void GeneratedTicket(bool informed, string ticket)
        {
            InformStep(informed);
        }

        void btnFinish_Click(object sender, EventArgs e)
        {
            this.Dismiss();
        }

        public bool DetectWifiNetwork()
        {
            bool conectado = false;
            ConnectivityManager connectivityManager = (ConnectivityManager)currentActivity.GetSystemService(Context.ConnectivityService);
            var activeConnection = connectivityManager.ActiveNetworkInfo;
            if ((activeConnection != null) && activeConnection.IsConnected)
            {
                var wifiInfo = connectivityManager.GetNetworkInfo(ConnectivityType.Wifi);
                conectado |= (wifiInfo != null && wifiInfo.GetState() == NetworkInfo.State.Connected);
            }
            return conectado;
        }
    }
}
