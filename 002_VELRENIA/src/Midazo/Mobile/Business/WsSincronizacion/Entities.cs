#pragma warning disable 1591

namespace Midazo.Mobile.Business.WsSincronizacion {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfModelo_Devolucion))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfPdeInfoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfActualizacionAndroidStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfReporteStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfPushMensajeStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfString))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfPremioStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfByte))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfArchivoDescargaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfSyncReportStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfTaskStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfBancoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfCuentaAnomaliaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfCuentaPlantillaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfRutaElementoCuentaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfCuentaElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfCuentaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfFormatoAgrupacionStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfFormatoPlantillaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfRutaElementoPedidoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfMensajeStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfFormatoElementoFlujoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfProductoPrecioListaEmpresaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfProductoPrecioStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfProductoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfPolizaTipoAsignacionStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfPolizaTipoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfPolizaElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfPolizaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfParametroValorStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfEquipoParametroStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfDispositivoParametrosStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfUsuarioStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfComentarioStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfCatalogoGruposElementosStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfCatalogoElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfCatalogoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfFormatoElementoComentarioStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfFormatoElementoCatalogoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfFormatoElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfFormatoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfFormatoPrecargadoRespuestaCatalogoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfFormatoPrecargadoElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfFormatoPrecargadoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfRutaElementoFormatoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfRutaElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfRutaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfDomicilioStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfEmpresaStruct))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public class OperationInfoStruct {
        
        private int opCodeField;
        
        private int scopeIdentityField;
        
        private long lastSyncTicksField;
        
        private string messageField;
        
        private int tagField;
        
        private int tagFlagsField;
        
        public int OpCode {
            get {
                return this.opCodeField;
            }
            set {
                this.opCodeField = value;
            }
        }
        
        public int ScopeIdentity {
            get {
                return this.scopeIdentityField;
            }
            set {
                this.scopeIdentityField = value;
            }
        }
        
        public long LastSyncTicks {
            get {
                return this.lastSyncTicksField;
            }
            set {
                this.lastSyncTicksField = value;
            }
        }
        
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        public int Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
        
