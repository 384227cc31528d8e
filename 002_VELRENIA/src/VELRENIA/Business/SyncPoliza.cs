/*
 * Uploads locally stored Poliza records to the WsDatos web service, either one at a time through
 * Enviar or in batches through StartGeneralSync, and both paths lead into ComenzarEnvio. Each send
 * first probes the service, then loads the full record from PolizaManager, converts it to a
 * PolizaStruct and posts it in EnvioHeader. On success, EnvioHeader writes the server-assigned id
 * and a new sync status back to the local database. Each remote call is guarded by the shared
 * timer field, whose callback aborts the pending request. The ErrorReported flag from SyncBase
 * stops a batch after any failure or a call to Stop.
 */
using System;
using System.Threading;
using Android.Util;
using Log = Android.Util.Log;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Data.Managers.Tareas;
using Midazo.Mobile.Business.Enums;
using Midazo.Mobile.Business.WsDatos;
using Midazo.WMobile;
using Android.Graphics;
using System.Collections.Generic;
using VELRENIA.Data.Managers;
using Midazo.Mobile.Clases;
using System.Net;
using VELRENIA.Business.Estructuras;
using Midazo.Mobile.Business.Clases.Polizas;

namespace VELRENIA.Business
{
    public class SyncPoliza : SyncBase, IDisposable
    {
        private ImagesSyncType _ImagesSyncFlags = ImagesSyncType.None;
        WsDatos webservice;
        PolizaManager _PolizaManager;
        PolizaElementoManager _PolizaElementoManager;
        LogAccion accion;
        private string _appPath = string.Empty;
        /// <summary>
        /// Server id from the last successful header save, or -1 after a rejected one; only
        /// EnvioHeader writes it.
        /// </summary>
        private int _PolizaServerId = -1;

        public SyncPoliza(string url, string appPath)
        {
            this._urlServicio = url;
            this._carpetaApp = appPath;
            webservice = new WsDatos();
            webservice.Url = _urlServicio;
            _PolizaManager = new PolizaManager(ConnectionStringManager.GetConnectionString());
            _PolizaElementoManager = new PolizaElementoManager(ConnectionStringManager.GetConnectionString());
        }

        /// <summary>
        /// Passes false so Dispose leaves webservice untouched; only an explicit Dispose(true)
        /// releases it.
        /// </summary>
        ~SyncPoliza()
        {
            Dispose(false);
        }

        #region Propiedades

        public LogAccion Accion
        {
            get
            {
                return accion;
            }
            set
            {
                accion = value;
            }
        }

        public ImagesSyncType ImagesSyncFlags
        {
            get
            {
                return _ImagesSyncFlags;
            }

            set
            {
                if (_ImagesSyncFlags == value)
                    return;

                _ImagesSyncFlags = value;
            }
        }

        #endregion

        #region Functions

        public void ClearProxy()
        {
            if (webservice != null)
            {
                webservice.Proxy = null;
            }
        }

        /// <summary>
        /// Runs the stages of one upload in order and returns true only when the availability probe
        /// and the header save both succeed. Any failure sets ErrorReported and raises an Error
        /// progress report for that stage. The EnvioImagenes stage is reported Ok without sending
        /// any files.
        /// </summary>
        public bool ComenzarEnvio(Poliza task)
        {
            bool Resultado = false;

            if (!WebServiceAvailable())
            {
                this.ErrorReported = true;
                this.RaiseOnProgressReported(Midazo.Mobile.Business.EstadoEnvio.WebService, Midazo.WMobile.Estado.Error);
                return Resultado;
            }

            this.RaiseOnProgressReported(Midazo.Mobile.Business.EstadoEnvio.WebService, Midazo.WMobile.Estado.Ok);

            // The caller's instance is replaced by the fully loaded record, so the conversion
            // works from stored data rather than whatever was passed in.
            task = _PolizaManager.LoadTotal(task);

            PolizaStruct datos = WsDatosEstructuraManager.Convertir(task);

            this.RaiseOnProgressReported(Midazo.Mobile.Business.EstadoEnvio.LoadData, Midazo.WMobile.Estado.Ok);

            if (!this.EnvioHeader(datos, task))
            {
                this.ErrorReported = true;
                this.RaiseOnProgressReported(Midazo.Mobile.Business.EstadoEnvio.EnvioHeader, Midazo.WMobile.Estado.Error);
                return Resultado;
            }

            this.RaiseOnProgressReported(Midazo.Mobile.Business.EstadoEnvio.EnvioHeader, Midazo.WMobile.Estado.Ok);

            this.RaiseOnProgressReported(Midazo.Mobile.Business.EstadoEnvio.EnvioImagenes, Midazo.WMobile.Estado.Ok);

            Resultado = true;
            return Resultado;
        }

