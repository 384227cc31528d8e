/*
 * Names the RutaElementoLocal table. Its fields repeat RutaElementoFields from Id through Zona
 * with the same values, leave out Banderas and the Encabezado fields, and add a creation date,
 * GuidId, IdServer and IdRutaElementoOriginal.
 */
namespace VELRENIA.Data.Fields
{
    class RutaElementoLocalFields
    {
        public const string TableName = "RutaElementoLocal";

        public const string Id = "Id";
        public const string IdRuta = "IdRuta";
        public const string Orden = "Orden";
        public const string FechaProgramada = "FechaProgramada";
        public const string IdTipo = "IdTipo";
        public const string IdDomicilio = "IdDomicilio";
        public const string Latitud = "Latitud";
        public const string Longitud = "Longitud";
        public const string Referencia = "Referencia";
        public const string Observaciones = "Observaciones";
        public const string Clave = "Clave";
        public const string Peso = "Peso";
        public const string IdColor = "IdColor";
        public const string EstatusCumplimiento = "EstatusCumplimiento";
        public const string Estatus = "Estatus";
        public const string FechaProgramadaFinal = "FechaProgramadaFinal";
        public const string Zona = "Zona";
        /// <summary>
        /// The constant is named FechaCreacionEquipo, but its value is FechaCreacionEnEquipo, so
        /// the field name is only right when taken from this constant.
        /// </summary>
        public const string FechaCreacionEquipo = "FechaCreacionEnEquipo";
        public const string GuidId = "GuidId";
        /// <summary>
        /// En este campo se guardará el ID del detalle tal cual lo genére la sincronización inicial
        /// </summary>
        public const string IdServer = "IdServer";

        /// <summary>
        /// IdRutaElementoOriginal is a field separate from IdServer, so a row can hold both values.
        /// </summary>
        public const string IdRutaElementoOriginal = "IdRutaElementoOriginal";
    }
}
