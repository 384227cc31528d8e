namespace VELRENIA.Clases.Rutas
{
    /// <summary>
    /// An address of a company (Empresa). Strings start empty; -1 marks ids that are not set.
    /// An address can hang from another through IdDomicilioPadre.
    /// </summary>
    public class Domicilio : Clases.BaseClase
    {
        #region Properties (20)

        public string Clave { get; set; } = string.Empty;

        public string Nombre { get; set; } = string.Empty;

        public string Observaciones { get; set; } = string.Empty;

        public string Calle { get; set; } = string.Empty;

        public string NumeroExterior { get; set; } = string.Empty;

        public string NumeroInterior { get; set; } = string.Empty;

        public string Colonia { get; set; } = string.Empty;

        public string Entrecalles { get; set; } = string.Empty;

        public string Municipio { get; set; } = string.Empty;

        public string Estado { get; set; } = string.Empty;

        public string Pais { get; set; } = string.Empty;

        public string CodigoPostal { get; set; } = string.Empty;

        public string Zona { get; set; } = string.Empty;

        public string Telefono { get; set; } = string.Empty;

        public int IdTipoDomicilio { get; set; } = -1;

        public int IdDomicilioPadre { get; set; } = -1;

        public int IdEmpresa { get; set; } = -1;

        public double Latitud { get; set; }

        public double Longitud { get; set; }

        /// <summary>
        /// The company the address belongs to, when it has been loaded; null otherwise.
        /// </summary>
        public Empresa Empresa { get; set; }

        #endregion Properties
    }
}
