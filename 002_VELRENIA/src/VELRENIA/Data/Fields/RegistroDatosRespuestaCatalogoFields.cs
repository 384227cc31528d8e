/*
 * Names the RegistroDatosRespuestaCatalogo table. A row has both IdCatalogoElemento and
 * IdCatalogoElementoLearned fields, with IdTipoCatalogoElemento as a separate field.
 */
namespace VELRENIA.Data.Fields
{
    class RegistroDatosRespuestaCatalogoFields
    {
        public const string TableName = "RegistroDatosRespuestaCatalogo";

        public const string Id = "Id";
        public const string IdCatalogoElemento = "IdCatalogoElemento";
        public const string IdRegistroDatosElemento = "IdRegistroDatosElemento";
        public const string IdCatalogoElementoLearned = "IdCatalogoElementoLearned";
        public const string IdTipoCatalogoElemento = "IdTipoCatalogoElemento";

    }
}
