/*
 * Uploads locally stored GPS records that have not been sent yet to a SOAP web service, one record
 * at a time, and stores the id the server assigns to each accepted record. StartGeneralSync drives
 * the run: it loads the unsent records, and for each one ComenzarEnvio checks that the service is
 * available, converts the record to its wire struct and calls EnviarDatos. Each remote call is
 * guarded by the shared timer field, whose callback aborts the proxy after INT_ENVIOTIMEOUT
 * seconds, so a hung call throws and counts as a failure. Start, progress, per-step status and
 * completion are reported through events, so callers should subscribe before starting.
 */
using System;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using System.Net;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Collections.Generic;
using System.Xml.Schema;
using Newtonsoft.Json;

using Midazo.Mobile.Clases;
using Midazo.Mobile.Business.WsDatos;
using Midazo.WMobile;
using System.Web;
using System.Runtime.ExceptionServices;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using System.Linq;
using VELRENIA.Business.Estructuras;

namespace Midazo.Mobile.Business {
	class SyncBaseEventArgs : EventArgs {
		int _IdLocal;
		int _IdServer;

		public SyncBaseEventArgs() {
		}
	}
	public class SyncFrames : SyncBase {
		private Guid _deviceId = Guid.Empty;
		RegistroGpsManager _manager = new RegistroGpsManager(ConnectionStringManager.GetConnectionString());
		WsDatos.WsDatos webservice;
		string _url = String.Empty;
		public string _LastError = String.Empty;

		/// <summary>
		/// Seconds allowed per remote call. It is multiplied by 1000 because System.Threading.Timer
		/// takes milliseconds, so 100 gives a deadline of 100000 ms.
		/// </summary>
		const int INT_ENVIOTIMEOUT = 100;

		bool _IsSyncCompleto = false;
		public bool IsSyncCompleto { get { return _IsSyncCompleto; } set { _IsSyncCompleto = value; } }

		public SyncFrames(string url, Guid deviceId) {
			_deviceId = deviceId;
			_url = url;
			webservice = new WsDatos.WsDatos();
			webservice.Url = _url;
		}

		string appPath = string.Empty;
		bool errorReported = false;

		public Guid DeviceId {
			get { return _deviceId; }
			set { _deviceId = value; }
		}

		string UniqueId {
			get {
				return _deviceId.ToString();
			}
		}

		public delegate void SyncGeneralProgressEventHandler(object sender, SyncGeneralProgressEventArgs fe);
		public event SyncGeneralProgressEventHandler OnGeneralProgress;

		public delegate void ProgressReported(EstadoEnvio status, Estado estado);
		public event ProgressReported OnProgressReported;

		public delegate void IdReceived(int id);
		public event IdReceived OnIdReceived;

		public delegate void FileProgressReported(int cuenta, int total);
		public event FileProgressReported OnFileProgressReported;

		public delegate void WorkDone();
		public event WorkDone OnWorkDone;

		public event WorkDone OnWorkStart;

		/// <summary>
		/// Takes an object parameter so it can serve as a thread or thread pool callback; the
		/// argument is ignored. An empty device id ends the run at once with OnWorkDone, and
		/// OnWorkStart is not raised.
		/// </summary>
		public void StartGeneralSync(object o) {
			if (_deviceId == Guid.Empty) {
				RaiseOnWorkDone();
				return;
			}
			RaiseOnWorkStart();

			List<RegistroGps> entities = _manager.CargarNoEnviado().ToList();

			if (entities.Count > 0) {
				int max = entities.Count;
				for (int i = 0; i < max; i++) {
					// Leaves the loop once errorReported is set. The flag is cleared after the
					// loop so the next run starts fresh.
					if (errorReported) break;
					ComenzarEnvio(entities[i]);
					RaiseOnGeneralProgress(max, i);
				}
			}
			errorReported = false;
			RaiseOnWorkDone();
		}

		protected void RaiseOnGeneralProgress(int cuenta, int total) {
			SyncGeneralProgressEventHandler handler = OnGeneralProgress;
			if (handler != null) {
				OnGeneralProgress(this, new SyncGeneralProgressEventArgs(cuenta, total));
			}
		}

		protected virtual void RaiseOnProgressReported(EstadoEnvio status, Estado estado) {
			var handler = OnProgressReported;
			if (handler != null) {
				OnProgressReported(status, estado);
			}
		}

		protected virtual void RaiseOnIdReceived(int idReceived) {
			var handler = OnIdReceived;
			if (handler != null) {
				OnIdReceived(idReceived);
			}
		}

