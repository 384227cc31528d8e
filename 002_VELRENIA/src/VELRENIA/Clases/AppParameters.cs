/*
 * Holds the application's settings: audio and video times, timers, display toggles, a PIN, a
 * report service URL and check-in/check-out rules with GPS enforcement flags and meter limits.
 * Nearly every member is an auto-property that stores whatever it is given; BTPort is the only one
 * that filters its input.
 */
using VELRENIA.Business;

namespace VELRENIA.Clases
{
	public sealed class AppParameters
	{
		/// <summary>
		/// Starts as "COM6:", so BTPort has a value even when nothing assigns it.
		/// </summary>
		private string _BTPort = "COM6:";

		public int AudioTime { get; set; }

		public string BTPort {
			get { return _BTPort; }
			// An empty string is ignored and the previous port is kept. Null is not equal to
			// string.Empty, so null is stored.
			set {
				if (value != string.Empty)
					_BTPort = value;
			}
		}

		public CleanUpOptions CleanUpOptions { get; set; }

		public bool ConfigurarGpsWpl { get; set; }

		public bool DesplegarNumeroPreguntas { get; set; }

		public bool DesplegarProgresoPantallas { get; set; }

		public bool DesplegarSearchBox { get; set; }

		public bool DesplegarTituloPantalla { get; set; }

		public bool EnvioAutomatico { get; set; }

		public bool FormatoRapido { get; set; }

		public int MensajesTimer { get; set; }

		public bool MostrarEnvio { get; set; }

		public bool OcultarCumplimientoRutaElementoFormato { get; set; }

		public bool OcultarRutaElementoVencido { get; set; }

		public bool OrdenarIgnorandoEstatus { get; set; }
		/// <summary>
		/// Default es 500. 200 es bajo, 500 es alto.
		/// Se puede establecer la resolución mas baja que el dispositivo permita (320x240)
		/// </summary>
		public int PhotoResolution { get; set; }

		public string Pin { get; set; }

		public bool PinIsEnabled { get; set; }

		public int RegistroDatosTimer { get; set; }

		public int ScanResolution { get; set; }

		public bool ValidarVencimientoRutaElemento { get; set; }

		public int VideoTime { get; set; }

		public string WsUrlReportes { get; set; }

		public bool CheckInRequired { get; set; }
		public bool CheckOutRequired { get; set; }
		public bool CheckInEnforceGps { get; set; }
		public int CheckInMaxMeters { get; set; }
		public bool CheckOutEnforceGps { get; set; }
		public int CheckOutMaxMeters { get; set; }
	}
}
