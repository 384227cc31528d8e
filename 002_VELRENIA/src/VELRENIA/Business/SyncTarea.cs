/*
 * Uploads local Tarea records to the WsDatos web service, either singly through Enviar or in
 * batches through StartGeneralSync, and both paths lead into ComenzarEnvio. Each send probes the
 * service, reloads the task and its GPS record from the local database, converts them to a
 * TaskStruct and posts the result in EnvioHeader. On success, EnvioHeader writes the
 * server-assigned id back to the local task. A shared timer aborts any request that runs too long,
 * and the ErrorReported flag, set by failures or by Stop, stops a running batch.
 */
using System;
using System.Threading;
using Android.Util;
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
using Midazo.Mobile.Business.Clases.Tareas;

namespace VELRENIA.Business
{
    public class SyncTarea : SyncBase, IDisposable
    {
        private ImagesSyncType _ImagesSyncFlags = ImagesSyncType.None;
        TareaManager _TareaManager;
		TareaLocalManager _TareaLocalManager;
        WsDatos webservice;
        RegistroGpsManager _gpsManager;
        LogAccion accion;
        private string _appPath = string.Empty;
        /// <summary>
        /// Server id from the last successful header save, -1 after a rejected one.
        /// </summary>
        private int _TareaServerId = -1;

        public SyncTarea(string url, string appPath)
        {
            this._urlServicio = url;
            this._carpetaApp = appPath;
            webservice = new WsDatos();
            webservice.Url = _urlServicio;
            _TareaManager = new TareaManager(ConnectionStringManager.GetConnectionString());
            _TareaLocalManager = new TareaLocalManager(ConnectionStringManager.GetConnectionString());
            _gpsManager = new RegistroGpsManager(ConnectionStringManager.GetConnectionString());
        }

