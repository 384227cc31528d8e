/*
 * Names a table called Premios, plural unlike the class name. Its fields hold IdRuta, Folio, two
 * RutaElemento ids, CantidadPremio and Enviado.
 */
namespace VELRENIA.Data.Fields
{
    class PremioFields
    {
        public const string TableName = "Premios";

        public const string Id = "Id";
        public const string IdRuta = "IdRuta";
        public const string Folio = "Folio";
        public const string IdRutaElementoSembrado = "IdRutaElementoSembrado";
        public const string IdRutaElementoGanado = "IdRutaElementoGanado";
        public const string CantidadPremio = "CantidadPremio";
        public const string Enviado = "Enviado";
    }
}
