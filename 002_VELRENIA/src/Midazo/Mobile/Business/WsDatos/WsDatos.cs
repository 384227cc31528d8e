#pragma warning disable 1591

namespace Midazo.Mobile.Business.WsDatos {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    /// <summary>
    /// Upload service client: sends the records captured on the device (GPS, forms, files, events, collections, policies, route changes, tasks, message states) and returns the server result of each. Its Url is set by the caller from the settings.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WsDatosSoap", Namespace="http://mdcroute.example/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseStruct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BaseAutoAprendizajeStruct))]
    public partial class WsDatos : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public WsDatos() {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/EstaDisponible", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int EstaDisponible() {
            object[] results = this.Invoke("EstaDisponible", new object[0]);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GuardaRegistroGps", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfRegistroGpsStruct GuardaRegistroGps(string deviceId, RegistroGpsStruct registroGps) {
            object[] results = this.Invoke("GuardaRegistroGps", new object[] {
                        deviceId,
                        registroGps});
            return ((OperationParameterInfoStructOfRegistroGpsStruct)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GuardaRegistrosGps", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfInt32 GuardaRegistrosGps(string deviceId, RegistroGpsStruct[] registrosGps) {
            object[] results = this.Invoke("GuardaRegistrosGps", new object[] {
                        deviceId,
                        registrosGps});
            return ((OperationParameterInfoStructOfInt32)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GuardaRegistroDatos", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfRegistroDatosStruct GuardaRegistroDatos(string deviceId, RegistroDatosStruct registroDatos) {
            object[] results = this.Invoke("GuardaRegistroDatos", new object[] {
                        deviceId,
                        registroDatos});
            return ((OperationParameterInfoStructOfRegistroDatosStruct)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GuardaArchivo", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfArchivoStruct GuardaArchivo(string deviceId, string uniqueId, ArchivoStruct archivo) {
            object[] results = this.Invoke("GuardaArchivo", new object[] {
                        deviceId,
                        uniqueId,
                        archivo});
            return ((OperationParameterInfoStructOfArchivoStruct)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GuardaFormatoCatalogoElementoAutoAprendizaje", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfFormatoCatalogoElementoAutoStruct GuardaFormatoCatalogoElementoAutoAprendizaje(string deviceId, FormatoCatalogoElementoAutoStruct[] catalogos, bool forzar) {
            object[] results = this.Invoke("GuardaFormatoCatalogoElementoAutoAprendizaje", new object[] {
                        deviceId,
                        catalogos,
                        forzar});
            return ((OperationParameterInfoStructOfFormatoCatalogoElementoAutoStruct)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GuardaSesionPushMensaje", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfBoolean GuardaSesionPushMensaje(string deviceId, string fireToken, string fireRegId, string fecha) {
            object[] results = this.Invoke("GuardaSesionPushMensaje", new object[] {
                        deviceId,
                        fireToken,
                        fireRegId,
                        fecha});
            return ((OperationParameterInfoStructOfBoolean)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/ReagendarRutaElementos", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfInt32 ReagendarRutaElementos(string deviceId, RutaElementoSimpleStruct[] rutaElementos) {
            object[] results = this.Invoke("ReagendarRutaElementos", new object[] {
                        deviceId,
                        rutaElementos});
            return ((OperationParameterInfoStructOfInt32)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GuardaCierre", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfCierreStruct GuardaCierre(string deviceId, CierreStruct cierre) {
            object[] results = this.Invoke("GuardaCierre", new object[] {
                        deviceId,
                        cierre});
            return ((OperationParameterInfoStructOfCierreStruct)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GuardaParcial", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfParcialStruct GuardaParcial(string deviceId, ParcialStruct parcial) {
            object[] results = this.Invoke("GuardaParcial", new object[] {
                        deviceId,
                        parcial});
            return ((OperationParameterInfoStructOfParcialStruct)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GuardaEvento", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfEventoStruct GuardaEvento(string deviceId, EventoStruct evento) {
            object[] results = this.Invoke("GuardaEvento", new object[] {
                        deviceId,
                        evento});
            return ((OperationParameterInfoStructOfEventoStruct)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GuardaGestion", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfGestionStruct GuardaGestion(string deviceId, GestionStruct gestion) {
            object[] results = this.Invoke("GuardaGestion", new object[] {
                        deviceId,
                        gestion});
            return ((OperationParameterInfoStructOfGestionStruct)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GuardaPoliza", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfPolizaStruct GuardaPoliza(string deviceId, PolizaStruct poliza) {
            object[] results = this.Invoke("GuardaPoliza", new object[] {
                        deviceId,
                        poliza});
            return ((OperationParameterInfoStructOfPolizaStruct)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GuardaRutaElemento", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfRutaElementoStruct GuardaRutaElemento(string deviceId, RutaElementoStruct rutaElemento) {
            object[] results = this.Invoke("GuardaRutaElemento", new object[] {
                        deviceId,
                        rutaElemento});
            return ((OperationParameterInfoStructOfRutaElementoStruct)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GuardaRutaElementoFormato", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfRutaElementoFormatoStruct GuardaRutaElementoFormato(string deviceId, RutaElementoFormatoStruct rutaElementoFormato) {
            object[] results = this.Invoke("GuardaRutaElementoFormato", new object[] {
                        deviceId,
                        rutaElementoFormato});
            return ((OperationParameterInfoStructOfRutaElementoFormatoStruct)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GuardaTareaAutoAprendizaje", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfTaskStruct GuardaTareaAutoAprendizaje(string deviceId, TaskStruct[] tareas, bool forzar) {
            object[] results = this.Invoke("GuardaTareaAutoAprendizaje", new object[] {
                        deviceId,
                        tareas,
                        forzar});
            return ((OperationParameterInfoStructOfTaskStruct)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GuardaTareaLog", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfTaskLogStruct GuardaTareaLog(string deviceId, TaskLogStruct tareaLog) {
            object[] results = this.Invoke("GuardaTareaLog", new object[] {
                        deviceId,
                        tareaLog});
            return ((OperationParameterInfoStructOfTaskLogStruct)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GuardaPushMensajeLog", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationParameterInfoStructOfPushMensajeLogStruct GuardaPushMensajeLog(string deviceId, PushMensajeLogStruct pushMensajeLog) {
            object[] results = this.Invoke("GuardaPushMensajeLog", new object[] {
                        deviceId,
                        pushMensajeLog});
            return ((OperationParameterInfoStructOfPushMensajeLogStruct)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/GuardaArchivoEmpresa", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public OperationInfoStruct GuardaArchivoEmpresa(string deviceId, int idEmpresa, string foto, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] imagen) {
            object[] results = this.Invoke("GuardaArchivoEmpresa", new object[] {
                        deviceId,
                        idEmpresa,
                        foto,
                        imagen});
            return ((OperationInfoStruct)(results[0]));
        }
    }
}

#pragma warning restore 1591
