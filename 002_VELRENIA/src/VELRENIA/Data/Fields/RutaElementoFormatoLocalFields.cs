/*
 * Names the RutaElementoFormatoLocal table. It has the fields of RutaElementoFormatoFields without
 * Modificadores, plus FechaCreacionEnEquipo, GuidId and IdServer.
 */
namespace VELRENIA.Data.Fields
{
    class RutaElementoFormatoLocalFields
    {
        public const string TableName = "RutaElementoFormatoLocal";
        public const string Id = "Id";
        public const string IdFormato = "IdFormato";
        public const string IdRutaElemento = "IdRutaElemento";
        public const string EstatusCumplimiento = "EstatusCumplimiento";
        public const string FechaFinProgramada = "FechaFinProgramada";
        public const string Observaciones = "Observaciones";
        /// <summary>
        /// This constant and RutaElementoLocalFields.FechaCreacionEquipo both hold the value
        /// FechaCreacionEnEquipo.
        /// </summary>
        public const string FechaCreacionEnEquipo = "FechaCreacionEnEquipo";
        public const string GuidId = "GuidId";
        public const string IdServer = "IdServer";
        public const string IdTipo = "IdTipo";
        public const string Clave = "Clave";
        public const string Descripcion = "Descripcion";

    }
}
