/*
 * Names the RutaElementoFormato table and its fields. RutaElementoFormatoLocalFields repeats every
 * field here except Modificadores, and adds FechaCreacionEnEquipo, GuidId and IdServer.
 */
namespace VELRENIA.Data.Fields
{
    class RutaElementoFormatoFields
    {
        public const string TableName = "RutaElementoFormato";
        public const string Id = "Id";
        public const string IdFormato = "IdFormato";
        public const string IdRutaElemento = "IdRutaElemento";
        public const string EstatusCumplimiento = "EstatusCumplimiento";
        /// <summary>
        /// The value here is FechaFinProgramada, with Fin first, unlike FechaProgramadaFinal in
        /// RutaElementoFields.
        /// </summary>
        public const string FechaFinProgramada = "FechaFinProgramada";
        public const string Observaciones = "Observaciones";
        public const string IdTipo = "IdTipo";
        public const string Clave = "Clave";
        public const string Descripcion = "Descripcion";

        /// <summary>
        /// Nombre de los Modificadores que se encuentran separados por comas, Ej. sadd,sml,med
        /// </summary>
        public const string Modificadores = "Modificadores";
    }
}
