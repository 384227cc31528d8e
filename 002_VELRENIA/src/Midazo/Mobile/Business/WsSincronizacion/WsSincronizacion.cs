namespace Midazo.Mobile.Business.WsSincronizacion {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WsSincronizacionSoap", Namespace="http://mdcroute.example/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseStruct))]
    public class WsSincronizacion : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback EstaDisponibleOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneFechaActualOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneEmpresasOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneEmpresasDiferencialOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneDomiciliosOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneDomiciliosDiferencialOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneRutasOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneRutaElementosOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneRutaElementosDiferencialOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneRutaElementoFormatosOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneRutaElementoFormatosDiferencialOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneRutaElementoFormatosByIdRutaElementoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneFormatosPrecargadoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneFormatosPrecargadoElementosOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneFormatosPrecargadosRespuestaCatalogoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneFormatosOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneFormatoElementosOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneFormatoElementosPorFormatoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneFormatoElementoCatalogosOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneFormatoElementoCatalogosPorFormatoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneFormatoElementoComentariosOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneCatalogosOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneCatalogoElementosOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneCatalogoElementosDiferencialOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneCatalogoGruposElementosOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneCatalogoGruposElementosDiferencialOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneComentariosOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneUsuariosOperationCompleted;

        private System.Threading.SendOrPostCallback SyncDispositivoParametrosOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneEquipoParametrosOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneParametroValorOperationCompleted;

        private System.Threading.SendOrPostCallback ObtienePolizaOperationCompleted;

        private System.Threading.SendOrPostCallback ObtienePolizaElementoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtienePolizaTipoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtienePolizaTipoAsignacionOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneProductoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneProductoPrecioOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneProductoPrecioListaEmpresaOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneFormatoElementoFlujoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneMensajesOperationCompleted;

        private System.Threading.SendOrPostCallback ConfirmaMensajesOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneRutaElementoPedidoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneFormatoPlantillasOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneFormatoAgrupacionesOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneCuentasOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneCuentaElementosOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneRutaElementoCuentasOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneCuentaPlantillasOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneCuentaAnomaliasOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneBancoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneTareasOperationCompleted;

        private System.Threading.SendOrPostCallback GuardaReporteSyncOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneArchivosOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneArchivoEspecificoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneArchivoChatOperationCompleted;

        private System.Threading.SendOrPostCallback ObtienePremiosOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneArchivoEmpresaOperationCompleted;

        private System.Threading.SendOrPostCallback ValidaLoginOperationCompleted;

        private System.Threading.SendOrPostCallback ObtienePushMensajesOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneReportesOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneInformacionActualizacionOperationCompleted;

        private System.Threading.SendOrPostCallback ObtienePdeInfoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneFormatosByIdOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneFormatoElementosByIdFormatoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneFormatoAgrupacionCapturaByIdFormatoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneFormatoElementoCatalogosByIdFormatoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneFormatoElementoFlujoByIdFormatoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneCatalogosByIdFormatoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneCatalogoGruposElementosByIdFormatoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneCatalogoElementosByIdFormatoOperationCompleted;

        private System.Threading.SendOrPostCallback ObtieneDevolucionesOperationCompleted;

        private System.Threading.SendOrPostCallback SolicitarAutorizacionDevolucionOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public WsSincronizacion() {
            this.Url = "http://sync-server.example/ws/wssincronizacion.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event EstaDisponibleCompletedEventHandler EstaDisponibleCompleted;
        
        /// <remarks/>
        public event ObtieneFechaActualCompletedEventHandler ObtieneFechaActualCompleted;
        
        /// <remarks/>
        public event ObtieneEmpresasCompletedEventHandler ObtieneEmpresasCompleted;
        
        /// <remarks/>
        public event ObtieneEmpresasDiferencialCompletedEventHandler ObtieneEmpresasDiferencialCompleted;
        
        /// <remarks/>
        public event ObtieneDomiciliosCompletedEventHandler ObtieneDomiciliosCompleted;
        
        /// <remarks/>
        public event ObtieneDomiciliosDiferencialCompletedEventHandler ObtieneDomiciliosDiferencialCompleted;
        
        /// <remarks/>
        public event ObtieneRutasCompletedEventHandler ObtieneRutasCompleted;
        
        /// <remarks/>
        public event ObtieneRutaElementosCompletedEventHandler ObtieneRutaElementosCompleted;
        
        /// <remarks/>
        public event ObtieneRutaElementosDiferencialCompletedEventHandler ObtieneRutaElementosDiferencialCompleted;
        
        /// <remarks/>
        public event ObtieneRutaElementoFormatosCompletedEventHandler ObtieneRutaElementoFormatosCompleted;
        
        /// <remarks/>
        public event ObtieneRutaElementoFormatosDiferencialCompletedEventHandler ObtieneRutaElementoFormatosDiferencialCompleted;
        
        /// <remarks/>
        public event ObtieneRutaElementoFormatosByIdRutaElementoCompletedEventHandler ObtieneRutaElementoFormatosByIdRutaElementoCompleted;
        
        /// <remarks/>
        public event ObtieneFormatosPrecargadoCompletedEventHandler ObtieneFormatosPrecargadoCompleted;
        
        /// <remarks/>
        public event ObtieneFormatosPrecargadoElementosCompletedEventHandler ObtieneFormatosPrecargadoElementosCompleted;
        
        /// <remarks/>
        public event ObtieneFormatosPrecargadosRespuestaCatalogoCompletedEventHandler ObtieneFormatosPrecargadosRespuestaCatalogoCompleted;
        
        /// <remarks/>
        public event ObtieneFormatosCompletedEventHandler ObtieneFormatosCompleted;
        
        /// <remarks/>
        public event ObtieneFormatoElementosCompletedEventHandler ObtieneFormatoElementosCompleted;
        
        /// <remarks/>
        public event ObtieneFormatoElementosPorFormatoCompletedEventHandler ObtieneFormatoElementosPorFormatoCompleted;
        
        /// <remarks/>
        public event ObtieneFormatoElementoCatalogosCompletedEventHandler ObtieneFormatoElementoCatalogosCompleted;
        
        /// <remarks/>
        public event ObtieneFormatoElementoCatalogosPorFormatoCompletedEventHandler ObtieneFormatoElementoCatalogosPorFormatoCompleted;
        
        /// <remarks/>
        public event ObtieneFormatoElementoComentariosCompletedEventHandler ObtieneFormatoElementoComentariosCompleted;
        
        /// <remarks/>
        public event ObtieneCatalogosCompletedEventHandler ObtieneCatalogosCompleted;
        
        /// <remarks/>
        public event ObtieneCatalogoElementosCompletedEventHandler ObtieneCatalogoElementosCompleted;
        
        /// <remarks/>
        public event ObtieneCatalogoElementosDiferencialCompletedEventHandler ObtieneCatalogoElementosDiferencialCompleted;
        
        /// <remarks/>
        public event ObtieneCatalogoGruposElementosCompletedEventHandler ObtieneCatalogoGruposElementosCompleted;
        
        /// <remarks/>
        public event ObtieneCatalogoGruposElementosDiferencialCompletedEventHandler ObtieneCatalogoGruposElementosDiferencialCompleted;
        
        /// <remarks/>
        public event ObtieneComentariosCompletedEventHandler ObtieneComentariosCompleted;
        
        /// <remarks/>
        public event ObtieneUsuariosCompletedEventHandler ObtieneUsuariosCompleted;
        
        /// <remarks/>
        public event SyncDispositivoParametrosCompletedEventHandler SyncDispositivoParametrosCompleted;
        
        /// <remarks/>
        public event ObtieneEquipoParametrosCompletedEventHandler ObtieneEquipoParametrosCompleted;
        
        /// <remarks/>
        public event ObtieneParametroValorCompletedEventHandler ObtieneParametroValorCompleted;
        
        /// <remarks/>
        public event ObtienePolizaCompletedEventHandler ObtienePolizaCompleted;
        
        /// <remarks/>
        public event ObtienePolizaElementoCompletedEventHandler ObtienePolizaElementoCompleted;
        
        /// <remarks/>
        public event ObtienePolizaTipoCompletedEventHandler ObtienePolizaTipoCompleted;
        
        /// <remarks/>
        public event ObtienePolizaTipoAsignacionCompletedEventHandler ObtienePolizaTipoAsignacionCompleted;
        
        /// <remarks/>
        public event ObtieneProductoCompletedEventHandler ObtieneProductoCompleted;
        
        /// <remarks/>
        public event ObtieneProductoPrecioCompletedEventHandler ObtieneProductoPrecioCompleted;
        
        /// <remarks/>
        public event ObtieneProductoPrecioListaEmpresaCompletedEventHandler ObtieneProductoPrecioListaEmpresaCompleted;
        
        /// <remarks/>
        public event ObtieneFormatoElementoFlujoCompletedEventHandler ObtieneFormatoElementoFlujoCompleted;
        
        /// <remarks/>
        public event ObtieneMensajesCompletedEventHandler ObtieneMensajesCompleted;
        
        /// <remarks/>
        public event ConfirmaMensajesCompletedEventHandler ConfirmaMensajesCompleted;
        
        /// <remarks/>
        public event ObtieneRutaElementoPedidoCompletedEventHandler ObtieneRutaElementoPedidoCompleted;
        
        /// <remarks/>
        public event ObtieneFormatoPlantillasCompletedEventHandler ObtieneFormatoPlantillasCompleted;
        
        /// <remarks/>
        public event ObtieneFormatoAgrupacionesCompletedEventHandler ObtieneFormatoAgrupacionesCompleted;
        
        /// <remarks/>
        public event ObtieneCuentasCompletedEventHandler ObtieneCuentasCompleted;
        
        /// <remarks/>
        public event ObtieneCuentaElementosCompletedEventHandler ObtieneCuentaElementosCompleted;
        
        /// <remarks/>
        public event ObtieneRutaElementoCuentasCompletedEventHandler ObtieneRutaElementoCuentasCompleted;
        
        /// <remarks/>
        public event ObtieneCuentaPlantillasCompletedEventHandler ObtieneCuentaPlantillasCompleted;
        
        /// <remarks/>
        public event ObtieneCuentaAnomaliasCompletedEventHandler ObtieneCuentaAnomaliasCompleted;
        
        /// <remarks/>
        public event ObtieneBancoCompletedEventHandler ObtieneBancoCompleted;
        
        /// <remarks/>
        public event ObtieneTareasCompletedEventHandler ObtieneTareasCompleted;
        
        /// <remarks/>
        public event GuardaReporteSyncCompletedEventHandler GuardaReporteSyncCompleted;
        
        /// <remarks/>
        public event ObtieneArchivosCompletedEventHandler ObtieneArchivosCompleted;
        
        /// <remarks/>
        public event ObtieneArchivoEspecificoCompletedEventHandler ObtieneArchivoEspecificoCompleted;
        
        /// <remarks/>
        public event ObtieneArchivoChatCompletedEventHandler ObtieneArchivoChatCompleted;
        
        /// <remarks/>
        public event ObtienePremiosCompletedEventHandler ObtienePremiosCompleted;
        
        /// <remarks/>
        public event ObtieneArchivoEmpresaCompletedEventHandler ObtieneArchivoEmpresaCompleted;
        
        /// <remarks/>
        public event ValidaLoginCompletedEventHandler ValidaLoginCompleted;
        
        /// <remarks/>
        public event ObtienePushMensajesCompletedEventHandler ObtienePushMensajesCompleted;
        
        /// <remarks/>
        public event ObtieneReportesCompletedEventHandler ObtieneReportesCompleted;
        
        /// <remarks/>
        public event ObtieneInformacionActualizacionCompletedEventHandler ObtieneInformacionActualizacionCompleted;
        
        /// <remarks/>
        public event ObtienePdeInfoCompletedEventHandler ObtienePdeInfoCompleted;
        
        /// <remarks/>
        public event ObtieneFormatosByIdCompletedEventHandler ObtieneFormatosByIdCompleted;
        
        /// <remarks/>
        public event ObtieneFormatoElementosByIdFormatoCompletedEventHandler ObtieneFormatoElementosByIdFormatoCompleted;
        
        /// <remarks/>
        public event ObtieneFormatoAgrupacionCapturaByIdFormatoCompletedEventHandler ObtieneFormatoAgrupacionCapturaByIdFormatoCompleted;
        
        /// <remarks/>
        public event ObtieneFormatoElementoCatalogosByIdFormatoCompletedEventHandler ObtieneFormatoElementoCatalogosByIdFormatoCompleted;
        
        /// <remarks/>
        public event ObtieneFormatoElementoFlujoByIdFormatoCompletedEventHandler ObtieneFormatoElementoFlujoByIdFormatoCompleted;
        
        /// <remarks/>
        public event ObtieneCatalogosByIdFormatoCompletedEventHandler ObtieneCatalogosByIdFormatoCompleted;
        
        /// <remarks/>
        public event ObtieneCatalogoGruposElementosByIdFormatoCompletedEventHandler ObtieneCatalogoGruposElementosByIdFormatoCompleted;
        
        /// <remarks/>
        public event ObtieneCatalogoElementosByIdFormatoCompletedEventHandler ObtieneCatalogoElementosByIdFormatoCompleted;
        
        /// <remarks/>
        public event ObtieneDevolucionesCompletedEventHandler ObtieneDevolucionesCompleted;
        
        /// <remarks/>
        public event SolicitarAutorizacionDevolucionCompletedEventHandler SolicitarAutorizacionDevolucionCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/EstaDisponible", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int EstaDisponible() {
            object[] results = this.Invoke("EstaDisponible", new object[0]);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void EstaDisponibleAsync() {
            this.EstaDisponibleAsync(null);
        }
        
        /// <remarks/>
        public void EstaDisponibleAsync(object userState) {
            if ((this.EstaDisponibleOperationCompleted == null)) {
                this.EstaDisponibleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEstaDisponibleOperationCompleted);
            }
            this.InvokeAsync("EstaDisponible", new object[0], this.EstaDisponibleOperationCompleted, userState);
        }
        
        private void OnEstaDisponibleOperationCompleted(object arg) {
            if ((this.EstaDisponibleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EstaDisponibleCompleted(this, new EstaDisponibleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneFechaActual", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationInfoStruct ObtieneFechaActual(string deviceId) {
            object[] results = this.Invoke("ObtieneFechaActual", new object[] {
                        deviceId});
            return ((OperationInfoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneFechaActualAsync(string deviceId) {
            this.ObtieneFechaActualAsync(deviceId, null);
        }
        
        /// <remarks/>
        public void ObtieneFechaActualAsync(string deviceId, object userState) {
            if ((this.ObtieneFechaActualOperationCompleted == null)) {
                this.ObtieneFechaActualOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneFechaActualOperationCompleted);
            }
            this.InvokeAsync("ObtieneFechaActual", new object[] {
                        deviceId}, this.ObtieneFechaActualOperationCompleted, userState);
        }
        
        private void OnObtieneFechaActualOperationCompleted(object arg) {
            if ((this.ObtieneFechaActualCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneFechaActualCompleted(this, new ObtieneFechaActualCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneEmpresas", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfEmpresaStruct ObtieneEmpresas(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneEmpresas", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfEmpresaStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneEmpresasAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneEmpresasAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneEmpresasAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneEmpresasOperationCompleted == null)) {
                this.ObtieneEmpresasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneEmpresasOperationCompleted);
            }
            this.InvokeAsync("ObtieneEmpresas", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneEmpresasOperationCompleted, userState);
        }
        
        private void OnObtieneEmpresasOperationCompleted(object arg) {
            if ((this.ObtieneEmpresasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneEmpresasCompleted(this, new ObtieneEmpresasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneEmpresasDiferencial", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfEmpresaStruct ObtieneEmpresasDiferencial(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneEmpresasDiferencial", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfEmpresaStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneEmpresasDiferencialAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneEmpresasDiferencialAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneEmpresasDiferencialAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneEmpresasDiferencialOperationCompleted == null)) {
                this.ObtieneEmpresasDiferencialOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneEmpresasDiferencialOperationCompleted);
            }
            this.InvokeAsync("ObtieneEmpresasDiferencial", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneEmpresasDiferencialOperationCompleted, userState);
        }
        
        private void OnObtieneEmpresasDiferencialOperationCompleted(object arg) {
            if ((this.ObtieneEmpresasDiferencialCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneEmpresasDiferencialCompleted(this, new ObtieneEmpresasDiferencialCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneDomicilios", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfDomicilioStruct ObtieneDomicilios(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneDomicilios", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfDomicilioStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneDomiciliosAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneDomiciliosAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneDomiciliosAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneDomiciliosOperationCompleted == null)) {
                this.ObtieneDomiciliosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneDomiciliosOperationCompleted);
            }
            this.InvokeAsync("ObtieneDomicilios", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneDomiciliosOperationCompleted, userState);
        }
        
        private void OnObtieneDomiciliosOperationCompleted(object arg) {
            if ((this.ObtieneDomiciliosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneDomiciliosCompleted(this, new ObtieneDomiciliosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneDomiciliosDiferencial", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfDomicilioStruct ObtieneDomiciliosDiferencial(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneDomiciliosDiferencial", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfDomicilioStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneDomiciliosDiferencialAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneDomiciliosDiferencialAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneDomiciliosDiferencialAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneDomiciliosDiferencialOperationCompleted == null)) {
                this.ObtieneDomiciliosDiferencialOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneDomiciliosDiferencialOperationCompleted);
            }
            this.InvokeAsync("ObtieneDomiciliosDiferencial", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneDomiciliosDiferencialOperationCompleted, userState);
        }
        
        private void OnObtieneDomiciliosDiferencialOperationCompleted(object arg) {
            if ((this.ObtieneDomiciliosDiferencialCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneDomiciliosDiferencialCompleted(this, new ObtieneDomiciliosDiferencialCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneRutas", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfRutaStruct ObtieneRutas(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneRutas", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfRutaStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneRutasAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneRutasAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneRutasAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneRutasOperationCompleted == null)) {
                this.ObtieneRutasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneRutasOperationCompleted);
            }
            this.InvokeAsync("ObtieneRutas", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneRutasOperationCompleted, userState);
        }
        
        private void OnObtieneRutasOperationCompleted(object arg) {
            if ((this.ObtieneRutasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneRutasCompleted(this, new ObtieneRutasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneRutaElementos", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfRutaElementoStruct ObtieneRutaElementos(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneRutaElementos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfRutaElementoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneRutaElementosAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneRutaElementosAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneRutaElementosAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneRutaElementosOperationCompleted == null)) {
                this.ObtieneRutaElementosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneRutaElementosOperationCompleted);
            }
            this.InvokeAsync("ObtieneRutaElementos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneRutaElementosOperationCompleted, userState);
        }
        
        private void OnObtieneRutaElementosOperationCompleted(object arg) {
            if ((this.ObtieneRutaElementosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneRutaElementosCompleted(this, new ObtieneRutaElementosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneRutaElementosDiferencial", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfRutaElementoStruct ObtieneRutaElementosDiferencial(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneRutaElementosDiferencial", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfRutaElementoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneRutaElementosDiferencialAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneRutaElementosDiferencialAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneRutaElementosDiferencialAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneRutaElementosDiferencialOperationCompleted == null)) {
                this.ObtieneRutaElementosDiferencialOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneRutaElementosDiferencialOperationCompleted);
            }
            this.InvokeAsync("ObtieneRutaElementosDiferencial", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneRutaElementosDiferencialOperationCompleted, userState);
        }
        
        private void OnObtieneRutaElementosDiferencialOperationCompleted(object arg) {
            if ((this.ObtieneRutaElementosDiferencialCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneRutaElementosDiferencialCompleted(this, new ObtieneRutaElementosDiferencialCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneRutaElementoFormatos", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfRutaElementoFormatoStruct ObtieneRutaElementoFormatos(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneRutaElementoFormatos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfRutaElementoFormatoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneRutaElementoFormatosAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneRutaElementoFormatosAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneRutaElementoFormatosAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneRutaElementoFormatosOperationCompleted == null)) {
                this.ObtieneRutaElementoFormatosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneRutaElementoFormatosOperationCompleted);
            }
            this.InvokeAsync("ObtieneRutaElementoFormatos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneRutaElementoFormatosOperationCompleted, userState);
        }
        
        private void OnObtieneRutaElementoFormatosOperationCompleted(object arg) {
            if ((this.ObtieneRutaElementoFormatosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneRutaElementoFormatosCompleted(this, new ObtieneRutaElementoFormatosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneRutaElementoFormatosDiferencial", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfRutaElementoFormatoStruct ObtieneRutaElementoFormatosDiferencial(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneRutaElementoFormatosDiferencial", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfRutaElementoFormatoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneRutaElementoFormatosDiferencialAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneRutaElementoFormatosDiferencialAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneRutaElementoFormatosDiferencialAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneRutaElementoFormatosDiferencialOperationCompleted == null)) {
                this.ObtieneRutaElementoFormatosDiferencialOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneRutaElementoFormatosDiferencialOperationCompleted);
            }
            this.InvokeAsync("ObtieneRutaElementoFormatosDiferencial", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneRutaElementoFormatosDiferencialOperationCompleted, userState);
        }
        
        private void OnObtieneRutaElementoFormatosDiferencialOperationCompleted(object arg) {
            if ((this.ObtieneRutaElementoFormatosDiferencialCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneRutaElementoFormatosDiferencialCompleted(this, new ObtieneRutaElementoFormatosDiferencialCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneRutaElementoFormatosByIdRutaElemento", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfRutaElementoFormatoStruct ObtieneRutaElementoFormatosByIdRutaElemento(string deviceId, int idRutaElemento) {
            object[] results = this.Invoke("ObtieneRutaElementoFormatosByIdRutaElemento", new object[] {
                        deviceId,
                        idRutaElemento});
            return ((OperationParameterInfoStructOfRutaElementoFormatoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneRutaElementoFormatosByIdRutaElementoAsync(string deviceId, int idRutaElemento) {
            this.ObtieneRutaElementoFormatosByIdRutaElementoAsync(deviceId, idRutaElemento, null);
        }
        
        /// <remarks/>
        public void ObtieneRutaElementoFormatosByIdRutaElementoAsync(string deviceId, int idRutaElemento, object userState) {
            if ((this.ObtieneRutaElementoFormatosByIdRutaElementoOperationCompleted == null)) {
                this.ObtieneRutaElementoFormatosByIdRutaElementoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneRutaElementoFormatosByIdRutaElementoOperationCompleted);
            }
            this.InvokeAsync("ObtieneRutaElementoFormatosByIdRutaElemento", new object[] {
                        deviceId,
                        idRutaElemento}, this.ObtieneRutaElementoFormatosByIdRutaElementoOperationCompleted, userState);
        }
        
        private void OnObtieneRutaElementoFormatosByIdRutaElementoOperationCompleted(object arg) {
            if ((this.ObtieneRutaElementoFormatosByIdRutaElementoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneRutaElementoFormatosByIdRutaElementoCompleted(this, new ObtieneRutaElementoFormatosByIdRutaElementoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneFormatosPrecargado", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfFormatoPrecargadoStruct ObtieneFormatosPrecargado(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneFormatosPrecargado", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfFormatoPrecargadoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneFormatosPrecargadoAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneFormatosPrecargadoAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneFormatosPrecargadoAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneFormatosPrecargadoOperationCompleted == null)) {
                this.ObtieneFormatosPrecargadoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneFormatosPrecargadoOperationCompleted);
            }
            this.InvokeAsync("ObtieneFormatosPrecargado", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneFormatosPrecargadoOperationCompleted, userState);
        }
        
        private void OnObtieneFormatosPrecargadoOperationCompleted(object arg) {
            if ((this.ObtieneFormatosPrecargadoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneFormatosPrecargadoCompleted(this, new ObtieneFormatosPrecargadoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneFormatosPrecargadoElementos", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfFormatoPrecargadoElementoStruct ObtieneFormatosPrecargadoElementos(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneFormatosPrecargadoElementos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfFormatoPrecargadoElementoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneFormatosPrecargadoElementosAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneFormatosPrecargadoElementosAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneFormatosPrecargadoElementosAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneFormatosPrecargadoElementosOperationCompleted == null)) {
                this.ObtieneFormatosPrecargadoElementosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneFormatosPrecargadoElementosOperationCompleted);
            }
            this.InvokeAsync("ObtieneFormatosPrecargadoElementos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneFormatosPrecargadoElementosOperationCompleted, userState);
        }
        
        private void OnObtieneFormatosPrecargadoElementosOperationCompleted(object arg) {
            if ((this.ObtieneFormatosPrecargadoElementosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneFormatosPrecargadoElementosCompleted(this, new ObtieneFormatosPrecargadoElementosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneFormatosPrecargadosRespuestaCatalogo", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfFormatoPrecargadoRespuestaCatalogoStruct ObtieneFormatosPrecargadosRespuestaCatalogo(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneFormatosPrecargadosRespuestaCatalogo", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfFormatoPrecargadoRespuestaCatalogoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneFormatosPrecargadosRespuestaCatalogoAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneFormatosPrecargadosRespuestaCatalogoAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneFormatosPrecargadosRespuestaCatalogoAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneFormatosPrecargadosRespuestaCatalogoOperationCompleted == null)) {
                this.ObtieneFormatosPrecargadosRespuestaCatalogoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneFormatosPrecargadosRespuestaCatalogoOperationCompleted);
            }
            this.InvokeAsync("ObtieneFormatosPrecargadosRespuestaCatalogo", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneFormatosPrecargadosRespuestaCatalogoOperationCompleted, userState);
        }
        
        private void OnObtieneFormatosPrecargadosRespuestaCatalogoOperationCompleted(object arg) {
            if ((this.ObtieneFormatosPrecargadosRespuestaCatalogoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneFormatosPrecargadosRespuestaCatalogoCompleted(this, new ObtieneFormatosPrecargadosRespuestaCatalogoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneFormatos", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfFormatoStruct ObtieneFormatos(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneFormatos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfFormatoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneFormatosAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneFormatosAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneFormatosAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneFormatosOperationCompleted == null)) {
                this.ObtieneFormatosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneFormatosOperationCompleted);
            }
            this.InvokeAsync("ObtieneFormatos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneFormatosOperationCompleted, userState);
        }
        
        private void OnObtieneFormatosOperationCompleted(object arg) {
            if ((this.ObtieneFormatosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneFormatosCompleted(this, new ObtieneFormatosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneFormatoElementos", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfFormatoElementoStruct ObtieneFormatoElementos(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneFormatoElementos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfFormatoElementoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneFormatoElementosAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneFormatoElementosAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneFormatoElementosAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneFormatoElementosOperationCompleted == null)) {
                this.ObtieneFormatoElementosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneFormatoElementosOperationCompleted);
            }
            this.InvokeAsync("ObtieneFormatoElementos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneFormatoElementosOperationCompleted, userState);
        }
        
        private void OnObtieneFormatoElementosOperationCompleted(object arg) {
            if ((this.ObtieneFormatoElementosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneFormatoElementosCompleted(this, new ObtieneFormatoElementosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneFormatoElementosPorFormato", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfFormatoElementoStruct ObtieneFormatoElementosPorFormato(string deviceId, System.DateTime fechaUltimaActualizacion, int idFormato) {
            object[] results = this.Invoke("ObtieneFormatoElementosPorFormato", new object[] {
                        deviceId,
                        fechaUltimaActualizacion,
                        idFormato});
            return ((OperationParameterInfoStructOfFormatoElementoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneFormatoElementosPorFormatoAsync(string deviceId, System.DateTime fechaUltimaActualizacion, int idFormato) {
            this.ObtieneFormatoElementosPorFormatoAsync(deviceId, fechaUltimaActualizacion, idFormato, null);
        }
        
        /// <remarks/>
        public void ObtieneFormatoElementosPorFormatoAsync(string deviceId, System.DateTime fechaUltimaActualizacion, int idFormato, object userState) {
            if ((this.ObtieneFormatoElementosPorFormatoOperationCompleted == null)) {
                this.ObtieneFormatoElementosPorFormatoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneFormatoElementosPorFormatoOperationCompleted);
            }
            this.InvokeAsync("ObtieneFormatoElementosPorFormato", new object[] {
                        deviceId,
                        fechaUltimaActualizacion,
                        idFormato}, this.ObtieneFormatoElementosPorFormatoOperationCompleted, userState);
        }
        
        private void OnObtieneFormatoElementosPorFormatoOperationCompleted(object arg) {
            if ((this.ObtieneFormatoElementosPorFormatoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneFormatoElementosPorFormatoCompleted(this, new ObtieneFormatoElementosPorFormatoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneFormatoElementoCatalogos", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfFormatoElementoCatalogoStruct ObtieneFormatoElementoCatalogos(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneFormatoElementoCatalogos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfFormatoElementoCatalogoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneFormatoElementoCatalogosAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneFormatoElementoCatalogosAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneFormatoElementoCatalogosAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneFormatoElementoCatalogosOperationCompleted == null)) {
                this.ObtieneFormatoElementoCatalogosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneFormatoElementoCatalogosOperationCompleted);
            }
            this.InvokeAsync("ObtieneFormatoElementoCatalogos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneFormatoElementoCatalogosOperationCompleted, userState);
        }
        
        private void OnObtieneFormatoElementoCatalogosOperationCompleted(object arg) {
            if ((this.ObtieneFormatoElementoCatalogosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneFormatoElementoCatalogosCompleted(this, new ObtieneFormatoElementoCatalogosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneFormatoElementoCatalogosPorFormato", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfFormatoElementoCatalogoStruct ObtieneFormatoElementoCatalogosPorFormato(string deviceId, System.DateTime fechaUltimaActualizacion, int idFormato) {
            object[] results = this.Invoke("ObtieneFormatoElementoCatalogosPorFormato", new object[] {
                        deviceId,
                        fechaUltimaActualizacion,
                        idFormato});
            return ((OperationParameterInfoStructOfFormatoElementoCatalogoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneFormatoElementoCatalogosPorFormatoAsync(string deviceId, System.DateTime fechaUltimaActualizacion, int idFormato) {
            this.ObtieneFormatoElementoCatalogosPorFormatoAsync(deviceId, fechaUltimaActualizacion, idFormato, null);
        }
        
        /// <remarks/>
        public void ObtieneFormatoElementoCatalogosPorFormatoAsync(string deviceId, System.DateTime fechaUltimaActualizacion, int idFormato, object userState) {
            if ((this.ObtieneFormatoElementoCatalogosPorFormatoOperationCompleted == null)) {
                this.ObtieneFormatoElementoCatalogosPorFormatoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneFormatoElementoCatalogosPorFormatoOperationCompleted);
            }
            this.InvokeAsync("ObtieneFormatoElementoCatalogosPorFormato", new object[] {
                        deviceId,
                        fechaUltimaActualizacion,
                        idFormato}, this.ObtieneFormatoElementoCatalogosPorFormatoOperationCompleted, userState);
        }
        
        private void OnObtieneFormatoElementoCatalogosPorFormatoOperationCompleted(object arg) {
            if ((this.ObtieneFormatoElementoCatalogosPorFormatoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneFormatoElementoCatalogosPorFormatoCompleted(this, new ObtieneFormatoElementoCatalogosPorFormatoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneFormatoElementoComentarios", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfFormatoElementoComentarioStruct ObtieneFormatoElementoComentarios(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneFormatoElementoComentarios", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfFormatoElementoComentarioStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneFormatoElementoComentariosAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneFormatoElementoComentariosAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneFormatoElementoComentariosAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneFormatoElementoComentariosOperationCompleted == null)) {
                this.ObtieneFormatoElementoComentariosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneFormatoElementoComentariosOperationCompleted);
            }
            this.InvokeAsync("ObtieneFormatoElementoComentarios", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneFormatoElementoComentariosOperationCompleted, userState);
        }
        
        private void OnObtieneFormatoElementoComentariosOperationCompleted(object arg) {
            if ((this.ObtieneFormatoElementoComentariosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneFormatoElementoComentariosCompleted(this, new ObtieneFormatoElementoComentariosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneCatalogos", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfCatalogoStruct ObtieneCatalogos(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneCatalogos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfCatalogoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneCatalogosAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneCatalogosAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneCatalogosAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneCatalogosOperationCompleted == null)) {
                this.ObtieneCatalogosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneCatalogosOperationCompleted);
            }
            this.InvokeAsync("ObtieneCatalogos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneCatalogosOperationCompleted, userState);
        }
        
        private void OnObtieneCatalogosOperationCompleted(object arg) {
            if ((this.ObtieneCatalogosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneCatalogosCompleted(this, new ObtieneCatalogosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneCatalogoElementos", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfCatalogoElementoStruct ObtieneCatalogoElementos(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneCatalogoElementos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfCatalogoElementoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneCatalogoElementosAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneCatalogoElementosAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneCatalogoElementosAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneCatalogoElementosOperationCompleted == null)) {
                this.ObtieneCatalogoElementosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneCatalogoElementosOperationCompleted);
            }
            this.InvokeAsync("ObtieneCatalogoElementos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneCatalogoElementosOperationCompleted, userState);
        }
        
        private void OnObtieneCatalogoElementosOperationCompleted(object arg) {
            if ((this.ObtieneCatalogoElementosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneCatalogoElementosCompleted(this, new ObtieneCatalogoElementosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneCatalogoElementosDiferencial", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfCatalogoElementoStruct ObtieneCatalogoElementosDiferencial(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneCatalogoElementosDiferencial", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfCatalogoElementoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneCatalogoElementosDiferencialAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneCatalogoElementosDiferencialAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneCatalogoElementosDiferencialAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneCatalogoElementosDiferencialOperationCompleted == null)) {
                this.ObtieneCatalogoElementosDiferencialOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneCatalogoElementosDiferencialOperationCompleted);
            }
            this.InvokeAsync("ObtieneCatalogoElementosDiferencial", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneCatalogoElementosDiferencialOperationCompleted, userState);
        }
        
        private void OnObtieneCatalogoElementosDiferencialOperationCompleted(object arg) {
            if ((this.ObtieneCatalogoElementosDiferencialCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneCatalogoElementosDiferencialCompleted(this, new ObtieneCatalogoElementosDiferencialCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneCatalogoGruposElementos", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfCatalogoGruposElementosStruct ObtieneCatalogoGruposElementos(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneCatalogoGruposElementos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfCatalogoGruposElementosStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneCatalogoGruposElementosAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneCatalogoGruposElementosAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneCatalogoGruposElementosAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneCatalogoGruposElementosOperationCompleted == null)) {
                this.ObtieneCatalogoGruposElementosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneCatalogoGruposElementosOperationCompleted);
            }
            this.InvokeAsync("ObtieneCatalogoGruposElementos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneCatalogoGruposElementosOperationCompleted, userState);
        }
        
        private void OnObtieneCatalogoGruposElementosOperationCompleted(object arg) {
            if ((this.ObtieneCatalogoGruposElementosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneCatalogoGruposElementosCompleted(this, new ObtieneCatalogoGruposElementosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneCatalogoGruposElementosDiferencial", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfCatalogoGruposElementosStruct ObtieneCatalogoGruposElementosDiferencial(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneCatalogoGruposElementosDiferencial", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfCatalogoGruposElementosStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneCatalogoGruposElementosDiferencialAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneCatalogoGruposElementosDiferencialAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneCatalogoGruposElementosDiferencialAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneCatalogoGruposElementosDiferencialOperationCompleted == null)) {
                this.ObtieneCatalogoGruposElementosDiferencialOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneCatalogoGruposElementosDiferencialOperationCompleted);
            }
            this.InvokeAsync("ObtieneCatalogoGruposElementosDiferencial", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneCatalogoGruposElementosDiferencialOperationCompleted, userState);
        }
        
        private void OnObtieneCatalogoGruposElementosDiferencialOperationCompleted(object arg) {
            if ((this.ObtieneCatalogoGruposElementosDiferencialCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneCatalogoGruposElementosDiferencialCompleted(this, new ObtieneCatalogoGruposElementosDiferencialCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneComentarios", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfComentarioStruct ObtieneComentarios(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneComentarios", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfComentarioStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneComentariosAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneComentariosAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneComentariosAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneComentariosOperationCompleted == null)) {
                this.ObtieneComentariosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneComentariosOperationCompleted);
            }
            this.InvokeAsync("ObtieneComentarios", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneComentariosOperationCompleted, userState);
        }
        
        private void OnObtieneComentariosOperationCompleted(object arg) {
            if ((this.ObtieneComentariosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneComentariosCompleted(this, new ObtieneComentariosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneUsuarios", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfUsuarioStruct ObtieneUsuarios(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneUsuarios", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfUsuarioStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneUsuariosAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneUsuariosAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneUsuariosAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneUsuariosOperationCompleted == null)) {
                this.ObtieneUsuariosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneUsuariosOperationCompleted);
            }
            this.InvokeAsync("ObtieneUsuarios", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneUsuariosOperationCompleted, userState);
        }
        
        private void OnObtieneUsuariosOperationCompleted(object arg) {
            if ((this.ObtieneUsuariosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneUsuariosCompleted(this, new ObtieneUsuariosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/SyncDispositivoParametros", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfDispositivoParametrosStruct SyncDispositivoParametros(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("SyncDispositivoParametros", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfDispositivoParametrosStruct)(results[0]));
        }
        
        /// <remarks/>
        public void SyncDispositivoParametrosAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.SyncDispositivoParametrosAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void SyncDispositivoParametrosAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.SyncDispositivoParametrosOperationCompleted == null)) {
                this.SyncDispositivoParametrosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSyncDispositivoParametrosOperationCompleted);
            }
            this.InvokeAsync("SyncDispositivoParametros", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.SyncDispositivoParametrosOperationCompleted, userState);
        }
        
        private void OnSyncDispositivoParametrosOperationCompleted(object arg) {
            if ((this.SyncDispositivoParametrosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SyncDispositivoParametrosCompleted(this, new SyncDispositivoParametrosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneEquipoParametros", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfEquipoParametroStruct ObtieneEquipoParametros(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneEquipoParametros", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfEquipoParametroStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneEquipoParametrosAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneEquipoParametrosAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneEquipoParametrosAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneEquipoParametrosOperationCompleted == null)) {
                this.ObtieneEquipoParametrosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneEquipoParametrosOperationCompleted);
            }
            this.InvokeAsync("ObtieneEquipoParametros", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneEquipoParametrosOperationCompleted, userState);
        }
        
        private void OnObtieneEquipoParametrosOperationCompleted(object arg) {
            if ((this.ObtieneEquipoParametrosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneEquipoParametrosCompleted(this, new ObtieneEquipoParametrosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneParametroValor", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfParametroValorStruct ObtieneParametroValor(string deviceId) {
            object[] results = this.Invoke("ObtieneParametroValor", new object[] {
                        deviceId});
            return ((OperationParameterInfoStructOfParametroValorStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneParametroValorAsync(string deviceId) {
            this.ObtieneParametroValorAsync(deviceId, null);
        }
        
        /// <remarks/>
        public void ObtieneParametroValorAsync(string deviceId, object userState) {
            if ((this.ObtieneParametroValorOperationCompleted == null)) {
                this.ObtieneParametroValorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneParametroValorOperationCompleted);
            }
            this.InvokeAsync("ObtieneParametroValor", new object[] {
                        deviceId}, this.ObtieneParametroValorOperationCompleted, userState);
        }
        
        private void OnObtieneParametroValorOperationCompleted(object arg) {
            if ((this.ObtieneParametroValorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneParametroValorCompleted(this, new ObtieneParametroValorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtienePoliza", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfPolizaStruct ObtienePoliza(string deviceId, System.DateTime fechaUltimaSincronizacion, int idPoliza) {
            object[] results = this.Invoke("ObtienePoliza", new object[] {
                        deviceId,
                        fechaUltimaSincronizacion,
                        idPoliza});
            return ((OperationParameterInfoStructOfPolizaStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtienePolizaAsync(string deviceId, System.DateTime fechaUltimaSincronizacion, int idPoliza) {
            this.ObtienePolizaAsync(deviceId, fechaUltimaSincronizacion, idPoliza, null);
        }
        
        /// <remarks/>
        public void ObtienePolizaAsync(string deviceId, System.DateTime fechaUltimaSincronizacion, int idPoliza, object userState) {
            if ((this.ObtienePolizaOperationCompleted == null)) {
                this.ObtienePolizaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtienePolizaOperationCompleted);
            }
            this.InvokeAsync("ObtienePoliza", new object[] {
                        deviceId,
                        fechaUltimaSincronizacion,
                        idPoliza}, this.ObtienePolizaOperationCompleted, userState);
        }
        
        private void OnObtienePolizaOperationCompleted(object arg) {
            if ((this.ObtienePolizaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtienePolizaCompleted(this, new ObtienePolizaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtienePolizaElemento", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfPolizaElementoStruct ObtienePolizaElemento(string deviceId, System.DateTime fechaUltimaSincronizacion, int idPoliza) {
            object[] results = this.Invoke("ObtienePolizaElemento", new object[] {
                        deviceId,
                        fechaUltimaSincronizacion,
                        idPoliza});
            return ((OperationParameterInfoStructOfPolizaElementoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtienePolizaElementoAsync(string deviceId, System.DateTime fechaUltimaSincronizacion, int idPoliza) {
            this.ObtienePolizaElementoAsync(deviceId, fechaUltimaSincronizacion, idPoliza, null);
        }
        
        /// <remarks/>
        public void ObtienePolizaElementoAsync(string deviceId, System.DateTime fechaUltimaSincronizacion, int idPoliza, object userState) {
            if ((this.ObtienePolizaElementoOperationCompleted == null)) {
                this.ObtienePolizaElementoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtienePolizaElementoOperationCompleted);
            }
            this.InvokeAsync("ObtienePolizaElemento", new object[] {
                        deviceId,
                        fechaUltimaSincronizacion,
                        idPoliza}, this.ObtienePolizaElementoOperationCompleted, userState);
        }
        
        private void OnObtienePolizaElementoOperationCompleted(object arg) {
            if ((this.ObtienePolizaElementoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtienePolizaElementoCompleted(this, new ObtienePolizaElementoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtienePolizaTipo", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfPolizaTipoStruct ObtienePolizaTipo(string deviceId, System.DateTime fechaUltimaSincronizacion) {
            object[] results = this.Invoke("ObtienePolizaTipo", new object[] {
                        deviceId,
                        fechaUltimaSincronizacion});
            return ((OperationParameterInfoStructOfPolizaTipoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtienePolizaTipoAsync(string deviceId, System.DateTime fechaUltimaSincronizacion) {
            this.ObtienePolizaTipoAsync(deviceId, fechaUltimaSincronizacion, null);
        }
        
        /// <remarks/>
        public void ObtienePolizaTipoAsync(string deviceId, System.DateTime fechaUltimaSincronizacion, object userState) {
            if ((this.ObtienePolizaTipoOperationCompleted == null)) {
                this.ObtienePolizaTipoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtienePolizaTipoOperationCompleted);
            }
            this.InvokeAsync("ObtienePolizaTipo", new object[] {
                        deviceId,
                        fechaUltimaSincronizacion}, this.ObtienePolizaTipoOperationCompleted, userState);
        }
        
        private void OnObtienePolizaTipoOperationCompleted(object arg) {
            if ((this.ObtienePolizaTipoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtienePolizaTipoCompleted(this, new ObtienePolizaTipoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtienePolizaTipoAsignacion", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfPolizaTipoAsignacionStruct ObtienePolizaTipoAsignacion(string deviceId, System.DateTime fechaUltimaSincronizacion) {
            object[] results = this.Invoke("ObtienePolizaTipoAsignacion", new object[] {
                        deviceId,
                        fechaUltimaSincronizacion});
            return ((OperationParameterInfoStructOfPolizaTipoAsignacionStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtienePolizaTipoAsignacionAsync(string deviceId, System.DateTime fechaUltimaSincronizacion) {
            this.ObtienePolizaTipoAsignacionAsync(deviceId, fechaUltimaSincronizacion, null);
        }
        
        /// <remarks/>
        public void ObtienePolizaTipoAsignacionAsync(string deviceId, System.DateTime fechaUltimaSincronizacion, object userState) {
            if ((this.ObtienePolizaTipoAsignacionOperationCompleted == null)) {
                this.ObtienePolizaTipoAsignacionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtienePolizaTipoAsignacionOperationCompleted);
            }
            this.InvokeAsync("ObtienePolizaTipoAsignacion", new object[] {
                        deviceId,
                        fechaUltimaSincronizacion}, this.ObtienePolizaTipoAsignacionOperationCompleted, userState);
        }
        
        private void OnObtienePolizaTipoAsignacionOperationCompleted(object arg) {
            if ((this.ObtienePolizaTipoAsignacionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtienePolizaTipoAsignacionCompleted(this, new ObtienePolizaTipoAsignacionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneProducto", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfProductoStruct ObtieneProducto(string deviceId, System.DateTime fechaUltimaSincronizacion) {
            object[] results = this.Invoke("ObtieneProducto", new object[] {
                        deviceId,
                        fechaUltimaSincronizacion});
            return ((OperationParameterInfoStructOfProductoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneProductoAsync(string deviceId, System.DateTime fechaUltimaSincronizacion) {
            this.ObtieneProductoAsync(deviceId, fechaUltimaSincronizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneProductoAsync(string deviceId, System.DateTime fechaUltimaSincronizacion, object userState) {
            if ((this.ObtieneProductoOperationCompleted == null)) {
                this.ObtieneProductoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneProductoOperationCompleted);
            }
            this.InvokeAsync("ObtieneProducto", new object[] {
                        deviceId,
                        fechaUltimaSincronizacion}, this.ObtieneProductoOperationCompleted, userState);
        }
        
        private void OnObtieneProductoOperationCompleted(object arg) {
            if ((this.ObtieneProductoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneProductoCompleted(this, new ObtieneProductoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneProductoPrecio", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfProductoPrecioStruct ObtieneProductoPrecio(string deviceId, System.DateTime fechaUltimaSincronizacion) {
            object[] results = this.Invoke("ObtieneProductoPrecio", new object[] {
                        deviceId,
                        fechaUltimaSincronizacion});
            return ((OperationParameterInfoStructOfProductoPrecioStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneProductoPrecioAsync(string deviceId, System.DateTime fechaUltimaSincronizacion) {
            this.ObtieneProductoPrecioAsync(deviceId, fechaUltimaSincronizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneProductoPrecioAsync(string deviceId, System.DateTime fechaUltimaSincronizacion, object userState) {
            if ((this.ObtieneProductoPrecioOperationCompleted == null)) {
                this.ObtieneProductoPrecioOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneProductoPrecioOperationCompleted);
            }
            this.InvokeAsync("ObtieneProductoPrecio", new object[] {
                        deviceId,
                        fechaUltimaSincronizacion}, this.ObtieneProductoPrecioOperationCompleted, userState);
        }
        
        private void OnObtieneProductoPrecioOperationCompleted(object arg) {
            if ((this.ObtieneProductoPrecioCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneProductoPrecioCompleted(this, new ObtieneProductoPrecioCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneProductoPrecioListaEmpresa", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfProductoPrecioListaEmpresaStruct ObtieneProductoPrecioListaEmpresa(string deviceId, System.DateTime fechaUltimaSincronizacion) {
            object[] results = this.Invoke("ObtieneProductoPrecioListaEmpresa", new object[] {
                        deviceId,
                        fechaUltimaSincronizacion});
            return ((OperationParameterInfoStructOfProductoPrecioListaEmpresaStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneProductoPrecioListaEmpresaAsync(string deviceId, System.DateTime fechaUltimaSincronizacion) {
            this.ObtieneProductoPrecioListaEmpresaAsync(deviceId, fechaUltimaSincronizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneProductoPrecioListaEmpresaAsync(string deviceId, System.DateTime fechaUltimaSincronizacion, object userState) {
            if ((this.ObtieneProductoPrecioListaEmpresaOperationCompleted == null)) {
                this.ObtieneProductoPrecioListaEmpresaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneProductoPrecioListaEmpresaOperationCompleted);
            }
            this.InvokeAsync("ObtieneProductoPrecioListaEmpresa", new object[] {
                        deviceId,
                        fechaUltimaSincronizacion}, this.ObtieneProductoPrecioListaEmpresaOperationCompleted, userState);
        }
        
        private void OnObtieneProductoPrecioListaEmpresaOperationCompleted(object arg) {
            if ((this.ObtieneProductoPrecioListaEmpresaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneProductoPrecioListaEmpresaCompleted(this, new ObtieneProductoPrecioListaEmpresaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneFormatoElementoFlujo", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfFormatoElementoFlujoStruct ObtieneFormatoElementoFlujo(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneFormatoElementoFlujo", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfFormatoElementoFlujoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneFormatoElementoFlujoAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneFormatoElementoFlujoAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneFormatoElementoFlujoAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneFormatoElementoFlujoOperationCompleted == null)) {
                this.ObtieneFormatoElementoFlujoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneFormatoElementoFlujoOperationCompleted);
            }
            this.InvokeAsync("ObtieneFormatoElementoFlujo", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneFormatoElementoFlujoOperationCompleted, userState);
        }
        
        private void OnObtieneFormatoElementoFlujoOperationCompleted(object arg) {
            if ((this.ObtieneFormatoElementoFlujoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneFormatoElementoFlujoCompleted(this, new ObtieneFormatoElementoFlujoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneMensajes", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfMensajeStruct ObtieneMensajes(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneMensajes", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfMensajeStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneMensajesAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneMensajesAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneMensajesAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneMensajesOperationCompleted == null)) {
                this.ObtieneMensajesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneMensajesOperationCompleted);
            }
            this.InvokeAsync("ObtieneMensajes", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneMensajesOperationCompleted, userState);
        }
        
        private void OnObtieneMensajesOperationCompleted(object arg) {
            if ((this.ObtieneMensajesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneMensajesCompleted(this, new ObtieneMensajesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ConfirmaMensajes", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfMensajeStruct ConfirmaMensajes(string deviceId, string parametros) {
            object[] results = this.Invoke("ConfirmaMensajes", new object[] {
                        deviceId,
                        parametros});
            return ((OperationParameterInfoStructOfMensajeStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ConfirmaMensajesAsync(string deviceId, string parametros) {
            this.ConfirmaMensajesAsync(deviceId, parametros, null);
        }
        
        /// <remarks/>
        public void ConfirmaMensajesAsync(string deviceId, string parametros, object userState) {
            if ((this.ConfirmaMensajesOperationCompleted == null)) {
                this.ConfirmaMensajesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfirmaMensajesOperationCompleted);
            }
            this.InvokeAsync("ConfirmaMensajes", new object[] {
                        deviceId,
                        parametros}, this.ConfirmaMensajesOperationCompleted, userState);
        }
        
        private void OnConfirmaMensajesOperationCompleted(object arg) {
            if ((this.ConfirmaMensajesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConfirmaMensajesCompleted(this, new ConfirmaMensajesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneRutaElementoPedido", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfRutaElementoPedidoStruct ObtieneRutaElementoPedido(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneRutaElementoPedido", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfRutaElementoPedidoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneRutaElementoPedidoAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneRutaElementoPedidoAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneRutaElementoPedidoAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneRutaElementoPedidoOperationCompleted == null)) {
                this.ObtieneRutaElementoPedidoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneRutaElementoPedidoOperationCompleted);
            }
            this.InvokeAsync("ObtieneRutaElementoPedido", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneRutaElementoPedidoOperationCompleted, userState);
        }
        
        private void OnObtieneRutaElementoPedidoOperationCompleted(object arg) {
            if ((this.ObtieneRutaElementoPedidoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneRutaElementoPedidoCompleted(this, new ObtieneRutaElementoPedidoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneFormatoPlantillas", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfFormatoPlantillaStruct ObtieneFormatoPlantillas(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneFormatoPlantillas", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfFormatoPlantillaStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneFormatoPlantillasAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneFormatoPlantillasAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneFormatoPlantillasAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneFormatoPlantillasOperationCompleted == null)) {
                this.ObtieneFormatoPlantillasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneFormatoPlantillasOperationCompleted);
            }
            this.InvokeAsync("ObtieneFormatoPlantillas", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneFormatoPlantillasOperationCompleted, userState);
        }
        
        private void OnObtieneFormatoPlantillasOperationCompleted(object arg) {
            if ((this.ObtieneFormatoPlantillasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneFormatoPlantillasCompleted(this, new ObtieneFormatoPlantillasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneFormatoAgrupaciones", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfFormatoAgrupacionStruct ObtieneFormatoAgrupaciones(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneFormatoAgrupaciones", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfFormatoAgrupacionStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneFormatoAgrupacionesAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneFormatoAgrupacionesAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneFormatoAgrupacionesAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneFormatoAgrupacionesOperationCompleted == null)) {
                this.ObtieneFormatoAgrupacionesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneFormatoAgrupacionesOperationCompleted);
            }
            this.InvokeAsync("ObtieneFormatoAgrupaciones", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneFormatoAgrupacionesOperationCompleted, userState);
        }
        
        private void OnObtieneFormatoAgrupacionesOperationCompleted(object arg) {
            if ((this.ObtieneFormatoAgrupacionesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneFormatoAgrupacionesCompleted(this, new ObtieneFormatoAgrupacionesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneCuentas", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfCuentaStruct ObtieneCuentas(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneCuentas", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfCuentaStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneCuentasAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneCuentasAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneCuentasAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneCuentasOperationCompleted == null)) {
                this.ObtieneCuentasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneCuentasOperationCompleted);
            }
            this.InvokeAsync("ObtieneCuentas", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneCuentasOperationCompleted, userState);
        }
        
        private void OnObtieneCuentasOperationCompleted(object arg) {
            if ((this.ObtieneCuentasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneCuentasCompleted(this, new ObtieneCuentasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneCuentaElementos", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfCuentaElementoStruct ObtieneCuentaElementos(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneCuentaElementos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfCuentaElementoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneCuentaElementosAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneCuentaElementosAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneCuentaElementosAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneCuentaElementosOperationCompleted == null)) {
                this.ObtieneCuentaElementosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneCuentaElementosOperationCompleted);
            }
            this.InvokeAsync("ObtieneCuentaElementos", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneCuentaElementosOperationCompleted, userState);
        }
        
        private void OnObtieneCuentaElementosOperationCompleted(object arg) {
            if ((this.ObtieneCuentaElementosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneCuentaElementosCompleted(this, new ObtieneCuentaElementosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneRutaElementoCuentas", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfRutaElementoCuentaStruct ObtieneRutaElementoCuentas(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneRutaElementoCuentas", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfRutaElementoCuentaStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneRutaElementoCuentasAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneRutaElementoCuentasAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneRutaElementoCuentasAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneRutaElementoCuentasOperationCompleted == null)) {
                this.ObtieneRutaElementoCuentasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneRutaElementoCuentasOperationCompleted);
            }
            this.InvokeAsync("ObtieneRutaElementoCuentas", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneRutaElementoCuentasOperationCompleted, userState);
        }
        
        private void OnObtieneRutaElementoCuentasOperationCompleted(object arg) {
            if ((this.ObtieneRutaElementoCuentasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneRutaElementoCuentasCompleted(this, new ObtieneRutaElementoCuentasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneCuentaPlantillas", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfCuentaPlantillaStruct ObtieneCuentaPlantillas(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneCuentaPlantillas", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfCuentaPlantillaStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneCuentaPlantillasAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneCuentaPlantillasAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneCuentaPlantillasAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneCuentaPlantillasOperationCompleted == null)) {
                this.ObtieneCuentaPlantillasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneCuentaPlantillasOperationCompleted);
            }
            this.InvokeAsync("ObtieneCuentaPlantillas", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneCuentaPlantillasOperationCompleted, userState);
        }
        
        private void OnObtieneCuentaPlantillasOperationCompleted(object arg) {
            if ((this.ObtieneCuentaPlantillasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneCuentaPlantillasCompleted(this, new ObtieneCuentaPlantillasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneCuentaAnomalias", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfCuentaAnomaliaStruct ObtieneCuentaAnomalias(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneCuentaAnomalias", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfCuentaAnomaliaStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneCuentaAnomaliasAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneCuentaAnomaliasAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneCuentaAnomaliasAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneCuentaAnomaliasOperationCompleted == null)) {
                this.ObtieneCuentaAnomaliasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneCuentaAnomaliasOperationCompleted);
            }
            this.InvokeAsync("ObtieneCuentaAnomalias", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneCuentaAnomaliasOperationCompleted, userState);
        }
        
        private void OnObtieneCuentaAnomaliasOperationCompleted(object arg) {
            if ((this.ObtieneCuentaAnomaliasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneCuentaAnomaliasCompleted(this, new ObtieneCuentaAnomaliasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneBanco", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfBancoStruct ObtieneBanco(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneBanco", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfBancoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneBancoAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneBancoAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneBancoAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneBancoOperationCompleted == null)) {
                this.ObtieneBancoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneBancoOperationCompleted);
            }
            this.InvokeAsync("ObtieneBanco", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneBancoOperationCompleted, userState);
        }
        
        private void OnObtieneBancoOperationCompleted(object arg) {
            if ((this.ObtieneBancoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneBancoCompleted(this, new ObtieneBancoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneTareas", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfTaskStruct ObtieneTareas(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneTareas", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfTaskStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneTareasAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneTareasAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneTareasAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneTareasOperationCompleted == null)) {
                this.ObtieneTareasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneTareasOperationCompleted);
            }
            this.InvokeAsync("ObtieneTareas", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneTareasOperationCompleted, userState);
        }
        
        private void OnObtieneTareasOperationCompleted(object arg) {
            if ((this.ObtieneTareasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneTareasCompleted(this, new ObtieneTareasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GuardaReporteSync", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfSyncReportStruct GuardaReporteSync(string deviceId, SyncReportStruct report) {
            object[] results = this.Invoke("GuardaReporteSync", new object[] {
                        deviceId,
                        report});
            return ((OperationParameterInfoStructOfSyncReportStruct)(results[0]));
        }
        
        /// <remarks/>
        public void GuardaReporteSyncAsync(string deviceId, SyncReportStruct report) {
            this.GuardaReporteSyncAsync(deviceId, report, null);
        }
        
        /// <remarks/>
        public void GuardaReporteSyncAsync(string deviceId, SyncReportStruct report, object userState) {
            if ((this.GuardaReporteSyncOperationCompleted == null)) {
                this.GuardaReporteSyncOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGuardaReporteSyncOperationCompleted);
            }
            this.InvokeAsync("GuardaReporteSync", new object[] {
                        deviceId,
                        report}, this.GuardaReporteSyncOperationCompleted, userState);
        }
        
        private void OnGuardaReporteSyncOperationCompleted(object arg) {
            if ((this.GuardaReporteSyncCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GuardaReporteSyncCompleted(this, new GuardaReporteSyncCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneArchivos", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfArchivoDescargaStruct ObtieneArchivos(string deviceId, System.DateTime FechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneArchivos", new object[] {
                        deviceId,
                        FechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfArchivoDescargaStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneArchivosAsync(string deviceId, System.DateTime FechaUltimaActualizacion) {
            this.ObtieneArchivosAsync(deviceId, FechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneArchivosAsync(string deviceId, System.DateTime FechaUltimaActualizacion, object userState) {
            if ((this.ObtieneArchivosOperationCompleted == null)) {
                this.ObtieneArchivosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneArchivosOperationCompleted);
            }
            this.InvokeAsync("ObtieneArchivos", new object[] {
                        deviceId,
                        FechaUltimaActualizacion}, this.ObtieneArchivosOperationCompleted, userState);
        }
        
        private void OnObtieneArchivosOperationCompleted(object arg) {
            if ((this.ObtieneArchivosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneArchivosCompleted(this, new ObtieneArchivosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneArchivoEspecifico", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfArchivoDescargaStruct ObtieneArchivoEspecifico(string deviceId, int idArchivoDescarga) {
            object[] results = this.Invoke("ObtieneArchivoEspecifico", new object[] {
                        deviceId,
                        idArchivoDescarga});
            return ((OperationParameterInfoStructOfArchivoDescargaStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneArchivoEspecificoAsync(string deviceId, int idArchivoDescarga) {
            this.ObtieneArchivoEspecificoAsync(deviceId, idArchivoDescarga, null);
        }
        
        /// <remarks/>
        public void ObtieneArchivoEspecificoAsync(string deviceId, int idArchivoDescarga, object userState) {
            if ((this.ObtieneArchivoEspecificoOperationCompleted == null)) {
                this.ObtieneArchivoEspecificoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneArchivoEspecificoOperationCompleted);
            }
            this.InvokeAsync("ObtieneArchivoEspecifico", new object[] {
                        deviceId,
                        idArchivoDescarga}, this.ObtieneArchivoEspecificoOperationCompleted, userState);
        }
        
        private void OnObtieneArchivoEspecificoOperationCompleted(object arg) {
            if ((this.ObtieneArchivoEspecificoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneArchivoEspecificoCompleted(this, new ObtieneArchivoEspecificoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneArchivoChat", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfByte ObtieneArchivoChat(string usuarioUid, string nombreArchivo) {
            object[] results = this.Invoke("ObtieneArchivoChat", new object[] {
                        usuarioUid,
                        nombreArchivo});
            return ((OperationParameterInfoStructOfByte)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneArchivoChatAsync(string usuarioUid, string nombreArchivo) {
            this.ObtieneArchivoChatAsync(usuarioUid, nombreArchivo, null);
        }
        
        /// <remarks/>
        public void ObtieneArchivoChatAsync(string usuarioUid, string nombreArchivo, object userState) {
            if ((this.ObtieneArchivoChatOperationCompleted == null)) {
                this.ObtieneArchivoChatOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneArchivoChatOperationCompleted);
            }
            this.InvokeAsync("ObtieneArchivoChat", new object[] {
                        usuarioUid,
                        nombreArchivo}, this.ObtieneArchivoChatOperationCompleted, userState);
        }
        
        private void OnObtieneArchivoChatOperationCompleted(object arg) {
            if ((this.ObtieneArchivoChatCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneArchivoChatCompleted(this, new ObtieneArchivoChatCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtienePremios", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfPremioStruct ObtienePremios(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtienePremios", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfPremioStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtienePremiosAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtienePremiosAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtienePremiosAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtienePremiosOperationCompleted == null)) {
                this.ObtienePremiosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtienePremiosOperationCompleted);
            }
            this.InvokeAsync("ObtienePremios", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtienePremiosOperationCompleted, userState);
        }
        
        private void OnObtienePremiosOperationCompleted(object arg) {
            if ((this.ObtienePremiosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtienePremiosCompleted(this, new ObtienePremiosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneArchivoEmpresa", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfByte ObtieneArchivoEmpresa(string deviceId, int idEmpresa) {
            object[] results = this.Invoke("ObtieneArchivoEmpresa", new object[] {
                        deviceId,
                        idEmpresa});
            return ((OperationParameterInfoStructOfByte)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneArchivoEmpresaAsync(string deviceId, int idEmpresa) {
            this.ObtieneArchivoEmpresaAsync(deviceId, idEmpresa, null);
        }
        
        /// <remarks/>
        public void ObtieneArchivoEmpresaAsync(string deviceId, int idEmpresa, object userState) {
            if ((this.ObtieneArchivoEmpresaOperationCompleted == null)) {
                this.ObtieneArchivoEmpresaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneArchivoEmpresaOperationCompleted);
            }
            this.InvokeAsync("ObtieneArchivoEmpresa", new object[] {
                        deviceId,
                        idEmpresa}, this.ObtieneArchivoEmpresaOperationCompleted, userState);
        }
        
        private void OnObtieneArchivoEmpresaOperationCompleted(object arg) {
            if ((this.ObtieneArchivoEmpresaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneArchivoEmpresaCompleted(this, new ObtieneArchivoEmpresaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ValidaLogin", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfString ValidaLogin(string deviceId, string username, string password) {
            object[] results = this.Invoke("ValidaLogin", new object[] {
                        deviceId,
                        username,
                        password});
            return ((OperationParameterInfoStructOfString)(results[0]));
        }
        
        /// <remarks/>
        public void ValidaLoginAsync(string deviceId, string username, string password) {
            this.ValidaLoginAsync(deviceId, username, password, null);
        }
        
        /// <remarks/>
        public void ValidaLoginAsync(string deviceId, string username, string password, object userState) {
            if ((this.ValidaLoginOperationCompleted == null)) {
                this.ValidaLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidaLoginOperationCompleted);
            }
            this.InvokeAsync("ValidaLogin", new object[] {
                        deviceId,
                        username,
                        password}, this.ValidaLoginOperationCompleted, userState);
        }
        
        private void OnValidaLoginOperationCompleted(object arg) {
            if ((this.ValidaLoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidaLoginCompleted(this, new ValidaLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtienePushMensajes", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfPushMensajeStruct ObtienePushMensajes(string deviceId, System.DateTime FechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtienePushMensajes", new object[] {
                        deviceId,
                        FechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfPushMensajeStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtienePushMensajesAsync(string deviceId, System.DateTime FechaUltimaActualizacion) {
            this.ObtienePushMensajesAsync(deviceId, FechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtienePushMensajesAsync(string deviceId, System.DateTime FechaUltimaActualizacion, object userState) {
            if ((this.ObtienePushMensajesOperationCompleted == null)) {
                this.ObtienePushMensajesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtienePushMensajesOperationCompleted);
            }
            this.InvokeAsync("ObtienePushMensajes", new object[] {
                        deviceId,
                        FechaUltimaActualizacion}, this.ObtienePushMensajesOperationCompleted, userState);
        }
        
        private void OnObtienePushMensajesOperationCompleted(object arg) {
            if ((this.ObtienePushMensajesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtienePushMensajesCompleted(this, new ObtienePushMensajesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneReportes", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfReporteStruct ObtieneReportes(string deviceId) {
            object[] results = this.Invoke("ObtieneReportes", new object[] {
                        deviceId});
            return ((OperationParameterInfoStructOfReporteStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneReportesAsync(string deviceId) {
            this.ObtieneReportesAsync(deviceId, null);
        }
        
        /// <remarks/>
        public void ObtieneReportesAsync(string deviceId, object userState) {
            if ((this.ObtieneReportesOperationCompleted == null)) {
                this.ObtieneReportesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneReportesOperationCompleted);
            }
            this.InvokeAsync("ObtieneReportes", new object[] {
                        deviceId}, this.ObtieneReportesOperationCompleted, userState);
        }
        
        private void OnObtieneReportesOperationCompleted(object arg) {
            if ((this.ObtieneReportesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneReportesCompleted(this, new ObtieneReportesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneInformacionActualizacion", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfActualizacionAndroidStruct ObtieneInformacionActualizacion(string deviceId, int versionCodigo, string versionNombre) {
            object[] results = this.Invoke("ObtieneInformacionActualizacion", new object[] {
                        deviceId,
                        versionCodigo,
                        versionNombre});
            return ((OperationParameterInfoStructOfActualizacionAndroidStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneInformacionActualizacionAsync(string deviceId, int versionCodigo, string versionNombre) {
            this.ObtieneInformacionActualizacionAsync(deviceId, versionCodigo, versionNombre, null);
        }
        
        /// <remarks/>
        public void ObtieneInformacionActualizacionAsync(string deviceId, int versionCodigo, string versionNombre, object userState) {
            if ((this.ObtieneInformacionActualizacionOperationCompleted == null)) {
                this.ObtieneInformacionActualizacionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneInformacionActualizacionOperationCompleted);
            }
            this.InvokeAsync("ObtieneInformacionActualizacion", new object[] {
                        deviceId,
                        versionCodigo,
                        versionNombre}, this.ObtieneInformacionActualizacionOperationCompleted, userState);
        }
        
        private void OnObtieneInformacionActualizacionOperationCompleted(object arg) {
            if ((this.ObtieneInformacionActualizacionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneInformacionActualizacionCompleted(this, new ObtieneInformacionActualizacionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtienePdeInfo", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfPdeInfoStruct ObtienePdeInfo(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtienePdeInfo", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfPdeInfoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtienePdeInfoAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtienePdeInfoAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtienePdeInfoAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtienePdeInfoOperationCompleted == null)) {
                this.ObtienePdeInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtienePdeInfoOperationCompleted);
            }
            this.InvokeAsync("ObtienePdeInfo", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtienePdeInfoOperationCompleted, userState);
        }
        
        private void OnObtienePdeInfoOperationCompleted(object arg) {
            if ((this.ObtienePdeInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtienePdeInfoCompleted(this, new ObtienePdeInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneFormatosById", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfFormatoStruct ObtieneFormatosById(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales) {
            object[] results = this.Invoke("ObtieneFormatosById", new object[] {
                        deviceId,
                        idFormato,
                        fechaMaximaCelular,
                        parametrosAdicionales});
            return ((OperationParameterInfoStructOfFormatoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneFormatosByIdAsync(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales) {
            this.ObtieneFormatosByIdAsync(deviceId, idFormato, fechaMaximaCelular, parametrosAdicionales, null);
        }
        
        /// <remarks/>
        public void ObtieneFormatosByIdAsync(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales, object userState) {
            if ((this.ObtieneFormatosByIdOperationCompleted == null)) {
                this.ObtieneFormatosByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneFormatosByIdOperationCompleted);
            }
            this.InvokeAsync("ObtieneFormatosById", new object[] {
                        deviceId,
                        idFormato,
                        fechaMaximaCelular,
                        parametrosAdicionales}, this.ObtieneFormatosByIdOperationCompleted, userState);
        }
        
        private void OnObtieneFormatosByIdOperationCompleted(object arg) {
            if ((this.ObtieneFormatosByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneFormatosByIdCompleted(this, new ObtieneFormatosByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneFormatoElementosByIdFormato", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfFormatoElementoStruct ObtieneFormatoElementosByIdFormato(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales) {
            object[] results = this.Invoke("ObtieneFormatoElementosByIdFormato", new object[] {
                        deviceId,
                        idFormato,
                        fechaMaximaCelular,
                        parametrosAdicionales});
            return ((OperationParameterInfoStructOfFormatoElementoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneFormatoElementosByIdFormatoAsync(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales) {
            this.ObtieneFormatoElementosByIdFormatoAsync(deviceId, idFormato, fechaMaximaCelular, parametrosAdicionales, null);
        }
        
        /// <remarks/>
        public void ObtieneFormatoElementosByIdFormatoAsync(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales, object userState) {
            if ((this.ObtieneFormatoElementosByIdFormatoOperationCompleted == null)) {
                this.ObtieneFormatoElementosByIdFormatoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneFormatoElementosByIdFormatoOperationCompleted);
            }
            this.InvokeAsync("ObtieneFormatoElementosByIdFormato", new object[] {
                        deviceId,
                        idFormato,
                        fechaMaximaCelular,
                        parametrosAdicionales}, this.ObtieneFormatoElementosByIdFormatoOperationCompleted, userState);
        }
        
        private void OnObtieneFormatoElementosByIdFormatoOperationCompleted(object arg) {
            if ((this.ObtieneFormatoElementosByIdFormatoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneFormatoElementosByIdFormatoCompleted(this, new ObtieneFormatoElementosByIdFormatoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneFormatoAgrupacionCapturaByIdFormato", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfFormatoAgrupacionStruct ObtieneFormatoAgrupacionCapturaByIdFormato(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales) {
            object[] results = this.Invoke("ObtieneFormatoAgrupacionCapturaByIdFormato", new object[] {
                        deviceId,
                        idFormato,
                        fechaMaximaCelular,
                        parametrosAdicionales});
            return ((OperationParameterInfoStructOfFormatoAgrupacionStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneFormatoAgrupacionCapturaByIdFormatoAsync(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales) {
            this.ObtieneFormatoAgrupacionCapturaByIdFormatoAsync(deviceId, idFormato, fechaMaximaCelular, parametrosAdicionales, null);
        }
        
        /// <remarks/>
        public void ObtieneFormatoAgrupacionCapturaByIdFormatoAsync(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales, object userState) {
            if ((this.ObtieneFormatoAgrupacionCapturaByIdFormatoOperationCompleted == null)) {
                this.ObtieneFormatoAgrupacionCapturaByIdFormatoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneFormatoAgrupacionCapturaByIdFormatoOperationCompleted);
            }
            this.InvokeAsync("ObtieneFormatoAgrupacionCapturaByIdFormato", new object[] {
                        deviceId,
                        idFormato,
                        fechaMaximaCelular,
                        parametrosAdicionales}, this.ObtieneFormatoAgrupacionCapturaByIdFormatoOperationCompleted, userState);
        }
        
        private void OnObtieneFormatoAgrupacionCapturaByIdFormatoOperationCompleted(object arg) {
            if ((this.ObtieneFormatoAgrupacionCapturaByIdFormatoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneFormatoAgrupacionCapturaByIdFormatoCompleted(this, new ObtieneFormatoAgrupacionCapturaByIdFormatoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneFormatoElementoCatalogosByIdFormato", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfFormatoElementoCatalogoStruct ObtieneFormatoElementoCatalogosByIdFormato(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales) {
            object[] results = this.Invoke("ObtieneFormatoElementoCatalogosByIdFormato", new object[] {
                        deviceId,
                        idFormato,
                        fechaMaximaCelular,
                        parametrosAdicionales});
            return ((OperationParameterInfoStructOfFormatoElementoCatalogoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneFormatoElementoCatalogosByIdFormatoAsync(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales) {
            this.ObtieneFormatoElementoCatalogosByIdFormatoAsync(deviceId, idFormato, fechaMaximaCelular, parametrosAdicionales, null);
        }
        
        /// <remarks/>
        public void ObtieneFormatoElementoCatalogosByIdFormatoAsync(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales, object userState) {
            if ((this.ObtieneFormatoElementoCatalogosByIdFormatoOperationCompleted == null)) {
                this.ObtieneFormatoElementoCatalogosByIdFormatoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneFormatoElementoCatalogosByIdFormatoOperationCompleted);
            }
            this.InvokeAsync("ObtieneFormatoElementoCatalogosByIdFormato", new object[] {
                        deviceId,
                        idFormato,
                        fechaMaximaCelular,
                        parametrosAdicionales}, this.ObtieneFormatoElementoCatalogosByIdFormatoOperationCompleted, userState);
        }
        
        private void OnObtieneFormatoElementoCatalogosByIdFormatoOperationCompleted(object arg) {
            if ((this.ObtieneFormatoElementoCatalogosByIdFormatoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneFormatoElementoCatalogosByIdFormatoCompleted(this, new ObtieneFormatoElementoCatalogosByIdFormatoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneFormatoElementoFlujoByIdFormato", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfFormatoElementoFlujoStruct ObtieneFormatoElementoFlujoByIdFormato(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales) {
            object[] results = this.Invoke("ObtieneFormatoElementoFlujoByIdFormato", new object[] {
                        deviceId,
                        idFormato,
                        fechaMaximaCelular,
                        parametrosAdicionales});
            return ((OperationParameterInfoStructOfFormatoElementoFlujoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneFormatoElementoFlujoByIdFormatoAsync(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales) {
            this.ObtieneFormatoElementoFlujoByIdFormatoAsync(deviceId, idFormato, fechaMaximaCelular, parametrosAdicionales, null);
        }
        
        /// <remarks/>
        public void ObtieneFormatoElementoFlujoByIdFormatoAsync(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales, object userState) {
            if ((this.ObtieneFormatoElementoFlujoByIdFormatoOperationCompleted == null)) {
                this.ObtieneFormatoElementoFlujoByIdFormatoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneFormatoElementoFlujoByIdFormatoOperationCompleted);
            }
            this.InvokeAsync("ObtieneFormatoElementoFlujoByIdFormato", new object[] {
                        deviceId,
                        idFormato,
                        fechaMaximaCelular,
                        parametrosAdicionales}, this.ObtieneFormatoElementoFlujoByIdFormatoOperationCompleted, userState);
        }
        
        private void OnObtieneFormatoElementoFlujoByIdFormatoOperationCompleted(object arg) {
            if ((this.ObtieneFormatoElementoFlujoByIdFormatoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneFormatoElementoFlujoByIdFormatoCompleted(this, new ObtieneFormatoElementoFlujoByIdFormatoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneCatalogosByIdFormato", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfCatalogoStruct ObtieneCatalogosByIdFormato(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales) {
            object[] results = this.Invoke("ObtieneCatalogosByIdFormato", new object[] {
                        deviceId,
                        idFormato,
                        fechaMaximaCelular,
                        parametrosAdicionales});
            return ((OperationParameterInfoStructOfCatalogoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneCatalogosByIdFormatoAsync(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales) {
            this.ObtieneCatalogosByIdFormatoAsync(deviceId, idFormato, fechaMaximaCelular, parametrosAdicionales, null);
        }
        
        /// <remarks/>
        public void ObtieneCatalogosByIdFormatoAsync(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales, object userState) {
            if ((this.ObtieneCatalogosByIdFormatoOperationCompleted == null)) {
                this.ObtieneCatalogosByIdFormatoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneCatalogosByIdFormatoOperationCompleted);
            }
            this.InvokeAsync("ObtieneCatalogosByIdFormato", new object[] {
                        deviceId,
                        idFormato,
                        fechaMaximaCelular,
                        parametrosAdicionales}, this.ObtieneCatalogosByIdFormatoOperationCompleted, userState);
        }
        
        private void OnObtieneCatalogosByIdFormatoOperationCompleted(object arg) {
            if ((this.ObtieneCatalogosByIdFormatoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneCatalogosByIdFormatoCompleted(this, new ObtieneCatalogosByIdFormatoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneCatalogoGruposElementosByIdFormato", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfCatalogoGruposElementosStruct ObtieneCatalogoGruposElementosByIdFormato(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales) {
            object[] results = this.Invoke("ObtieneCatalogoGruposElementosByIdFormato", new object[] {
                        deviceId,
                        idFormato,
                        fechaMaximaCelular,
                        parametrosAdicionales});
            return ((OperationParameterInfoStructOfCatalogoGruposElementosStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneCatalogoGruposElementosByIdFormatoAsync(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales) {
            this.ObtieneCatalogoGruposElementosByIdFormatoAsync(deviceId, idFormato, fechaMaximaCelular, parametrosAdicionales, null);
        }
        
        /// <remarks/>
        public void ObtieneCatalogoGruposElementosByIdFormatoAsync(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales, object userState) {
            if ((this.ObtieneCatalogoGruposElementosByIdFormatoOperationCompleted == null)) {
                this.ObtieneCatalogoGruposElementosByIdFormatoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneCatalogoGruposElementosByIdFormatoOperationCompleted);
            }
            this.InvokeAsync("ObtieneCatalogoGruposElementosByIdFormato", new object[] {
                        deviceId,
                        idFormato,
                        fechaMaximaCelular,
                        parametrosAdicionales}, this.ObtieneCatalogoGruposElementosByIdFormatoOperationCompleted, userState);
        }
        
        private void OnObtieneCatalogoGruposElementosByIdFormatoOperationCompleted(object arg) {
            if ((this.ObtieneCatalogoGruposElementosByIdFormatoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneCatalogoGruposElementosByIdFormatoCompleted(this, new ObtieneCatalogoGruposElementosByIdFormatoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneCatalogoElementosByIdFormato", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfCatalogoElementoStruct ObtieneCatalogoElementosByIdFormato(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales) {
            object[] results = this.Invoke("ObtieneCatalogoElementosByIdFormato", new object[] {
                        deviceId,
                        idFormato,
                        fechaMaximaCelular,
                        parametrosAdicionales});
            return ((OperationParameterInfoStructOfCatalogoElementoStruct)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneCatalogoElementosByIdFormatoAsync(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales) {
            this.ObtieneCatalogoElementosByIdFormatoAsync(deviceId, idFormato, fechaMaximaCelular, parametrosAdicionales, null);
        }
        
        /// <remarks/>
        public void ObtieneCatalogoElementosByIdFormatoAsync(string deviceId, int idFormato, System.DateTime fechaMaximaCelular, string parametrosAdicionales, object userState) {
            if ((this.ObtieneCatalogoElementosByIdFormatoOperationCompleted == null)) {
                this.ObtieneCatalogoElementosByIdFormatoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneCatalogoElementosByIdFormatoOperationCompleted);
            }
            this.InvokeAsync("ObtieneCatalogoElementosByIdFormato", new object[] {
                        deviceId,
                        idFormato,
                        fechaMaximaCelular,
                        parametrosAdicionales}, this.ObtieneCatalogoElementosByIdFormatoOperationCompleted, userState);
        }
        
        private void OnObtieneCatalogoElementosByIdFormatoOperationCompleted(object arg) {
            if ((this.ObtieneCatalogoElementosByIdFormatoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneCatalogoElementosByIdFormatoCompleted(this, new ObtieneCatalogoElementosByIdFormatoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ObtieneDevoluciones", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfModelo_Devolucion ObtieneDevoluciones(string deviceId, System.DateTime fechaUltimaActualizacion) {
            object[] results = this.Invoke("ObtieneDevoluciones", new object[] {
                        deviceId,
                        fechaUltimaActualizacion});
            return ((OperationParameterInfoStructOfModelo_Devolucion)(results[0]));
        }
        
        /// <remarks/>
        public void ObtieneDevolucionesAsync(string deviceId, System.DateTime fechaUltimaActualizacion) {
            this.ObtieneDevolucionesAsync(deviceId, fechaUltimaActualizacion, null);
        }
        
        /// <remarks/>
        public void ObtieneDevolucionesAsync(string deviceId, System.DateTime fechaUltimaActualizacion, object userState) {
            if ((this.ObtieneDevolucionesOperationCompleted == null)) {
                this.ObtieneDevolucionesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObtieneDevolucionesOperationCompleted);
            }
            this.InvokeAsync("ObtieneDevoluciones", new object[] {
                        deviceId,
                        fechaUltimaActualizacion}, this.ObtieneDevolucionesOperationCompleted, userState);
        }
        
        private void OnObtieneDevolucionesOperationCompleted(object arg) {
            if ((this.ObtieneDevolucionesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObtieneDevolucionesCompleted(this, new ObtieneDevolucionesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/SolicitarAutorizacionDevolucion", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfModelo_Devolucion SolicitarAutorizacionDevolucion(string deviceId, string foliomovil) {
            object[] results = this.Invoke("SolicitarAutorizacionDevolucion", new object[] {
                        deviceId,
                        foliomovil});
            return ((OperationParameterInfoStructOfModelo_Devolucion)(results[0]));
        }
        
        /// <remarks/>
        public void SolicitarAutorizacionDevolucionAsync(string deviceId, string foliomovil) {
            this.SolicitarAutorizacionDevolucionAsync(deviceId, foliomovil, null);
        }
        
        /// <remarks/>
        public void SolicitarAutorizacionDevolucionAsync(string deviceId, string foliomovil, object userState) {
            if ((this.SolicitarAutorizacionDevolucionOperationCompleted == null)) {
                this.SolicitarAutorizacionDevolucionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSolicitarAutorizacionDevolucionOperationCompleted);
            }
            this.InvokeAsync("SolicitarAutorizacionDevolucion", new object[] {
                        deviceId,
                        foliomovil}, this.SolicitarAutorizacionDevolucionOperationCompleted, userState);
        }
        
        private void OnSolicitarAutorizacionDevolucionOperationCompleted(object arg) {
            if ((this.SolicitarAutorizacionDevolucionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SolicitarAutorizacionDevolucionCompleted(this, new SolicitarAutorizacionDevolucionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
