/*
 * Names the RegistroArchivo table. This class is public, as EventoFields is, while the other
 * Fields classes here take C#'s default internal access.
 */
namespace VELRENIA.Data.Fields
{
    public class RegistroArchivoFields
    {
        public const string TableName = "RegistroArchivo";
        public const string Id = "Id";
        public const string IdRegistroDatosElemento = "IdRegistroDatosElemento";
        public const string Ruta = "Ruta";
        public const string IdRegistroGps = "IdRegistroGps";
        public const string IdTipoImagen = "IdTipoImagen";
        public const string Estatus = "Estatus";
        /// <summary>
        /// IdGestionElemento sits beside IdRegistroDatosElemento, so a row has a field named for
        /// each of those two tables.
        /// </summary>
        public const string IdGestionElemento = "IdGestionElemento";
        //Se reutilizrá de la misma manera que RegistroDatosFields->IdTipo
        public const string IdTipo = "IdTipo";
        public const string IdTaskLog = "IdTaskLog";
    }
}
