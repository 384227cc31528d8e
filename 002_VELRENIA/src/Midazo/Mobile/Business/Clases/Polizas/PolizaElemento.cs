using System;
using VELRENIA.Clases;

namespace Midazo.Mobile.Business.Clases.Polizas
{
    /// <summary>
    /// One line of a Poliza: a product price (ProductoPrecio) with up to three quantities, three
    /// prices and three texts, whose meaning the PolizaTipo names through its aliases.
    /// </summary>
    public class PolizaElemento : BaseClase
    {
        public int IdServer { get; set; }
        public Guid Guid { get; set; }
        public int IdPoliza { get; set; }
        public int IdProductoPrecio { get; set; }
        public int IdRegistroGps { get; set; }
        public double Cantidad1 { get; set; }
        public double Cantidad2 { get; set; }
        public double Cantidad3 { get; set; }
        public double Precio1 { get; set; }
        public double Precio2 { get; set; }
        public double Precio3 { get; set; }
        public string Texto1 { get; set; }
        public string Texto2 { get; set; }
        public string Texto3 { get; set; }
        public string Referencias { get; set; }
        public DateTime FechaCreacionEquipo { get; set; }
        public RegistroGps RegistroGps { get; set; }
        /// <summary>
        /// The product price of the line, when it has been loaded; null otherwise.
        /// </summary>
        public ProductoPrecio ProductoPrecio { get; set; }
    }
}
