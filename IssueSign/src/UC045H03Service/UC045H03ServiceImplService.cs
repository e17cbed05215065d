namespace IssueSign.UC045H03Service {
    
    // The e-document query service: QueryElecIssue (base64 of <QUERYROOT> with ISSUE_NO, SIGNER_ID, SERIAL_NO,
    // DOWNLOAD_DATE_S/E, CASE_TYPE; empty ones match all) answers {"SUCCESS" or "FAIL", base64 of the UTF-8 XML}
    // listing the signer's documents as //ISSUE (ISSUE_NO, RCV_SN, ISSUE_DATE, TERM_ENDDATE, CASE_TYPE, DOWNLOAD_TIME).
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UC045H03ServiceImplServiceSoapBinding", Namespace="http://service.uc045h03.s055dmz.syvebex/")]
    public partial class UC045H03ServiceImplService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback QueryElecIssueOperationCompleted;
        
        /// <remarks/>
        public UC045H03ServiceImplService() {
            this.Url = global::DalvaTec.Properties.Settings.Default.DalvaTec_UC045H03Service_UC045H03ServiceImplService;
        }
        
        /// <remarks/>
        public event QueryElecIssueCompletedEventHandler QueryElecIssueCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://service.uc045h03.s055dmz.syvebex/", ResponseNamespace="http://service.uc045h03.s055dmz.syvebex/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] QueryElecIssue(string arg0) {
            object[] results = this.Invoke("QueryElecIssue", new object[] {
                        arg0});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryElecIssueAsync(string arg0) {
            this.QueryElecIssueAsync(arg0, null);
        }
        
        /// <remarks/>
        public void QueryElecIssueAsync(string arg0, object userState) {
            if ((this.QueryElecIssueOperationCompleted == null)) {
                this.QueryElecIssueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryElecIssueOperationCompleted);
            }
            this.InvokeAsync("QueryElecIssue", new object[] {
                        arg0}, this.QueryElecIssueOperationCompleted, userState);
        }
        
        private void OnQueryElecIssueOperationCompleted(object arg) {
            if ((this.QueryElecIssueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryElecIssueCompleted(this, new QueryElecIssueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void QueryElecIssueCompletedEventHandler(object sender, QueryElecIssueCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class QueryElecIssueCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal QueryElecIssueCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
}
