namespace Midazo.Mobile.Business.WsSincronizacion {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public partial class RutaStruct : BaseStruct {
        
        private int idClienteField;
        
        private string nombreField;
        
        private string claveField;
        
        private int tiempoField;
        
        private int distanciaField;
        
        private int idEmpresaField;
        
        private int tipoField;
        
        private int idCentroDistribucionField;
        
        private RutaElementoStruct[] rutaElementosField;
        
        public int IdCliente {
            get {
                return this.idClienteField;
            }
            set {
                this.idClienteField = value;
            }
        }
        
        public string Nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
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
        
        public int Tiempo {
            get {
                return this.tiempoField;
            }
            set {
                this.tiempoField = value;
            }
        }
        
        public int Distancia {
            get {
                return this.distanciaField;
            }
            set {
                this.distanciaField = value;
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
        
        public int Tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
            }
        }
        
        public int IdCentroDistribucion {
            get {
                return this.idCentroDistribucionField;
            }
            set {
                this.idCentroDistribucionField = value;
            }
        }
        
        public RutaElementoStruct[] RutaElementos {
            get {
                return this.rutaElementosField;
            }
            set {
                this.rutaElementosField = value;
            }
        }
    }
}
