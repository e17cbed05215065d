namespace Fees.UC045F04_01Service {
    
    // The e-receipt download service: getElecRcp (the receipt's hash to sign), signElecRcp (the signed
    // request; the receipt's data and FILE_URL), FinishElecRcp (the client's result; the DOWNLOAD_TIME).
    // Arguments and results are base64 of the XML, "null" when the service has none.
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UC045F01ServiceImplServiceSoapBinding", Namespace="http://service.uc045f01.s055dmz.syvebex/")]
    public partial class UC045F01ServiceImplService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public UC045F01ServiceImplService() {
            this.Url = global::Fees.Properties.Settings.Default.Fees_UC045F04_01Service_UC045F01ServiceImplService;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.uc045f01.s055dmz.syvebex/", ResponseNamespace="http://service.uc045f01.s055dmz.syvebex/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getElecRcp(string arg0) {
            object[] results = this.Invoke("getElecRcp", new object[] {
                        arg0});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.uc045f01.s055dmz.syvebex/", ResponseNamespace="http://service.uc045f01.s055dmz.syvebex/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string signElecRcp(string arg0) {
            object[] results = this.Invoke("signElecRcp", new object[] {
                        arg0});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.uc045f01.s055dmz.syvebex/", ResponseNamespace="http://service.uc045f01.s055dmz.syvebex/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string FinishElecRcp(string arg0) {
            object[] results = this.Invoke("FinishElecRcp", new object[] {
                        arg0});
            return ((string)(results[0]));
        }
    }
}
