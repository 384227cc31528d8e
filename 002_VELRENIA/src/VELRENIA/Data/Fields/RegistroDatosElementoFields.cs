/*
 * Names the RegistroDatosElemento table. It provides separate typed value fields (ValorNumerico,
 * ValorString, ValorFecha, ValorRespuesta) next to IdRegistroDatos, IdFormatoElemento,
 * IdRegistroGps, FechaCreacion and UniqueId fields.
 */
namespace VELRENIA.Data.Fields
{
    class RegistroDatosElementoFields
    {
        public const string TableName = "RegistroDatosElemento";

        public const string Id = "Id";
        public const string ValorNumerico = "ValorNumerico";
        public const string ValorString = "ValorString";
        public const string ValorFecha = "ValorFecha";
        public const string ValorRespuesta = "ValorRespuesta";
        public const string IdRegistroDatos = "IdRegistroDatos";
        public const string IdFormatoElemento = "IdFormatoElemento";
        public const string IdRegistroGps = "IdRegistroGps";
        public const string FechaCreacion = "FechaCreacion";
        public const string UniqueId = "UniqueId";
    }
}
