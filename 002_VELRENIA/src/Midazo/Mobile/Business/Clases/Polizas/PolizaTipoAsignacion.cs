using VELRENIA.Clases;

namespace Midazo.Mobile.Business.Clases.Polizas
{
    /// <summary>
    /// Makes a PolizaTipo available for a company, a route or a route element.
    /// </summary>
    public class PolizaTipoAsignacion : BaseClase
    {
        public int IdPolizaTipo { get; set; }
        public int IdEmpresa { get; set; }
        public int IdRuta { get; set; }
        public int IdRutaElemento { get; set; }
    }
}
