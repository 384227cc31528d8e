/*
 * Holds an id, an Encabezado heading and a Texto body. Converting it to a string yields only the
 * heading.
 */
namespace Midazo.Mobile.Clases.Encuestas
{
	public class Comentario
	{
		private int _id;
		private string _texto = string.Empty;
		private string _encabezado = string.Empty;

		public Comentario()
		{
		}

		public string Encabezado
		{
			get { return _encabezado; }
			set { _encabezado = value; }
		}

		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public string Texto
		{
			get { return _texto; }
			set { _texto = value; }
		}

		public override string ToString()
		{
			// Only Encabezado appears in the string form; Texto and Id never do.
			return Encabezado;
		}
	}
}
