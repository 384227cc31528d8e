/*
 * Uploads company photos to the remote service through a WsDatos proxy, either for one company via
 * Enviar or for every pending company via StartGeneralSync. Both call ComenzarEnvio, which first
 * checks that the service answers and then sends the photo in EnviarArchivos, marking the company
 * row on success. Remote calls are guarded by a timer that aborts the proxy when it fires.
 * Failures set the shared ErrorReported flag from SyncBase, which stops a running batch. Steps and
 * failures are written to the Android log under a single tag.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web.Services.Protocols;
using Android.OS;
using Android.Util;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.WsDatos;
using Midazo.WMobile;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data.Managers;

namespace VELRENIA.Business
{
    public class SyncEmpresa : global::Midazo.Mobile.Business.SyncBase, IDisposable
    {
        private EmpresaManager empresaManager;
        private WsDatos webservice;

        private LogAccion Accion;
        private string appPath = string.Empty;

        /// <summary>
        /// The url is kept in the base field _urlServicio and applied to the service proxy. Local data uses
        /// the app-wide connection string.
        /// </summary>
        public SyncEmpresa(string url, string appPath)
        {
            _urlServicio = url;
            this.appPath = appPath;
            webservice = new WsDatos();
            webservice.Url = _urlServicio;
            empresaManager = new EmpresaManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
        }

        ~SyncEmpresa()
        {
            Dispose(false);
        }

        /// <summary>
        /// Sets ErrorReported so a running batch stops at its next check, aborts the call in
        /// progress and disposes whichever timer the last call created.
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

        public void ClearProxy()
        {
            if (webservice != null)
            {
                webservice.Proxy = null;
            }
        }

        public void SetProxy(IWebProxy proxy)
        {
            if (webservice != null)
            {
                webservice.Proxy = proxy;
            }
        }

        /// <summary>
        /// Only an Empresa argument is sent. IsGralBusy is cleared so success raises
        /// OnSuccesfulSend, and ErrorReported is reset afterwards so one failure does not block
        /// later sends.
        /// </summary>
        public void Enviar(object o)
        {
            if (o is Empresa)
            {
                RaiseOnWorkStart();
                IsGralBusy = false;
                IsBusy = true;
                var empresa = (Empresa)o;
                var returnValue = ComenzarEnvio(empresa);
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

        public override void StartGeneralSync(object state)
        {
            this.RaiseOnWorkStart();
            IsGralBusy = true;
            long returnedSelectCount = empresaManager.NumeroPendientes();
            // Loops until no company is pending or a send fails, reloading the pending list after
            // each pass. Progress is reported as (position, list size); for example, (1, 4) after
            // the first of four.
            while (!ErrorReported && returnedSelectCount > 0)
            {
                var eventosSyncOrdered = empresaManager.EmpresasPendientes();
                var items = eventosSyncOrdered.Count;
                for (var i = 0; i < items; i++)
                {
                    // Logs the error state before each record, then leaves the pass if an earlier
                    // record failed.
                    Log.Info("SyncEmpresa.StartGeneralSync", "Error" + (ErrorReported == true ? "Reportado" : "NoReportado"));
                    if (ErrorReported) 
                    {
                        break;
                    }
                    Log.Info("SyncEmpresa.StartGeneralSync", "Iniciando el envio del Registro # " + eventosSyncOrdered[i].Id);
                    ComenzarEnvio(eventosSyncOrdered[i]);
                    Log.Info("SyncEmpresa.StartGeneralSync", "Reportando Progreso de Envio");
                    RaiseOnGeneralProgress(i + 1, items);
                }
                returnedSelectCount = empresaManager.NumeroPendientes();
            }
            // Resetting ErrorReported lets the next sync start even after this one stopped on an
            // error.
            ErrorReported = false;
            IsGralBusy = false;
            RaiseOnWorkDone();
            Accion = LogAccion.Unkwown;
            Log.Info("SyncEmpresa.StartGeneralSync", "Terminando Proceso de Envio");
        }

        /// <summary>
        /// There is no header step: after the service check, the photo upload is the only remote
        /// operation. Its failure sets ErrorReported and returns false; otherwise the method
        /// returns true once the photo is sent.
        /// </summary>
        public bool ComenzarEnvio(Empresa empresa)
        {
            var returnValue = false;
            if (!WebServiceAvailable())
            {
                ErrorReported = true;
                RaiseOnProgressReported(EstadoEnvio.WebService, Estado.Error);
                return returnValue;
            }
            RaiseOnProgressReported(EstadoEnvio.WebService, Estado.Ok);

            if (!EnviarArchivos(empresa))
            {
                ErrorReported = true;
                RaiseOnProgressReported(EstadoEnvio.EnvioImagenes, Estado.Error);
                return returnValue;
            }
            RaiseOnProgressReported(EstadoEnvio.EnvioImagenes, Estado.Ok);

            var TerminadoOk = ValidaTerminado(empresa);
            returnValue = true;
            return returnValue;
        }

        public bool WebServiceAvailable()
        {
            try
            {
                SetTimeOut(100000);
                // Due time and period are both timeOut, so the timer keeps firing until disposed;
                // both the success path and the exception path dispose it.
                timer = new Timer(new TimerCallback(TimeoutHandler), null, timeOut, timeOut);
                var wsAvail = webservice.EstaDisponible();
                timer.Dispose();
                // Only 1 from EstaDisponible means available; other values and exceptions are
                // logged and give false.
                if (wsAvail == 1)
                {
                    return true;
                }
                else
                {
                    Log.Info("SyncEmpresa.StartGeneralSync", "WebService No Disponible");
                    return false;
                }
            }
            catch (Exception e)
            {
                timer.Dispose();
                Log.Info("SyncEmpresa.StartGeneralSync", "WebService No Disponible");
                Log.Info("SyncEmpresa.StartGeneralSync", string.Format("Excepcion {0}", e.Message));
                return false;
            }
        }

        /// <summary>
        /// Called by the timer on a thread-pool thread; aborts the request in progress on the
        /// proxy.
        /// </summary>
        private void TimeoutHandler(object obj)
        {
            if (webservice != null)
            {
                webservice.Abort();
            }
        }

        private bool ValidaTerminado(Empresa Evento)
        {
            var returnValue = true;
            return returnValue;
        }
        
        /// <summary>
        /// Uploads the photo stored in Downloads/VELRENIA_ARCHIVOS/FOTOSEMPRESAS under the
        /// company's Foto name, resized to 320x240. Only OpCode 0 counts as success, and only then
        /// is the row updated with UpdateToSend(id, 0). A null result leaves false.
        /// </summary>
        private bool EnviarArchivos(Empresa empresa)
        {
            var returnValue = false;
            try
            {
                SetTimeOut(150000);
                timer = new Timer(new TimerCallback(TimeoutHandler), null, timeOut, timeOut);
                // The photo path is built from the public Downloads directory. A null Foto makes
                // Path.Combine throw ArgumentNullException, which the catch turns into false.
                var directory = Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath, "VELRENIA_ARCHIVOS/FOTOSEMPRESAS");
                var imgFirma = empresa.Foto;
                var archivo = Path.Combine(directory, imgFirma);
                var image = FotoManager.ResizeBitmapAndLoad(archivo, 320, 240);
                // Sends the device id from GlobalCache, the company id and the photo name along
                // with the resized image.
                var operationResult = webservice.GuardaArchivoEmpresa(GlobalCache.Instance.DeviceId.ToString(), empresa.Id, empresa.Foto, image);
                timer.Dispose();
                if (operationResult != null)
                {
                    if (operationResult.OpCode == (int)OperationCode.OperacionCorrecta)
                    {
                        empresaManager.UpdateToSend(empresa.Id, 0);
                        returnValue = true;
                    }
                    else
                    {
                        returnValue = false;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception in building the path, loading the image or making the remote call
                // is logged with its message and gives false.
                timer.Dispose();
                Log.Info("SyncEmpresa.StartGeneralSync", "WebService No Disponible");
                Log.Info("SyncEmpresa.StartGeneralSync", string.Format("Excepcion {0}", e.Message));
                returnValue = false;
            }
            return returnValue;
        }
    }
}
