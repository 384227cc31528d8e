/*
 * Names a table called DispositivoParametros, whose words run in the reverse order of the class
 * name, with Estatus, Nombre and Valor fields.
 */
namespace VELRENIA.Data.Fields
{
    class ParametroDispositivoFields
    {
        public const string TableName = "DispositivoParametros";
        public const string Id = "Id";
        public const string Estatus = "Estatus";
        public const string Nombre = "Nombre";
        public const string Valor = "Valor";
    }
}
