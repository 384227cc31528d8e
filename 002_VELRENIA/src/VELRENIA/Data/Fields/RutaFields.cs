/*
 * Names the Ruta table and its fields, including Clave, Tiempo, Distancia, IdEmpresa, Tipo and
 * IdCentroDistribucion.
 */
namespace VELRENIA.Data.Fields
{
    class RutaFields
    {
        public const string TableName = "Ruta";
        public const string Id = "Id";
        public const string Nombre = "Nombre";
        public const string Clave = "Clave";
        public const string Tiempo = "Tiempo";
        public const string Distancia = "Distancia";
        public const string IdEmpresa = "IdEmpresa";
        public const string Tipo = "Tipo";
        public const string IdCentroDistribucion = "IdCentroDistribucion";
    }
}
