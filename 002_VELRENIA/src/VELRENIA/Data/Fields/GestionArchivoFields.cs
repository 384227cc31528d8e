/*
 * Names the GestionArchivo table, with TableName declared last. Its Ruta, IdRegistroGps,
 * IdTipoImagen and Estatus fields have the same values as those in RegistroArchivoFields.
 */
namespace VELRENIA.Data.Fields
{
    class GestionArchivoFields
    {
        public const string Id = "Id";
        public const string IdGestion = "IdGestion";
        public const string Ruta = "Ruta";
        public const string IdRegistroGps = "IdRegistroGps";
        public const string IdTipoImagen = "IdTipoImagen";
        public const string Estatus = "Estatus";
        public const string TableName = "GestionArchivo";

    }
}
