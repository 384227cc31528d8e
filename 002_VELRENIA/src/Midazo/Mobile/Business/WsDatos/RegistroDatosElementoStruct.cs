#pragma warning disable 1591

namespace Midazo.Mobile.Business.WsDatos {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public class RegistroDatosElementoStruct : BaseStruct {
        
        private double valorNumericoField;
        
        private string valorStringField;
        
        private System.DateTime valorFechaField;
        
        private int valorRespuestaField;
        
        private int idRegistroDatosField;
        
        private int idFormatoElementoField;
        
        private int idRegistroGpsField;
        
        private RegistroDatosRespuestaStruct[] respuestasCatalogosField;
        
        private RegistroGpsStruct registroGpsField;
        
        private ArchivoStruct[] archivosField;
        
        private System.Guid equipoUidField;

        public double ValorNumerico {
            get {
                return this.valorNumericoField;
            }
            set {
                this.valorNumericoField = value;
            }
        }
        
        public string ValorString {
            get {
                return this.valorStringField;
            }
            set {
                this.valorStringField = value;
            }
        }
        
        public System.DateTime ValorFecha {
            get {
                return this.valorFechaField;
            }
            set {
                this.valorFechaField = value;
            }
        }
        
        public int ValorRespuesta {
            get {
                return this.valorRespuestaField;
            }
            set {
                this.valorRespuestaField = value;
            }
        }
        
        public int IdRegistroDatos {
            get {
                return this.idRegistroDatosField;
            }
            set {
                this.idRegistroDatosField = value;
            }
        }
        
        public int IdFormatoElemento {
            get {
                return this.idFormatoElementoField;
            }
            set {
                this.idFormatoElementoField = value;
            }
        }
        
        public int IdRegistroGps {
            get {
                return this.idRegistroGpsField;
            }
            set {
                this.idRegistroGpsField = value;
            }
        }
        
        public RegistroDatosRespuestaStruct[] RespuestasCatalogos {
            get {
                return this.respuestasCatalogosField;
            }
            set {
                this.respuestasCatalogosField = value;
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
        
        public ArchivoStruct[] Archivos {
            get {
                return this.archivosField;
            }
            set {
                this.archivosField = value;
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
    }
}

#pragma warning restore 1591
