/*
 * Shows a registration dialog that activates the device against a registration service using a key
 * and a phone number. OnCreateView binds the views, and CargarInfo fills them from GlobalCache and
 * the saved backup. The register button runs RegistrarClick, which checks connectivity and a
 * device identifier, validates the input and passes the key to a BackgroundWorker. bgw_DoWork
 * calls ActivarEquipo and stores the returned Equipo locally. bgw_RunWorkerCompleted then updates
 * the cached sync managers, the reporter and the GPS service before DespliegaPdaInfo redraws the
 * status. State moves through GlobalCache.Instance, the static indicator views and the static
 * isConected flag, which GetMacAddressLegacy sets and RegistrarClick reads.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Backup;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using VELRENIA.Global;
using VELRENIA.Main.BackServices;
using EquipoEstatus = VELRENIA.Clases.EquipoEstatus;

namespace VELRENIA
{
    public class RegistroDialog : Android.Support.V4.App.DialogFragment
    {
        Context ctx;
        Activity atx;
        View v;
        EditText clave;
        EditText telefono;
        LinearLayout support;
        /// <summary>
        /// antena, conexion, MacAdress and isConected are static, so every instance of the dialog
        /// shares them, and the last OnCreateView to run decides which views they point to.
        /// </summary>
        static ImageView antena;
        static ImageView conexion;
        static TextView MacAdress;
        ImageView status;
        TextView idDispositivo;
        TextView tvMensajeRegistro;
        Button btnRegistrar;
        ProgressDialog progress;
        /// <summary>
        /// Created when the dialog object is constructed, so it uses whatever RegisterServiceUrl
        /// GlobalCache holds at that moment; RegistrarClick fills its DeviceInfo, and bgw_DoWork
        /// reads EquipoData from it after a successful activation.
        /// </summary>
        EquipoRegistroManager _managerRegistro = new EquipoRegistroManager(GlobalCache.Instance.RegisterServiceUrl);
        static bool isConected;
         
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // RequestFeature has to run before the dialog content is set, which is why it comes
            // before the layout is inflated.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle); //You would need this command    always
            Dialog.SetCancelable(false); // and this one         
            Dialog.SetCanceledOnTouchOutside(false);
            // An unregistered device gets a dialog that back cannot dismiss;
            // ConfiguraMenuPorEstatus sets Cancelable to true again only on the registered path.
            if (GlobalCache.Instance.DeviceEstatus != EquipoEstatus.Registered)
            {
                this.Cancelable = false;
            }
            v = inflater.Inflate(Resource.Layout.RegistroDialog, null);
            atx = Activity;
            ctx = Activity.ApplicationContext; 
            // ScreenControl must run first because CargarInfo writes to the fields it binds.
            ScreenControl();
            CargarInfo();
            return v;
        }

        public void ScreenControl()
        {
            clave = v.FindViewById<EditText>(Resource.Id.RegistroClave);
            telefono = v.FindViewById<EditText>(Resource.Id.RegistroTelefono);

            support = v.FindViewById<LinearLayout>(Resource.Id.layout_support);
            antena = v.FindViewById<ImageView>(Resource.Id.lnImageStatusAntena);
            conexion = v.FindViewById<ImageView>(Resource.Id.lnImageStatusConexion);
            MacAdress = v.FindViewById<TextView>(Resource.Id.tvMac);

            status = v.FindViewById<ImageView>(Resource.Id.lnImageStatus);
            idDispositivo = v.FindViewById<TextView>(Resource.Id.tvIdDispositivo);
            tvMensajeRegistro = v.FindViewById<TextView>(Resource.Id.tvMensajeRegistro);

            btnRegistrar = v.FindViewById<Button>(Resource.Id.RegistroBtn);
            btnRegistrar.Click += (sender, e) => { RegistrarClick(sender, e); };
        }
        public void CargarInfo()
        {
            // The panel with the antenna, connection and MAC indicators stays hidden until a
            // registration attempt starts.
            support.Visibility = ViewStates.Gone;
            if (GlobalCache.Instance.DeviceEstatus == EquipoEstatus.Registered)
            {
                DespliegaPdaInfo();

            }
            else
            {
                status.SetImageResource(Resource.Drawable.icn_error);
                status.Visibility = ViewStates.Visible;
                idDispositivo.Text = string.Empty;
                btnRegistrar.Enabled = true; ;
            }

            // For an unregistered device a saved key is shown preselected, so typing replaces it;
            // for a registered device the field is made Invisible, which still keeps its space in
            // the layout.
            BackupClass backup = BackupManager.LoadBackup();
            if(backup != null && !string.IsNullOrWhiteSpace(backup.ClaveRegistro))
            {
                if (GlobalCache.Instance.DeviceEstatus == EquipoEstatus.Registered)
                    clave.Visibility = ViewStates.Invisible;
                else
                {
                    clave.Text = backup.ClaveRegistro;
                    clave.SelectAll();
                }
            }
            else
            {
                clave.Text = string.Empty;
            }
        }

        private void DespliegaPdaInfo()
        {
            if (GlobalCache.Instance.DeviceEstatus == EquipoEstatus.Registered)
            {
                btnRegistrar.Enabled = false;
                status.SetImageResource(Resource.Drawable.icn_exito);
            }
            else
            {
                btnRegistrar.Enabled = true;
                status.SetImageResource(Resource.Drawable.icn_error);
            }
            status.Visibility = ViewStates.Visible;
            // Format "N" writes the GUID as 32 hex digits without hyphens, and only the first
            // eight are shown; for example, a DeviceId of 1a2b3c4d-5e6f-... displays as 1a2b3c4d.
            idDispositivo.Text =
                string.Format("{0}",GlobalCache.Instance.DeviceId.ToString("N").Substring(0, 8),
                    System.Environment.NewLine);

            // Only RegistrarClick assigns progress, so when CargarInfo first shows the info there
            // is nothing to dismiss.
            if (progress != null)
            {
                progress.Dismiss();
            }

            // A non-empty ErrorRegistro overwrites the short device id written just above, so the
            // message takes the id's place rather than appearing beside it.
            if (GlobalCache.Instance.ErrorRegistro != string.Empty)
            {
                tvMensajeRegistro.SetBackgroundResource(Resource.Drawable.icn_reject);
                idDispositivo.Text = GlobalCache.Instance.ErrorRegistro;
            }
            else
            {
                tvMensajeRegistro.SetBackgroundResource(Resource.Drawable.icn_accept);
            }
        } 
        void RegistrarClick(object sender, System.EventArgs e)
        {
            // The indicators are reset to hidden error icons so that results from an earlier
            // attempt do not stay on screen while the new checks run.
            support.Visibility = ViewStates.Visible;
            antena.SetImageResource(Resource.Drawable.icn_error);
            antena.Visibility = ViewStates.Invisible;
            conexion.SetImageResource(Resource.Drawable.icn_error);
            conexion.Visibility = ViewStates.Invisible;
            MacAdress.Text = string.Empty;

            // Cleared before GetMacAdress, whose network check sets it again, so the test below
            // reflects this click's connectivity.
            isConected = false;

            progress = ProgressDialog.Show(Activity, Resources.GetString(Resource.String.PreLoginActivationAlertTitle), Resources.GetString(Resource.String.PreLoginActivationAlertMessage), true);

            var strMac = GetMacAdress(ctx);
            var registryKey = clave.Text.Trim();

            // The typed key is saved before any validation, so even an attempt that fails the
            // checks below, including one with an empty key, replaces the stored key.
            BackupClass backup = BackupManager.LoadBackup();
            if (backup == null)
            {
                backup = new BackupClass();
            }
            backup.ClaveRegistro = registryKey;
            BackupManager.SaveBackup(backup);

            // The checks run in a fixed order, and each failure dismisses the progress dialog and
            // returns. No network marks the connection icon; an empty identifier marks the antenna
            // and shows a toast; only after both pass are the key and phone required. With no
            // active network, for example, the antenna icon stays invisible because the method
            // returns before setting it.
            if (isConected)
            {
                conexion.SetImageResource(Resource.Drawable.icn_exito);
                conexion.Visibility = ViewStates.Visible;
            }
            else
            {
                conexion.SetImageResource(Resource.Drawable.icn_error);
                conexion.Visibility = ViewStates.Visible;
                progress.Dismiss();
                return;
            }
            if (strMac == string.Empty)
            {
                Toast.MakeText(ctx, Resources.GetString(Resource.String.PreLoginActivationToastTurnOnWifi), ToastLength.Short).Show();
                progress.Dismiss();
                antena.SetImageResource(Resource.Drawable.icn_error);
                antena.Visibility = ViewStates.Visible;
                return;
            }

            antena.SetImageResource(Resource.Drawable.icn_exito);
            antena.Visibility = ViewStates.Visible;
            MacAdress.Text = strMac;



            if (string.IsNullOrEmpty(registryKey) ||
                 string.IsNullOrEmpty(telefono.Text))
            {
                Toast.MakeText(ctx, "Es necesario agregar teléfono y clave de activación", ToastLength.Short).Show();
                progress.Dismiss();
                return;
            }
            // A new GUID is generated on every click and sent as both SerialNumber and
            // SubscriberID.
            var serial = Guid.NewGuid().ToString();
            _managerRegistro.DeviceInfo = new Midazo.WMobile.Device.DeviceInfo
            {
                SerialNumber = serial,
                SubscriberID = serial,
                AppVersion = GlobalCache.Instance.AppVersion,
                OsVersion = GlobalCache.Instance.OperatingSystemVersion,
                OsName = GlobalCache.Instance.OperatingSystem,
                Fabricante = Build.Manufacturer,
                Modelo = Build.Model,
                VersionSistemaOperativo = Build.VERSION.Release,
                Telefono = telefono.Text.Trim(),
                TipoSistemaOperativo = "android"
            };

            // Activation runs off the UI thread; the key is passed as the worker argument and
            // arrives as e.Argument in bgw_DoWork.
            var bgw = new BackgroundWorker();
            bgw.RunWorkerCompleted += bgw_RunWorkerCompleted;
            bgw.DoWork += bgw_DoWork;
            bgw.RunWorkerAsync(registryKey);
        }

        public string GetMacAdress(Context context)
        {
            string macAdress = GetMacAddressLegacy(context);
            // When the legacy lookup returns exactly this fixed address, the secure Android ID is
            // used in its place. An empty result, which comes from having no network, passes
            // through unchanged, and RegistrarClick treats it as a missing identifier.
            if (macAdress == "02:00:00:00:00:00")
            {
                macAdress = Settings.Secure.GetString(context.ContentResolver, Settings.Secure.AndroidId);
            }
            return macAdress;
        }

        [Obsolete]
        public string GetMacAddressLegacy(Context context)
        {
            string macAdress = string.Empty;
            // Besides fetching the address, this sets the shared isConected flag that
            // RegistrarClick checks after calling GetMacAdress.
            if (DetectWifiNetwork())
            {
                isConected = true;
                var wifiManager = (Android.Net.Wifi.WifiManager)context.GetSystemService(Context.WifiService);

                macAdress = wifiManager.ConnectionInfo.MacAddress;
                if (!string.IsNullOrWhiteSpace(macAdress))
                {
                    // Trimming and uppercasing give the displayed identifier one fixed form,
                    // however the system formats it.
                    macAdress = macAdress.Trim().ToUpper();
                }
            }
            else
            {
                isConected = false;
            }
            return macAdress;
        }

        public bool DetectWifiNetwork()
        {
            bool WIFIAvailable = false;

            Android.Net.ConnectivityManager connManager = (Android.Net.ConnectivityManager)atx.GetSystemService(Context.ConnectivityService);
            Android.Net.NetworkInfo networkInfo = connManager.ActiveNetworkInfo;

            // Any connected active network counts, whatever its type; a null ActiveNetworkInfo
            // means there is no active network.
            if (networkInfo != null && networkInfo.IsConnected) // The Device is connected to a network
            {
                WIFIAvailable = true;
            }
            return WIFIAvailable;
        }

        /// <summary>
        /// Método para correr el proceso de registro en otro thread y que no bloquee
        /// la aplicación
        /// </summary>
        /// <param name="sender">El objeto que invoca el método</param>
        /// <param name="e">Datos de los parámetros de los eventos</param>
        private void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            bool toReturn = false;
            var bs = new Midazo.Mobile.Business.Services(ctx);
            // The registration key comes from RunWorkerAsync; if activation fails, nothing is
            // written locally and e.Result stays false.
            if (_managerRegistro.ActivarEquipo(GlobalCache.Instance.AppVersion, (string)e.Argument))
            {
                Equipo equipo = _managerRegistro.EquipoData;
                Android.Util.Log.Debug("REGISTRO DE EQUIPO", "Device ID :" + equipo.DeviceId.ToString() + "EquipoEstatus : " + equipo.Estatus.ToString());
                var em = new EquipoManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
                // Existing Equipo rows are deleted before the new device is inserted;
                // StartGpsReportService later checks for a stored row with
                // Load().FirstOrDefault().
                em.Borrar();
                em.Insertar(equipo);

                bs.LoadDeviceSpecific();
                toReturn = true;
            }
            Android.Util.Log.Debug("Registro de Equipo", "ToReturn Afuera: " + toReturn.ToString());
            e.Result = toReturn;
        }

        /// <summary>
        /// Método para verificar los procesos necesarios luego de que termina de registrar
        /// </summary>
        /// <param name="sender">El objeto que invoca el método</param>
        /// <param name="e">Información de los parámetros que fueron invocados</param>
        private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The outcome is read from GlobalCache.Instance.DeviceEstatus, not from e.Result. Menu
            // setup runs first, so managers and services are updated before the status icons and
            // message are redrawn.
            ConfiguraMenuPorEstatus();
            DespliegaPdaInfo();
        }

        private void ConfiguraMenuPorEstatus()
        {
            if (GlobalCache.Instance.DeviceEstatus == EquipoEstatus.Registered)
            {
                // If either the registro or gestion manager is missing, LoadSyncManagers builds
                // them. Otherwise the existing managers just take the new DeviceId.
                if (GlobalCache.Instance.SyncRegistroManager == null || GlobalCache.Instance.SyncGestionManager == null)
                {
                    LoadSyncManagers();
                }
                else
                {
                    // Each cached sync manager is given the current GlobalCache DeviceId, so all
                    // of them use the same identity after registration.
                    GlobalCache.Instance.SyncRegistroManager.DeviceId = GlobalCache.Instance.DeviceId;
                    GlobalCache.Instance.SyncGestionManager.DeviceId = GlobalCache.Instance.DeviceId;
                    GlobalCache.Instance.SyncEventoManager.DeviceId = GlobalCache.Instance.DeviceId;
                    GlobalCache.Instance.SyncTarea.DeviceId = GlobalCache.Instance.DeviceId;
                    GlobalCache.Instance.SyncTareaLog.DeviceId = GlobalCache.Instance.DeviceId;
                    GlobalCache.Instance.SyncRutaElemento.DeviceId = GlobalCache.Instance.DeviceId;
                    GlobalCache.Instance.SyncPoliza.DeviceId = GlobalCache.Instance.DeviceId;
                    GlobalCache.Instance.SyncParcialManager.DeviceId = GlobalCache.Instance.DeviceId;
                    GlobalCache.Instance.SyncCierreManager.DeviceId = GlobalCache.Instance.DeviceId;
                }

                // The reporter gets the current DeviceId before Start, so it already uses that id
                // when it begins.
                if (GlobalCache.Instance.WsReporter != null)
                {
                    GlobalCache.Instance.WsReporter.SetDeviceId(GlobalCache.Instance.DeviceId);
                    GlobalCache.Instance.WsReporter.Start();
                }

                // Once the device is registered, the dialog may be dismissed.
                this.Cancelable = true;
                StartGpsReportService();
            }
        }

        public void StartGpsReportService()
        {
            var em = new EquipoManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
            // The service starts only when a local Equipo row exists; bgw_DoWork inserts one after
            // a successful activation.
            if (em.Load().FirstOrDefault() != null)
            {
                // A PendingIntent that relaunches the hosting activity's intent is stored in
                // MyApp.restartInfo; UpdateCurrent updates any matching pending intent with
                // request code 0 instead of creating a new one.
                MyApp.restartInfo = PendingIntent.GetActivity(global::Android.App.Application.Context, 0,
                                                              new Intent(atx.Intent), PendingIntentFlags.UpdateCurrent);
                // From API 26 on, the service is started with StartForegroundService, and any
                // exception there is logged and not rethrown, so the dialog carries on; older
                // versions use a plain StartService.
                if ((int)Build.VERSION.SdkInt >= 26)
                {
                    try
                    {
                        global::Android.App.Application.Context.StartForegroundService(new Intent(atx, typeof(GpsReportService)));
                    }
                    catch (Exception e)
                    {
                        Android.Util.Log.Info("", e.ToString());
                    }
                }
                else
                {
                    atx.StartService(new Intent(atx, typeof(GpsReportService)));
                }
            }
        }

        private void LoadSyncManagers()
        {
            // Only a missing registro manager is built here, with the current DeviceId and image
            // flags. The mensajes manager is started only if it exists and is not already started,
            // so a repeated call does not start it twice.
            if (GlobalCache.Instance.SyncRegistroManager == null)
            {
                var cache = GlobalCache.Instance;
                var s = new SyncRegistroDatos(GlobalCache.Instance.BusinessServiceUrl, GlobalCache.Instance.ArchivosPath)
                {
                    DeviceId = GlobalCache.Instance.DeviceId,
                    ImagesSyncFlags = GlobalCache.Instance.SyncImages
                };
                cache.SyncRegistroManager = s;
            }

            var manager = GlobalCache.Instance.SchedulerSyncRegistroManager;

            if (GlobalCache.Instance.SyncMensajesManager != null &&
                GlobalCache.Instance.SyncMensajesManager != null &&
                !GlobalCache.Instance.SyncMensajesManager.IsStarted)
            {
                GlobalCache.Instance.SyncMensajesManager.DeviceId = GlobalCache.Instance.DeviceId;
                GlobalCache.Instance.SyncMensajesManager.Start();
            }
        }
    }
}
