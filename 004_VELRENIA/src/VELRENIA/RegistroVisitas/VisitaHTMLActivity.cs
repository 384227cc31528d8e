/*
 * Shows a server-side report for a device, code and action inside a WebView. The three values
 * arrive as intent extras and go, in that order, into the Field1 to Field3 query parameters of the
 * report URL. A missing extra is null, and String.Format turns it into an empty value. JavaScript
 * and zoom are enabled, and the page opens at 200% scale.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Webkit;
using System;
using VELRENIA.RegistroDispositivo;


namespace VELRENIA.RegistroVisitas
{
    [Activity(Label = "VELRENIA", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]
    public class VisitaHTMLActivity : Activity
    {
        private WebView web_view;
        private string equipo;
        private string codigo;
        private string accion;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Registro);
            equipo = Intent.GetStringExtra("equipo");
            codigo = Intent.GetStringExtra("codigo");
            accion = Intent.GetStringExtra("accion");
            String url = String.Format("http://reports.example/reportes2/sql/queryview.aspx?reportId=2658&toolbar=0&filters=0&description=0&name=1&scroll=0&Field1={0}&Field2={1}&Field3={2}", equipo, codigo, accion);
            
            web_view = FindViewById<WebView>(Resource.Id.webView);

            web_view.SetWebViewClient(new MyWebViewClient());
            web_view.Settings.JavaScriptEnabled = true;
            web_view.Settings.BuiltInZoomControls = true;
            web_view.Settings.SetSupportZoom(true);
            web_view.SetInitialScale(200);

            web_view.LoadUrl(url);
        }

        /// <summary>
        /// Keeps links followed in the page inside this WebView. It loads the URL itself and
        /// returns true, so Android does not hand the link to an external browser.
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
