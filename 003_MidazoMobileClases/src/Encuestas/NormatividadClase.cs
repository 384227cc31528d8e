/*
 * Holds an id, a key and a description. Each setter skips the assignment when the new value equals
 * the current one.
 */
namespace Midazo.Mobile.Clases.Encuestas
{
	public class NormatividadClase
	{
		/// <summary>
		/// Defaults to 0, which Pregunta.HasNormatividad treats as having no entry.
		/// </summary>
		private int _id = 0;
		private string _clave = string.Empty;
		private string _descripcion = string.Empty;

		public NormatividadClase()
		{
		}

		public string Clave
		{
			get { return _clave; }
			set
			{
				// The equality check only avoids a redundant store. With no change notification
				// here, the result is the same as assigning directly.
				if (_clave == value) return;
				_clave = value;
			}
		}

		public string Descripcion
		{
			get { return _descripcion; }
			set
			{
				if (_descripcion == value) return;
				_descripcion = value;
			}
		}

		public int Id
		{
			get { return _id; }
			set
			{
				if (_id == value) return;
				_id = value;
			}
		}
	}
}