        /// <summary>
        /// Input that is not a Poliza raises no events and only resets Accion.
        /// </summary>
        public void Enviar(object o)
        {
            Poliza task = new Poliza();

            if (o is Poliza)
            {
                this.RaiseOnWorkStart();

                // IsGralBusy is cleared so the success event below fires unless a general sync
                // sets it again while this send runs.
                this.IsGralBusy = false;
                this.IsBusy = true;
                task = (Poliza)o;
                bool sucess = ComenzarEnvio(task);
                // Cleared after the send so a failed single upload does not make a later
                // StartGeneralSync exit before sending anything.
                this.ErrorReported = false;
                this.IsBusy = false;

                if (sucess && !this.IsGralBusy)
                    this.RaiseOnSuccesfulSend();

                this.Accion = LogAccion.Unkwown;
                this.RaiseOnWorkDone();
            }
            this.Accion = LogAccion.Unkwown;
        }

        public void SetProxy(System.Net.IWebProxy proxy)
        {
            if (webservice != null)
            {
                webservice.Proxy = proxy;
            }
        }

		/// <summary>
		/// Re-reads the pending count and list until the count is zero or ErrorReported is set.
		/// ComenzarEnvio sets that flag on any failure, so the first failing record ends the batch.
		/// Progress is still reported for that record, because the return value of ComenzarEnvio is
		/// ignored here.
		/// </summary>
		public override void StartGeneralSync(object state)
		{
            this.RaiseOnWorkStart();
            IsGralBusy = true;
            int numPendientes = _PolizaManager.NumeroPolizasPendientes();
            while (!ErrorReported && numPendientes > 0)
            {
                List<Poliza> lista = _PolizaManager.PolizaPendientes();
                int total = lista.Count;
                for (int i = 0; i < total; i++)
                {
                    Log.Info("SyncPoliza.StartGeneralSync", "{0}", "Error" + (ErrorReported ? "Reportado" : "NoReportado"));

                    if (ErrorReported)
                    {
                        break;
                    }

                    Log.Info("SyncPoliza.StartGeneralSync", "{0}", "Iniciando el envio del Registro # " + lista[i].Id.ToString());
                    this.ComenzarEnvio(lista[i]);

                    Log.Info("SyncPoliza.StartGeneralSync", "{0}", "Reportando Progreso de Envio");
                    // Progress is per pass: with 5 pending records the events carry 1/5 through
                    // 5/5, and a later pass over the remaining records restarts at 1.
                    this.RaiseOnGeneralProgress(i + 1, total);
                }
                numPendientes = _PolizaManager.NumeroPolizasPendientes();
            }
            // Cleared on exit so the next single send or batch starts fresh, even after an error.
            ErrorReported = false;
            IsGralBusy = false;
            this.RaiseOnWorkDone();
            this.Accion = LogAccion.Unkwown;

            Log.Info("SyncPoliza.StartGeneralSync", "{0}", "Terminando Proceso de Envio");
		}

