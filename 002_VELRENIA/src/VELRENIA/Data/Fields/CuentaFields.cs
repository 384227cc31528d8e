/*
 * Names the Cuenta table and its fields as constants. They cover key, description, the opening,
 * limit and creation dates, status, type, payment type, balance and payment counts.
 */
namespace VELRENIA.Data.Fields
{
    class CuentaFields
    {
        public const string TableName = "Cuenta";

        public const string Id = "Id";
        /// <summary>
        /// IdEmpresa has the same value as the IdEmpresa constants in DomicilioFields and
        /// RutaFields.
        /// </summary>
        public const string IdEmpresa = "IdEmpresa";
        public const string Clave = "Clave";
        public const string Descripcion = "Descripcion";
        public const string Observaciones = "Observaciones";
        public const string FechaApertura = "FechaApertura";
        public const string FechaLimite = "FechaLimite";
        public const string FechaCreacion = "FechaCreacion";
        public const string Estatus = "Estatus";
        public const string IdTipo = "IdTipo";
        public const string IdTipoPago = "IdTipoPago";
        public const string Saldo = "Saldo";
        public const string NumPagos = "NumPagos";
        /// <summary>
        /// The value NumPagoAtrasados is spelled exactly like the constant's name, with the
        /// singular Pago.
        /// </summary>
        public const string NumPagoAtrasados = "NumPagoAtrasados";
        public const string Referencia = "Referencia";
    }
}
