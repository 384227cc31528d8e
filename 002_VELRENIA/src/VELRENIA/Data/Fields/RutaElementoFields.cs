/*
 * Names the RutaElemento table and its fields. They cover route, order, scheduled dates, type,
 * address, coordinates, reference, key, weight, colour, fulfilment and plain status, zone, flags
 * and four header fields. RutaElementoLocalFields repeats these names from Id through Zona.
 */
namespace VELRENIA.Data.Fields
{
    class RutaElementoFields
    {
        public const string TableName = "RutaElemento";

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
        public const string Banderas = "Banderas";
        /// <summary>
        /// Encabezado1 to Encabezado4 are four separately named fields, with no indexed form.
        /// </summary>
        public const string Encabezado1 = "Encabezado1";
        public const string Encabezado2 = "Encabezado2";
        public const string Encabezado3 = "Encabezado3";
        public const string Encabezado4 = "Encabezado4";

    }
}
