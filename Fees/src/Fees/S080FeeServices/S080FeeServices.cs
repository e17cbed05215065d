namespace Fees.S080FeeServices {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.domain.s080.syvebex.braravio.com/xsd")]
    public class BillFee : DomainObject {
        
        private System.Nullable<int> beginYearField;
        
        private bool beginYearFieldSpecified;
        
        private System.Nullable<int> billFeeIdField;
        
        private bool billFeeIdFieldSpecified;
        
        private System.Nullable<int> billIdField;
        
        private bool billIdFieldSpecified;
        
        private System.Nullable<int> endYearField;
        
        private bool endYearFieldSpecified;
        
        private System.Nullable<int> feeAmountField;
        
        private bool feeAmountFieldSpecified;
        
        private string onlineExpireDateField;
        
        private string operation1Field;
        
        private System.Nullable<int> payAmountField;
        
        private bool payAmountFieldSpecified;
        
        private string periodField;
        
        private System.Nullable<int> receivableFeeIdField;
        
        private bool receivableFeeIdFieldSpecified;
        
        private string reducableField;
        
        private System.Nullable<int> reduceAmountField;
        
        private bool reduceAmountFieldSpecified;
        
        private TypeDesc typeDesc1Field;
        
        private System.Nullable<int> yearsField;
        
        private bool yearsFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=0)]
        public System.Nullable<int> beginYear {
            get {
                return this.beginYearField;
            }
            set {
                this.beginYearField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool beginYearSpecified {
            get {
                return this.beginYearFieldSpecified;
            }
            set {
                this.beginYearFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public System.Nullable<int> billFeeId {
            get {
                return this.billFeeIdField;
            }
            set {
                this.billFeeIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool billFeeIdSpecified {
            get {
                return this.billFeeIdFieldSpecified;
            }
            set {
                this.billFeeIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=2)]
        public System.Nullable<int> billId {
            get {
                return this.billIdField;
            }
            set {
                this.billIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool billIdSpecified {
            get {
                return this.billIdFieldSpecified;
            }
            set {
                this.billIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=3)]
        public System.Nullable<int> endYear {
            get {
                return this.endYearField;
            }
            set {
                this.endYearField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endYearSpecified {
            get {
                return this.endYearFieldSpecified;
            }
            set {
                this.endYearFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=4)]
        public System.Nullable<int> feeAmount {
            get {
                return this.feeAmountField;
            }
            set {
                this.feeAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool feeAmountSpecified {
            get {
                return this.feeAmountFieldSpecified;
            }
            set {
                this.feeAmountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=5)]
        public string onlineExpireDate {
            get {
                return this.onlineExpireDateField;
            }
            set {
                this.onlineExpireDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("operation", IsNullable=true, Order=6)]
        public string operation1 {
            get {
                return this.operation1Field;
            }
            set {
                this.operation1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=7)]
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=8)]
        public string period {
            get {
                return this.periodField;
            }
            set {
                this.periodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=9)]
        public System.Nullable<int> receivableFeeId {
            get {
                return this.receivableFeeIdField;
            }
            set {
                this.receivableFeeIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool receivableFeeIdSpecified {
            get {
                return this.receivableFeeIdFieldSpecified;
            }
            set {
                this.receivableFeeIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=10)]
        public string reducable {
            get {
                return this.reducableField;
            }
            set {
                this.reducableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=11)]
        public System.Nullable<int> reduceAmount {
            get {
                return this.reduceAmountField;
            }
            set {
                this.reduceAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reduceAmountSpecified {
            get {
                return this.reduceAmountFieldSpecified;
            }
            set {
                this.reduceAmountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("typeDesc", IsNullable=true, Order=12)]
        public TypeDesc typeDesc1 {
            get {
                return this.typeDesc1Field;
            }
            set {
                this.typeDesc1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=13)]
        public System.Nullable<int> years {
            get {
                return this.yearsField;
            }
            set {
                this.yearsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yearsSpecified {
            get {
                return this.yearsFieldSpecified;
            }
            set {
                this.yearsFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://description.axis.apache.org/xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TypeDesc {
        
        private BeanPropertyDescriptor anyContentDescriptorField;
        
        private BeanPropertyDescriptor anyDescField;
        
        private FieldDesc[] fieldsField;
        
        private Map propertyDescriptorMapField;
        
        private BeanPropertyDescriptor[] propertyDescriptorsField;
        
        private object xmlTypeField;

        private object[] noClassesField;

        private object[] noObjectsField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BeanPropertyDescriptor anyContentDescriptor {
            get {
                return this.anyContentDescriptorField;
            }
            set {
                this.anyContentDescriptorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BeanPropertyDescriptor anyDesc {
            get {
                return this.anyDescField;
            }
            set {
                this.anyDescField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("fields", IsNullable=true)]
        public FieldDesc[] fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Map propertyDescriptorMap {
            get {
                return this.propertyDescriptorMapField;
            }
            set {
                this.propertyDescriptorMapField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("propertyDescriptors", IsNullable=true)]
        public BeanPropertyDescriptor[] propertyDescriptors {
            get {
                return this.propertyDescriptorsField;
            }
            set {
                this.propertyDescriptorsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public object xmlType {
            get {
                return this.xmlTypeField;
            }
            set {
                this.xmlTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("noClasses", IsNullable=true)]
        public object[] noClasses {
            get {
                return this.noClassesField;
            }
            set {
                this.noClassesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("noObjects", IsNullable=true)]
        public object[] noObjects {
            get {
                return this.noObjectsField;
            }
            set {
                this.noObjectsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://utils.axis.apache.org/xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BeanPropertyDescriptor {
        
        private object actualTypeField;
        
        private bool arrayField;
        
        private bool arrayFieldSpecified;
        
        private bool indexedField;
        
        private bool indexedFieldSpecified;
        
        private bool indexedOrArrayField;
        
        private bool indexedOrArrayFieldSpecified;
        
        private string nameField;
        
        private bool readableField;
        
        private bool readableFieldSpecified;
        
        private object typeField;
        
        private bool writeableField;
        
        private bool writeableFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public object actualType {
            get {
                return this.actualTypeField;
            }
            set {
                this.actualTypeField = value;
            }
        }
        
        /// <remarks/>
        public bool array {
            get {
                return this.arrayField;
            }
            set {
                this.arrayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool arraySpecified {
            get {
                return this.arrayFieldSpecified;
            }
            set {
                this.arrayFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool indexed {
            get {
                return this.indexedField;
            }
            set {
                this.indexedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indexedSpecified {
            get {
                return this.indexedFieldSpecified;
            }
            set {
                this.indexedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool indexedOrArray {
            get {
                return this.indexedOrArrayField;
            }
            set {
                this.indexedOrArrayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indexedOrArraySpecified {
            get {
                return this.indexedOrArrayFieldSpecified;
            }
            set {
                this.indexedOrArrayFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public bool readable {
            get {
                return this.readableField;
            }
            set {
                this.readableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool readableSpecified {
            get {
                return this.readableFieldSpecified;
            }
            set {
                this.readableFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public object type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public bool writeable {
            get {
                return this.writeableField;
            }
            set {
                this.writeableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool writeableSpecified {
            get {
                return this.writeableFieldSpecified;
            }
            set {
                this.writeableFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://util.java/xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Map {
        
        private bool emptyField;
        
        private bool emptyFieldSpecified;
        
        /// <remarks/>
        public bool empty {
            get {
                return this.emptyField;
            }
            set {
                this.emptyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool emptySpecified {
            get {
                return this.emptyFieldSpecified;
            }
            set {
                this.emptyFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://description.axis.apache.org/xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FieldDesc {
        
        private bool elementField;
        
        private bool elementFieldSpecified;
        
        private string fieldNameField;
        
        private bool indexedField;
        
        private bool indexedFieldSpecified;
        
        private object javaTypeField;
        
        private bool minOccursIs0Field;
        
        private bool minOccursIs0FieldSpecified;
        
        private bool minOccursZeroField;
        
        private bool minOccursZeroFieldSpecified;
        
        private object xmlNameField;
        
        private object xmlTypeField;
        
        /// <remarks/>
        public bool element {
            get {
                return this.elementField;
            }
            set {
                this.elementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool elementSpecified {
            get {
                return this.elementFieldSpecified;
            }
            set {
                this.elementFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fieldName {
            get {
                return this.fieldNameField;
            }
            set {
                this.fieldNameField = value;
            }
        }
        
        /// <remarks/>
        public bool indexed {
            get {
                return this.indexedField;
            }
            set {
                this.indexedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indexedSpecified {
            get {
                return this.indexedFieldSpecified;
            }
            set {
                this.indexedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public object javaType {
            get {
                return this.javaTypeField;
            }
            set {
                this.javaTypeField = value;
            }
        }
        
        /// <remarks/>
        public bool minOccursIs0 {
            get {
                return this.minOccursIs0Field;
            }
            set {
                this.minOccursIs0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minOccursIs0Specified {
            get {
                return this.minOccursIs0FieldSpecified;
            }
            set {
                this.minOccursIs0FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool minOccursZero {
            get {
                return this.minOccursZeroField;
            }
            set {
                this.minOccursZeroField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minOccursZeroSpecified {
            get {
                return this.minOccursZeroFieldSpecified;
            }
            set {
                this.minOccursZeroFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public object xmlName {
            get {
                return this.xmlNameField;
            }
            set {
                this.xmlNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public object xmlType {
            get {
                return this.xmlTypeField;
            }
            set {
                this.xmlTypeField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.domain.ws.s080.syvebex/xsd")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Fee {
        
        private string agentCaseNoField;
        
        private string applyDateField;
        
        private string applyerNameField;
        
        private string assigneeNameField;
        
        private string caseNameField;
        
        private string caseNoField;
        
        private string feeTypeField;
        
        private string onlineTypeField;
        
        private System.Nullable<int> receivableAmountField;
        
        private bool receivableAmountFieldSpecified;
        
        private System.Nullable<int> receivableBalanceField;
        
        private bool receivableBalanceFieldSpecified;
        
        private System.Nullable<int> receivableFeeIdField;
        
        private bool receivableFeeIdFieldSpecified;
        
        private string receiveDocumentNoField;
        
        private TypeDesc typeDescField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string agentCaseNo {
            get {
                return this.agentCaseNoField;
            }
            set {
                this.agentCaseNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string applyDate {
            get {
                return this.applyDateField;
            }
            set {
                this.applyDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string applyerName {
            get {
                return this.applyerNameField;
            }
            set {
                this.applyerNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string assigneeName {
            get {
                return this.assigneeNameField;
            }
            set {
                this.assigneeNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string caseName {
            get {
                return this.caseNameField;
            }
            set {
                this.caseNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string caseNo {
            get {
                return this.caseNoField;
            }
            set {
                this.caseNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string feeType {
            get {
                return this.feeTypeField;
            }
            set {
                this.feeTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string onlineType {
            get {
                return this.onlineTypeField;
            }
            set {
                this.onlineTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> receivableAmount {
            get {
                return this.receivableAmountField;
            }
            set {
                this.receivableAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool receivableAmountSpecified {
            get {
                return this.receivableAmountFieldSpecified;
            }
            set {
                this.receivableAmountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> receivableBalance {
            get {
                return this.receivableBalanceField;
            }
            set {
                this.receivableBalanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool receivableBalanceSpecified {
            get {
                return this.receivableBalanceFieldSpecified;
            }
            set {
                this.receivableBalanceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> receivableFeeId {
            get {
                return this.receivableFeeIdField;
            }
            set {
                this.receivableFeeIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool receivableFeeIdSpecified {
            get {
                return this.receivableFeeIdFieldSpecified;
            }
            set {
                this.receivableFeeIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string receiveDocumentNo {
            get {
                return this.receiveDocumentNoField;
            }
            set {
                this.receiveDocumentNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public class doEATMCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal doEATMCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public BillMsg Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((BillMsg)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public class doEATMReceiverCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal doEATMReceiverCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public BillMsg Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((BillMsg)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public class doFeePayCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal doFeePayCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public BillMsg Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((BillMsg)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public class getSelectedFeeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal getSelectedFeeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public Fee[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Fee[])(this.results[0]));
            }
        }
    }
}
