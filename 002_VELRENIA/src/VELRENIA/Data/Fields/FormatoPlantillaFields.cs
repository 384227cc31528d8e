namespace VELRENIA.Data.Fields
{
    /// <summary>
    /// Column names for form templates.
    /// </summary>
    class FormatoPlantillaFields
    {
        public const string TableName = "FormatoPlantilla";

        public const string Id = "Id";
        public const string Descripcion = "Descripcion";
        public const string Nombre = "Nombre";
        public const string IdTipo = "IdTipo";
        public const string IdFormato = "IdFormato";
        /// <summary>
        /// Nombre de los Modificadores que se encuentran separados por comas, Ej. sadd,sml,med
        /// </summary>
        public const string Modificadores = "Modificadores";
    }
}
