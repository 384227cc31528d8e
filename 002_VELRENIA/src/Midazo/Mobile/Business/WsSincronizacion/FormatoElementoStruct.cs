namespace Midazo.Mobile.Business.WsSincronizacion {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public partial class FormatoElementoStruct : BaseStruct {
        
        private string etiquetaField;
        
        private int idFiltradoField;
        
        private int ordenField;
        
        private int idTipoCampoField;
        
        private int idFormatoAsignadoField;
        
        private int idFormatoField;
        
        private int idCatalogoFiltroField;
        
        private int idAgrupacionCapturaField;
        
        private int idElementoPadreField;
        
        private int idElementoFlujoPadreField;
        
        private string expresionAutocalculadoField;
        
        private int modificadoresField;
        
        private string claveField;
        
        private string agrupacionNombreField;
        
        private string agrupacionDescripcionField;
        
        private double valorField;
        
        private string valorMaximoField;
        
        private string valorMinimoField;
        
        public string Etiqueta {
            get {
                return this.etiquetaField;
            }
            set {
                this.etiquetaField = value;
            }
        }
        
        public int IdFiltrado {
            get {
                return this.idFiltradoField;
            }
            set {
                this.idFiltradoField = value;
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
        
        public int IdTipoCampo {
            get {
                return this.idTipoCampoField;
            }
            set {
                this.idTipoCampoField = value;
            }
        }
        
        public int IdFormatoAsignado {
            get {
                return this.idFormatoAsignadoField;
            }
            set {
                this.idFormatoAsignadoField = value;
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
        
        public int IdCatalogoFiltro {
            get {
                return this.idCatalogoFiltroField;
            }
            set {
                this.idCatalogoFiltroField = value;
            }
        }
        
        public int IdAgrupacionCaptura {
            get {
                return this.idAgrupacionCapturaField;
            }
            set {
                this.idAgrupacionCapturaField = value;
            }
        }
        
        public int IdElementoPadre {
            get {
                return this.idElementoPadreField;
            }
            set {
                this.idElementoPadreField = value;
            }
        }
        
        public int IdElementoFlujoPadre {
            get {
                return this.idElementoFlujoPadreField;
            }
            set {
                this.idElementoFlujoPadreField = value;
            }
        }
        
        public string ExpresionAutocalculado {
            get {
                return this.expresionAutocalculadoField;
            }
            set {
                this.expresionAutocalculadoField = value;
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
        
        public string AgrupacionNombre {
            get {
                return this.agrupacionNombreField;
            }
            set {
                this.agrupacionNombreField = value;
            }
        }
        
        public string AgrupacionDescripcion {
            get {
                return this.agrupacionDescripcionField;
            }
            set {
                this.agrupacionDescripcionField = value;
            }
        }
        
        public double Valor {
            get {
                return this.valorField;
            }
            set {
                this.valorField = value;
            }
        }
        
        public string ValorMaximo {
            get {
                return this.valorMaximoField;
            }
            set {
                this.valorMaximoField = value;
            }
        }
        
        public string ValorMinimo {
            get {
                return this.valorMinimoField;
            }
            set {
                this.valorMinimoField = value;
            }
        }
    }
}
