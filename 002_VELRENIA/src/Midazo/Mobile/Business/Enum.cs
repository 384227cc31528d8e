using Midazo.Mobile.Business.Business.Enums;
using System.ComponentModel;


namespace Midazo.Mobile.Business
{
    /// <summary>
    /// Valores del ID devuelto por web service cuando el servidor confirma la recepción
    /// de la información.
    /// </summary>
    public enum ArchivoEstatus
    {
        /// <summary>
        /// NoEnviado is -1, so an unset field with the default value 0 matches neither state.
        /// </summary>
        NoEnviado = -1,
        Enviado = 1,
    }

    public enum CatalogoEstatus
    {
        Inactivo = 0,
        Activo = 1
    }

    public enum EstadoEnvio
    {
        NoDefinido = 0,
        WebService = 1,
        LoadData = 2,
        CatalogosAprendidos = 3,
        EnvioHeader = 4,
        EnvioImagenes = 5,

        /// <summary>
        /// The send screens name the five stages in their own words, one icon each, in this
        /// order: service check, catalogs, data loading, record, files. Each name below is the
        /// stage at the same place, so a screen lights the icon of the stage a worker reports.
        /// </summary>
        WebServicePing = WebService,
        CatalogoCuentas = WebService,
        Catalogo = CatalogosAprendidos,
        Catalogos = CatalogosAprendidos,
        WebServiceVersionCatalogos = CatalogosAprendidos,
        CatalogoImagenes = CatalogosAprendidos,
        CargaDatos = LoadData,
        Cargando = LoadData,
        WebServiceEnviarCuenta = LoadData,
        DatosGenerales = LoadData,
        Registro = EnvioHeader,
        Registrando = EnvioHeader,
        WebServiceEnviarRegistro = EnvioHeader,
        RegistroCobranza = EnvioHeader,
        Archivo = EnvioImagenes,
        Archivos = EnvioImagenes,
        WebServiceEnviarImagen = EnvioImagenes,

        /// <summary>
        /// Steps of the general send screen.
        /// </summary>
        Instalado = 10,
        Envio = 11,
        Multimedia = 12,
        Terminado = 13,
        Error = 14
    }

    /// <summary>
    /// Estaus de las RUTAS
    /// </summary>
    public enum EstatusCumplimientoRuta
    {
        NoIniciada = 0,
        /// <summary>
        /// The Description attribute gives display text for Incompleta that differs from its name,
        /// for code that reads the attribute.
        /// </summary>
        [Description("Enviándose")]
        Incompleta = 1,
        Terminada = 2,
        Enviada = 3,
        Vencida = 4, // cuando se baja la ruta del servidor y no tiene las validaciones correctas de fecha
        /// <summary>
        /// The names the route screens use for the states above, and three more outcomes of a form.
        /// </summary>
        NoVisitado = NoIniciada,
        Pendiente = NoIniciada,
        EnProceso = Incompleta,
        Cumplido = Terminada,
        Vencido = Vencida,
        Cancelado = 5,
        Incumplido = 6,
        Omitido = 7
    }

    /// <summary>
    /// Estaus de las RUTAS
    /// </summary>
    public enum EstatusCumplimientoRutaElemento
    {
        NoIniciada = 0,
        EnProceso = 1,
        Completa = 2,
        Vencida = 3,
        Cancelada = 4,
        Reprogramada = 5,
        /// <summary>
        /// The names the route screens use for the states above.
        /// </summary>
        NoVisitado = NoIniciada,
        Pendiente = NoIniciada,
        Visitado = EnProceso,
        Cumplido = Completa,
        Vencido = Vencida,
        Cancelado = Cancelada,
    }

    /// <summary>
    /// Each menu has its own bit, so menus can be combined. For example, Rutas | Sincronizar is 9,
    /// and Ninguno (0) means no menu.
    /// </summary>
    [System.Flags]
    public enum Menus
    {
        Ninguno = 0,
        Rutas = 1 << 0,
        Formatos = 1 << 1,
        MenuNuevo = 1 << 2,
        Sincronizar = 1 << 3,
        Herramientas = 1 << 4,
        Salir = 1 << 5
    }
 
    public enum SyncErrorLevel
    {
        WsConnect = 0,
        WsResponse = 1,
        Db = 2,
        Sucess = 3,
    }

    public enum RegistroPedidoEstatus
    {
        NoDefinido = 0,
        Creado = 1,
        Enviando = 2,
        Terminado = 3
    }

    public enum RegistroDatosEstatus
    {
        NoDefinido = 0,
        Creado = 1,
        Enviando = 2,
        Terminado = 3,
        Terminada = Terminado
    }
}
