using System;
using System.ComponentModel;
using System.Web;

namespace Midazo.Mobile.Business.Business.Enums
{
    // Enumerador para controlar las instrucciones en los objetos de descarga
    public enum ArchivoDescargaInstruccion
    {
        #region Valores de Instrucción
        IMGDOWNLOAD = 1, // Objeto dummy en BD: Poner a false y contabilizar intentos
        FILEDOWNLOAD = 2, // Objeto dummy en BD: Poner a false y contabilizar intentos
        IMG = 3, // Objeto de imagen: Si hay Dummy, poner a true
        FILE = 4 // Objeto de archivo: Si hay Dummy, poner a true
        #endregion Valores de Instrucción
    }

    #region Base
    [Flags]
    public enum ActionsFormats : long
    {
        /// <summary>
        /// No flag here uses bits 0 to 2. A value of 0 means a free, non-institutional format with
        /// no special behaviour.
        /// </summary>
        FormatoNoLibre = 1L << 3, //si este flag no esta activo el formato es libre
        FormatoInstitucional = 1L << 4,//si este flag esta activo el formato es institucional
        FormatoEspecialBuscar = 1L << 5,
        FormatoEspecialCombos = 1L << 6, //ignorar combos
        FormatoNoEliminarDraft = 1L << 7, //no se puede borrar
        FormatoActualizarElementos = 1L << 8, //cargar las preguntas a la ultima version
        FormatoGpsObligatorio = 1L << 9,
        FormatoIncidenteSeguridad = 1L << 10,
        SincronizaInicioFormato = 1L << 11,

        /// <summary>
        /// The names the form screens use for the special-form bits.
        /// </summary>
        FORMATO_FLAG_ACTION_BUSCAR = FormatoEspecialBuscar,
        FORMATO_FLAG_ACTION_COMBOS = FormatoEspecialCombos,
    }

    [Flags]
    public enum BandejaSteps : long
    {
        /// <summary>
        /// Ninguno is 1, not 0, so it is a real bit. HasFlag(Ninguno) is true only when bit 0 is
        /// set, and a value of 0 matches none of these steps.
        /// </summary>
        Ninguno = 1L << 0,
        RutaElemento = 1L << 1,
        Registro = 1L << 2,
        Evento = 1L << 3,
        Gestion = 1L << 4,
        Cierre = 1L << 5,
        Parcial = 1L << 6,
        Tarea = 1L << 7,
        TareaLog = 1L << 8,
        Poliza = 1L << 9,
        Empresa = 1L << 10,

        /// <summary>
        /// The empty mask the send tray starts from, before it adds the steps to skip.
        /// </summary>
        Init = 0,
        /// <summary>
        /// The names the send tray's screen uses for the same steps.
        /// </summary>
        None = Ninguno,
        Ruta = RutaElemento,
        RegistroDatos = Registro,
        TareaSync = Tarea,
        TareaLogSync = TareaLog,
        PolizaSync = Poliza,
        FotoEmpresaSync = Empresa,
    }

    /// <summary>
    /// Numbering starts at 1, so a default value of 0 matches no named status.
    /// </summary>
    public enum CuentaEstatus
    {
        NoIniciada = 1,
        Regular = 2,
        Finalizada = 3,
        /// <summary>
        /// Set on the accounts right after they are downloaded.
        /// </summary>
        Cargada = 4,
        /// <summary>
        /// Nothing is left to collect on the account.
        /// </summary>
        Cumplido = 5
    }

    /// <summary>
    /// Values are implicit, from NA = 0 up to 15, so inserting a member shifts every value after
    /// it. SINCRONIZAR is 1 while ParamMenuBotones.Sincronizacion is bit 0, so the two numberings
    /// do not line up directly.
    /// </summary>
    public enum MenuActions
    {
        NA,
        SINCRONIZAR,
        VISITAS,
        COMUNICACION,
        CHAT,
        FORMATOS,
        ITINERARIOS,
        TAREAS,
        ARCHIVOS,
        NEVERLOST,
        REPORTEENVIO,
        REPORTEWEB,
        REGISTRAREVENTO,
        ITINERARIOSGUIADOS,
        REGISTROVISITA,
        RENMELIXREGISTROVISITA,

