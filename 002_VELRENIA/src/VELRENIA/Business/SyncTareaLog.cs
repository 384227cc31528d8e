using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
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
    /// Uploads the task log (the progress events recorded on tasks, table TaskLog) together with
    /// its GPS record and its evidence files. An entry goes once its task has a server id: an
    /// entry of a task created on the device takes that id when the task itself has been sent
    /// (SyncTarea). Every failed step sets ErrorReported, which also ends a general sync.
    /// </summary>
    public class SyncTareaLog : SyncBase, IDisposable
    {
        TareaLogManager _TareaLogManager;
        TareaLocalManager _TareaLocalManager;
        WsDatos webservice;
        RegistroGpsManager _gpsManager;
        LogAccion accion;

        public SyncTareaLog(string url, string appPath)
        {
            this._urlServicio = url;
            this._carpetaApp = appPath;
            webservice = new WsDatos();
            webservice.Url = _urlServicio;
            _TareaLogManager = new TareaLogManager(ConnectionStringManager.GetConnectionString());
            _TareaLocalManager = new TareaLocalManager(ConnectionStringManager.GetConnectionString());
            _gpsManager = new RegistroGpsManager(ConnectionStringManager.GetConnectionString());
        }

        ~SyncTareaLog()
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

        #endregion

        #region Functions

        /// <summary>
        /// Sends one entry: the service check, the entry (reloaded by its Id), then its files. The
        /// first failing step sets ErrorReported, reports that stage as Error and returns false.
        /// </summary>
        public bool ComenzarEnvio(TareaLog log)
        {
            bool Resultado = false;

            if (!WebServiceAvailable())
            {
                this.ErrorReported = true;
                this.RaiseOnProgressReported(EstadoEnvio.WebService, Estado.Error);
                return Resultado;
            }

            this.RaiseOnProgressReported(EstadoEnvio.WebService, Estado.Ok);

            // Only log.Id is taken from the argument; the entry and its GPS record are reloaded
            // from local storage.
            log = _TareaLogManager.Load(log.Id);
            if (log == null || log.Id <= 0 || !AsignarTareaServidor(log))
            {
                // Not stored, or its task has no server id yet: nothing can be sent.
                this.ErrorReported = true;
                this.RaiseOnProgressReported(EstadoEnvio.LoadData, Estado.Error);
                return Resultado;
            }
            log.RegistroGps = _gpsManager.Load(log.IdRegistroGps);
            TaskLogStruct datos = WsDatosEstructuraManager.Convertir(log);
            this.RaiseOnProgressReported(EstadoEnvio.LoadData, Estado.Ok);

            int idServidor;
            if (!this.EnvioHeader(datos, out idServidor))
            {
                this.ErrorReported = true;
                this.RaiseOnProgressReported(EstadoEnvio.EnvioHeader, Estado.Error);
                return Resultado;
            }

            this.RaiseOnProgressReported(EstadoEnvio.EnvioHeader, Estado.Ok);

            if (!this.EnviarArchivos(log, idServidor))
            {
                this.ErrorReported = true;
                this.RaiseOnProgressReported(EstadoEnvio.EnvioImagenes, Estado.Error);
                return Resultado;
            }

            // Marked sent only once its files are up, so an entry whose files failed is sent
            // again (the server keeps one row per entry) with the files still pending.
            _TareaLogManager.UpdateSendId(log.Id);
            this.RaiseOnProgressReported(EstadoEnvio.EnvioImagenes, Estado.Ok);
            Resultado = true;
            return Resultado;
        }

        /// <summary>
        /// Sends the TareaLog given (only its Id is used). Arguments that are not a TareaLog
        /// raise no events.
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

                // A single send does not stop the next one.
                this.ErrorReported = false;
                this.Accion = LogAccion.Unkwown;
                this.RaiseOnWorkDone();
            }
            this.Accion = LogAccion.Unkwown;
        }

        /// <summary>
        /// One pass over the entries not yet sent whose task has a server id, oldest first; it
        /// stops at the first failure. Entries whose task is still only on the device wait for a
        /// later run.
        /// </summary>
        public override void StartGeneralSync(object state)
        {
            this.RaiseOnWorkStart();
            IsGralBusy = true;
            List<TareaLog> lista = _TareaLogManager.TareasLogPendientes()
                .Where(AsignarTareaServidor)
                .OrderBy(z => z.Id)
                .ToList();
            int total = lista.Count;
            for (int i = 0; i < total; i++)
            {
                if (ErrorReported)
                {
                    break;
                }
                this.ComenzarEnvio(lista[i]);
                this.RaiseOnGeneralProgress(i + 1, total);
            }
            // Cleared so that this run's error, or a Stop, does not block the next run.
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
        /// True when the entry's task has a server id. An entry written on a task created on the
        /// device carries IdTask -1; once that task has been sent, its server id is stored in
        /// the entry (UpdateIdTask) and in the object given.
        /// </summary>
        private bool AsignarTareaServidor(TareaLog log)
        {
            if (log.IdTask > 0)
            {
                return true;
            }
            TareaLocal tarea = log.IdTaskLocal > 0 ? _TareaLocalManager.Load(log.IdTaskLocal) : null;
            if (tarea == null || tarea.IdServer <= 0)
            {
                return false;
            }
            _TareaLogManager.UpdateIdTask(log.Id, tarea.IdServer);
            log.IdTask = tarea.IdServer;
            return true;
        }

        private bool EnvioHeader(TaskLogStruct datos, out int idServidor)
        {
            idServidor = -1;
            bool Resultado = false;
            try
            {
                this.SetTimeOut(150000);
                timer = new Timer(TimeoutHandler, null, timeOut, timeOut);
                OperationParameterInfoStructOfTaskLogStruct dataServer = webservice.GuardaTareaLog(UniqueId, datos);
                timer.Dispose();
                if (dataServer != null)
                {
                    Android.Util.Log.Info("SyncTareaLog.EnvioHeader", "msg: {0}, code: {1}", dataServer.Message, dataServer.OpCode);
                }
                if (dataServer != null && dataServer.OpCode == (int)OperationCode.OperacionCorrecta)
                {
                    idServidor = dataServer.ScopeIdentity;
                    this.RaiseOnIdReceived(idServidor);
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

        /// <summary>
        /// Uploads the entry's files not yet sent (RegistroArchivo rows whose IdTaskLog is the
        /// entry's Id), keyed by the entry's IdFile and carrying the server id of the entry. A
        /// file missing from disk is marked sent and skipped; an uploaded one is deleted and
        /// marked sent. The first rejected upload stops the rest.
        /// </summary>
        private bool EnviarArchivos(TareaLog registro, int idServidor)
        {
            var dbMngr = new RegistroArchivoManager(ConnectionStringManager.GetConnectionString());
            var archivosAEnviar = dbMngr.LoadByIdTask(new List<int> { registro.IdTask }, new List<int> { registro.IdTaskLocal })
                .Where(z => z.IdTaskLog == registro.Id && z.Estatus != (int)ArchivoEstatus.Enviado)
                .ToList();
            if (archivosAEnviar.Count == 0)
            {
                return true;
            }

            var gpsDatos = _gpsManager.Load(archivosAEnviar.Select(z => z.IdRegistroGps).ToList()).ToList();
            foreach (var archivo in archivosAEnviar)
            {
                archivo.RegistroGps = gpsDatos.FirstOrDefault(z => z.Id == archivo.IdRegistroGps);
            }

            bool sendResult = true;
            SetTimeOut(300000);
            this.timer = new Timer(new TimerCallback(TimeoutHandler), null, this.timeOut, this.timeOut);
            int currentProgress = 1;
            try
            {
                foreach (var archivo in archivosAEnviar)
                {
                    string filePath = Path.Combine(this._carpetaApp, archivo.RutaArchivo);
                    if (!File.Exists(filePath))
                    {
                        dbMngr.UpdateEstatus(archivo.Id);
                        continue;
                    }

                    archivo.Archivo = FotoManager.ArchivoToByteArray(filePath);
                    ArchivoStruct archivoStruct = WsDatosEstructuraManager.Convertir(archivo);
                    archivoStruct.IdTaskLog = idServidor;

                    var respuesta = this.webservice.GuardaArchivo(this.UniqueId, registro.IdFile, archivoStruct);
                    if (respuesta != null && respuesta.OpCode == (int)OperationCode.OperacionCorrecta)
                    {
                        RaiseOnFileProgressReported(currentProgress, archivosAEnviar.Count);
                        File.Delete(filePath);
                        dbMngr.UpdateEstatus(archivo.Id);
                        currentProgress++;
                    }
                    else
                    {
                        sendResult = false;
                        break;
                    }
                }
                this.timer.Dispose();
            }
            catch (Exception exc)
            {
                this.ErrorReported = true;
                this.timer.Dispose();
                sendResult = false;
                Android.Util.Log.Error("SyncTareaLog.EnviarArchivos", "ex: {0}", exc);
            }
            return sendResult;
        }

        private void TimeoutHandler(object obj)
        {
            if (webservice != null)
                webservice.Abort();
        }

        #endregion
    }
}
