/*
 * Holds one Respuesta in several typed slots (int, decimal, date and string), plus a comment,
 * flags, a Location and image location text. Each typed slot starts at its own fixed default, and
 * the hidden obsolete Value property forwards to RespuestaInt.
 */
using System;

namespace Midazo.Mobile.Clases.Encuestas
{
	public class Respuesta
	{
		private int _evaluacionId;
		private int _Flags;
		private int _idPregunta;
		/// <summary>
		/// Has no default, so Localizacion is null unless the four-argument constructor or the
		/// setter supplies one.
		/// </summary>
		private Location _localizacion;
		private int _respuesta;
		private string _comentario = string.Empty;
		private string _imagenLocalizacion = string.Empty;
		/// <summary>
		/// Passing -1 for all three 32-bit parts sets every bit of the 96-bit integer part; with
		/// the sign flag set and a scale of 0, this equals decimal.MinValue.
		/// </summary>
		private decimal _respuestaDecimal = new Decimal(-1, -1, -1, true, 0);
		/// <summary>
		/// Starts at a fixed date rather than DateTime.MinValue.
		/// </summary>
		private DateTime _respuestaFecha = new DateTime(2000, 1, 1);
		private string _respuestaString = string.Empty;

		public Respuesta(string comentario, int idPregunta, int respuesta, Location localizacion)
		{
			this.Comentario = comentario;
			IdPregunta = idPregunta;
			RespuestaInt = respuesta;
			Localizacion = localizacion;
		}

		/// <summary>
		/// Leaves Comentario empty and Localizacion null.
		/// </summary>
		public Respuesta(int idPregunta, int respuesta)
		{
			IdPregunta = idPregunta;
			RespuestaInt = respuesta;
		}

		public Respuesta()
		{
		}

		public string Comentario
		{
			get { return _comentario; }
			set { _comentario = value; }
		}

		public int EvaluacionId
		{
			get { return _evaluacionId; }
			set { _evaluacionId = value; }
		}

		public int Flags
		{
			get { return _Flags; }
			set { _Flags = value; }
		}

		public int IdPregunta
		{
			get { return _idPregunta; }
			set { _idPregunta = value; }
		}

		public string ImagenLocalizacion
		{
			get { return _imagenLocalizacion; }
			set { _imagenLocalizacion = value; }
		}

		public Location Localizacion
		{
			get { return _localizacion; }
			set { _localizacion = value; }
		}

		public decimal RespuestaDecimal
		{
			get { return _respuestaDecimal; }
			set { _respuestaDecimal = value; }
		}

		public DateTime RespuestaFecha
		{
			get { return _respuestaFecha; }
			set { _respuestaFecha = value; }
		}

		public int RespuestaInt
		{
			get { return _respuesta; }
			set { _respuesta = value; }
		}

		public string RespuestaString
		{
			get { return _respuestaString; }
			set { _respuestaString = value; }
		}

		/// <summary>
		/// Use RespuestaInt instead.
		/// </summary>
		[Obsolete("Use RespuestaInt instead.")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public int Value
		{
			// Reads and writes the same field as RespuestaInt, so the two always hold one value.
			get { return RespuestaInt; }
			set { RespuestaInt = value; }
		}
	}
}
