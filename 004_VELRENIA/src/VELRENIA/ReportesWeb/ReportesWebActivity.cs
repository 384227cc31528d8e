/*
 * Shows a remote visit report for one route element in a WebView. OnCreate reads the route element
 * id from the launching intent and finds this device's equipment row by the cached device id. It
 * then builds the report address from a stored device parameter, which it uses as a format string.
 * If the equipment row or the parameter is missing, or any step throws, a toast is shown and the
 * activity finishes. Links tapped inside the page load in the same WebView through the nested
 * client.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Webkit;
using Android.Widget;
using Midazo.Mobile.Business;
using VELRENIA.Data.Managers;

namespace VELRENIA.ReportesWeb
{
    [Activity(Label = "VELRENIA", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@android:style/Theme.NoTitleBar")]
    public class ReportesWebActivity : Activity
    {
        WebView web_view;
        int idRutaElemento;


        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Defaults to -1 when the intent carries no "IdRutaElemento", and that -1 is still
            // formatted into the address.
            idRutaElemento = Intent.GetIntExtra("IdRutaElemento", -1);

            SetContentView(Resource.Layout.ReportesWebViewMain);
            try
            {
                EquipoManager equipoManager = new EquipoManager(ConnectionStringManager.GetConnectionString());
                // Loads every equipment row and keeps the first whose DeviceId equals the cached
                // device id, or null when none matches.
                var mobileUserId = equipoManager.Load().ToList().Find(e => e.DeviceId == GlobalCache.Instance.DeviceId);

                if (mobileUserId != null)
                {
                    // Load remote dashboard url from parameters
                    var parameterManager = new ParametroDispositivoManager(ConnectionStringManager.GetConnectionString());
                    // Only the first parameter stored under this key is used.
                    var urlVisitaReport = parameterManager.GetByLlave("urlbtnvisitareporte").FirstOrDefault();

                    var allParams = parameterManager.Load();

                    if (urlVisitaReport != null && !string.IsNullOrWhiteSpace(urlVisitaReport.Valor))
                    {
                        // Valor is a composite format string where {0} receives the equipment Id
                        // and {1} the route element id; for example "r/{0}/{1}" with Id 7 and
                        // element 12 gives "r/7/12". A placeholder beyond {1} throws
                        // FormatException, which the catch below handles.
                        string url = string.Format(urlVisitaReport.Valor, mobileUserId.Id, idRutaElemento);

                        web_view = FindViewById<WebView>(Resource.Id.webview);
                        web_view.SetWebViewClient(new MyWebViewClient());

                        // Activate javascript 
                        web_view.Settings.JavaScriptEnabled = true;

                        // Activate user zoom controls
                        web_view.Settings.BuiltInZoomControls = true;
                        web_view.Settings.SetSupportZoom(true);
                        // 200 is a percentage, so the page starts at twice its normal size.
                        web_view.SetInitialScale(200);

                        // Load the URL
                        web_view.LoadUrl(url);
                    }
                    else
                    {
                        RunOnUiThread(() => { Toast.MakeText(this, "Hubo un error al buscar la información del reporte", ToastLength.Long).Show(); });
                        Finish();
                        return;
                    }
                }
                else
                {
                    RunOnUiThread(() => { Toast.MakeText(this, "Hubo un error al buscar la información del equipo", ToastLength.Long).Show(); });
                    Finish();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a database error, is logged in full under the tag
                // "Velrenia", shown briefly with its message, and then closes the activity.
                Log.Error("Velrenia", ex.ToString());
                RunOnUiThread(() => { Toast.MakeText(this, "Hubo un error: " + ex.Message, ToastLength.Short).Show(); });
                Finish();
            }
        }

        // Force the new pages to open ithin this WebView
        private class MyWebViewClient : WebViewClient
        {
            /// <summary>
            /// Loading the URL here and returning true keeps every navigation inside this WebView
            /// instead of handing it to another app.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                view.LoadUrl(url);
                return true;
            }
        }
    }
}
