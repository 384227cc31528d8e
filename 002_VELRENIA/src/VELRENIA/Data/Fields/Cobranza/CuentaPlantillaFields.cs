/*
 * Names the CuentaPlantilla table. Its fields mirror FormatoPlantillaFields, including
 * Modificadores, with IdCuenta in place of IdFormato.
 */
namespace VELRENIA.Data.Fields.Cobranza
{
    class CuentaPlantillaFields
    {
        public const string TableName = "CuentaPlantilla";

        public const string Id = "Id";
        public const string Descripcion = "Descripcion";
        public const string Nombre = "Nombre";
        public const string IdTipo = "IdTipo";
        public const string IdCuenta = "IdCuenta";
        public const string Modificadores = "Modificadores";
    }
}
