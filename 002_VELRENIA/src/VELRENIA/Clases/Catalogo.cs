namespace VELRENIA.Clases
{
	/// <summary>
	/// A catalog (list of options) downloaded from the server; its entries are CatalogoElemento.
	/// </summary>
	public class Catalogo : BaseClase
	{
		#region Properties

		public string Nombre { get; set; } = string.Empty;

		public string Descripcion { get; set; } = string.Empty;

		#endregion Properties
	}
}
