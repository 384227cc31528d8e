/*
 * Defines IImagenInfo, with settable Location, Path and TipoImagen, and an abstract base class
 * that stores these three values for its subclasses.
 */
namespace Midazo.Mobile.Clases
{
	public interface IImagenInfo
	{
		Location Location { get; set; }
		string Path { get; set; }
		int TipoImagen { get; set; }
	}

	public abstract class ImagenInfo : IImagenInfo
	{
		private int _tipoImagen;
		private string _path = string.Empty;
		/// <summary>
		/// Starts as a new Location, but the three-argument constructor replaces it with whatever
		/// is passed, including null.
		/// </summary>
		private Location _location = new Location();

		public ImagenInfo(string path, Location location, int tipoImagen)
		{
			_path = path;
			_location = location;
			_tipoImagen = tipoImagen;
		}

		public ImagenInfo()
		{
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

		public int TipoImagen
		{
			get { return _tipoImagen; }
			set { _tipoImagen = value; }
		}
	}
}
