#pragma warning disable 1591

namespace Midazo.Mobile.Business.WsDatos {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public class TaskLogStruct {
        
        private int idField;
        
        private int idTaskField;
        
        private int eventTypeField;
        
        private System.DateTime eventDateField;
        
        private string commentsField;
        
        private System.Guid idAuthorField;
        
        private System.Guid idEquipoUidField;
        
        private int idEquipoField;
        
        private int idSourceField;
        
        private System.Guid idUniqueRemoteField;
        
        private string sourceObjectField;
        
        private ArchivoStruct[] archivosField;
        
        private int idRegistroGpsField;
        
        private RegistroGpsStruct registroGpsField;
        
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public int IdTask {
            get {
                return this.idTaskField;
            }
            set {
                this.idTaskField = value;
            }
        }
        
        public int EventType {
            get {
                return this.eventTypeField;
            }
            set {
                this.eventTypeField = value;
            }
        }
        
        public System.DateTime EventDate {
            get {
                return this.eventDateField;
            }
            set {
                this.eventDateField = value;
            }
        }
        
        public string Comments {
            get {
                return this.commentsField;
            }
            set {
                this.commentsField = value;
            }
        }
        
        public System.Guid IdAuthor {
            get {
                return this.idAuthorField;
            }
            set {
                this.idAuthorField = value;
            }
        }
        
        public System.Guid IdEquipoUid {
            get {
                return this.idEquipoUidField;
            }
            set {
                this.idEquipoUidField = value;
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
        
        public int IdSource {
            get {
                return this.idSourceField;
            }
            set {
                this.idSourceField = value;
            }
        }
        
        public System.Guid IdUniqueRemote {
            get {
                return this.idUniqueRemoteField;
            }
            set {
                this.idUniqueRemoteField = value;
            }
        }
        
        public string SourceObject {
            get {
                return this.sourceObjectField;
            }
            set {
                this.sourceObjectField = value;
            }
        }
        
        public ArchivoStruct[] Archivos {
            get {
                return this.archivosField;
            }
            set {
                this.archivosField = value;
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
