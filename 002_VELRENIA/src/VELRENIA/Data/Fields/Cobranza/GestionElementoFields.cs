/*
 * Names the GestionElemento table and its fields. The fields are named for both a CuentaElemento
 * and a Gestion, through IdCuentaElemento and IdGestion. A row also carries type, payment type,
 * amount, status, GPS record, creation date and UniqueId fields.
 */
namespace VELRENIA.Data.Fields.Cobranza
{
    class GestionElementoFields
    {
        public const string TableName = "GestionElemento";

        public const string Id = "Id";
        public const string IdCuentaElemento = "IdCuentaElemento";
        public const string IdGestion = "IdGestion";
        public const string IdTipo = "IdTipo";
        public const string IdTipoPago = "IdTipoPago";
        public const string IdTipoCuenta = "IdTipoCuenta";
        public const string IdCuenta = "IdCuenta";
        public const string Importe = "Importe";
        public const string Observaciones = "Observaciones";
        public const string IdRegistroGps = "IdRegistroGps";
        public const string IdEstatus = "IdEstatus";
        public const string FechaCreacion = "FechaCreacion";
        public const string UniqueId = "UniqueId";
        public const string NumAdicionales = "NumAdicionales";
        /// <summary>
        /// IdTipoCuentaRef and IdBancoRef have the same values as the same-named constants in
        /// GestionFields.
        /// </summary>
        public const string IdTipoCuentaRef = "IdTipoCuentaRef";
        public const string IdBancoRef = "IdBancoRef";
        public const string IdAnomalia = "IdAnomalia";
    }
}
