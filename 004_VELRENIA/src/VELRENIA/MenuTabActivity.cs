using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Support.V4.App;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Business.Enums;
using Midazo.Mobile.Business.Clases;
using Midazo.Mobile.Business.Clases.Archivo;
using Midazo.Mobile.Business.Data.Managers.Tareas;
using Midazo.Mobile.Business.Clases.Tareas;
using Midazo.WMobile;
using VELRENIA.Clases;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;
using VELRENIA.Envio.Cobranza;
using VELRENIA.ItinerariosGuiados;
using VELRENIA.Mensaje;
using VELRENIA.NeverLost;
using VELRENIA.RegistroVisitas;
using VELRENIA.ReporteRegistroDatos;
using VELRENIA.ReportesWeb;
using VELRENIA.RoutingTree.Dialog;
using VELRENIA.Sync;
using VELRENIA.TabsMenuPrincipal.Adapters;
using VELRENIA.Task.Adapters;
using VELRENIA.Task.Dialog;

namespace VELRENIA
{
    /// <summary>
    /// The menu tab of Activity1: a grid with one tile per button the device parameter "botones"
    /// switches on (ParamMenuBotones bits; all standard ones when the device has no such
    /// parameter), the collections routes while the device holds accounts, plus the pending-send
    /// tray. Each tile opens the screen its action names; it also
    /// hosts the visit, file, download, task and sync dialogs.
    /// </summary>
    [Activity(Label = "VELRENIA", MainLauncher = false, Theme = "@android:style/Theme.NoTitleBar", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MenuTabActivity : FragmentActivity
    {
        #region Propiedades

        private const int NeverLostRequestCode = 62;

        private GridView gridMenu;
        private MenuGridAdapter adapter;
        private List<TareaViewObject> tareas = new List<TareaViewObject>();

        /// <summary>
        /// The route-wide file list opened from the Archivos tile; the download dialog rebuilds its
        /// list on close.
        /// </summary>
        public DetailDialog DetalleDialog;

        /// <summary>
        /// Photos taken for the task event being recorded; SearchPictures stores and clears them.
        /// </summary>
        public List<string> pathPics => fotos.Rutas;

        private readonly VELRENIA.Task.FotosTarea fotos = new VELRENIA.Task.FotosTarea();

        #endregion

        #region Eventos Sobre ciclo de vida

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.MenuTab);
            gridMenu = FindViewById<GridView>(Resource.Id.gridMenu);
        }

        /// <summary>
        /// Rebuilt on every resume: a sync or a registration may have changed the buttons, and a
        /// send may have cleared the pending items.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            RefreshMenu();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            fotos.Resultado(requestCode, resultCode);
        }

        #endregion

        #region Menu

        /// <summary>
        /// Builds the tiles from the device's buttons and shows them with the pending state.
        /// </summary>
        public void RefreshMenu()
        {
            long botones = GlobalCache.Instance.DispositivoGeneralBotones;
            if (botones == 0)
            {
                botones = (long)ParamMenuBotones.Todos;
            }

            var items = new List<MenuActionObject>();
            // Bit i of ParamMenuBotones is the action numbered i + 1 (SINCRONIZAR is 1).
            var flags = Enum.GetValues(typeof(ParamMenuBotones)).Cast<ParamMenuBotones>()
                .Where(f => f != ParamMenuBotones.Todos)
                .OrderBy(f => (long)f);
            foreach (var flag in flags)
            {
                if ((botones & (long)flag) == 0)
                {
                    continue;
                }
                int bit = (int)Math.Round(Math.Log((long)flag, 2));
                items.Add(new MenuActionObject { accion = (MenuActions)(bit + 1), etiqueta = Etiqueta(flag) });
            }
            // The collections routes, while the device holds accounts to collect on its routes.
            if (new RutaElementoCuentaManager(ConnectionStringManager.GetConnectionString()).Load().Count > 0)
            {
                items.Add(new MenuActionObject { accion = MenuActions.Rutas, etiqueta = "Rutas" });
            }
            items.Add(new MenuActionObject { accion = MenuActions.AtencionCliente, etiqueta = "Pendientes de envío" });

            adapter = new MenuGridAdapter(this, items);
            gridMenu.Adapter = adapter;
            CheckPendents();
        }

