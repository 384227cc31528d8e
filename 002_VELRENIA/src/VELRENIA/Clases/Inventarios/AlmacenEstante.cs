/*
 * Models a shelf inside an Almacen, with text coordinates, a type, a name and a sort order, linked
 * to its Almacen either by reference or by id.
 */
namespace VELRENIA.Clases.Inventarios
{
	/// <summary>
	/// Representa un estante en un almacén o sucursal en el que se están
	/// ubicando productos.
	/// </summary>
  public class AlmacenEstante : BaseClase
  {
    public AlmacenEstante()
    {

    }
		private string _CoordX = string.Empty;
		public string CoordX
		{
			get { return _CoordX; }
			set { _CoordX = value; }
		}

		private string _CoodY = string.Empty;
		public string CoordY
		{
			get { return _CoodY; }
			set { _CoodY = value; }
		}

		private int _IdTipo;
		public int IdTipo
		{
			get { return _IdTipo; }
			set { _IdTipo = value; }
		}
		/// <summary>
		/// Reads -1 when no Almacen is linked. The setter acts only when no Almacen is linked: it
		/// creates a placeholder Almacen carrying just that Id. Once an Almacen is linked,
		/// assigning IdAlmacen does nothing.
		/// </summary>
		public int IdAlmacen
		{
			get 
			{
				if (_almacen != null)
				{
					return _almacen.Id;
				}
				return -1;
			}
			set 
			{
				if (_almacen==null)
				{
					_almacen = new Almacen() { Id = value };
				}
			}
		}
		private Almacen _almacen;

		public Almacen Almacen
		{
			get { return _almacen; }
			set { _almacen = value; }
		}

		private string _Nombre = string.Empty;
		public string Nombre
		{
			get { return _Nombre; }
			set { _Nombre = value; }
		}

		private int _Orden;
		public int Orden
		{
			get { return _Orden; }
			set { _Orden = value; }
		}
  }
}
