namespace VELRENIA.Clases
{
	/// <summary>
	/// One hit of a filtered catalog search: the entry's id and the text shown for it.
	/// </summary>
	public class FiltroCatalogoResultado
	{
		#region Properties

		public int IdCatalogoElemento { get; set; } = -1;

		public string NombreTexto { get; set; } = string.Empty;

		#endregion Properties
	}
}
