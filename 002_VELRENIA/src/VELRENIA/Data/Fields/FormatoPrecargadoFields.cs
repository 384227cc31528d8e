/*
 * Names the FormatoPrecargado table, whose fields are Id, IdFormato, IdRutaElementoFormato,
 * IdEstatus and FechaCreacion.
 */
namespace VELRENIA.Data.Fields
{
    class FormatoPrecargadoFields
    {
        public const string TableName = "FormatoPrecargado";
        public const string Id = "Id";
        public const string IdFormato = "IdFormato";
        public const string IdRutaElementoFormato = "IdRutaElementoFormato";
        public const string IdEstatus = "IdEstatus";
        public const string FechaCreacion = "FechaCreacion";
    }
}
