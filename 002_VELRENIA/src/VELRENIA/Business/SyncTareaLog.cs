using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Tareas;
using Midazo.Mobile.Business.Data.Managers.Tareas;
using Midazo.Mobile.Business.WsDatos;
using Midazo.WMobile;
using VELRENIA.Business.Estructuras;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;

namespace VELRENIA.Business
{
    /// <summary>
    /// Uploads the task log (the events recorded on each task: progress, comments, evidence
    /// photos) kept in TaskLog, the way SyncTarea uploads the tasks. Each entry goes with its GPS
    /// record and its photo files; an entry of a task created on the device waits until that task
    /// has its server id. Every failed step sets ErrorReported, which also ends a general sync.
    /// </summary>
    public class SyncTareaLog : SyncBase, IDisposable
    {
        TareaLogManager _TareaLogManager;
        TareaLocalManager _TareaLocalManager;
        RegistroArchivoManager _archivoManager;
        RegistroGpsManager _gpsManager;
        WsDatos webservice;
        LogAccion accion;

        public SyncTareaLog(string url, string appPath)
        {
            this.fd = url;
            this.ff = appPath;
            webservice = new WsDatos();
            webservice.Url = fd;
            _TareaLogManager = new TareaLogManager(ConnectionStringManager.GetConnectionString());
            _TareaLocalManager = new TareaLocalManager(ConnectionStringManager.GetConnectionString());
            _archivoManager = new RegistroArchivoManager(ConnectionStringManager.GetConnectionString());
            _gpsManager = new RegistroGpsManager(ConnectionStringManager.GetConnectionString());
        }

        ~SyncTareaLog()
        {
            Dispose(false);
        }

        #region Propiedades

