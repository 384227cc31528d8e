/*
 * Sends locally stored Evento records to the WsDatos web service, either one at a time or by
 * looping over everything still pending. ComenzarEnvio runs each send. It checks the service,
 * makes sure the record has a guid and reloads it. It then swaps a local route element id for that
 * element's server id, converts the record to a struct and posts it through EnvioHeader, which
 * stores the returned server id and a new status. Each blocking service call is guarded by the
 * inherited timer, whose callback aborts the request in progress when the timeout elapses. Every
 * failing step sets the inherited ErrorReported flag, which halts StartGeneralSync; Enviar and
 * StartGeneralSync clear it again when they finish.
 */
using System;
using System.Net;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Enums;
using Midazo.WMobile;
using VELRENIA.Clases;
using Midazo.Mobile.Business.WsDatos;
using VELRENIA.Data.Managers;
using VELRENIA.Clases.Rutas;
using VELRENIA.Data;
namespace VELRENIA.Business
{
    /// <summary>
    /// Clase Consumidor WS
    /// </summary>
    public class SyncEvento : SyncBase, IDisposable
    {
        #region variables privadas
        private EventoManager _registroManager;
        private string _appPath = string.Empty;
        /// <summary>
        /// Set to the server id after a successful EnvioHeader and back to -1 after a rejected one;
        /// an exception in EnvioHeader leaves it as it was.
        /// </summary>
        private int _EventoServerId = -1;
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
        /// Constructor de SyncEvento
        /// </summary>
        public SyncEvento(string url, string appPath)
        {
            this._urlServicio = url;
            this._carpetaApp = appPath;
            // The client and the manager are created once here and reused by every send made
            // through this instance.
            webservice = new WsDatos();
            webservice.Url = this._urlServicio;
            this._registroManager = new EventoManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
        }

        /// <summary>
        /// The finalizer passes false, so Dispose(bool) releases nothing from here; the client is
        /// released only when Dispose(bool) is called with true.
        /// </summary>
        ~SyncEvento()
        {
            this.Dispose(false);
        }
        #endregion

        #region métodos Públicos

