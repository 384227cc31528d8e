using System;
using System.Collections.Generic;

namespace VELRENIA.Clases.FormatoPrecargado
{
	/// <summary>
	/// The preloaded answer of one form field (IdFormatoElemento), in the same value columns a
	/// captured answer (RegistroDatosElemento) has.
	/// </summary>
	public class FormatoPrecargadoElemento : BaseClase
	{
		#region Properties

		public int IdFormatoPrecargado { get; set; } = -1;

		public int IdFormatoElemento { get; set; } = -1;

		public double ValorNumerico { get; set; }

		public string ValorString { get; set; } = string.Empty;

		public DateTime ValorFecha { get; set; } = Constantes.DefaultDatetime;

		public int ValorRespuesta { get; set; }

		public DateTime FechaCreacion { get; set; } = Constantes.DefaultDatetime;

		/// <summary>
		/// The catalog entries chosen as the answer, for catalog fields.
		/// </summary>
		public List<FormatoPrecargadoRespuestaCatalogo> RespuestaCatalogos { get; set; } = new List<FormatoPrecargadoRespuestaCatalogo>();

		#endregion Properties
	}
}
