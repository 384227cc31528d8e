using System;
using System.Collections.Generic;

namespace VELRENIA.Clases.FormatoPrecargado
{
	/// <summary>
	/// Answers the server sends ahead for the form of a route element (IdRutaElementoFormato), so
	/// the form opens already filled in.
	/// </summary>
	public class FormatoPrecargado : BaseClase
	{
		#region Properties

		public int IdFormato { get; set; } = -1;

		public int IdRutaElementoFormato { get; set; } = -1;

		public DateTime FechaCreacion { get; set; } = Constantes.DefaultDatetime;

		/// <summary>
		/// The preloaded answers, one per form field.
		/// </summary>
		public List<FormatoPrecargadoElemento> Elementos { get; set; } = new List<FormatoPrecargadoElemento>();

		#endregion Properties
	}
}
