using Midazo.Mobile.Business.Clases.Polizas;

namespace VELRENIA.Clases.Inventarios
{
	/// <summary>
	/// One price of a ListaPrecio: the price of Producto for quantities from CantidadMinima to
	/// CantidadMaxima, both included.
	/// </summary>
	public class ListaPrecioElemento : VELRENIA.Clases.BaseClase
	{
		#region Propiedades

		public Producto Producto { get; set; }

		public double CantidadMinima { get; set; }

		public double CantidadMaxima { get; set; }

		public double Precio { get; set; }

		#endregion
	}
}
