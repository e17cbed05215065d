namespace Fees.S045FeeServices
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xsd.transience.s080.syvebex/xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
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
        public System.Nullable<int> allRegFee {
            get {
                return this.allRegFeeField;
            }
            set {
                this.allRegFeeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allRegFeeSpecified {
            get {
                return this.allRegFeeFieldSpecified;
            }
            set {
                this.allRegFeeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string applNo {
            get {
                return this.applNoField;
            }
            set {
                this.applNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("applicant", IsNullable=true)]
        public string[] applicant {
            get {
                return this.applicantField;
            }
            set {
                this.applicantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string applicantNames {
            get {
                return this.applicantNamesField;
            }
            set {
                this.applicantNamesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("attorney", IsNullable=true)]
        public string[] attorney {
            get {
                return this.attorneyField;
            }
            set {
                this.attorneyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string attorneyNames {
            get {
                return this.attorneyNamesField;
            }
            set {
                this.attorneyNamesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> deutDouble {
            get {
                return this.deutDoubleField;
            }
            set {
                this.deutDoubleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deutDoubleSpecified {
            get {
                return this.deutDoubleFieldSpecified;
            }
            set {
                this.deutDoubleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> deutRegFee {
            get {
                return this.deutRegFeeField;
            }
            set {
                this.deutRegFeeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deutRegFeeSpecified {
            get {
                return this.deutRegFeeFieldSpecified;
            }
            set {
                this.deutRegFeeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string examNo {
            get {
                return this.examNoField;
            }
            set {
                this.examNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> firstRegFee {
            get {
                return this.firstRegFeeField;
            }
            set {
                this.firstRegFeeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool firstRegFeeSpecified {
            get {
                return this.firstRegFeeFieldSpecified;
            }
            set {
                this.firstRegFeeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string kind {
            get {
                return this.kindField;
            }
            set {
                this.kindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string kindName {
            get {
                return this.kindNameField;
            }
            set {
                this.kindNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string tmarkName {
            get {
                return this.tmarkNameField;
            }
            set {
                this.tmarkNameField = value;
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
}
