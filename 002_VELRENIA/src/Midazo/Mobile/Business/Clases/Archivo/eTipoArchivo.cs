namespace Midazo.Mobile.Business.Clases.Archivo
{
    /// <summary>
    /// Kind of a downloadable file (ArchivoDescarga.IdTipoArchivo).
    /// </summary>
    public enum eTipoArchivo
    {
        Lote = 1,
        Imagen = 2
    }
}
