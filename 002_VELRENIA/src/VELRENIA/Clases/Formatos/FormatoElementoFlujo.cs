namespace VELRENIA.Clases.Formatos
{
	/// <summary>
	/// A flow rule of a form: when question IdFormatoElemento is answered with option IdRespuesta,
	/// the Accion is applied to question IdFormatoElementoAccion.
	/// </summary>
	public class FormatoElementoFlujo : BaseClase
	{
		#region Properties

		/// <summary>
		/// The question whose answer triggers the rule.
		/// </summary>
		public int IdFormatoElemento { get; set; } = -1;

		/// <summary>
		/// The answer option (catalog entry) that triggers the rule.
		/// </summary>
		public int IdRespuesta { get; set; } = -1;

		/// <summary>
		/// The question the action is applied to.
		/// </summary>
		public int IdFormatoElementoAccion { get; set; } = -1;

		public Accion Accion { get; set; } = Accion.Nada;

		#endregion Properties
	}
}
