#pragma warning disable 1591

namespace Midazo.Mobile.Business.WsSoporte {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    /// <summary>
    /// Support files service client: records a support zip already uploaded by FTP against its ticket. A positive result means the record was created.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WsArchivosSoap", Namespace="http://mdcroute.example/")]
    public partial class WsArchivos : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The callers do not set Url, so the address is given here, as the download proxy does.
        /// </summary>
        public WsArchivos() {
            this.Url = "http://support-server.example/ws/wsarchivos.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GenerateNewZip", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GenerateNewZip(ArchivoDO archivo) {
            object[] results = this.Invoke("GenerateNewZip", new object[] {
                        archivo});
            return ((int)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class ArchivoDO {
        
        private int idTicketField;
        
        private string clienteField;
        
        private string nombreEquipoField;
        
        private string guidEquipoField;
        
        private string nombreArchivoField;
        
        private string rutaArchivoField;
        
        private System.DateTime fechaEnvioField;
        
        private string problemaField;
        
        private int estatusField;
        
        /// <remarks/>
        public int IdTicket {
            get {
                return this.idTicketField;
            }
            set {
                this.idTicketField = value;
            }
        }
        
        /// <remarks/>
        public string Cliente {
            get {
                return this.clienteField;
            }
            set {
                this.clienteField = value;
            }
        }
        
        /// <remarks/>
        public string NombreEquipo {
            get {
                return this.nombreEquipoField;
            }
            set {
                this.nombreEquipoField = value;
            }
        }
        
        /// <remarks/>
        public string GuidEquipo {
            get {
                return this.guidEquipoField;
            }
            set {
                this.guidEquipoField = value;
            }
        }
        
        /// <remarks/>
        public string NombreArchivo {
            get {
                return this.nombreArchivoField;
            }
            set {
                this.nombreArchivoField = value;
            }
        }
        
        /// <remarks/>
        public string RutaArchivo {
            get {
                return this.rutaArchivoField;
            }
            set {
                this.rutaArchivoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaEnvio {
            get {
                return this.fechaEnvioField;
            }
            set {
                this.fechaEnvioField = value;
            }
        }
        
        /// <remarks/>
        public string Problema {
            get {
                return this.problemaField;
            }
            set {
                this.problemaField = value;
            }
        }
        
        /// <remarks/>
        public int Estatus {
            get {
                return this.estatusField;
            }
            set {
                this.estatusField = value;
            }
        }
    }
}

#pragma warning restore 1591