        /// <summary>
        /// Passes false so Dispose leaves webservice untouched.
        /// </summary>
        ~SyncTarea()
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
        /// Returns true only when the probe and the header save succeed. Any failure sets
        /// ErrorReported and raises an Error report for that stage. EnvioImagenes is reported Ok
        /// without sending files.
        /// </summary>
        public bool ComenzarEnvio(Tarea task)
        {
            bool Resultado = false;

            if (!WebServiceAvailable())
            {
                this.ErrorReported = true;
                this.RaiseOnProgressReported(Midazo.Mobile.Business.EstadoEnvio.WebService, Midazo.WMobile.Estado.Error);
                return Resultado;
            }

            this.RaiseOnProgressReported(Midazo.Mobile.Business.EstadoEnvio.WebService, Midazo.WMobile.Estado.Ok);

            // Only the id of the caller's task is used: the record is reloaded from
            // TareaLocalManager, and its GPS record is attached by IdRegistroGps so the conversion
            // includes it.
            task = _TareaLocalManager.Load(task.Id);
            task.RegistroGps = _gpsManager.Load(task.IdRegistroGps);
            // The cast throws InvalidCastException at run time if the loaded instance is not a
            // TareaLocal.
            TaskStruct datos = WsDatosEstructuraManager.Convertir((TareaLocal)task);
            string telefono = datos.IdUniqueDevice.ToString();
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
        /// Non-Tarea input raises no events and only resets Accion. ErrorReported is cleared after
        /// the send so one failed upload does not stop the next batch.
        /// </summary>
        public void Enviar(object o)
        {
            Tarea task = new Tarea();

            if (o is Tarea)
            {
                this.RaiseOnWorkStart();

                this.IsGralBusy = false;
                this.IsBusy = true;
                task = (Tarea)o;
                bool sucess = ComenzarEnvio(task);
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
		/// Loops until the pending count is zero or ErrorReported is set; the first failing task
		/// ends the batch because ComenzarEnvio sets that flag. Progress counts positions within
		/// the current pass, e.g. 2/4.
		/// </summary>
		public override void StartGeneralSync(object state)
		{
            this.RaiseOnWorkStart();
            IsGralBusy = true;
            int numPendientes = _TareaLocalManager.NumeroTareaPendientes();
            while (!ErrorReported && numPendientes > 0)
            {
                List<Tarea> lista = _TareaLocalManager.TareaPendientes();
                int total = lista.Count;
                for (int i = 0; i < total; i++)
                {
                    if (ErrorReported)
                    {
                        break;
                    }
					// A null entry throws out of the method, so the flag resets and the work-done
					// event after the loop are not reached.
					if(lista[i] == null){
						throw new Exception("lista[i] == null");
					}
                    this.ComenzarEnvio(lista[i]);
                    this.RaiseOnGeneralProgress(i + 1, total);
                }
                numPendientes = _TareaLocalManager.NumeroTareaPendientes();
            }
            ErrorReported = false;
            IsGralBusy = false;
            this.RaiseOnWorkDone();
            this.Accion = LogAccion.Unkwown;
		}

        /// <summary>
        /// Only a reply of exactly 1 counts as available, and an exception sets ErrorReported and
        /// returns false. The timer is disposed right after the call so a late tick cannot abort a
        /// later request.
        /// </summary>
        public bool WebServiceAvailable()
        {
            try
            {
                this.SetTimeOut(100000);
                timer = new Timer(TimeoutHandler, null, timeOut, timeOut);
                int dataServer = webservice.EstaDisponible();
                timer.Dispose();

                if (dataServer == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                this.ErrorReported = true;
                timer.Dispose();
                return false;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Releases webservice only on an explicit dispose. The null assignment makes the null
        /// checks in TimeoutHandler, Stop and the proxy setters skip it afterwards.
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

        private bool EnviarArchivos(Tarea registro)
        {
            bool Resultado = false;
            return Resultado;
        }

        /// <summary>
        /// Posts the task as a one-element array through GuardaTareaAutoAprendizaje, under a timer
        /// that aborts a slow request. On OperacionCorrecta the returned ScopeIdentity is stored as
        /// the local server id and the id event is raised. A null reply or any other code returns
        /// false, and an exception also sets ErrorReported.
        /// </summary>
        private bool EnvioHeader(TaskStruct datos, Tarea registro)
        {
            bool Resultado = false;
            try
            {
                this.SetTimeOut(150000);
                timer = new Timer(TimeoutHandler, null, timeOut, timeOut);
                OperationParameterInfoStructOfTaskStruct dataServer = webservice.GuardaTareaAutoAprendizaje(UniqueId, new TaskStruct[] { datos }, false);//Guardar el dato en el server
                if (dataServer != null)
                {
                    Android.Util.Log.Info("SyncTarea.EnvioHeader", "msg: {0}, code: {1}", dataServer.Message, dataServer.OpCode);
                }
                else
                {
                    Android.Util.Log.Info("SyncTarea.EnvioHeader", "{0}", "dataServer == null");
                }
                // Disposed after the reply is logged, so a slow log call still counts against the
                // timeout.
                timer.Dispose();
                if (dataServer != null && dataServer.OpCode == (int)OperationCode.OperacionCorrecta)
                {
                    int id = dataServer.ScopeIdentity;
                    _TareaServerId = id;
                    _TareaLocalManager.UpdateServerId(registro.Id, id);

                    this.RaiseOnIdReceived(id);
                    Resultado = true;
                }
                else
                {
                    _TareaServerId = -1;
                    Resultado = false;
                }
            }
            catch (Exception ex)
            {
                this.ErrorReported = true;
                timer.Dispose();
                Android.Util.Log.Error("SyncTarea.EnvioHeader", "ex: {0}", ex);
                Resultado = false;
            }

            return Resultado;
        }

        /// <summary>
        /// Timer callback that aborts the in-flight request.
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
            // Setting ErrorReported before the abort makes StartGeneralSync break at its next
            // check instead of sending another task.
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
