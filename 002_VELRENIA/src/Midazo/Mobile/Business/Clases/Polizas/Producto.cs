using VELRENIA.Clases;

namespace Midazo.Mobile.Business.Clases.Polizas
{
    /// <summary>
    /// A product of the catalog, priced through ProductoPrecio lists.
    /// </summary>
    public class Producto : BaseClase
    {
        public int IdProductoGrupo { get; set; }
        public string Clave { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public string Sku { get; set; }
        public string Referencias { get; set; }
    }
}
