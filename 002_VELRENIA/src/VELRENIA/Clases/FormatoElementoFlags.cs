namespace VELRENIA.Clases
{
    /// <summary>
    /// Backed by long so more than 32 bits fit; each member is a single bit, combined with OR.
    /// </summary>
    public enum FormatoElementoFlags:long
    {
        Ninguno = 0,
        NA = 0x01,
        ReadOnly = 0x02,
        ValidarFormatoElemento = 0x04,
        ValidarRango = 0x8,
        CatalogoMatch = 0x10,
        TextLength = 0x20,
        ValidarConstante = 0x40,
        Filtrado = 0x80,
        AutoLearn = 0x100,
        ModificaRutaElemento = 0x200,
        Touch = 0x400,
        HideEvidenciaVideo = 0x800,
        HideEvidenciaAudio = 0x1000,
        PermitirDecimalVacio = 0x2000,
        MostarDecimalSlider = 0x4000,
        /// <summary>
        /// CatalogoShow is bit 16, already past a 16-bit range.
        /// </summary>
        Blank = 0x8000,
        CatalogoShow = 0x10000

    }
}
