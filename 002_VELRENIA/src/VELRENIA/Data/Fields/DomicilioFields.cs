/*
 * Names the Domicilio table and its fields. They cover the address parts, Telefono,
 * IdTipoDomicilio, coordinates, CodigoPostal and Zona, plus IdEmpresa and IdDomicilioPadre.
 */
namespace VELRENIA.Data.Fields
{
    class DomicilioFields
    {
        public const string TableName = "Domicilio";
        public const string Id = "Id";
        public const string Clave = "Clave";
        public const string Observaciones = "Observaciones";
        public const string Calle = "Calle";
        public const string Nombre = "Nombre";
        public const string NumeroExterior = "NumeroExterior";
        public const string NumeroInterior = "NumeroInterior";
        public const string Colonia = "Colonia";
        public const string Entrecalles = "Entrecalles";
        public const string Municipio = "Municipio";
        public const string Estado = "Estado";
        public const string Pais = "Pais";
        public const string IdEmpresa = "IdEmpresa";
        /// <summary>
        /// IdDomicilioPadre names a field that refers back to this same table by its name, as
        /// IdCatalogoElementoPadre does for CatalogoElemento.
        /// </summary>
        public const string IdDomicilioPadre = "IdDomicilioPadre";
        public const string Telefono = "Telefono";
        public const string IdTipoDomicilio = "IdTipoDomicilio";
        /// <summary>
        /// Latitud and Longitud have the same values as the coordinate fields in RutaElementoFields
        /// and RegistroGpsFields.
        /// </summary>
        public const string Latitud = "Latitud";
        public const string Longitud = "Longitud";
        public const string CodigoPostal = "CodigoPostal";
        public const string Zona = "Zona";
    }
}
