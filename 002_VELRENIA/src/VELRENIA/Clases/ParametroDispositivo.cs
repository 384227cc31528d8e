/*
 * A text name and value pair for one device parameter, and both start null.
 */
namespace VELRENIA.Clases
{
	public class ParametroDispositivo: BaseClase
	{
		private string _Nombre;

		public string Nombre
		{
			get { return _Nombre; }
			set { _Nombre = value; }
		}
		private string _Valor;

		public string Valor
		{
			get { return _Valor; }
			set { _Valor = value; }
		}

	}
}
