#pragma warning disable 1591

namespace Midazo.Mobile.Business.WsTicket {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    /// <summary>
    /// Support ticket service client: asks for the access code that lets this device send a support file. A positive code grants access.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WsTicketsSoap", Namespace="http://mdcroute.example/")]
    public partial class WsTickets : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The callers do not set Url, so the address is given here, as the download proxy does.
        /// </summary>
        public WsTickets() {
            this.Url = "http://support-server.example/ws/wstickets.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://mdcroute.example/AccessTicketCode", RequestNamespace="http://mdcroute.example/", ResponseNamespace="http://mdcroute.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AccessTicketCode(string guidEquipo) {
            object[] results = this.Invoke("AccessTicketCode", new object[] {
                        guidEquipo});
            return ((int)(results[0]));
        }
    }
}

#pragma warning restore 1591
