using System;

namespace VELRENIA.Clases.FormatoPrecargado
{
	/// <summary>
	/// A catalog entry chosen as the preloaded answer of a field (IdFormatoPrecargadoElemento).
	/// </summary>
	public class FormatoPrecargadoRespuestaCatalogo : BaseClase
	{
		#region Properties

		public int IdCatalogoElemento { get; set; } = -1;

		public int IdFormatoPrecargadoElemento { get; set; } = -1;

		public DateTime FechaCreacion { get; set; } = Constantes.DefaultDatetime;

		#endregion Properties
	}
}
