#pragma warning disable 1591

namespace Midazo.Mobile.Business.WsDatos {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    /// <summary>
    /// Same shape as the download service GenericoStruct; each service keeps its own copy, as generated proxies do.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RutaElementoStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RutaElementoSimpleStruct))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class GenericoStruct : BaseStruct {
        
        private string nombreField;
        
        private string descripcionField;
        
        /// <remarks/>
        public string Nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        /// <remarks/>
        public string Descripcion {
            get {
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
    }
    
    /// <summary>
    /// Totals shared by a day close (Cierre) and a partial close (Parcial); the members mirror the total columns both tables share.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CierreStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ParcialStruct))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class CorteBaseStruct : BaseStruct {
        
        private double saldoResultanteField;
        
        private double eficienciaField;
        
        private double eficienciaDiaField;
        
        private int numeroVisitasField;
        
        private int numeroVisitasAtrasoField;
        
        private int numeroVisitasAtrasoCobradasField;
        
        private int numeroVisitasProgramadasField;
        
        private int numeroGestionesField;
        
        private int numeroCobrosField;
        
        private int adicionalesCobradosField;
        
        private double montoTotalField;
        
        private double montoRegularField;
        
        private double montoAdicionalField;
        
        private double montoAtrasadoField;
        
        private string rutaNombreField;
        
        private int idRutaField;
        
        private int numeroClienteSinGestionField;
        
        private int numeroRecibosCuentaNormalCobradosField;
        
        private int numeroRecibosCuentaNuevaCobradosField;
        
        private int numeroVisitasClientesAtrasoField;
        
        /// <remarks/>
        public double SaldoResultante {
            get {
                return this.saldoResultanteField;
            }
            set {
                this.saldoResultanteField = value;
            }
        }
        
        /// <remarks/>
        public double Eficiencia {
            get {
                return this.eficienciaField;
            }
            set {
                this.eficienciaField = value;
            }
        }
        
        /// <remarks/>
        public double EficienciaDia {
            get {
                return this.eficienciaDiaField;
            }
            set {
                this.eficienciaDiaField = value;
            }
        }
        
        /// <remarks/>
        public int NumeroVisitas {
            get {
                return this.numeroVisitasField;
            }
            set {
                this.numeroVisitasField = value;
            }
        }
        
        /// <remarks/>
        public int NumeroVisitasAtraso {
            get {
                return this.numeroVisitasAtrasoField;
            }
            set {
                this.numeroVisitasAtrasoField = value;
            }
        }
        
        /// <remarks/>
        public int NumeroVisitasAtrasoCobradas {
            get {
                return this.numeroVisitasAtrasoCobradasField;
            }
            set {
                this.numeroVisitasAtrasoCobradasField = value;
            }
        }
        
        /// <remarks/>
        public int NumeroVisitasProgramadas {
            get {
                return this.numeroVisitasProgramadasField;
            }
            set {
                this.numeroVisitasProgramadasField = value;
            }
        }
        
        /// <remarks/>
        public int NumeroGestiones {
            get {
                return this.numeroGestionesField;
            }
            set {
                this.numeroGestionesField = value;
            }
        }
        
        /// <remarks/>
        public int NumeroCobros {
            get {
                return this.numeroCobrosField;
            }
            set {
                this.numeroCobrosField = value;
            }
        }
        
        /// <remarks/>
        public int AdicionalesCobrados {
            get {
                return this.adicionalesCobradosField;
            }
            set {
                this.adicionalesCobradosField = value;
            }
        }
        
        /// <remarks/>
        public double MontoTotal {
            get {
                return this.montoTotalField;
            }
            set {
                this.montoTotalField = value;
            }
        }
        
        /// <remarks/>
        public double MontoRegular {
            get {
                return this.montoRegularField;
            }
            set {
                this.montoRegularField = value;
            }
        }
        
        /// <remarks/>
        public double MontoAdicional {
            get {
                return this.montoAdicionalField;
            }
            set {
                this.montoAdicionalField = value;
            }
        }
        
        /// <remarks/>
        public double MontoAtrasado {
            get {
                return this.montoAtrasadoField;
            }
            set {
                this.montoAtrasadoField = value;
            }
        }
        
        /// <remarks/>
        public string RutaNombre {
            get {
                return this.rutaNombreField;
            }
            set {
                this.rutaNombreField = value;
            }
        }
        
        /// <remarks/>
        public int IdRuta {
            get {
                return this.idRutaField;
            }
            set {
                this.idRutaField = value;
            }
        }
        
        /// <remarks/>
        public int NumeroClienteSinGestion {
            get {
                return this.numeroClienteSinGestionField;
            }
            set {
                this.numeroClienteSinGestionField = value;
            }
        }
        
        /// <remarks/>
        public int NumeroRecibosCuentaNormalCobrados {
            get {
                return this.numeroRecibosCuentaNormalCobradosField;
            }
            set {
                this.numeroRecibosCuentaNormalCobradosField = value;
            }
        }
        
        /// <remarks/>
        public int NumeroRecibosCuentaNuevaCobrados {
            get {
                return this.numeroRecibosCuentaNuevaCobradosField;
            }
            set {
                this.numeroRecibosCuentaNuevaCobradosField = value;
            }
        }
        
        /// <remarks/>
        public int NumeroVisitasClientesAtraso {
            get {
                return this.numeroVisitasClientesAtrasoField;
            }
            set {
                this.numeroVisitasClientesAtrasoField = value;
            }
        }
    }
    
