/*
 * Names the FormatoElementoFlujo table and its fields. TableName is declared last here, and the
 * order of const declarations has no effect.
 */
namespace VELRENIA.Data.Fields
{
    class FormatoElementoFlujoFields
    {
        public const string Id = "Id";
        public const string IdFormatoElemento = "IdFormatoElemento";
        public const string IdRespuesta = "IdRespuesta";
        public const string IdFormatoElementoAccion = "IdFormatoElementoAccion";
        public const string Accion = "Accion";
        public const string TableName = "FormatoElementoFlujo";

    }
}
