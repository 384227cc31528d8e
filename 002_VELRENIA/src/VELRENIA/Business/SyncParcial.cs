/*
 * Sends locally stored Parcial records to the WsDatos web service, either one at a time or in
 * repeated rounds over everything still pending. ComenzarEnvio checks the service and reloads the
 * record. It fills in the server id of the record's Cierre and the ids of its linked Gestion
 * records, converts the record and posts it through EnvioHeader, which stores the returned server
 * id and sets the status to Enviado. Each blocking call is guarded by the inherited timer, whose
 * callback aborts the request in progress when the timeout elapses. Failures set the inherited
 * ErrorReported flag, which halts StartGeneralSync and is cleared when Enviar or StartGeneralSync
 * finishes.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Enums;
using Midazo.WMobile;
using VELRENIA.Clases;
using Midazo.Mobile.Business.WsDatos;
using VELRENIA.Data.Managers;
using VELRENIA.Data.Managers.Cobranza;
using VELRENIA.Clases.Cobranza;
namespace VELRENIA.Business
{
    /// <summary>
    /// Clase Consumidor WS
    /// </summary>
    public class SyncParcial : SyncBase, IDisposable
    {
        #region variables privadas
        private ParcialManager _registroManager;
        private string _appPath = string.Empty;
        /// <summary>
        /// Set to the server id after a successful EnvioHeader and back to -1 after a rejected one;
        /// an exception leaves it unchanged.
        /// </summary>
        private int _ParcialServerId = -1;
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
        #endregion
        #region Constructor y Destructor
        /// <summary>
        /// Constructor de SyncParcial
        /// </summary>
        public SyncParcial(string url, string appPath)
        {
            this._urlServicio = url;
            this._carpetaApp = appPath;
            webservice = new WsDatos();
            webservice.Url = this._urlServicio;
            this._registroManager = new ParcialManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
        }

        /// <summary>
        /// The finalizer passes false, so the client is released only when Dispose(bool) is called
        /// with true.
        /// </summary>
        ~SyncParcial()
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
            if(this.timer != null)
                this.timer.Dispose();
            
        }

        /// <summary>
        /// Envia los Parciales propuestas al servidor para su realización, los resultados
        /// se actualizan en la misma base de datos de tmp
        /// </summary>
        /// <returns>Verdadero si se realizó correctamente la operación.</returns>
        public bool ComenzarEnvio(Parcial parcial)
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

            // The loaded record replaces the argument and is what the remaining steps send and
            // update.
            parcial = this._registroManager.Load(parcial);

            CierreManager cierreManager = new CierreManager(ConnectionStringManager.GetConnectionString());
            Cierre cierre = cierreManager.Load(parcial.IdCierre);
            // A Cierre with Id 4 and IdServer 88 gives 88, while a missing Cierre or one with Id 0
            // or less gives -1. Unlike the route element check in SyncEvento, -1 does not stop the
            // send here.
            parcial.IdCierreServer = cierre != null && cierre.Id > 0 ? cierre.IdServer : -1;

            GestionManager gestionManager = new GestionManager(ConnectionStringManager.GetConnectionString());
            // The list from GetViaParcialWithServerId for this Parcial becomes ElementosIds. It is
            // read before Convertir so that the struct includes it.
            parcial.ElementosIds = gestionManager.GetViaParcialWithServerId(parcial.Id).ToList();

            var datosGpsStruct = VELRENIA.Business.Estructuras.WsDatosEstructuraManager.Convertir(parcial);
            base.RaiseOnProgressReported(EstadoEnvio.LoadData, Estado.Procesando);

            // Enviar primero el header
            if (!EnvioHeader(datosGpsStruct, parcial))
            {
                // Every failure branch sets ErrorReported, so a general sync stops at the first
                // Parcial that cannot be sent.
                ErrorReported = true;
                base.RaiseOnProgressReported(EstadoEnvio.EnvioHeader, Estado.Error);
                return sendResult;
            }
            else
                base.RaiseOnProgressReported(EstadoEnvio.EnvioHeader, Estado.Procesando);

            // Enviar Archivos y actualizar el estatus
            if (!EnviarArchivos(parcial))
            {
                ErrorReported = true;
                base.RaiseOnProgressReported(EstadoEnvio.EnvioImagenes, Estado.Error);
                return sendResult;
            }
            else
                base.RaiseOnProgressReported(EstadoEnvio.EnvioImagenes, Estado.Procesando);

            ValidaTerminado(parcial);

            sendResult = true;
            return sendResult;
        }


        /// <summary>
        /// Recibe un Parcial y llama a ComenzarEnvio.
        /// </summary>
        public void Enviar(Object o)
        {
            Parcial Parcial = new Parcial();

            // Only a Parcial argument leads to a send and to the start and done events; anything
            // else just resets Accion.
            if (o is Parcial)
            {
                base.RaiseOnWorkStart();
                this.IsGralBusy = false;
                this.IsBusy = true;
                Parcial = (Parcial)o;
                var sendResult = ComenzarEnvio(Parcial);
                // ErrorReported is cleared so that a failure here does not make a later
                // StartGeneralSync stop before its first record.
                this.ErrorReported = false;

                this.IsBusy = false;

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
            var totalAEnviar = this._registroManager.CuentaPendientesEnvio();
            while (!ErrorReported && totalAEnviar > 0)
            {
                // LoadNotSync is called with 5. The loop counts pending records again after each
                // list and stops when none remain or ErrorReported is set.
                var parcialResult = this._registroManager.LoadNotSync(5);

                for (int i = 0, count = parcialResult.Count; i < count; i++)
                {
                    if (ErrorReported)
                        break;
                    var parcialResultado = parcialResult[i];
                    ComenzarEnvio(parcialResultado);
                    // Progress restarts at 1 for each list returned by LoadNotSync.
                    base.RaiseOnGeneralProgress(i + 1, count);
                }
                totalAEnviar = this._registroManager.CuentaPendientesEnvio();
            }
            this.ErrorReported = false;
            this.IsGralBusy = false;
            base.RaiseOnWorkDone();
            this.Accion = LogAccion.Unkwown;
        }

        public bool WebServiceAvailable()
        {

            try
            {
                // TimeoutHandler aborts the call if the interval set above elapses, so a stalled
                // EstaDisponible call does not block this thread.
                SetTimeOut(100000);
                this.timer = new Timer(new TimerCallback(TimeoutHandler), null, this.timeOut, this.timeOut);
                int _result = webservice.EstaDisponible();
                this.timer.Dispose();
                // Only a result of exactly 1 counts as available.
                if (_result == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                this.timer.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Only the disposing path releases the client; the null afterwards makes the client-using
        /// methods do nothing.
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

        private bool ValidaTerminado(Parcial Parcial)
        {
            bool sendResult = true;
            return sendResult;
        }

        private bool EnviarArchivos(Parcial registro)
        {
            bool sendResult = true;
            return sendResult;
        }
        /// <summary>
        /// Envia la información del Dato para ser guardado en el servidor
        /// </summary>
        /// <returns>Verdadero si no hubieron errores durante la transmisión.</returns>
        private bool EnvioHeader(ParcialStruct datos, Parcial registro)
        {
            bool sendResult = false;
            try
            {
                SetTimeOut(150000);
                this.timer = new Timer(new TimerCallback(TimeoutHandler), null, this.timeOut, this.timeOut);

                var respHeadSend = webservice.GuardaParcial(this.UniqueId, datos);
                // The timer is disposed right after the call so that its periodic callback cannot
                // abort a later request.
                this.timer.Dispose();
                if (respHeadSend != null && respHeadSend.OpCode == (int)OperationCode.OperacionCorrecta)
                {
                    int serverId = respHeadSend.ScopeIdentity;
                    this._ParcialServerId = serverId;
                    this._registroManager.UpdateServerId(registro.Id, serverId);
                    // Enviado is written right after the server id, on the same success path.
                    this._registroManager.UpdateEstatus(registro.Id, (int)ParcialEstatus.Enviado);
                    RaiseOnIdReceived(serverId);
                    sendResult = true;
                }
                else
                {
                    this._ParcialServerId = -1;
                    sendResult = false;
                }
            }
            catch (Exception)
            {
                // An exception does not set ErrorReported here; ComenzarEnvio sets it when this
                // returns false.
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
