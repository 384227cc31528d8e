#pragma warning disable 1591

namespace Midazo.Mobile.Business.WsDatos {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfModelo_Devolucion))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfPolizaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfPremioStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfRutaElementoFormatoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfRutaElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfImpresionEventoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfCierreStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfParcialStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfEventoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfGestionStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfRegistroDatosLogStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfRegistroPedidoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfTaskStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfTaskLogStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfPushMensajeLogStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfFormatoCatalogoElementoAutoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfArchivoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfInt32))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfBoolean))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfRegistroGpsStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfRegistroDatosStruct))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationInfoStruct {
        
        private int opCodeField;
        
        private int scopeIdentityField;
        
        private long lastSyncTicksField;
        
        private string messageField;
        
        private int tagField;
        
        private int tagFlagsField;
        
        /// <remarks/>
        public int OpCode {
            get {
                return this.opCodeField;
            }
            set {
                this.opCodeField = value;
            }
        }
        
        /// <remarks/>
        public int ScopeIdentity {
            get {
                return this.scopeIdentityField;
            }
            set {
                this.scopeIdentityField = value;
            }
        }
        
        /// <remarks/>
        public long LastSyncTicks {
            get {
                return this.lastSyncTicksField;
            }
            set {
                this.lastSyncTicksField = value;
            }
        }
        
        /// <remarks/>
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        public int Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
        
