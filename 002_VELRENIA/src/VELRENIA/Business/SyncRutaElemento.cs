/*
 * Uploads locally stored RutaElementoLocal records and their format rows to the WsDatos web
 * service, either singly through Enviar or in batches through StartGeneralSync, and both paths end
 * in ComenzarEnvio. That method probes the service, reloads the record, converts it and passes it
 * to EnvioHeader. EnvioHeader saves the element, then sends each format row attached to it,
 * stamped with the element's new server id. The local element is given its server id only after
 * all of its rows are accepted. A shared timer aborts any request that runs too long, and
 * ErrorReported, set by a failed stage or by Stop, ends a running batch.
 */
using Midazo.WMobile;
using System;
using System.Collections.Generic;
using VELRENIA.Data.Managers;
using VELRENIA.Clases.Rutas;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.WsDatos;
using System.Threading;
using Midazo.Mobile.Business.Enums;
using System.Net;
using Midazo.Mobile.Business.Clases.Polizas;
using VELRENIA.Business.Estructuras;

namespace VELRENIA.Business
{
	public class SyncRutaElemento : SyncBase, IDisposable
	{
        RutaElementoLocalManager _registroManager;
        RutaElementoFormatoLocalManager _rutaElementoFormatoManager;
		private WsDatos webservice;
        private LogAccion accion;
        private string _appPath = string.Empty;
        /// <summary>
        /// Server id of the element from the last complete save, -1 after a failed one.
        /// </summary>
        private int _RutaElementoServerId = -1;

        public SyncRutaElemento(string url, string appPath)
        {
            this._urlServicio = url;
            this._carpetaApp = appPath;
            webservice = new WsDatos();
            webservice.Url = _urlServicio;
            _registroManager = new RutaElementoLocalManager(ConnectionStringManager.GetConnectionString());
            _rutaElementoFormatoManager = new RutaElementoFormatoLocalManager(ConnectionStringManager.GetConnectionString());
        }
        /// <summary>
        /// Sets ErrorReported first so StartGeneralSync breaks at its next check. It then aborts
        /// the current request and disposes the timer so its callback stops firing.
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

