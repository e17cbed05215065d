namespace Validator.ReceiveCaseCheckService {
    
    
    /// <remarks/>
    /// 019 DalvaTec.ReceiveCaseCheckService 的同一服務，查詢另帶代理人 ID(第 5 個參數)
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ReceiveCaseCheckServiceSOAP11Binding", Namespace="http://tiponet.syvebex.gov.tw/ReceiveCaseCheckService/")]
    public partial class ReceiveCaseCheckService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public ReceiveCaseCheckService() {
            this.Url = global::Validator.Properties.Settings.Default.Validator_tw_gov_syvebex_tiponet_ReceiveCaseCheckService;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryReceiveCaseCheck", RequestNamespace="http://tiponet.syvebex.gov.tw/ReceiveCaseCheckService/xsd/", ResponseNamespace="http://tiponet.syvebex.gov.tw/ReceiveCaseCheckService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public Dt060Receivecase[] queryReceiveCaseCheck([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string case_reason_no, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string applicant_id, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string case_name, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string apply_case_no, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string agent_id) {
            object[] results = this.Invoke("queryReceiveCaseCheck", new object[] {
                        case_reason_no,
                        applicant_id,
                        case_name,
                        apply_case_no,
                        agent_id});
            return ((Dt060Receivecase[])(results[0]));
        }
    }
}