        /// <remarks/>
        public int TagFlags {
            get {
                return this.tagFlagsField;
            }
            set {
                this.tagFlagsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class PolizaStruct : BaseStruct {
        
        private RegistroGpsStruct registroGpsField;
        
        private System.Nullable<System.Guid> guidField;
        
        private System.Nullable<int> idEmpresaField;
        
        private System.Nullable<int> idProductoPrecioListaField;
        
        private System.Nullable<int> idPolizaTipoField;
        
        private System.Nullable<int> idRegistroGpsField;
        
        private System.Nullable<int> idRutaElementoField;
        
        private System.Nullable<int> idPolizaSeguimientoField;
        
        private System.Nullable<int> idEquipoField;
        
        private string seguimientoExternoField;
        
        private string observacionesField;
        
        private string referenciasField;
        
        private System.Nullable<bool> descargarField;
        
        private System.Nullable<System.DateTime> fechaCreacionEquipoField;
        
        private PolizaElementoStruct[] polizaElementosField;
        
        public RegistroGpsStruct RegistroGps {
            get {
                return this.registroGpsField;
            }
            set {
                this.registroGpsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdEmpresa {
            get {
                return this.idEmpresaField;
            }
            set {
                this.idEmpresaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdProductoPrecioLista {
            get {
                return this.idProductoPrecioListaField;
            }
            set {
                this.idProductoPrecioListaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdPolizaTipo {
            get {
                return this.idPolizaTipoField;
            }
            set {
                this.idPolizaTipoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdRegistroGps {
            get {
                return this.idRegistroGpsField;
            }
            set {
                this.idRegistroGpsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdRutaElemento {
            get {
                return this.idRutaElementoField;
            }
            set {
                this.idRutaElementoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdPolizaSeguimiento {
            get {
                return this.idPolizaSeguimientoField;
            }
            set {
                this.idPolizaSeguimientoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdEquipo {
            get {
                return this.idEquipoField;
            }
            set {
                this.idEquipoField = value;
            }
        }
        
        /// <remarks/>
        public string SeguimientoExterno {
            get {
                return this.seguimientoExternoField;
            }
            set {
                this.seguimientoExternoField = value;
            }
        }
        
        /// <remarks/>
        public string Observaciones {
            get {
                return this.observacionesField;
            }
            set {
                this.observacionesField = value;
            }
        }
        
        /// <remarks/>
        public string Referencias {
            get {
                return this.referenciasField;
            }
            set {
                this.referenciasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Descargar {
            get {
                return this.descargarField;
            }
            set {
                this.descargarField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> FechaCreacionEquipo {
            get {
                return this.fechaCreacionEquipoField;
            }
            set {
                this.fechaCreacionEquipoField = value;
            }
        }
        
        /// <remarks/>
        public PolizaElementoStruct[] PolizaElementos {
            get {
                return this.polizaElementosField;
            }
            set {
                this.polizaElementosField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class PolizaElementoStruct : BaseStruct {
        
        private RegistroGpsStruct registroGpsField;
        
        private System.Nullable<System.Guid> guidField;
        
        private System.Nullable<int> idPolizaField;
        
        private System.Nullable<int> idProductoPrecioField;
        
        private System.Nullable<int> idRegistroGpsField;
        
        private System.Nullable<double> cantidad1Field;
        
        private System.Nullable<double> cantidad2Field;
        
        private System.Nullable<double> cantidad3Field;
        
        private System.Nullable<double> precio1Field;
        
        private System.Nullable<double> precio2Field;
        
        private System.Nullable<double> precio3Field;
        
        private string texto1Field;
        
        private string texto2Field;
        
        private string texto3Field;
        
        private string referenciasField;
        
        private System.Nullable<System.DateTime> fechaCreacionEquipoField;
        
        /// <remarks/>
        public RegistroGpsStruct RegistroGps {
            get {
                return this.registroGpsField;
            }
            set {
                this.registroGpsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdPoliza {
            get {
                return this.idPolizaField;
            }
            set {
                this.idPolizaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdProductoPrecio {
            get {
                return this.idProductoPrecioField;
            }
            set {
                this.idProductoPrecioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdRegistroGps {
            get {
                return this.idRegistroGpsField;
            }
            set {
                this.idRegistroGpsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Cantidad1 {
            get {
                return this.cantidad1Field;
            }
            set {
                this.cantidad1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Cantidad2 {
            get {
                return this.cantidad2Field;
            }
            set {
                this.cantidad2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Cantidad3 {
            get {
                return this.cantidad3Field;
            }
            set {
                this.cantidad3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Precio1 {
            get {
                return this.precio1Field;
            }
            set {
                this.precio1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Precio2 {
            get {
                return this.precio2Field;
            }
            set {
                this.precio2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Precio3 {
            get {
                return this.precio3Field;
            }
            set {
                this.precio3Field = value;
            }
        }
        
        /// <remarks/>
        public string Texto1 {
            get {
                return this.texto1Field;
            }
            set {
                this.texto1Field = value;
            }
        }
        
        /// <remarks/>
        public string Texto2 {
            get {
                return this.texto2Field;
            }
            set {
                this.texto2Field = value;
            }
        }
        
        /// <remarks/>
        public string Texto3 {
            get {
                return this.texto3Field;
            }
            set {
                this.texto3Field = value;
            }
        }
        
        /// <remarks/>
        public string Referencias {
            get {
                return this.referenciasField;
            }
            set {
                this.referenciasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> FechaCreacionEquipo {
            get {
                return this.fechaCreacionEquipoField;
            }
            set {
                this.fechaCreacionEquipoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class PremioStruct : BaseStruct {
        
        private int idRutaField;
        
        private int folioField;
        
        private int idRutaElementoSembradoField;
        
        private int idRutaElementoGanadoField;
        
        private double premioField;
        
        /// <remarks/>
        public int IdRuta {
            get {
                return this.idRutaField;
            }
            set {
                this.idRutaField = value;
            }
        }
        
        /// <remarks/>
        public int Folio {
            get {
                return this.folioField;
            }
            set {
                this.folioField = value;
            }
        }
        
        /// <remarks/>
        public int IdRutaElementoSembrado {
            get {
                return this.idRutaElementoSembradoField;
            }
            set {
                this.idRutaElementoSembradoField = value;
            }
        }
        
        /// <remarks/>
        public int IdRutaElementoGanado {
            get {
                return this.idRutaElementoGanadoField;
            }
            set {
                this.idRutaElementoGanadoField = value;
            }
        }
        
        /// <remarks/>
        public double premio {
            get {
                return this.premioField;
            }
            set {
                this.premioField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class RutaElementoFormatoStruct : BaseStruct {
        
        private int idRutaElementoField;
        
        private int idFormatoField;
        
        private System.DateTime fechaProgramadaInicialField;
        
        private System.DateTime fechaProgramadaFinalField;
        
        private System.DateTime fechaCreacionEnEquipoField;
        
        private System.Guid guidRutaElementoFormatoIdField;
        
        private int equipoIdField;
        
        private string claveField;
        
        private string descripcionField;
        
        private bool obligatorioField;
        
        private string descripcionHtmlField;
        
        private int modificadoresField;
        
        /// <remarks/>
        public int IdRutaElemento {
            get {
                return this.idRutaElementoField;
            }
            set {
                this.idRutaElementoField = value;
            }
        }
        
        /// <remarks/>
        public int IdFormato {
            get {
                return this.idFormatoField;
            }
            set {
                this.idFormatoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaProgramadaInicial {
            get {
                return this.fechaProgramadaInicialField;
            }
            set {
                this.fechaProgramadaInicialField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaProgramadaFinal {
            get {
                return this.fechaProgramadaFinalField;
            }
            set {
                this.fechaProgramadaFinalField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaCreacionEnEquipo {
            get {
                return this.fechaCreacionEnEquipoField;
            }
            set {
                this.fechaCreacionEnEquipoField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid GuidRutaElementoFormatoId {
            get {
                return this.guidRutaElementoFormatoIdField;
            }
            set {
                this.guidRutaElementoFormatoIdField = value;
            }
        }
        
        /// <remarks/>
        public int EquipoId {
            get {
                return this.equipoIdField;
            }
            set {
                this.equipoIdField = value;
            }
        }
        
        /// <remarks/>
        public string Clave {
            get {
                return this.claveField;
            }
            set {
                this.claveField = value;
            }
        }
        
        /// <remarks/>
        public string Descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        /// <remarks/>
        public bool Obligatorio {
            get {
                return this.obligatorioField;
            }
            set {
                this.obligatorioField = value;
            }
        }
        
        /// <remarks/>
        public string DescripcionHtml {
            get {
                return this.descripcionHtmlField;
            }
            set {
                this.descripcionHtmlField = value;
            }
        }
        
        /// <remarks/>
        public int Modificadores {
            get {
                return this.modificadoresField;
            }
            set {
                this.modificadoresField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class RutaElementoStruct : GenericoStruct {
        
        private int idColorEquipoField;
        
        private double pesoField;
        
        private int idRutaField;
        
        private int ordenField;
        
        private System.DateTime fechaProgramadaField;
        
        private System.DateTime fechaProgramadaFinalField;
        
        private int idTipoField;
        
        private int idDomicilioField;
        
        private double latitudField;
        
        private double longitudField;
        
        private string referenciaField;
        
        private string observacionesField;
        
        private string zonaField;
        
        private System.DateTime fechaCreacionEnEquipoField;
        
        private System.Guid guidRutaElementoIdField;
        
        private string descripcionHTMLField;
        
        private int idRutaElementoOriginalField;
        
        private string claveField;
        
        private int banderasField;

        private string encabezado1Field;

        private string encabezado2Field;

        private string encabezado3Field;

        private string encabezado4Field;

        /// <remarks/>
        public int IdColorEquipo {
            get {
                return this.idColorEquipoField;
            }
            set {
                this.idColorEquipoField = value;
            }
        }
        
        /// <remarks/>
        public double Peso {
            get {
                return this.pesoField;
            }
            set {
                this.pesoField = value;
            }
        }
        
        /// <remarks/>
        public int IdRuta {
            get {
                return this.idRutaField;
            }
            set {
                this.idRutaField = value;
            }
        }
        
        /// <remarks/>
        public int Orden {
            get {
                return this.ordenField;
            }
            set {
                this.ordenField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaProgramada {
            get {
                return this.fechaProgramadaField;
            }
            set {
                this.fechaProgramadaField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaProgramadaFinal {
            get {
                return this.fechaProgramadaFinalField;
            }
            set {
                this.fechaProgramadaFinalField = value;
            }
        }
        
        /// <remarks/>
        public int IdTipo {
            get {
                return this.idTipoField;
            }
            set {
                this.idTipoField = value;
            }
        }
        
        /// <remarks/>
        public int IdDomicilio {
            get {
                return this.idDomicilioField;
            }
            set {
                this.idDomicilioField = value;
            }
        }
        
        /// <remarks/>
        public double Latitud {
            get {
                return this.latitudField;
            }
            set {
                this.latitudField = value;
            }
        }
        
        /// <remarks/>
        public double Longitud {
            get {
                return this.longitudField;
            }
            set {
                this.longitudField = value;
            }
        }
        
        /// <remarks/>
        public string Referencia {
            get {
                return this.referenciaField;
            }
            set {
                this.referenciaField = value;
            }
        }
        
        /// <remarks/>
        public string Observaciones {
            get {
                return this.observacionesField;
            }
            set {
                this.observacionesField = value;
            }
        }
        
        /// <remarks/>
        public string Zona {
            get {
                return this.zonaField;
            }
            set {
                this.zonaField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaCreacionEnEquipo {
            get {
                return this.fechaCreacionEnEquipoField;
            }
            set {
                this.fechaCreacionEnEquipoField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid GuidRutaElementoId {
            get {
                return this.guidRutaElementoIdField;
            }
            set {
                this.guidRutaElementoIdField = value;
            }
        }
        
        /// <remarks/>
        public string DescripcionHTML {
            get {
                return this.descripcionHTMLField;
            }
            set {
                this.descripcionHTMLField = value;
            }
        }
        
        /// <remarks/>
        public int IdRutaElementoOriginal {
            get {
                return this.idRutaElementoOriginalField;
            }
            set {
                this.idRutaElementoOriginalField = value;
            }
        }
        
        /// <remarks/>
        public string Clave {
            get {
                return this.claveField;
            }
            set {
                this.claveField = value;
            }
        }
        
        /// <remarks/>
        public int Banderas {
            get {
                return this.banderasField;
            }
            set {
                this.banderasField = value;
            }
        }

        /// <remarks/>
        public string Encabezado1 {
            get {
                return this.encabezado1Field;
            }
            set {
                this.encabezado1Field = value;
            }
        }

        /// <remarks/>
        public string Encabezado2 {
            get {
                return this.encabezado2Field;
            }
            set {
                this.encabezado2Field = value;
            }
        }

        /// <remarks/>
        public string Encabezado3 {
            get {
                return this.encabezado3Field;
            }
            set {
                this.encabezado3Field = value;
            }
        }

        /// <remarks/>
        public string Encabezado4 {
            get {
                return this.encabezado4Field;
            }
            set {
                this.encabezado4Field = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class RutaElementoSimpleStruct : GenericoStruct {

        private int ordenField;

        private System.DateTime fechaProgramadaInicialField;

        private System.DateTime fechaProgramadaFinalField;

        private string referenciaField;

        private string observacionesField;

        private double pesoField;

        /// <remarks/>
        public int Orden {
            get {
                return this.ordenField;
            }
            set {
                this.ordenField = value;
            }
        }

        /// <remarks/>
        public System.DateTime FechaProgramadaInicial {
            get {
                return this.fechaProgramadaInicialField;
            }
            set {
                this.fechaProgramadaInicialField = value;
            }
        }

        /// <remarks/>
        public System.DateTime FechaProgramadaFinal {
            get {
                return this.fechaProgramadaFinalField;
            }
            set {
                this.fechaProgramadaFinalField = value;
            }
        }

        /// <remarks/>
        public string Referencia {
            get {
                return this.referenciaField;
            }
            set {
                this.referenciaField = value;
            }
        }

        /// <remarks/>
        public string Observaciones {
            get {
                return this.observacionesField;
            }
            set {
                this.observacionesField = value;
            }
        }

        /// <remarks/>
        public double Peso {
            get {
                return this.pesoField;
            }
            set {
                this.pesoField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class CierreStruct : CorteBaseStruct {
        
        private System.Guid equipoUidField;
        
        private System.Guid idUsuarioField;
        
        private System.DateTime fechaCreacionEquipoField;
        
        private System.DateTime fechaInicioField;
        
        private int idTipoField;
        
        private int idEquipoField;
        
        private int[] elementosField;
        
        private string observacionesField;
        
        private RegistroGpsStruct registroGpsField;
        
        /// <remarks/>
        public System.Guid EquipoUid {
            get {
                return this.equipoUidField;
            }
            set {
                this.equipoUidField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid IdUsuario {
            get {
                return this.idUsuarioField;
            }
            set {
                this.idUsuarioField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaCreacionEquipo {
            get {
                return this.fechaCreacionEquipoField;
            }
            set {
                this.fechaCreacionEquipoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaInicio {
            get {
                return this.fechaInicioField;
            }
            set {
                this.fechaInicioField = value;
            }
        }
        
        /// <remarks/>
        public int IdTipo {
            get {
                return this.idTipoField;
            }
            set {
                this.idTipoField = value;
            }
        }
        
        /// <remarks/>
        public int IdEquipo {
            get {
                return this.idEquipoField;
            }
            set {
                this.idEquipoField = value;
            }
        }
        
        /// <remarks/>
        public int[] Elementos {
            get {
                return this.elementosField;
            }
            set {
                this.elementosField = value;
            }
        }
        
        /// <remarks/>
        public string Observaciones {
            get {
                return this.observacionesField;
            }
            set {
                this.observacionesField = value;
            }
        }
        
        /// <remarks/>
        public RegistroGpsStruct RegistroGps {
            get {
                return this.registroGpsField;
            }
            set {
                this.registroGpsField = value;
            }
        }
    }
}

#pragma warning restore 1591
