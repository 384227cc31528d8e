/*
 * Hosts one send screen. OnCreate inflates the layout, reads the sync type, send type and
 * reference id from the launching intent, and the send type picks which fragment fills the
 * contenidoDia container. Most fragments get the sync type and id and run on their own. For the
 * Cierre and Parcial types, the activity loads the record from the database by id and queues the
 * fragment's StartEnvio behind the fragment transaction. DetectNetwork is a separate check for
 * Wi-Fi or mobile connectivity.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using ZXing.Mobile;
using Java.Lang;
using System;
using Android.Widget;
using Android.Views;
using Android.Graphics.Drawables;
using Android;
using Android.Net;
using Android.Content;
using VELRENIA.Envio.Cobranza.Fragments;
using Midazo.Mobile.Business;
using Android.Support.V4.App;

namespace VELRENIA.Envio.Cobranza {
    [Activity(Label = "My Activity", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@android:style/Theme.NoTitleBar")]
    public class EnvioBaseActivity : FragmentActivity {
        private int _IdReferencia;
        private EnvioTipo _SendType;
        private SyncType _SyncType;

        public ImageView back;
        public ImageView menu;
        private Android.Support.V4.App.FragmentTransaction fragmentTx;

        /// <summary>
        /// Returns true only when an active network is connected and the Wi-Fi or mobile network
        /// also reports Connected; each check ORs into value, so either one is enough. An active
        /// connection over another transport, such as Ethernet, yields false.
        /// </summary>
        public bool DetectNetwork() {
            bool value = false;
            ConnectivityManager connectivityManager = (ConnectivityManager)GetSystemService(Context.ConnectivityService);

            if(connectivityManager.ActiveNetworkInfo != null && connectivityManager.ActiveNetworkInfo.IsConnected) {
                // GetNetworkInfo returns null when the device has no network of that type, hence
                // the null checks before GetState.
                NetworkInfo network = connectivityManager.GetNetworkInfo(ConnectivityType.Wifi);
                value |= network != null && network.GetState() == NetworkInfo.State.Connected;
                network = connectivityManager.GetNetworkInfo(ConnectivityType.Mobile);
                value |= network != null && network.GetState() == NetworkInfo.State.Connected;
            }

            return value;
        }

        protected override void OnCreate(Android.OS.Bundle bundle) {
            base.OnCreate(bundle);
            // The layout must be set before screenControl, or its FindViewById calls return null
            // and SetImageResource fails.
            SetContentView(Resource.Layout.EnvioLayout);

            screenControl();
            // The extras are read before the switch because the open methods pass them to fragment
            // constructors and record loads; a missing extra comes back as -1.
            _SyncType = (SyncType)Intent.GetIntExtra("syncTipo", -1);
            _SendType = (EnvioTipo)Intent.GetIntExtra("envioTipo", -1);
            _IdReferencia = Intent.GetIntExtra("envioId", -1);
            // A send type that matches no case leaves no fragment in the container.
            switch(_SendType) {
                case EnvioTipo.General:
                    openGeneralEnvio();
                    break;
                case EnvioTipo.Gestion:
                    openGestionesEnvio();
                    break;
                case EnvioTipo.Parcial:
                    openParcialEnvio();
                    break;
                case EnvioTipo.Cierre:
                    openCierreEnvio();
                    break;
                case EnvioTipo.Evento:
                    openEventoEnvio();
                    break;
                case EnvioTipo.RegistroDatos:
                    openRegistroDatosEnvio();
                    break;
                case EnvioTipo.Tarea:
                    openTareaEnvio();
                    break;
                case EnvioTipo.TareaLog:
                    openTareaLogEnvio();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Binds the header image views into public fields and swaps the menu icon for the send
        /// drawable.
        /// </summary>
        public void screenControl() {
            back = FindViewById<ImageView>(Resource.Id.back);
            menu = FindViewById<ImageView>(Resource.Id.menu);
            menu.SetImageResource(Resource.Drawable.send);
        }

        /// <summary>
        /// Each open method builds a new transaction, replaces whatever is in contenidoDia with a
        /// fresh fragment and commits it; only this fragment is built without the sync type and id.
        /// </summary>
        private void openGeneralEnvio() {
            fragmentTx = this.SupportFragmentManager.BeginTransaction();
            EnvioBandeja envioBandeja = new EnvioBandeja();
            fragmentTx.Replace(Resource.Id.contenidoDia, envioBandeja);
            fragmentTx.Commit();
        }

        public void openRegistroDatosEnvio() {
            fragmentTx = this.SupportFragmentManager.BeginTransaction();
            EnvioRegistroDatos envioRegistroDatos = new EnvioRegistroDatos(_SyncType, _IdReferencia);
            fragmentTx.Replace(Resource.Id.contenidoDia, envioRegistroDatos);
            fragmentTx.Commit();
        }

        public void openGestionesEnvio() {
            fragmentTx = this.SupportFragmentManager.BeginTransaction();
            EnvioGestion envioGestion = new EnvioGestion(_SyncType, _IdReferencia);
            fragmentTx.Replace(Resource.Id.contenidoDia, envioGestion);
            fragmentTx.Commit();
        }

        public void openCierreEnvio() {
            fragmentTx = this.SupportFragmentManager.BeginTransaction();
            // Unlike the id-based fragments, this one gets the shared cierre sync manager from
            // GlobalCache and receives its record later through StartEnvio.
            EnvioCierre envioCierre = new EnvioCierre(GlobalCache.Instance.SyncCierreManager);
            fragmentTx.Replace(Resource.Id.contenidoDia, envioCierre);
            fragmentTx.Commit();
            // The send starts once the fragment's view exists: the transaction runs first on the UI loop.
            var cierre = new VELRENIA.Data.Managers.Cobranza.CierreManager(ConnectionStringManager.GetConnectionString()).Load(_IdReferencia);
            FindViewById(Resource.Id.contenidoDia).Post(() => envioCierre.StartEnvio(cierre));
        }

        public void openEventoEnvio() {
            fragmentTx = this.SupportFragmentManager.BeginTransaction();
            EnvioEvento envioEvento = new EnvioEvento(_SyncType, _IdReferencia);
            fragmentTx.Replace(Resource.Id.contenidoDia, envioEvento);
            fragmentTx.Commit();
        }

        public void openParcialEnvio() {
            fragmentTx = this.SupportFragmentManager.BeginTransaction();
            EnvioParcial envioParcial = new EnvioParcial(GlobalCache.Instance.SyncParcialManager);
            fragmentTx.Replace(Resource.Id.contenidoDia, envioParcial);
            fragmentTx.Commit();
            // Same order as the cierre path: load the parcial record now, then post StartEnvio so
            // it runs after the committed transaction has attached the fragment.
            var parcial = new VELRENIA.Data.Managers.Cobranza.ParcialManager(ConnectionStringManager.GetConnectionString()).Load(_IdReferencia);
            FindViewById(Resource.Id.contenidoDia).Post(() => envioParcial.StartEnvio(parcial));
        }

        public void openTareaEnvio() {
            fragmentTx = this.SupportFragmentManager.BeginTransaction();
            EnvioTarea envioTarea = new EnvioTarea(_SyncType, _IdReferencia);
            fragmentTx.Replace(Resource.Id.contenidoDia, envioTarea);
            fragmentTx.Commit();
        }

        public void openTareaLogEnvio() {
            fragmentTx = this.SupportFragmentManager.BeginTransaction();
            EnvioTareaLog envioTareaLog = new EnvioTareaLog(_SyncType, _IdReferencia);
            fragmentTx.Replace(Resource.Id.contenidoDia, envioTareaLog);
            fragmentTx.Commit();
        }

        public void sendPrint(string resultado) {
        }

        protected override void OnStart() {
            base.OnStart();
        }
    }
}
