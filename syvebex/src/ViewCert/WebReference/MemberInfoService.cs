#pragma warning disable 1591

namespace ViewCert.WebReference {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MemberInfoServiceSOAP11Binding", Namespace="http://memberservice.example/MemberInfoService/")]
    public class MemberInfoService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback queryInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback mainOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public MemberInfoService() {
            this.Url = global::ViewCert.Properties.Settings.Default.ViewCert_WebReference_MemberInfoService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event queryInfoCompletedEventHandler queryInfoCompleted;
        
        public event mainCompletedEventHandler mainCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryInfo", RequestNamespace="http://memberservice.example/MemberInfoService/xsd/", ResponseNamespace="http://memberservice.example/MemberInfoService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public string queryInfo([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string id) {
            object[] results = this.Invoke("queryInfo", new object[] {
                        id});
            return ((string)(results[0]));
        }
        
        public void queryInfoAsync(string id) {
            this.queryInfoAsync(id, null);
        }
        
        public void queryInfoAsync(string id, object userState) {
            if ((this.queryInfoOperationCompleted == null)) {
                this.queryInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryInfoOperationCompleted);
            }
            this.InvokeAsync("queryInfo", new object[] {
                        id}, this.queryInfoOperationCompleted, userState);
        }
        
        private void OnqueryInfoOperationCompleted(object arg) {
            if ((this.queryInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryInfoCompleted(this, new queryInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:main", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        public void main([System.Xml.Serialization.XmlArrayAttribute("main", Namespace="http://memberservice.example/MemberInfoService/xsd/")] [System.Xml.Serialization.XmlArrayItemAttribute("args")] string[] main1) {
            this.Invoke("main", new object[] {
                        main1});
        }
        
        public void mainAsync(string[] main1) {
            this.mainAsync(main1, null);
        }
        
        public void mainAsync(string[] main1, object userState) {
            if ((this.mainOperationCompleted == null)) {
                this.mainOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmainOperationCompleted);
            }
            this.InvokeAsync("main", new object[] {
                        main1}, this.mainOperationCompleted, userState);
        }
        
        private void OnmainOperationCompleted(object arg) {
            if ((this.mainCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.mainCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591
