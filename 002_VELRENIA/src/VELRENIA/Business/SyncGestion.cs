/*
 * Sends locally stored Gestion records and their pending files to the WsDatos web service, either
 * one record at a time or in repeated rounds over everything still pending. ComenzarEnvio checks
 * the service, then reloads and converts the record. It posts the record through EnvioHeader,
 * which saves the server id and sets the status to Enviando, uploads the record's files in
 * EnviarArchivos, and finally marks the record Terminado. Each blocking call is guarded by the
 * inherited timer, whose callback aborts the request in progress when the timeout elapses.
 * Failures set the inherited ErrorReported flag, which halts StartGeneralSync and is cleared again
 * when Enviar or StartGeneralSync finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Enums;
using Midazo.WMobile;
using VELRENIA.Data.Managers;
using System.Xml;
using VELRENIA.Clases;
using Midazo.Mobile.Business.WsDatos;
using System.IO;
using VELRENIA.Data;
using VELRENIA.Data.Managers.Cobranza;
using VELRENIA.Clases.Cobranza;
namespace VELRENIA.Business
{
    /// <summary>
    /// Clase Consumidor WS
    /// </summary>
    public class SyncGestion : SyncBase, IDisposable
    {
        #region variables privadas
        private Midazo.Mobile.Business.Enums.ImagesSyncType _ImagesSyncFlags;
        private GestionManager _gestionManager;
        private string _appPath = string.Empty;
        /// <summary>
        /// Holds the last server id from EnvioHeader, or -1 after a rejected header; an exception
        /// leaves it as it was.
        /// </summary>
        private int _GestionServerId = -1;
        private LogAccion accion = new LogAccion();
        /// <summary>
        /// Client for the remote service. The timer callback, Stop and the proxy methods act on it,
        /// and Dispose sets it to null, after which they do nothing.
        /// </summary>
        private WsDatos webservice;
        #endregion
        #region propiedades publicas
        public LogAccion Accion
        {
            get { return this.accion; }
            set { this.accion = value; }
        }
        public Midazo.Mobile.Business.Enums.ImagesSyncType ImagesSyncFlags
        {
            get { return _ImagesSyncFlags; }
            set
            {
                if (_ImagesSyncFlags == value) return;
                _ImagesSyncFlags = value;
            }
        }
        #endregion
        #region Constructor y Destructor
        /// <summary>
        /// Constructor de SyncGestion
        /// </summary>
        public SyncGestion(string url, string appPath)
        {
            this._urlServicio = url;
            this._carpetaApp = appPath;
            webservice = new WsDatos();
            webservice.Url = this._urlServicio;
            // This manager is reused for every record, while EnviarArchivos creates its own file
            // and GPS managers on each call.
            this._gestionManager = new GestionManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
        }
        /// <summary>
        /// The finalizer passes false, so the client is released only when Dispose(bool) is called
        /// with true.
        /// </summary>
        ~SyncGestion()
        {
            this.Dispose(false);
        }
        #endregion
        #region métodos Públicos
        public void Stop()
        {
            // Setting ErrorReported halts StartGeneralSync at its next check, and aborting the
            // client cuts off the request in progress.
            this.ErrorReported = true;
            if (this.webservice != null)
            {
                this.webservice.Abort();
            }
            // The timer may still be null if no service call has been made yet.
            if(this.timer != null)
                this.timer.Dispose();
            
        }
        /// <summary>
        /// Envia la Gestion propuestas al servidor para su realización, los resultados
        /// se actualizan en la misma base de datos de tmp
        /// </summary>
        /// <returns>Verdadero si se realizó correctamente la operación.</returns>
        public bool ComenzarEnvio(Gestion Gestion)
        {
            bool sendResult = false;
            // Nothing is loaded or sent when the availability check fails.
            if (!this.WebServiceAvailable())
            {
                base.ErrorReported = true;
                base.RaiseOnProgressReported(EstadoEnvio.WebService, Estado.Error);
                return sendResult;
            }
            else 
                base.RaiseOnProgressReported(EstadoEnvio.WebService, Estado.Procesando);
            // The reloaded record replaces the argument and is what the rest of the method sends
            // and updates.
            Gestion = this._gestionManager.LoadTotal(Gestion);
            var datosGpsStruct = VELRENIA.Business.Estructuras.WsDatosEstructuraManager.Convertir(Gestion);
            base.RaiseOnProgressReported(EstadoEnvio.LoadData, Estado.Procesando);
            // Enviar primero el header
            if (!EnvioHeader(datosGpsStruct, Gestion))
            {
                // Every failure branch sets ErrorReported, so a general sync stops at the first
                // record that cannot be sent.
                ErrorReported = true;
                base.RaiseOnProgressReported(EstadoEnvio.EnvioHeader, Estado.Error);
                return sendResult;
            }
            else
                base.RaiseOnProgressReported(EstadoEnvio.EnvioHeader, Estado.Procesando);
            // Enviar Archivos y actualizar el estatus
            if (!EnviarArchivos(Gestion))
            {
                // After a file failure, the record keeps the Enviando status and server id set by
                // EnvioHeader, because Terminado is written only below.
                ErrorReported = true;
                base.RaiseOnProgressReported(EstadoEnvio.EnvioImagenes, Estado.Error);
                return sendResult;
            }
            else
                base.RaiseOnProgressReported(EstadoEnvio.EnvioImagenes, Estado.Procesando);
            // Terminado is set only after the header and the file step have both succeeded. If
            // this record is sent again, ComenzarEnvio posts its header again before the files.
            _gestionManager.UpdateEstatus(Gestion.Id, (int)GestionEstatus.Terminado); 
            sendResult = true;
            return sendResult;
        }
        /// <summary>
        /// Recibe una Gestion y llama a ComenzarEnvio.
        /// </summary>
        public void Enviar(Object o)
        {
            Gestion Gestion = new Gestion();
            // Only a Gestion argument leads to a send and to the start and done events; anything
            // else just resets Accion.
            if (o is Gestion)
            {
                base.RaiseOnWorkStart();
                this.IsGralBusy = false;
                this.IsBusy = true;
                Gestion = (Gestion)o;
                var sendResult = ComenzarEnvio(Gestion);
                // ErrorReported is cleared so that a failure here does not make a later
                // StartGeneralSync stop before its first record.
                this.ErrorReported = false;
                this.IsBusy = false;
                // The success event needs both a true result and IsGralBusy still false at this
                // point.
                if (sendResult && !this.IsGralBusy)
                    base.RaiseOnSuccesfulSend();
                this.Accion = LogAccion.Unkwown;
                base.RaiseOnWorkDone();
            }
            this.Accion = LogAccion.Unkwown;
        }
        /// <summary>
        /// Elimina el proxy puesto por el controlador.
        /// </summary>
        public void ClearProxy()
        {
            if (webservice != null)
            {
                webservice.Proxy = null;
            }
        }
        /// <summary>
        /// Establece el proxy para el cliente del webservice.
        /// </summary>
        /// <param name="proxy">El proxy que se desea poner</param>
        public void SetProxy(IWebProxy proxy)
        {
            if (webservice != null)
            {
                webservice.Proxy = proxy;
            }
        }
        /// <summary>
        /// Este metodo puede ser mandado llamar para que manualmente intente enviar las solicitudes que
        /// estan pendientes de envio.
        /// </summary>
        public override void StartGeneralSync(Object state)
        {            
            base.RaiseOnWorkStart();
            this.IsGralBusy = true;
            var totalAEnviar = this._gestionManager.CuentaPendientesEnvio();
            while (!ErrorReported && totalAEnviar > 0)
            {
                // LoadNotSync is called with 5. The loop counts pending records again after each
                // returned list and stops when none remain or ErrorReported is set.
                var gestionResult = this._gestionManager.LoadNotSync(5);
                for (int i = 0, count = gestionResult.Count; i < count; i++)
                {
                    if (ErrorReported)
                        break;
                    var gestionResultado = gestionResult[i];
                    ComenzarEnvio(gestionResultado);
                    // Progress is counted per list, so each new list restarts at 1 of its own
                    // count.
                    base.RaiseOnGeneralProgress(i + 1, count);
                }
                totalAEnviar = this._gestionManager.CuentaPendientesEnvio();
            }
            // The flags are reset whether the loop ended by completion or by error.
            this.ErrorReported = false;
            this.IsGralBusy = false;
            base.RaiseOnWorkDone();
            this.Accion = LogAccion.Unkwown;
        }
        public bool WebServiceAvailable()
        {
            try
            {
                SetTimeOut(100000);
                // TimeoutHandler aborts the call if the interval set above elapses, so a stalled
                // EstaDisponible call does not block this thread.
                this.timer = new Timer(new TimerCallback(TimeoutHandler), null, this.timeOut, this.timeOut);
                int _result = webservice.EstaDisponible();
                this.timer.Dispose();
                if (_result == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                // Unlike a negative answer, an exception also sets ErrorReported, so a caller that
                // checks availability on its own still sees the flag.
                ErrorReported = true;
                this.timer.Dispose();
                return false;
            }
        }
        /// <summary>
        /// Only the disposing path releases the client. Setting it to null turns Stop, the proxy
        /// methods and TimeoutHandler into no-ops afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Comprueba si Dispose ha sido llamado
            if (disposing)
            {
                // Libera los recursos administrados
                if (webservice != null)
                {
                    webservice.Dispose();
                    webservice = null;
                }
            }
        }
        /// <summary>
        /// Intenta enviar cada uno de los ficheros pendientes de la Gestion; los que ya no
        /// existen en disco se marcan como enviados.
        /// </summary>
        /// <returns>Verdadero si todos los ficheros fueron enviados correctamente.</returns>
        private bool EnviarArchivos(Gestion registro)
        {
            bool sendResult = false;
            var dbMngr = new RegistroArchivoManager(ConnectionStringManager.GetConnectionString());
            // Only files with status NoEnviado for this record are sent; files already marked by
            // an earlier attempt are left out.
            var archivosAEnviar = dbMngr.LoadByIdGestionElementoEstatus(new List<int>() { registro.Id }, ArchivoEstatus.NoEnviado);
            var gpsMngr = new RegistroGpsManager(ConnectionStringManager.GetConnectionString());

            // The GPS rows for all these files are loaded in one call and then attached to each
            // file with a matching IdRegistroGps. A file with no matching row is left without one.
            var gpsIds = archivosAEnviar.Select(p => p.IdRegistroGps).ToList();
            var gpsDatos = gpsMngr.Load(gpsIds).ToList();

            foreach (var dato in gpsDatos)
            {
                foreach (var archivo in archivosAEnviar)
                {
                    if (dato.Id == archivo.IdRegistroGps)
                        archivo.RegistroGps = dato;
                }
            }

            foreach (var archivoRegistro in archivosAEnviar)
            {
                // Each file gets a GestionElemento holding only the record's UniqueId before it is
                // converted.
                if(archivoRegistro.IdGestionElemento == registro.Id)
                    archivoRegistro.GestionElemento = new GestionElemento { UniqueId = registro.UniqueId };
            }

            // One timer covers the whole upload loop rather than each file, so the timeout counts
            // from here across all files. When it elapses, TimeoutHandler aborts whichever upload
            // is running, and it keeps firing at the same interval until disposed.
            SetTimeOut(300000);
            this.timer = new Timer(new TimerCallback(TimeoutHandler), null, this.timeOut, this.timeOut);

            // Counts uploaded files starting at 1, so the first report reads 1 of Count.
            int currentProgress = 1;
            try {
                // An empty file list leaves this true, so a record without pending files passes
                // the file step.
                sendResult = true;
                foreach (var archivo in archivosAEnviar)
                {
                    string filePath = Path.Combine(this._carpetaApp, archivo.RutaArchivo);

                    // A file missing from disk gets the same status update as an uploaded one and
                    // is skipped without a progress report. With 3 files and the second missing,
                    // the reports are 1/3 and 2/3 only.
                    if (!System.IO.File.Exists(filePath))
                    {
                        dbMngr.UpdateEstatus(archivo.Id);
                        continue;
                    }

                    if (File.Exists(filePath))
                    {
                        // The file contents are loaded into archivo.Archivo so that Convertir
                        // includes them in the struct.
                        archivo.Archivo = FotoManager.ArchivoToByteArray(filePath);
                    }
                    
                    var archivoStruct = VELRENIA.Business.Estructuras.WsDatosEstructuraManager.Convertir(archivo);

                    System.Diagnostics.Debug.Write(string.Format("\n\t Inicio GuardaArchivo: {0}", DateTime.Now));
                    
                    // The record's UniqueId is sent as a string alongside each file.
                    var respuesta = this.webservice.GuardaArchivo(this.UniqueId, registro.UniqueId.ToString(), archivoStruct);

                    if (respuesta != null && respuesta.OpCode == (int)OperationCode.OperacionCorrecta)
                    {
                        RaiseOnFileProgressReported(currentProgress, archivosAEnviar.Count);
                        // The local file is deleted before its status is updated. If that update
                        // then fails, the next attempt finds the file missing and marks it through
                        // the branch above.
                        System.IO.File.Delete(filePath);
                        dbMngr.UpdateEstatus(archivo.Id);
                        currentProgress++;
                    }
                    else
                    {
                        // A rejected upload stops the loop at once, leaving this file and any
                        // later ones NoEnviado. ErrorReported is not set here; ComenzarEnvio sets
                        // it when this returns false.
                        sendResult = false;
                        this.timer.Dispose();
                        break;
                    }
                }
                
                this.timer.Dispose();
            }
            catch (WebException wexc)
            {
                // WebException and other exceptions are handled the same way: the flag is set, the
                // timer is disposed, and the message goes to debug output.
                base.ErrorReported = true;
                this.timer.Dispose();
                sendResult = false;
                System.Diagnostics.Debug.WriteLine(wexc.Message);
            }
            catch (Exception exc)
            {
                base.ErrorReported = true;
                this.timer.Dispose();
                sendResult = false;
                System.Diagnostics.Debug.WriteLine(exc.Message);
            }
            return sendResult;
        }
        /// <summary>
        /// Envia la información del Dato para ser guardado en el servidor
        /// </summary>
        /// <returns>Verdadero si no hubieron errores durante la transmisión.</returns>
        private bool EnvioHeader(GestionStruct datos, Gestion registro)
        {
            bool sendResult = false;
            try
            {
                SetTimeOut(150000);
                // This timer uses the header timeout. It is disposed right after the call returns
                // so that its periodic callback cannot abort the file uploads that follow.
                this.timer = new Timer(new TimerCallback(TimeoutHandler), null, this.timeOut, this.timeOut);

                var respHeadSend = webservice.GuardaGestion(this.UniqueId, datos);
                this.timer.Dispose();
                // A null response, or any OpCode other than OperacionCorrecta, counts as a
                // rejection.
                if (respHeadSend != null && respHeadSend.OpCode == (int)OperationCode.OperacionCorrecta)
                {
                    int serverId = respHeadSend.ScopeIdentity;
                    this._GestionServerId = serverId;
                    this._gestionManager.UpdateServerId(registro.Id, serverId);
                    // Enviando is the status between a stored header and finished files;
                    // ComenzarEnvio replaces it with Terminado after the file step succeeds.
                    this._gestionManager.UpdateEstatus(registro.Id, (int)GestionEstatus.Enviando);
                    RaiseOnIdReceived(serverId);
                    sendResult = true;
                }
                else
                {
                    this._GestionServerId = -1;
                    sendResult = false;
                }
            }
            catch (Exception)
            {
                // Unlike a rejection, an exception here also sets ErrorReported.
                ErrorReported = true;
                this.timer.Dispose();
                sendResult = false;
            }
            return sendResult;
        }
        /// <summary>
        /// Runs on a thread-pool thread each time the timer interval elapses and aborts whatever
        /// client request is in progress.
        /// </summary>
        private void TimeoutHandler(Object obj)
        {
            if (webservice != null)
            {
                webservice.Abort();
            }
        } 
        #endregion
    }
}
