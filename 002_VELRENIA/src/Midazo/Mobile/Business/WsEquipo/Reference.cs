#pragma warning disable 1591

namespace Midazo.Mobile.Business.WsEquipo {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    /// <summary>
    /// Device registration service client: checks the service, looks a device up by its serial number and activates it with its activation key. Its Url is set by the caller from the settings.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WsEquipoSoap", Namespace="http://mdcroute.example/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseStruct))]
    public partial class WsEquipo : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public WsEquipo() {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/EstaDisponible", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int EstaDisponible() {
            object[] results = this.Invoke("EstaDisponible", new object[0]);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneEquipo", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfEquipoStruct ObtieneEquipo(string numeroSerie) {
            object[] results = this.Invoke("ObtieneEquipo", new object[] {
                        numeroSerie});
            return ((OperationParameterInfoStructOfEquipoStruct)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ActivarEquipo4", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfEquipoStruct ActivarEquipo4(string numeroSerie, string subscriberId, string version, string claveActivacion, string osVersion, string osName, string fabricante, string modelo, string versionSistemaOperativo, string telefono, string tipoSistemaOperativo) {
            object[] results = this.Invoke("ActivarEquipo4", new object[] {
                        numeroSerie,
                        subscriberId,
                        version,
                        claveActivacion,
                        osVersion,
                        osName,
                        fabricante,
                        modelo,
                        versionSistemaOperativo,
                        telefono,
                        tipoSistemaOperativo});
            return ((OperationParameterInfoStructOfEquipoStruct)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OperationParameterInfoStructOfEquipoStruct))]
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
    public partial class OperationParameterInfoStructOfEquipoStruct : OperationInfoStruct {
        
        private EquipoStruct[] parametersField;
        
        /// <remarks/>
        public EquipoStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EquipoStruct))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class BaseStruct {
        
        private int idField;
        
        private System.DateTime fechaCreacionField;
        
        private System.DateTime fechaUltimaModificacionField;
        
        private int idEstatusField;
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaCreacion {
            get {
                return this.fechaCreacionField;
            }
            set {
                this.fechaCreacionField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaUltimaModificacion {
            get {
                return this.fechaUltimaModificacionField;
            }
            set {
                this.fechaUltimaModificacionField = value;
            }
        }
        
        /// <remarks/>
        public int IdEstatus {
            get {
                return this.idEstatusField;
            }
            set {
                this.idEstatusField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class EquipoStruct : BaseStruct {
        
        private System.Guid deviceIdField;
        
        private string imeiField;
        
        private string imsiField;
        
        private string numeroSerieField;
        
        private string telefonoField;
        
        private System.Guid tokenField;
        
        private string versionField;
        
        /// <remarks/>
        public System.Guid DeviceId {
            get {
                return this.deviceIdField;
            }
            set {
                this.deviceIdField = value;
            }
        }
        
        /// <remarks/>
        public string Imei {
            get {
                return this.imeiField;
            }
            set {
                this.imeiField = value;
            }
        }
        
        /// <remarks/>
        public string Imsi {
            get {
                return this.imsiField;
            }
            set {
                this.imsiField = value;
            }
        }
        
        /// <remarks/>
        public string NumeroSerie {
            get {
                return this.numeroSerieField;
            }
            set {
                this.numeroSerieField = value;
            }
        }
        
        /// <remarks/>
        public string Telefono {
            get {
                return this.telefonoField;
            }
            set {
                this.telefonoField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid Token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }
        
        /// <remarks/>
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
}

#pragma warning restore 1591
