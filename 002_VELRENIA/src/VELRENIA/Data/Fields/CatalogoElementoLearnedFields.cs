/*
 * Names the CatalogoElementoLearned table and its fields. It repeats Id, Texto and
 * IdCatalogoElementoPadre with the same values as CatalogoElementoFields, and adds IdEstatus,
 * IdFormatoElemento, IdServer and UniqueId.
 */
namespace VELRENIA.Data.Fields
{
    class CatalogoElementoLearnedFields
    {
        public const string TableName = "CatalogoElementoLearned";

        public const string Id = "Id";
        public const string Texto = "Texto";
        public const string IdCatalogoElementoPadre = "IdCatalogoElementoPadre";
        public const string IdEstatus = "IdEstatus";
        public const string IdFormatoElemento = "IdFormatoElemento";
        public const string IdServer = "IdServer";
        public const string UniqueId = "UniqueId";

    }
}
