namespace VELRENIA.Data.Fields
{
    /// <summary>
    /// Campos de la tabla RutaElementoCuenta
    /// </summary>
    class RutaElementoCuentaFields
    {
        /// <summary>
        /// Nombre de la tabla del detalle asociado con cuentas
        /// </summary>
        public const string TableName = "RutaElementoCuenta";

        /// <summary>
        /// Campo con el Id del detalle
        /// </summary>
        public const string Id = "Id";

        /// <summary>
        /// Campo con el Id de la cuenta a la que se asocia el detalle
        /// </summary>
        public const string IdCuenta = "IdCuenta";

        /// <summary>
        /// Campo con el Id del detalle
        /// </summary>
        public const string IdRutaElemento = "IdRutaElemento";

        /// <summary>
        /// Campo del Estatus del detalle asociado a la cuenta
        /// </summary>
        public const string IdEstatus = "IdEstatus";
    }
}
