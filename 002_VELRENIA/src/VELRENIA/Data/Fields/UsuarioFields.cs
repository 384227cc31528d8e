/*
 * Names the Usuario table and its Id, Nombre, Pass and IdTipoUsuario fields as constants.
 */
namespace VELRENIA.Data.Fields
{
    class UsuarioFields
    {
        public const string TableName = "Usuario";
        public const string Id = "Id";
        public const string Nombre = "Nombre";
        public const string Pass = "Pass";
        public const string IdTipoUsuario = "IdTipoUsuario";

    }
}
