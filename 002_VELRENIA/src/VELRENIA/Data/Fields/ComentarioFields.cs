/*
 * Holds the Comentario table name and its Id, Encabezado and Texto field names as constants.
 */
namespace VELRENIA.Data.Fields
{
    class ComentarioFields
    {
        public const string TableName = "Comentario";
        public const string Id = "Id";
        public const string Encabezado = "Encabezado";
        public const string Texto = "Texto";
    }
}
