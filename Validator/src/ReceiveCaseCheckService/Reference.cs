namespace Validator.ReceiveCaseCheckService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.s060.model.tbhg.syvebex/xsd")]
    public class Dt060Receivecase {
        
        private string applicantField;
        
        private string applicantIdField;
        
        private string applyCaseNoField;
        
        private string applyFormNameField;
        
        private string applyFormNoField;
        
        private string attorneyField;
        
        private string attorneyIdField;
        
        private string caseNameField;
        
        private string caseReasonNameField;
        
        private string caseReasonNoField;
        
        private string caseinfoXmlField;
        
        private string chineseCheckStaffIdField;
        
        private string chineseCheckStaffNameField;
        
        private string chineseCheckTimeField;
        
        private string chineseCheckWordAmountField;
        
        private string fileNameField;
        
        private string fileSizeField;
        
        private string fileStatusField;
        
        private string flowTypeField;
        
        private string havePrintedField;
        
        private Dt060ReceivecaseKey keyObjectField;
        
        private string lackConditionField;
        
        private string lastStepField;
        
        private string lastStepStatusField;
        
        private string lastUpdateTimeField;
        
        private string manualCheckStaffIdField;
        
        private string manualCheckStaffNameField;
        
        private string manualCheckTimeField;
        
        private string pdfPageAmountField;
        
        private string printedStaffIdField;
        
        private string printedStaffNameField;
        
        private string printedTimeField;
        
        private string rdcDocIdField;
        
        private string rdcReceiveDateTimeField;
        
        private string receiveAmtField;
        
        private string receiveDateTimeField;
        
        private string receiveNoField;
        
        private string serialNoField;
        
        private string signerIdField;
        
        private string signerNameField;
        
        private System.Nullable<decimal> sysCreateSnField;

        private bool sysCreateSnFieldSpecified;

        private TypeDesc typeDescField;

        private string unrecognizedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string applicant {
            get {
                return this.applicantField;
            }
            set {
                this.applicantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string applicantId {
            get {
                return this.applicantIdField;
            }
            set {
                this.applicantIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string applyCaseNo {
            get {
                return this.applyCaseNoField;
            }
            set {
                this.applyCaseNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string applyFormName {
            get {
                return this.applyFormNameField;
            }
            set {
                this.applyFormNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string applyFormNo {
            get {
                return this.applyFormNoField;
            }
            set {
                this.applyFormNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string attorney {
            get {
                return this.attorneyField;
            }
            set {
                this.attorneyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string attorneyId {
            get {
                return this.attorneyIdField;
            }
            set {
                this.attorneyIdField = value;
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
        public string caseReasonName {
            get {
                return this.caseReasonNameField;
            }
            set {
                this.caseReasonNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string caseReasonNo {
            get {
                return this.caseReasonNoField;
            }
            set {
                this.caseReasonNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string caseinfoXml {
            get {
                return this.caseinfoXmlField;
            }
            set {
                this.caseinfoXmlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string chineseCheckStaffId {
            get {
                return this.chineseCheckStaffIdField;
            }
            set {
                this.chineseCheckStaffIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string chineseCheckStaffName {
            get {
                return this.chineseCheckStaffNameField;
            }
            set {
                this.chineseCheckStaffNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string chineseCheckTime {
            get {
                return this.chineseCheckTimeField;
            }
            set {
                this.chineseCheckTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string chineseCheckWordAmount {
            get {
                return this.chineseCheckWordAmountField;
            }
            set {
                this.chineseCheckWordAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fileStatus {
            get {
                return this.fileStatusField;
            }
            set {
                this.fileStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string flowType {
            get {
                return this.flowTypeField;
            }
            set {
                this.flowTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string havePrinted {
            get {
                return this.havePrintedField;
            }
            set {
                this.havePrintedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Dt060ReceivecaseKey keyObject {
            get {
                return this.keyObjectField;
            }
            set {
                this.keyObjectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string lackCondition {
            get {
                return this.lackConditionField;
            }
            set {
                this.lackConditionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string lastStep {
            get {
                return this.lastStepField;
            }
            set {
                this.lastStepField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string lastStepStatus {
            get {
                return this.lastStepStatusField;
            }
            set {
                this.lastStepStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string lastUpdateTime {
            get {
                return this.lastUpdateTimeField;
            }
            set {
                this.lastUpdateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string manualCheckStaffId {
            get {
                return this.manualCheckStaffIdField;
            }
            set {
                this.manualCheckStaffIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string manualCheckStaffName {
            get {
                return this.manualCheckStaffNameField;
            }
            set {
                this.manualCheckStaffNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string manualCheckTime {
            get {
                return this.manualCheckTimeField;
            }
            set {
                this.manualCheckTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pdfPageAmount {
            get {
                return this.pdfPageAmountField;
            }
            set {
                this.pdfPageAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string printedStaffId {
            get {
                return this.printedStaffIdField;
            }
            set {
                this.printedStaffIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string printedStaffName {
            get {
                return this.printedStaffNameField;
            }
            set {
                this.printedStaffNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string printedTime {
            get {
                return this.printedTimeField;
            }
            set {
                this.printedTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string rdcDocId {
            get {
                return this.rdcDocIdField;
            }
            set {
                this.rdcDocIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string rdcReceiveDateTime {
            get {
                return this.rdcReceiveDateTimeField;
            }
            set {
                this.rdcReceiveDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string receiveAmt {
            get {
                return this.receiveAmtField;
            }
            set {
                this.receiveAmtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string receiveDateTime {
            get {
                return this.receiveDateTimeField;
            }
            set {
                this.receiveDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string receiveNo {
            get {
                return this.receiveNoField;
            }
            set {
                this.receiveNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string serialNo {
            get {
                return this.serialNoField;
            }
            set {
                this.serialNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string signerId {
            get {
                return this.signerIdField;
            }
            set {
                this.signerIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string signerName {
            get {
                return this.signerNameField;
            }
            set {
                this.signerNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> sysCreateSn {
            get {
                return this.sysCreateSnField;
            }
            set {
                this.sysCreateSnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sysCreateSnSpecified {
            get {
                return this.sysCreateSnFieldSpecified;
            }
            set {
                this.sysCreateSnFieldSpecified = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string unrecognized {
            get {
                return this.unrecognizedField;
            }
            set {
                this.unrecognizedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.s060.model.tbhg.syvebex/xsd")]
    public class Dt060ReceivecaseKey {
        
        private System.Nullable<decimal> sysCreateSnField;

        private bool sysCreateSnFieldSpecified;

        private TypeDesc typeDescField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> sysCreateSn {
            get {
                return this.sysCreateSnField;
            }
            set {
                this.sysCreateSnField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sysCreateSnSpecified {
            get {
                return this.sysCreateSnFieldSpecified;
            }
            set {
                this.sysCreateSnFieldSpecified = value;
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://util.java/xsd")]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class queryReceiveCaseCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal queryReceiveCaseCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <remarks/>
        public Dt060Receivecase[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Dt060Receivecase[])(this.results[0]));
            }
        }
    }
}
