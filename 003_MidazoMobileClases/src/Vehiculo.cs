/*
 * Holds VehiculoId, Identificador, Placas and a vehicle type code. The strings start empty and
 * both integers start at 0.
 */
namespace Midazo.Mobile.Clases
{
	public class Vehiculo
	{
		private int _tipoVehiculo;
		private int _vehiculoId;
		private string _identificador = string.Empty;

		private string _placas = string.Empty;

		public Vehiculo()
		{
		}

		public string Identificador
		{
			get { return _identificador; }
			set { _identificador = value; }
		}

		public string Placas
		{
			get { return _placas; }
			set { _placas = value; }
		}

		/// <summary>
		/// Stored as an int rather than the TipoVehiculo enum, so any integer is accepted; the
		/// default 0 matches NoDefinido.
		/// </summary>
		public int TipoVehiculo
		{
			get { return _tipoVehiculo; }
			set { _tipoVehiculo = value; }
		}

		public int VehiculoId
		{
			get { return _vehiculoId; }
			set { _vehiculoId = value; }
		}
	}
}
