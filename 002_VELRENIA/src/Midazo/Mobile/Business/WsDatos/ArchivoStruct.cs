#pragma warning disable 1591

namespace Midazo.Mobile.Business.WsDatos {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public class ArchivoStruct : BaseStruct {
        
        private string rutaField;
        
        private string comentarioField;
        
        private int idTipoArchivoField;
        
        private int idRegistroDatosElementoField;
        
        private int idRegistroGpsField;
        
        private int idTaskLogField;
        
        private int idPolizaElementoField;
        
        private byte[] archivoField;
        
        private RegistroGpsStruct registroGpsField;
        
        public string Ruta {
            get {
                return this.rutaField;
            }
            set {
                this.rutaField = value;
            }
        }
        
        public string Comentario {
            get {
                return this.comentarioField;
            }
            set {
                this.comentarioField = value;
            }
        }
        
        public int IdTipoArchivo {
            get {
                return this.idTipoArchivoField;
            }
            set {
                this.idTipoArchivoField = value;
            }
        }
        
        public int IdRegistroDatosElemento {
            get {
                return this.idRegistroDatosElementoField;
            }
            set {
                this.idRegistroDatosElementoField = value;
            }
        }
        
        public int IdRegistroGps {
            get {
                return this.idRegistroGpsField;
            }
            set {
                this.idRegistroGpsField = value;
            }
        }
        
        public int IdTaskLog {
            get {
                return this.idTaskLogField;
            }
            set {
                this.idTaskLogField = value;
            }
        }
        
        public int IdPolizaElemento {
            get {
                return this.idPolizaElementoField;
            }
            set {
                this.idPolizaElementoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Archivo {
            get {
                return this.archivoField;
            }
            set {
                this.archivoField = value;
            }
        }
        
        public RegistroGpsStruct RegistroGps {
            get {
                return this.registroGpsField;
            }
            set {
                this.registroGpsField = value;
            }
        }
    }
}

#pragma warning restore 1591
