using System;

namespace VELRENIA.Clases
{
	/// <summary>
	/// The answer side of DisplayElementos (IControlRespuesta): the answer is kept as an option
	/// index, a decimal value, a text and a date. An answer counts as selected once any of them has
	/// been set, until ClearRespuesta.
	/// </summary>
	public partial class DisplayElementos
	{
		#region Fields

		private int _respuesta = -1;
		private decimal _respuestaValor;
		private string _respuestaTexto = string.Empty;
		private DateTime _respuestaFecha = Constantes.DefaultDatetime;
		private bool _isAnswerSelected;

		#endregion Fields

		#region IControlRespuesta Members

		public bool IsAnswerSelected
		{
			get { return _isAnswerSelected; }
		}

		/// <summary>
		/// The chosen option; -1 when there is none.
		/// </summary>
		public int Respuesta
		{
			get { return _respuesta; }
		}

		public decimal RespuestaValor
		{
			get { return _respuestaValor; }
		}

		public string RespuestaTexto
		{
			get { return _respuestaTexto; }
		}

		public DateTime RespuestaFecha
		{
			get { return _respuestaFecha; }
		}

		public void SetRespuesta(int value)
		{
			_respuesta = value;
			_isAnswerSelected = true;
		}

		public void SetRespuestaValor(decimal value)
		{
			_respuestaValor = value;
			_isAnswerSelected = true;
		}

		public void SetText(String value)
		{
			_respuestaTexto = value ?? string.Empty;
			_isAnswerSelected = true;
		}

		public void SetFecha(DateTime fecha)
		{
			_respuestaFecha = fecha;
			_isAnswerSelected = true;
		}

		public void ClearRespuesta()
		{
			_respuesta = -1;
			_respuestaValor = 0;
			_respuestaTexto = string.Empty;
			_respuestaFecha = Constantes.DefaultDatetime;
			_isAnswerSelected = false;
		}

		#endregion
	}
}
