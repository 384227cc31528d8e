namespace Midazo.Mobile.Business.WsSincronizacion {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public partial class FormatoPrecargadoElementoStruct : BaseStruct {
        
        private double valorNumericoField;
        
        private string valorStringField;
        
        private System.DateTime valorFechaField;
        
        private int valorRespuestaField;
        
        private int idFormatoPrecargadoField;
        
        private int idFormatoElementoField;
        
        private FormatoPrecargadoRespuestaCatalogoStruct[] formatosPrecargadosRespuestaCatalogoField;
        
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
        
        public int IdFormatoPrecargado {
            get {
                return this.idFormatoPrecargadoField;
            }
            set {
                this.idFormatoPrecargadoField = value;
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
        
        public FormatoPrecargadoRespuestaCatalogoStruct[] formatosPrecargadosRespuestaCatalogo {
            get {
                return this.formatosPrecargadosRespuestaCatalogoField;
            }
            set {
                this.formatosPrecargadosRespuestaCatalogoField = value;
            }
        }
    }
}
