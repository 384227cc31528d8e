/*
 * Names the CatalogoGruposElementos table, whose fields pair an IdCatalogo with an
 * IdCatalogoElemento and add an Orden field.
 */
namespace VELRENIA.Data.Fields
{
    class CatalogoGruposElementosFields
    {
        public const string TableName = "CatalogoGruposElementos";
        
        public const string Id = "Id";
        public const string IdCatalogo = "IdCatalogo";
        public const string IdCatalogoElemento = "IdCatalogoElemento";
        public const string Orden = "Orden";
    }
}
