/*
 * Opens the address passed in the "Url" intent extra in a full-screen WebView with JavaScript and
 * zoom enabled. The list activity supplies that address, and this activity does no lookup of its
 * own. Any exception during setup is logged and shown as a toast, and the activity then finishes.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Webkit;
using Android.Widget;

namespace VELRENIA.ReportesWeb
{
    [Activity(Label = "VELRENIA", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@android:style/Theme.NoTitleBar")]
    public class ReportesWebFrameActivity : Activity
    {
        WebView web_view;
        string url;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // This is null when the extra is absent; LoadUrl is still called with it below.
            url = Intent.GetStringExtra("Url");

            SetContentView(Resource.Layout.ReportesWebViewMain);
            try
            {

                web_view = FindViewById<WebView>(Resource.Id.webview);
                web_view.SetWebViewClient(new MyWebViewClient());

                // Activate javascript 
                web_view.Settings.JavaScriptEnabled = true;

                // Activate user zoom controls
                web_view.Settings.BuiltInZoomControls = true;
                web_view.Settings.SetSupportZoom(true);
                // This starts at 150 percent, which is smaller than the 200 used by the
                // single-report activity.
                web_view.SetInitialScale(150);

                // Load the URL
                web_view.LoadUrl(url);
            }
            catch (System.Exception ex)
            {
                Log.Error("Velrenia", ex.ToString());
                RunOnUiThread(() => { Toast.MakeText(this, "Hubo un error: " + ex.Message, ToastLength.Short).Show(); });
                Finish();
            }
        }

        // Force the new pages to open ithin this WebView
        private class MyWebViewClient : WebViewClient
        {
            /// <summary>
            /// Each link is reloaded into the same view, and returning true stops the system from
            /// handling the navigation.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(WebView view, string url)
            {
                view.LoadUrl(url);
                return true;
            }
        }
    }
}
