/*
 * Pairs a Nombre string, which starts empty, with the integer TipoCuestionario, which starts at 0.
 * Both are freely settable and unchecked.
 */
namespace Midazo.Mobile.Clases.Encuestas
{
	/// <summary>
	/// Clasificaciones
	/// </summary>
	public class Clasificacion
	{
		private int _tipoCuestionario;
		private string _nombre = string.Empty;

		public Clasificacion()
		{
		}

		public string Nombre
		{
			get { return _nombre; }
			set { _nombre = value; }
		}

		public int TipoCuestionario
		{
			get { return _tipoCuestionario; }
			set { _tipoCuestionario = value; }
		}
	}
}
