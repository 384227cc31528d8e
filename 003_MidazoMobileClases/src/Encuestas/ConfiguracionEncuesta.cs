/*
 * Gathers the values for one ConfiguracionEncuesta: many integer ids, four catalog selections,
 * comment and signature strings, a date, a Guid and a Location. Every member is a plain settable
 * property, so callers fill it one field at a time, and nothing checks that the fields agree with
 * one another.
 */
using System;

namespace Midazo.Mobile.Clases.Encuestas
{
	public class ConfiguracionEncuesta
	{
		/// <summary>
		/// All of these integers start at 0, including ValueAlerta.
		/// </summary>
		private int _asistente, _division, _encuesta, _equipo, _IdProgramacion, _idRemote, _operacion, _perforador, _pozo, _tecnico, _turno, _unidadOperativa, _ValueAlerta;
		/// <summary>
		/// These four start at -1 rather than 0, so an untouched instance can be told apart from
		/// one where 0 was assigned.
		/// </summary>
		private int _CatalogoA = -1, _CatalogoB = -1, _CatalogoC = -1, _CatalogoD = -1;
		private string _comentario = string.Empty, _firma = string.Empty, _NombreFirma = string.Empty;
		/// <summary>
		/// Has no initializer, so Fecha reads as DateTime.MinValue, the default, until it is set.
		/// </summary>
		private DateTime fecha;
		/// <summary>
		/// Stays Guid.Empty until assigned; nothing here creates a Guid.
		/// </summary>
		private Guid _Uid = Guid.Empty;
		/// <summary>
		/// Unlike several other classes here, no Location is created. Location returns null until a
		/// caller assigns one, so readers must handle null.
		/// </summary>
		private Location _location;

		public ConfiguracionEncuesta()
		{
		}

		public int Asistente
		{
			get { return _asistente; }
			set { _asistente = value; }
		}

		public int CatalogoA
		{
			get { return _CatalogoA; }
			set { _CatalogoA = value; }
		}

		public int CatalogoB
		{
			get { return _CatalogoB; }
			set { _CatalogoB = value; }
		}

		public int CatalogoC
		{
			get { return _CatalogoC; }
			set { _CatalogoC = value; }
		}

		public int CatalogoD
		{
			get { return _CatalogoD; }
			set { _CatalogoD = value; }
		}

		public string Comentario
		{
			get { return _comentario; }
			set { _comentario = value; }
		}

		public int Division
		{
			get { return _division; }
			set { _division = value; }
		}

		public int Encuesta
		{
			get { return _encuesta; }
			set { _encuesta = value; }
		}

		public int Equipo
		{
			get { return _equipo; }
			set { _equipo = value; }
		}

		public DateTime Fecha
		{
			get { return fecha; }
			set { fecha = value; }
		}

		public string Firma
		{
			get { return _firma; }
			set { _firma = value; }
		}

		public int IdProgramacion
		{
			get { return _IdProgramacion; }
			set { _IdProgramacion = value; }
		}

		public int IdRemote
		{
			get { return _idRemote; }
			set { _idRemote = value; }
		}

		public Location Location
		{
			get { return _location; }
			set { _location = value; }
		}

		public string NombreFirma
		{
			get { return _NombreFirma; }
			set { _NombreFirma = value; }
		}

		public int Operacion
		{
			get { return _operacion; }
			set { _operacion = value; }
		}

		public int Perforador
		{
			get { return _perforador; }
			set { _perforador = value; }
		}

		public int Pozo
		{
			get { return _pozo; }
			set { _pozo = value; }
		}

		public int Tecnico
		{
			get { return _tecnico; }
			set { _tecnico = value; }
		}

		public int Turno
		{
			get { return _turno; }
			set { _turno = value; }
		}

		public Guid Uid
		{
			get { return _Uid; }
			set { _Uid = value; }
		}

		public int UnidadOperativa
		{
			get { return _unidadOperativa; }
			set { _unidadOperativa = value; }
		}

		public int ValueAlerta
		{
			get { return _ValueAlerta; }
			set { _ValueAlerta = value; }
		}
	}
}
