/*
 * Names a table whose name, LogRegistroDatos, differs from the class name. Its fields include both
 * IdRegistroDatos and ServerIdRegistroDatos, plus its own ServerId, UniqueId, action, flags,
 * message, status and creation date.
 */
namespace VELRENIA.Data.Fields
{
    class LogRegistroClaseFields
    {        
        public const string TableName = "LogRegistroDatos";
        public const string Id = "Id";
        public const string IdAccion = "IdAccion";
        public const string IdFlags = "IdFlags";
        public const string Mensaje = "Mensaje";
        public const string ServerId = "ServerId";        
        public const string Estatus = "Estatus";
        public const string IdRegistroDatos = "IdRegistroDatos";
        public const string ServerIdRegistroDatos = "ServerIdRegistroDatos";
        public const string FechaCreacion = "FechaCreacion";
        public const string UniqueId = "UniqueId";
    }
}
