/*
 * Names the FormatoElementoComentario table, whose fields pair an IdComentario with an
 * IdFormatoElemento.
 */
namespace VELRENIA.Data.Fields
{
    class FormatoElementoComentarioFields
    {
        public const string TableName = "FormatoElementoComentario";

        public const string Id = "Id";
        public const string IdComentario = "IdComentario";
        public const string IdFormatoElemento = "IdFormatoElemento";

    }
}
