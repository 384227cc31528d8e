/*
 * Gates app start-up by checking Google Play services and then six runtime permissions. If all are
 * granted it opens MainActivity and finishes; otherwise it shows a dialog that sends the user to
 * the app's settings page. When that page returns, OnActivityResult runs the permission check
 * again, so the dialog comes back until every permission is granted or the user cancels. If the
 * launch came from a Firebase notification with a positive Id, the inbox message screen is opened
 * as well.
 */
using Android.App;
using Android.Content;
using Android.Gms.Common;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using VELRENIA.Main;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static Android.Manifest;

namespace MonoAndroidApplication1
{
    /// <summary>
    /// The splash finishes itself once MainActivity starts, so Back never returns here. NoHistory
    /// stays off so that the result from the settings screen is delivered.
    /// </summary>
    [Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = false, LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
    public class SplashActivity : FragmentActivity
    {
        /// <summary>
        /// Request code that tags the settings-page launch, so OnActivityResult can recognise the
        /// return and re-check permissions.
        /// </summary>
        private const int REQUESTPERMISSIONCODE = 456;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // On an error the user cannot resolve, this call finishes the activity, but the rest
            // of OnCreate still runs after it.
            IsPlayServicesAvailable();
            // Runs before the notification block, so when all permissions are granted MainActivity
            // is started first and the inbox screen is started after it.
            RevisarPermisos();
            // The google.message_id key marks extras delivered by a tapped Firebase notification;
            // ordinary launches skip this block.
            if (Intent.Extras != null && Intent.Extras.KeySet().Contains("google.message_id"))
            {
                foreach (var key in Intent.Extras.KeySet())
                {
                    var value = Intent.Extras.GetString(key);
                    Android.Util.Log.Debug("FireBaseReport", "Key: {0} Value: {1}", key, value);

                    if (key.Equals("Id"))
                    {
                        // The Id extra is read as a string and parsed; only a value above zero
                        // opens the inbox, passing the id and a FromNotification flag.
                        var Id = Int32.Parse(value);

                        if (Id > 0)
                        {
                            Intent intent = new Intent(this, typeof(VELRENIA.Mensaje.InboxMessageActivity));
                            intent.PutExtra("FromNotification", true);
                            intent.PutExtra("IdNotificacion", Id);
                            StartActivity(intent);
                        }
                    }
                }
            }

        }

        private void RevisarPermisos()
        {
            string[] permisosRequeridos = new string[]
            {
                    Permission.Camera,
                    Permission.WriteExternalStorage,
                    Permission.ReadExternalStorage,
                    Permission.AccessCoarseLocation,
                    Permission.AccessFineLocation,
                    Permission.ReadPhoneState
            };

            var lstFaltantes = new List<string>();

            string CamaraPermiso = Permission.Camera;

            for (int IndiceRequerido = 0; IndiceRequerido < permisosRequeridos.Length; IndiceRequerido++)
            {
                if (CheckCallingOrSelfPermission(permisosRequeridos[IndiceRequerido]) != Android.Content.PM.Permission.Granted)
                {
                    //En caso de que no este el permiso regresa el nombre de ese permiso 

                    string Permiso = permisosRequeridos[IndiceRequerido];

                    // Shortens names for display, e.g. android.permission.CAMERA becomes CAMERA
                    // and then Camara; READ_PHONE_STATE has no case and keeps its stripped name.
                    Permiso = Permiso.Replace("android.permission.", "");

                    switch (Permiso)
                    {

                        case "WRITE_EXTERNAL_STORAGE": Permiso = "Almacenamiento"; break;
                        case "CAMERA": Permiso = "Camara"; break;
                        case "ACCESS_COARSE_LOCATION": Permiso = "Coarse Location"; break;
                        case "ACCESS_FINE_LOCATION": Permiso = "Fine Location"; break;
                        case "READ_EXTERNAL_STORAGE": Permiso = "Acceso a Archivos"; break;



                    }
                    lstFaltantes.Add(Permiso);

                }
            }

            // Any missing permission stops the flow here: the dialog is shown, and MainActivity is
            // not started until a later re-check passes.
            if (lstFaltantes.Count > 0)
            {

                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                alert.SetTitle("Solicitud de Permisos");
                alert.SetMessage("Activar los permisos solicitados por VELRENIA para continuar.");

                // Opens the application-details settings page for the package in the URI with the
                // request code, so returning from it reaches OnActivityResult.
                alert.SetPositiveButton("Ajustes", (senderAlert, args) =>
                {
                    var intent = new Intent();
                    intent.SetAction(Android.Provider.Settings.ActionApplicationDetailsSettings);
                    var uri = Android.Net.Uri.FromParts("package", "midazo.seguridad", null);
                    intent.SetData(uri);
                    StartActivityForResult(intent, REQUESTPERMISSIONCODE);
                });
                // Cancelling closes the splash without opening MainActivity.
                alert.SetNegativeButton("Cancelar", (senderAlert, args) =>
                {
                    alert.Dispose();
                    Finish();
                });

                Dialog dialog = alert.Create();
                dialog.Show();

                return;
            }

            StartActivity(typeof(MainActivity));
            Finish();
        }

        /// <summary>
        /// resultCode is ignored because the settings page gives no useful result; the check simply
        /// runs again and either continues to MainActivity or shows the dialog again.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            if (requestCode == REQUESTPERMISSIONCODE)
            {
                RevisarPermisos();
            }
        }

        /// <summary>
        /// Returns true only on ConnectionResult.Success; a user-resolvable error is only logged,
        /// any other error finishes the activity, and both return false.
        /// </summary>
        public bool IsPlayServicesAvailable()
        {
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != ConnectionResult.Success)
            {
                if (GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                    Log.Info("InitVELRENIA", GoogleApiAvailability.Instance.GetErrorString(resultCode));
                else
                {
                    this.Finish();
                }
                return false;
            }
            else
                return true;
        }
    }
}
