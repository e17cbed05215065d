// SOAP client of SCNEC0901Service (issued documents): the operations and types its callers use.
// The URL is DalvaTec's setting DalvaTec_SCNEC0901Service_SCNEC0901Service.
namespace BoxDoc.SCNEC0901Services {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SCNEC0901ServiceSOAP11Binding", Namespace="http://syvebex.gov.tw/SCNEC0901Service/")]
    public class SCNEC0901Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback queryPagingIssueDocOperationCompleted;
        
        public SCNEC0901Service() {
            this.Url = global::DalvaTec.Properties.Settings.Default.DalvaTec_SCNEC0901Service_SCNEC0901Service;
        }
        
        public event queryPagingIssueDocCompletedEventHandler queryPagingIssueDocCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:test", RequestNamespace="http://syvebex.gov.tw/SCNEC0901Service/xsd/", ResponseNamespace="http://syvebex.gov.tw/SCNEC0901Service/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void test() {
            this.Invoke("test", new object[0]);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:downloadIssueDoc", RequestNamespace="http://syvebex.gov.tw/SCNEC0901Service/xsd/", ResponseNamespace="http://syvebex.gov.tw/SCNEC0901Service/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public DMDoc downloadIssueDoc([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string id, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string applyCaseNo, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string issueNo, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string rcvSn, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string fileType) {
            object[] results = this.Invoke("downloadIssueDoc", new object[] {
                        id,
                        applyCaseNo,
                        issueNo,
                        rcvSn,
                        fileType});
            return ((DMDoc)(results[0]));
        }
        
        public void queryPagingIssueDocAsync(string id, string docNo, string startDate, string endDate, string type, int maxCount, bool maxCountSpecified, int offset, bool offsetSpecified) {
            if ((this.queryPagingIssueDocOperationCompleted == null)) {
                this.queryPagingIssueDocOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryPagingIssueDocOperationCompleted);
            }
            this.InvokeAsync("queryPagingIssueDoc", new object[] {
                        id,
                        docNo,
                        startDate,
                        endDate,
                        type,
                        maxCount,
                        maxCountSpecified,
                        offset,
                        offsetSpecified}, this.queryPagingIssueDocOperationCompleted, null);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryPagingIssueDoc", RequestNamespace="http://syvebex.gov.tw/SCNEC0901Service/xsd/", ResponseNamespace="http://syvebex.gov.tw/SCNEC0901Service/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public QueryIssueDoc queryPagingIssueDoc([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string id, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string docNo, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string type, int maxCount, [System.Xml.Serialization.XmlIgnoreAttribute()] bool maxCountSpecified, int offset, [System.Xml.Serialization.XmlIgnoreAttribute()] bool offsetSpecified) {
            object[] results = this.Invoke("queryPagingIssueDoc", new object[] {
                        id,
                        docNo,
                        startDate,
                        endDate,
                        type,
                        maxCount,
                        maxCountSpecified,
                        offset,
                        offsetSpecified});
            return ((QueryIssueDoc)(results[0]));
        }
        
        private void OnqueryPagingIssueDocOperationCompleted(object arg) {
            if ((this.queryPagingIssueDocCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryPagingIssueDocCompleted(this, new queryPagingIssueDocCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.model.scnec.syvebex/xsd")]
    public class DMDoc {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fileContent;
        public bool success;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.model.scnec.syvebex/xsd")]
    public class QueryIssueDoc {
        [System.Xml.Serialization.XmlElementAttribute("issueDoc", IsNullable=true)]
        public IssueDoc[] issueDoc;
        public int queryRowCount;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.model.scnec.syvebex/xsd")]
    public class IssueDoc {
        [System.Xml.Serialization.XmlElementAttribute("enclosures", IsNullable=true)]
        public Dt090PatentIssueEnclosure[] enclosures;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string issueNo;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string issueTypeC;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.model.scnec.syvebex/xsd")]
    public class Dt090PatentIssueEnclosure {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string enclosureName;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string issueNo;
    }
    
    public delegate void queryPagingIssueDocCompletedEventHandler(object sender, queryPagingIssueDocCompletedEventArgs e);
    
    public class queryPagingIssueDocCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal queryPagingIssueDocCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public QueryIssueDoc Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((QueryIssueDoc)(this.results[0]));
            }
        }
    }
}
