/*
 * Holds the string keys used for printing, grouped into system, route, company and address values.
 * Each key's value is the same text as its field name; for example, RutaClave holds "RutaClave".
 * Code can therefore refer to a key through the field instead of repeating the literal.
 */
namespace VELRENIA.Business
{
    internal static class ConstantesImpresion
    {
        #region Sistema

        public static string FormatoFechaHora = "FormatoFechaHora";
        public static string FormatoUniqueId = "FormatoUniqueId";

        #endregion

        #region Ruta

        public static string RutaClave = "RutaClave";
        public static string RutaNombre = "RutaNombre";
        public static string RutaElementoClave = "RutaElementoClave";

        #endregion

        #region Empresa

        public static string EmpresaClave = "EmpresaClave";
        public static string EmpresaNombre = "EmpresaNombre";

        #endregion

        #region Domicilio

        public static string DomicilioCalle = "DomicilioCalle";
        public static string DomicilioNumeroExt = "DomicilioNumeroExt";
        public static string DomicilioNumeroInt = "DomicilioNumeroInt";
        public static string DomicilioColonia = "DomicilioColonia";
        public static string DomicilioMunicipio = "DomicilioMunicipio";
        public static string DomicilioEstado = "DomicilioEstado";
        public static string DomicilioCodigoPostal = "DomicilioCodigoPostal";

        #endregion
    }
}
