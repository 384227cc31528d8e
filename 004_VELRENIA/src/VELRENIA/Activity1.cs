/*
 * Hosts the app's three bottom tabs, and before building them runs startup. Startup loads the
 * bundled SQL script into the local database, loads device and app settings, and starts the GPS,
 * data-log, reporter and sync workers kept in GlobalCache. Whether those workers start depends on
 * whether GlobalCache already holds a GPS manager, so a recreated activity reuses running workers
 * and only refreshes settings and pending-sync flags. The static Instance refers to the live
 * activity from construction until OnDestroy. OnTimeChanged shows a reused warning dialog about a
 * manual clock change.
 */
using System;
using System.IO;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Data;

using VELRENIA;
using VELRENIA.Business;
using VELRENIA.Clases;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;
using VELRENIA.Data.Managers.Cobranza;
using Android.Net;

using Android.Support.V4.App;
using VELRENIA.Data;

namespace VELRENIA
{
    [Activity(Label = "VELRENIA", MainLauncher = false, Theme = "@android:style/Theme.NoTitleBar", LaunchMode = LaunchMode.SingleTop, ScreenOrientation = ScreenOrientation.Portrait)]
    public class Activity1 : TabActivity
    {
        #region Propiedades 
        /// <summary>
        /// Assigned in the constructor and set back to null in OnDestroy, so it is null between a
        /// destroy and the next construction.
        /// </summary>
        public static Activity1 Instance;
        /// <summary>
        /// Created lazily by the first OnTimeChanged call and reused afterwards; null until then.
        /// </summary>
        public AlertDialog AlertDialog { get; set; }

        #endregion
        public Activity1()
        :base()
        {
            Instance = this;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Activity1);
            string contenidoSql;
            // The whole script is read and StartInitConfig runs before any tab is added, so the
            // database and GlobalCache are set up before the tab activities are started.
            using (var input = new StreamReader(Assets.Open("MobileDataCF.sql")))
                contenidoSql = input.ReadToEnd();
            StartInitConfig(contenidoSql);

            TabHost.TabSpec spec;  // Resusable TabSpec for each tab
            Intent intent;	// Reusable Intent for each tab

            #region "Panel Principal"
            intent = new Intent (this, typeof (PantallaPrincipalActivity));
            intent.AddFlags (ActivityFlags.NewTask);
            spec = TabHost.NewTabSpec ("home");
            spec.SetIndicator (Resources.GetString (Resource.String.tabbar_mainpanel), Resources.GetDrawable (Resource.Drawable.bottom_home_icon));
            spec.SetContent (intent);
            TabHost.AddTab (spec);
            #endregion
            #region "Menu Secciones"
            intent = new Intent (this, typeof (MenuTabActivity));
            intent.AddFlags (ActivityFlags.NewTask);
            spec = TabHost.NewTabSpec ("menu");
            spec.SetIndicator (Resources.GetString (Resource.String.tabbar_section),Resources.GetDrawable (Resource.Drawable.bottom_cobranza_icon));
            spec.SetContent (intent);
            TabHost.AddTab (spec);
            #endregion
            #region "Menu Tools"
            intent = new Intent (this, typeof (HerramientasTabActivity));
            intent.AddFlags (ActivityFlags.NewTask);
            spec = TabHost.NewTabSpec ("tools");
            spec.SetIndicator (Resources.GetString (Resource.String.tabbar_tools),Resources.GetDrawable (Resource.Drawable.bottom_padlock_icon));
            spec.SetContent (intent);
            TabHost.AddTab (spec);
            #endregion

            // Tab 0 is the home tab; its highlight is applied by hand here because the TabChanged
            // handler is subscribed only afterwards.
            TabHost.CurrentTab = 0;
            TabHost.SetBackgroundResource(Resource.Drawable.background_img_3);
            ClearTabSelected ();
            TabHost.TabWidget.GetChildAt(TabHost.CurrentTab).SetBackgroundResource(Resource.Drawable.bg_button_tab_black_medium);
            TabHost.TabChanged += TabHost_TabChanged;
        }