		protected virtual void RaiseOnFileProgressReported(int cuenta, int total) {
			var handler = OnFileProgressReported;
			if (handler != null) {
				OnFileProgressReported(cuenta, total);
			}
		}

		protected virtual void RaiseOnWorkDone() {
			var handler = OnWorkDone;
			if (handler != null) {
				OnWorkDone();
			}
		}

		protected virtual void RaiseOnWorkStart() {
			var handler = OnWorkStart;
			if (handler != null) {
				OnWorkStart();
			}
		}

		/// <summary>
		/// Each step raises its own status event. A failed availability check stops before
		/// conversion, and a failed send stops before the final LoadData Ok.
		/// </summary>
		private void ComenzarEnvio(RegistroGps header) {
			if (!WebServiceAvailable()) {
				RaiseOnProgressReported(EstadoEnvio.WebService, Estado.Error);
				return;
			}
			RaiseOnProgressReported(EstadoEnvio.WebService, Estado.Ok);

			RegistroGpsStruct registros = WsDatosEstructuraManager.Convertir(header);
			RaiseOnProgressReported(EstadoEnvio.LoadData, Estado.Ok);

			if (!EnviarDatos(registros, header)) {
				RaiseOnProgressReported(EstadoEnvio.EnvioHeader, Estado.Error);
				return;
			}
			RaiseOnProgressReported(EstadoEnvio.LoadData, Estado.Ok);
		}

		private bool EnviarDatos(RegistroGpsStruct registros, RegistroGps header) {
			bool res = false;
			try {
				timeOut = INT_ENVIOTIMEOUT * 1000;
				// The timer first fires after timeOut ms and then every timeOut ms until it is
				// disposed. Its callback aborts the proxy, so a hung GuardaRegistroGps call throws
				// instead of blocking.
				timer = new System.Threading.Timer(TimeoutHandler, null, timeOut, timeOut);

				var answer = webservice.GuardaRegistroGps(UniqueId, registros);

				timer.Dispose();

				if ((answer != null) && (answer.OpCode == (int)OperationCode.OperacionCorrecta) ) {
					// Stores the ScopeIdentity returned by the server against the local record's
					// Id.
					_manager.UpdateServerId(header.Id, answer.ScopeIdentity);
					return true;
				}
				else
					return false;

			}
			catch (Exception) {
				// Any failure, including an abort from TimeoutHandler, leaves res false, so
				// ComenzarEnvio reports EnvioHeader Error.
				timer.Dispose();
			}
			return res;
		}

		private bool EnviarDatos(RegistroGpsStruct[] registros) {
			bool res = false;
			try {
				timeOut = INT_ENVIOTIMEOUT * 1000;
				timer = new System.Threading.Timer(TimeoutHandler, null, timeOut, timeOut);

				var answer = webservice.GuardaRegistrosGps(UniqueId, registros);

				timer.Dispose();

				if ((answer != null) && (answer.OpCode == (int)OperationCode.OperacionCorrecta)) {
					// The answer carries one id per record in the same order, so
					// answer.Parameters[i] is stored against registros[i].EquipoUid. If the counts
					// differ, nothing is stored and the batch fails.
					if (answer.Parameters.Length == registros.Length) {
						// guardo los ids de server
						for (int i = 0; i < registros.Length; i++)
							_manager.UpdateServerId(registros[i].EquipoUid, answer.Parameters[i]);
						return true;
					}
					else
						return false;
					
				}
				else
					return false;

			}
			catch (Exception) {
				timer.Dispose();
			}
			return res;
		}

		/// <summary>
		/// Runs on a thread pool thread when the timer fires. Abort cancels the request that is in
		/// progress on the proxy.
		/// </summary>
		private void TimeoutHandler(Object obj) {
			if (webservice != null)
				webservice.Abort();
		}

		private bool WebServiceAvailable() {
			bool res = false;
			try {
				SetTimeOut(INT_ENVIOTIMEOUT * 1000);
				timer = new System.Threading.Timer(TimeoutHandler, null, timeOut, timeOut);
				var value = webservice.EstaDisponible();

				timer.Dispose();
				// The service signals availability by returning 1. Any other value, or any
				// exception, counts as unavailable.
				if (value == 1)
					res = true;

				return res;
			}
			catch (System.Net.WebException) {
				timer.Dispose();
				return res;
			}
			catch (Exception) {
				timer.Dispose();
				return res;
			}
		}
	}
}
