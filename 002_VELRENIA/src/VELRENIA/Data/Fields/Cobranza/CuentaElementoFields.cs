/*
 * Names the CuentaElemento table and its fields. Every constant's value equals its own name except
 * NumeroPago.
 */
namespace VELRENIA.Data.Fields.Cobranza
{
    class CuentaElementoFields
    {
        public const string TableName = "CuentaElemento";
        public const string Id = "Id";
        public const string IdCuenta = "IdCuenta";
        public const string Folio = "Folio";
        public const string FechaEmision = "FechaEmision";
        public const string FechaVencimiento = "FechaVencimiento";
        public const string Importe = "Importe";
        public const string IdTipo = "IdTipo";
        public const string Concepto = "Concepto";
        public const string Estatus = "Estatus";
        public const string Observaciones = "Observaciones";
        /// <summary>
        /// The constant is called NumeroPago, but its value is NumPago. Queries must use this
        /// constant, not a literal copied from the constant's name.
        /// </summary>
        public const string NumeroPago = "NumPago";
        public const string Detalles = "Detalles";
    }
}
