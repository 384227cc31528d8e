/*
 * Downloads four tables from the synchronization web service in the background and writes each
 * into the local database, reporting each table's status through OnProgress. OnPreExecute creates
 * the web service client and shows the dialog's label and progress bar. DoInBackground runs the
 * table syncs in a fixed order: Empresa, Domicilio, RutaElemento, RutaElementoFormato.
 * OnPostExecute then hides the progress bar, passes the downloaded RutaElemento list to the
 * activity and tells the dialog it finished. Each table sync reloads the last-sync ticks, asks
 * only for changes since then, and catches its own exceptions, so one failed table does not stop
 * the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.WMobile;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;
using VELRENIA.ItinerariosGuiados.Dialogs;
using VELRENIA.ItinerariosGuiados.Interfaces;
using Object = Java.Lang.Object;

namespace VELRENIA.ItinerariosGuiados.AsyncTasks
{
    public class DescargaElementoFormatoAsync : AsyncTask
    {
        private ItinerariosGuiadosMainActivity atx;
        private Midazo.Mobile.Business.WsSincronizacion.WsSincronizacion webservice;
        private TextView lbl_estatus;
        private ProgressBar progress;
        DescargaDialogElementoFormato descargaDialog;
        ElementoFormatoInterfaz callback;
        int v;
        public delegate void ProgressReported(TablaEnum status, Estado estado, string msg);

        public event ProgressReported OnProgress;

        public event EventHandler OnCompleted;
        /// <summary>
        /// Maps each table to its last sync time. Every Sync method replaces it with a fresh copy
        /// from UltimaSincronizacionManager before reading its entry, and on success stores the
        /// server's new ticks in it.
        /// </summary>
        private Dictionary<TablaEnum, DateTime> _tablaUltimaSincronizacion = new Dictionary<TablaEnum, DateTime>();

        TablaEnum currentSync = TablaEnum.RutaElemento;
        TablaEnum currentSyncEmpresa = TablaEnum.Empresa;
        TablaEnum currentSyncDomicilio = TablaEnum.Domicilio;
        TablaEnum currentSyncRutaElementoFormato = TablaEnum.RutaElementoFormato;
        /// <summary>
        /// Prefix for the progress messages built in ReportProgress; a null value formats as empty
        /// text.
        /// </summary>
        public string descargando;
        private readonly bool IsArchivos;
        /// <summary>
        /// Filled only by SyncRutaElemento. OnPostExecute passes it to the activity whatever its
        /// state, so it is null there if that sync never reached the download.
        /// </summary>
        private List<VELRENIA.Clases.Rutas.RutaElemento> lista;

        public DescargaElementoFormatoAsync(ItinerariosGuiadosMainActivity context, DescargaDialogElementoFormato descargaDialog,ElementoFormatoInterfaz call)
        {
            atx = context;
            this.descargaDialog = descargaDialog;
            // The label and progress bar are taken from the dialog at construction, so the
            // dialog's views must already exist by then.
            lbl_estatus = descargaDialog.lbl_estatus;
            this.progress = descargaDialog.progress;
            callback = call;
        }

        protected override void OnPreExecute()
        {
            base.OnPreExecute();
            // The client is created here on the UI thread before DoInBackground runs. Calling
            // DescargaFormatos without this step leaves webservice null, and every table then
            // reports ERROR from its catch.
            webservice = new Midazo.Mobile.Business.WsSincronizacion.WsSincronizacion();
            webservice.Url = GlobalCache.Instance.SyncServiceUrl;
            lbl_estatus.Visibility = Android.Views.ViewStates.Visible;
            lbl_estatus.Text = string.Format("Sincronizando {0}", "");
            progress.Visibility = Android.Views.ViewStates.Visible;
        }

        protected override void OnProgressUpdate(params Object[] values)
        {
            base.OnProgressUpdate(values);
            lbl_estatus.Text = string.Format("Sincronizando {0}", values);
        }

        protected override Object DoInBackground(params Object[] @params)
        {
            // The bool from DescargaFormatos is boxed into a Java object, and OnPostExecute does
            // not look at it.
            return DescargaFormatos();
        }

        

        protected override void OnPostExecute(Object result)
        {
            // Runs on the UI thread after all four table syncs have returned, whether each one
            // succeeded or failed.
            base.OnPostExecute(result);
            lbl_estatus.Text = String.Format("Fin de Descarga.");
            progress.Visibility = Android.Views.ViewStates.Gone;
            atx.ActualizarAdapter(lista);
            descargaDialog.DownloaderTermino();
        }

        public bool DescargaFormatos()
        {
            // Each step reports its own outcome and then returns, so the method returns true even
            // when all four tables fail.
            this.SyncEmpresa(currentSyncEmpresa);
            this.SyncDomicilio(currentSyncDomicilio);
            this.SyncRutaElemento(currentSync);
            this.SyncRutaElementoFormato(currentSyncRutaElementoFormato);
            return true;
        }

        void SyncRutaElemento(TablaEnum currenSync)
        {
            try
            {
                var manager = new RutaElementoManager(ConnectionStringManager.GetConnectionString());
                UltimaSincronizacionManager cfg = new UltimaSincronizacionManager(ConnectionStringManager.GetConnectionString());
                _tablaUltimaSincronizacion = cfg.CargaUltimaSincronizacionRe();
                // A missing key throws KeyNotFoundException, which the catch turns into an ERROR
                // report.
                var ticksUltimaSincronizacion = _tablaUltimaSincronizacion[currenSync];
                var result = webservice.ObtieneRutaElementos(GlobalCache.Instance.DeviceId.ToString(), ticksUltimaSincronizacion);
                // Unlike the other syncs, this one also requires non-null Parameters before it
                // builds the list.
                if (result != null && result.OpCode == (int)PeticionOK.OK && result.Parameters != null)
                {
                    var managerLocal = new RutaElementoManager(ConnectionStringManager.GetConnectionString()); 
                    var existente_Local = managerLocal.Load().ToList();
                    var managerLocalElemento_ = new RutaElementoLocalManager(ConnectionStringManager.GetConnectionString());
                    var enLista = managerLocalElemento_.Load().ToList();
                    lista = (Midazo.Mobile.Business.Estructuras.EstructurasManager.GeneraEstructura(result.Parameters)).ToList();
                    // Keeps the compliance status captured on the device: entries in the local
                    // status table are matched to server rows by IdServer.
                    foreach (var item in enLista)
                    {
                        var elemento = lista.Where(z => z.Id == item.IdServer).FirstOrDefault();
                        if (elemento != null)
                        {
                            elemento.EstatusCumplimiento = item.EstatusCumplimiento;
                        }
                    }
                    // Runs second, so a status stored in the RutaElemento table wins over the
                    // local status table. Example: server row Id 7, a local status entry with
                    // IdServer 7 and status A, and a RutaElemento row with Id 7 and status B give
                    // B.
                    foreach (var item in existente_Local)
                    {
                        var exist = lista.Where(z => z.Id == item.Id).FirstOrDefault();
                        if (exist != null)
                        {
                            exist.EstatusCumplimiento = item.EstatusCumplimiento;
                        }
                    }

                    var ret = manager.UpdateFromServer(lista);
                    // The local status table is cleared only after the server update succeeds; both
                    // steps must succeed for the sync to count as completed.
                    bool regresa_item_local = ret && managerLocalElemento_.Borrar();
                    if (ret & regresa_item_local)
                    {
                        // The ticks come from the server response, not the device clock.
                        _tablaUltimaSincronizacion[currenSync] = new DateTime(result.LastSyncTicks);
                        this.ReportProgress(currenSync, Estado.COMPLETED);
                        return;
                    }
                }
                // Reached when the response is missing, is not OK, lacks Parameters, or either
                // database step returns false.
                this.ReportProgress(currenSync, Estado.ERROR);
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0} Sync {1} Excepcion ->  ", currenSync, DateTime.Now, ex.Message);
                this.ReportProgress(currenSync, Estado.ERROR);
            }
        }

        void SyncRutaElementoFormato(TablaEnum currentSync)
        {
            try
            {
                var manager = new RutaElementoFormatoManager(ConnectionStringManager.GetConnectionString());
                UltimaSincronizacionManager cfg = new UltimaSincronizacionManager(ConnectionStringManager.GetConnectionString());
                _tablaUltimaSincronizacion = cfg.CargaUltimaSincronizacionRe();
                var ticksUltimaSincronizacion = _tablaUltimaSincronizacion[currentSync];
                var result = webservice.ObtieneRutaElementoFormatos(GlobalCache.Instance.DeviceId.ToString(), ticksUltimaSincronizacion);
                if (result != null && result.OpCode == (int)PeticionOK.OK)
                {
                    // This local lista shadows the field, so the list handed to the activity in
                    // OnPostExecute stays the RutaElemento one.
                    var lista = (Midazo.Mobile.Business.Estructuras.EstructurasManager.GeneraEstructura(result.Parameters)).ToList();
                    var ret = manager.UpdateFromServer(lista);
                    if (ret)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(result.LastSyncTicks);
                        this.ReportProgress(currentSync, Estado.COMPLETED);
                        return;
                    }
                }
                this.ReportProgress(currentSync, Estado.ERROR);
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0} Sync {1} Excepcion ->  ", currentSync, DateTime.Now, ex.Message);
                this.ReportProgress(currentSync, Estado.ERROR);
            }

        }

        void SyncEmpresa(TablaEnum currentSync)
        {
            try
            {
                var manager = new EmpresaManager(ConnectionStringManager.GetConnectionString());
                UltimaSincronizacionManager cfg = new UltimaSincronizacionManager(ConnectionStringManager.GetConnectionString());
                _tablaUltimaSincronizacion = cfg.CargaUltimaSincronizacionRe();
                var ticksUltimaSincronizacion = _tablaUltimaSincronizacion[currentSync];
                var result = webservice.ObtieneEmpresas(GlobalCache.Instance.DeviceId.ToString(), ticksUltimaSincronizacion);
                // Empresa and Domicilio follow the same pattern as RutaElementoFormato: only an OK
                // response followed by a successful UpdateFromServer counts as COMPLETED.
                if (result != null && result.OpCode == (int)PeticionOK.OK)
                {
                    var lista = (Midazo.Mobile.Business.Estructuras.EstructurasManager.GeneraEstructura(result.Parameters)).ToList();
                    var ret = manager.UpdateFromServer(lista);
                    if (ret)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(result.LastSyncTicks);
                        this.ReportProgress(currentSync, Estado.COMPLETED);
                        return;
                    }
                }
                this.ReportProgress(currentSync, Estado.ERROR);
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0} Sync {1} Excepcion ->  ", currentSync, DateTime.Now, ex.Message);
                this.ReportProgress(currentSync, Estado.ERROR);
            }
        }

        void SyncDomicilio(TablaEnum currentSync)
        {
            try
            {
                var manager = new DomicilioManager(ConnectionStringManager.GetConnectionString());
                UltimaSincronizacionManager cfg = new UltimaSincronizacionManager(ConnectionStringManager.GetConnectionString());
                _tablaUltimaSincronizacion = cfg.CargaUltimaSincronizacionRe();
                var ticksUltimaSincronizacion = _tablaUltimaSincronizacion[currentSync];
                var result = webservice.ObtieneDomicilios(GlobalCache.Instance.DeviceId.ToString(), ticksUltimaSincronizacion);
                if (result != null && result.OpCode == (int)PeticionOK.OK)
                {
                    var lista = (Midazo.Mobile.Business.Estructuras.EstructurasManager.GeneraEstructura(result.Parameters)).ToList();
                    var ret = manager.UpdateFromServer(lista);
                    if (ret)
                    {
                        _tablaUltimaSincronizacion[currentSync] = new DateTime(result.LastSyncTicks);
                        this.ReportProgress(currentSync, Estado.COMPLETED);
                        return;
                    }
                }
                this.ReportProgress(currentSync, Estado.ERROR);
            }
            catch (Exception ex)
            {
                Console.WriteLine("{0} Sync {1} Excepcion ->  ", currentSync, DateTime.Now, ex.Message);
                this.ReportProgress(currentSync, Estado.ERROR);
            }
        }

        public virtual void ReportProgress(TablaEnum status, Estado estado)
        {
            // Copying the event to a local before the null check means a handler removed by
            // another thread between the check and the call cannot cause a NullReferenceException.
            ProgressReported ev = OnProgress;
            // The last placeholder is always the literal 0. With descargando set to "Descargando"
            // and the table Empresa, the text is "Descargando Empresa - 0...".
            string mensaje = string.Format("{0} {1} - {2}...", descargando, status, 0);
           

            if (ev != null)
            {
                // Raised directly on the background thread rather than through PublishProgress, so
                // handlers run off the UI thread and OnProgressUpdate is not involved.
                ev(status, estado, mensaje);
            }
        }
    }
}
