/*
 * Fetches the device's reports from the sync web service on a background thread and delivers them
 * to a ReportsResponse callback on the UI thread. The request is keyed by the cached device id,
 * and the service's structures are converted into Reporte objects only when the call succeeds.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Estructuras;
using Midazo.Mobile.Business.WsSincronizacion;
using VELRENIA.ReportesWeb.Link;

namespace VELRENIA.ReportesWeb.Async
{
	public class AsyncGetReportes : AsyncTask
	{
		Context ownContext;
		List<Midazo.Mobile.Business.Clases.Reportes.Reporte> reports = new List<Midazo.Mobile.Business.Clases.Reportes.Reporte> ();
		ReportsResponse channelOut;

		public AsyncGetReportes (Context context, ReportsResponse channelIn)
		{
			this.ownContext = context;
			this.channelOut = channelIn;
		}

		/// <summary>
		/// Returns the service's operation code, or -1 when no response came back; reports is
		/// replaced only on success.
		/// </summary>
		protected override Java.Lang.Object DoInBackground (params Java.Lang.Object[] @params)
		{
			WsSincronizacion query = new WsSincronizacion () { Url = GlobalCache.Instance.SyncServiceUrl };
			OperationParameterInfoStructOfReporteStruct response = query.ObtieneReportes (GlobalCache.Instance.DeviceId.ToString ());

			if (response != null && response.OpCode == (int)OperationCode.OperacionCorrecta) {
				reports = EstructurasManager.GeneraEstructura (response.Parameters).ToList ();
			}

			return response != null ? response.OpCode : -1;
		}

		/// <summary>
		/// Any code other than success, including -1, hands the callback an empty list, so the
		/// callback always receives a list.
		/// </summary>
		protected override void OnPostExecute (Java.Lang.Object result)
		{
			int opCode = (int)result;

			if (opCode == (int)OperationCode.OperacionCorrecta) {
				channelOut.ReportsResult (reports);
				return;
			}

			channelOut.ReportsResult (new List<Midazo.Mobile.Business.Clases.Reportes.Reporte> ());
		}
	}
}
