namespace Fees.S080FeeServices {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    // The client class of the S080 fee-payment service, whose data types are in S080FeeServices.cs: the
    // selected fees of a user (getSelectedFee), a bill for eATM (doEATM) or for a credit card on the card
    // payment page (doFeePay, whose BillMsg carries the page's KEY), and a bill's payment result (doEATMReceiver).
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="S080FeeServiceSOAP11Binding", Namespace="http://ws.s080.syvebex")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DomainObject))]
    public partial class S080FeeService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback doEATMOperationCompleted;
        
        private System.Threading.SendOrPostCallback doEATMReceiverOperationCompleted;
        
        private System.Threading.SendOrPostCallback doFeePayOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSelectedFeeOperationCompleted;
        
        /// <remarks/>
        public S080FeeService() {
            this.Url = global::Fees.Properties.Settings.Default.Fees_S080FeeServices_S080FeeService;
        }
        
        /// <remarks/>
        public event doEATMCompletedEventHandler doEATMCompleted;
        
        /// <remarks/>
        public event doEATMReceiverCompletedEventHandler doEATMReceiverCompleted;
        
        /// <remarks/>
        public event doFeePayCompletedEventHandler doFeePayCompleted;
        
        /// <remarks/>
        public event getSelectedFeeCompletedEventHandler getSelectedFeeCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:doEATM", RequestNamespace="http://ws.s080.syvebex", ResponseNamespace="http://ws.s080.syvebex", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public BillMsg doEATM([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute("receivableFeeIds")] int[] receivableFeeIds) {
            object[] results = this.Invoke("doEATM", new object[] {
                        uid,
                        receivableFeeIds});
            return ((BillMsg)(results[0]));
        }
        
        /// <remarks/>
        public void doEATMAsync(string uid, int[] receivableFeeIds) {
            this.doEATMAsync(uid, receivableFeeIds, null);
        }
        
        /// <remarks/>
        public void doEATMAsync(string uid, int[] receivableFeeIds, object userState) {
            if ((this.doEATMOperationCompleted == null)) {
                this.doEATMOperationCompleted = new System.Threading.SendOrPostCallback(this.OndoEATMOperationCompleted);
            }
            this.InvokeAsync("doEATM", new object[] {
                        uid,
                        receivableFeeIds}, this.doEATMOperationCompleted, userState);
        }
        
        private void OndoEATMOperationCompleted(object arg) {
            if ((this.doEATMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.doEATMCompleted(this, new doEATMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:doEATMReceiver", RequestNamespace="http://ws.s080.syvebex", ResponseNamespace="http://ws.s080.syvebex", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public BillMsg doEATMReceiver([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string billNo) {
            object[] results = this.Invoke("doEATMReceiver", new object[] {
                        billNo});
            return ((BillMsg)(results[0]));
        }
        
        /// <remarks/>
        public void doEATMReceiverAsync(string billNo) {
            this.doEATMReceiverAsync(billNo, null);
        }
        
        /// <remarks/>
        public void doEATMReceiverAsync(string billNo, object userState) {
            if ((this.doEATMReceiverOperationCompleted == null)) {
                this.doEATMReceiverOperationCompleted = new System.Threading.SendOrPostCallback(this.OndoEATMReceiverOperationCompleted);
            }
            this.InvokeAsync("doEATMReceiver", new object[] {
                        billNo}, this.doEATMReceiverOperationCompleted, userState);
        }
        
        private void OndoEATMReceiverOperationCompleted(object arg) {
            if ((this.doEATMReceiverCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.doEATMReceiverCompleted(this, new doEATMReceiverCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:doFeePay", RequestNamespace="http://ws.s080.syvebex", ResponseNamespace="http://ws.s080.syvebex", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public BillMsg doFeePay([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid, [System.Xml.Serialization.XmlElementAttribute("receivableFeeIds")] int[] receivableFeeIds) {
            object[] results = this.Invoke("doFeePay", new object[] {
                        uid,
                        receivableFeeIds});
            return ((BillMsg)(results[0]));
        }
        
        /// <remarks/>
        public void doFeePayAsync(string uid, int[] receivableFeeIds) {
            this.doFeePayAsync(uid, receivableFeeIds, null);
        }
        
        /// <remarks/>
        public void doFeePayAsync(string uid, int[] receivableFeeIds, object userState) {
            if ((this.doFeePayOperationCompleted == null)) {
                this.doFeePayOperationCompleted = new System.Threading.SendOrPostCallback(this.OndoFeePayOperationCompleted);
            }
            this.InvokeAsync("doFeePay", new object[] {
                        uid,
                        receivableFeeIds}, this.doFeePayOperationCompleted, userState);
        }
        
        private void OndoFeePayOperationCompleted(object arg) {
            if ((this.doFeePayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.doFeePayCompleted(this, new doFeePayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:getSelectedFee", RequestNamespace="http://ws.s080.syvebex", ResponseNamespace="http://ws.s080.syvebex", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Fee[] getSelectedFee([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string uid) {
            object[] results = this.Invoke("getSelectedFee", new object[] {
                        uid});
            return ((Fee[])(results[0]));
        }
        
        /// <remarks/>
        public void getSelectedFeeAsync(string uid) {
            this.getSelectedFeeAsync(uid, null);
        }
        
        /// <remarks/>
        public void getSelectedFeeAsync(string uid, object userState) {
            if ((this.getSelectedFeeOperationCompleted == null)) {
                this.getSelectedFeeOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSelectedFeeOperationCompleted);
            }
            this.InvokeAsync("getSelectedFee", new object[] {
                        uid}, this.getSelectedFeeOperationCompleted, userState);
        }
        
        private void OngetSelectedFeeOperationCompleted(object arg) {
            if ((this.getSelectedFeeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSelectedFeeCompleted(this, new getSelectedFeeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BillMsg))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BillFee))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.domain.s080.syvebex.braravio.com/xsd")]
    public partial class DomainObject {
        
        private string operationField;
        
        private TypeDesc typeDescField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public string operation {
            get {
                return this.operationField;
            }
            set {
                this.operationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public TypeDesc typeDesc {
            get {
                return this.typeDescField;
            }
            set {
                this.typeDescField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.domain.s080.syvebex.braravio.com/xsd")]
    public partial class BillMsg : DomainObject {
        
        private BillFee[] billFeesField;
        
        private string billNoField;
        
        private string keyField;
        
        private string msgField;
        
        private System.Nullable<int> payAmountField;
        
        private bool payAmountFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("billFees", IsNullable=true, Order=0)]
        public BillFee[] billFees {
            get {
                return this.billFeesField;
            }
            set {
                this.billFeesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("billNo", IsNullable=true, Order=1)]
        public string billNo {
            get {
                return this.billNoField;
            }
            set {
                this.billNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("key", IsNullable=true, Order=2)]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("msg", IsNullable=true, Order=3)]
        public string msg {
            get {
                return this.msgField;
            }
            set {
                this.msgField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("payAmount", IsNullable=true, Order=4)]
        public System.Nullable<int> payAmount {
            get {
                return this.payAmountField;
            }
            set {
                this.payAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool payAmountSpecified {
            get {
                return this.payAmountFieldSpecified;
            }
            set {
                this.payAmountFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void doEATMCompletedEventHandler(object sender, doEATMCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void doEATMReceiverCompletedEventHandler(object sender, doEATMReceiverCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void doFeePayCompletedEventHandler(object sender, doFeePayCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void getSelectedFeeCompletedEventHandler(object sender, getSelectedFeeCompletedEventArgs e);
}