    /// <summary>
    /// A partial close sent by GuardaParcial; shaped as CierreStruct, plus IdCierre, with the Parcial table columns.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class ParcialStruct : CorteBaseStruct {
        
        private System.Guid equipoUidField;
        
        private System.Guid idUsuarioField;
        
        private System.DateTime fechaCreacionEquipoField;
        
        private System.DateTime fechaInicioField;
        
        private int idTipoField;
        
        private int idEquipoField;
        
        private int idCierreField;
        
        private string observacionesField;
        
        private RegistroGpsStruct registroGpsField;
        
        /// <remarks/>
        public System.Guid EquipoUid {
            get {
                return this.equipoUidField;
            }
            set {
                this.equipoUidField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid IdUsuario {
            get {
                return this.idUsuarioField;
            }
            set {
                this.idUsuarioField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaCreacionEquipo {
            get {
                return this.fechaCreacionEquipoField;
            }
            set {
                this.fechaCreacionEquipoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaInicio {
            get {
                return this.fechaInicioField;
            }
            set {
                this.fechaInicioField = value;
            }
        }
        
        /// <remarks/>
        public int IdTipo {
            get {
                return this.idTipoField;
            }
            set {
                this.idTipoField = value;
            }
        }
        
        /// <remarks/>
        public int IdEquipo {
            get {
                return this.idEquipoField;
            }
            set {
                this.idEquipoField = value;
            }
        }
        
        /// <remarks/>
        public int IdCierre {
            get {
                return this.idCierreField;
            }
            set {
                this.idCierreField = value;
            }
        }
        
        /// <remarks/>
        public string Observaciones {
            get {
                return this.observacionesField;
            }
            set {
                this.observacionesField = value;
            }
        }
        
        /// <remarks/>
        public RegistroGpsStruct RegistroGps {
            get {
                return this.registroGpsField;
            }
            set {
                this.registroGpsField = value;
            }
        }
    }
    
    /// <summary>
    /// A working-day event sent by GuardaEvento; the members mirror the Evento table columns, EquipoUid being its UniqueId.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class EventoStruct : BaseStruct {
        
        private System.Guid equipoUidField;
        
        private System.Guid idUsuarioField;
        
        private System.DateTime fechaCreacionEquipoField;
        
        private System.DateTime fechaReferenciaField;
        
        private int banderasField;
        
        private int idTipoField;
        
        private int idEquipoField;
        
        private int idRutaElementoCuentaField;
        
        private int idTipoRutaElementoField;
        
        private string observacionesField;
        
        private RegistroGpsStruct registroGpsField;
        
        /// <remarks/>
        public System.Guid EquipoUid {
            get {
                return this.equipoUidField;
            }
            set {
                this.equipoUidField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid IdUsuario {
            get {
                return this.idUsuarioField;
            }
            set {
                this.idUsuarioField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaCreacionEquipo {
            get {
                return this.fechaCreacionEquipoField;
            }
            set {
                this.fechaCreacionEquipoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaReferencia {
            get {
                return this.fechaReferenciaField;
            }
            set {
                this.fechaReferenciaField = value;
            }
        }
        
        /// <remarks/>
        public int Banderas {
            get {
                return this.banderasField;
            }
            set {
                this.banderasField = value;
            }
        }
        
        /// <remarks/>
        public int IdTipo {
            get {
                return this.idTipoField;
            }
            set {
                this.idTipoField = value;
            }
        }
        
        /// <remarks/>
        public int IdEquipo {
            get {
                return this.idEquipoField;
            }
            set {
                this.idEquipoField = value;
            }
        }
        
        /// <remarks/>
        public int IdRutaElementoCuenta {
            get {
                return this.idRutaElementoCuentaField;
            }
            set {
                this.idRutaElementoCuentaField = value;
            }
        }
        
        /// <remarks/>
        public int IdTipoRutaElemento {
            get {
                return this.idTipoRutaElementoField;
            }
            set {
                this.idTipoRutaElementoField = value;
            }
        }
        
        /// <remarks/>
        public string Observaciones {
            get {
                return this.observacionesField;
            }
            set {
                this.observacionesField = value;
            }
        }
        
        /// <remarks/>
        public RegistroGpsStruct RegistroGps {
            get {
                return this.registroGpsField;
            }
            set {
                this.registroGpsField = value;
            }
        }
    }
    
    /// <summary>
    /// A collection visit sent by GuardaGestion, with its payments in Elementos; the members mirror the Gestion table columns, EquipoUid being its UniqueId.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class GestionStruct : BaseStruct {
        
        private System.Guid equipoUidField;
        
        private int idUsuarioField;
        
        private System.DateTime fechaCreacionEquipoField;
        
        private System.DateTime fechaInicioField;
        
        private System.DateTime fechaFinField;
        
        private int idTipoField;
        
        private int idEquipoField;
        
        private int idRutaElementoField;
        
        private int idCuentaField;
        
        private int idRutaElementoCuentaField;
        
        private int idParcialField;
        
        private int idCierreField;
        
        private int banderasField;
        
        private int banderaOperacionField;
        
        private int idTipoCuentaRefField;
        
        private int idBancoRefField;
        
        private double saldoResultanteField;
        
        private double pagoTotalField;
        
        private string controlTextoField;
        
        private string observacionesField;
        
        private GestionElementoStruct[] elementosField;
        
        private RegistroGpsStruct registroGpsField;
        
        /// <remarks/>
        public System.Guid EquipoUid {
            get {
                return this.equipoUidField;
            }
            set {
                this.equipoUidField = value;
            }
        }
        
        /// <remarks/>
        public int IdUsuario {
            get {
                return this.idUsuarioField;
            }
            set {
                this.idUsuarioField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaCreacionEquipo {
            get {
                return this.fechaCreacionEquipoField;
            }
            set {
                this.fechaCreacionEquipoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaInicio {
            get {
                return this.fechaInicioField;
            }
            set {
                this.fechaInicioField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaFin {
            get {
                return this.fechaFinField;
            }
            set {
                this.fechaFinField = value;
            }
        }
        
        /// <remarks/>
        public int IdTipo {
            get {
                return this.idTipoField;
            }
            set {
                this.idTipoField = value;
            }
        }
        
        /// <remarks/>
        public int IdEquipo {
            get {
                return this.idEquipoField;
            }
            set {
                this.idEquipoField = value;
            }
        }
        
        /// <remarks/>
        public int IdRutaElemento {
            get {
                return this.idRutaElementoField;
            }
            set {
                this.idRutaElementoField = value;
            }
        }
        
        /// <remarks/>
        public int IdCuenta {
            get {
                return this.idCuentaField;
            }
            set {
                this.idCuentaField = value;
            }
        }
        
        /// <remarks/>
        public int IdRutaElementoCuenta {
            get {
                return this.idRutaElementoCuentaField;
            }
            set {
                this.idRutaElementoCuentaField = value;
            }
        }
        
        /// <remarks/>
        public int IdParcial {
            get {
                return this.idParcialField;
            }
            set {
                this.idParcialField = value;
            }
        }
        
        /// <remarks/>
        public int IdCierre {
            get {
                return this.idCierreField;
            }
            set {
                this.idCierreField = value;
            }
        }
        
        /// <remarks/>
        public int Banderas {
            get {
                return this.banderasField;
            }
            set {
                this.banderasField = value;
            }
        }
        
        /// <remarks/>
        public int BanderaOperacion {
            get {
                return this.banderaOperacionField;
            }
            set {
                this.banderaOperacionField = value;
            }
        }
        
        /// <remarks/>
        public int IdTipoCuentaRef {
            get {
                return this.idTipoCuentaRefField;
            }
            set {
                this.idTipoCuentaRefField = value;
            }
        }
        
        /// <remarks/>
        public int IdBancoRef {
            get {
                return this.idBancoRefField;
            }
            set {
                this.idBancoRefField = value;
            }
        }
        
        /// <remarks/>
        public double SaldoResultante {
            get {
                return this.saldoResultanteField;
            }
            set {
                this.saldoResultanteField = value;
            }
        }
        
        /// <remarks/>
        public double PagoTotal {
            get {
                return this.pagoTotalField;
            }
            set {
                this.pagoTotalField = value;
            }
        }
        
        /// <remarks/>
        public string ControlTexto {
            get {
                return this.controlTextoField;
            }
            set {
                this.controlTextoField = value;
            }
        }
        
        /// <remarks/>
        public string Observaciones {
            get {
                return this.observacionesField;
            }
            set {
                this.observacionesField = value;
            }
        }
        
        /// <remarks/>
        public GestionElementoStruct[] Elementos {
            get {
                return this.elementosField;
            }
            set {
                this.elementosField = value;
            }
        }
        
        /// <remarks/>
        public RegistroGpsStruct RegistroGps {
            get {
                return this.registroGpsField;
            }
            set {
                this.registroGpsField = value;
            }
        }
    }
    
    /// <summary>
    /// One payment of a GestionStruct; the members mirror the GestionElemento table columns.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class GestionElementoStruct : BaseStruct {
        
        private System.Guid equipoUidField;
        
        private int idGestionField;
        
        private int idCuentaElementoField;
        
        private int idCuentaField;
        
        private int idTipoField;
        
        private int idTipoPagoField;
        
        private int idTipoCuentaField;
        
        private int idTipoCuentaRefField;
        
        private int idBancoRefField;
        
        private int idAnomaliaField;
        
        private double importeField;
        
        private int numAdicionalesField;
        
        private string observacionesField;
        
        private RegistroGpsStruct registroGpsField;
        
        /// <remarks/>
        public System.Guid EquipoUid {
            get {
                return this.equipoUidField;
            }
            set {
                this.equipoUidField = value;
            }
        }
        
        /// <remarks/>
        public int IdGestion {
            get {
                return this.idGestionField;
            }
            set {
                this.idGestionField = value;
            }
        }
        
        /// <remarks/>
        public int IdCuentaElemento {
            get {
                return this.idCuentaElementoField;
            }
            set {
                this.idCuentaElementoField = value;
            }
        }
        
        /// <remarks/>
        public int IdCuenta {
            get {
                return this.idCuentaField;
            }
            set {
                this.idCuentaField = value;
            }
        }
        
        /// <remarks/>
        public int IdTipo {
            get {
                return this.idTipoField;
            }
            set {
                this.idTipoField = value;
            }
        }
        
        /// <remarks/>
        public int IdTipoPago {
            get {
                return this.idTipoPagoField;
            }
            set {
                this.idTipoPagoField = value;
            }
        }
        
        /// <remarks/>
        public int IdTipoCuenta {
            get {
                return this.idTipoCuentaField;
            }
            set {
                this.idTipoCuentaField = value;
            }
        }
        
        /// <remarks/>
        public int IdTipoCuentaRef {
            get {
                return this.idTipoCuentaRefField;
            }
            set {
                this.idTipoCuentaRefField = value;
            }
        }
        
        /// <remarks/>
        public int IdBancoRef {
            get {
                return this.idBancoRefField;
            }
            set {
                this.idBancoRefField = value;
            }
        }
        
        /// <remarks/>
        public int IdAnomalia {
            get {
                return this.idAnomaliaField;
            }
            set {
                this.idAnomaliaField = value;
            }
        }
        
        /// <remarks/>
        public double Importe {
            get {
                return this.importeField;
            }
            set {
                this.importeField = value;
            }
        }
        
        /// <remarks/>
        public int NumAdicionales {
            get {
                return this.numAdicionalesField;
            }
            set {
                this.numAdicionalesField = value;
            }
        }
        
        /// <remarks/>
        public string Observaciones {
            get {
                return this.observacionesField;
            }
            set {
                this.observacionesField = value;
            }
        }
        
        /// <remarks/>
        public RegistroGpsStruct RegistroGps {
            get {
                return this.registroGpsField;
            }
            set {
                this.registroGpsField = value;
            }
        }
    }
    
    /// <summary>
    /// A catalog answer of a RegistroDatosElementoStruct; the members mirror the RegistroDatosRespuestaCatalogo table columns.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class RegistroDatosRespuestaStruct : BaseStruct {
        
        private int idCatalogoElementoField;
        
        private int idRegistroDatosElementoField;
        
        private int idCatalogoElementoLearnedField;
        
        private int idTipoCatalogoElementoField;
        
        /// <remarks/>
        public int IdCatalogoElemento {
            get {
                return this.idCatalogoElementoField;
            }
            set {
                this.idCatalogoElementoField = value;
            }
        }
        
        /// <remarks/>
        public int IdRegistroDatosElemento {
            get {
                return this.idRegistroDatosElementoField;
            }
            set {
                this.idRegistroDatosElementoField = value;
            }
        }
        
        /// <remarks/>
        public int IdCatalogoElementoLearned {
            get {
                return this.idCatalogoElementoLearnedField;
            }
            set {
                this.idCatalogoElementoLearnedField = value;
            }
        }
        
        /// <remarks/>
        public int IdTipoCatalogoElemento {
            get {
                return this.idTipoCatalogoElementoField;
            }
            set {
                this.idTipoCatalogoElementoField = value;
            }
        }
    }
    
    /// <summary>
    /// Named only by the XmlInclude lists of this service; no caller reads a member.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class RegistroDatosLogStruct : BaseStruct {
    }
    
    /// <summary>
    /// Named only by the XmlInclude lists of this service; no caller reads a member.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class RegistroPedidoStruct : BaseStruct {
    }
    
    /// <summary>
    /// Named only by the XmlInclude lists of this service; no caller reads a member.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class RegistroPedidoElementoStruct : BaseStruct {
    }
    
    /// <summary>
    /// Base of the items learned on the device; the server answers with the EquipoUid of each item it stored.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FormatoCatalogoElementoAutoStruct))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class BaseAutoAprendizajeStruct {
        
        private System.Guid equipoUidField;
        
        private int idEquipoField;
        
        private int idEstatusField;
        
        private System.DateTime fechaCreacionEquipoField;
        
        /// <remarks/>
        public System.Guid EquipoUid {
            get {
                return this.equipoUidField;
            }
            set {
                this.equipoUidField = value;
            }
        }
        
        /// <remarks/>
        public int IdEquipo {
            get {
                return this.idEquipoField;
            }
            set {
                this.idEquipoField = value;
            }
        }
        
        /// <remarks/>
        public int IdEstatus {
            get {
                return this.idEstatusField;
            }
            set {
                this.idEstatusField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime FechaCreacionEquipo {
            get {
                return this.fechaCreacionEquipoField;
            }
            set {
                this.fechaCreacionEquipoField = value;
            }
        }
    }
    
    /// <summary>
    /// Named only by the XmlInclude lists of this service; no caller reads a member.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class ImpresionEventoStruct {
    }
    
    /// <summary>
    /// Same shape as the download service Modelo_Devolucion_Producto; each service keeps its own copy, as generated proxies do.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class Modelo_Devolucion_Producto {
        
        private string loteField;
        
        private string familiaField;
        
        private string productoField;
        
        private int piezasField;
        
        /// <remarks/>
        public string Lote {
            get {
                return this.loteField;
            }
            set {
                this.loteField = value;
            }
        }
        
        /// <remarks/>
        public string Familia {
            get {
                return this.familiaField;
            }
            set {
                this.familiaField = value;
            }
        }
        
        /// <remarks/>
        public string Producto {
            get {
                return this.productoField;
            }
            set {
                this.productoField = value;
            }
        }
        
        /// <remarks/>
        public int Piezas {
            get {
                return this.piezasField;
            }
            set {
                this.piezasField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfArchivoStruct : OperationInfoStruct {
        
        private ArchivoStruct[] parametersField;
        
        /// <remarks/>
        public ArchivoStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfBoolean : OperationInfoStruct {
        
        private bool[] parametersField;
        
        /// <remarks/>
        public bool[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfCierreStruct : OperationInfoStruct {
        
        private CierreStruct[] parametersField;
        
        /// <remarks/>
        public CierreStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfEventoStruct : OperationInfoStruct {
        
        private EventoStruct[] parametersField;
        
        /// <remarks/>
        public EventoStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfFormatoCatalogoElementoAutoStruct : OperationInfoStruct {
        
        private FormatoCatalogoElementoAutoStruct[] parametersField;
        
        /// <remarks/>
        public FormatoCatalogoElementoAutoStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfGestionStruct : OperationInfoStruct {
        
        private GestionStruct[] parametersField;
        
        /// <remarks/>
        public GestionStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfImpresionEventoStruct : OperationInfoStruct {
        
        private ImpresionEventoStruct[] parametersField;
        
        /// <remarks/>
        public ImpresionEventoStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfInt32 : OperationInfoStruct {
        
        private int[] parametersField;
        
        /// <remarks/>
        public int[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfModelo_Devolucion : OperationInfoStruct {
        
        private Modelo_Devolucion[] parametersField;
        
        /// <remarks/>
        public Modelo_Devolucion[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfParcialStruct : OperationInfoStruct {
        
        private ParcialStruct[] parametersField;
        
        /// <remarks/>
        public ParcialStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfPolizaStruct : OperationInfoStruct {
        
        private PolizaStruct[] parametersField;
        
        /// <remarks/>
        public PolizaStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfPremioStruct : OperationInfoStruct {
        
        private PremioStruct[] parametersField;
        
        /// <remarks/>
        public PremioStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfPushMensajeLogStruct : OperationInfoStruct {
        
        private PushMensajeLogStruct[] parametersField;
        
        /// <remarks/>
        public PushMensajeLogStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfRegistroDatosLogStruct : OperationInfoStruct {
        
        private RegistroDatosLogStruct[] parametersField;
        
        /// <remarks/>
        public RegistroDatosLogStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfRegistroDatosStruct : OperationInfoStruct {
        
        private RegistroDatosStruct[] parametersField;
        
        /// <remarks/>
        public RegistroDatosStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfRegistroGpsStruct : OperationInfoStruct {
        
        private RegistroGpsStruct[] parametersField;
        
        /// <remarks/>
        public RegistroGpsStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfRegistroPedidoStruct : OperationInfoStruct {
        
        private RegistroPedidoStruct[] parametersField;
        
        /// <remarks/>
        public RegistroPedidoStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfRutaElementoFormatoStruct : OperationInfoStruct {
        
        private RutaElementoFormatoStruct[] parametersField;
        
        /// <remarks/>
        public RutaElementoFormatoStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfRutaElementoStruct : OperationInfoStruct {
        
        private RutaElementoStruct[] parametersField;
        
        /// <remarks/>
        public RutaElementoStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfTaskLogStruct : OperationInfoStruct {
        
        private TaskLogStruct[] parametersField;
        
        /// <remarks/>
        public TaskLogStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mdcroute.example/")]
    public partial class OperationParameterInfoStructOfTaskStruct : OperationInfoStruct {
        
        private TaskStruct[] parametersField;
        
        /// <remarks/>
        public TaskStruct[] Parameters {
            get {
                return this.parametersField;
            }
            set {
                this.parametersField = value;
            }
        }
    }
}

#pragma warning restore 1591
