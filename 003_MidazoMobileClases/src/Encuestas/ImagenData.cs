/*
 * Stores a file path, a date, IdPregunta and IdEncuesta, a Location and an optional byte array.
 * Two constructors fill the path-based fields; Data is only ever set through its property.
 */
using System;

namespace Midazo.Mobile.Clases.Encuestas
{
	public class ImagenData
	{
		private int _idPregunta;
		private int _idEncuesta;
		private DateTime _fecha = DateTime.MinValue;
		private string _path = string.Empty;
		/// <summary>
		/// Has no default. Location is null unless a constructor receives one or the setter assigns
		/// one.
		/// </summary>
		private Location _location;
		/// <summary>
		/// Stays null until set, because no constructor fills it; the path and the bytes are stored
		/// independently.
		/// </summary>
		private byte[] _data;

		public ImagenData()
		{
		}

		/// <summary>
		/// Leaves IdEncuesta at 0 and Data null. Use the five-argument form when IdEncuesta is
		/// known.
		/// </summary>
		public ImagenData(DateTime fecha, int idPregunta, string path, Location location)
		{
			_fecha = fecha;
			_idPregunta = idPregunta;
			_path = path;
			_location = location;
		}

		public ImagenData(DateTime fecha, int idPregunta, int idEncuesta, string path, Location location)
		{
			_fecha = fecha;
			_idPregunta = idPregunta;
			_idEncuesta = idEncuesta;
			_path = path;
			_location = location;
		}

		public byte[] Data
		{
			get { return _data; }
			set { _data = value; }
		}

		public DateTime Fecha
		{
			get { return _fecha; }
			set { _fecha = value; }
		}

		public int IdEncuesta
		{
			get { return _idEncuesta; }
			set { _idEncuesta = value; }
		}

		public int IdPregunta
		{
			get { return _idPregunta; }
			set { _idPregunta = value; }
		}

		public Location Location
		{
			get { return _location; }
			set { _location = value; }
		}

		public string Path
		{
			get { return _path; }
			set { _path = value; }
		}
	}
}