        public int TagFlags {
            get {
                return this.tagFlagsField;
            }
            set {
                this.tagFlagsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public class Modelo_Devolucion_Producto {
        
        private string loteField;
        
        private string familiaField;
        
        private string productoField;
        
        private int piezasField;
        
        public string Lote {
            get {
                return this.loteField;
            }
            set {
                this.loteField = value;
            }
        }
        
        public string Familia {
            get {
                return this.familiaField;
            }
            set {
                this.familiaField = value;
            }
        }
        
        public string Producto {
            get {
                return this.productoField;
            }
            set {
                this.productoField = value;
            }
        }
        
        public int Piezas {
            get {
                return this.piezasField;
            }
            set {
                this.piezasField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public class Modelo_Devolucion {
        
        private string folioMovilField;
        
        private int idEmpresaField;
        
        private string folioInternoField;
        
        private int conceptoField;
        
        private Modelo_Devolucion_Producto[] productosField;
        
        private int cantidadTotalField;
        
        private byte[][] evidenciaProductoField;
        
        private string[] evidenciaProductoNombresField;
        
        private string folioTiendaField;
        
        private byte[][] evidenciaFolioField;
        
        private string[] evidenciaFolioNombresField;
        
        private string costoField;
        
        private int idServidorField;
        
        private System.DateTime fechaUltimaModificacionField;
        
        private int estatusField;
        
        private int idRutaElementoField;
        
        private RegistroGpsStruct registroGpsField;
        
        public string FolioMovil {
            get {
                return this.folioMovilField;
            }
            set {
                this.folioMovilField = value;
            }
        }
        
        public int IdEmpresa {
            get {
                return this.idEmpresaField;
            }
            set {
                this.idEmpresaField = value;
            }
        }
        
        public string FolioInterno {
            get {
                return this.folioInternoField;
            }
            set {
                this.folioInternoField = value;
            }
        }
        
        public int Concepto {
            get {
                return this.conceptoField;
            }
            set {
                this.conceptoField = value;
            }
        }
        
        public Modelo_Devolucion_Producto[] Productos {
            get {
                return this.productosField;
            }
            set {
                this.productosField = value;
            }
        }
        
        public int CantidadTotal {
            get {
                return this.cantidadTotalField;
            }
            set {
                this.cantidadTotalField = value;
            }
        }
        
        public byte[][] EvidenciaProducto {
            get {
                return this.evidenciaProductoField;
            }
            set {
                this.evidenciaProductoField = value;
            }
        }
        
        public string[] EvidenciaProductoNombres {
            get {
                return this.evidenciaProductoNombresField;
            }
            set {
                this.evidenciaProductoNombresField = value;
            }
        }
        
        public string FolioTienda {
            get {
                return this.folioTiendaField;
            }
            set {
                this.folioTiendaField = value;
            }
        }
        
        public byte[][] EvidenciaFolio {
            get {
                return this.evidenciaFolioField;
            }
            set {
                this.evidenciaFolioField = value;
            }
        }
        
        public string[] EvidenciaFolioNombres {
            get {
                return this.evidenciaFolioNombresField;
            }
            set {
                this.evidenciaFolioNombresField = value;
            }
        }
        
        public string Costo {
            get {
                return this.costoField;
            }
            set {
                this.costoField = value;
            }
        }
        
        public int IdServidor {
            get {
                return this.idServidorField;
            }
            set {
                this.idServidorField = value;
            }
        }
        
        public System.DateTime FechaUltimaModificacion {
            get {
                return this.fechaUltimaModificacionField;
            }
            set {
                this.fechaUltimaModificacionField = value;
            }
        }
        
        public int Estatus {
            get {
                return this.estatusField;
            }
            set {
                this.estatusField = value;
            }
        }
        
        public int IdRutaElemento {
            get {
                return this.idRutaElementoField;
            }
            set {
                this.idRutaElementoField = value;
            }
        }
        
        public RegistroGpsStruct RegistroGps {
            get {
                return this.registroGpsField;
            }
            set {
                this.registroGpsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public class RegistroGpsStruct : BaseStruct {
        
        private int idEquipoField;
        
        private int idUsuarioField;
        
        private double latitudField;
        
        private double longitudField;
        
        private double velocidadField;
        
        private double altitudField;
        
        private int rumboField;
        
        private System.DateTime fechaGpsField;
        
        private System.DateTime fechaSistemaField;
        
        private System.DateTime fechaServidorField;
        
        private System.Guid equipoUidField;
        
        private int banderasField;
        
        private int bateriaField;
        
        public int IdEquipo {
            get {
                return this.idEquipoField;
            }
            set {
                this.idEquipoField = value;
            }
        }
        
        public int IdUsuario {
            get {
                return this.idUsuarioField;
            }
            set {
                this.idUsuarioField = value;
            }
        }
        
        public double Latitud {
            get {
                return this.latitudField;
            }
            set {
                this.latitudField = value;
            }
        }
        
        public double Longitud {
            get {
                return this.longitudField;
            }
            set {
                this.longitudField = value;
            }
        }
        
        public double Velocidad {
            get {
                return this.velocidadField;
            }
            set {
                this.velocidadField = value;
            }
        }
        
        public double Altitud {
            get {
                return this.altitudField;
            }
            set {
                this.altitudField = value;
            }
        }
        
        public int Rumbo {
            get {
                return this.rumboField;
            }
            set {
                this.rumboField = value;
            }
        }
        
        public System.DateTime FechaGps {
            get {
                return this.fechaGpsField;
            }
            set {
                this.fechaGpsField = value;
            }
        }
        
        public System.DateTime FechaSistema {
            get {
                return this.fechaSistemaField;
            }
            set {
                this.fechaSistemaField = value;
            }
        }
        
        public System.DateTime FechaServidor {
            get {
                return this.fechaServidorField;
            }
            set {
                this.fechaServidorField = value;
            }
        }
        
        public System.Guid EquipoUid {
            get {
                return this.equipoUidField;
            }
            set {
                this.equipoUidField = value;
            }
        }
        
        public int Banderas {
            get {
                return this.banderasField;
            }
            set {
                this.banderasField = value;
            }
        }
        
        public int Bateria {
            get {
                return this.bateriaField;
            }
            set {
                this.bateriaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ActualizacionAndroidStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PushMensajeStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PremioStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArchivoDescargaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SyncReportStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BancoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CuentaAnomaliaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CuentaPlantillaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CuentaElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CuentaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RutaElementoPedidoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MensajeStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormatoElementoFlujoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProductoPrecioListaEmpresaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProductoPrecioStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProductoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PolizaTipoAsignacionStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PolizaTipoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PolizaElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RegistroGpsStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PolizaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ParametroValorStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EquipoParametroStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DispositivoParametrosStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UsuarioStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ComentarioStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CatalogoGruposElementosStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CatalogoElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormatoElementoComentarioStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormatoElementoCatalogoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormatoElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormatoPrecargadoRespuestaCatalogoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormatoPrecargadoElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormatoPrecargadoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RutaElementoFormatoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RutaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DomicilioStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RutaElementoCuentaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormatoAgrupacionStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormatoPlantillaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CatalogoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormatoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RutaElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EmpresaStruct))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public class BaseStruct {
        
        private int idField;
        
        private System.DateTime fechaCreacionField;
        
        private System.DateTime fechaUltimaModificacionField;
        
        private int idEstatusField;
        
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public System.DateTime FechaCreacion {
            get {
                return this.fechaCreacionField;
            }
            set {
                this.fechaCreacionField = value;
            }
        }
        
        public System.DateTime FechaUltimaModificacion {
            get {
                return this.fechaUltimaModificacionField;
            }
            set {
                this.fechaUltimaModificacionField = value;
            }
        }
        
        public int IdEstatus {
            get {
                return this.idEstatusField;
            }
            set {
                this.idEstatusField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public class ActualizacionAndroidStruct : BaseStruct {
        
        private string aplicacionField;
        
        private string packageField;
        
        private string versionNameField;
        
        private int versionCodeField;
        
        private string apkNombreField;
        
        private string apkUrlField;
        
        private string notasField;
        
        private System.DateTime fechaObligatoriaField;
        
        private int banderasField;
        
        private string sqlScriptField;
        
        public string Aplicacion {
            get {
                return this.aplicacionField;
            }
            set {
                this.aplicacionField = value;
            }
        }
        
        public string Package {
            get {
                return this.packageField;
            }
            set {
                this.packageField = value;
            }
        }
        
        public string VersionName {
            get {
                return this.versionNameField;
            }
            set {
                this.versionNameField = value;
            }
        }
        
        public int VersionCode {
            get {
                return this.versionCodeField;
            }
            set {
                this.versionCodeField = value;
            }
        }
        
        public string ApkNombre {
            get {
                return this.apkNombreField;
            }
            set {
                this.apkNombreField = value;
            }
        }
        
        public string ApkUrl {
            get {
                return this.apkUrlField;
            }
            set {
                this.apkUrlField = value;
            }
        }
        
        public string Notas {
            get {
                return this.notasField;
            }
            set {
                this.notasField = value;
            }
        }
        
        public System.DateTime FechaObligatoria {
            get {
                return this.fechaObligatoriaField;
            }
            set {
                this.fechaObligatoriaField = value;
            }
        }
        
        public int Banderas {
            get {
                return this.banderasField;
            }
            set {
                this.banderasField = value;
            }
        }
        
        public string SqlScript {
            get {
                return this.sqlScriptField;
            }
            set {
                this.sqlScriptField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public class PushMensajeStruct : BaseStruct {
        
        private string claveField;
        
        private string descripcionField;
        
        private System.DateTime fechaInicioField;
        
        private System.DateTime fechaFinField;
        
        private string mensajeHTMLField;
        
        private string estadosMsgTextoField;
        
        private string formatosMsgTextoField;
        
        private int prioridadField;
        
        private int tipoMensajeField;
        
        private int estadoActualField;
        
        private int estatusField;
        
        private int idEmpresaField;
        
        private string formatosFechaMsgTextoField;
        
        public string Clave {
            get {
                return this.claveField;
            }
            set {
                this.claveField = value;
            }
        }
        
        public string Descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        public System.DateTime FechaInicio {
            get {
                return this.fechaInicioField;
            }
            set {
                this.fechaInicioField = value;
            }
        }
        
        public System.DateTime FechaFin {
            get {
                return this.fechaFinField;
            }
            set {
                this.fechaFinField = value;
            }
        }
        
        public string MensajeHTML {
            get {
                return this.mensajeHTMLField;
            }
            set {
                this.mensajeHTMLField = value;
            }
        }
        
        public string EstadosMsgTexto {
            get {
                return this.estadosMsgTextoField;
            }
            set {
                this.estadosMsgTextoField = value;
            }
        }
        
        public string FormatosMsgTexto {
            get {
                return this.formatosMsgTextoField;
            }
            set {
                this.formatosMsgTextoField = value;
            }
        }
        
        public int Prioridad {
            get {
                return this.prioridadField;
            }
            set {
                this.prioridadField = value;
            }
        }
        
        public int TipoMensaje {
            get {
                return this.tipoMensajeField;
            }
            set {
                this.tipoMensajeField = value;
            }
        }
        
        public int EstadoActual {
            get {
                return this.estadoActualField;
            }
            set {
                this.estadoActualField = value;
            }
        }
        
        public int Estatus {
            get {
                return this.estatusField;
            }
            set {
                this.estatusField = value;
            }
        }
        
        public int IdEmpresa {
            get {
                return this.idEmpresaField;
            }
            set {
                this.idEmpresaField = value;
            }
        }
        
        public string FormatosFechaMsgTexto {
            get {
                return this.formatosFechaMsgTextoField;
            }
            set {
                this.formatosFechaMsgTextoField = value;
            }
        }
    }
}

#pragma warning restore 1591
