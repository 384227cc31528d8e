/*
 * Holds the Almacen table name and its Id, Descripcion, Clave and IdTipo field names as constants
 * shared by callers.
 */
namespace VELRENIA.Data.Fields
{
    class AlmacenFields
    {
        public const string TableName = "Almacen";
        public const string Id = "Id";
        public const string Descripcion = "Descripcion";
        public const string Clave = "Clave";
        public const string IdTipo = "IdTipo";


    }
}
