namespace Midazo.Mobile.Business.WsSincronizacion {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public partial class FormatoStruct : GenericoStruct {
        
        private int idClienteField;
        
        private int modificadoresField;
        
        private string claveField;
        
        private System.DateTime fechaVigenciaInicioField;
        
        private System.DateTime fechaVigenciaFinField;
        
        private bool obligatorioField;
        
        public int IdCliente {
            get {
                return this.idClienteField;
            }
            set {
                this.idClienteField = value;
            }
        }
        
        public int Modificadores {
            get {
                return this.modificadoresField;
            }
            set {
                this.modificadoresField = value;
            }
        }
        
        public string Clave {
            get {
                return this.claveField;
            }
            set {
                this.claveField = value;
            }
        }
        
        public System.DateTime FechaVigenciaInicio {
            get {
                return this.fechaVigenciaInicioField;
            }
            set {
                this.fechaVigenciaInicioField = value;
            }
        }
        
        public System.DateTime FechaVigenciaFin {
            get {
                return this.fechaVigenciaFinField;
            }
            set {
                this.fechaVigenciaFinField = value;
            }
        }
        
        public bool Obligatorio {
            get {
                return this.obligatorioField;
            }
            set {
                this.obligatorioField = value;
            }
        }
    }
}
