namespace VELRENIA.Data.Fields
{
    /// <summary>
    /// Se mantiene la misma estructura que un registro de datos (GESTIÓN)
    /// </summary>
    public class EventoFields
    {
        /// <summary>
        /// Es un espejo de Gestion
        /// </summary>
        public const string TableName = "Evento";

        /// <summary>
        /// Es un espejo de Gestion
        /// </summary>
        public const string Id = "Id";

        /// <summary>
        /// The status and server-id constants keep Gestion's constant names but map to different
        /// columns. Always use these constants instead of copying Gestion's values.
        /// </summary>
        public const string FechaCreacion = "FechaCreacion";
        public const string FechaReferencia = "FechaReferencia";
        public const string Banderas = "Banderas";
        public const string IdTipo = "IdTipo";
        /// <summary>
        /// The column is "Estatus", not "IdEstatus" as in Gestion.
        /// </summary>
        public const string IdEstatus = "Estatus";
        public const string Observaciones = "Observaciones";
        public const string IdRegistroGps = "IdRegistroGps";       
        public const string UniqueId = "UniqueId";
        /// <summary>
        /// The column is "ServerId", not "IdServer" as in Gestion.
        /// </summary>
        public const string IdServer = "ServerId";

        /// <summary>
        /// Referencia al detalle de la ruta.
        /// Tiene 0 si no se ha vincualdo nada.
        /// </summary>
        public const string IdRutaElementoCuenta = "IdRutaElementoCuenta";
        /// <summary>
        /// El tipo de RUTA elemento en donde pudo haberse almacenado este evento
        /// </summary>
        public const string IdTipoRutaElemento = "IdTipoRutaElemento";       
    }
}
