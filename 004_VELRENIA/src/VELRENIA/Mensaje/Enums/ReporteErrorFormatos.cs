namespace VELRENIA.Mensaje.Enums
{
    /// <summary>
    /// Reporte de error al descargar la informacion de los formatos dinamicos
    /// </summary>
    public enum ReporteErrorFormatos
    {
        /// <summary>
        /// por si no hubo ningun error
        /// </summary>
        EXITOSO = 0,

        /// <summary>
        /// cuando hubo una caida de red
        /// </summary>
        WIFI = 1,

        /// <summary>
        /// Cuando existio un error al cargar los archivos de los formatos
        /// </summary>
        FORMATOS = 2,

        /// <summary>
        /// Cuando existio un error al cargar los archivos de los elementos de los formatos
        /// </summary>
        FORMATOELEMENTOS = 3,

        /// <summary>
        /// Cuando existio un error al cargar los archivos de los catalogos de los elementos
        /// </summary>
        FORMATOELEMENTOCATALOGOS = 4,

        /// <summary>
        /// Cuando existio un error al cargar los archivos de la agrupacion de los elementos de los formatos
        /// </summary>
        FORMATOAGRUPACIONCAPTURAS = 5,

        /// <summary>
        /// Cuando existio un error al cargar los archivos de los elementos de los formatos en los flujos
        /// </summary>
        FORMATOELEMENTOFLUJOS = 6,

        /// <summary>
        /// Cuando existio un error al cargar los archivos del catalogos para formatos
        /// </summary>
        CATALOGOS = 7,

        /// <summary>
        /// Cuando existio un error al cargar los archivos de grupos de los catalogos de para los formatos
        /// </summary>
        CATALOGOGRUPOS = 8,

        /// <summary>
        /// Cuando existio un error al cargar los archivos de catalogos (items) para formatos
        /// </summary>
        CATALOGOELEMENTOS = 9,
    }
}
