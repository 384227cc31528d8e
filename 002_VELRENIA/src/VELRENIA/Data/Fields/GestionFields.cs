using System;

namespace VELRENIA.Data.Fields
{
    /// <summary>
    /// Column names for the Gestion table. EventoFields has some of the same column names, but its
    /// status and server-id columns are named differently.
    /// </summary>
    class GestionFields
    {
        public const string TableName = "Gestion";

        public const string Id = "Id";
        public const string IdRutaElemento = "IdRutaElemento";
        public const string FechaCreacion = "FechaCreacion";
        public const string FechaInicio = "FechaInicio";
        public const string FechaFin = "FechaFin";
        public const string IdTipo = "IdTipo";
        public const string IdEstatus = "IdEstatus";
        public const string Observaciones = "Observaciones";
        public const string IdRegistroGps = "IdRegistroGps";
        public const string UniqueId = "UniqueId";
        /// <summary>
        /// The column is spelled IdServer. The mirror column in Evento is spelled ServerId, so one
        /// name cannot be used for both tables.
        /// </summary>
        public const string IdServer = "IdServer";
        public const string IdCuenta = "IdCuenta";
        public const string IdUsuario = "IdUsuario";
        public const string IdRutaElementoCuenta = "IdRutaElementoCuenta";

        /// <summary>
        /// El saldo que quedó después de la gestión.
        /// </summary>
        public const string SaldoResultante = "SaldoResultante";

        /// <summary>
        /// Bandera a la que aplican.
        /// </summary>
        public const string Banderas = "Banderas";

        /// <summary>
        /// Id del parcial al que pertenece esta gestión
        /// </summary>
        public const string IdParcial = "IdParcial";

        /// <summary>
        /// Links this record to a row in Cierre, together with IdParcial, which links it to a row
        /// in Parcial.
        /// </summary>
        public const string IdCierre = "IdCierre";

        /// <summary>
        /// Flags de operaciones de la gestión.
        /// </summary>
        public const string BanderaOperacion = "BanderaOperacion";
        /// <summary>
        /// The same column names appear in GestionElementoFields. Keep both copies spelled
        /// identically if the values are copied between the tables.
        /// </summary>
        public const string IdTipoCuentaRef = "IdTipoCuentaRef";
        public const string IdBancoRef = "IdBancoRef";

        public const string ControlTexto = "ControlTexto";
        public const string PagoTotal = "PagoTotal";
    }
}
