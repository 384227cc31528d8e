using System;
using Midazo.Mobile.Clases;
using System.Security.Cryptography;
using System.Xml.Serialization;
using SmartFormat;
using Android.Content;

namespace Midazo.Mobile.Business.WsSincronizacion
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://mdcroute.example/")]
    public class DomicilioStruct : BaseStruct
    {
        private string nombreField;

        private string claveField;

        private string observacionesField;

        private string calleField;

        private string numeroExteriorField;

        private string numeroInteriorField;

        private string coloniaField;

        private string entrecallesField;

        private string municipioField;

        private string poblacionField;

        private string estadoField;

        private string paisField;

        private int idEmpresaField;

        private int idDomicilioPadreField;

        private string telefonoField;

        private string codigoPostalField;

        private int idTipoDomicilioField;

        private double latitudField;

        private double longitudField;

        private System.DateTime fechaAltaField;

        private int cantidadEquiposField;

        private string claveAltaField;

        private string zonaField;

        /// <remarks/>
        public string Nombre
        {
            get
            {
                return this.nombreField;
            }
            set
            {
                this.nombreField = value;
            }
        }

        /// <remarks/>
        public string Clave
        {
            get
            {
                return this.claveField;
            }
            set
            {
                this.claveField = value;
            }
        }

        /// <remarks/>
        public string Observaciones
        {
            get
            {
                return this.observacionesField;
            }
            set
            {
                this.observacionesField = value;
            }
        }

        /// <remarks/>
        public string Calle
        {
            get
            {
                return this.calleField;
            }
            set
            {
                this.calleField = value;
            }
        }

        /// <remarks/>
        public string NumeroExterior
        {
            get
            {
                return this.numeroExteriorField;
            }
            set
            {
                this.numeroExteriorField = value;
            }
        }

        /// <remarks/>
        public string NumeroInterior
        {
            get
            {
                return this.numeroInteriorField;
            }
            set
            {
                this.numeroInteriorField = value;
            }
        }

        /// <remarks/>
        public string Colonia
        {
            get
            {
                return this.coloniaField;
            }
            set
            {
                this.coloniaField = value;
            }
        }

        /// <remarks/>
        public string Entrecalles
        {
            get
            {
                return this.entrecallesField;
            }
            set
            {
                this.entrecallesField = value;
            }
        }

        /// <remarks/>
        public string Municipio
        {
            get
            {
                return this.municipioField;
            }
            set
            {
                this.municipioField = value;
            }
        }

        /// <remarks/>
        public string Poblacion
        {
            get
            {
                return this.poblacionField;
            }
            set
            {
                this.poblacionField = value;
            }
        }

        /// <remarks/>
        public string Estado
        {
            get
            {
                return this.estadoField;
            }
            set
            {
                this.estadoField = value;
            }
        }

        /// <remarks/>
        public string Pais
        {
            get
            {
                return this.paisField;
            }
            set
            {
                this.paisField = value;
            }
        }

        /// <remarks/>
        public int IdEmpresa
        {
            get
            {
                return this.idEmpresaField;
            }
            set
            {
                this.idEmpresaField = value;
            }
        }

        /// <remarks/>
        public int IdDomicilioPadre
        {
            get
            {
                return this.idDomicilioPadreField;
            }
            set
            {
                this.idDomicilioPadreField = value;
            }
        }

        /// <remarks/>
        public string Telefono
        {
            get
            {
                return this.telefonoField;
            }
            set
            {
                this.telefonoField = value;
            }
        }

        /// <remarks/>
        public string CodigoPostal
        {
            get
            {
                return this.codigoPostalField;
            }
            set
            {
                this.codigoPostalField = value;
            }
        }

        /// <remarks/>
        public int IdTipoDomicilio
        {
            get
            {
                return this.idTipoDomicilioField;
            }
            set
            {
                this.idTipoDomicilioField = value;
            }
        }

        /// <remarks/>
        public double Latitud
        {
            get
            {
                return this.latitudField;
            }
            set
            {
                this.latitudField = value;
            }
        }

        /// <remarks/>
        public double Longitud
        {
            get
            {
                return this.longitudField;
            }
            set
            {
                this.longitudField = value;
            }
        }

        /// <remarks/>
        public System.DateTime FechaAlta
        {
            get
            {
                return this.fechaAltaField;
            }
            set
            {
                this.fechaAltaField = value;
            }
        }

        /// <remarks/>
        public int CantidadEquipos
        {
            get
            {
                return this.cantidadEquiposField;
            }
            set
            {
                this.cantidadEquiposField = value;
            }
        }

        /// <remarks/>
        public string ClaveAlta
        {
            get
            {
                return this.claveAltaField;
            }
            set
            {
                this.claveAltaField = value;
            }
        }

        /// <remarks/>
        public string Zona
        {
            get
            {
                return this.zonaField;
            }
            set
            {
                this.zonaField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://mdcroute.example/")]
    public class PdeInfoStruct
    {

        private int idField;

        private int idTipoField;

        private string idTiendaField;

        private string claveField;

        private string tituloField;

        private string descripcionField;

        private string vigenciaField;

        private string precioRealField;

        private string precioPromocionField;

        private string ubicacion1Field;

        private string ubicacion2Field;

        private string imagenField;

        private string pdfField;

        private int estatusField;

        private System.DateTime fechaUltimaModificacionField;

        private string clavePadreField;

        private string objetivoField;

        private string alcanceField;

        private string formatosField;

        private string codigoField;

        /// <remarks/>
        public int Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        public int IdTipo
        {
            get
            {
                return this.idTipoField;
            }
            set
            {
                this.idTipoField = value;
            }
        }

        /// <remarks/>
        public string IdTienda
        {
            get
            {
                return this.idTiendaField;
            }
            set
            {
                this.idTiendaField = value;
            }
        }

        /// <remarks/>
        public string Clave
        {
            get
            {
                return this.claveField;
            }
            set
            {
                this.claveField = value;
            }
        }

        /// <remarks/>
        public string Titulo
        {
            get
            {
                return this.tituloField;
            }
            set
            {
                this.tituloField = value;
            }
        }

        /// <remarks/>
        public string Descripcion
        {
            get
            {
                return this.descripcionField;
            }
            set
            {
                this.descripcionField = value;
            }
        }

        /// <remarks/>
        public string Vigencia
        {
            get
            {
                return this.vigenciaField;
            }
            set
            {
                this.vigenciaField = value;
            }
        }

        /// <remarks/>
        public string PrecioReal
        {
            get
            {
                return this.precioRealField;
            }
            set
            {
                this.precioRealField = value;
            }
        }

        /// <remarks/>
        public string PrecioPromocion
        {
            get
            {
                return this.precioPromocionField;
            }
            set
            {
                this.precioPromocionField = value;
            }
        }

        /// <remarks/>
        public string Ubicacion1
        {
            get
            {
                return this.ubicacion1Field;
            }
            set
            {
                this.ubicacion1Field = value;
            }
        }

        /// <remarks/>
        public string Ubicacion2
        {
            get
            {
                return this.ubicacion2Field;
            }
            set
            {
                this.ubicacion2Field = value;
            }
        }

        /// <remarks/>
        public string Imagen
        {
            get
            {
                return this.imagenField;
            }
            set
            {
                this.imagenField = value;
            }
        }

        /// <remarks/>
        public string Pdf
        {
            get
            {
                return this.pdfField;
            }
            set
            {
                this.pdfField = value;
            }
        }

        /// <remarks/>
        public int Estatus
        {
            get
            {
                return this.estatusField;
            }
            set
            {
                this.estatusField = value;
            }
        }

        /// <remarks/>
        public System.DateTime FechaUltimaModificacion
        {
            get
            {
                return this.fechaUltimaModificacionField;
            }
            set
            {
                this.fechaUltimaModificacionField = value;
            }
        }

        /// <remarks/>
        public string ClavePadre
        {
            get
            {
                return this.clavePadreField;
            }
            set
            {
                this.clavePadreField = value;
            }
        }

        /// <remarks/>
        public string Objetivo
        {
            get
            {
                return this.objetivoField;
            }
            set
            {
                this.objetivoField = value;
            }
        }

        /// <remarks/>
        public string Alcance
        {
            get
            {
                return this.alcanceField;
            }
            set
            {
                this.alcanceField = value;
            }
        }

        /// <remarks/>
        public string Formatos
        {
            get
            {
                return this.formatosField;
            }
            set
            {
                this.formatosField = value;
            }
        }

        /// <remarks/>
        public string Codigo
        {
            get
            {
                return this.codigoField;
            }
            set
            {
                this.codigoField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://mdcroute.example/")]
    public class ReporteStruct
    {
        private int idField;

        private string nombreField;

        private string descripcionField;

        private int banderasField;

        private int idTipoField;

        private string urlField;

        private string idReporteRPField;

        private int idClienteField;

        private int idRutaField;

        private int idEquipoField;

        private int idEstatusField;

        private System.DateTime fechaCreacionField;

        private System.DateTime fechaUltimaModificacionField;

        private string usuarioRPField;

        /// <remarks/>
        public int Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        public string Nombre
        {
            get
            {
                return this.nombreField;
            }
            set
            {
                this.nombreField = value;
            }
        }

        /// <remarks/>
        public string Descripcion
        {
            get
            {
                return this.descripcionField;
            }
            set
            {
                this.descripcionField = value;
            }
        }

        /// <remarks/>
        public int Banderas
        {
            get
            {
                return this.banderasField;
            }
            set
            {
                this.banderasField = value;
            }
        }

        /// <remarks/>
        public int IdTipo
        {
            get
            {
                return this.idTipoField;
            }
            set
            {
                this.idTipoField = value;
            }
        }

        /// <remarks/>
        public string Url
        {
            get
            {
                return this.urlField;
            }
            set
            {
                this.urlField = value;
            }
        }

        /// <remarks/>
        public string IdReporteRP
        {
            get
            {
                return this.idReporteRPField;
            }
            set
            {
                this.idReporteRPField = value;
            }
        }

        /// <remarks/>
        public int IdCliente
        {
            get
            {
                return this.idClienteField;
            }
            set
            {
                this.idClienteField = value;
            }
        }

        /// <remarks/>
        public int IdRuta
        {
            get
            {
                return this.idRutaField;
            }
            set
            {
                this.idRutaField = value;
            }
        }

        /// <remarks/>
        public int IdEquipo
        {
            get
            {
                return this.idEquipoField;
            }
            set
            {
                this.idEquipoField = value;
            }
        }

        /// <remarks/>
        public int IdEstatus
        {
            get
            {
                return this.idEstatusField;
            }
            set
            {
                this.idEstatusField = value;
            }
        }

        /// <remarks/>
        public System.DateTime FechaCreacion
        {
            get
            {
                return this.fechaCreacionField;
            }
            set
            {
                this.fechaCreacionField = value;
            }
        }

        /// <remarks/>
        public System.DateTime FechaUltimaModificacion
        {
            get
            {
                return this.fechaUltimaModificacionField;
            }
            set
            {
                this.fechaUltimaModificacionField = value;
            }
        }

        /// <remarks/>
        public string UsuarioRP
        {
            get
            {
                return this.usuarioRPField;
            }
            set
            {
                this.usuarioRPField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://mdcroute.example/")]
    public class TaskStruct
    {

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

        /// <remarks/>
        public int Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        /// <remarks/>
        public int IdAnomaly
        {
            get
            {
                return this.idAnomalyField;
            }
            set
            {
                this.idAnomalyField = value;
            }
        }

        /// <remarks/>
        public System.Guid IdUniqueDevice
        {
            get
            {
                return this.idUniqueDeviceField;
            }
            set
            {
                this.idUniqueDeviceField = value;
            }
        }

        /// <remarks/>
        public int IdParent
        {
            get
            {
                return this.idParentField;
            }
            set
            {
                this.idParentField = value;
            }
        }

        /// <remarks/>
        public int IdClient
        {
            get
            {
                return this.idClientField;
            }
            set
            {
                this.idClientField = value;
            }
        }

        /// <remarks/>
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        public int Priority
        {
            get
            {
                return this.priorityField;
            }
            set
            {
                this.priorityField = value;
            }
        }

        /// <remarks/>
        public int TaskStatus
        {
            get
            {
                return this.taskStatusField;
            }
            set
            {
                this.taskStatusField = value;
            }
        }

        /// <remarks/>
        public double PctComplete
        {
            get
            {
                return this.pctCompleteField;
            }
            set
            {
                this.pctCompleteField = value;
            }
        }

        /// <remarks/>
        public System.DateTime EstStartDate
        {
            get
            {
                return this.estStartDateField;
            }
            set
            {
                this.estStartDateField = value;
            }
        }

        /// <remarks/>
        public System.DateTime EstEndDate
        {
            get
            {
                return this.estEndDateField;
            }
            set
            {
                this.estEndDateField = value;
            }
        }

        /// <remarks/>
        public System.DateTime ActStartDate
        {
            get
            {
                return this.actStartDateField;
            }
            set
            {
                this.actStartDateField = value;
            }
        }

        /// <remarks/>
        public System.DateTime ActEndDate
        {
            get
            {
                return this.actEndDateField;
            }
            set
            {
                this.actEndDateField = value;
            }
        }

        /// <remarks/>
        public System.Guid IdUser
        {
            get
            {
                return this.idUserField;
            }
            set
            {
                this.idUserField = value;
            }
        }

        /// <remarks/>
        public int Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        /// <remarks/>
        public System.DateTime CreationDate
        {
            get
            {
                return this.creationDateField;
            }
            set
            {
                this.creationDateField = value;
            }
        }

        /// <remarks/>
        public System.DateTime UpdateDate
        {
            get
            {
                return this.updateDateField;
            }
            set
            {
                this.updateDateField = value;
            }
        }

        /// <remarks/>
        public int IdAsset
        {
            get
            {
                return this.idAssetField;
            }
            set
            {
                this.idAssetField = value;
            }
        }

        /// <remarks/>
        public int IdCatalogElement1
        {
            get
            {
                return this.idCatalogElement1Field;
            }
            set
            {
                this.idCatalogElement1Field = value;
            }
        }

        /// <remarks/>
        public int IdRoute
        {
            get
            {
                return this.idRouteField;
            }
            set
            {
                this.idRouteField = value;
            }
        }

        /// <remarks/>
        public int IdEquipo
        {
            get
            {
                return this.idEquipoField;
            }
            set
            {
                this.idEquipoField = value;
            }
        }

        /// <remarks/>
        public int IdRegistroGps
        {
            get
            {
                return this.idRegistroGpsField;
            }
            set
            {
                this.idRegistroGpsField = value;
            }
        }

        /// <remarks/>
        public int IdType
        {
            get
            {
                return this.idTypeField;
            }
            set
            {
                this.idTypeField = value;
            }
        }
        
        /// <remarks/>
        public RegistroGpsStruct RegistroGps
        {
            get
            {
                return this.registroGpsField;
            }
            set
            {
                this.registroGpsField = value;
            }
        }
        
        /// <remarks/>
        public string DescripcionHTML
        {
            get
            {
                return this.descripcionHTMLField;
            }
            set
            {
                this.descripcionHTMLField = value;
            }
        }
    }
}