        private static string Etiqueta(ParamMenuBotones flag)
        {
            switch (flag)
            {
                case ParamMenuBotones.Sincronizacion: return "Sincronizar";
                case ParamMenuBotones.Visitas: return "Visitas";
                case ParamMenuBotones.Comunicacion: return "Comunicación";
                case ParamMenuBotones.Chat: return "Chat";
                case ParamMenuBotones.Formatos: return "Formatos";
                case ParamMenuBotones.Itinerarios: return "Itinerarios";
                case ParamMenuBotones.Tareas: return "Tareas";
                case ParamMenuBotones.Archivos: return "Archivos";
                case ParamMenuBotones.NeverLost: return "NeverLost";
                case ParamMenuBotones.ReporteEnvio: return "Reporte Envío";
                case ParamMenuBotones.ReporteWeb: return "Reportes Web";
                case ParamMenuBotones.RegistrarEvento: return "Registrar Evento";
                case ParamMenuBotones.ItinerariosGuiados: return "Itinerarios Guiados";
                case ParamMenuBotones.RegistroVisita: return "Registro Visita";
                case ParamMenuBotones.RenmelixRegistroVisita: return "Registro Visita Renmelix";
                default: return flag.ToString();
            }
        }

        /// <summary>
        /// Reads again which kinds of records wait to be sent (the tray shows only those), and
        /// redraws the tiles so the pending-send tile shows whether anything waits.
        /// </summary>
        public void CheckPendents()
        {
            string cs = ConnectionStringManager.GetConnectionString();
            var registroDatosManager = new RegistroDatosManager(cs);
            var cache = GlobalCache.Instance;
            cache.IsSyncRegistroDatosReq = registroDatosManager.HayPendientes();
            cache.IsSyncEvaluacionFotosReq = registroDatosManager.HayPendientesFotos();
            cache.IsSyncGestionReq = new VELRENIA.Data.Managers.Cobranza.GestionManager(cs).HayPendientes();
            cache.IsSyncEventoReq = new EventoManager(cs).HayPendientes();
            cache.IsSyncParcialReq = new VELRENIA.Data.Managers.Cobranza.ParcialManager(cs).CuentaPendientesEnvio() > 0;
            cache.IsSyncCierreReq = new VELRENIA.Data.Managers.Cobranza.CierreManager(cs).CuentaPendientesEnvio() > 0;
            cache.IsSyncRutaElementoReq = new RutaElementoLocalManager(cs).NumeroRutaElementosPendientes() > 0;
            cache.IsSyncTareaReq = new TareaLocalManager(cs).NumeroTareaPendientes() > 0;
            cache.IsSyncTareaLogReq = new TareaLogManager(cs).NumeroTareaLogPendientes() > 0;
            cache.IsSyncPolizaReq = new PolizaManager(cs).NumeroPolizasPendientes() > 0;
            cache.IsSyncFotoEmpresaReq = new EmpresaManager(cs).HayPendientes();

            cache.HayPendientesDeEnvio = cache.IsSyncRegistroDatosReq || cache.IsSyncGestionReq || cache.IsSyncEventoReq
                || cache.IsSyncParcialReq || cache.IsSyncCierreReq || cache.IsSyncRutaElementoReq || cache.IsSyncTareaReq
                || cache.IsSyncTareaLogReq || cache.IsSyncPolizaReq || cache.IsSyncFotoEmpresaReq;

            if (adapter != null)
            {
                adapter.NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// A tile's tap: opens the screen of the action the tile carries in its Tag. Actions with
        /// no screen (chat, Renmelix) open nothing.
        /// </summary>
        public void btnAction_Click(object sender, EventArgs e)
        {
            var item = ((Button)sender).Tag as MenuActionObject;
            if (item == null)
            {
                return;
            }
            switch (item.accion)
            {
                case MenuActions.SINCRONIZAR:
                    new SyncDialog().Show(SupportFragmentManager.BeginTransaction(), "sync_dialog");
                    break;
                case MenuActions.VISITAS:
                    new ProgramarVisitaDialog(this).Show(SupportFragmentManager.BeginTransaction(), "programar_visita_dialog");
                    break;
                case MenuActions.COMUNICACION:
                    StartActivity(new Intent(this, typeof(InboxMessageActivity)));
                    break;
                case MenuActions.FORMATOS:
                    StartActivity(new Intent(this, typeof(FormatoActivity)));
                    break;
                case MenuActions.ITINERARIOS:
                    StartActivity(new Intent(this, typeof(RutaMainActivity)));
                    break;
                case MenuActions.TAREAS:
                    openListDialog();
                    break;
                case MenuActions.ARCHIVOS:
                    DetalleDialog = new DetailDialog();
                    DetalleDialog.Show(SupportFragmentManager.BeginTransaction(), "detail_dialog");
                    break;
                case MenuActions.NEVERLOST:
                    StartActivityForResult(new Intent(this, typeof(NeverLostActivity)), NeverLostRequestCode);
                    break;
                case MenuActions.REPORTEENVIO:
                    StartActivity(new Intent(this, typeof(ReporteRegistroDatosActivity)));
                    break;
                case MenuActions.REPORTEWEB:
                    AbrirReportesWeb();
                    break;
                case MenuActions.REGISTRAREVENTO:
                    var evento = new Intent(this, typeof(EventActivity));
                    evento.PutExtra("isEvento", "0");
                    StartActivity(evento);
                    break;
                case MenuActions.ITINERARIOSGUIADOS:
                    StartActivity(new Intent(this, typeof(ItinerariosGuiadosMainActivity)));
                    break;
                case MenuActions.REGISTROVISITA:
                    StartActivity(new Intent(this, typeof(RegistroVisitaActivity)));
                    break;
                case MenuActions.Rutas:
                    StartActivity(new Intent(this, typeof(CobranzaActivity)));
                    break;
                case MenuActions.AtencionCliente:
                    var bandeja = new Intent(this, typeof(EnvioBaseActivity));
                    bandeja.PutExtra("envioTipo", (int)EnvioTipo.General);
                    StartActivity(bandeja);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The device's report menu page when the parameter "urlmenureporte" gives one; otherwise
        /// the list of reports downloaded from the server.
        /// </summary>
        private void AbrirReportesWeb()
        {
            var parametro = new ParametroDispositivoManager(ConnectionStringManager.GetConnectionString()).GetByLlave("urlmenureporte").FirstOrDefault();
            if (parametro != null && !string.IsNullOrWhiteSpace(parametro.Valor))
            {
                StartActivity(new Intent(this, typeof(ReportesWebMenuActivity)));
            }
            else
            {
                StartActivity(new Intent(this, typeof(ReportesWebListActivity)));
            }
        }

        #endregion

        #region Visitas y archivos

        /// <summary>
        /// The date of the new visit to the company picked in the visit dialog.
        /// </summary>
        public void OpenFechaVisitaDialog(EmpresaDomicilio seleccion)
        {
            if (seleccion == null)
            {
                return;
            }
            var dialog = new FechaVisitaDialog(this, seleccion);
            dialog.Show(SupportFragmentManager.BeginTransaction(), "fecha_visita_dialog");
        }

        public void OpenDescargaDialog(List<ArchivoDescarga> datos)
        {
            var dialog = new DescargaDialog(this, datos);
            dialog.Show(SupportFragmentManager.BeginTransaction(), "download_Dialog");
        }

        #endregion

        #region Tareas

        /// <summary>
        /// Lists every task of the device (server and device ones), each with the company or route
        /// it is assigned to.
        /// </summary>
        public void openListDialog()
        {
            var cs = ConnectionStringManager.GetConnectionString();
            var lista = new List<Tarea>();
            lista.AddRange(new TareaManager(cs).Load());
            lista.AddRange(new TareaLocalManager(cs).Load());
            var empresas = new EmpresaManager(cs).Load().ToList();
            var rutas = new RutaManager(cs).Load().ToList();

            tareas = lista.Select(t => new TareaViewObject { task = t, asignacion = Asignacion(t, empresas, rutas) }).ToList();

            var dialog = new TareaListDialog(tareas, this);
            dialog.Show(SupportFragmentManager.BeginTransaction(), "tarea_list_dialog");
        }

        private static string Asignacion(Tarea tarea, List<Empresa> empresas, List<Ruta> rutas)
        {
            if (tarea.IdAsset > 0)
            {
                var empresa = empresas.FirstOrDefault(z => z.Id == tarea.IdAsset);
                return empresa != null ? empresa.Nombre ?? string.Empty : string.Empty;
            }
            if (tarea.IdRoute > 0)
            {
                var ruta = rutas.FirstOrDefault(z => z.Id == tarea.IdRoute);
                return ruta != null ? ruta.Nombre ?? string.Empty : string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Opens the task with the given Id from the list last shown.
        /// </summary>
        public void openTask(int id)
        {
            var tarea = tareas.FirstOrDefault(t => t.task.Id == id);
            if (tarea == null)
            {
                return;
            }
            pathPics.Clear();
            var dialog = new TareaViewDialog(tarea, this);
            dialog.Show(SupportFragmentManager.BeginTransaction(), "tarea_view_dialog");
        }

        public void openNewTask()
        {
            pathPics.Clear();
            var dialog = new TareaNewDialog(this);
            dialog.Show(SupportFragmentManager.BeginTransaction(), "tarea_new_dialog");
        }

        /// <summary>
        /// Takes an evidence photo (Pictures/&lt;guid&gt;.jpg); it is added to pathPics when the camera
        /// returns.
        /// </summary>
        public void LanzaCamara()
        {
            fotos.LanzaCamara(this);
        }

        /// <summary>
        /// Stores the photos taken for the task event idTareaLog and, when the event is to be sent,
        /// opens the send screen for it.
        /// </summary>
        public void SearchPictures(int idTareaLog, bool isSending)
        {
            fotos.Guardar(this, idTareaLog, isSending);
        }

        #endregion
    }
}
