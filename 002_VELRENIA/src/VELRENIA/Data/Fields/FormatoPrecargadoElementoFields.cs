/*
 * Names the FormatoPrecargadoElemento table. Its ValorNumerico, ValorString, ValorFecha and
 * ValorRespuesta fields have the same values as those in RegistroDatosElementoFields.
 * IdFormatoPrecargado and IdFormatoElemento sit alongside them.
 */
namespace VELRENIA.Data.Fields
{
    class FormatoPrecargadoElementoFields
    {
        public const string TableName = "FormatoPrecargadoElemento";

        public const string Id = "Id";
        public const string IdFormatoPrecargado = "IdFormatoPrecargado";
        public const string IdFormatoElemento = "IdFormatoElemento";
        public const string ValorNumerico = "ValorNumerico";
        public const string ValorString = "ValorString";
        public const string ValorFecha = "ValorFecha";
        public const string ValorRespuesta = "ValorRespuesta";
        public const string FechaCreacion = "FechaCreacion";
        public const string IdEstatus = "IdEstatus";
    }
}
