namespace Midazo.Mobile.Business.WsSincronizacion {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RutaElementoCuentaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormatoAgrupacionStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormatoPlantillaStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CatalogoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormatoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RutaElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EmpresaStruct))]
    public partial class GenericoStruct : BaseStruct {
        
        private string nombreField;
        
        private string descripcionField;
        
        public string Nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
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
    }
}
