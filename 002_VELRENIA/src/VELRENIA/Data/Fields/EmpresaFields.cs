/*
 * Names the Empresa table and its fields. Beside Clave, Nombre, Tipo and Observaciones, it has
 * IdCliente, IdFormatos, Foto and ToSend.
 */
namespace VELRENIA.Data.Fields
{
    class EmpresaFields
    {
        public const string TableName = "Empresa";
        public const string Id = "Id";
        public const string IdCliente = "IdCliente";
        public const string Clave = "Clave";
        public const string Nombre = "Nombre";
        public const string Observaciones = "Observaciones";
        public const string Tipo = "Tipo";
        public const string IdFormatos = "IdFormatos";
        public const string Foto = "Foto";
        public const string ToSend = "ToSend";
    }
}