        ~SyncRutaElemento()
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
        /// Input other than RutaElementoLocal is ignored apart from resetting Accion. ErrorReported
        /// is cleared after the send so one failed upload does not stop a later batch.
        /// </summary>
        public void Enviar(object o)
        {
            RutaElementoLocal task = new RutaElementoLocal();

            if (o is RutaElementoLocal)
            {
                this.RaiseOnWorkStart();

                this.IsGralBusy = false;
                this.IsBusy = true;
                task = (RutaElementoLocal)o;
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
      
		/// <summary>
		/// Loops until the pending count is zero or ErrorReported is set. Since ComenzarEnvio sets
		/// that flag on any failed stage, the first failing element ends the batch. Each pass
		/// re-reads the list and reports progress as a position within that pass, e.g. 1/3, 2/3,
		/// 3/3.
		/// </summary>
		public override void StartGeneralSync(object state)
		{
            this.RaiseOnWorkStart();
            IsGralBusy = true;
            int numPendientes = _registroManager.NumeroRutaElementosPendientes();
            while (!ErrorReported && numPendientes > 0)
            {
                List<RutaElementoLocal> lista = _registroManager.RutaElementosPendientes();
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
                numPendientes = _registroManager.NumeroRutaElementosPendientes();
            }
            ErrorReported = false;
            IsGralBusy = false;
            this.RaiseOnWorkDone();
            this.Accion = LogAccion.Unkwown;
		}

        /// <summary>
        /// Returns true only when the probe, the header save (including all format rows) and the
        /// file step all succeed. It raises an Ok or Error progress report for each stage and sets
        /// ErrorReported on the first failure.
        /// </summary>
        public bool ComenzarEnvio(RutaElementoLocal Evento)
        {

            bool Resultado = false;

            if (!WebServiceAvailable())
            {
                this.ErrorReported = true;
                this.RaiseOnProgressReported(Midazo.Mobile.Business.EstadoEnvio.WebService, Midazo.WMobile.Estado.Error);
                return Resultado;
            }

            this.RaiseOnProgressReported(Midazo.Mobile.Business.EstadoEnvio.WebService, Midazo.WMobile.Estado.Ok);
            // The caller's object is replaced by the reloaded record so the conversion uses stored
            // data.
            Evento = _registroManager.Load(Evento);
            RutaElementoStruct datos = WsDatosEstructuraManager.Convertir(Evento);
            this.RaiseOnProgressReported(Midazo.Mobile.Business.EstadoEnvio.LoadData, Midazo.WMobile.Estado.Ok);

            if (!this.EnvioHeader(datos, Evento))
            {
                this.ErrorReported = true;
                this.RaiseOnProgressReported(Midazo.Mobile.Business.EstadoEnvio.EnvioHeader, Midazo.WMobile.Estado.Error);
                return Resultado;
            }
            this.RaiseOnProgressReported(Midazo.Mobile.Business.EstadoEnvio.EnvioHeader, Midazo.WMobile.Estado.Ok);

            // EnviarArchivos and ValidaTerminado return true without doing any work, so these two
            // steps never fail.
            if (!this.EnviarArchivos(Evento))
            {
                this.ErrorReported = true;
                this.RaiseOnProgressReported(Midazo.Mobile.Business.EstadoEnvio.EnvioImagenes, Midazo.WMobile.Estado.Error);
                return Resultado;
            }
            this.RaiseOnProgressReported(Midazo.Mobile.Business.EstadoEnvio.EnvioImagenes, Midazo.WMobile.Estado.Ok);

            ValidaTerminado(Evento);

            Resultado = true;
            return Resultado;
        }

        /// <summary>
        /// Only a reply of exactly 1 counts as available. An exception here does not set
        /// ErrorReported itself, but ComenzarEnvio sets it when this returns false.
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
                timer.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Saves the element with GuardaRutaElemento; on OperacionCorrecta it loads the element's
        /// format rows by local id and sends them with the returned ScopeIdentity. The local server
        /// id is written and the id event raised only if every row succeeds. If a row fails, the
        /// element gets no local server id even though the server accepted it.
        /// </summary>
        private bool EnvioHeader(RutaElementoStruct datos, RutaElementoLocal registro)
        {
            bool Resultado = false;
            try
            {
                this.SetTimeOut(150000);
                timer = new Timer(TimeoutHandler, null, timeOut, timeOut);
                OperationParameterInfoStructOfRutaElementoStruct dataServer = webservice.GuardaRutaElemento(UniqueId, datos);//Guardar el dato en el server
                timer.Dispose();

                if (dataServer != null && dataServer.OpCode == (int)OperationCode.OperacionCorrecta)
                {
                    // Wrapped in an array because LoadByRutaElementoId takes a set of ids.
                    List<RutaElementoFormatoLocal> lista = _rutaElementoFormatoManager.LoadByRutaElementoId(new int[] { registro.Id });
                    int id = dataServer.ScopeIdentity;

                    if (EnvioFormato(lista, id))
                    {
                        _RutaElementoServerId = id;
                        _registroManager.UpdateServerId(registro.Id, _RutaElementoServerId);
                        this.RaiseOnIdReceived(id);
                        Resultado = true;
                    }
                    else
                    {
                        _RutaElementoServerId = -1;
                        Resultado = false;
                    }
                }
                else
                {
                    _RutaElementoServerId = -1;
                    Resultado = false;
                }
            }
            catch (Exception)
            {
                timer.Dispose();
                Resultado = false;
            }

            return Resultado;
        }

        /// <summary>
        /// Sends rows in list order and stops at the first rejected or failing one, returning
        /// false; an empty list returns true. Each row is marked Estatus 1 and re-pointed to the
        /// element's server id before conversion. Example: with three rows and the second rejected,
        /// the first keeps its new server id, the third is never sent, and the result is false.
        /// </summary>
        private bool EnvioFormato(List<RutaElementoFormatoLocal> lista, int idServerRutaElemento)
        {
            bool estado_ok = true;
            int total = lista.Count;
            for (int i = 0; i < total & estado_ok; i++)
            {
                RutaElementoFormatoLocal elemento = lista[i];
                elemento.Estatus = 1;
                elemento.IdRutaElemento = idServerRutaElemento;
                RutaElementoFormatoStruct datos = WsDatosEstructuraManager.Convertir(elemento);
                try
                {
                    this.SetTimeOut(150000);
                    timer = new Timer(TimeoutHandler, null, timeOut, timeOut);
                    // Each row gets its own timer, disposed after the reply so it cannot abort the
                    // next row's request.
                    OperationParameterInfoStructOfRutaElementoFormatoStruct dataServer = webservice.GuardaRutaElementoFormato(UniqueId, datos);//Guardar el dato en el server
                    timer.Dispose();

                    if (dataServer != null && dataServer.OpCode == (int)OperationCode.OperacionCorrecta)
                    {
                        int id = dataServer.ScopeIdentity;
                        _rutaElementoFormatoManager.UpdateServerId(elemento.Id, id);
                        estado_ok = true;
                    }
                    else
                    {
                        estado_ok = false;
                    }
                }
                catch (Exception)
                {
                    if (timer != null)
                        timer.Dispose();
                    estado_ok = false;
                }
            }
            return estado_ok;
        }



        /// <summary>
        /// Timer callback that aborts the in-flight request, enforcing the timeouts set around each
        /// remote call.
        /// </summary>
        private void TimeoutHandler(object obj)
        {
            if (webservice != null)
                webservice.Abort();
        }

        private bool ValidaTerminado(RutaElementoLocal Evento)
        {
            bool Resultado = true;
            return Resultado;
        }

        private bool EnviarArchivos(RutaElementoLocal registro)
        {
            bool Resultado = true;
            return Resultado;
        }

        #endregion
    }
}
