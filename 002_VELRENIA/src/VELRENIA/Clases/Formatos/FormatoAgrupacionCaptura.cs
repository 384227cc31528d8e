namespace VELRENIA.Clases.Formatos
{
	/// <summary>
	/// A capture group (section) of a form; Orden gives its position within the form.
	/// </summary>
	public class FormatoAgrupacionCaptura : BaseClase
	{
		#region Properties

		public string Nombre { get; set; } = string.Empty;

		public string Descripcion { get; set; } = string.Empty;

		public int IdFormato { get; set; } = -1;

		public int Orden { get; set; }

		#endregion Properties
	}
}
