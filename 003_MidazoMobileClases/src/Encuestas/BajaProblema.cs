/*
 * Holds a BajaProblema record: integer ids, a Location, two text fields and a Guid, all freely
 * settable.
 */
using System;

namespace Midazo.Mobile.Clases.Encuestas
{
	public class BajaProblema
	{
		private int _AutorId;
		private int _BajaProblemaId;
		private int _ProblemaId;
		/// <summary>
		/// Starts as a new Location at 0,0 stamped with the construction time.
		/// </summary>
		private Location _localizacion = new Location();
		private string _Observaciones = string.Empty;
		private string _Supervisor = string.Empty;
		/// <summary>
		/// Stays Guid.Empty until a caller assigns one; nothing here generates a new Guid.
		/// </summary>
		private Guid _UniqueId = Guid.Empty;

		public BajaProblema()
		{
		}

		public int AutorId
		{
			get { return _AutorId; }
			set { _AutorId = value; }
		}

		public int BajaProblemaId
		{
			get { return _BajaProblemaId; }
			set { _BajaProblemaId = value; }
		}

		public Location Localizacion
		{
			get { return _localizacion; }
			set { _localizacion = value; }
		}

		public string Observaciones
		{
			get { return _Observaciones; }
			set { _Observaciones = value; }
		}

		/// <summary>
		/// Backed by the _ProblemaId field, so the property name and the field name differ while
		/// holding one value.
		/// </summary>
		public int AnomaliaId
		{
			get { return _ProblemaId; }
			set { _ProblemaId = value; }
		}

		public string Supervisor
		{
			get { return _Supervisor; }
			set { _Supervisor = value; }
		}

		public Guid UniqueId
		{
			get { return _UniqueId; }
			set { _UniqueId = value; }
		}
	}
}