        /// <summary>
        /// The tiles of the main menu grid: the names it shares with the actions above stand for
        /// them; the others are numbered after them.
        /// </summary>
        Sincronizar = SINCRONIZAR,
        Chat = CHAT,
        ReportesWeb = REPORTEWEB,
        AtencionCliente = 16,
        Autorizaciones = 17,
        CheckOut = 18,
        Chromatic = 19,
        EnviarFacturas = 20,
        GestorDocumentos = 21,
        Herramienta = 22,
        MainMenu = 23,
        Rutas = 24,
    }

    [Flags]
    public enum ParamConfirmaciones : long
    {
        Ninguno = 0,
        FotoEmpresa = 1 << 0,
        SaltarPreguntaEnvioFormato = 1 << 1,
        /// <summary>
        /// Show the send screen after a form is saved.
        /// </summary>
        PantallaEnvio = 1 << 2,

        Todos = 0xFF
    }


    /// <summary>
    /// Without [Flags], ToString on a combined value prints the number instead of the member names.
    /// The same holds for the other button enums.
    /// </summary>
    public enum ParamGeneralBotones : long
    {
        TomaFoto = 1 << 0,

        Todos = 0xFF
    }
    public enum ParamMenuBotones : long
    {
        Sincronizacion = 1 << 0,
        Visitas = 1 << 1,
        Comunicacion = 1 << 2,
        Chat = 1 << 3,
        Formatos = 1 << 4,
        Itinerarios = 1 << 5,
        Tareas = 1 << 6,
        Archivos = 1 << 7,
        NeverLost = 1 << 8,
        ReporteEnvio = 1 << 9,
        ReporteWeb = 1 << 10,
        RegistrarEvento = 1 << 11,
        ItinerariosGuiados = 1 << 12,
        RegistroVisita = 1 << 13,
        RenmelixRegistroVisita = 1 << 14,


        Todos = 0x7FFF
    }

    public enum ParamToolsBotones : long
    {
        Registro = 1 << 0,
        Conexion = 1 << 1,
        Actualizaciones = 1 << 2,
        Soporte = 1 << 3,

        Todos = 0xFF
    }

    public enum ParamVisitBotones : long
    {
        Check = 1 << 0,
        Poliza = 1 << 1,
        Archivos = 1 << 2,
        Cancelacion = 1 << 3,
        Mapa = 1 << 4,
        Actividades = 1 << 5,
        Foto = 1 << 6,

        Todos = 0xFF
    }

    [Flags]
    public enum PolizaCampoFlags
    {
        Ninguno = 0,
        Visible = 1 << 0,
        Editable = 1 << 1,
        Obligatorio = 1 << 2,
        MostrarTotal = 1 << 3,
        PermitirDecimales = 1 << 4,
        EsSubtotal = 1 << 5,
        TipoLista = 1 << 6,
        TipoFecha = 1 << 7,
        TipoSiNo = 1 << 8,
        PermitirNegativos = 1 << 9,
        ConvertirAMayusculas = 1 << 10,
        MultiplicaAutomaticamenteCantidad1porPrecio1 = 1 << 11,
        NoElegible = 1 << 12,
        PideColor = 1 << 13,
        SeleccionarTipoTexto = 1 << 14,
        TeclearOpcional = 1 << 15,

        /// <summary>
        /// The names the policy screens use for the bits above.
        /// </summary>
        SeVisualiza = Visible,
        EsObligatorio = Obligatorio,
        Requerido = Obligatorio,
        TOTALIZAR = MostrarTotal,
        DECIMALES = PermitirDecimales,
        Decimals = PermitirDecimales,
        UsarDosDecimales = PermitirDecimales,
        UnNumeroConDosDecimales = PermitirDecimales,
        ListaOpciones = TipoLista,
        Fecha = TipoFecha,
        SeleccionarTipoFecha = TipoFecha,
        MuestraEnUnCheckBox = TipoSiNo,
        TextoMayusculas = ConvertirAMayusculas,

