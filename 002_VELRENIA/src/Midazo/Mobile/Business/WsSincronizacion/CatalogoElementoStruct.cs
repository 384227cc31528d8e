namespace Midazo.Mobile.Business.WsSincronizacion {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public partial class CatalogoElementoStruct : BaseStruct {
        
        private System.Guid equipoUidField;
        
        private string textoField;
        
        private string descripcionField;
        
        private int idEquipoField;
        
        private int idCatalogoElementoPadreField;
        
        private double valorField;
        
        public System.Guid EquipoUid {
            get {
                return this.equipoUidField;
            }
            set {
                this.equipoUidField = value;
            }
        }
        
        public string Texto {
            get {
                return this.textoField;
            }
            set {
                this.textoField = value;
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
        
        public int IdEquipo {
            get {
                return this.idEquipoField;
            }
            set {
                this.idEquipoField = value;
            }
        }
        
        public int IdCatalogoElementoPadre {
            get {
                return this.idCatalogoElementoPadreField;
            }
            set {
                this.idCatalogoElementoPadreField = value;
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
    }
}
