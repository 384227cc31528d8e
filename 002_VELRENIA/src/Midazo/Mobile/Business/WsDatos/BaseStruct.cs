#pragma warning disable 1591

namespace Midazo.Mobile.Business.WsDatos {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PolizaElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PolizaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PremioStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RutaElementoFormatoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CorteBaseStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CierreStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ParcialStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EventoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GestionElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GestionStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RegistroDatosLogStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RegistroPedidoElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RegistroPedidoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RutaElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RutaElementoSimpleStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ArchivoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RegistroGpsStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RegistroDatosRespuestaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RegistroDatosElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RegistroDatosStruct))]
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
}

#pragma warning restore 1591
