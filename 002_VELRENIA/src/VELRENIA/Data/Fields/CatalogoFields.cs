/*
 * Holds the Catalogo table name and its Id, Nombre and Descripcion field names as constants.
 */
namespace VELRENIA.Data.Fields
{
    class CatalogoFields
    {
        public const string TableName = "Catalogo";

        public const string Id = "Id";
        public const string Nombre = "Nombre";
        public const string Descripcion = "Descripcion";
    }
}
