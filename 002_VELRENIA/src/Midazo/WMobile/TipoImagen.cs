namespace Midazo.WMobile
{
    /// <summary>
    /// Kind of evidence file attached to an answer (RegistroArchivo.IdTipoImagen). A camera photo
    /// is 1, the value the photo capture also writes as a literal.
    /// A Comprobante (a receipt) is sent as taken; other pictures are scaled down before upload.
    /// </summary>
    public enum TipoImagen
    {
        FotoArchivo = 1,
        Video = 2,
        Trazo = 3,
        Audio = 4,
        Comprobante = 5
    }
}