        Todos = 0xFFFF
    }

    public static class PolizaCampoOpciones
    {
        /// <summary>
        /// "Sí" carries an accent, so an ordinal comparison with plain "Si" does not match.
        /// </summary>
        public const string Si = "Sí";
        public const string No = "No";
    }

    /// <summary>
    /// Backed by long (PolizaTipo.Banderas is a long): the bits from 22 up are read by the
    /// policy screens.
    /// </summary>
    [Flags]
    public enum PolizaFlags : long
    {
        Ninguno = 0,
        MostrarClave = 1 << 0,
        MostrarSku = 1 << 1,
        Tabular = 1 << 2,
        Autorellenar = 1 << 3,
        Grande = 1 << 4,
        Imprimir = 1 << 5,
        NoEditable = 1 << 6,
        ConfirmarFolioAlEnviar = 1 << 7,
        AgregarProductosDiferencial = 1 << 8,
        TextosInline = 1 << 9,
        OrdenarPorClave = 1 << 10,
        OrdenarPorNombre = 1 << 11,
        OrdenarPorDescripcion = 1 << 12,
        OrdenarPorReferencias = 1 << 13,
        BloquearNuevoProducto = 1 << 14,
        OrdenarPorSku = 1 << 15,
        EsconderTitulos = 1 << 16,
        MostrarRefsProductoPrecio = 1 << 17,
        OrdenarPorRefsProductoPrecio = 1 << 18,
        OrdenarPorOrdenProductoPrecio = 1 << 19,
        AutorellenarSiVacia = 1 << 20,
        BloquearEliminarProducto = 1 << 21,
        CodigoB = 1L << 22,
        ClaveEnEncabezado = 1L << 23,
        Formulario = 1L << 24,
        HideTextFields = 1L << 25,
        IsReadOnly = 1L << 26,
        JustLoad = 1L << 27,
        MuestraPresentacionEnDetalle = 1L << 28,
        Multilinea = 1L << 29,
        NoListShow = 1L << 30,
        NoTotales = 1L << 31,
        ReferenciasEnEncabezado = 1L << 32,
        SKUEnEncabezado = 1L << 33,
        SUMMARY_NO_VISIBLE = 1L << 34,
        SpecialTextFields = 1L << 35,
        TextosCortos = 1L << 36,
        pfRefacciones = 1L << 37,
        OrdenarPorCodigoB = 1L << 38,

        /// <summary>
        /// The names the policy screens use for the bits above.
        /// </summary>
        ClaveActiva = MostrarClave,
        SkuActivo = MostrarSku,
        AUTO_RELLENADO = Autorellenar,
        NoEditarElementos = NoEditable,
        NoPermiteBorrarPolizaElemento = BloquearEliminarProducto,
        OrdenPorClave = OrdenarPorClave,
        OrdenPorNombre = OrdenarPorNombre,
        OrdenPorDescripcion = OrdenarPorDescripcion,
        OrdenPorReferencias = OrdenarPorReferencias,
        OrdenPorSKU = OrdenarPorSku,
        OrdenPorReferenciasProducto = OrdenarPorRefsProductoPrecio,
        OrdenPorOrden = OrdenarPorOrdenProductoPrecio,
        SortClave = OrdenarPorClave,
        SortNombre = OrdenarPorNombre,
        SortDescripcion = OrdenarPorDescripcion,
        SortReferencias = OrdenarPorReferencias,
        SortSku = OrdenarPorSku,
        SortOrden = OrdenarPorOrdenProductoPrecio,
        SortCodigoB = OrdenarPorCodigoB,
        Todos = 0x7FFFFFFFFF
    }

    [Flags]
    public enum PolizasGeneralFlags
    {
        Ninguno = 0,
        AgruparPorTipo = 1 << 0,
        BloquearNuevaPoliza = 1 << 1,
        LetraGrande = 1 << 2,
        OcultarHoras = 1 << 3,
        TAMANIO_TOTALES_GRANDE = 1 << 4,
        Tabletas = 1 << 5,

