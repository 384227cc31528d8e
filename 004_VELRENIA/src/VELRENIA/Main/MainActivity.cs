using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V4.App;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using Midazo.Mobile.Business.Clases.Archivo;
using VELRENIA.RoutingTree.Dialog;

namespace VELRENIA.Main
{
    /// <summary>
    /// What the splash screen starts once every permission is granted: it brings the user to the
    /// tab host (Activity1), whose home, menu and tools tabs are the app's main screens. It also
    /// stands as host of the file, download and sync dialogs, which refresh it through RefreshMenu.
    /// </summary>
    [Activity(Label = "VELRENIA", MainLauncher = false, Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : FragmentActivity
    {
        #region Propiedades

        /// <summary>
        /// The file list opened from this activity; the download dialog rebuilds its list on close.
        /// </summary>
        public DetailDialog DetalleDialog;

        #endregion

        #region Eventos Sobre ciclo de vida

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RefreshMenu();
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Opens the main menu, the tab host. This activity then leaves the back stack, so Back from
        /// the tabs leaves the app.
        /// </summary>
        public void RefreshMenu()
        {
            var intent = new Intent(this, typeof(Activity1));
            StartActivity(intent);
            Finish();
        }

        /// <summary>
        /// Downloads the files given (from the file list's row).
        /// </summary>
        public void OpenDescargaDialog(List<ArchivoDescarga> datos)
        {
            FragmentTransaction ft = SupportFragmentManager.BeginTransaction();
            DescargaDialog dialog = new DescargaDialog(this, datos);
            dialog.Show(ft, "download_Dialog");
        }

        #endregion
    }
}
