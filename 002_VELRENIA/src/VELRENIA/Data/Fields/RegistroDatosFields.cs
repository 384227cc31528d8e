/*
 * Names the RegistroDatos table and its fields. They cover format, status, server id, GPS record,
 * creation, start and end dates, route element and route element format, user, route element type,
 * push message and message state.
 */
namespace VELRENIA.Data.Fields
{
    class RegistroDatosFields
    {
        public const string TableName = "RegistroDatos";

        public const string Id = "Id";
        public const string IdFormato = "IdFormato";
        /// <summary>
        /// This table names its unique-value field Uid, while most other tables here use UniqueId.
        /// The two values must not be swapped.
        /// </summary>
        public const string Uid = "Uid";
        public const string IdEstatus = "IdEstatus";
        public const string ServerId = "ServerId";
        public const string IdRegistroGps = "IdRegistroGps";
        public const string FechaCreacion = "FechaCreacion";
        public const string IdRutaElemento = "IdRutaElemento";
        public const string IdRutaElementoFormato = "IdRutaElementoFormato";
        public const string IdUsuario = "IdUsuario";
        public const string FechaInicio = "FechaInicio";
        public const string FechaFin = "FechaFin";
        public const string IdTipoRutaElemento = "IdTipoRutaElemento";
        public const string IdPushMensaje = "IdPushMensaje";
        public const string IdEstadoMensaje = "IdEstadoMensaje";
        /// <summary>
        /// Campo de relación con el formato precargado que lo originó
        /// </summary>
        public const string IdFormatoElemento = "IdFormatoElemento";
    }
}
