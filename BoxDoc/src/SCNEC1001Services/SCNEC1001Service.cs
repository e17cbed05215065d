// SOAP client of SCNEC1001Service (received documents): the operations and types its callers use.
// The URL is DalvaTec's setting DalvaTec_SCNEC1001Service_SCNEC1001Service.
namespace BoxDoc.SCNEC1001Services {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SCNEC1001ServiceSOAP11Binding", Namespace="http://syvebex.gov.tw/SCNEC1001Service/")]
    public class SCNEC1001Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback queryPagingRdcDocOperationCompleted;
        
        public SCNEC1001Service() {
            this.Url = global::DalvaTec.Properties.Settings.Default.DalvaTec_SCNEC1001Service_SCNEC1001Service;
        }
        
        public event queryPagingRdcDocCompletedEventHandler queryPagingRdcDocCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:downloadRdcDoc", RequestNamespace="http://syvebex.gov.tw/SCNEC1001Service/xsd/", ResponseNamespace="http://syvebex.gov.tw/SCNEC1001Service/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public DMDoc downloadRdcDoc([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string id, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string rdcDocId, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string objectId) {
            object[] results = this.Invoke("downloadRdcDoc", new object[] {
                        id,
                        rdcDocId,
                        objectId});
            return ((DMDoc)(results[0]));
        }
        
        public void queryPagingRdcDocAsync(string id, string docNo, string startDate, string endDate, string type, int maxCount, bool maxCountSpecified, int offset, bool offsetSpecified) {
            if ((this.queryPagingRdcDocOperationCompleted == null)) {
                this.queryPagingRdcDocOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryPagingRdcDocOperationCompleted);
            }
            this.InvokeAsync("queryPagingRdcDoc", new object[] {
                        id,
                        docNo,
                        startDate,
                        endDate,
                        type,
                        maxCount,
                        maxCountSpecified,
                        offset,
                        offsetSpecified}, this.queryPagingRdcDocOperationCompleted, null);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryPagingRdcDoc", RequestNamespace="http://syvebex.gov.tw/SCNEC1001Service/xsd/", ResponseNamespace="http://syvebex.gov.tw/SCNEC1001Service/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public QueryRdcDoc queryPagingRdcDoc([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string id, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string docNo, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string type, int maxCount, [System.Xml.Serialization.XmlIgnoreAttribute()] bool maxCountSpecified, int offset, [System.Xml.Serialization.XmlIgnoreAttribute()] bool offsetSpecified) {
            object[] results = this.Invoke("queryPagingRdcDoc", new object[] {
                        id,
                        docNo,
                        startDate,
                        endDate,
                        type,
                        maxCount,
                        maxCountSpecified,
                        offset,
                        offsetSpecified});
            return ((QueryRdcDoc)(results[0]));
        }
        
        private void OnqueryPagingRdcDocOperationCompleted(object arg) {
            if ((this.queryPagingRdcDocCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryPagingRdcDocCompleted(this, new queryPagingRdcDocCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    public class QueryRdcDoc {
        public int queryRowCount;
        [System.Xml.Serialization.XmlElementAttribute("rdcDocList", IsNullable=true)]
        public RdcDoc[] rdcDocList;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.model.scnec.syvebex/xsd")]
    public class RdcDoc {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DMRdcDoc applicationDoc;
        [System.Xml.Serialization.XmlElementAttribute("attachDocList", IsNullable=true)]
        public DMRdcDoc[] attachDocList;
        [System.Xml.Serialization.XmlElementAttribute("specificationDocList", IsNullable=true)]
        public DMRdcDoc[] specificationDocList;
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.model.scnec.syvebex/xsd")]
    public class DMRdcDoc {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fileName;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string objectId;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string rdcDocId;
    }
    
    public delegate void queryPagingRdcDocCompletedEventHandler(object sender, queryPagingRdcDocCompletedEventArgs e);
    
    public class queryPagingRdcDocCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal queryPagingRdcDocCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public QueryRdcDoc Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((QueryRdcDoc)(this.results[0]));
            }
        }
    }
}
