namespace Midazo.Mobile.Business.WsSincronizacion {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public partial class EmpresaStruct : GenericoStruct {
        
        private string claveField;
        
        private string observacionesField;
        
        private int tipoField;
        
        private int idClienteField;
        
        private int[] idFormatosField;
        
        private string fotoField;
        
        private DomicilioStruct[] domiciliosField;
        
        public string Clave {
            get {
                return this.claveField;
            }
            set {
                this.claveField = value;
            }
        }
        
        public string Observaciones {
            get {
                return this.observacionesField;
            }
            set {
                this.observacionesField = value;
            }
        }
        
        public int Tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
            }
        }
        
        public int IdCliente {
            get {
                return this.idClienteField;
            }
            set {
                this.idClienteField = value;
            }
        }
        
        public int[] IdFormatos {
            get {
                return this.idFormatosField;
            }
            set {
                this.idFormatosField = value;
            }
        }
        
        public string Foto {
            get {
                return this.fotoField;
            }
            set {
                this.fotoField = value;
            }
        }
        
        public DomicilioStruct[] Domicilios {
            get {
                return this.domiciliosField;
            }
            set {
                this.domiciliosField = value;
            }
        }
    }
}
