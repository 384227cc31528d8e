using System;

namespace VELRENIA.Clases
{
    /// <summary>
    /// Values are stored, so keep each number fixed when adding members.
    /// </summary>
    public enum TipoCampo
    {
        ///Tipo de Dato desconocido
        NoDefinido = 0,

        ///Es un número decimal       
        Decimal = 1,

        ///Es una fecha            
        Fecha = 2,

        ///Es Texto           
        String = 3,

        ///Muestra varias respuestas predefinidas (una que puede ser de cajón)        
        OpcionMultiple = 4,

        ///Es una lista desplegable de las opciones de cierto catalogo 1-a-1.     
        Catalogo = 5,

        ///Es una ruta a archivo donde se toma la información de cierto dispositivo     
        Evidencia = 6,

        ///Es una evidencia grafica que solo toma firmas     
        Firma = 7,

        ///Es un control de dibujo     
        Drawing = 8,

        ///Tipo de Dato de hora       
        Hora = 9,

        FechaHora = 10,

        SiNoNA = 11,

        SiNo = 12,

        StringM = 13,

        AutoCalculado = 14,

        CodigoBarras = 15,

        SiNoNABoton = 16,

        Catalogo2 = 17,

        Verificar = 18,

        Autorellenado = 19,
        DecimalVacio = 20,
        OpcionMultipleVacio = 21,
        StringVacio = 22,

        Slider = 23,
        Ocr = 24,
        FiltradoCatalogo = 25,


        /// <summary>
        /// NA variants are base type plus 50, so subtracting 50 gives the base, e.g. 59 minus 50 is
        /// Hora.
        /// </summary>
        DecimalNA = 50 + TipoCampo.Decimal,				// 51
        FechaNA = 50 + TipoCampo.Fecha,				// 52
        StringNA = 50 + TipoCampo.String,				// 53
        HoraNA = 50 + TipoCampo.Hora,				// 59
        FechaHoraNA = 50 + TipoCampo.FechaHora,			// 60
        StringMNA = 50 + TipoCampo.StringM,				// 63

        /// <summary>
        /// Read-only variants are base type plus 100, e.g. 114 minus 100 is AutoCalculado.
        /// </summary>
        StringReadonly = 100 + TipoCampo.String,   // 103
        AutoCalculadoReadOnly = 100 + TipoCampo.AutoCalculado, // 114
        /// <summary>
        /// Domicilio is 115 but no base type 15 plus 100 pairing is shown, so it is not a read-only
        /// variant.
        /// </summary>
        Domicilio = 115,
        /// <summary>
        /// Formato is 300, written as 200 plus 100.
        /// </summary>
        Formato = 200 + 100, // 300

        /// <summary>
        /// The names the app's screens switch on. A name that stands for a stored kind above takes
        /// its value (the form screen draws a field under one name and saves it under the other);
        /// the others are numbered from 400, apart from the stored kinds and their variants.
        /// </summary>
        AlfaNumerico = 400,
        Alfabetico = 401,
        Audio = 402,
        Autocalculado = AutoCalculado,
        AutocalculadoOculto = 404,
        Booleano = 405,
        BusquedaConFiltrado = 406,
        Código = 407,
        Calculado = AutoCalculado,
        Calificacion = 409,
        CapturaCodigoBarras = 410,
        CapturaFirma = 411,
        CapturaQR = 412,
        Ciudad = 413,
        Codigo = 414,
        CodigoAlfabetico = 415,
        Codigo_de_barras = CodigoBarras,
        DecimalObliVacio = 417,
        Descripcion = 418,
        ETIQUETA = 419,
        Email = 420,
        Estado = 421,
        FechaCambiosSameOwner = 422,
        FechayHora = 423,
        FechayHoraCambiosSameOwner = 424,
        Foto = Evidencia,
        FotoGaleria = 426,
        Fotografia = 427,
        HoraCambiosSameOwner = 428,
        Imagen = 429,
        Lienzo = Drawing,
        Lista = 431,
        ListaOpcional = 432,
        MemoTexto = 433,
        Monetario = Decimal,
        Nombre = 435,
        Numerico = 436,
        NumericoCalculadoraVariableFija = 437,
        NumericoFake = 438,
        OCR = Ocr,
        OpMultipleVacio = OpcionMultipleVacio,
        OpcionUnica = Catalogo,
        Opciones = OpcionMultiple,
        Rango = Slider,
        SeachWithButtonQR = CodigoBarras,
        SearchWithFiltroCatalogo = FiltradoCatalogo,
        SiNoObli = 446,
        SinValidacion = 447,
        Telefono = 448,
        Texto = String,
        TextoEstatico = 450,
        TextoObli = 451,
        TextoObliVacio = 452,
        TextoQR = 453,
        TextoQRObli = 454,
        TextoVacio = StringVacio,
        Tiempo = Hora,
        Trazo = Firma,
        Video = 458,
        Voz = 459,
    };

}
