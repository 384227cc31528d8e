#pragma warning disable 1591

namespace Midazo.Mobile.Business.WsDatos {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public class PushMensajeLogStruct {
        
        private int idField;
        
        private int idMensajeField;
        
        private int estadoMensajeField;
        
        private RegistroGpsStruct registroGpsField;
        
        private string comentarioField;
        
        private System.DateTime fechaCreacionEquipoField;
        
        private System.Guid uniqueIdField;
        
        private int idEquipoField;
        
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public int IdMensaje {
            get {
                return this.idMensajeField;
            }
            set {
                this.idMensajeField = value;
            }
        }
        
        public int EstadoMensaje {
            get {
                return this.estadoMensajeField;
            }
            set {
                this.estadoMensajeField = value;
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
        
        public string Comentario {
            get {
                return this.comentarioField;
            }
            set {
                this.comentarioField = value;
            }
        }
        
        public System.DateTime FechaCreacionEquipo {
            get {
                return this.fechaCreacionEquipoField;
            }
            set {
                this.fechaCreacionEquipoField = value;
            }
        }
        
        public System.Guid UniqueId {
            get {
                return this.uniqueIdField;
            }
            set {
                this.uniqueIdField = value;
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
    }
}

#pragma warning restore 1591
