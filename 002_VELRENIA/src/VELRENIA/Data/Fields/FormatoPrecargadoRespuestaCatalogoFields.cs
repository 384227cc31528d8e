/*
 * Names the FormatoPrecargadoRespuestaCatalogo table. It pairs IdCatalogoElemento with
 * IdFormatoPrecargadoElemento, much as RegistroDatosRespuestaCatalogoFields pairs it with
 * IdRegistroDatosElemento.
 */
namespace VELRENIA.Data.Fields
{
    class FormatoPrecargadoRespuestaCatalogoFields
    {
        public const string TableName = "FormatoPrecargadoRespuestaCatalogo";
        public const string Id = "Id";
        public const string IdCatalogoElemento = "IdCatalogoElemento";
        public const string IdFormatoPrecargadoElemento = "IdFormatoPrecargadoElemento";
        public const string FechaCreacion = "FechaCreacion";
        public const string IdEstatus = "IdEstatus";
    }
}
