/*
 * A price list with a name, a description and a list of elements, each giving a product's price
 * for a quantity range.
 */
using System.Collections.Generic;
using System.Linq;
using Midazo.Mobile.Business.Clases.Polizas;
using VELRENIA.Clases.Inventarios;

namespace VELRENIA.Clases.Inventarios
{
	/// <summary>
	/// Representa una lista de precios.
	/// </summary>
	public class ListaPrecio : VELRENIA.Clases.BaseClase
	{
		#region Propiedades

		private string _Descripcion = string.Empty;
		public string Descripcion
		{
			get { return _Descripcion; }
			set { _Descripcion = value; }
		}

		private string _Nombre = string.Empty;
		public string Nombre
		{
			get { return _Nombre; }
			set { _Nombre = value; }
		}

		public List<ListaPrecioElemento> elementos;
		#endregion

		/// <summary>
		/// The elementos list must be assigned before this is called. Returns the Precio of the
		/// last entry for the product whose range includes cantidad, inclusive at both ends, and 0
		/// when none match. Example: ranges 1-10 at 5 and 10-20 at 4 with cantidad 10 match both,
		/// and the later one, 4, wins.
		/// </summary>
		public double GetPrecio(double cantidad, Producto producto)
		{
			double precio = 0;
			var elems = elementos.Where(z => z.Producto.Id == producto.Id).ToList();
			if (elems != null)
			{
				foreach (var lpe in elems)
				{
					if (lpe.CantidadMinima <= cantidad && lpe.CantidadMaxima >= cantidad)
					{
						precio = lpe.Precio;
					}
				}
			}
			return precio;
		}



	}

}
