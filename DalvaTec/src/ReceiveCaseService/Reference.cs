#pragma warning disable 1591

namespace DalvaTec.ReceiveCaseService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ReceiveCaseServiceSOAP11Binding", Namespace="http://tiponet.syvebex.gov.tw/ReceiveCaseService/")]
    public partial class ReceiveCaseService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public ReceiveCaseService() {
            this.Url = global::DalvaTec.Properties.Settings.Default.DalvaTec_ReceiveCaseService_ReceiveCaseService;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:receiveInfoXML", RequestNamespace="http://tiponet.syvebex.gov.tw/ReceiveCaseService/xsd/", ResponseNamespace="http://tiponet.syvebex.gov.tw/ReceiveCaseService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public string[] receiveInfoXML([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string caseInfoXml) {
            object[] results = this.Invoke("receiveInfoXML", new object[] {
                        caseInfoXml});
            return ((string[])(results[0]));
        }
    }
}

#pragma warning restore 1591
