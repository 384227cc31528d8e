using System.Text;
using VELRENIA.Clases;
using Midazo.Mobile.Business.Business.Enums;

namespace Midazo.Mobile.Business.Clases.Polizas
{
    /// <summary>
    /// A product in a price list, with the default quantities, prices and texts a new PolizaElemento
    /// takes. Orden is its place in the list.
    /// </summary>
    public class ProductoPrecio : BaseClase
    {
        public int IdProductoPrecioLista { get; set; }
        public int IdProducto { get; set; }
        public double Precio1Default { get; set; }
        public double Precio2Default { get; set; }
        public double Precio3Default { get; set; }
        public double Cantidad1Default { get; set; }
        public double Cantidad2Default { get; set; }
        public double Cantidad3Default { get; set; }
        public string Texto1Default { get; set; }
        public string Texto2Default { get; set; }
        public string Texto3Default { get; set; }
        public string Referencias { get; set; }
        public int Orden { get; set; }

        /// <summary>
        /// The product, when it has been loaded; null otherwise.
        /// </summary>
        public Producto Producto { get; set; }

        /// <summary>
        /// How many units the user has picked to add to the Poliza; screen state, not stored.
        /// </summary>
        public int CantidadAgregar { get; set; }

        /// <summary>
        /// The product's name as a list shows it for a PolizaTipo: "Clave - Nombre" with
        /// MostrarClave, " (Sku)" after it with MostrarSku, and the price's Referencias after that
        /// with MostrarRefsProductoPrecio. Empty parts are skipped.
        /// </summary>
        public string GetDisplayName(PolizaFlags flags)
        {
            var nombre = new StringBuilder();
            if (Producto != null)
            {
                if (flags.HasFlag(PolizaFlags.MostrarClave) && !string.IsNullOrEmpty(Producto.Clave))
                    nombre.Append(Producto.Clave).Append(" - ");
                nombre.Append(Producto.Nombre ?? string.Empty);
                if (flags.HasFlag(PolizaFlags.MostrarSku) && !string.IsNullOrEmpty(Producto.Sku))
                    nombre.Append(" (").Append(Producto.Sku).Append(")");
            }
            if (flags.HasFlag(PolizaFlags.MostrarRefsProductoPrecio) && !string.IsNullOrEmpty(Referencias))
            {
                if (nombre.Length > 0)
                    nombre.Append(" ");
                nombre.Append(Referencias);
            }
            return nombre.ToString();
        }
    }
}
