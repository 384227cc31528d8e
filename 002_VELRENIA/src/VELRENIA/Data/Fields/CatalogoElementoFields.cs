/*
 * Names the CatalogoElemento table and its fields as constants; IdCatalogoElementoPadre names a
 * field whose name refers back to this same table.
 */
namespace VELRENIA.Data.Fields
{
    class CatalogoElementoFields
    {
        public const string TableName = "CatalogoElemento";

        public const string Id = "Id";
        public const string Texto = "Texto";
        public const string IdCatalogoElementoPadre = "IdCatalogoElementoPadre";
        public const string Descripcion = "Descripcion";
        public const string Valor = "Valor";


    }
}
