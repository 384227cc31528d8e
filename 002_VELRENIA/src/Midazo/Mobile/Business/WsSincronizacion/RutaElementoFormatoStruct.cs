namespace Midazo.Mobile.Business.WsSincronizacion {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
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
        
        public int IdRutaElemento {
            get {
                return this.idRutaElementoField;
            }
            set {
                this.idRutaElementoField = value;
            }
        }
        
        public int IdFormato {
            get {
                return this.idFormatoField;
            }
            set {
                this.idFormatoField = value;
            }
        }
        
        public System.DateTime FechaProgramadaInicial {
            get {
                return this.fechaProgramadaInicialField;
            }
            set {
                this.fechaProgramadaInicialField = value;
            }
        }
        
        public System.DateTime FechaProgramadaFinal {
            get {
                return this.fechaProgramadaFinalField;
            }
            set {
                this.fechaProgramadaFinalField = value;
            }
        }
        
        public System.DateTime FechaCreacionEnEquipo {
            get {
                return this.fechaCreacionEnEquipoField;
            }
            set {
                this.fechaCreacionEnEquipoField = value;
            }
        }
        
        public System.Guid GuidRutaElementoFormatoId {
            get {
                return this.guidRutaElementoFormatoIdField;
            }
            set {
                this.guidRutaElementoFormatoIdField = value;
            }
        }
        
        public int EquipoId {
            get {
                return this.equipoIdField;
            }
            set {
                this.equipoIdField = value;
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
        
        public string Descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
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
        
        public string DescripcionHtml {
            get {
                return this.descripcionHtmlField;
            }
            set {
                this.descripcionHtmlField = value;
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
    }
}
