/*
 * Holds the same table name and field values as ComentarioFields, under a different class name.
 */
namespace VELRENIA.Data.Fields
{
    class CometarioFields
    {
        public const string TableName = "Comentario";
        public const string Id = "Id";
        public const string Encabezado = "Encabezado";
        public const string Texto = "Texto";
    }
}