        void StartInitConfig(string sqlContent)
        {
            // The SQL script is run first because the managers created below work through
            // ConnectionStringManager on that database.
            var dbHelper = new DatabaseHelper();
            dbHelper.InitDatabase (sqlContent);
            dbHelper = null;

            var serTemp = new Services(ApplicationContext);
            serTemp.LoadDeviceData();

            // Without the config asset the rest of startup is skipped: no settings are loaded and
            // no worker is started, yet OnCreate still builds the tabs.
            if (!CheckAssets())
                return;

            serTemp.LoadAppSettings();
            serTemp.LoadDispostivoParametro();
            serTemp.LoadUltimoEvento();
            #region Data store
            var SyncReg = new UltimaSincronizacionManager(ConnectionStringManager.GetConnectionString());
            var registroDatosManager = new RegistroDatosManager(ConnectionStringManager.GetConnectionString());
            var gestionManager = new GestionManager(ConnectionStringManager.GetConnectionString());
            var eventoManager = new EventoManager(ConnectionStringManager.GetConnectionString());
            var empresaManager = new EmpresaManager(ConnectionStringManager.GetConnectionString());

            // Seeds the last-sync records from the cache's SyncFlags; this runs on every start,
            // not only the first.
            SyncReg.GenerarRegistrosIniciales(GlobalCache.Instance.SyncFlags);
            #endregion

            // GlobalCache keeps its values across activity instances, so a null GPS manager marks
            // the first start, and the same flag guards every worker created below so each is
            // created once.
            var primeraVez = GlobalCache.Instance.GpsManagerAndroid == null;
            if (primeraVez)
                GlobalCache.Instance.GpsEstado = new RegistroGps();

            serTemp.LoadDeviceSpecific();
            // GpsEstado exists here in both cases: it is created above on a first start and kept
            // in the cache otherwise.
            GlobalCache.Instance.GpsEstado.FechaSistema = DateTime.Now;

            serTemp.CheckPaths();

            if (primeraVez)
            {
                // The GPS manager and the data logger receive the same GpsEstado object, the one
                // whose FechaSistema was just set.
                GlobalCache.Instance.GpsManagerAndroid = new GpsManagerAndroid(ApplicationContext, GlobalCache.Instance.GpsEstado);
                GlobalCache.Instance.GpsManagerAndroid.StartGps();
            }

            if (primeraVez)
            {
                GlobalCache.Instance.DataLog = new Datalog2(ApplicationContext, GlobalCache.Instance.GpsEstado, GlobalCache.Instance.DatalogDistancia, GlobalCache.Instance.DatalogTiempo);
                GlobalCache.Instance.DataLog.Start();
            }

            // A failure building or starting the reporter is swallowed so startup goes on; if the
            // constructor throws, WsReporter stays unassigned.
            if (primeraVez)
            try
            {
                GlobalCache.Instance.WsReporter = new WsReporter(new SyncFrames(GlobalCache.Instance.BusinessServiceUrl, GlobalCache.Instance.DeviceId), GlobalCache.Instance.ReporteTiempo);
                GlobalCache.Instance.WsReporter.Start();
            }
            catch (Exception) { }

            serTemp.LoadInitialData();

            #region Data store
            // These pending flags are recomputed on every start, after LoadInitialData, so they
            // match the current database even when the workers already run.
            GlobalCache.Instance.IsSyncRegistroDatosReq = registroDatosManager.HayPendientes();
            GlobalCache.Instance.IsSyncEvaluacionFotosReq = registroDatosManager.HayPendientesFotos();
            GlobalCache.Instance.IsSyncGestionReq = gestionManager.HayPendientes();
            GlobalCache.Instance.IsSyncEventoReq = eventoManager.HayPendientes();
            GlobalCache.Instance.IsSyncFotoEmpresaReq = empresaManager.HayPendientes();
            #endregion

            // Only a first start continues past here: the message sync, the per-type sync objects
            // and the scheduler are created once.
            if (!primeraVez)
                return;

            GlobalCache.Instance.SyncMensajesManager = new SyncMensajesManager(GlobalCache.Instance.SyncServiceUrl);
            GlobalCache.Instance.SyncMensajesManager.DeviceId = GlobalCache.Instance.DeviceId;
            GlobalCache.Instance.SyncMensajesManager.SetTimeOut(15);
            GlobalCache.Instance.SyncMensajesManager.Start();

            #region Data store
            // Every sync object takes the business service URL, files path and device id as the
            // cache holds them at this moment.
            GlobalCache.Instance.SyncRegistroManager = new SyncRegistroDatos(GlobalCache.Instance.BusinessServiceUrl, GlobalCache.Instance.ArchivosPath) { DeviceId = GlobalCache.Instance.DeviceId };
            GlobalCache.Instance.SyncGestionManager = new SyncGestion(GlobalCache.Instance.BusinessServiceUrl, GlobalCache.Instance.ArchivosPath) { DeviceId = GlobalCache.Instance.DeviceId };
            GlobalCache.Instance.SyncEventoManager = new SyncEvento(GlobalCache.Instance.BusinessServiceUrl, GlobalCache.Instance.ArchivosPath) { DeviceId = GlobalCache.Instance.DeviceId };
            GlobalCache.Instance.SyncParcialManager = new SyncParcial(GlobalCache.Instance.BusinessServiceUrl, GlobalCache.Instance.ArchivosPath) { DeviceId = GlobalCache.Instance.DeviceId };
            GlobalCache.Instance.SyncCierreManager = new SyncCierre(GlobalCache.Instance.BusinessServiceUrl, GlobalCache.Instance.ArchivosPath) { DeviceId = GlobalCache.Instance.DeviceId };
            GlobalCache.Instance.SyncTarea = new SyncTarea(GlobalCache.Instance.BusinessServiceUrl, GlobalCache.Instance.ArchivosPath) { DeviceId = GlobalCache.Instance.DeviceId };
            GlobalCache.Instance.SyncTareaLog = new SyncTareaLog(GlobalCache.Instance.BusinessServiceUrl, GlobalCache.Instance.ArchivosPath) { DeviceId = GlobalCache.Instance.DeviceId };
            GlobalCache.Instance.SyncPoliza = new SyncPoliza(GlobalCache.Instance.BusinessServiceUrl, GlobalCache.Instance.ArchivosPath) { DeviceId = GlobalCache.Instance.DeviceId };
            GlobalCache.Instance.SyncRutaElemento = new SyncRutaElemento(GlobalCache.Instance.BusinessServiceUrl, GlobalCache.Instance.ArchivosPath) { DeviceId = GlobalCache.Instance.DeviceId };
            GlobalCache.Instance.SyncEmpresa = new SyncEmpresa(GlobalCache.Instance.BusinessServiceUrl, GlobalCache.Instance.ArchivosPath) { DeviceId = GlobalCache.Instance.DeviceId };
            #endregion

            // The scheduler wraps SyncRegistroManager, so it has to be built after that object is
            // assigned above.
            GlobalCache.Instance.SchedulerSyncRegistroManager = new SchedulerSyncRegistrosDatos(GlobalCache.Instance.SyncRegistroManager);
            GlobalCache.Instance.SchedulerSyncRegistroManager.SetTimeOut(25);
            GlobalCache.Instance.SchedulerSyncRegistroManager.Start();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Switches to the home tab only when the intent carries FromNotification set to true;
            // without the extra the default false leaves the tab as it was.
            if (Intent.GetBooleanExtra("FromNotification", false))
            {
                TabHost.CurrentTab = 0;
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Clearing the static keeps later uses of Instance from reaching a destroyed activity.
            Instance = null;
        }

        /// <summary>
        /// All tabs are reset first and only the new current tab gets the medium background, so
        /// exactly one tab looks selected after each switch.
        /// </summary>
        void TabHost_TabChanged(object sender, TabHost.TabChangeEventArgs e)
        {
            ClearTabSelected();
            TabHost.TabWidget.GetChildAt(TabHost.CurrentTab).SetBackgroundResource(Resource.Drawable.bg_button_tab_black_medium);
        }

        public void ClearTabSelected()
        {
            // Visits every tab view in the widget, three here, and gives each the plain
            // background.
            for (int i = 0; i < TabHost.TabWidget.ChildCount; i++)
                TabHost.TabWidget.GetChildAt(i).SetBackgroundResource(Resource.Drawable.bg_button_tab_black);
        }

        bool CheckAssets ()
		{
			var exists = false;
			try {
				// The file name comes from GlobalCache; the stream is opened only to test presence
				// and is closed at once.
				var testStream = Assets.Open(GlobalCache.Instance.ConfigFile);
				testStream.Close ();
				exists = true;
			} catch (FileNotFoundException) {
			} catch (IOException) {}

			// Only a missing file or an I/O error yields false; other exception types are not
			// caught and reach StartInitConfig.
			return exists;
		}

        public void OnTimeChanged()
        {
            // Built once; the Ok button's handler is empty, so the button only closes the dialog.
            if (AlertDialog == null)
            {
                var dialog = new AlertDialog.Builder(this);
                dialog.SetMessage("Se ha detectado un cambio de hora manual en el reloj del equipo.");
                dialog.SetIcon(Resource.Drawable.bt_close);
                dialog.SetNeutralButton("Ok", delegate
                {

                });

                AlertDialog = dialog.Create();
            }

            // The IsShowing check stops repeated clock-change notices from calling Show again
            // while the dialog is already open.
            if (AlertDialog != null && (AlertDialog.IsShowing) != true)
            {
                AlertDialog.Show();
            }
        }
    }
}
