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
        CatalogoShow = 0x10000,
        /// <summary>
        /// The bits from here on are read by the app's screens: always show the element, let its
        /// answer move the stop's scheduled date, offer a blank choice, allow audio or picture
        /// evidence, require a catalog choice, and the greater-than checks.
        /// </summary>
        MuestraSiempre = 0x20000,
        ActualizaFechaProgramacion = 0x40000,
        SeleccionarVacio = 0x80000,
        AllowAudio = 0x100000,
        AllowPictures = 0x200000,
        CatalogoObligatorio = 0x400000,
        GreaterThanItem = 0x800000,
        ValidacionesGraterThat = 0x1000000

    }
}
