/*
 * Holds Latitud, Longitud and Fecha. The constructors chain so that omitted coordinates become 0
 * and an omitted time becomes DateTime.Now.
 */
using System;

namespace Midazo.Mobile.Clases
{
	public class Location
	{
		private double _latitud;
		private double _longitud;

		/// <summary>
		/// Every constructor overwrites this initializer, because they all chain to the
		/// three-argument constructor.
		/// </summary>
		private DateTime _fecha = DateTime.Now;

		public Location() : this(0, 0)
		{
		}

		public Location(double latitud, double longitud)
			: this(latitud, longitud, DateTime.Now)
		{
		}

		public Location(double latitud, double longitud, DateTime fecha)
		{
			_latitud = latitud;
			_longitud = longitud;
			_fecha = fecha;
		}

		public DateTime Fecha
		{
			get { return _fecha; }
			set { _fecha = value; }
		}

		public double Latitud
		{
			get { return _latitud; }
			set { _latitud = value; }
		}

		public double Longitud
		{
			get { return _longitud; }
			set { _longitud = value; }
		}
	}
}
