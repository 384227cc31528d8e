/*
 * Pushes rescheduled route elements to the remote data service and reports success, with a timer
 * around the call that aborts the client if the call runs past the timeout.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Midazo.Mobile.Business.WsDatos;
using VELRENIA.Business.Estructuras;
using VELRENIA.Clases.Rutas;

namespace Midazo.Mobile.Business
{
	internal class SyncSchedule : SyncBase
	{
		private WsDatos.WsDatos webservice = null;
		public SyncSchedule(string url)
		{
			webservice = new WsDatos.WsDatos();
			this._urlServicio = url;
			webservice.Url = _urlServicio;
		}

		/// <summary>
		/// Timer callback: aborting the client makes the blocked call throw, so ActualizaEnServidor
		/// returns false.
		/// </summary>
		private void TimeoutHandler (object obj)
		{
			if (webservice != null)
			{
				webservice.Abort ();
			}
		}

		public bool ActualizaEnServidor(List<RutaElemento> listadoAGuardar)
		{
			bool actualizado = false;
			try
			{
				RutaElementoSimpleStruct[] conversor = WsDatosEstructuraManager.Convertir(listadoAGuardar);
				SetTimeOut(200000);
				timer = new Timer(new TimerCallback(TimeoutHandler), null, timeOut, timeOut);
				OperationParameterInfoStructOfInt32 response = webservice.ReagendarRutaElementos(UniqueId, conversor);
				// Stops the timer so it cannot abort the shared client later.
				timer.Dispose();
				// True only for a non-null response whose OpCode equals OperacionCorrecta.
				if (response != null && response.OpCode == (int)OperationCode.OperacionCorrecta)
				{
					actualizado = true;
				}
				else
				{
					actualizado = false;
				}
			}
			catch (Exception)
			{
				timer.Dispose();
				actualizado = false;
			}
			return actualizado;
		}
	}
}
