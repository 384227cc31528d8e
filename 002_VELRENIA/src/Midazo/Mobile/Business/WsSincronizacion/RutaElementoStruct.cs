namespace Midazo.Mobile.Business.WsSincronizacion {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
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
        
        public int IdColorEquipo {
            get {
                return this.idColorEquipoField;
            }
            set {
                this.idColorEquipoField = value;
            }
        }
        
        public double Peso {
            get {
                return this.pesoField;
            }
            set {
                this.pesoField = value;
            }
        }
        
        public int IdRuta {
            get {
                return this.idRutaField;
            }
            set {
                this.idRutaField = value;
            }
        }
        
        public int Orden {
            get {
                return this.ordenField;
            }
            set {
                this.ordenField = value;
            }
        }
        
        public System.DateTime FechaProgramada {
            get {
                return this.fechaProgramadaField;
            }
            set {
                this.fechaProgramadaField = value;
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
        
        public int IdTipo {
            get {
                return this.idTipoField;
            }
            set {
                this.idTipoField = value;
            }
        }
        
        public int IdDomicilio {
            get {
                return this.idDomicilioField;
            }
            set {
                this.idDomicilioField = value;
            }
        }
        
        public double Latitud {
            get {
                return this.latitudField;
            }
            set {
                this.latitudField = value;
            }
        }
        
        public double Longitud {
            get {
                return this.longitudField;
            }
            set {
                this.longitudField = value;
            }
        }
        
        public string Referencia {
            get {
                return this.referenciaField;
            }
            set {
                this.referenciaField = value;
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
        
        public string Zona {
            get {
                return this.zonaField;
            }
            set {
                this.zonaField = value;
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
        
        public System.Guid GuidRutaElementoId {
            get {
                return this.guidRutaElementoIdField;
            }
            set {
                this.guidRutaElementoIdField = value;
            }
        }
        
        public string DescripcionHTML {
            get {
                return this.descripcionHTMLField;
            }
            set {
                this.descripcionHTMLField = value;
            }
        }
        
        public int IdRutaElementoOriginal {
            get {
                return this.idRutaElementoOriginalField;
            }
            set {
                this.idRutaElementoOriginalField = value;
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
        
        public int Banderas {
            get {
                return this.banderasField;
            }
            set {
                this.banderasField = value;
            }
        }
        
        public string Encabezado1 {
            get {
                return this.encabezado1Field;
            }
            set {
                this.encabezado1Field = value;
            }
        }
        
        public string Encabezado2 {
            get {
                return this.encabezado2Field;
            }
            set {
                this.encabezado2Field = value;
            }
        }
        
        public string Encabezado3 {
            get {
                return this.encabezado3Field;
            }
            set {
                this.encabezado3Field = value;
            }
        }
        
        public string Encabezado4 {
            get {
                return this.encabezado4Field;
            }
            set {
                this.encabezado4Field = value;
            }
        }
    }
}
