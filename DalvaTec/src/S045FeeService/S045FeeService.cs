namespace DalvaTec.S045FeeService {
    using System;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="S045FeeServiceSOAP11Binding", Namespace="http://syvebex.gov.tw/S045FeeService/")]
    public class S045FeeService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback queryTrademarkRegistrationFeePaidRowCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryPatentFeeUnpaidOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryPatentFeeUnpaidOnlineDueDateRowCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryPayedFeeDetailByReceiptPkOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryPatentAnnuityUnpaidAmtOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryTrademarkFeeOnlineDueDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryPatentAnnuityPaidAmtOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryTrademarkRegistrationFeePaidOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryTrademarkRegistrationFeePaidAmtOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryTrademarkFeeOnlineDueDateRowCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryPatentFeeOnlineDueDateAmtOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryFeePaidRowCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryPatentFeeOnlineDueDateRowCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryFeePaidOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryPatentAnnuityPaidRowCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryPatentFeeUnpaidOnlineDueDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryPatentAnnuityPaidOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryTrademarkRegistrationFeeUnpaidOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryTrademarkFeeUnpaidOnlineDueDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryTrademarkFeeUnpaidRowCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryTrademarkFeeUnpaidAmtOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryTrademarkRegistrationFeeUnpaidAmtOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryTrademarkFeeUnpaidOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryPatentFeeOnlineDueDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryPatentAnnuityUnpaidOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryPatentAnnuityUnpaidRowCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryPatentFeeUnpaidAmtOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryPatentFeeUnpaidRowCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryTrademarkFeeOnlineDueDateAmtOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryFeePaidAmtOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryTrademarkFeeUnpaidOnlineDueDateRowCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback queryTrademarkRegistrationFeeUnpaidRowCountOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public S045FeeService() {
            this.Url = global::DalvaTec.Properties.Settings.Default.DalvaTec_S045FeeService_S045FeeService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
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

        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event queryTrademarkRegistrationFeePaidRowCountCompletedEventHandler queryTrademarkRegistrationFeePaidRowCountCompleted;
        
        /// <remarks/>
        public event queryPatentFeeUnpaidCompletedEventHandler queryPatentFeeUnpaidCompleted;
        
        /// <remarks/>
        public event queryPatentFeeUnpaidOnlineDueDateRowCountCompletedEventHandler queryPatentFeeUnpaidOnlineDueDateRowCountCompleted;
        
        /// <remarks/>
        public event queryPayedFeeDetailByReceiptPkCompletedEventHandler queryPayedFeeDetailByReceiptPkCompleted;
        
        /// <remarks/>
        public event queryPatentAnnuityUnpaidAmtCompletedEventHandler queryPatentAnnuityUnpaidAmtCompleted;
        
        /// <remarks/>
        public event queryTrademarkFeeOnlineDueDateCompletedEventHandler queryTrademarkFeeOnlineDueDateCompleted;
        
        /// <remarks/>
        public event queryPatentAnnuityPaidAmtCompletedEventHandler queryPatentAnnuityPaidAmtCompleted;
        
        /// <remarks/>
        public event queryTrademarkRegistrationFeePaidCompletedEventHandler queryTrademarkRegistrationFeePaidCompleted;
        
        /// <remarks/>
        public event queryTrademarkRegistrationFeePaidAmtCompletedEventHandler queryTrademarkRegistrationFeePaidAmtCompleted;
        
        /// <remarks/>
        public event queryTrademarkFeeOnlineDueDateRowCountCompletedEventHandler queryTrademarkFeeOnlineDueDateRowCountCompleted;
        
        /// <remarks/>
        public event queryPatentFeeOnlineDueDateAmtCompletedEventHandler queryPatentFeeOnlineDueDateAmtCompleted;
        
        /// <remarks/>
        public event queryFeePaidRowCountCompletedEventHandler queryFeePaidRowCountCompleted;
        
        /// <remarks/>
        public event queryPatentFeeOnlineDueDateRowCountCompletedEventHandler queryPatentFeeOnlineDueDateRowCountCompleted;
        
        /// <remarks/>
        public event queryFeePaidCompletedEventHandler queryFeePaidCompleted;
        
        /// <remarks/>
        public event queryPatentAnnuityPaidRowCountCompletedEventHandler queryPatentAnnuityPaidRowCountCompleted;
        
        /// <remarks/>
        public event queryPatentFeeUnpaidOnlineDueDateCompletedEventHandler queryPatentFeeUnpaidOnlineDueDateCompleted;
        
        /// <remarks/>
        public event queryPatentAnnuityPaidCompletedEventHandler queryPatentAnnuityPaidCompleted;
        
        /// <remarks/>
        public event queryTrademarkRegistrationFeeUnpaidCompletedEventHandler queryTrademarkRegistrationFeeUnpaidCompleted;
        
        /// <remarks/>
        public event queryTrademarkFeeUnpaidOnlineDueDateCompletedEventHandler queryTrademarkFeeUnpaidOnlineDueDateCompleted;
        
        /// <remarks/>
        public event queryTrademarkFeeUnpaidRowCountCompletedEventHandler queryTrademarkFeeUnpaidRowCountCompleted;
        
        /// <remarks/>
        public event queryTrademarkFeeUnpaidAmtCompletedEventHandler queryTrademarkFeeUnpaidAmtCompleted;
        
        /// <remarks/>
        public event queryTrademarkRegistrationFeeUnpaidAmtCompletedEventHandler queryTrademarkRegistrationFeeUnpaidAmtCompleted;
        
        /// <remarks/>
        public event queryTrademarkFeeUnpaidCompletedEventHandler queryTrademarkFeeUnpaidCompleted;
        
        /// <remarks/>
        public event queryPatentFeeOnlineDueDateCompletedEventHandler queryPatentFeeOnlineDueDateCompleted;
        
        /// <remarks/>
        public event queryPatentAnnuityUnpaidCompletedEventHandler queryPatentAnnuityUnpaidCompleted;
        
        /// <remarks/>
        public event queryPatentAnnuityUnpaidRowCountCompletedEventHandler queryPatentAnnuityUnpaidRowCountCompleted;
        
        /// <remarks/>
        public event queryPatentFeeUnpaidAmtCompletedEventHandler queryPatentFeeUnpaidAmtCompleted;
        
        /// <remarks/>
        public event queryPatentFeeUnpaidRowCountCompletedEventHandler queryPatentFeeUnpaidRowCountCompleted;
        
        /// <remarks/>
        public event queryTrademarkFeeOnlineDueDateAmtCompletedEventHandler queryTrademarkFeeOnlineDueDateAmtCompleted;
        
        /// <remarks/>
        public event queryFeePaidAmtCompletedEventHandler queryFeePaidAmtCompleted;
        
        /// <remarks/>
        public event queryTrademarkFeeUnpaidOnlineDueDateRowCountCompletedEventHandler queryTrademarkFeeUnpaidOnlineDueDateRowCountCompleted;
        
        /// <remarks/>
        public event queryTrademarkRegistrationFeeUnpaidRowCountCompletedEventHandler queryTrademarkRegistrationFeeUnpaidRowCountCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryTrademarkRegistrationFeePaidRowCount", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryTrademarkRegistrationFeePaidRowCount([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out int @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryTrademarkRegistrationFeePaidRowCount", new object[] {
                        uid,
                        startDate,
                        endDate});
            @return = ((int)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryTrademarkRegistrationFeePaidRowCountAsync(string uid, string startDate, string endDate) {
            this.queryTrademarkRegistrationFeePaidRowCountAsync(uid, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryTrademarkRegistrationFeePaidRowCountAsync(string uid, string startDate, string endDate, object userState) {
            if ((this.queryTrademarkRegistrationFeePaidRowCountOperationCompleted == null)) {
                this.queryTrademarkRegistrationFeePaidRowCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryTrademarkRegistrationFeePaidRowCountOperationCompleted);
            }
            this.InvokeAsync("queryTrademarkRegistrationFeePaidRowCount", new object[] {
                        uid,
                        startDate,
                        endDate}, this.queryTrademarkRegistrationFeePaidRowCountOperationCompleted, userState);
        }
        
        private void OnqueryTrademarkRegistrationFeePaidRowCountOperationCompleted(object arg) {
            if ((this.queryTrademarkRegistrationFeePaidRowCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryTrademarkRegistrationFeePaidRowCountCompleted(this, new queryTrademarkRegistrationFeePaidRowCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryPatentFeeUnpaid", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public FeeUnpaid[] queryPatentFeeUnpaid([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, int pageSize, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageSizeSpecified, int pageNum, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageNumSpecified) {
            object[] results = this.Invoke("queryPatentFeeUnpaid", new object[] {
                        uid,
                        startDate,
                        endDate,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified});
            return ((FeeUnpaid[])(results[0]));
        }
        
        /// <remarks/>
        public void queryPatentFeeUnpaidAsync(string uid, string startDate, string endDate, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified) {
            this.queryPatentFeeUnpaidAsync(uid, startDate, endDate, pageSize, pageSizeSpecified, pageNum, pageNumSpecified, null);
        }
        
        /// <remarks/>
        public void queryPatentFeeUnpaidAsync(string uid, string startDate, string endDate, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified, object userState) {
            if ((this.queryPatentFeeUnpaidOperationCompleted == null)) {
                this.queryPatentFeeUnpaidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryPatentFeeUnpaidOperationCompleted);
            }
            this.InvokeAsync("queryPatentFeeUnpaid", new object[] {
                        uid,
                        startDate,
                        endDate,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified}, this.queryPatentFeeUnpaidOperationCompleted, userState);
        }
        
        private void OnqueryPatentFeeUnpaidOperationCompleted(object arg) {
            if ((this.queryPatentFeeUnpaidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryPatentFeeUnpaidCompleted(this, new queryPatentFeeUnpaidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryPatentFeeUnpaidOnlineDueDateRowCount", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryPatentFeeUnpaidOnlineDueDateRowCount([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out int @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryPatentFeeUnpaidOnlineDueDateRowCount", new object[] {
                        uid,
                        startDate,
                        endDate});
            @return = ((int)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryPatentFeeUnpaidOnlineDueDateRowCountAsync(string uid, string startDate, string endDate) {
            this.queryPatentFeeUnpaidOnlineDueDateRowCountAsync(uid, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryPatentFeeUnpaidOnlineDueDateRowCountAsync(string uid, string startDate, string endDate, object userState) {
            if ((this.queryPatentFeeUnpaidOnlineDueDateRowCountOperationCompleted == null)) {
                this.queryPatentFeeUnpaidOnlineDueDateRowCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryPatentFeeUnpaidOnlineDueDateRowCountOperationCompleted);
            }
            this.InvokeAsync("queryPatentFeeUnpaidOnlineDueDateRowCount", new object[] {
                        uid,
                        startDate,
                        endDate}, this.queryPatentFeeUnpaidOnlineDueDateRowCountOperationCompleted, userState);
        }
        
        private void OnqueryPatentFeeUnpaidOnlineDueDateRowCountOperationCompleted(object arg) {
            if ((this.queryPatentFeeUnpaidOnlineDueDateRowCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryPatentFeeUnpaidOnlineDueDateRowCountCompleted(this, new queryPatentFeeUnpaidOnlineDueDateRowCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryPayedFeeDetailByReceiptPk", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public PayedFeeDetail queryPayedFeeDetailByReceiptPk(int receiptPk, [System.Xml.Serialization.XmlIgnoreAttribute()] bool receiptPkSpecified) {
            object[] results = this.Invoke("queryPayedFeeDetailByReceiptPk", new object[] {
                        receiptPk,
                        receiptPkSpecified});
            return ((PayedFeeDetail)(results[0]));
        }
        
        /// <remarks/>
        public void queryPayedFeeDetailByReceiptPkAsync(int receiptPk, bool receiptPkSpecified) {
            this.queryPayedFeeDetailByReceiptPkAsync(receiptPk, receiptPkSpecified, null);
        }
        
        /// <remarks/>
        public void queryPayedFeeDetailByReceiptPkAsync(int receiptPk, bool receiptPkSpecified, object userState) {
            if ((this.queryPayedFeeDetailByReceiptPkOperationCompleted == null)) {
                this.queryPayedFeeDetailByReceiptPkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryPayedFeeDetailByReceiptPkOperationCompleted);
            }
            this.InvokeAsync("queryPayedFeeDetailByReceiptPk", new object[] {
                        receiptPk,
                        receiptPkSpecified}, this.queryPayedFeeDetailByReceiptPkOperationCompleted, userState);
        }
        
        private void OnqueryPayedFeeDetailByReceiptPkOperationCompleted(object arg) {
            if ((this.queryPayedFeeDetailByReceiptPkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryPayedFeeDetailByReceiptPkCompleted(this, new queryPayedFeeDetailByReceiptPkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryPatentAnnuityUnpaidAmt", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryPatentAnnuityUnpaidAmt([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out long @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryPatentAnnuityUnpaidAmt", new object[] {
                        uid,
                        startDate,
                        endDate});
            @return = ((long)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryPatentAnnuityUnpaidAmtAsync(string uid, string startDate, string endDate) {
            this.queryPatentAnnuityUnpaidAmtAsync(uid, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryPatentAnnuityUnpaidAmtAsync(string uid, string startDate, string endDate, object userState) {
            if ((this.queryPatentAnnuityUnpaidAmtOperationCompleted == null)) {
                this.queryPatentAnnuityUnpaidAmtOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryPatentAnnuityUnpaidAmtOperationCompleted);
            }
            this.InvokeAsync("queryPatentAnnuityUnpaidAmt", new object[] {
                        uid,
                        startDate,
                        endDate}, this.queryPatentAnnuityUnpaidAmtOperationCompleted, userState);
        }
        
        private void OnqueryPatentAnnuityUnpaidAmtOperationCompleted(object arg) {
            if ((this.queryPatentAnnuityUnpaidAmtCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryPatentAnnuityUnpaidAmtCompleted(this, new queryPatentAnnuityUnpaidAmtCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryTrademarkFeeOnlineDueDate", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public FeeUnpaid[] queryTrademarkFeeOnlineDueDate([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, int pageSize, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageSizeSpecified, int pageNum, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageNumSpecified) {
            object[] results = this.Invoke("queryTrademarkFeeOnlineDueDate", new object[] {
                        uid,
                        startDate,
                        endDate,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified});
            return ((FeeUnpaid[])(results[0]));
        }
        
        /// <remarks/>
        public void queryTrademarkFeeOnlineDueDateAsync(string uid, string startDate, string endDate, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified) {
            this.queryTrademarkFeeOnlineDueDateAsync(uid, startDate, endDate, pageSize, pageSizeSpecified, pageNum, pageNumSpecified, null);
        }
        
        /// <remarks/>
        public void queryTrademarkFeeOnlineDueDateAsync(string uid, string startDate, string endDate, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified, object userState) {
            if ((this.queryTrademarkFeeOnlineDueDateOperationCompleted == null)) {
                this.queryTrademarkFeeOnlineDueDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryTrademarkFeeOnlineDueDateOperationCompleted);
            }
            this.InvokeAsync("queryTrademarkFeeOnlineDueDate", new object[] {
                        uid,
                        startDate,
                        endDate,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified}, this.queryTrademarkFeeOnlineDueDateOperationCompleted, userState);
        }
        
        private void OnqueryTrademarkFeeOnlineDueDateOperationCompleted(object arg) {
            if ((this.queryTrademarkFeeOnlineDueDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryTrademarkFeeOnlineDueDateCompleted(this, new queryTrademarkFeeOnlineDueDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryPatentAnnuityPaidAmt", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryPatentAnnuityPaidAmt([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out long @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryPatentAnnuityPaidAmt", new object[] {
                        uid,
                        startDate,
                        endDate});
            @return = ((long)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryPatentAnnuityPaidAmtAsync(string uid, string startDate, string endDate) {
            this.queryPatentAnnuityPaidAmtAsync(uid, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryPatentAnnuityPaidAmtAsync(string uid, string startDate, string endDate, object userState) {
            if ((this.queryPatentAnnuityPaidAmtOperationCompleted == null)) {
                this.queryPatentAnnuityPaidAmtOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryPatentAnnuityPaidAmtOperationCompleted);
            }
            this.InvokeAsync("queryPatentAnnuityPaidAmt", new object[] {
                        uid,
                        startDate,
                        endDate}, this.queryPatentAnnuityPaidAmtOperationCompleted, userState);
        }
        
        private void OnqueryPatentAnnuityPaidAmtOperationCompleted(object arg) {
            if ((this.queryPatentAnnuityPaidAmtCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryPatentAnnuityPaidAmtCompleted(this, new queryPatentAnnuityPaidAmtCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryTrademarkRegistrationFeePaid", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public FeePaid[] queryTrademarkRegistrationFeePaid([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, int pageSize, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageSizeSpecified, int pageNum, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageNumSpecified) {
            object[] results = this.Invoke("queryTrademarkRegistrationFeePaid", new object[] {
                        uid,
                        startDate,
                        endDate,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified});
            return ((FeePaid[])(results[0]));
        }
        
        /// <remarks/>
        public void queryTrademarkRegistrationFeePaidAsync(string uid, string startDate, string endDate, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified) {
            this.queryTrademarkRegistrationFeePaidAsync(uid, startDate, endDate, pageSize, pageSizeSpecified, pageNum, pageNumSpecified, null);
        }
        
        /// <remarks/>
        public void queryTrademarkRegistrationFeePaidAsync(string uid, string startDate, string endDate, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified, object userState) {
            if ((this.queryTrademarkRegistrationFeePaidOperationCompleted == null)) {
                this.queryTrademarkRegistrationFeePaidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryTrademarkRegistrationFeePaidOperationCompleted);
            }
            this.InvokeAsync("queryTrademarkRegistrationFeePaid", new object[] {
                        uid,
                        startDate,
                        endDate,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified}, this.queryTrademarkRegistrationFeePaidOperationCompleted, userState);
        }
        
        private void OnqueryTrademarkRegistrationFeePaidOperationCompleted(object arg) {
            if ((this.queryTrademarkRegistrationFeePaidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryTrademarkRegistrationFeePaidCompleted(this, new queryTrademarkRegistrationFeePaidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryTrademarkRegistrationFeePaidAmt", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryTrademarkRegistrationFeePaidAmt([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out long @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryTrademarkRegistrationFeePaidAmt", new object[] {
                        uid,
                        startDate,
                        endDate});
            @return = ((long)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryTrademarkRegistrationFeePaidAmtAsync(string uid, string startDate, string endDate) {
            this.queryTrademarkRegistrationFeePaidAmtAsync(uid, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryTrademarkRegistrationFeePaidAmtAsync(string uid, string startDate, string endDate, object userState) {
            if ((this.queryTrademarkRegistrationFeePaidAmtOperationCompleted == null)) {
                this.queryTrademarkRegistrationFeePaidAmtOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryTrademarkRegistrationFeePaidAmtOperationCompleted);
            }
            this.InvokeAsync("queryTrademarkRegistrationFeePaidAmt", new object[] {
                        uid,
                        startDate,
                        endDate}, this.queryTrademarkRegistrationFeePaidAmtOperationCompleted, userState);
        }
        
        private void OnqueryTrademarkRegistrationFeePaidAmtOperationCompleted(object arg) {
            if ((this.queryTrademarkRegistrationFeePaidAmtCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryTrademarkRegistrationFeePaidAmtCompleted(this, new queryTrademarkRegistrationFeePaidAmtCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryTrademarkFeeOnlineDueDateRowCount", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryTrademarkFeeOnlineDueDateRowCount([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out int @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryTrademarkFeeOnlineDueDateRowCount", new object[] {
                        uid,
                        startDate,
                        endDate});
            @return = ((int)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryTrademarkFeeOnlineDueDateRowCountAsync(string uid, string startDate, string endDate) {
            this.queryTrademarkFeeOnlineDueDateRowCountAsync(uid, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryTrademarkFeeOnlineDueDateRowCountAsync(string uid, string startDate, string endDate, object userState) {
            if ((this.queryTrademarkFeeOnlineDueDateRowCountOperationCompleted == null)) {
                this.queryTrademarkFeeOnlineDueDateRowCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryTrademarkFeeOnlineDueDateRowCountOperationCompleted);
            }
            this.InvokeAsync("queryTrademarkFeeOnlineDueDateRowCount", new object[] {
                        uid,
                        startDate,
                        endDate}, this.queryTrademarkFeeOnlineDueDateRowCountOperationCompleted, userState);
        }
        
        private void OnqueryTrademarkFeeOnlineDueDateRowCountOperationCompleted(object arg) {
            if ((this.queryTrademarkFeeOnlineDueDateRowCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryTrademarkFeeOnlineDueDateRowCountCompleted(this, new queryTrademarkFeeOnlineDueDateRowCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryPatentFeeOnlineDueDateAmt", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryPatentFeeOnlineDueDateAmt([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out long @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryPatentFeeOnlineDueDateAmt", new object[] {
                        uid,
                        startDate,
                        endDate});
            @return = ((long)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryPatentFeeOnlineDueDateAmtAsync(string uid, string startDate, string endDate) {
            this.queryPatentFeeOnlineDueDateAmtAsync(uid, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryPatentFeeOnlineDueDateAmtAsync(string uid, string startDate, string endDate, object userState) {
            if ((this.queryPatentFeeOnlineDueDateAmtOperationCompleted == null)) {
                this.queryPatentFeeOnlineDueDateAmtOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryPatentFeeOnlineDueDateAmtOperationCompleted);
            }
            this.InvokeAsync("queryPatentFeeOnlineDueDateAmt", new object[] {
                        uid,
                        startDate,
                        endDate}, this.queryPatentFeeOnlineDueDateAmtOperationCompleted, userState);
        }
        
        private void OnqueryPatentFeeOnlineDueDateAmtOperationCompleted(object arg) {
            if ((this.queryPatentFeeOnlineDueDateAmtCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryPatentFeeOnlineDueDateAmtCompleted(this, new queryPatentFeeOnlineDueDateAmtCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryFeePaidRowCount", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryFeePaidRowCount([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string busiTp, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out int @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryFeePaidRowCount", new object[] {
                        uid,
                        busiTp,
                        startDate,
                        endDate});
            @return = ((int)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryFeePaidRowCountAsync(string uid, string busiTp, string startDate, string endDate) {
            this.queryFeePaidRowCountAsync(uid, busiTp, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryFeePaidRowCountAsync(string uid, string busiTp, string startDate, string endDate, object userState) {
            if ((this.queryFeePaidRowCountOperationCompleted == null)) {
                this.queryFeePaidRowCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryFeePaidRowCountOperationCompleted);
            }
            this.InvokeAsync("queryFeePaidRowCount", new object[] {
                        uid,
                        busiTp,
                        startDate,
                        endDate}, this.queryFeePaidRowCountOperationCompleted, userState);
        }
        
        private void OnqueryFeePaidRowCountOperationCompleted(object arg) {
            if ((this.queryFeePaidRowCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryFeePaidRowCountCompleted(this, new queryFeePaidRowCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryPatentFeeOnlineDueDateRowCount", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryPatentFeeOnlineDueDateRowCount([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out int @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryPatentFeeOnlineDueDateRowCount", new object[] {
                        uid,
                        startDate,
                        endDate});
            @return = ((int)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryPatentFeeOnlineDueDateRowCountAsync(string uid, string startDate, string endDate) {
            this.queryPatentFeeOnlineDueDateRowCountAsync(uid, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryPatentFeeOnlineDueDateRowCountAsync(string uid, string startDate, string endDate, object userState) {
            if ((this.queryPatentFeeOnlineDueDateRowCountOperationCompleted == null)) {
                this.queryPatentFeeOnlineDueDateRowCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryPatentFeeOnlineDueDateRowCountOperationCompleted);
            }
            this.InvokeAsync("queryPatentFeeOnlineDueDateRowCount", new object[] {
                        uid,
                        startDate,
                        endDate}, this.queryPatentFeeOnlineDueDateRowCountOperationCompleted, userState);
        }
        
        private void OnqueryPatentFeeOnlineDueDateRowCountOperationCompleted(object arg) {
            if ((this.queryPatentFeeOnlineDueDateRowCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryPatentFeeOnlineDueDateRowCountCompleted(this, new queryPatentFeeOnlineDueDateRowCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryFeePaid", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public FeePaid[] queryFeePaid([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string busiTp, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, int pageSize, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageSizeSpecified, int pageNum, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageNumSpecified) {
            object[] results = this.Invoke("queryFeePaid", new object[] {
                        uid,
                        busiTp,
                        startDate,
                        endDate,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified});
            return ((FeePaid[])(results[0]));
        }
        
        /// <remarks/>
        public void queryFeePaidAsync(string uid, string busiTp, string startDate, string endDate, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified) {
            this.queryFeePaidAsync(uid, busiTp, startDate, endDate, pageSize, pageSizeSpecified, pageNum, pageNumSpecified, null);
        }
        
        /// <remarks/>
        public void queryFeePaidAsync(string uid, string busiTp, string startDate, string endDate, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified, object userState) {
            if ((this.queryFeePaidOperationCompleted == null)) {
                this.queryFeePaidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryFeePaidOperationCompleted);
            }
            this.InvokeAsync("queryFeePaid", new object[] {
                        uid,
                        busiTp,
                        startDate,
                        endDate,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified}, this.queryFeePaidOperationCompleted, userState);
        }
        
        private void OnqueryFeePaidOperationCompleted(object arg) {
            if ((this.queryFeePaidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryFeePaidCompleted(this, new queryFeePaidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryPatentAnnuityPaidRowCount", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryPatentAnnuityPaidRowCount([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out int @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryPatentAnnuityPaidRowCount", new object[] {
                        uid,
                        startDate,
                        endDate});
            @return = ((int)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryPatentAnnuityPaidRowCountAsync(string uid, string startDate, string endDate) {
            this.queryPatentAnnuityPaidRowCountAsync(uid, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryPatentAnnuityPaidRowCountAsync(string uid, string startDate, string endDate, object userState) {
            if ((this.queryPatentAnnuityPaidRowCountOperationCompleted == null)) {
                this.queryPatentAnnuityPaidRowCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryPatentAnnuityPaidRowCountOperationCompleted);
            }
            this.InvokeAsync("queryPatentAnnuityPaidRowCount", new object[] {
                        uid,
                        startDate,
                        endDate}, this.queryPatentAnnuityPaidRowCountOperationCompleted, userState);
        }
        
        private void OnqueryPatentAnnuityPaidRowCountOperationCompleted(object arg) {
            if ((this.queryPatentAnnuityPaidRowCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryPatentAnnuityPaidRowCountCompleted(this, new queryPatentAnnuityPaidRowCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryPatentFeeUnpaidOnlineDueDate", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public FeeUnpaid[] queryPatentFeeUnpaidOnlineDueDate([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, int pageSize, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageSizeSpecified, int pageNum, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageNumSpecified) {
            object[] results = this.Invoke("queryPatentFeeUnpaidOnlineDueDate", new object[] {
                        uid,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified});
            return ((FeeUnpaid[])(results[0]));
        }
        
        /// <remarks/>
        public void queryPatentFeeUnpaidOnlineDueDateAsync(string uid, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified) {
            this.queryPatentFeeUnpaidOnlineDueDateAsync(uid, pageSize, pageSizeSpecified, pageNum, pageNumSpecified, null);
        }
        
        /// <remarks/>
        public void queryPatentFeeUnpaidOnlineDueDateAsync(string uid, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified, object userState) {
            if ((this.queryPatentFeeUnpaidOnlineDueDateOperationCompleted == null)) {
                this.queryPatentFeeUnpaidOnlineDueDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryPatentFeeUnpaidOnlineDueDateOperationCompleted);
            }
            this.InvokeAsync("queryPatentFeeUnpaidOnlineDueDate", new object[] {
                        uid,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified}, this.queryPatentFeeUnpaidOnlineDueDateOperationCompleted, userState);
        }
        
        private void OnqueryPatentFeeUnpaidOnlineDueDateOperationCompleted(object arg) {
            if ((this.queryPatentFeeUnpaidOnlineDueDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryPatentFeeUnpaidOnlineDueDateCompleted(this, new queryPatentFeeUnpaidOnlineDueDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryPatentAnnuityPaid", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public FeePaid[] queryPatentAnnuityPaid([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, int pageSize, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageSizeSpecified, int pageNum, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageNumSpecified) {
            object[] results = this.Invoke("queryPatentAnnuityPaid", new object[] {
                        uid,
                        startDate,
                        endDate,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified});
            return ((FeePaid[])(results[0]));
        }
        
        /// <remarks/>
        public void queryPatentAnnuityPaidAsync(string uid, string startDate, string endDate, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified) {
            this.queryPatentAnnuityPaidAsync(uid, startDate, endDate, pageSize, pageSizeSpecified, pageNum, pageNumSpecified, null);
        }
        
        /// <remarks/>
        public void queryPatentAnnuityPaidAsync(string uid, string startDate, string endDate, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified, object userState) {
            if ((this.queryPatentAnnuityPaidOperationCompleted == null)) {
                this.queryPatentAnnuityPaidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryPatentAnnuityPaidOperationCompleted);
            }
            this.InvokeAsync("queryPatentAnnuityPaid", new object[] {
                        uid,
                        startDate,
                        endDate,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified}, this.queryPatentAnnuityPaidOperationCompleted, userState);
        }
        
        private void OnqueryPatentAnnuityPaidOperationCompleted(object arg) {
            if ((this.queryPatentAnnuityPaidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryPatentAnnuityPaidCompleted(this, new queryPatentAnnuityPaidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryTrademarkRegistrationFeeUnpaid", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public TrademarkRegistrationFeeUnpaid[] queryTrademarkRegistrationFeeUnpaid([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string kind, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, int pageSize, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageSizeSpecified, int pageNum, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageNumSpecified) {
            object[] results = this.Invoke("queryTrademarkRegistrationFeeUnpaid", new object[] {
                        uid,
                        kind,
                        startDate,
                        endDate,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified});
            return ((TrademarkRegistrationFeeUnpaid[])(results[0]));
        }
        
        /// <remarks/>
        public void queryTrademarkRegistrationFeeUnpaidAsync(string uid, string kind, string startDate, string endDate, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified) {
            this.queryTrademarkRegistrationFeeUnpaidAsync(uid, kind, startDate, endDate, pageSize, pageSizeSpecified, pageNum, pageNumSpecified, null);
        }
        
        /// <remarks/>
        public void queryTrademarkRegistrationFeeUnpaidAsync(string uid, string kind, string startDate, string endDate, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified, object userState) {
            if ((this.queryTrademarkRegistrationFeeUnpaidOperationCompleted == null)) {
                this.queryTrademarkRegistrationFeeUnpaidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryTrademarkRegistrationFeeUnpaidOperationCompleted);
            }
            this.InvokeAsync("queryTrademarkRegistrationFeeUnpaid", new object[] {
                        uid,
                        kind,
                        startDate,
                        endDate,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified}, this.queryTrademarkRegistrationFeeUnpaidOperationCompleted, userState);
        }
        
        private void OnqueryTrademarkRegistrationFeeUnpaidOperationCompleted(object arg) {
            if ((this.queryTrademarkRegistrationFeeUnpaidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryTrademarkRegistrationFeeUnpaidCompleted(this, new queryTrademarkRegistrationFeeUnpaidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryTrademarkFeeUnpaidOnlineDueDate", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public FeeUnpaid[] queryTrademarkFeeUnpaidOnlineDueDate([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, int pageSize, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageSizeSpecified, int pageNum, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageNumSpecified) {
            object[] results = this.Invoke("queryTrademarkFeeUnpaidOnlineDueDate", new object[] {
                        uid,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified});
            return ((FeeUnpaid[])(results[0]));
        }
        
        /// <remarks/>
        public void queryTrademarkFeeUnpaidOnlineDueDateAsync(string uid, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified) {
            this.queryTrademarkFeeUnpaidOnlineDueDateAsync(uid, pageSize, pageSizeSpecified, pageNum, pageNumSpecified, null);
        }
        
        /// <remarks/>
        public void queryTrademarkFeeUnpaidOnlineDueDateAsync(string uid, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified, object userState) {
            if ((this.queryTrademarkFeeUnpaidOnlineDueDateOperationCompleted == null)) {
                this.queryTrademarkFeeUnpaidOnlineDueDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryTrademarkFeeUnpaidOnlineDueDateOperationCompleted);
            }
            this.InvokeAsync("queryTrademarkFeeUnpaidOnlineDueDate", new object[] {
                        uid,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified}, this.queryTrademarkFeeUnpaidOnlineDueDateOperationCompleted, userState);
        }
        
        private void OnqueryTrademarkFeeUnpaidOnlineDueDateOperationCompleted(object arg) {
            if ((this.queryTrademarkFeeUnpaidOnlineDueDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryTrademarkFeeUnpaidOnlineDueDateCompleted(this, new queryTrademarkFeeUnpaidOnlineDueDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryTrademarkFeeUnpaidRowCount", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryTrademarkFeeUnpaidRowCount([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out int @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryTrademarkFeeUnpaidRowCount", new object[] {
                        uid,
                        startDate,
                        endDate});
            @return = ((int)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryTrademarkFeeUnpaidRowCountAsync(string uid, string startDate, string endDate) {
            this.queryTrademarkFeeUnpaidRowCountAsync(uid, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryTrademarkFeeUnpaidRowCountAsync(string uid, string startDate, string endDate, object userState) {
            if ((this.queryTrademarkFeeUnpaidRowCountOperationCompleted == null)) {
                this.queryTrademarkFeeUnpaidRowCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryTrademarkFeeUnpaidRowCountOperationCompleted);
            }
            this.InvokeAsync("queryTrademarkFeeUnpaidRowCount", new object[] {
                        uid,
                        startDate,
                        endDate}, this.queryTrademarkFeeUnpaidRowCountOperationCompleted, userState);
        }
        
        private void OnqueryTrademarkFeeUnpaidRowCountOperationCompleted(object arg) {
            if ((this.queryTrademarkFeeUnpaidRowCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryTrademarkFeeUnpaidRowCountCompleted(this, new queryTrademarkFeeUnpaidRowCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryTrademarkFeeUnpaidAmt", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryTrademarkFeeUnpaidAmt([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out long @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryTrademarkFeeUnpaidAmt", new object[] {
                        uid,
                        startDate,
                        endDate});
            @return = ((long)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryTrademarkFeeUnpaidAmtAsync(string uid, string startDate, string endDate) {
            this.queryTrademarkFeeUnpaidAmtAsync(uid, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryTrademarkFeeUnpaidAmtAsync(string uid, string startDate, string endDate, object userState) {
            if ((this.queryTrademarkFeeUnpaidAmtOperationCompleted == null)) {
                this.queryTrademarkFeeUnpaidAmtOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryTrademarkFeeUnpaidAmtOperationCompleted);
            }
            this.InvokeAsync("queryTrademarkFeeUnpaidAmt", new object[] {
                        uid,
                        startDate,
                        endDate}, this.queryTrademarkFeeUnpaidAmtOperationCompleted, userState);
        }
        
        private void OnqueryTrademarkFeeUnpaidAmtOperationCompleted(object arg) {
            if ((this.queryTrademarkFeeUnpaidAmtCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryTrademarkFeeUnpaidAmtCompleted(this, new queryTrademarkFeeUnpaidAmtCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryTrademarkRegistrationFeeUnpaidAmt", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryTrademarkRegistrationFeeUnpaidAmt([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string kind, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out long @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryTrademarkRegistrationFeeUnpaidAmt", new object[] {
                        uid,
                        kind,
                        startDate,
                        endDate});
            @return = ((long)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryTrademarkRegistrationFeeUnpaidAmtAsync(string uid, string kind, string startDate, string endDate) {
            this.queryTrademarkRegistrationFeeUnpaidAmtAsync(uid, kind, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryTrademarkRegistrationFeeUnpaidAmtAsync(string uid, string kind, string startDate, string endDate, object userState) {
            if ((this.queryTrademarkRegistrationFeeUnpaidAmtOperationCompleted == null)) {
                this.queryTrademarkRegistrationFeeUnpaidAmtOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryTrademarkRegistrationFeeUnpaidAmtOperationCompleted);
            }
            this.InvokeAsync("queryTrademarkRegistrationFeeUnpaidAmt", new object[] {
                        uid,
                        kind,
                        startDate,
                        endDate}, this.queryTrademarkRegistrationFeeUnpaidAmtOperationCompleted, userState);
        }
        
        private void OnqueryTrademarkRegistrationFeeUnpaidAmtOperationCompleted(object arg) {
            if ((this.queryTrademarkRegistrationFeeUnpaidAmtCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryTrademarkRegistrationFeeUnpaidAmtCompleted(this, new queryTrademarkRegistrationFeeUnpaidAmtCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryTrademarkFeeUnpaid", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public FeeUnpaid[] queryTrademarkFeeUnpaid([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, int pageSize, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageSizeSpecified, int pageNum, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageNumSpecified) {
            object[] results = this.Invoke("queryTrademarkFeeUnpaid", new object[] {
                        uid,
                        startDate,
                        endDate,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified});
            return ((FeeUnpaid[])(results[0]));
        }
        
        /// <remarks/>
        public void queryTrademarkFeeUnpaidAsync(string uid, string startDate, string endDate, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified) {
            this.queryTrademarkFeeUnpaidAsync(uid, startDate, endDate, pageSize, pageSizeSpecified, pageNum, pageNumSpecified, null);
        }
        
        /// <remarks/>
        public void queryTrademarkFeeUnpaidAsync(string uid, string startDate, string endDate, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified, object userState) {
            if ((this.queryTrademarkFeeUnpaidOperationCompleted == null)) {
                this.queryTrademarkFeeUnpaidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryTrademarkFeeUnpaidOperationCompleted);
            }
            this.InvokeAsync("queryTrademarkFeeUnpaid", new object[] {
                        uid,
                        startDate,
                        endDate,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified}, this.queryTrademarkFeeUnpaidOperationCompleted, userState);
        }
        
        private void OnqueryTrademarkFeeUnpaidOperationCompleted(object arg) {
            if ((this.queryTrademarkFeeUnpaidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryTrademarkFeeUnpaidCompleted(this, new queryTrademarkFeeUnpaidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryPatentFeeOnlineDueDate", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public FeeUnpaid[] queryPatentFeeOnlineDueDate([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, int pageSize, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageSizeSpecified, int pageNum, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageNumSpecified) {
            object[] results = this.Invoke("queryPatentFeeOnlineDueDate", new object[] {
                        uid,
                        startDate,
                        endDate,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified});
            return ((FeeUnpaid[])(results[0]));
        }
        
        /// <remarks/>
        public void queryPatentFeeOnlineDueDateAsync(string uid, string startDate, string endDate, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified) {
            this.queryPatentFeeOnlineDueDateAsync(uid, startDate, endDate, pageSize, pageSizeSpecified, pageNum, pageNumSpecified, null);
        }
        
        /// <remarks/>
        public void queryPatentFeeOnlineDueDateAsync(string uid, string startDate, string endDate, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified, object userState) {
            if ((this.queryPatentFeeOnlineDueDateOperationCompleted == null)) {
                this.queryPatentFeeOnlineDueDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryPatentFeeOnlineDueDateOperationCompleted);
            }
            this.InvokeAsync("queryPatentFeeOnlineDueDate", new object[] {
                        uid,
                        startDate,
                        endDate,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified}, this.queryPatentFeeOnlineDueDateOperationCompleted, userState);
        }
        
        private void OnqueryPatentFeeOnlineDueDateOperationCompleted(object arg) {
            if ((this.queryPatentFeeOnlineDueDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryPatentFeeOnlineDueDateCompleted(this, new queryPatentFeeOnlineDueDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryPatentAnnuityUnpaid", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public PatentAnnuityUnpaid[] queryPatentAnnuityUnpaid([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, int pageSize, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageSizeSpecified, int pageNum, [System.Xml.Serialization.XmlIgnoreAttribute()] bool pageNumSpecified) {
            object[] results = this.Invoke("queryPatentAnnuityUnpaid", new object[] {
                        uid,
                        startDate,
                        endDate,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified});
            return ((PatentAnnuityUnpaid[])(results[0]));
        }
        
        /// <remarks/>
        public void queryPatentAnnuityUnpaidAsync(string uid, string startDate, string endDate, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified) {
            this.queryPatentAnnuityUnpaidAsync(uid, startDate, endDate, pageSize, pageSizeSpecified, pageNum, pageNumSpecified, null);
        }
        
        /// <remarks/>
        public void queryPatentAnnuityUnpaidAsync(string uid, string startDate, string endDate, int pageSize, bool pageSizeSpecified, int pageNum, bool pageNumSpecified, object userState) {
            if ((this.queryPatentAnnuityUnpaidOperationCompleted == null)) {
                this.queryPatentAnnuityUnpaidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryPatentAnnuityUnpaidOperationCompleted);
            }
            this.InvokeAsync("queryPatentAnnuityUnpaid", new object[] {
                        uid,
                        startDate,
                        endDate,
                        pageSize,
                        pageSizeSpecified,
                        pageNum,
                        pageNumSpecified}, this.queryPatentAnnuityUnpaidOperationCompleted, userState);
        }
        
        private void OnqueryPatentAnnuityUnpaidOperationCompleted(object arg) {
            if ((this.queryPatentAnnuityUnpaidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryPatentAnnuityUnpaidCompleted(this, new queryPatentAnnuityUnpaidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryPatentAnnuityUnpaidRowCount", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryPatentAnnuityUnpaidRowCount([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out int @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryPatentAnnuityUnpaidRowCount", new object[] {
                        uid,
                        startDate,
                        endDate});
            @return = ((int)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryPatentAnnuityUnpaidRowCountAsync(string uid, string startDate, string endDate) {
            this.queryPatentAnnuityUnpaidRowCountAsync(uid, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryPatentAnnuityUnpaidRowCountAsync(string uid, string startDate, string endDate, object userState) {
            if ((this.queryPatentAnnuityUnpaidRowCountOperationCompleted == null)) {
                this.queryPatentAnnuityUnpaidRowCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryPatentAnnuityUnpaidRowCountOperationCompleted);
            }
            this.InvokeAsync("queryPatentAnnuityUnpaidRowCount", new object[] {
                        uid,
                        startDate,
                        endDate}, this.queryPatentAnnuityUnpaidRowCountOperationCompleted, userState);
        }
        
        private void OnqueryPatentAnnuityUnpaidRowCountOperationCompleted(object arg) {
            if ((this.queryPatentAnnuityUnpaidRowCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryPatentAnnuityUnpaidRowCountCompleted(this, new queryPatentAnnuityUnpaidRowCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryPatentFeeUnpaidAmt", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryPatentFeeUnpaidAmt([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out long @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryPatentFeeUnpaidAmt", new object[] {
                        uid,
                        startDate,
                        endDate});
            @return = ((long)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryPatentFeeUnpaidAmtAsync(string uid, string startDate, string endDate) {
            this.queryPatentFeeUnpaidAmtAsync(uid, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryPatentFeeUnpaidAmtAsync(string uid, string startDate, string endDate, object userState) {
            if ((this.queryPatentFeeUnpaidAmtOperationCompleted == null)) {
                this.queryPatentFeeUnpaidAmtOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryPatentFeeUnpaidAmtOperationCompleted);
            }
            this.InvokeAsync("queryPatentFeeUnpaidAmt", new object[] {
                        uid,
                        startDate,
                        endDate}, this.queryPatentFeeUnpaidAmtOperationCompleted, userState);
        }
        
        private void OnqueryPatentFeeUnpaidAmtOperationCompleted(object arg) {
            if ((this.queryPatentFeeUnpaidAmtCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryPatentFeeUnpaidAmtCompleted(this, new queryPatentFeeUnpaidAmtCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryPatentFeeUnpaidRowCount", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryPatentFeeUnpaidRowCount([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out int @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryPatentFeeUnpaidRowCount", new object[] {
                        uid,
                        startDate,
                        endDate});
            @return = ((int)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryPatentFeeUnpaidRowCountAsync(string uid, string startDate, string endDate) {
            this.queryPatentFeeUnpaidRowCountAsync(uid, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryPatentFeeUnpaidRowCountAsync(string uid, string startDate, string endDate, object userState) {
            if ((this.queryPatentFeeUnpaidRowCountOperationCompleted == null)) {
                this.queryPatentFeeUnpaidRowCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryPatentFeeUnpaidRowCountOperationCompleted);
            }
            this.InvokeAsync("queryPatentFeeUnpaidRowCount", new object[] {
                        uid,
                        startDate,
                        endDate}, this.queryPatentFeeUnpaidRowCountOperationCompleted, userState);
        }
        
        private void OnqueryPatentFeeUnpaidRowCountOperationCompleted(object arg) {
            if ((this.queryPatentFeeUnpaidRowCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryPatentFeeUnpaidRowCountCompleted(this, new queryPatentFeeUnpaidRowCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryTrademarkFeeOnlineDueDateAmt", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryTrademarkFeeOnlineDueDateAmt([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out long @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryTrademarkFeeOnlineDueDateAmt", new object[] {
                        uid,
                        startDate,
                        endDate});
            @return = ((long)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryTrademarkFeeOnlineDueDateAmtAsync(string uid, string startDate, string endDate) {
            this.queryTrademarkFeeOnlineDueDateAmtAsync(uid, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryTrademarkFeeOnlineDueDateAmtAsync(string uid, string startDate, string endDate, object userState) {
            if ((this.queryTrademarkFeeOnlineDueDateAmtOperationCompleted == null)) {
                this.queryTrademarkFeeOnlineDueDateAmtOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryTrademarkFeeOnlineDueDateAmtOperationCompleted);
            }
            this.InvokeAsync("queryTrademarkFeeOnlineDueDateAmt", new object[] {
                        uid,
                        startDate,
                        endDate}, this.queryTrademarkFeeOnlineDueDateAmtOperationCompleted, userState);
        }
        
        private void OnqueryTrademarkFeeOnlineDueDateAmtOperationCompleted(object arg) {
            if ((this.queryTrademarkFeeOnlineDueDateAmtCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryTrademarkFeeOnlineDueDateAmtCompleted(this, new queryTrademarkFeeOnlineDueDateAmtCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryFeePaidAmt", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryFeePaidAmt([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string busiTp, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out long @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryFeePaidAmt", new object[] {
                        uid,
                        busiTp,
                        startDate,
                        endDate});
            @return = ((long)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryFeePaidAmtAsync(string uid, string busiTp, string startDate, string endDate) {
            this.queryFeePaidAmtAsync(uid, busiTp, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryFeePaidAmtAsync(string uid, string busiTp, string startDate, string endDate, object userState) {
            if ((this.queryFeePaidAmtOperationCompleted == null)) {
                this.queryFeePaidAmtOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryFeePaidAmtOperationCompleted);
            }
            this.InvokeAsync("queryFeePaidAmt", new object[] {
                        uid,
                        busiTp,
                        startDate,
                        endDate}, this.queryFeePaidAmtOperationCompleted, userState);
        }
        
        private void OnqueryFeePaidAmtOperationCompleted(object arg) {
            if ((this.queryFeePaidAmtCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryFeePaidAmtCompleted(this, new queryFeePaidAmtCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryTrademarkFeeUnpaidOnlineDueDateRowCount", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryTrademarkFeeUnpaidOnlineDueDateRowCount([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out int @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryTrademarkFeeUnpaidOnlineDueDateRowCount", new object[] {
                        uid,
                        startDate,
                        endDate});
            @return = ((int)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryTrademarkFeeUnpaidOnlineDueDateRowCountAsync(string uid, string startDate, string endDate) {
            this.queryTrademarkFeeUnpaidOnlineDueDateRowCountAsync(uid, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryTrademarkFeeUnpaidOnlineDueDateRowCountAsync(string uid, string startDate, string endDate, object userState) {
            if ((this.queryTrademarkFeeUnpaidOnlineDueDateRowCountOperationCompleted == null)) {
                this.queryTrademarkFeeUnpaidOnlineDueDateRowCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryTrademarkFeeUnpaidOnlineDueDateRowCountOperationCompleted);
            }
            this.InvokeAsync("queryTrademarkFeeUnpaidOnlineDueDateRowCount", new object[] {
                        uid,
                        startDate,
                        endDate}, this.queryTrademarkFeeUnpaidOnlineDueDateRowCountOperationCompleted, userState);
        }
        
        private void OnqueryTrademarkFeeUnpaidOnlineDueDateRowCountOperationCompleted(object arg) {
            if ((this.queryTrademarkFeeUnpaidOnlineDueDateRowCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryTrademarkFeeUnpaidOnlineDueDateRowCountCompleted(this, new queryTrademarkFeeUnpaidOnlineDueDateRowCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:queryTrademarkRegistrationFeeUnpaidRowCount", RequestNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", ResponseNamespace="http://syvebex.gov.tw/S045FeeService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void queryTrademarkRegistrationFeeUnpaidRowCount([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string kind, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string startDate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string endDate, out int @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("queryTrademarkRegistrationFeeUnpaidRowCount", new object[] {
                        uid,
                        kind,
                        startDate,
                        endDate});
            @return = ((int)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        /// <remarks/>
        public void queryTrademarkRegistrationFeeUnpaidRowCountAsync(string uid, string kind, string startDate, string endDate) {
            this.queryTrademarkRegistrationFeeUnpaidRowCountAsync(uid, kind, startDate, endDate, null);
        }
        
        /// <remarks/>
        public void queryTrademarkRegistrationFeeUnpaidRowCountAsync(string uid, string kind, string startDate, string endDate, object userState) {
            if ((this.queryTrademarkRegistrationFeeUnpaidRowCountOperationCompleted == null)) {
                this.queryTrademarkRegistrationFeeUnpaidRowCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryTrademarkRegistrationFeeUnpaidRowCountOperationCompleted);
            }
            this.InvokeAsync("queryTrademarkRegistrationFeeUnpaidRowCount", new object[] {
                        uid,
                        kind,
                        startDate,
                        endDate}, this.queryTrademarkRegistrationFeeUnpaidRowCountOperationCompleted, userState);
        }
        
        private void OnqueryTrademarkRegistrationFeeUnpaidRowCountOperationCompleted(object arg) {
            if ((this.queryTrademarkRegistrationFeeUnpaidRowCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryTrademarkRegistrationFeeUnpaidRowCountCompleted(this, new queryTrademarkRegistrationFeeUnpaidRowCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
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
