/*
 * Opens a web page with this device's report menu inside a WebView. OnCreate finds the Equipo row
 * whose DeviceId matches the cached device id, reads the urlmenureporte device parameter as a
 * format string and loads the resulting address. If the device row or the parameter is missing, or
 * any step throws, it shows a toast and finishes the activity.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.OS;

using Midazo.Mobile.Business;
using System.Linq;
using VELRENIA.Data.Managers;
using Android.Webkit;
using Android.Views;
using Android.Graphics;
using Android.Content;
using Android.Util;
using Java.Lang;
using Android.Widget;

namespace VELRENIA.ReportesWeb
{
    [Activity(Label = "VELRENIA", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation =
              ScreenOrientation.Portrait)]
    public class ReportesWebMenuActivity : Activity
    {
        WebView web_view;
        int idRutaElemento;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Reportes_Web_Menu_Activity);
            try
            {
                EquipoManager equipoMgr = new EquipoManager(ConnectionStringManager.GetConnectionString());
                Clases.Equipo equipo = equipoMgr.Load().ToList().Find(e => e.DeviceId == GlobalCache.Instance.DeviceId);

                #region Verifica que se guardo correctamente
                // Without the device row there is no Id to put into the address, so the activity
                // closes and returns before reading parameters.
                if (equipo == null)
                {
                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "Hubo un error al buscar la información del equipo", ToastLength.Long).Show();
                    });
                    Finish();
                    return;
                }
                #endregion

                ParametroDispositivoManager parametroDispositivoMgr = new ParametroDispositivoManager(ConnectionStringManager.GetConnectionString());

                var urlMenuReporte = parametroDispositivoMgr.GetByLlave("urlmenureporte").FirstOrDefault();
                var parametros = parametroDispositivoMgr.Load();

                if (urlMenuReporte != null && !string.IsNullOrWhiteSpace(urlMenuReporte.Valor))
                {
                    // The {0} in the stored value is replaced with the device row's Id; for
                    // example, a value ending in "?equipo={0}" with Id 7 yields "?equipo=7".
                    var url = string.Format(urlMenuReporte.Valor, equipo.Id);
                    web_view = FindViewById<WebView>(Resource.Id.webview);
                    web_view.SetWebViewClient(new MyWebViewClient());

                    web_view.Settings.JavaScriptEnabled = true;
                    web_view.Settings.BuiltInZoomControls = true;
                    web_view.Settings.SetSupportZoom(true);

                    // The initial scale is a percentage, so pages open at 150%.
                    web_view.SetInitialScale(150);

                    web_view.LoadUrl(url);
                } else
                {
                    RunOnUiThread(() =>
                    {
                        Toast.MakeText(this, "Hubo un error al buscar la información del reporte", ToastLength.Long).Show();
                    });
                    Finish();
                    return;
                }
            } catch (System.Exception ex)
            {
                Log.Error("Velrenia", ex.ToString());
                RunOnUiThread(() =>
                {
                    Toast.MakeText(this, "Hubo un error: " + ex.Message, ToastLength.Short).Show();
                });
                this.Finish();
            }
        }

        /// <summary>
        /// Keeps navigation inside this WebView: every requested address is loaded here, and
        /// returning true tells the WebView that the load was handled.
        /// </summary>
        private class MyWebViewClient : WebViewClient
        {
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                view.LoadUrl(url);
                return true;
            }
        }
    }
}
