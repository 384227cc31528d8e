/*
 * Drives the main screen, showing the date, app version, GPS coordinates, optional client and
 * equipment labels and a logo image. AssignUI binds and fills the labels on create, start and
 * restart. OnResume loads the logo from public Downloads storage with a two-pass decode, reading
 * the bounds first and then a downsampled bitmap, and afterwards refreshes the client and
 * equipment labels. Back asks for confirmation in a custom dialog before finishing.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using VELRENIA.Clases;

using VELRENIA.Data.Managers;
using Android.Telephony;
using Midazo.Mobile.Business;
using Midazo.Mobile.Clases;
using Android.Locations;
using Android.Database.Sqlite;
using Firebase.Messaging;
using Firebase.Iid;
using System.IO;

using Android.Gms.Common;
using static Android.Gms.Common.ConnectionResult;
using Android.Net;
using Android.Graphics;
using Environment = Android.OS.Environment;
using Java.IO;
using System.Threading.Tasks;

namespace VELRENIA
{
    [Activity(Label = "VELRENIA", ScreenOrientation = ScreenOrientation.Portrait)]
    public class PantallaPrincipalActivity : Activity
    {
        RegistroGps x = new RegistroGps(GlobalCache.Instance.GpsEstado);
        public TextView lblFecha, lblVersion, lblCoords, lblProyecto, lblEquipo;
        private ImageView logoCliente;
        /// <summary>
        /// Reads device parameters by key; ModificarPantallaXProyecto uses it for the "cliente" and
        /// "equipo" values.
        /// </summary>
        ParametroDispositivoManager mgr = new ParametroDispositivoManager(ConnectionStringManager.GetConnectionString());
        public AlertDialog dlgAlert;

        #region Crear Botones
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.pantallaPrincipal);

            AssignUI();
        }

        private void AssignUI()
        {
            lblFecha = FindViewById<TextView>(Resource.Id.lblFecha);
            lblVersion = FindViewById<TextView>(Resource.Id.lblVersion);
            lblCoords = FindViewById<TextView>(Resource.Id.lblCoordenadas);
            lblProyecto = FindViewById<TextView>(Resource.Id.lblproyecto);
            lblEquipo = FindViewById<TextView>(Resource.Id.lblequipo);
            logoCliente = FindViewById<ImageView>(Resource.Id.logoCliente);

            // Rewritten on every AssignUI call, so the date is current again after the activity
            // restarts.
            lblFecha.Text = DateTime.Now.ToShortDateString();
            lblVersion.Text = $"{GlobalCache.Instance.AppVersion}";          
            
            GlobalCache.Instance.GpsEstado.setLabelCoordenadas(lblCoords);
            lblCoords.Visibility = ViewStates.Visible;
       }

        /// <summary>
        /// Being async void, this returns to Android at the first await, so when a logo exists the
        /// image and the labels are set after resume has already returned.
        /// </summary>
        protected async override void OnResume()
        {
            base.OnResume();

            // The logo is read from Downloads/VELRENIA_ARCHIVOS/SCREEN/logo.png in public external
            // storage.
            var downloadDir = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(
              Android.OS.Environment.DirectoryDownloads), "VELRENIA_ARCHIVOS/SCREEN");

            string filePathDir = downloadDir.AbsolutePath;
            string fileName = "logo.png";
            string localPath = System.IO.Path.Combine(filePathDir, fileName);

            // The folder is created so the expected location exists; with no logo.png nothing is
            // loaded and the ImageView keeps whatever the layout gave it.
            if (!Directory.Exists(filePathDir))
            {
                Directory.CreateDirectory(filePathDir);
            }

            if (!System.IO.File.Exists(localPath))
            {
            }
            else
            {
                // Decoding errors are caught so the screen still continues to
                // ModificarPantallaXProyecto.
                try
                {
                    var options = await GetBitmapOptionsOfImageAsync(localPath);
                    // 512 by 512 is only the target for choosing a sample size; the decoded bitmap
                    // can be larger, and FitCenter with adjusted bounds scales it into the view.
                    Bitmap bitmap = await LoadScaledDownBitmapForDisplayAsync(localPath, options, 512, 512);
                    logoCliente.SetImageBitmap(bitmap);
                    logoCliente.SetScaleType(ImageView.ScaleType.FitCenter);
                    logoCliente.SetAdjustViewBounds(true);
                }
                catch (System.Exception ex)
                {

                }
            }
            ModificarPantallaXProyecto();
        }

        public void ModificarPantallaXProyecto()
		{
            // Each label shows the first stored value for its key and is set to Gone, taking no
            // space, when the key has no row.
            var cliente = mgr.GetByLlave("cliente").FirstOrDefault();
            if (cliente != null)
            {
                lblProyecto.Visibility = ViewStates.Visible;
                lblProyecto.Text = cliente.Valor;
            }
            else
            {
                lblProyecto.Visibility = ViewStates.Gone;
            }

            var equipo = mgr.GetByLlave("equipo").FirstOrDefault();
            if (equipo != null)
            {
                lblEquipo.Visibility = ViewStates.Visible;
                lblEquipo.Text = equipo.Valor;
            }
            else
            {
                lblEquipo.Visibility = ViewStates.Gone;
            }

        }


		protected override void OnRestart()
        {
            base.OnRestart();
            // OnRestart is always followed by OnStart, so on a restart AssignUI runs twice, and on
            // first launch OnCreate and OnStart also both call it.
            AssignUI();
        }

        protected override void OnStart()
        {
            base.OnStart();
            AssignUI();
            
        }

        public override void OnBackPressed()
        {
            // A new dialog is built on each back press and kept in dlgAlert so the cancel handler
            // can dismiss that same instance.
            dlgAlert = (new AlertDialog.Builder(this)).Create();

            View promptView = LayoutInflater.Inflate(Resource.Layout.confirmationDialog, null);
            dlgAlert.SetView(promptView);

            Button aceptar = promptView.FindViewById<Button>(Resource.Id.btnAceptar);
            Button cancelar = promptView.FindViewById<Button>(Resource.Id.btnCancelar);
            dlgAlert.SetTitle("VELRENIA");
            aceptar.Click += BtnAceptar_Click;
            cancelar.Click += BtnCancelar_Click;
            dlgAlert.Show();
        }

        private void BtnAceptar_Click(object sender, EventArgs e)
        {
            // Finish closes the activity only when the user confirms.
            this.Finish();
        }

        private void BtnCancelar_Click(object sender, EventArgs e)
        {
            dlgAlert.Dismiss();
        }

		#endregion

		#region Metodos que controlan el dispositivo

		private async Task<BitmapFactory.Options> GetBitmapOptionsOfImageAsync(string filePath)
        {

            // With InJustDecodeBounds set, the decoder fills OutWidth and OutHeight without
            // allocating pixel memory and returns no bitmap.
            BitmapFactory.Options options = new BitmapFactory.Options
            {
                InJustDecodeBounds = true
            };

            Bitmap result = await BitmapFactory.DecodeFileAsync(filePath, options);

            return options; // We now have the bounds of the image in options, and we have not actually allocated the memory for the bitmap. 
        }

        /// <summary>
        /// Doubles the sample size while both halved dimensions stay above the request, so neither
        /// decoded side drops below the requested size. For example, 2000x1500 against 512x512
        /// gives halves of 1000x750; dividing by 1 both exceed 512, so the size becomes 2; at 2 the
        /// height gives 375, which is not above 512, so the result is 2 and the decode is 1000x750.
        /// Images that already fit give 1.
        /// </summary>
        public static int CalculateInSampleSize(
            BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            // Raw height and width of image  
            float height = options.OutHeight;
            float width = options.OutWidth;
            double inSampleSize = 1D;

            if (height > reqHeight || width > reqWidth)
            {
                int halfHeight = (int)(height / 2);
                int halfWidth = (int)(width / 2);

                // Calculate a inSampleSize that is a power of 2 - the decoder will use a value that is a power of two anyway.  
                while ((halfHeight / inSampleSize) > reqHeight && (halfWidth / inSampleSize) > reqWidth)
                {
                    inSampleSize *= 2;
                }
            }

            return (int)inSampleSize;
        }

        public async Task<Bitmap> LoadScaledDownBitmapForDisplayAsync(string fileName, BitmapFactory.Options options, int reqWidth, int reqHeight)
        {

            // Calculate inSampleSize  
            options.InSampleSize = CalculateInSampleSize(options, reqWidth, reqHeight);
            // Decode bitmap with inSampleSize set  
            options.InJustDecodeBounds = false;
            Bitmap result = await BitmapFactory.DecodeFileAsync(fileName, options);

            return result;
        }
        #endregion
    }

}
