#pragma warning disable 1591

namespace Midazo.Mobile.Business.WsDatos {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public class RegistroGpsStruct : BaseStruct {
        
        private int idEquipoField;
        
        private int idUsuarioField;
        
        private double latitudField;
        
        private double longitudField;
        
        private double velocidadField;
        
        private double altitudField;
        
        private int rumboField;
        
        private System.DateTime fechaGpsField;
        
        private System.DateTime fechaSistemaField;
        
        private System.DateTime fechaServidorField;
        
        private System.Guid equipoUidField;
        
        private int banderasField;

        private int bateriaField;

        public int IdEquipo {
            get {
                return this.idEquipoField;
            }
            set {
                this.idEquipoField = value;
            }
        }
        
        public int IdUsuario {
            get {
                return this.idUsuarioField;
            }
            set {
                this.idUsuarioField = value;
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
        
        public double Velocidad {
            get {
                return this.velocidadField;
            }
            set {
                this.velocidadField = value;
            }
        }
        
        public double Altitud {
            get {
                return this.altitudField;
            }
            set {
                this.altitudField = value;
            }
        }
        
        public int Rumbo {
            get {
                return this.rumboField;
            }
            set {
                this.rumboField = value;
            }
        }
        
        public System.DateTime FechaGps {
            get {
                return this.fechaGpsField;
            }
            set {
                this.fechaGpsField = value;
            }
        }
        
        public System.DateTime FechaSistema {
            get {
                return this.fechaSistemaField;
            }
            set {
                this.fechaSistemaField = value;
            }
        }
        
        public System.DateTime FechaServidor {
            get {
                return this.fechaServidorField;
            }
            set {
                this.fechaServidorField = value;
            }
        }
        
        public System.Guid EquipoUid {
            get {
                return this.equipoUidField;
            }
            set {
                this.equipoUidField = value;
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

        public int Bateria
        {
            get
            {
                return this.bateriaField;
            }
            set {
                this.bateriaField = value;
            }
        }
    }
}

#pragma warning restore 1591
