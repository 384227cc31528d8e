#pragma warning disable 1591

namespace Midazo.Mobile.Business.WsDatos {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public class TaskStruct {
        
        private int idField;
        
        private int idAnomalyField;
        
        private System.Guid idUniqueDeviceField;
        
        private int idParentField;
        
        private int idClientField;
        
        private string descriptionField;
        
        private int priorityField;
        
        private int taskStatusField;
        
        private double pctCompleteField;
        
        private System.DateTime estStartDateField;
        
        private System.DateTime estEndDateField;
        
        private System.DateTime actStartDateField;
        
        private System.DateTime actEndDateField;
        
        private System.Guid idUserField;
        
        private int statusField;
        
        private System.DateTime creationDateField;
        
        private System.DateTime updateDateField;
        
        private int idAssetField;
        
        private int idCatalogElement1Field;
        
        private int idRouteField;
        
        private int idEquipoField;
        
        private int idRegistroGpsField;
        
        private int idTypeField;
        
        private RegistroGpsStruct registroGpsField;
        
        private string descripcionHTMLField;
        
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public int IdAnomaly {
            get {
                return this.idAnomalyField;
            }
            set {
                this.idAnomalyField = value;
            }
        }
        
        public System.Guid IdUniqueDevice {
            get {
                return this.idUniqueDeviceField;
            }
            set {
                this.idUniqueDeviceField = value;
            }
        }
        
        public int IdParent {
            get {
                return this.idParentField;
            }
            set {
                this.idParentField = value;
            }
        }
        
        public int IdClient {
            get {
                return this.idClientField;
            }
            set {
                this.idClientField = value;
            }
        }
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public int Priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
        
        public int TaskStatus {
            get {
                return this.taskStatusField;
            }
            set {
                this.taskStatusField = value;
            }
        }
        
        public double PctComplete {
            get {
                return this.pctCompleteField;
            }
            set {
                this.pctCompleteField = value;
            }
        }
        
        public System.DateTime EstStartDate {
            get {
                return this.estStartDateField;
            }
            set {
                this.estStartDateField = value;
            }
        }
        
        public System.DateTime EstEndDate {
            get {
                return this.estEndDateField;
            }
            set {
                this.estEndDateField = value;
            }
        }
        
        public System.DateTime ActStartDate {
            get {
                return this.actStartDateField;
            }
            set {
                this.actStartDateField = value;
            }
        }
        
        public System.DateTime ActEndDate {
            get {
                return this.actEndDateField;
            }
            set {
                this.actEndDateField = value;
            }
        }
        
        public System.Guid IdUser {
            get {
                return this.idUserField;
            }
            set {
                this.idUserField = value;
            }
        }
        
        public int Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public System.DateTime CreationDate {
            get {
                return this.creationDateField;
            }
            set {
                this.creationDateField = value;
            }
        }
        
        public System.DateTime UpdateDate {
            get {
                return this.updateDateField;
            }
            set {
                this.updateDateField = value;
            }
        }
        
        public int IdAsset {
            get {
                return this.idAssetField;
            }
            set {
                this.idAssetField = value;
            }
        }
        
        public int IdCatalogElement1 {
            get {
                return this.idCatalogElement1Field;
            }
            set {
                this.idCatalogElement1Field = value;
            }
        }
        
        public int IdRoute {
            get {
                return this.idRouteField;
            }
            set {
                this.idRouteField = value;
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
        
        public int IdRegistroGps {
            get {
                return this.idRegistroGpsField;
            }
            set {
                this.idRegistroGpsField = value;
            }
        }
        
        public int IdType {
            get {
                return this.idTypeField;
            }
            set {
                this.idTypeField = value;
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

        public string DescripcionHTML {
            get {
                return this.descripcionHTMLField;
            }
            set {
                this.descripcionHTMLField = value;
            }
        }
    }
}

#pragma warning restore 1591
