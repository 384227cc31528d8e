/*
 * Stores one Personal record as mutable properties. The strings start empty rather than null, and
 * the date starts at DateTime.MinValue.
 */
using System;

namespace Midazo.Mobile.Clases.Control
{
	public class Personal
	{
		private int _personaId;
		private string _nombre = string.Empty;
		private string _numeroOficial = string.Empty;
		private string _nomina = string.Empty;
		private string _licencia = string.Empty;
		/// <summary>
		/// Starts at DateTime.MinValue because a DateTime cannot be null, so a default-constructed
		/// instance reports the earliest possible date.
		/// </summary>
		private DateTime _fechaVencimiento = DateTime.MinValue;

		public Personal()
		{
		}

		public DateTime FechaVencimiento
		{
			get { return _fechaVencimiento; }
			set { _fechaVencimiento = value; }
		}

		public string Licencia
		{
			get { return _licencia; }
			set { _licencia = value; }
		}

		public string Nombre
		{
			get { return _nombre; }
			set { _nombre = value; }
		}

		public string Nomina
		{
			get { return _nomina; }
			set { _nomina = value; }
		}

		public string NumeroOficial
		{
			get { return _numeroOficial; }
			set { _numeroOficial = value; }
		}

		public int PersonaId
		{
			get { return _personaId; }
			set { _personaId = value; }
		}

		public override string ToString()
		{
			// Returns only Nombre, so any string conversion of the record shows the name alone.
			return Nombre;
		}
	}
}
