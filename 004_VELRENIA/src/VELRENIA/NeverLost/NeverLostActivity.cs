/*
 * Opens a web page for the Equipo whose DeviceId matches this device, or shows a toast and closes
 * when that record is missing or anything fails. OnCreate loads all Equipo records, builds a URL
 * from the matching record's Id and loads it in the WebView with JavaScript on. Pressing back does
 * not use the default behaviour: it returns an Ok result carrying a MenuTabActivity intent and
 * finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.OS;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Business.Enums;

using Midazo.WMobile;

using VELRENIA.Data.Managers;
using VELRENIA.Clases;
using Android.Content;

using Android.Util;
using VELRENIA.NeverLost;

namespace VELRENIA.NeverLost {
    [Activity(Label = "VELRENIA", Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class NeverLostActivity : Activity {
        private WebView web_view;
        protected override void OnCreate(Bundle bundle) {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.NeverLostMain);

            try {
                VELRENIA.Data.Managers.EquipoManager equipomanager = new VELRENIA.Data.Managers.EquipoManager(ConnectionStringManager.GetConnectionString());
                // Find returns null when no Equipo has this DeviceId, which sends control to the
                // else branch below.
                VELRENIA.Clases.Equipo equipoId = equipomanager.Load().ToList().Find(e => e.DeviceId == GlobalCache.Instance.DeviceId);

                List<VELRENIA.Clases.Equipo> listaEquipos = equipomanager.Load().ToList();
                if (equipoId != null) {
                    // The Equipo Id becomes the t query parameter; an Id of 7 gives t=7.
                    string retorno = string.Format("https://proyectos.example/sigma_proyectos/pnl/punteo1.aspx?t={0}", equipoId.Id);
                    web_view = FindViewById<WebView>(Resource.Id.webview);
                    web_view.Settings.JavaScriptEnabled = true;

                    web_view.LoadUrl(retorno);
                } else {
                    RunOnUiThread(delegate () {
                        Toast.MakeText(this, "Hubo un error al buscar la información del equipo", ToastLength.Long).Show();
                    });
                    // Finish runs right after the toast is queued, so the activity closes without
                    // showing any page.
                    Finish();
                }
            } catch (Exception ex) {
                // Database, layout or WebView errors all land here and close the activity the same
                // way as a missing record.
                Log.Error("NeverLostActivity.OnCreate", ex.ToString());
                RunOnUiThread(delegate () {
                    Toast.MakeText(this, "Hubo un error mostrar Never Lost", ToastLength.Long).Show();
                });
                Finish();
            }
        }
        public override void OnBackPressed() {
            // The caller receives Result.Ok with this intent through its activity-result callback.
            Intent intent = new Intent(this, typeof(MenuTabActivity));
            SetResult(Result.Ok, intent);
            Finish();
        }
    }
}
