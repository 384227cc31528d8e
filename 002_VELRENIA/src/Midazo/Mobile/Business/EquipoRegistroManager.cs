/*
 * Registers and looks up this device with the equipment web service. Each call sets SyncBase's
 * timeOut and starts a threading timer whose callback aborts the pending request. It then makes
 * the blocking SOAP call and disposes the timer afterwards, so a call that times out surfaces as
 * an exception caught here. ActivarEquipo sends the device details and activation key and stores
 * any returned Equipo in EquipoData. BuscarRegistro fetches the record for the device's serial
 * number, and DeviceInfo must be set before either call.
 */
using System;
using Midazo.Mobile.Business.Estructuras;
using Midazo.Mobile.Business.WsEquipo;
using Midazo.WMobile;
using Midazo.WMobile.Device;
using VELRENIA.Clases;
using System.Linq;
using System.Net;
using System.Threading;
using Android.Util;

namespace Midazo.Mobile.Business
{
    public class EquipoRegistroManager : SyncBase
    {
        Equipo _equipoData;
        DeviceInfo deviceInfo;


        /// <summary>
        /// These timeouts are in seconds and are converted to milliseconds before use.
        /// </summary>
        const int INT_ACTIVARTIMEOUT = 60;
        const int INT_AVAILABLETIMEOUT = 100;
        const int INT_BUSCARTIMEOUT = 60;

        WsEquipo.WsEquipo webservice;
        public EquipoRegistroManager(string url)
        {
            // _urlServicio and timeOut come from SyncBase.
            _urlServicio = url;
            // The proxy is created once and reused, so an Abort from the timer acts on whichever
            // call is in progress.
            webservice = new WsEquipo.WsEquipo();
            webservice.Url = _urlServicio;
        }

        public DeviceInfo DeviceInfo
        {
            get { return deviceInfo; }
            set { deviceInfo = value; }
        }

        public Equipo EquipoData
        {
            get { return _equipoData; }
            set { _equipoData = value; }
        }

        /// <summary>
        /// Returns true when the service call finishes without an exception, even if OpCode reports
        /// failure or no parameters come back. EquipoData changes only on OperacionCorrecta with a
        /// non-empty parameter list. The server's message and code are left in
        /// GlobalCache.ErrorRegistro.
        /// </summary>
        public bool ActivarEquipo(string appVersion, string claveActivacion)
        {
            bool toReturn = false;
            try
            {
                timeOut = INT_ACTIVARTIMEOUT * 1000;
                // Due time and period are both the timeout, so while the call still hangs, the
                // abort repeats every interval until the timer is disposed.
                timer = new System.Threading.Timer(TimeoutHandler, null, timeOut, timeOut);
                Log.Debug("REGISTRO DE EQUIPO", "COMENZANDO REGISTRO DE EQUIPO");
                Log.Debug("REGISTRO DE EQUIPO", "WebSERVICE "+webservice.Url);
                Log.Debug("REGISTRO DE EQUIPO", "IMEI " + deviceInfo.SerialNumber);
                Log.Debug("REGISTRO DE EQUIPO", "IMSI " + deviceInfo.SubscriberID);
                Log.Debug("REGISTRO DE EQUIPO", "Version " + appVersion);
                // Only a mask is logged in place of the activation key.
                Log.Debug("REGISTRO DE EQUIPO", "ClaveActivacion " + (string.IsNullOrEmpty(claveActivacion) ? string.Empty : "****"));
                Log.Debug("REGISTRO DE EQUIPO", "OS TIPO " + deviceInfo.OsVersion);
                Log.Debug("REGISTRO DE EQUIPO", "OS VERSION " + deviceInfo.OsName);
                Log.Debug("REGISTRO DE EQUIPO", "Fabricante " + deviceInfo.Fabricante);
                Log.Debug("REGISTRO DE EQUIPO", "Modelo " + deviceInfo.Modelo);
                Log.Debug("REGISTRO DE EQUIPO", "Sistema Android " + deviceInfo.VersionSistemaOperativo);
                Log.Debug("REGISTRO DE EQUIPO", "Telefono " + deviceInfo.Telefono);
                Log.Debug("REGISTRO DE EQUIPO", "Tipo Sistema Operativo " + deviceInfo.TipoSistemaOperativo);
                OperationParameterInfoStructOfEquipoStruct dataServer =
                    webservice.ActivarEquipo4(deviceInfo.SerialNumber,
                    deviceInfo.SubscriberID,appVersion , claveActivacion,
                    deviceInfo.OsVersion, deviceInfo.OsName, deviceInfo.Fabricante, deviceInfo.Modelo,
                    deviceInfo.VersionSistemaOperativo, deviceInfo.Telefono, deviceInfo.TipoSistemaOperativo);
                
                     

       

                 // Joins the message and the numeric code, e.g. message "X" with OpCode 2 gives "X
                 // 2". A null message clears the error left by an earlier call.
                 if(dataServer.Message != null){
                    GlobalCache.Instance.ErrorRegistro = dataServer.Message + " " + dataServer.OpCode.ToString();
                }
                else
                {
                    GlobalCache.Instance.ErrorRegistro = string.Empty;
                }


                timer.Dispose();
                Log.Debug("REGISTRO DE EQUIPO", "DataServer Message: " + dataServer.Message);
                if (dataServer != null && dataServer.OpCode == (int)OperationCode.OperacionCorrecta)
                {
                    
                    Log.Debug("REGISTRO DE EQUIPO", "dataServer IS NOT NULL && OPERACION CORRECTA");
                    if (dataServer.Parameters != null && dataServer.Parameters.Length != 0)
                    {
                        Log.Debug("REGISTRO DE EQUIPO", "PARAMETERS IS NOT NULL && LENGTH >0");
                        // Only the first structure built from the parameters is kept; an empty
                        // result sets EquipoData to null.
                        _equipoData =
                            EstructurasManager.GeneraEstructura(
                                dataServer.Parameters.ToList()).FirstOrDefault();
                   }

                }
                toReturn = true;
            }
            catch (WebException e)
            {
                timer.Dispose();
                Log.Debug("REGISTRO DE EQUIPO WEB EXCEPTION", e.Message);
            }
            catch (Exception ex)
            {
                timer.Dispose();
                Log.Debug("REGISTRO DE EQUIPO EXCEPTION", ex.Message);
            }
            // Timer.Dispose may be called again without effect, so this runs after the success
            // path and after both catches.
            if (timer != null)
            {
                timer.Dispose();
            }
            Log.Debug("REGISTRO DE EQUIPO", "toReturn: " + toReturn.ToString());
            return toReturn;
        }