        public LogAccion Accion
        {
            get { return accion; }
            set { accion = value; }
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

        public void SetProxy(System.Net.IWebProxy proxy)
        {
            if (webservice != null)
            {
                webservice.Proxy = proxy;
            }
        }

        /// <summary>
        /// Sends one entry: service check, reload with its GPS record and photos, then the upload.
        /// The first failing step sets ErrorReported, reports that stage as Error and returns
        /// false.
        /// </summary>
        public bool ComenzarEnvio(TareaLog registro)
        {
            if (!WebServiceAvailable())
            {
                this.ErrorReported = true;
                this.RaiseOnProgressReported(EstadoEnvio.WebService, Estado.Error);
                return false;
            }
            this.RaiseOnProgressReported(EstadoEnvio.WebService, Estado.Ok);

            registro = _TareaLogManager.Load(registro.Id);
            registro.RegistroGps = _gpsManager.Load(registro.IdRegistroGps);

            // An entry of a task created on the device carries that task's server id once the
            // task itself has been sent; until then the entry cannot be linked and waits.
            if (registro.IdTask <= 0)
            {
                TareaLocal tarea = _TareaLocalManager.Load(registro.IdTaskLocal);
                if (tarea == null || tarea.IdServer <= 0)
                {
                    this.ErrorReported = true;
                    this.RaiseOnProgressReported(EstadoEnvio.LoadData, Estado.Error);
                    return false;
                }
                _TareaLogManager.UpdateIdTask(registro.Id, tarea.IdServer);
                registro.IdTask = tarea.IdServer;
            }

            List<RegistroArchivo> archivos = CargaArchivos(registro);
            TaskLogStruct datos = WsDatosEstructuraManager.Convertir(registro);
            datos.Archivos = archivos.Select(z => z.Convertir()).ToArray();
            this.RaiseOnProgressReported(EstadoEnvio.LoadData, Estado.Ok);

            if (!this.EnvioHeader(datos, registro, archivos))
            {
                this.ErrorReported = true;
                this.RaiseOnProgressReported(EstadoEnvio.EnvioHeader, Estado.Error);
                return false;
            }
            this.RaiseOnProgressReported(EstadoEnvio.EnvioHeader, Estado.Ok);
            this.RaiseOnProgressReported(EstadoEnvio.EnvioImagenes, Estado.Ok);
            return true;
        }

        /// <summary>
        /// Arguments that are not a TareaLog raise no events. Only Accion is reset.
        /// </summary>
        public void Enviar(object o)
        {
            if (o is TareaLog)
            {
                this.RaiseOnWorkStart();

                this.IsGralBusy = false;
                this.IsBusy = true;
                bool sucess = ComenzarEnvio((TareaLog)o);
                this.IsBusy = false;

                if (sucess && !this.IsGralBusy)
                    this.RaiseOnSuccesfulSend();

                this.Accion = LogAccion.Unkwown;
                this.RaiseOnWorkDone();
            }
            this.Accion = LogAccion.Unkwown;
        }

        /// <summary>
        /// Sends every pending entry, one pass over the list; it stops at the first error.
        /// </summary>
        public override void StartGeneralSync(object state)
        {
            this.RaiseOnWorkStart();
            IsGralBusy = true;
            List<TareaLog> lista = _TareaLogManager.TareasLogPendientes();
            int total = lista.Count;
            for (int i = 0; i < total && !ErrorReported; i++)
            {
                this.ComenzarEnvio(lista[i]);
                this.RaiseOnGeneralProgress(i + 1, total);
            }
            ErrorReported = false;
            IsGralBusy = false;
            this.RaiseOnWorkDone();
            this.Accion = LogAccion.Unkwown;
        }

        public bool WebServiceAvailable()
        {
            try
            {
                this.SetTimeOut(100000);
                timer = new Timer(TimeoutHandler, null, timeOut, timeOut);
                int dataServer = webservice.EstaDisponible();
                timer.Dispose();
                return dataServer == 1;
            }
            catch (Exception)
            {
                this.ErrorReported = true;
                timer.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Abortar conexion WebService
        /// </summary>
        public void Stop()
        {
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

        #region Protected Methods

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

        /// <summary>
        /// The entry's photos not yet sent, with their bytes loaded; a file missing from disk is
        /// marked sent and left out, since it can never be uploaded.
        /// </summary>
        private List<RegistroArchivo> CargaArchivos(TareaLog registro)
        {
            var archivos = new List<RegistroArchivo>();
            var delRegistro = _archivoManager.LoadByIdTask(new List<int> { registro.IdTask }, new List<int> { registro.IdTaskLocal })
                .Where(z => z.IdTaskLog == registro.Id && z.Estatus != (int)ArchivoEstatus.Enviado);
            foreach (RegistroArchivo archivo in delRegistro)
            {
                string ruta = Path.Combine(this.ff, archivo.RutaArchivo ?? string.Empty);
                if (!File.Exists(ruta))
                {
                    _archivoManager.UpdateEstatus(archivo.Id);
                    continue;
                }
                archivo.Archivo = FotoManager.ArchivoToByteArray(ruta);
                archivos.Add(archivo);
            }
            return archivos;
        }

        private bool EnvioHeader(TaskLogStruct datos, TareaLog registro, List<RegistroArchivo> archivos)
        {
            bool Resultado = false;
            try
            {
                this.SetTimeOut(150000);
                timer = new Timer(TimeoutHandler, null, timeOut, timeOut);
                // The entry is sent as a one-element array; ScopeIdentity in the reply is its
                // server id.
                OperationParameterInfoStructOfTaskLogStruct dataServer = webservice.GuardaTareaLog(UniqueId, new TaskLogStruct[] { datos }, false);
                timer.Dispose();
                if (dataServer != null && dataServer.OpCode == (int)OperationCode.OperacionCorrecta)
                {
                    _TareaLogManager.UpdateSendId(registro.Id);
                    foreach (RegistroArchivo archivo in archivos)
                    {
                        _archivoManager.UpdateEstatus(archivo.Id);
                    }
                    this.RaiseOnIdReceived(dataServer.ScopeIdentity);
                    Resultado = true;
                }
            }
            catch (Exception ex)
            {
                this.ErrorReported = true;
                timer.Dispose();
                Android.Util.Log.Error("SyncTareaLog.EnvioHeader", "ex: {0}", ex);
            }
            return Resultado;
        }

        private void TimeoutHandler(object obj)
        {
            if (webservice != null)
                webservice.Abort();
        }

        #endregion
    }
}