        /// <summary>
        /// Arms the timer before the blocking EstaDisponible call so a hung request is aborted by
        /// TimeoutHandler. Only a reply of exactly 1 counts as available, and any exception sets
        /// ErrorReported and returns false.
        /// </summary>
        public bool WebServiceAvailable()
        {
            try
            {
                this.SetTimeOut(100000);
                timer = new Timer(TimeoutHandler, null, timeOut, timeOut);
                int dataServer = webservice.EstaDisponible();
                // Disposed right after the reply so a late tick cannot abort a later request made
                // through the same webservice.
                timer.Dispose();

                if (dataServer == 1)
                {
                    return true;
                }
                else
                {
                    Log.Info("SyncPoliza.StartGeneralSync", "{0}", "WebService No Disponible");
                    return false;
                }
            }
            catch (Exception ex)
            {
                this.ErrorReported = true;
                timer.Dispose();
                Log.Info("SyncPoliza.StartGeneralSync", "{0}", "WebService No Disponible");
                Log.Info("SyncPoliza.StartGeneralSync", "{0}", string.Format("Excepcion {0}", ex.Message));
                return false;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Setting webservice to null makes the null checks in TimeoutHandler, Stop and the proxy
        /// setters skip it afterwards.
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

        #endregion

        #region Private Methods

        private bool EnviarArchivos(Poliza registro)
        {
            bool Resultado = false;
            return Resultado;
        }

        /// <summary>
        /// Posts the record with GuardaPoliza, tagged with the device id from GlobalCache. On
        /// OperacionCorrecta it stores the returned ScopeIdentity as the local server id, sets the
        /// sync status to PENDING_WITH_REGISTROS and raises the id event. A null reply or any other
        /// code returns false without touching the local record, and an exception also sets
        /// ErrorReported.
        /// </summary>
        private bool EnvioHeader(PolizaStruct datos, Poliza registro)
        {
            bool Resultado = false;
            try
            {
                this.SetTimeOut(150000);
                timer = new Timer(TimeoutHandler, null, timeOut, timeOut);
                OperationParameterInfoStructOfPolizaStruct dataServer = webservice.GuardaPoliza(GlobalCache.Instance.DeviceId.ToString(), datos);//Guardar el dato en el server
                if (dataServer != null)
                    Console.WriteLine(dataServer.Message);
                timer.Dispose();
                #region Log
                // Logging has its own try so a failure while logging cannot turn a save the server
                // accepted into a reported failure.
                try
                {
                    if (dataServer != null)
                    {
                        LogToTxt(string.Format("SyncPoliza.EnvioHeader GuidPoliza:{0} dataServer.Op: {1} dataServer.Message: {2}",
                            datos.Guid,
                            (OperationCode)dataServer.OpCode,
                            dataServer.Message));

                    }
                    else
                    {
                        LogToTxt("SyncPoliza.EnvioHeader GuidPoliza:{0} dataServer == null");

                    }
                }
                catch (Exception ex)
                {
                    Log.Error("SyncPoliza.StartGeneralSync", "{0}", ex);
                }

                #endregion
                if (dataServer != null && dataServer.OpCode == (int)OperationCode.OperacionCorrecta)
                {
                    int id = dataServer.ScopeIdentity;
                    _PolizaServerId = id;
                    _PolizaManager.UpdateServerId(registro.Id, id);

                    _PolizaManager.UpdateIsPendiente(registro.Id, (int)Midazo.Mobile.Business.Managers.Polizas.ERecordSyncStatus.PENDING_WITH_REGISTROS);

                    this.RaiseOnIdReceived(id);
                    Resultado = true;
                }
                else
                {
                    _PolizaServerId = -1;
                    Resultado = false;
                }
            }
            catch (Exception ex)
            {
                this.ErrorReported = true;
                timer.Dispose();
                Log.Error("SyncPoliza.StartGeneralSync", "{0}", "WebService No Disponible");
                Log.Error("SyncPoliza.StartGeneralSync", "{0}", ex);
                Resultado = false;
            }

            return Resultado;
        }

        /// <summary>
        /// Timer callback that aborts whatever request webservice is running, which is how the
        /// timeouts around each remote call take effect.
        /// </summary>
        private void TimeoutHandler(object obj)
        {
            if (webservice != null)
                webservice.Abort();
        }

        /// <summary>
        /// Abortar conexion WebService
        /// </summary>
        public void Stop()
        {
            // Setting ErrorReported before the abort makes a running StartGeneralSync break at its
            // next check instead of starting another upload.
            this.ErrorReported = true;
            if (webservice != null)
            {
                webservice.Abort();
            }
            if (this.timer != null)
            {
                timer.Dispose();
            }
        }

        #endregion
    }
}
