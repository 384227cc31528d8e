/*
 * Holds one Log entry: a time, Latitud, Longitud, Velocidad, Calidad, a comment capped at 100
 * characters through its setter, and a terminal string.
 */
using System;

namespace Midazo.Mobile.Clases
{
	public class Log
	{
		private DateTime fecha;
		private double latitud;
		private double longitud;
		private double velocidad;
		private double calidad;
		/// <summary>
		/// Unlike most classes here, comentario and terminal have no initializer, so both are null
		/// until set.
		/// </summary>
		private string comentario;
		private string terminal;

		public Log()
		{
		}

		public Log(DateTime fecha, double latitud, double longitud, double velocidad, double calidad, string comentario, string terminal)
		{
			// Assigns the fields directly, so a comment passed here is stored as given, without
			// going through the Comentario setter's 100-character cap.
			this.fecha = fecha;
			this.latitud = latitud;
			this.longitud = longitud;
			this.velocidad = velocidad;
			this.calidad = calidad;
			this.comentario = comentario;
			this.terminal = terminal;
		}


		public DateTime Fecha
		{
			get { return fecha; }
			set { fecha = value; }
		}

		public double Latitud
		{
			get { return latitud; }
			set { latitud = value; }
		}

		public double Longitud
		{
			get { return longitud; }
			set { longitud = value; }
		}

		public double Velocidad
		{
			get { return velocidad; }
			set { velocidad = value; }
		}

		public double Calidad
		{
			get { return calidad; }
			set { calidad = value; }
		}

		public string Comentario
		{
			get { return comentario; }
			set
			{
				// Values longer than 100 characters are cut to their first 100; for example, a
				// 130-character string keeps characters 0 to 99. Assigning null throws, because
				// Length is read first.
				if (value.Length > 100) comentario = value.Substring(0, 100);
				else comentario = value;
			}
		}
		public string Terminal
		{
			get { return terminal; }
			set { terminal = value; }
		}
	}
}
