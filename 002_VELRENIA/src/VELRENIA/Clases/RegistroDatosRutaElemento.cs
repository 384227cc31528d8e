using VELRENIA.Clases.Rutas;

namespace VELRENIA.Clases
{
	/// <summary>
	/// Links a data record to a route element. Both ids start at -1, meaning not set.
	/// </summary>
	public class RegistroDatosRutaElemento
	{

		/// <summary>
		/// Registro de datos al que está relacionado esta variable.
		/// </summary>
		/// <returns></returns>
		public int IdRegistroDatos {
			get { return _IdRegistroDatos; }
			set { _IdRegistroDatos = value; }
		}
		/// <summary>
		/// Ruta/Elemento.
		/// </summary>
		/// <returns></returns>
		public int IdRutaElemento {
			get { return _IdRutaElemento; }
			set { _IdRutaElemento = value; }
		}
		/// <summary>
		/// Id al registro de datos
		/// </summary>
		private int _IdRegistroDatos = -1;
		/// <summary>
		/// Id a rutaElemento
		/// </summary>
		private int _IdRutaElemento = -1;
	}
}
