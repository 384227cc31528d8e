namespace VELRENIA.Clases.Rutas
{
    /// <summary>
    /// A company (Empresa) read together with one of its addresses, for the lists where a visit is
    /// scheduled. Clave and Nombre are the company's; Id and the other fields are the address's,
    /// so each row of a company with several addresses has its own Id.
    /// </summary>
    public class EmpresaDomicilio : Empresa
    {
        #region Properties (7)

        public string Calle { get; set; } = string.Empty;

        public string NumeroExterior { get; set; } = string.Empty;

        public string NumeroInterior { get; set; } = string.Empty;

        public string Colonia { get; set; } = string.Empty;

        public string Estado { get; set; } = string.Empty;

        public string Zona { get; set; } = string.Empty;

        /// <summary>
        /// The address's phone number (column Telefono of Domicilio).
        /// </summary>
        public string TelefonoDomicilio { get; set; } = string.Empty;

        #endregion Properties
    }
}
