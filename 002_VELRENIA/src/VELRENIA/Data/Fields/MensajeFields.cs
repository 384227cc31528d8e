/*
 * Names the Mensaje table and its Id, Texto, IdTipo and FechaCreacion fields as constants.
 */
namespace VELRENIA.Data.Fields
{
    class MensajeFields
    {
        public const string TableName = "Mensaje";
        public const string Id = "Id";
        public const string Texto = "Texto";
        public const string IdTipo = "IdTipo";
        public const string FechaCreacion = "FechaCreacion";
    }
}
