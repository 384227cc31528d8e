/*
 * Names a table with no Id field, whose fields are IdTabla and a field with the same name as the
 * table itself.
 */
namespace VELRENIA.Data.Fields
{
    class UltimaSincronizacionFields
    {
        public const string TableName = "UltimaSincronizacion";
        public const string IdTabla = "IdTabla";
        public const string UltimaSincronizacion = "UltimaSincronizacion";
    }
}
