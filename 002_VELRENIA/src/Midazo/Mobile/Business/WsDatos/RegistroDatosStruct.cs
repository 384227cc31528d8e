#pragma warning disable 1591

namespace Midazo.Mobile.Business.WsDatos {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public class RegistroDatosStruct : BaseStruct {
        
        private RegistroDatosElementoStruct[] elementosField;
        
        private RegistroGpsStruct registroGpsField;
        
        private System.Guid equipoUidField;
        
        private System.DateTime fechaInicioField;
        
        private System.DateTime fechaCreacionEquipoField;
        
        private System.DateTime fechaFinField;
        
        private int idEquipoField;
        
        private int idFormatoField;
        
        private int idRutaElementoField;
        
        private int idMensajeField;
        
        private int idEstadoMensajeField;
        
        private int idRutaElementoFormatoField;
        
        private int idUsuarioField;
        
        private int idFormatoElementoField;
        
        private int idTipoOrigenField;
        
        private int idRegistroOrigenField;

        public RegistroDatosElementoStruct[] Elementos {
            get {
                return this.elementosField;
            }
            set {
                this.elementosField = value;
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
        
        public System.Guid EquipoUid {
            get {
                return this.equipoUidField;
            }
            set {
                this.equipoUidField = value;
            }
        }
        
        public System.DateTime FechaInicio {
            get {
                return this.fechaInicioField;
            }
            set {
                this.fechaInicioField = value;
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
        
        public System.DateTime FechaFin {
            get {
                return this.fechaFinField;
            }
            set {
                this.fechaFinField = value;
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
        
        public int IdFormato {
            get {
                return this.idFormatoField;
            }
            set {
                this.idFormatoField = value;
            }
        }
        
        public int IdRutaElemento {
            get {
                return this.idRutaElementoField;
            }
            set {
                this.idRutaElementoField = value;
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
        
        public int IdEstadoMensaje {
            get {
                return this.idEstadoMensajeField;
            }
            set {
                this.idEstadoMensajeField = value;
            }
        }
        
        public int IdRutaElementoFormato {
            get {
                return this.idRutaElementoFormatoField;
            }
            set {
                this.idRutaElementoFormatoField = value;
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
        
        public int IdFormatoElemento {
            get {
                return this.idFormatoElementoField;
            }
            set {
                this.idFormatoElementoField = value;
            }
        }
        
        public int IdTipoOrigen {
            get {
                return this.idTipoOrigenField;
            }
            set {
                this.idTipoOrigenField = value;
            }
        }
        
        public int IdRegistroOrigen {
            get {
                return this.idRegistroOrigenField;
            }
            set {
                this.idRegistroOrigenField = value;
            }
        }
    }
}

#pragma warning restore 1591
