/*
 * Names the CuentaAnomalia table and its fields. A row pairs an IdCuenta with an IdAnomalia and
 * carries its own Estatus, Descripcion, Clave and Referencia.
 */
namespace VELRENIA.Data.Fields.Cobranza
{
    class CuentaAnomaliaFields
    {
        public const string TableName = "CuentaAnomalia";
        public const string Id = "Id";
        public const string Estatus = "Estatus";
        public const string Descripcion = "Descripcion";
        public const string Clave = "Clave";

        public const string IdCuenta = "IdCuenta";
        public const string IdAnomalia = "IdAnomalia";
        public const string Referencia = "Referencia";
    }
}
