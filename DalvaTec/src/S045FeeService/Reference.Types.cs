#pragma warning disable 1591

namespace DalvaTec.S045FeeService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.model.s080.syvebex/xsd")]
    public class Dt080Ann {
        
        private string annPkField;
        
        private System.Nullable<short> annuityBegField;
        
        private bool annuityBegFieldSpecified;
        
        private System.Nullable<short> annuityBegOldField;
        
        private bool annuityBegOldFieldSpecified;
        
        private string annuityDateField;
        
        private System.Nullable<short> annuityEndField;
        
        private bool annuityEndFieldSpecified;
        
        private System.Nullable<short> annuityEndOldField;
        
        private bool annuityEndOldFieldSpecified;
        
        private string annuityStateField;
        
        private string applDateField;
        
        private string applNoField;
        
        private string attorneyIdNoField;
        
        private string attorneyNameCField;
        
        private string attorneyNameEField;
        
        private string attorneyNoField;
        
        private string billPkField;
        
        private string chargeExpirDateField;
        
        private string chargeExpirDateOldField;
        
        private string chargeExpirYearField;
        
        private string chargeExpirYearOldField;
        
        private string identityTypeField;
        
        private Dt080AnnKey keyObjectField;
        
        private string patentBDateField;
        
        private string patentClassField;
        
        private string patentEDateField;
        
        private string patentNameCField;
        
        private string patentNameEField;
        
        private string patentNoField;
        
        private string patenteeIdNoField;
        
        private string patenteeNameCField;
        
        private string patenteeNameEField;
        
        private string paymentAccountNoField;
        
        private System.Nullable<int> paymentAmountField;
        
        private bool paymentAmountFieldSpecified;
        
        private string paymentPersonIdField;
        
        private string paymentPersonNameCField;
        
        private string paymentPersonNameEField;
        
        private string reductionQualifyConfirmField;
        
        private string reductionQualifySelectField;
        
        private string reductionQualifyTallyField;
        
        private string reductionQualifyTypeField;
        
        private string srFeePkField;
        
        private TypeDesc typeDescField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string annPk {
            get {
                return this.annPkField;
            }
            set {
                this.annPkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<short> annuityBeg {
            get {
                return this.annuityBegField;
            }
            set {
                this.annuityBegField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool annuityBegSpecified {
            get {
                return this.annuityBegFieldSpecified;
            }
            set {
                this.annuityBegFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<short> annuityBegOld {
            get {
                return this.annuityBegOldField;
            }
            set {
                this.annuityBegOldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool annuityBegOldSpecified {
            get {
                return this.annuityBegOldFieldSpecified;
            }
            set {
                this.annuityBegOldFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string annuityDate {
            get {
                return this.annuityDateField;
            }
            set {
                this.annuityDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<short> annuityEnd {
            get {
                return this.annuityEndField;
            }
            set {
                this.annuityEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool annuityEndSpecified {
            get {
                return this.annuityEndFieldSpecified;
            }
            set {
                this.annuityEndFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<short> annuityEndOld {
            get {
                return this.annuityEndOldField;
            }
            set {
                this.annuityEndOldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool annuityEndOldSpecified {
            get {
                return this.annuityEndOldFieldSpecified;
            }
            set {
                this.annuityEndOldFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string annuityState {
            get {
                return this.annuityStateField;
            }
            set {
                this.annuityStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string applDate {
            get {
                return this.applDateField;
            }
            set {
                this.applDateField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string attorneyIdNo {
            get {
                return this.attorneyIdNoField;
            }
            set {
                this.attorneyIdNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string attorneyNameC {
            get {
                return this.attorneyNameCField;
            }
            set {
                this.attorneyNameCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string attorneyNameE {
            get {
                return this.attorneyNameEField;
            }
            set {
                this.attorneyNameEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string attorneyNo {
            get {
                return this.attorneyNoField;
            }
            set {
                this.attorneyNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string billPk {
            get {
                return this.billPkField;
            }
            set {
                this.billPkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string chargeExpirDate {
            get {
                return this.chargeExpirDateField;
            }
            set {
                this.chargeExpirDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string chargeExpirDateOld {
            get {
                return this.chargeExpirDateOldField;
            }
            set {
                this.chargeExpirDateOldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string chargeExpirYear {
            get {
                return this.chargeExpirYearField;
            }
            set {
                this.chargeExpirYearField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string chargeExpirYearOld {
            get {
                return this.chargeExpirYearOldField;
            }
            set {
                this.chargeExpirYearOldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string identityType {
            get {
                return this.identityTypeField;
            }
            set {
                this.identityTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Dt080AnnKey keyObject {
            get {
                return this.keyObjectField;
            }
            set {
                this.keyObjectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string patentBDate {
            get {
                return this.patentBDateField;
            }
            set {
                this.patentBDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string patentClass {
            get {
                return this.patentClassField;
            }
            set {
                this.patentClassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string patentEDate {
            get {
                return this.patentEDateField;
            }
            set {
                this.patentEDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string patentNameC {
            get {
                return this.patentNameCField;
            }
            set {
                this.patentNameCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string patentNameE {
            get {
                return this.patentNameEField;
            }
            set {
                this.patentNameEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string patentNo {
            get {
                return this.patentNoField;
            }
            set {
                this.patentNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string patenteeIdNo {
            get {
                return this.patenteeIdNoField;
            }
            set {
                this.patenteeIdNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string patenteeNameC {
            get {
                return this.patenteeNameCField;
            }
            set {
                this.patenteeNameCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string patenteeNameE {
            get {
                return this.patenteeNameEField;
            }
            set {
                this.patenteeNameEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string paymentAccountNo {
            get {
                return this.paymentAccountNoField;
            }
            set {
                this.paymentAccountNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> paymentAmount {
            get {
                return this.paymentAmountField;
            }
            set {
                this.paymentAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paymentAmountSpecified {
            get {
                return this.paymentAmountFieldSpecified;
            }
            set {
                this.paymentAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string paymentPersonId {
            get {
                return this.paymentPersonIdField;
            }
            set {
                this.paymentPersonIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string paymentPersonNameC {
            get {
                return this.paymentPersonNameCField;
            }
            set {
                this.paymentPersonNameCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string paymentPersonNameE {
            get {
                return this.paymentPersonNameEField;
            }
            set {
                this.paymentPersonNameEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string reductionQualifyConfirm {
            get {
                return this.reductionQualifyConfirmField;
            }
            set {
                this.reductionQualifyConfirmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string reductionQualifySelect {
            get {
                return this.reductionQualifySelectField;
            }
            set {
                this.reductionQualifySelectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string reductionQualifyTally {
            get {
                return this.reductionQualifyTallyField;
            }
            set {
                this.reductionQualifyTallyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string reductionQualifyType {
            get {
                return this.reductionQualifyTypeField;
            }
            set {
                this.reductionQualifyTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string srFeePk {
            get {
                return this.srFeePkField;
            }
            set {
                this.srFeePkField = value;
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
    public class PayedFeeDetail {
        
        private string agentCaseNoField;
        
        private string agentNameField;
        
        private Dt080Ann annDetailField;
        
        private ApplicantDetail[] applicantDetailField;
        
        private string applicantNameField;
        
        private string applyCaseNoField;
        
        private string beginPeriodField;
        
        private string busiTpField;
        
        private string caseNameField;
        
        private System.Nullable<int> chargeAmtField;
        
        private bool chargeAmtFieldSpecified;
        
        private System.Nullable<int> copiesField;
        
        private bool copiesFieldSpecified;
        
        private string endPeriodField;
        
        private string examNoField;
        
        private string feeTypeField;
        
        private string payDateField;
        
        private System.Nullable<int> payRecPkField;
        
        private bool payRecPkFieldSpecified;
        
        private PaymentDetail[] paymentDetailField;
        
        private string rdcDocIdField;
        
        private string receiptDateField;
        
        private string receiptNoField;
        
        private System.Nullable<int> receiptPkField;
        
        private bool receiptPkFieldSpecified;
        
        private string regNoticeDateField;
        
        private System.Nullable<int> srFeePkField;
        
        private bool srFeePkFieldSpecified;
        
        private string tmRegFeePdsField;
        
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
        public string agentName {
            get {
                return this.agentNameField;
            }
            set {
                this.agentNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Dt080Ann annDetail {
            get {
                return this.annDetailField;
            }
            set {
                this.annDetailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("applicantDetail", IsNullable=true)]
        public ApplicantDetail[] applicantDetail {
            get {
                return this.applicantDetailField;
            }
            set {
                this.applicantDetailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string applicantName {
            get {
                return this.applicantNameField;
            }
            set {
                this.applicantNameField = value;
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
        public string beginPeriod {
            get {
                return this.beginPeriodField;
            }
            set {
                this.beginPeriodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string busiTp {
            get {
                return this.busiTpField;
            }
            set {
                this.busiTpField = value;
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
        public System.Nullable<int> chargeAmt {
            get {
                return this.chargeAmtField;
            }
            set {
                this.chargeAmtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool chargeAmtSpecified {
            get {
                return this.chargeAmtFieldSpecified;
            }
            set {
                this.chargeAmtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> copies {
            get {
                return this.copiesField;
            }
            set {
                this.copiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copiesSpecified {
            get {
                return this.copiesFieldSpecified;
            }
            set {
                this.copiesFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string endPeriod {
            get {
                return this.endPeriodField;
            }
            set {
                this.endPeriodField = value;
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
        public string feeType {
            get {
                return this.feeTypeField;
            }
            set {
                this.feeTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string payDate {
            get {
                return this.payDateField;
            }
            set {
                this.payDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> payRecPk {
            get {
                return this.payRecPkField;
            }
            set {
                this.payRecPkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool payRecPkSpecified {
            get {
                return this.payRecPkFieldSpecified;
            }
            set {
                this.payRecPkFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("paymentDetail", IsNullable=true)]
        public PaymentDetail[] paymentDetail {
            get {
                return this.paymentDetailField;
            }
            set {
                this.paymentDetailField = value;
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
        public string receiptDate {
            get {
                return this.receiptDateField;
            }
            set {
                this.receiptDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string receiptNo {
            get {
                return this.receiptNoField;
            }
            set {
                this.receiptNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> receiptPk {
            get {
                return this.receiptPkField;
            }
            set {
                this.receiptPkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool receiptPkSpecified {
            get {
                return this.receiptPkFieldSpecified;
            }
            set {
                this.receiptPkFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string regNoticeDate {
            get {
                return this.regNoticeDateField;
            }
            set {
                this.regNoticeDateField = value;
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
        public string tmRegFeePds {
            get {
                return this.tmRegFeePdsField;
            }
            set {
                this.tmRegFeePdsField = value;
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
    public class PatentAnnuityUnpaid {
        
        private string agentCaseNoField;
        
        private string applDateField;
        
        private string applNoField;
        
        private string[] applicantField;
        
        private string applicantNamesField;
        
        private string[] attorneyField;
        
        private string attorneyNamesField;
        
        private string chargeExpirDateField;
        
        private string chargeExpirYearField;
        
        private string patentBDateField;
        
        private string patentEDateField;
        
        private string patentNameCField;
        
        private string patentNoticeNoField;
        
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
        public string applDate {
            get {
                return this.applDateField;
            }
            set {
                this.applDateField = value;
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
        public string chargeExpirDate {
            get {
                return this.chargeExpirDateField;
            }
            set {
                this.chargeExpirDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string chargeExpirYear {
            get {
                return this.chargeExpirYearField;
            }
            set {
                this.chargeExpirYearField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string patentBDate {
            get {
                return this.patentBDateField;
            }
            set {
                this.patentBDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string patentEDate {
            get {
                return this.patentEDateField;
            }
            set {
                this.patentEDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string patentNameC {
            get {
                return this.patentNameCField;
            }
            set {
                this.patentNameCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string patentNoticeNo {
            get {
                return this.patentNoticeNoField;
            }
            set {
                this.patentNoticeNoField = value;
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
    public class FeePaid {
        
        private string agentCaseNoField;
        
        private string applyCaseNoField;
        
        private string busiTpField;
        
        private System.Nullable<int> chargeAmtField;
        
        private bool chargeAmtFieldSpecified;
        
        private string chkSheetRsltField;
        
        private string examNoField;
        
        private string feeTypeField;
        
        private string feeTypeCodeField;
        
        private string memberChiNameField;
        
        private System.Nullable<int> payRecDetailPkField;
        
        private bool payRecDetailPkFieldSpecified;
        
        private string payToolField;
        
        private string receiptDateField;
        
        private string receiptNoField;
        
        private System.Nullable<int> receiptPkField;
        
        private bool receiptPkFieldSpecified;
        
        private System.Nullable<int> rowIdField;
        
        private bool rowIdFieldSpecified;
        
        private string ticketNoField;
        
        private string tmRegFeePdsField;
        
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
        public string busiTp {
            get {
                return this.busiTpField;
            }
            set {
                this.busiTpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> chargeAmt {
            get {
                return this.chargeAmtField;
            }
            set {
                this.chargeAmtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool chargeAmtSpecified {
            get {
                return this.chargeAmtFieldSpecified;
            }
            set {
                this.chargeAmtFieldSpecified = value;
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
        public string examNo {
            get {
                return this.examNoField;
            }
            set {
                this.examNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string feeType {
            get {
                return this.feeTypeField;
            }
            set {
                this.feeTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string feeTypeCode {
            get {
                return this.feeTypeCodeField;
            }
            set {
                this.feeTypeCodeField = value;
            }
        }
        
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
        public System.Nullable<int> payRecDetailPk {
            get {
                return this.payRecDetailPkField;
            }
            set {
                this.payRecDetailPkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool payRecDetailPkSpecified {
            get {
                return this.payRecDetailPkFieldSpecified;
            }
            set {
                this.payRecDetailPkFieldSpecified = value;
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
        public string receiptDate {
            get {
                return this.receiptDateField;
            }
            set {
                this.receiptDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string receiptNo {
            get {
                return this.receiptNoField;
            }
            set {
                this.receiptNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> receiptPk {
            get {
                return this.receiptPkField;
            }
            set {
                this.receiptPkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool receiptPkSpecified {
            get {
                return this.receiptPkFieldSpecified;
            }
            set {
                this.receiptPkFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> rowId {
            get {
                return this.rowIdField;
            }
            set {
                this.rowIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rowIdSpecified {
            get {
                return this.rowIdFieldSpecified;
            }
            set {
                this.rowIdFieldSpecified = value;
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
        public string tmRegFeePds {
            get {
                return this.tmRegFeePdsField;
            }
            set {
                this.tmRegFeePdsField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://util.java/xsd")]
    public class Map {
        
        private bool emptyField;
        
        private bool emptyFieldSpecified;
        
        public bool empty {
            get {
                return this.emptyField;
            }
            set {
                this.emptyField = value;
            }
        }
        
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
}

namespace DalvaTec.S045FeeService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class queryTrademarkRegistrationFeePaidRowCountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal queryTrademarkRegistrationFeePaidRowCountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int @return {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public bool returnSpecified {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class queryPatentFeeUnpaidCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal queryPatentFeeUnpaidCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public FeeUnpaid[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((FeeUnpaid[])(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class queryPatentFeeUnpaidOnlineDueDateRowCountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal queryPatentFeeUnpaidOnlineDueDateRowCountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int @return {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public bool returnSpecified {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class queryPayedFeeDetailByReceiptPkCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal queryPayedFeeDetailByReceiptPkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public PayedFeeDetail Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((PayedFeeDetail)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
