namespace VELRENIA.Clases.Formatos
{
	/// <summary>
	/// A template of a form (e.g. for printing what was captured), with its modifiers
	/// (Modificadores) held as a number, as CuentaPlantilla holds them.
	/// </summary>
	public class FormatoPlantilla : BaseClase
	{
		#region Properties

		public string Nombre { get; set; } = string.Empty;

		public string Descripcion { get; set; } = string.Empty;

		public int IdTipo { get; set; }

		public int IdFormato { get; set; } = -1;

		public int Modificadores { get; set; }

		/// <summary>
		/// The template text itself.
		/// </summary>
		public string Plantilla { get; set; } = string.Empty;

		#endregion Properties
	}
}
