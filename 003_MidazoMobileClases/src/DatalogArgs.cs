/*
 * Carries an address and a port, plus three integer settings, and reports whether the address and
 * port are filled in.
 */
namespace Midazo.Mobile.Clases
{
	public class DatalogArgs
	{
		private int _port;
		private string _ipAddress = string.Empty;
		private int _distancia;
		private int _tiempo;
		private int _tiempoReporte;

		public DatalogArgs()
		{
		}

		public DatalogArgs(string ipAddress, int port)
		{
			_ipAddress = ipAddress;
			_port = port;
		}

		public bool IsValid
		{
			// True only when the port is nonzero and the address differs from the empty default.
			// For example, port 0 or a default-constructed instance gives false.
			get { return _port != 0 && _ipAddress != string.Empty; }
		}

		public int Distancia
		{
			get { return _distancia; }
			set { _distancia = value; }
		}

		public string IpAddress
		{
			get { return _ipAddress; }
			set { _ipAddress = value; }
		}

		public int Port
		{
			get { return _port; }
			set { _port = value; }
		}

		public int Tiempo
		{
			get { return _tiempo; }
			set { _tiempo = value; }
		}

		public int TiempoReporte
		{
			get { return _tiempoReporte; }
			set { _tiempoReporte = value; }
		}
	}
}
