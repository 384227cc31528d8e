/*
 * Describes one Encuesta record: integer ids, a name, a short name, a key, a classification name
 * and an integer Filtrado. Strings start empty and integers start at 0.
 */
namespace Midazo.Mobile.Clases.Encuestas
{
	public class Encuesta
	{
		private int _idEncuesta;
		private string _Nombre = string.Empty;
		private int _idClasificacion;
		private string _Clave = string.Empty;
		private string _NombreCorto = string.Empty;
		private int _Filtrado;
		/// <summary>
		/// Stored separately from IdClasificacion, and the class never syncs them. Setting one
		/// leaves the other unchanged.
		/// </summary>
		private string _ClasificacionNombre = string.Empty;

		public string ClasificacionNombre
		{
			get { return _ClasificacionNombre; }
			set { _ClasificacionNombre = value; }
		}

		public string Clave
		{
			get { return _Clave; }
			set { _Clave = value; }
		}

		public int Filtrado
		{
			get { return _Filtrado; }
			set { _Filtrado = value; }
		}

		public int IdClasificacion
		{
			get { return _idClasificacion; }
			set { _idClasificacion = value; }
		}

		public int IdEncuesta
		{
			get { return _idEncuesta; }
			set { _idEncuesta = value; }
		}

		public string Nombre
		{
			get { return _Nombre; }
			set { _Nombre = value; }
		}

		public string NombreCorto
		{
			get { return _NombreCorto; }
			set { _NombreCorto = value; }
		}
	}
}