        public void Stop()
        {
            // Setting ErrorReported makes StartGeneralSync leave its loops at the next check, and
            // aborting the client cuts off a request already in progress.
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
        /// Envia los Eventos propuestas al servidor para su realización, los resultados
        /// se actualizan en la misma base de datos de tmp
        /// </summary>
        /// <returns>Verdadero si se realizó correctamente la operación.</returns>
        public bool ComenzarEnvio(Evento Evento)
        {
            bool sendResult = false;
            // If the service is down or does not answer 1, the send stops before the record is
            // touched.
            if (!this.WebServiceAvailable())
            {
                base.ErrorReported = true;
                base.RaiseOnProgressReported(EstadoEnvio.WebService, Estado.Error);
                return sendResult;
            }
            else 
                base.RaiseOnProgressReported(EstadoEnvio.WebService, Estado.Procesando);

            // Validar Guid
            this.ValidarGuid(Evento);
            // The argument is replaced with the fully loaded copy from the manager. That reloaded
            // object is what the later steps convert, send and update.
            Evento = this._registroManager.LoadTotal(Evento);

            

            // A local route element is sent with its server id instead of its local one. For
            // example, with idRutaElementoCuenta 7 and that element's IdServer 345, the struct
            // carries 345. Ids of 0 or less skip this step.
            if (Evento.idTipoRutaElemento == (int)Midazo.Mobile.Business.Business.Enums.TipoRutaElemento.Local && Evento.idRutaElementoCuenta > 0)
            {
                RutaElementoLocalManager localManager = new RutaElementoLocalManager(ConnectionStringManager.GetConnectionString());
                RutaElementoLocal elementoLocal = localManager.Load(Evento.idRutaElementoCuenta);
                // IdServer -1 means the element has no server id yet, so the event is not sent and
                // the stop is reported as a header error.
                if (elementoLocal.IdServer == -1)
                {
                    ErrorReported = true;
                    RaiseOnProgressReported(EstadoEnvio.EnvioHeader, Estado.Error);

                    return sendResult;
                }

                Evento.idRutaElementoCuenta = elementoLocal.IdServer;
            }

            // Convertir runs after the id swap so that the struct holds the server id.
            var datosGpsStruct = VELRENIA.Business.Estructuras.WsDatosEstructuraManager.Convertir(Evento);
            base.RaiseOnProgressReported(EstadoEnvio.LoadData, Estado.Procesando);

            // Enviar primero el header
            if (!EnvioHeader(datosGpsStruct, Evento))
            {
                // Each failure branch sets ErrorReported before returning false, which is what
                // stops StartGeneralSync at the first record that fails.
                ErrorReported = true;
                base.RaiseOnProgressReported(EstadoEnvio.EnvioHeader, Estado.Error);
                return sendResult;
            }
            else
                base.RaiseOnProgressReported(EstadoEnvio.EnvioHeader, Estado.Procesando);

            // Enviar Archivos y actualizar el estatus
            if (!EnviarArchivos(Evento))
            {
                ErrorReported = true;
                base.RaiseOnProgressReported(EstadoEnvio.EnvioImagenes, Estado.Error);
                return sendResult;
            }
            else
                base.RaiseOnProgressReported(EstadoEnvio.EnvioImagenes, Estado.Procesando);

            ValidaTerminado(Evento);

            sendResult = true;
            return sendResult;
        }


        /// <summary>
        /// Recibe un Evento y llama a ComenzarEnvio.
        /// </summary>
        public void Enviar(Object o)
        {
            // This placeholder is replaced only when o is an Evento. Any other argument causes no
            // send and no events, only the Accion reset below.
            Evento Evento = new Evento();

            if (o is Evento)
            {
                base.RaiseOnWorkStart();
                this.IsGralBusy = false;
                this.IsBusy = true;
                Evento = (Evento)o;
                var sendResult = ComenzarEnvio(Evento);
                // ErrorReported is cleared after the send so that a failure here does not make a
                // later StartGeneralSync stop before its first record.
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
            // The outer loop counts pending records again after each list, so it continues until
            // the count reaches 0 or ErrorReported is set.
            var totalAEnviar = this._registroManager.CuentaPendientesEnvio();
            while (!ErrorReported && totalAEnviar > 0)
            {
                var eventoResult = this._registroManager.LoadNotSync();

                for (int i = 0, count = eventoResult.Count; i < count; i++)
                {
                    if (ErrorReported)
                        break;
                    var eventoResultado = eventoResult[i];
                    ComenzarEnvio(eventoResultado);
                    // Progress is counted per list. A list of 4 reports 1/4 through 4/4, and the
                    // next list starts again at 1.
                    base.RaiseOnGeneralProgress(i + 1, count);
                }
                totalAEnviar = this._registroManager.CuentaPendientesEnvio();
            }
            // The flags are reset whether the loop ended by completion or by error, so a later
            // sync or send is not blocked by them.
            this.ErrorReported = false;
            this.IsGralBusy = false;
            base.RaiseOnWorkDone();
            this.Accion = LogAccion.Unkwown;
        }

        public bool WebServiceAvailable()
        {

            try
            {
                // The timer fires after the interval set above and then again at that same
                // interval. TimeoutHandler aborts the request, so a stalled EstaDisponible call is
                // cut off instead of blocking this thread.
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

        private bool ValidaTerminado(Evento Evento)
        {
            bool sendResult = true;
            return sendResult;
        }

        private bool EnviarArchivos(Evento registro)
        {
            bool sendResult = true;
            return sendResult;
        }
        /// <summary>
        /// Envia la información del Dato para ser guardado en el servidor
        /// </summary>
        /// <returns>Verdadero si no hubieron errores durante la transmisión.</returns>
        private bool EnvioHeader(EventoStruct datos, Evento registro)
        {
            bool sendResult = false;
            try
            {
                SetTimeOut(150000);
                // This timer uses the longer timeout just set. It is disposed right after the call
                // returns so that its periodic callback cannot abort a later request.
                this.timer = new Timer(new TimerCallback(TimeoutHandler), null, this.timeOut, this.timeOut);

                var respHeadSend = webservice.GuardaEvento(this.UniqueId, datos);
                this.timer.Dispose();
                // A null response, or any OpCode other than OperacionCorrecta, counts as a
                // rejection.
                if (respHeadSend != null && respHeadSend.OpCode == (int)OperationCode.OperacionCorrecta)
                {
                    // ScopeIdentity from the response is stored as the record's server id and
                    // passed to RaiseOnIdReceived.
                    int serverId = respHeadSend.ScopeIdentity;
                    this._EventoServerId = serverId;
                    if (registro.idTipoRutaElemento == (int)Midazo.Mobile.Business.Business.Enums.TipoRutaElemento.Local)
                    {
                        // For local route elements, the server id swapped in by ComenzarEnvio is
                        // written back to the stored record.
                        var rutaResult = this._registroManager.UpdateIdRutaElementoCuenta(registro.Id, registro.idRutaElementoCuenta);
                        
                    }
                    this._registroManager.UpdateServerId(registro.Id, serverId);
                    this._registroManager.UpdateEstatus(registro.Id, 2);
                    RaiseOnIdReceived(serverId);
                    sendResult = true;
                }
                else
                {
                    this._EventoServerId = -1;
                    sendResult = false;
                }
            }
            catch (Exception)
            {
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
        /// <summary>
        /// Valida que el Registro tenga un guid y sino le asigna uno, en caso de asignarle guid a un registro
        /// se guarda el guid asignado en la base de datos.
        /// </summary>
        /// <param name="evento">Registro a validar.</param>
        public void ValidarGuid(Evento evento)
        {
            // A record without a guid gets a new one. It is written to the database as well as to
            // the object, so the record keeps this guid in storage.
            if (evento.UniqueId == Guid.Empty)
            {
                evento.UniqueId = Guid.NewGuid();
                this._registroManager.UpdateGuid(evento.Id, evento.UniqueId);

            }
        }
        #endregion
    }
}
