/*
 * The table name constant is CatalogoBanco, which differs from the class name; the fields are Id,
 * Clave and Nombre.
 */
namespace VELRENIA.Data.Fields.Cobranza
{
    class BancoFields
    {
        public const string TableName = "CatalogoBanco";
        public const string Id = "Id";
        public const string Clave = "Clave";
        public const string Nombre = "Nombre";
    }
}
