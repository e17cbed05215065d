#pragma warning disable 1591

namespace DalvaTec.S045FeeService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.transience.s080.syvebex/xsd")]
    public class FeeUnpaid {
        
        private string agentCaseNoField;
        
        private string applyCaseNoField;
        
        private string applyersField;
        
        private string assigneesField;
        
        private string caseNameField;
        
        private string caseReasonNameField;
        
        private string rdcDateField;
        
        private string rdcDocIdField;
        
        private System.Nullable<int> srBalanceField;
        
        private bool srBalanceFieldSpecified;
        
        private System.Nullable<int> srFeePkField;
        
        private bool srFeePkFieldSpecified;
        
        private TypeDesc typeDescField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string agentCaseNo {
            get {
                return this.agentCaseNoField;
            }
            set {
                this.agentCaseNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string applyCaseNo {
            get {
                return this.applyCaseNoField;
            }
            set {
                this.applyCaseNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string applyers {
            get {
                return this.applyersField;
            }
            set {
                this.applyersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string assignees {
            get {
                return this.assigneesField;
            }
            set {
                this.assigneesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string caseName {
            get {
                return this.caseNameField;
            }
            set {
                this.caseNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string caseReasonName {
            get {
                return this.caseReasonNameField;
            }
            set {
                this.caseReasonNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string rdcDate {
            get {
                return this.rdcDateField;
            }
            set {
                this.rdcDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string rdcDocId {
            get {
                return this.rdcDocIdField;
            }
            set {
                this.rdcDocIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> srBalance {
            get {
                return this.srBalanceField;
            }
            set {
                this.srBalanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool srBalanceSpecified {
            get {
                return this.srBalanceFieldSpecified;
            }
            set {
                this.srBalanceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> srFeePk {
            get {
                return this.srFeePkField;
            }
            set {
                this.srFeePkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool srFeePkSpecified {
            get {
                return this.srFeePkFieldSpecified;
            }
            set {
                this.srFeePkFieldSpecified = value;
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://description.axis.apache.org/xsd")]
    public class TypeDesc {
        
        private BeanPropertyDescriptor anyContentDescriptorField;
        
        private BeanPropertyDescriptor anyDescField;
        
        private FieldDesc[] fieldsField;
        
        private Map propertyDescriptorMapField;
        
        private BeanPropertyDescriptor[] propertyDescriptorsField;
        
        private object xmlTypeField;
        
        private object[] noClassesField;
        
        private object[] noObjectsField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BeanPropertyDescriptor anyContentDescriptor {
            get {
                return this.anyContentDescriptorField;
            }
            set {
                this.anyContentDescriptorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public BeanPropertyDescriptor anyDesc {
            get {
                return this.anyDescField;
            }
            set {
                this.anyDescField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("fields", IsNullable=true)]
        public FieldDesc[] fields {
            get {
                return this.fieldsField;
            }
            set {
                this.fieldsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Map propertyDescriptorMap {
            get {
                return this.propertyDescriptorMapField;
            }
            set {
                this.propertyDescriptorMapField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("propertyDescriptors", IsNullable=true)]
        public BeanPropertyDescriptor[] propertyDescriptors {
            get {
                return this.propertyDescriptorsField;
            }
            set {
                this.propertyDescriptorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public object xmlType {
            get {
                return this.xmlTypeField;
            }
            set {
                this.xmlTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("noClasses", IsNullable=true)]
        public object[] noClasses {
            get {
                return this.noClassesField;
            }
            set {
                this.noClassesField = value;
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://utils.axis.apache.org/xsd")]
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public object actualType {
            get {
                return this.actualTypeField;
            }
            set {
                this.actualTypeField = value;
            }
        }
        
        public bool array {
            get {
                return this.arrayField;
            }
            set {
                this.arrayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool arraySpecified {
            get {
                return this.arrayFieldSpecified;
            }
            set {
                this.arrayFieldSpecified = value;
            }
        }
        
        public bool indexed {
            get {
                return this.indexedField;
            }
            set {
                this.indexedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indexedSpecified {
            get {
                return this.indexedFieldSpecified;
            }
            set {
                this.indexedFieldSpecified = value;
            }
        }
        
        public bool indexedOrArray {
            get {
                return this.indexedOrArrayField;
            }
            set {
                this.indexedOrArrayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indexedOrArraySpecified {
            get {
                return this.indexedOrArrayFieldSpecified;
            }
            set {
                this.indexedOrArrayFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public bool readable {
            get {
                return this.readableField;
            }
            set {
                this.readableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool readableSpecified {
            get {
                return this.readableFieldSpecified;
            }
            set {
                this.readableFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public object type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public bool writeable {
            get {
                return this.writeableField;
            }
            set {
                this.writeableField = value;
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://description.axis.apache.org/xsd")]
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
        
        public bool element {
            get {
                return this.elementField;
            }
            set {
                this.elementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool elementSpecified {
            get {
                return this.elementFieldSpecified;
            }
            set {
                this.elementFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fieldName {
            get {
                return this.fieldNameField;
            }
            set {
                this.fieldNameField = value;
            }
        }
        
        public bool indexed {
            get {
                return this.indexedField;
            }
            set {
                this.indexedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indexedSpecified {
            get {
                return this.indexedFieldSpecified;
            }
            set {
                this.indexedFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public object javaType {
            get {
                return this.javaTypeField;
            }
            set {
                this.javaTypeField = value;
            }
        }
        
        public bool minOccursIs0 {
            get {
                return this.minOccursIs0Field;
            }
            set {
                this.minOccursIs0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minOccursIs0Specified {
            get {
                return this.minOccursIs0FieldSpecified;
            }
            set {
                this.minOccursIs0FieldSpecified = value;
            }
        }
        
        public bool minOccursZero {
            get {
                return this.minOccursZeroField;
            }
            set {
                this.minOccursZeroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minOccursZeroSpecified {
            get {
                return this.minOccursZeroFieldSpecified;
            }
            set {
                this.minOccursZeroFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public object xmlName {
            get {
                return this.xmlNameField;
            }
            set {
                this.xmlNameField = value;
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.transience.s080.syvebex/xsd")]
    public class TrademarkRegistrationFeeUnpaid {
        
        private string agentCaseNoField;
        
        private System.Nullable<int> allRegFeeField;
        
        private bool allRegFeeFieldSpecified;
        
        private string applNoField;
        
        private string[] applicantField;
        
        private string applicantNamesField;
        
        private string[] attorneyField;
        
        private string attorneyNamesField;
        
        private System.Nullable<int> deutDoubleField;
        
        private bool deutDoubleFieldSpecified;
        
        private System.Nullable<int> deutRegFeeField;
        
        private bool deutRegFeeFieldSpecified;
        
        private string examNoField;
        
        private System.Nullable<int> firstRegFeeField;
        
        private bool firstRegFeeFieldSpecified;
        
        private string kindField;
        
        private string kindNameField;
        
        private string tmarkNameField;
        
        private TypeDesc typeDescField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string agentCaseNo {
            get {
                return this.agentCaseNoField;
            }
            set {
                this.agentCaseNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> allRegFee {
            get {
                return this.allRegFeeField;
            }
            set {
                this.allRegFeeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allRegFeeSpecified {
            get {
                return this.allRegFeeFieldSpecified;
            }
            set {
                this.allRegFeeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string applNo {
            get {
                return this.applNoField;
            }
            set {
                this.applNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("applicant", IsNullable=true)]
        public string[] applicant {
            get {
                return this.applicantField;
            }
            set {
                this.applicantField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string applicantNames {
            get {
                return this.applicantNamesField;
            }
            set {
                this.applicantNamesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("attorney", IsNullable=true)]
        public string[] attorney {
            get {
                return this.attorneyField;
            }
            set {
                this.attorneyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string attorneyNames {
            get {
                return this.attorneyNamesField;
            }
            set {
                this.attorneyNamesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> deutDouble {
            get {
                return this.deutDoubleField;
            }
            set {
                this.deutDoubleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deutDoubleSpecified {
            get {
                return this.deutDoubleFieldSpecified;
            }
            set {
                this.deutDoubleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> deutRegFee {
            get {
                return this.deutRegFeeField;
            }
            set {
                this.deutRegFeeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deutRegFeeSpecified {
            get {
                return this.deutRegFeeFieldSpecified;
            }
            set {
                this.deutRegFeeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string examNo {
            get {
                return this.examNoField;
            }
            set {
                this.examNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> firstRegFee {
            get {
                return this.firstRegFeeField;
            }
            set {
                this.firstRegFeeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool firstRegFeeSpecified {
            get {
                return this.firstRegFeeFieldSpecified;
            }
            set {
                this.firstRegFeeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string kind {
            get {
                return this.kindField;
            }
            set {
                this.kindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string kindName {
            get {
                return this.kindNameField;
            }
            set {
                this.kindNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string tmarkName {
            get {
                return this.tmarkNameField;
            }
            set {
                this.tmarkNameField = value;
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.transience.s080.syvebex/xsd")]
    public class PaymentDetail {
        
        private string bankNameField;
        
        private string chkSheetRsltField;
        
        private System.Nullable<int> fvField;
        
        private bool fvFieldSpecified;
        
        private string payToolField;
        
        private string ticketNoField;
        
        private string tradeAuthCodeField;
        
        private string tradeDateField;
        
        private TypeDesc typeDescField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string bankName {
            get {
                return this.bankNameField;
            }
            set {
                this.bankNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string chkSheetRslt {
            get {
                return this.chkSheetRsltField;
            }
            set {
                this.chkSheetRsltField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> fv {
            get {
                return this.fvField;
            }
            set {
                this.fvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fvSpecified {
            get {
                return this.fvFieldSpecified;
            }
            set {
                this.fvFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string payTool {
            get {
                return this.payToolField;
            }
            set {
                this.payToolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ticketNo {
            get {
                return this.ticketNoField;
            }
            set {
                this.ticketNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string tradeAuthCode {
            get {
                return this.tradeAuthCodeField;
            }
            set {
                this.tradeAuthCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string tradeDate {
            get {
                return this.tradeDateField;
            }
            set {
                this.tradeDateField = value;
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.transience.s080.syvebex/xsd")]
    public class ApplicantDetail {
        
        private string memberChiNameField;
        
        private string memberEngNameField;
        
        private string memberNoField;
        
        private TypeDesc typeDescField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string memberChiName {
            get {
                return this.memberChiNameField;
            }
            set {
                this.memberChiNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string memberEngName {
            get {
                return this.memberEngNameField;
            }
            set {
                this.memberEngNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string memberNo {
            get {
                return this.memberNoField;
            }
            set {
                this.memberNoField = value;
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.model.s080.syvebex/xsd")]
    public class Dt080AnnKey {
        
        private string applNoField;
        
        private TypeDesc typeDescField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string applNo {
            get {
                return this.applNoField;
            }
            set {
                this.applNoField = value;
            }
        }
        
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
}

#pragma warning restore 1591
