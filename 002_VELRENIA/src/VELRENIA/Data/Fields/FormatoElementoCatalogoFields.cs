/*
 * Names the FormatoElementoCatalogo table, whose fields pair an IdFormatoElemento with both an
 * IdCatalogo and an IdCatalogoElemento.
 */
namespace VELRENIA.Data.Fields
{
    class FormatoElementoCatalogoFields
    {
        public const string TableName = "FormatoElementoCatalogo";

        public const string Id = "Id";
        public const string IdFormatoElemento = "IdFormatoElemento";
        public const string IdCatalogo = "IdCatalogo";
        public const string IdCatalogoElemento = "IdCatalogoElemento";
    }
}
