using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace Midazo.Mobile.Business.WsSincronizacion {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://routes.example/")]
    public class CuentaPlantillaStruct : BaseStruct {
        
        private string nombreField;
        
        private string descripcionField;
        
        private string plantillaField;
        
        private int modificadoresField;
        
        private int modificadoresEquipoField;
        
        private int idTipoField;
        
        private int idClienteField;
        
        public string Nombre {
            get {
                if (this.nombreField == null)
                    return (null);
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        public string Descripcion {
            get {
                if (this.descripcionField == null)
                    return (null);
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        public string Plantilla {
            get {
                if (this.plantillaField == null)
                    return (null);
                return this.plantillaField;
            }
            set {
                this.plantillaField = value;
            }
        }
        
        public int Modificadores {
            get {
                return this.modificadoresField;
            }
            set {
                this.modificadoresField = value;
            }
        }
        
        public int ModificadoresEquipo {
            get {
                return this.modificadoresEquipoField;
            }
            set {
                this.modificadoresEquipoField = value;
            }
        }
        
        public int IdTipo {
            get {
                return this.idTipoField;
            }
            set {
                this.idTipoField = value;
            }
        }
        
        public int IdCliente {
            get {
                return this.idClienteField;
            }
            set {
                this.idClienteField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://routes.example/")]
    public class CuentaElementoStruct : BaseStruct {
        
        private string detallesField;
        
        private string folioField;
        
        private System.DateTime fechaEmisionField;
        
        private System.DateTime fechaVencimientoField;
        
        private double importeField;
        
        private string conceptoField;
        
        private string observacionesField;
        
        private int idCuentaField;
        
        private int idTipoField;
        
        private int numPagoField;
        
        private int idRutaelementoCuentaField;
        
        public string Detalles {
            get {
                if (this.detallesField == null)
                    return (null);
                return this.detallesField;
            }
            set {
                this.detallesField = value;
            }
        }
        
        public string Folio {
            get {
                if (this.folioField == null)
                    return (null);
                return this.folioField;
            }
            set {
                this.folioField = value;
            }
        }
        
        public System.DateTime FechaEmision {
            get {
                return this.fechaEmisionField;
            }
            set {
                this.fechaEmisionField = value;
            }
        }
        
        public System.DateTime FechaVencimiento {
            get {
                return this.fechaVencimientoField;
            }
            set {
                this.fechaVencimientoField = value;
            }
        }
        
        public double Importe {
            get {
                return this.importeField;
            }
            set {
                this.importeField = value;
            }
        }
        
        public string Concepto {
            get {
                if (this.conceptoField == null)
                    return (null);
                return this.conceptoField;
            }
            set {
                this.conceptoField = value;
            }
        }
        
        public string Observaciones {
            get {
                if (this.observacionesField == null)
                    return (null);
                return this.observacionesField;
            }
            set {
                this.observacionesField = value;
            }
        }
        
        public int IdCuenta {
            get {
                return this.idCuentaField;
            }
            set {
                this.idCuentaField = value;
            }
        }
        
        public int IdTipo {
            get {
                return this.idTipoField;
            }
            set {
                this.idTipoField = value;
            }
        }
        
        public int NumPago {
            get {
                return this.numPagoField;
            }
            set {
                this.numPagoField = value;
            }
        }
        
        public int IdRutaelementoCuenta {
            get {
                return this.idRutaelementoCuentaField;
            }
            set {
                this.idRutaelementoCuentaField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://routes.example/")]
    public class CuentaStruct : BaseStruct {
        
        private string claveField;
        
        private string descripcionField;
        
        private string observacionesField;
        
        private System.DateTime fechaAperturaField;
        
        private System.DateTime fechaLimiteField;
        
        private double saldoField;
        
        private int numeroPagosField;
        
        private int pagosVencidosField;
        
        private string referenciasField;
        
        private int idTipoPagoField;
        
        private int idTipoField;
        
        private int idEmpresaField;
        
        private string detallesField;
        
        private CuentaElementoStruct[] cuentaElementosField;
        
        public string Clave {
            get {
                if (this.claveField == null)
                    return (null);
                return this.claveField;
            }
            set {
                this.claveField = value;
            }
        }
        
        public string Descripcion {
            get {
                if (this.descripcionField == null)
                    return (null);
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        public string Observaciones {
            get {
                if (this.observacionesField == null)
                    return (null);
                return this.observacionesField;
            }
            set {
                this.observacionesField = value;
            }
        }
        
        public System.DateTime FechaApertura {
            get {
                return this.fechaAperturaField;
            }
            set {
                this.fechaAperturaField = value;
            }
        }
        
        public System.DateTime FechaLimite {
            get {
                return this.fechaLimiteField;
            }
            set {
                this.fechaLimiteField = value;
            }
        }
        
        public double Saldo {
            get {
                return this.saldoField;
            }
            set {
                this.saldoField = value;
            }
        }
        
        public int NumeroPagos {
            get {
                return this.numeroPagosField;
            }
            set {
                this.numeroPagosField = value;
            }
        }
        
        public int PagosVencidos {
            get {
                return this.pagosVencidosField;
            }
            set {
                this.pagosVencidosField = value;
            }
        }
        
        public string Referencias {
            get {
                if (this.referenciasField == null)
                    return (null);
                return this.referenciasField;
            }
            set {
                this.referenciasField = value;
            }
        }
        
        public int IdTipoPago {
            get {
                return this.idTipoPagoField;
            }
            set {
                this.idTipoPagoField = value;
            }
        }
        
        public int IdTipo {
            get {
                return this.idTipoField;
            }
            set {
                this.idTipoField = value;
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
        
        public string Detalles {
            get {
                if (this.detallesField == null)
                    return (null);
                return this.detallesField;
            }
            set {
                this.detallesField = value;
            }
        }
        
        public CuentaElementoStruct[] CuentaElementos {
            get {
                if (this.cuentaElementosField == null)
                    return (null);
                return this.cuentaElementosField;
            }
            set {
                this.cuentaElementosField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://routes.example/")]
    public class ProductoPrecioListaEmpresaStruct : BaseStruct {
        
        private System.Nullable<int> idEmpresaField;
        
        private System.Nullable<int> idProductoPrecioListaField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdEmpresa {
            get {
                return this.idEmpresaField;
            }
            set {
                this.idEmpresaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdProductoPrecioLista {
            get {
                return this.idProductoPrecioListaField;
            }
            set {
                this.idProductoPrecioListaField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://routes.example/")]
    public class ProductoPrecioStruct : BaseStruct {
        
        private System.Nullable<int> idProductoPrecioListaField;
        
        private System.Nullable<int> idProductoField;
        
        private System.Nullable<double> precio1DefaultField;
        
        private System.Nullable<double> precio2DefaultField;
        
        private System.Nullable<double> precio3DefaultField;
        
        private System.Nullable<double> cantidad1DefaultField;
        
        private System.Nullable<double> cantidad2DefaultField;
        
        private System.Nullable<double> cantidad3DefaultField;
        
        private string texto1DefaultField;
        
        private string texto2DefaultField;
        
        private string texto3DefaultField;
        
        private string referenciasField;
        
        private int ordenField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdProductoPrecioLista {
            get {
                return this.idProductoPrecioListaField;
            }
            set {
                this.idProductoPrecioListaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdProducto {
            get {
                return this.idProductoField;
            }
            set {
                this.idProductoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Precio1Default {
            get {
                return this.precio1DefaultField;
            }
            set {
                this.precio1DefaultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Precio2Default {
            get {
                return this.precio2DefaultField;
            }
            set {
                this.precio2DefaultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Precio3Default {
            get {
                return this.precio3DefaultField;
            }
            set {
                this.precio3DefaultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Cantidad1Default {
            get {
                return this.cantidad1DefaultField;
            }
            set {
                this.cantidad1DefaultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Cantidad2Default {
            get {
                return this.cantidad2DefaultField;
            }
            set {
                this.cantidad2DefaultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Cantidad3Default {
            get {
                return this.cantidad3DefaultField;
            }
            set {
                this.cantidad3DefaultField = value;
            }
        }
        
        public string Texto1Default {
            get {
                if (this.texto1DefaultField == null)
                    return (null);
                return this.texto1DefaultField;
            }
            set {
                this.texto1DefaultField = value;
            }
        }
        
        public string Texto2Default {
            get {
                if (this.texto2DefaultField == null)
                    return (null);
                return this.texto2DefaultField;
            }
            set {
                this.texto2DefaultField = value;
            }
        }
        
        public string Texto3Default {
            get {
                if (this.texto3DefaultField == null)
                    return (null);
                return this.texto3DefaultField;
            }
            set {
                this.texto3DefaultField = value;
            }
        }
        
        public string Referencias {
            get {
                if (this.referenciasField == null)
                    return (null);
                return this.referenciasField;
            }
            set {
                this.referenciasField = value;
            }
        }
        
        public int Orden {
            get {
                return this.ordenField;
            }
            set {
                this.ordenField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://routes.example/")]
    public class ProductoStruct : BaseStruct {
        
        private System.Nullable<int> idProductoGrupoField;
        
        private string claveField;
        
        private string nombreField;
        
        private string descripcionField;
        
        private string skuField;
        
        private string referenciasField;
        
        private string familiaField;
        
        private string categoriaField;
        
        private string unidadField;
        
        private string fotoField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdProductoGrupo {
            get {
                return this.idProductoGrupoField;
            }
            set {
                this.idProductoGrupoField = value;
            }
        }
        
        public string Clave {
            get {
                if (this.claveField == null)
                    return (null);
                return this.claveField;
            }
            set {
                this.claveField = value;
            }
        }
        
        public string Nombre {
            get {
                if (this.nombreField == null)
                    return (null);
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        public string Descripcion {
            get {
                if (this.descripcionField == null)
                    return (null);
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        public string Sku {
            get {
                if (this.skuField == null)
                    return (null);
                return this.skuField;
            }
            set {
                this.skuField = value;
            }
        }
        
        public string Referencias {
            get {
                if (this.referenciasField == null)
                    return (null);
                return this.referenciasField;
            }
            set {
                this.referenciasField = value;
            }
        }
        
        public string Familia {
            get {
                if (this.familiaField == null)
                    return (null);
                return this.familiaField;
            }
            set {
                this.familiaField = value;
            }
        }
        
        public string Categoria {
            get {
                if (this.categoriaField == null)
                    return (null);
                return this.categoriaField;
            }
            set {
                this.categoriaField = value;
            }
        }
        
        public string Unidad {
            get {
                if (this.unidadField == null)
                    return (null);
                return this.unidadField;
            }
            set {
                this.unidadField = value;
            }
        }
        
        public string Foto {
            get {
                if (this.fotoField == null)
                    return (null);
                return this.fotoField;
            }
            set {
                this.fotoField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://routes.example/")]
    public class PolizaTipoStruct : BaseStruct {
        
        private System.Nullable<int> idClienteField;
        
        private string claveField;
        
        private string nombreField;
        
        private string descripcionField;
        
        private System.Nullable<long> banderasField;
        
        private string referenciasField;
        
        private string precio1AliasField;
        
        private string precio2AliasField;
        
        private string precio3AliasField;
        
        private string cantidad1AliasField;
        
        private string cantidad2AliasField;
        
        private string cantidad3AliasField;
        
        private string texto1AliasField;
        
        private string texto2AliasField;
        
        private string texto3AliasField;
        
        private System.Nullable<int> precio1BanderasField;
        
        private System.Nullable<int> precio2BanderasField;
        
        private System.Nullable<int> precio3BanderasField;
        
        private System.Nullable<int> cantidad1BanderasField;
        
        private System.Nullable<int> cantidad2BanderasField;
        
        private System.Nullable<int> cantidad3BanderasField;
        
        private System.Nullable<int> texto1BanderasField;
        
        private System.Nullable<int> texto2BanderasField;
        
        private System.Nullable<int> texto3BanderasField;
        
        private System.Nullable<int> idProductoGrupoField;
        
        private System.Nullable<int> idProductoPrecioListaField;
        
        private string plantillaField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdCliente {
            get {
                return this.idClienteField;
            }
            set {
                this.idClienteField = value;
            }
        }
        
        public string Clave {
            get {
                if (this.claveField == null)
                    return (null);
                return this.claveField;
            }
            set {
                this.claveField = value;
            }
        }
        
        public string Nombre {
            get {
                if (this.nombreField == null)
                    return (null);
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        public string Descripcion {
            get {
                if (this.descripcionField == null)
                    return (null);
                return this.descripcionField;
            }
            set {
                this.descripcionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<long> Banderas {
            get {
                return this.banderasField;
            }
            set {
                this.banderasField = value;
            }
        }
        
        public string Referencias {
            get {
                if (this.referenciasField == null)
                    return (null);
                return this.referenciasField;
            }
            set {
                this.referenciasField = value;
            }
        }
        
        public string Precio1Alias {
            get {
                if (this.precio1AliasField == null)
                    return (null);
                return this.precio1AliasField;
            }
            set {
                this.precio1AliasField = value;
            }
        }
        
        public string Precio2Alias {
            get {
                if (this.precio2AliasField == null)
                    return (null);
                return this.precio2AliasField;
            }
            set {
                this.precio2AliasField = value;
            }
        }
        
        public string Precio3Alias {
            get {
                if (this.precio3AliasField == null)
                    return (null);
                return this.precio3AliasField;
            }
            set {
                this.precio3AliasField = value;
            }
        }
        
        public string Cantidad1Alias {
            get {
                if (this.cantidad1AliasField == null)
                    return (null);
                return this.cantidad1AliasField;
            }
            set {
                this.cantidad1AliasField = value;
            }
        }
        
        public string Cantidad2Alias {
            get {
                if (this.cantidad2AliasField == null)
                    return (null);
                return this.cantidad2AliasField;
            }
            set {
                this.cantidad2AliasField = value;
            }
        }
        
        public string Cantidad3Alias {
            get {
                if (this.cantidad3AliasField == null)
                    return (null);
                return this.cantidad3AliasField;
            }
            set {
                this.cantidad3AliasField = value;
            }
        }
        
        public string Texto1Alias {
            get {
                if (this.texto1AliasField == null)
                    return (null);
                return this.texto1AliasField;
            }
            set {
                this.texto1AliasField = value;
            }
        }
        
        public string Texto2Alias {
            get {
                if (this.texto2AliasField == null)
                    return (null);
                return this.texto2AliasField;
            }
            set {
                this.texto2AliasField = value;
            }
        }
        
        public string Texto3Alias {
            get {
                if (this.texto3AliasField == null)
                    return (null);
                return this.texto3AliasField;
            }
            set {
                this.texto3AliasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Precio1Banderas {
            get {
                return this.precio1BanderasField;
            }
            set {
                this.precio1BanderasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Precio2Banderas {
            get {
                return this.precio2BanderasField;
            }
            set {
                this.precio2BanderasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Precio3Banderas {
            get {
                return this.precio3BanderasField;
            }
            set {
                this.precio3BanderasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Cantidad1Banderas {
            get {
                return this.cantidad1BanderasField;
            }
            set {
                this.cantidad1BanderasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Cantidad2Banderas {
            get {
                return this.cantidad2BanderasField;
            }
            set {
                this.cantidad2BanderasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Cantidad3Banderas {
            get {
                return this.cantidad3BanderasField;
            }
            set {
                this.cantidad3BanderasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Texto1Banderas {
            get {
                return this.texto1BanderasField;
            }
            set {
                this.texto1BanderasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Texto2Banderas {
            get {
                return this.texto2BanderasField;
            }
            set {
                this.texto2BanderasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Texto3Banderas {
            get {
                return this.texto3BanderasField;
            }
            set {
                this.texto3BanderasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdProductoGrupo {
            get {
                return this.idProductoGrupoField;
            }
            set {
                this.idProductoGrupoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdProductoPrecioLista {
            get {
                return this.idProductoPrecioListaField;
            }
            set {
                this.idProductoPrecioListaField = value;
            }
        }
        
        public string Plantilla {
            get {
                if (this.plantillaField == null)
                    return (null);
                return this.plantillaField;
            }
            set {
                this.plantillaField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://routes.example/")]
    public class PolizaElementoStruct : BaseStruct {
        
        private RegistroGpsStruct registroGpsField;
        
        private System.Nullable<System.Guid> guidField;
        
        private System.Nullable<int> idPolizaField;
        
        private System.Nullable<int> idProductoPrecioField;
        
        private System.Nullable<int> idRegistroGpsField;
        
        private System.Nullable<double> cantidad1Field;
        
        private System.Nullable<double> cantidad2Field;
        
        private System.Nullable<double> cantidad3Field;
        
        private System.Nullable<double> precio1Field;
        
        private System.Nullable<double> precio2Field;
        
        private System.Nullable<double> precio3Field;
        
        private string texto1Field;
        
        private string texto2Field;
        
        private string texto3Field;
        
        private string referenciasField;
        
        private System.Nullable<System.DateTime> fechaCreacionEquipoField;
        
        public RegistroGpsStruct RegistroGps {
            get {
                return this.registroGpsField;
            }
            set {
                this.registroGpsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdPoliza {
            get {
                return this.idPolizaField;
            }
            set {
                this.idPolizaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdProductoPrecio {
            get {
                return this.idProductoPrecioField;
            }
            set {
                this.idProductoPrecioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdRegistroGps {
            get {
                return this.idRegistroGpsField;
            }
            set {
                this.idRegistroGpsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Cantidad1 {
            get {
                return this.cantidad1Field;
            }
            set {
                this.cantidad1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Cantidad2 {
            get {
                return this.cantidad2Field;
            }
            set {
                this.cantidad2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Cantidad3 {
            get {
                return this.cantidad3Field;
            }
            set {
                this.cantidad3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Precio1 {
            get {
                return this.precio1Field;
            }
            set {
                this.precio1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Precio2 {
            get {
                return this.precio2Field;
            }
            set {
                this.precio2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> Precio3 {
            get {
                return this.precio3Field;
            }
            set {
                this.precio3Field = value;
            }
        }
        
        public string Texto1 {
            get {
                if (this.texto1Field == null)
                    return (null);
                return this.texto1Field;
            }
            set {
                this.texto1Field = value;
            }
        }
        
        public string Texto2 {
            get {
                if (this.texto2Field == null)
                    return (null);
                return this.texto2Field;
            }
            set {
                this.texto2Field = value;
            }
        }
        
        public string Texto3 {
            get {
                if (this.texto3Field == null)
                    return (null);
                return this.texto3Field;
            }
            set {
                this.texto3Field = value;
            }
        }
        
        public string Referencias {
            get {
                if (this.referenciasField == null)
                    return (null);
                return this.referenciasField;
            }
            set {
                this.referenciasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> FechaCreacionEquipo {
            get {
                return this.fechaCreacionEquipoField;
            }
            set {
                this.fechaCreacionEquipoField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://routes.example/")]
    public class PolizaStruct : BaseStruct {
        
        private RegistroGpsStruct registroGpsField;
        
        private System.Nullable<System.Guid> guidField;
        
        private System.Nullable<int> idEmpresaField;
        
        private System.Nullable<int> idProductoPrecioListaField;
        
        private System.Nullable<int> idPolizaTipoField;
        
        private System.Nullable<int> idRegistroGpsField;
        
        private System.Nullable<int> idRutaElementoField;

        private System.Nullable<int> idPolizaSeguimientoField;

        private System.Nullable<int> idEquipoField;
        
        private string seguimientoExternoField;
        
        private string observacionesField;
        
        private string referenciasField;
        
        private System.Nullable<bool> descargarField;
        
        private System.Nullable<System.DateTime> fechaCreacionEquipoField;
        
        private PolizaElementoStruct[] polizaElementosField;
        
        public RegistroGpsStruct RegistroGps {
            get {
                return this.registroGpsField;
            }
            set {
                this.registroGpsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdEmpresa {
            get {
                return this.idEmpresaField;
            }
            set {
                this.idEmpresaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdProductoPrecioLista {
            get {
                return this.idProductoPrecioListaField;
            }
            set {
                this.idProductoPrecioListaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdPolizaTipo {
            get {
                return this.idPolizaTipoField;
            }
            set {
                this.idPolizaTipoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdRegistroGps {
            get {
                return this.idRegistroGpsField;
            }
            set {
                this.idRegistroGpsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdRutaElemento {
            get {
                return this.idRutaElementoField;
            }
            set {
                this.idRutaElementoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> IdPolizaSeguimiento {
            get {
                return this.idPolizaSeguimientoField;
            }
            set {
                this.idPolizaSeguimientoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<int> IdEquipo {
            get {
                return this.idEquipoField;
            }
            set {
                this.idEquipoField = value;
            }
        }

        public string SeguimientoExterno {
            get {
                if (this.seguimientoExternoField == null)
                    return (null);
                return this.seguimientoExternoField;
            }
            set {
                this.seguimientoExternoField = value;
            }
        }
        
        public string Observaciones {
            get {
                if (this.observacionesField == null)
                    return (null);
                return this.observacionesField;
            }
            set {
                this.observacionesField = value;
            }
        }
        
        public string Referencias {
            get {
                if (this.referenciasField == null)
                    return (null);
                return this.referenciasField;
            }
            set {
                this.referenciasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Descargar {
            get {
                return this.descargarField;
            }
            set {
                this.descargarField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> FechaCreacionEquipo {
            get {
                return this.fechaCreacionEquipoField;
            }
            set {
                this.fechaCreacionEquipoField = value;
            }
        }
        
        public PolizaElementoStruct[] PolizaElementos {
            get {
                return this.polizaElementosField;
            }
            set {
                this.polizaElementosField = value;
            }
        }
    }
}

#pragma warning restore 1591
