namespace VELRENIA.Clases
{
	/// <summary>
	/// A comment: a heading and a body, both starting empty.
	/// </summary>
	public class Comentario : BaseClase
	{
		private string _Encabezado = string.Empty;
		/// <summary>
		/// Encabezado o Título del comentario.
		/// </summary>
		/// <returns></returns>
		public string Encabezado
		{
			get { return _Encabezado; }
			set { _Encabezado = value; }
		}

		private string _Texto = string.Empty;
		/// <summary>
		/// Texto con el contenido del comentario.
		/// </summary>
		/// <returns></returns>
		public string Texto
		{
			get { return _Texto; }
			set { _Texto = value; }
		}


	}
}
