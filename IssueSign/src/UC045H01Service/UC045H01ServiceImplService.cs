namespace IssueSign.UC045H01Service {
    
    // The e-document sign-and-download service: GetElecIssue (the document's files and their HASH_CODE to sign),
    // SignElecIssue (the signed request; the document's data and its files, FILE_BASE64 or SPLIT_FILE_LIST),
    // FinishElecIssue (the client's RESULT; the DOWNLOAD_TIME and STATUS). Arguments are base64 of the XML;
    // results are {"SUCCESS" or "FAIL", base64 of the UTF-8 XML or the error text}.
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UC045H01ServiceImplServiceSoapBinding", Namespace="http://service.uc045h01.s055dmz.syvebex/")]
    public partial class UC045H01ServiceImplService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public UC045H01ServiceImplService() {
            this.Url = global::DalvaTec.Properties.Settings.Default.DalvaTec_UC045H01Service_UC045H01ServiceImplService;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.uc045h01.s055dmz.syvebex/", ResponseNamespace="http://service.uc045h01.s055dmz.syvebex/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] GetElecIssue(string arg0) {
            object[] results = this.Invoke("GetElecIssue", new object[] {
                        arg0});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.uc045h01.s055dmz.syvebex/", ResponseNamespace="http://service.uc045h01.s055dmz.syvebex/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] SignElecIssue(string arg0) {
            object[] results = this.Invoke("SignElecIssue", new object[] {
                        arg0});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.uc045h01.s055dmz.syvebex/", ResponseNamespace="http://service.uc045h01.s055dmz.syvebex/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] FinishElecIssue(string arg0) {
            object[] results = this.Invoke("FinishElecIssue", new object[] {
                        arg0});
            return ((string[])(results[0]));
        }
    }
}
