/*
 * Holds an Equipo record with an id, a name, several descriptive strings and a UnidadOperativaId.
 * Visita derives from it and inherits all of these properties.
 */
namespace Midazo.Mobile.Clases.Encuestas
{
	public class Equipo
	{
		private int _EquipoId;
		private string _clave = string.Empty;
		private string _calles = string.Empty;
		private string _colonia = string.Empty;
		private string _descripcion = string.Empty;
		private int _UnidadOperativaId;
		private string _Nombre = string.Empty;

		/// <summary>
		/// Sets only the id and the name; every other string stays empty and UnidadOperativaId
		/// stays 0.
		/// </summary>
		public Equipo(int equipoId, string nombre)
		{
			_EquipoId = equipoId;
			_Nombre = nombre;
		}

		/// <summary>
		/// Leaves Nombre empty and EquipoId at 0, for callers that set the properties one by one.
		/// </summary>
		public Equipo()
		{
		}

		public string Calles
		{
			get { return _calles; }
			set { _calles = value; }
		}

		public string Clave
		{
			get { return _clave; }
			set { _clave = value; }
		}

		public string Colonia
		{
			get { return _colonia; }
			set { _colonia = value; }
		}

		public string Descripcion
		{
			get { return _descripcion; }
			set { _descripcion = value; }
		}

		public int EquipoId
		{
			get { return _EquipoId; }
			set { _EquipoId = value; }
		}

		public string Nombre
		{
			get { return _Nombre; }
			set { _Nombre = value; }
		}

		public int UnidadOperativaId
		{
			get { return _UnidadOperativaId; }
			set { _UnidadOperativaId = value; }
		}
	}
}
