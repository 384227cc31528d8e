/*
 * Holds two plain data classes. DItem pairs an integer with a timestamp, and it derives from
 * Java.Lang.Object so it can be passed where a Java object is expected. CasetaControl groups
 * integer ids and a Location, with no logic beyond storing its fields.
 */
using System;

namespace Midazo.Mobile.Clases.Control
{
	public class DItem : Java.Lang.Object
	{
		private int _value;
		/// <summary>
		/// Starts at the construction time. The parameterless constructor keeps this value, while
		/// the two-argument constructor overwrites it.
		/// </summary>
		private DateTime _date = DateTime.Now;

		public DItem(int value, DateTime date)
		{
			Date = date;
			Value = value;
		}

		public DItem()
		{
		}

		public int Value
		{
			get { return this._value; }
			set { this._value = value; }
		}

		public DateTime Date
		{
			get { return _date; }
			set { _date = value; }
		}

		public override string ToString()
		{
			// Returns only the date text, formatted by the current culture, so Value never appears
			// in the string form.
			return Date.ToString();
		}
	}

	public class CasetaControl
	{
		private int _casetaControlId, _kilometraje, _OficialAgregado, _OficialId, _VehiculoId;
		/// <summary>
		/// Starts as a new Location at 0,0 stamped with the current time, so Localizacion is not
		/// null after construction unless a caller assigns null.
		/// </summary>
		private Location _localizacion = new Location();
        private string _observaciones = string.Empty;

		public CasetaControl()
		{
		}

		public int casetaControlId
		{
			get { return _casetaControlId; }
			set { _casetaControlId = value; }
		}

		public int Kilometraje
		{
			get { return _kilometraje; }
			set { _kilometraje = value; }
		}

		public Location Localizacion
		{
			get { return _localizacion; }
			set { _localizacion = value; }
		}

		public int OficialAgregado
		{
			get { return _OficialAgregado; }
			set { _OficialAgregado = value; }
		}

		public int OficialId
		{
			get { return _OficialId; }
			set { _OficialId = value; }
		}

		public int VehiculoId
		{
			get { return _VehiculoId; }
			set { _VehiculoId = value; }
		}
	}
}
