#pragma warning disable 1591

namespace Midazo.Mobile.Business.WsDatos {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public class FormatoCatalogoElementoAutoStruct : BaseAutoAprendizajeStruct {
        
        private string textoField;
        
        private int idFormatoElementoField;
        
        private int idCatalogoElementoPadreField;
        
        private int id_CatalogoElementoField;
        
        private int id_FormatoElementoCatalogoField;
        
        public string Texto {
            get {
                return this.textoField;
            }
            set {
                this.textoField = value;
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
        
        public int IdCatalogoElementoPadre {
            get {
                return this.idCatalogoElementoPadreField;
            }
            set {
                this.idCatalogoElementoPadreField = value;
            }
        }
        
        public int Id_CatalogoElemento {
            get {
                return this.id_CatalogoElementoField;
            }
            set {
                this.id_CatalogoElementoField = value;
            }
        }
        
        public int Id_FormatoElementoCatalogo {
            get {
                return this.id_FormatoElementoCatalogoField;
            }
            set {
                this.id_FormatoElementoCatalogoField = value;
            }
        }
    }
}

#pragma warning restore 1591
