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
    }

    [Flags]
    public enum ParamConfirmaciones : long
    {
        Ninguno = 0,
        FotoEmpresa = 1 << 0,
        SaltarPreguntaEnvioFormato = 1 << 1,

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


        Todos = 0xFFF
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

    [Flags]
    public enum PolizaFlags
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
        Todos = 0xFFFFF
    }

    [Flags]
    public enum PolizasGeneralFlags
    {
        Ninguno = 0,
        AgruparPorTipo = 1 << 0,
        BloquearNuevaPoliza = 1 << 1,
        LetraGrande = 1 << 2,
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
        Fin
    }

    public enum TipoRuta
    {
        /// <summary>
        /// Only 1 and 5 have names. Any other stored number casts to an unnamed value.
        /// </summary>
        AutoServicios = 1,
        Detalle = 0x05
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

        REGISTRY = 2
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
