/*
 * Holds an Anomalia record: several integer ids, a start date, a description and a Grupos string.
 * All are mutable properties with no validation.
 */
using System;

namespace Midazo.Mobile.Clases.Encuestas
{
	public class Anomalia
	{
		private int _AnomaliaId;
		private int _UnidadOperativaId;
		private int _EquipoId;
		private int _EncuestaId;
		private int _PozoId;
		private int _BajaProblemaId;
		/// <summary>
		/// Starts at DateTime.MinValue because a DateTime cannot be null, so an unset start date
		/// reads as the earliest possible value.
		/// </summary>
		private DateTime _FechaInicio = DateTime.MinValue;
		private string _Descripcion = string.Empty;
		/// <summary>
		/// Kept as one plain string; this class neither splits nor parses it.
		/// </summary>
		private string _Grupos = string.Empty;

		public Anomalia()
		{
		}

		public int AnomaliaId
		{
			get { return _AnomaliaId; }
			set { _AnomaliaId = value; }
		}

		public int BajaProblemaId
		{
			get { return _BajaProblemaId; }
			set { _BajaProblemaId = value; }
		}

		public string Descripcion
		{
			get { return _Descripcion; }
			set { _Descripcion = value; }
		}

		public int EncuestaId
		{
			get { return _EncuestaId; }
			set { _EncuestaId = value; }
		}

		public int EquipoId
		{
			get { return _EquipoId; }
			set { _EquipoId = value; }
		}

		public DateTime FechaInicio
		{
			get { return _FechaInicio; }
			set { _FechaInicio = value; }
		}

		public string Grupos
		{
			get { return _Grupos; }
			set { _Grupos = value; }
		}

		public int PozoId
		{
			get { return _PozoId; }
			set { _PozoId = value; }
		}

		public int UnidadOperativaId
		{
			get { return _UnidadOperativaId; }
			set { _UnidadOperativaId = value; }
		}
	}
}