        /// <summary>
        /// The names the policy screens use for the bits above.
        /// </summary>
        AumentaTamletra = LetraGrande,
        BigFonts = LetraGrande,
        MostrarPolizaTipo_Agrupando_ContraPorTipo = AgruparPorTipo,
        Todos = 0xFFFF
    }


    public enum PushCmd : long
    {
        Sincronizar = 1L << 0,
        Query = 1L << 1
    }

    /// <summary>
    /// Values are implicit from 0 in order. ALTA is 0, so a default value reads as the highest
    /// priority.
    /// </summary>
    public enum PushPrioridad
    {
        ALTA,

        MEDIA,

        BAJA,

        NA
    }

    public enum PushTipo : long
    {
        CanCancel = 1L << 0,
        UseStatusToExpire = 1L << 1
    }

    /// <summary>
    /// Opciones de comportamiento en itinerarios
    /// </summary>
    public enum RutaElementosFlags
    {
        /// <summary>
        /// ConCheck is 0, so HasFlag(ConCheck) is always true; it only means that no other bit is
        /// set. The remaining values are distinct bits and can be combined with OR.
        /// </summary>
        ConCheck = 0x00,
        SinCheck = 0x01,
        ConGpsCheck = 0x02,
        ValidarGeoCercaCheckIn = 0x04,
        ValidarGeoCercaCheckOut = 0x08,
        NominaAsistencia = 0x10,
    }

    /// <summary>
    /// Flags para casos especiales de seguridad
    /// </summary>
    [Flags]
    public enum SeguridadFlags
    {
        ValidarCambioHora = 1 << 0, // validar que el usuario no afecte el reloj del dispositivo
    }

    /// <summary>
    /// Pasos de la sincronizacion que determinan los mensajes y posibles accionese
    /// </summary>
    public enum SincronizacionStep
    {
        /// <summary>
        /// Values are implicit: Enviando is 1 and Fin is 2. The declared order is the order of the
        /// steps.
        /// </summary>
        Inicio = 0,
        Enviando,
        Fin,
        /// <summary>
        /// The names the send tray uses for the same three steps.
        /// </summary>
        Init = Inicio,
        Starting = Inicio,
        Running = Enviando,
        Done = Fin
    }

    public enum TipoRuta
    {
        /// <summary>
        /// Only 1 and 5 have names. Any other stored number casts to an unnamed value.
        /// </summary>
        AutoServicios = 1,
        Detalle = 0x05,
        /// <summary>
        /// An assembly route; its stops are left out of the plain route list.
        /// </summary>
        Ensamble = 0x06
    }
    /// <summary>
    /// Here Local is 0 and Server is 1. TipoRutaElementoFormato uses the reverse numbering, so
    /// values cannot be cast from one enum to the other.
    /// </summary>
    public enum TipoRutaElemento
    {
        Local = 0,
        Server = 1,
    }

    public enum ToolsActions
    {
        WIFITEST = 0,

        HELP = 1,

        REGISTRY = 2,

        /// <summary>
        /// The names the help screen uses for the same tools.
        /// </summary>
        ProbarConexion = WIFITEST,
        Soporte = HELP,
        RegistroEquipo = REGISTRY
    }

    public enum VisitBotonesKey
    {
        /// <summary>
        /// Each Description holds the two-letter key for its button. Keys must stay unique for
        /// lookups by key to be unambiguous.
        /// </summary>
        [Description("CH")]
        CHECK,

        [Description("PO")]
        POLIZA,

        [Description("AR")]
        ARCHIVOS,

        [Description("CA")]
        CANCELAR,

        [Description("MA")]
        MAPA,

        [Description("AC")]
        ACTIVIDADES,

        [Description("FO")]
        FOTO,

        [Description("OB")]
        OBSERVACIONES,

        [Description("RW")]
        REPORTESWEB
    }
    #endregion Base
}
