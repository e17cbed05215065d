#pragma warning disable 1591

namespace DalvaTec.UpdateService {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="ClientUpdateServiceSOAP11Binding", Namespace="http://tiponet.syvebex.gov.tw/ClientUpdateService/")]
    public partial class ClientUpdateService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public ClientUpdateService() {
            this.Url = global::DalvaTec.Properties.Settings.Default.DalvaTec_UpdateService_ClientUpdateService;
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryUpdateXMLHtml2Pdf", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("queryUpdateXMLHtml2PdfResponse", Namespace="http://tiponet.syvebex.gov.tw/ClientUpdateService/xsd/")]
        public queryUpdateXMLHtml2PdfResponse queryUpdateXMLHtml2Pdf() {
            object[] results = this.Invoke("queryUpdateXMLHtml2Pdf", new object[0]);
            return ((queryUpdateXMLHtml2PdfResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryVersionHandler", RequestNamespace="http://tiponet.syvebex.gov.tw/ClientUpdateService/xsd/", ResponseNamespace="http://tiponet.syvebex.gov.tw/ClientUpdateService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public string queryVersionHandler([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string localXml) {
            object[] results = this.Invoke("queryVersionHandler", new object[] {
                        localXml});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryCheck045NewsList", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("queryCheck045NewsListResponse", Namespace="http://tiponet.syvebex.gov.tw/ClientUpdateService/xsd/")]
        public queryCheck045NewsListResponse queryCheck045NewsList() {
            object[] results = this.Invoke("queryCheck045NewsList", new object[0]);
            return ((queryCheck045NewsListResponse)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tiponet.syvebex.gov.tw/ClientUpdateService/xsd/")]
    public partial class queryUpdateXMLHtml2PdfResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string @return;
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tiponet.syvebex.gov.tw/ClientUpdateService/xsd/")]
    public partial class queryCheck045NewsListResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string @return;
    }
}

#pragma warning restore 1591
