/*
 * A message with text, a type, a status and a creation date that starts at
 * Constantes.DefaultDatetime, not the current time.
 */
using System;

namespace VELRENIA.Clases.Mensajes
{
	public class Mensaje : BaseClase
	{
		/// <summary>
		/// Separate from the Estatus inherited from BaseClase, which keeps its own value.
		/// </summary>
		private MensajeEstatus _estatusMensaje;
		private MensajeTipo tipo;
		private string _texto = string.Empty;
		private DateTime _fechaCreacion = Constantes.DefaultDatetime;

		public MensajeEstatus EstatusMensaje
		{
			get { return _estatusMensaje; }
			set { _estatusMensaje = value; }
		}

		public DateTime FechaCreacion
		{
			get { return _fechaCreacion; }
			set { _fechaCreacion = value; }
		}

		public string Texto
		{
			get { return _texto; }
			set { _texto = value; }
		}

		public MensajeTipo Tipo
		{
			get { return tipo; }
			set { tipo = value; }
		}
	}
}
