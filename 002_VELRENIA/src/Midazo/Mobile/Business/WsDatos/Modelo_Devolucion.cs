#pragma warning disable 1591

namespace Midazo.Mobile.Business.WsDatos {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.midazo.com/")]
    public class Modelo_Devolucion {
        
        private string folioMovilField;
        
        private int idEmpresaField;
        
        private string folioInternoField;
        
        private int conceptoField;
        
        private Modelo_Devolucion_Producto[] productosField;
        
        private int cantidadTotalField;
        
        private byte[][] evidenciaProductoField;
        
        private string[] evidenciaProductoNombresField;
        
        private string folioTiendaField;
        
        private byte[][] evidenciaFolioField;
        
        private string[] evidenciaFolioNombresField;
        
        private string costoField;
        
        private int idServidorField;
        
        private System.DateTime fechaUltimaModificacionField;
        
        private int estatusField;
        
        private int idRutaElementoField;
        
        private RegistroGpsStruct registroGpsField;
        
        public string FolioMovil {
            get {
                return this.folioMovilField;
            }
            set {
                this.folioMovilField = value;
            }
        }
        
        public int IdEmpresa {
            get {
                return this.idEmpresaField;
            }
            set {
                this.idEmpresaField = value;
            }
        }
        
        public string FolioInterno {
            get {
                return this.folioInternoField;
            }
            set {
                this.folioInternoField = value;
            }
        }
        
        public int Concepto {
            get {
                return this.conceptoField;
            }
            set {
                this.conceptoField = value;
            }
        }
        
        public Modelo_Devolucion_Producto[] Productos {
            get {
                return this.productosField;
            }
            set {
                this.productosField = value;
            }
        }
        
        public int CantidadTotal {
            get {
                return this.cantidadTotalField;
            }
            set {
                this.cantidadTotalField = value;
            }
        }
        
        public byte[][] EvidenciaProducto {
            get {
                return this.evidenciaProductoField;
            }
            set {
                this.evidenciaProductoField = value;
            }
        }
        
        public string[] EvidenciaProductoNombres {
            get {
                return this.evidenciaProductoNombresField;
            }
            set {
                this.evidenciaProductoNombresField = value;
            }
        }
        
        public string FolioTienda {
            get {
                return this.folioTiendaField;
            }
            set {
                this.folioTiendaField = value;
            }
        }
        
        public byte[][] EvidenciaFolio {
            get {
                return this.evidenciaFolioField;
            }
            set {
                this.evidenciaFolioField = value;
            }
        }
        
        public string[] EvidenciaFolioNombres {
            get {
                return this.evidenciaFolioNombresField;
            }
            set {
                this.evidenciaFolioNombresField = value;
            }
        }
        
        public string Costo {
            get {
                return this.costoField;
            }
            set {
                this.costoField = value;
            }
        }
        
        public int IdServidor {
            get {
                return this.idServidorField;
            }
            set {
                this.idServidorField = value;
            }
        }
        
        public System.DateTime FechaUltimaModificacion {
            get {
                return this.fechaUltimaModificacionField;
            }
            set {
                this.fechaUltimaModificacionField = value;
            }
        }
        
        public int Estatus {
            get {
                return this.estatusField;
            }
            set {
                this.estatusField = value;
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