        /// <summary>
        /// pdaControl stays null unless the service answers OperacionCorrecta with parameters. The
        /// return value only says whether the call finished without an exception, so true together
        /// with null means no record came back.
        /// </summary>
        public bool BuscarRegistro(out Equipo pdaControl)
        {
            bool toReturn = false;
            pdaControl = null;
            try
            {
                timeOut = INT_BUSCARTIMEOUT * 1000;
                timer = new System.Threading.Timer(TimeoutHandler, null, timeOut, timeOut);
                OperationParameterInfoStructOfEquipoStruct dataServer =
                    webservice.ObtieneEquipo(deviceInfo.SerialNumber);
                timer.Dispose();
                if (dataServer != null && dataServer.OpCode == (int)OperationCode.OperacionCorrecta && dataServer.Parameters != null &&
                    dataServer.Parameters.Length != 0)
                {
                    pdaControl =
                        EstructurasManager.GeneraEstructura(
                            dataServer.Parameters.ToList()).FirstOrDefault();
                    
                }
                toReturn = true;

            }
            catch (WebException)
            {
                timer.Dispose();
            }
            catch (Exception)
            {
                timer.Dispose();
            }
            if (timer != null)
            {
                timer.Dispose();
            }
            return toReturn;
        }

        /// <summary>
        /// Runs on a pool thread. Aborting makes the blocked service call throw, and the caller's
        /// catch turns that into a false result.
        /// </summary>
        private void TimeoutHandler(object obj)
        {

            if (webservice != null)
            {
                webservice.Abort();
            }
        }

        /// <summary>
        /// Asks the service whether it is up. Only a reply of 1 counts as available; any exception,
        /// including an abort on timeout, gives false.
        /// </summary>
        private bool WebServiceAvailable()
        {
            try
            {
                SetTimeOut(INT_AVAILABLETIMEOUT * 1000);
                timer = new System.Threading.Timer(TimeoutHandler, null, timeOut, timeOut);
                int val = webservice.EstaDisponible();
                timer.Dispose();
                if (val == 1)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                timer.Dispose();
                return false;
            }
        }
    }
}
