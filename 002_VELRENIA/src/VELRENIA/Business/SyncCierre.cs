/*
 * Uploads closing records (Cierre) to the remote service through a WsDatos proxy, one at a time
 * via Enviar or all pending ones via StartGeneralSync. Both routes call ComenzarEnvio. It checks
 * that the service answers, reloads the closing, attaches the ids ParcialManager returns for it,
 * converts it to a CierreStruct, sends it with EnvioHeader and then checks its files in
 * ValidaTerminado. Each remote call is guarded by a timer that aborts the proxy when it fires. The
 * ErrorReported, IsBusy and IsGralBusy flags from SyncBase are shared by both paths, and any
 * failing stage sets ErrorReported, which stops a running batch.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using VELRENIA.Data.Managers;
using Mono.Data.Sqlite;
using Midazo.Mobile.Business.Estructuras;
using VELRENIA.Business.Estructuras;
using VELRENIA.Clases;
using Android.OS;
using Midazo.Mobile.Business.WsDatos;
using VELRENIA.Clases.Cobranza;
using Midazo.Mobile.Business.Clases;
using VELRENIA.Data.Managers.Cobranza;
using Midazo.Mobile.Business;
using Midazo.WMobile;

namespace VELRENIA.Business
{
    public class SyncCierre : SyncBase, IDisposable
    {
        private CierreManager _manager;
        private LogAccion accion;
        private WsDatos webservice;

        public LogAccion Accion
        {
            get { return accion; }
            set { accion = value; }
        }

        /// <summary>
        /// Server id returned by the last successful header upload, or -1 after a failed or empty
        /// response.
        /// </summary>
        private int _CierreServerId = -1;

        public SyncCierre(string url, string appPath)
        {
            _urlServicio = url;
            _carpetaApp = appPath;
            webservice = new WsDatos();
            webservice.Url = _urlServicio;
            _manager = new CierreManager(ConnectionStringManager.GetConnectionString());
        }

        ~SyncCierre()
        {
            Dispose(false);
        }

        public void ClearProxy()
        {
            if (webservice != null)
            {
                webservice.Proxy = null;
            }
        }

        /// <summary>
        /// Stages run in order and each reports Ok or Error: service check, data load, header,
        /// files. The passed closing is replaced by the one loaded from the database before
        /// conversion. Returns true once the header and files are sent, whatever ValidaTerminado
        /// finds; any failure sets ErrorReported and returns false.
        /// </summary>
        public bool ComenzarEnvio(Cierre Cierre)
        {
            var returnValue = false;
            if (!WebServiceAvailable())
            {
                ErrorReported = true;
                RaiseOnProgressReported(EstadoEnvio.WebService, Estado.Error);
                return returnValue;
            }
            RaiseOnProgressReported(EstadoEnvio.WebService, Estado.Ok);
            Cierre = _manager.Load(Cierre);
            var ParcialManager = new ParcialManager(ConnectionStringManager.GetConnectionString());
            Cierre.ElementosIds = ParcialManager.GetViaCierreWithServerId(Cierre.Id).ToList();
            var datos = WsDatosEstructuraManager.Convertir(Cierre);
            RaiseOnProgressReported(EstadoEnvio.LoadData, Estado.Ok);
            if (!EnvioHeader(datos, Cierre))
            {
                ErrorReported = true;
                RaiseOnProgressReported(EstadoEnvio.EnvioHeader, Estado.Error);
                return returnValue;
            }
            RaiseOnProgressReported(EstadoEnvio.EnvioHeader, Estado.Ok);
            if (!EnviarArchivos(Cierre))
            {
                ErrorReported = true;
                RaiseOnProgressReported(EstadoEnvio.EnvioImagenes, Estado.Error);
                return returnValue;
            }
            RaiseOnProgressReported(EstadoEnvio.EnvioImagenes, Estado.Ok);
            var terminadoOk = ValidaTerminado(Cierre);
            returnValue = true;
            return returnValue;
        }

        public void Enviar(object o)
        {
            var registro = new Cierre();
            // Arguments of any other type do nothing except reset Accion.
            if (o is Cierre)
            {
                RaiseOnWorkStart();
                // IsGralBusy is cleared so a single send raises OnSuccesfulSend. ErrorReported is
                // reset afterwards so a failure here does not block the next send.
                IsGralBusy = false;
                IsBusy = true;
                registro = (Cierre)o;
                var returnValue = ComenzarEnvio(registro);
                ErrorReported = false;
                IsBusy = false;
                if (returnValue && IsGralBusy == false)
                {
                    RaiseOnSuccesfulSend();
                }
                Accion = LogAccion.Unkwown;
                RaiseOnWorkDone();
            }
            Accion = LogAccion.Unkwown;
        }

        public void SetProxy(IWebProxy proxy)
        {
            if (webservice != null)
            {
                webservice.Proxy = proxy;
            }
        }

        public override void StartGeneralSync(Object state)
        {
            RaiseOnWorkStart();
            IsGralBusy = true;
            int returnedSelectCount = _manager.CuentaPendientesEnvio();
            // Repeats until the pending count reaches zero or a send fails. The count is read
            // again after each loaded group, so records added during the sync are also picked up.
            // Progress is reported as (position, group size); for example, the second of three
            // gives (2, 3).
            while (!ErrorReported && returnedSelectCount > 0)
            {
                var cierres = _manager.LoadNotSync(5);
                var items = cierres.Count;
                for (var i = 0; i < items; i++)
                {
                    if (ErrorReported) { break; }
                    ComenzarEnvio(cierres[i]);
                    RaiseOnGeneralProgress(i + 1, items);
                }
                returnedSelectCount = _manager.CuentaPendientesEnvio();
            }
            // Clears the error so the next sync is not stopped by this one's failure.
            ErrorReported = false;
            IsGralBusy = false;
            RaiseOnWorkDone();
            Accion = LogAccion.Unkwown;
        }

        /// <summary>
        /// Setting ErrorReported makes a running batch stop at its next check, and Abort ends the
        /// call in progress.
        /// </summary>
        public void Stop()
        {
            ErrorReported = true;
            if (webservice != null)
            {
                webservice.Abort();
            }
            if (timer != null)
            {
                timer.Dispose();
            }
        }

        public bool WebServiceAvailable()
        {
            try
            {
                SetTimeOut(100000);
                // The timer's due time and period are both timeOut, so it keeps calling
                // TimeoutHandler until disposed. It must therefore be disposed on both the success
                // path and the exception path.
                timer = new Timer(new TimerCallback(TimeoutHandler), null, timeOut, timeOut);
                var wsAvail = webservice.EstaDisponible();
                timer.Dispose();
                // Only a reply of 1 counts as available; any other value or an exception gives
                // false.
                if (wsAvail == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                timer.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Releases the proxy only when called with true. From the finalizer nothing is touched,
        /// since managed objects may already be finalized.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (webservice != null)
                {
                    webservice.Dispose();
                    webservice = null;
                }
            }
        }

        private bool EnviarArchivos(Cierre registro)
        {
            bool returnValue = true;
            return returnValue;
        }

        private bool EnvioHeader(CierreStruct datos, Cierre registro)
        {
            bool returnValue = false;
            try
            {
                SetTimeOut(150000);
                timer = new Timer(new TimerCallback(TimeoutHandler), null, timeOut, timeOut);
                var operationResult = webservice.GuardaCierre(UniqueId, datos);
                timer.Dispose();
                if (operationResult != null)
                {
                    // On success the server id is stored both locally and in the closing row, the
                    // row is marked Enviado, and OnIdReceived carries the new id to listeners.
                    if (operationResult.OpCode == (int)OperationCode.OperacionCorrecta)
                    {
                        int serverId = operationResult.ScopeIdentity;
                        _CierreServerId = serverId;
                        _manager.UpdateServerId(registro.Id, serverId);
                        _manager.UpdateEstatus(registro.Id, CierreEstatus.Enviado);
                        RaiseOnIdReceived(serverId);
                        returnValue = true;
                    }
                    else
                    {
                        _CierreServerId = -1;
                        returnValue = false;
                    }
                }
                else
                {
                    _CierreServerId = -1;
                    returnValue = false;
                }
            }
            catch (Exception ex)
            {
                timer.Dispose();
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Runs on a thread-pool thread when the timer fires and aborts the request in progress on
        /// the proxy.
        /// </summary>
        private void TimeoutHandler(object obj)
        {
            if (webservice != null)
            {
                webservice.Abort();
            }
        }

        /// <summary>
        /// Looks up files still marked NoEnviado for the closing's element ids. Only when none
        /// remain is the closing marked Enviado and true returned.
        /// </summary>
        private bool ValidaTerminado(Cierre Cierre)
        {
            var manager = new RegistroArchivoManager(ConnectionStringManager.GetConnectionString());
            var ids = from p in Cierre.Elementos select p.Id;
            var archivos = manager.LoadByIdRegistoElementoEstatus(ids.ToList(), ArchivoEstatus.NoEnviado);
            var returnValue = false;
            if (archivos.Count == 0)
            {
                _manager.UpdateEstatus(Cierre.Id, CierreEstatus.Enviado);
                returnValue = true;
            }
            return returnValue;
        }
    }
}
