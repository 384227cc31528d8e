/*
 * Start screen for visit check-in and check-out. Each button opens the camera scanner, and any
 * code it reads goes to VisitaAPIActivity as the "Id" extra, where the visit is looked up. Both
 * buttons run the same scan-and-launch path, so the next screen cannot tell which one was pressed.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Widget;
using VELRENIA.Data;
using VELRENIA.Data.Managers;
using Midazo.Mobile.Business;
using Midazo.Mobile.Clases;
using Midazo.Mobile.Controles;
using System;
using System.Linq;
using ZXing.Mobile;
using static Android.Provider.Telephony;

namespace VELRENIA.RegistroVisitas
{
    [Activity(Label = "VELRENIA", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]
    public class RegistroVisitaActivity : Activity
    {
        private Button btn_enter;
        private Button btn_salida;
        private MobileBarcodeScanner scanner;
        /// <summary>
        /// Holds the first device record from the local store, or null when the store is empty.
        /// </summary>
        private Clases.Equipo equipoSelected;
        private EquipoManager eManager;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Visitas);
            // The scanner is bound to this activity and shared by both buttons. It must exist
            // before ScreenControl wires the handlers that await it.
            scanner = new MobileBarcodeScanner(this);
            ScreenControl();
            eManager = new EquipoManager(ConnectionStringManager.GetConnectionString());
            equipoSelected = eManager.Load().ToList().FirstOrDefault();
        }

        private void ScreenControl()
        {
            btn_enter = FindViewById<Button>(Resource.Id.btn_entrada);
            btn_enter.Click += async (object a, EventArgs b) =>
            {
                var result = await scanner.Scan();
                // Scan gives null when the user backs out without reading a code, and then no
                // screen is opened.
                if (result != null)
                {
                    var intent = new Intent(this, typeof(VisitaAPIActivity));
                    intent.PutExtra("Id", result.ToString());
                    StartActivity(intent);
                }
            };

            btn_salida = FindViewById<Button>(Resource.Id.btn_salida);
            btn_salida.Click += async (object a, EventArgs b) =>
            {
                var result = await scanner.Scan();
                if (result != null)
                {
                    var intent = new Intent(this, typeof(VisitaAPIActivity));
                    intent.PutExtra("Id", result.ToString());
                    StartActivity(intent);
                }
            };
        }
    }
}
