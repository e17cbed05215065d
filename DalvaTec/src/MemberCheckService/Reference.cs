#pragma warning disable 1591

namespace DalvaTec.MemberCheckService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MemberCheckServiceSOAP11Binding", Namespace="http://tiponet.syvebex.gov.tw/MemberCheckService/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractNode))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Exception))]
    public partial class MemberCheckService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback stringToDocumentOperationCompleted;
        
        private System.Threading.SendOrPostCallback checkOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public MemberCheckService() {
            this.Url = global::DalvaTec.Properties.Settings.Default.DalvaTec_MemberCheckService_MemberCheckService;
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
        public event stringToDocumentCompletedEventHandler stringToDocumentCompleted;
        
        /// <remarks/>
        public event checkCompletedEventHandler checkCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:stringToDocument", RequestNamespace="http://tiponet.syvebex.gov.tw/MemberCheckService/xsd/", ResponseNamespace="http://tiponet.syvebex.gov.tw/MemberCheckService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public Document stringToDocument([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string xmlString) {
            object[] results = this.Invoke("stringToDocument", new object[] {
                        xmlString});
            return ((Document)(results[0]));
        }
        
        /// <remarks/>
        public void stringToDocumentAsync(string xmlString) {
            this.stringToDocumentAsync(xmlString, null);
        }
        
        /// <remarks/>
        public void stringToDocumentAsync(string xmlString, object userState) {
            if ((this.stringToDocumentOperationCompleted == null)) {
                this.stringToDocumentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnstringToDocumentOperationCompleted);
            }
            this.InvokeAsync("stringToDocument", new object[] {
                        xmlString}, this.stringToDocumentOperationCompleted, userState);
        }
        
        private void OnstringToDocumentOperationCompleted(object arg) {
            if ((this.stringToDocumentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.stringToDocumentCompleted(this, new stringToDocumentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:check", RequestNamespace="http://tiponet.syvebex.gov.tw/MemberCheckService/xsd/", ResponseNamespace="http://tiponet.syvebex.gov.tw/MemberCheckService/xsd/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", IsNullable=true)]
        public string[] check([System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] string caseInfoXml) {
            object[] results = this.Invoke("check", new object[] {
                        caseInfoXml});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void checkAsync(string caseInfoXml) {
            this.checkAsync(caseInfoXml, null);
        }
        
        /// <remarks/>
        public void checkAsync(string caseInfoXml, object userState) {
            if ((this.checkOperationCompleted == null)) {
                this.checkOperationCompleted = new System.Threading.SendOrPostCallback(this.OncheckOperationCompleted);
            }
            this.InvokeAsync("check", new object[] {
                        caseInfoXml}, this.checkOperationCompleted, userState);
        }
        
        private void OncheckOperationCompleted(object arg) {
            if ((this.checkCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.checkCompleted(this, new checkCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom4j.org/xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DocumentType {
        
        private string elementNameField;
        
        private object externalDeclarationsField;
        
        private object internalDeclarationsField;
        
        private string publicIDField;
        
        private string systemIDField;
        
        private short aNY_NODEField;
        
        private bool aNY_NODEFieldSpecified;
        
        private short aTTRIBUTE_NODEField;
        
        private bool aTTRIBUTE_NODEFieldSpecified;
        
        private short cDATA_SECTION_NODEField;
        
        private bool cDATA_SECTION_NODEFieldSpecified;
        
        private short cOMMENT_NODEField;
        
        private bool cOMMENT_NODEFieldSpecified;
        
        private short dOCUMENT_NODEField;
        
        private bool dOCUMENT_NODEFieldSpecified;
        
        private short dOCUMENT_TYPE_NODEField;
        
        private bool dOCUMENT_TYPE_NODEFieldSpecified;
        
        private short eLEMENT_NODEField;
        
        private bool eLEMENT_NODEFieldSpecified;
        
        private short eNTITY_REFERENCE_NODEField;
        
        private bool eNTITY_REFERENCE_NODEFieldSpecified;
        
        private short mAX_NODE_TYPEField;
        
        private bool mAX_NODE_TYPEFieldSpecified;
        
        private short nAMESPACE_NODEField;
        
        private bool nAMESPACE_NODEFieldSpecified;
        
        private short pROCESSING_INSTRUCTION_NODEField;
        
        private bool pROCESSING_INSTRUCTION_NODEFieldSpecified;
        
        private short tEXT_NODEField;
        
        private bool tEXT_NODEFieldSpecified;
        
        private short uNKNOWN_NODEField;
        
        private bool uNKNOWN_NODEFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string elementName {
            get {
                return this.elementNameField;
            }
            set {
                this.elementNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public object externalDeclarations {
            get {
                return this.externalDeclarationsField;
            }
            set {
                this.externalDeclarationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public object internalDeclarations {
            get {
                return this.internalDeclarationsField;
            }
            set {
                this.internalDeclarationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string publicID {
            get {
                return this.publicIDField;
            }
            set {
                this.publicIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string systemID {
            get {
                return this.systemIDField;
            }
            set {
                this.systemIDField = value;
            }
        }
        
        /// <remarks/>
        public short ANY_NODE {
            get {
                return this.aNY_NODEField;
            }
            set {
                this.aNY_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ANY_NODESpecified {
            get {
                return this.aNY_NODEFieldSpecified;
            }
            set {
                this.aNY_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short ATTRIBUTE_NODE {
            get {
                return this.aTTRIBUTE_NODEField;
            }
            set {
                this.aTTRIBUTE_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ATTRIBUTE_NODESpecified {
            get {
                return this.aTTRIBUTE_NODEFieldSpecified;
            }
            set {
                this.aTTRIBUTE_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short CDATA_SECTION_NODE {
            get {
                return this.cDATA_SECTION_NODEField;
            }
            set {
                this.cDATA_SECTION_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CDATA_SECTION_NODESpecified {
            get {
                return this.cDATA_SECTION_NODEFieldSpecified;
            }
            set {
                this.cDATA_SECTION_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short COMMENT_NODE {
            get {
                return this.cOMMENT_NODEField;
            }
            set {
                this.cOMMENT_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COMMENT_NODESpecified {
            get {
                return this.cOMMENT_NODEFieldSpecified;
            }
            set {
                this.cOMMENT_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short DOCUMENT_NODE {
            get {
                return this.dOCUMENT_NODEField;
            }
            set {
                this.dOCUMENT_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DOCUMENT_NODESpecified {
            get {
                return this.dOCUMENT_NODEFieldSpecified;
            }
            set {
                this.dOCUMENT_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short DOCUMENT_TYPE_NODE {
            get {
                return this.dOCUMENT_TYPE_NODEField;
            }
            set {
                this.dOCUMENT_TYPE_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DOCUMENT_TYPE_NODESpecified {
            get {
                return this.dOCUMENT_TYPE_NODEFieldSpecified;
            }
            set {
                this.dOCUMENT_TYPE_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short ELEMENT_NODE {
            get {
                return this.eLEMENT_NODEField;
            }
            set {
                this.eLEMENT_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ELEMENT_NODESpecified {
            get {
                return this.eLEMENT_NODEFieldSpecified;
            }
            set {
                this.eLEMENT_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short ENTITY_REFERENCE_NODE {
            get {
                return this.eNTITY_REFERENCE_NODEField;
            }
            set {
                this.eNTITY_REFERENCE_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ENTITY_REFERENCE_NODESpecified {
            get {
                return this.eNTITY_REFERENCE_NODEFieldSpecified;
            }
            set {
                this.eNTITY_REFERENCE_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short MAX_NODE_TYPE {
            get {
                return this.mAX_NODE_TYPEField;
            }
            set {
                this.mAX_NODE_TYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MAX_NODE_TYPESpecified {
            get {
                return this.mAX_NODE_TYPEFieldSpecified;
            }
            set {
                this.mAX_NODE_TYPEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short NAMESPACE_NODE {
            get {
                return this.nAMESPACE_NODEField;
            }
            set {
                this.nAMESPACE_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NAMESPACE_NODESpecified {
            get {
                return this.nAMESPACE_NODEFieldSpecified;
            }
            set {
                this.nAMESPACE_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short PROCESSING_INSTRUCTION_NODE {
            get {
                return this.pROCESSING_INSTRUCTION_NODEField;
            }
            set {
                this.pROCESSING_INSTRUCTION_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PROCESSING_INSTRUCTION_NODESpecified {
            get {
                return this.pROCESSING_INSTRUCTION_NODEFieldSpecified;
            }
            set {
                this.pROCESSING_INSTRUCTION_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short TEXT_NODE {
            get {
                return this.tEXT_NODEField;
            }
            set {
                this.tEXT_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TEXT_NODESpecified {
            get {
                return this.tEXT_NODEFieldSpecified;
            }
            set {
                this.tEXT_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short UNKNOWN_NODE {
            get {
                return this.uNKNOWN_NODEField;
            }
            set {
                this.uNKNOWN_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UNKNOWN_NODESpecified {
            get {
                return this.uNKNOWN_NODEFieldSpecified;
            }
            set {
                this.uNKNOWN_NODEFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom4j.org/xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3130.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Document {
        
        private DocumentType docTypeField;
        
        private EntityResolver entityResolverField;
        
        private Element rootElementField;
        
        private short aNY_NODEField;
        
        private bool aNY_NODEFieldSpecified;
        
        private short aTTRIBUTE_NODEField;
        
        private bool aTTRIBUTE_NODEFieldSpecified;
        
        private short cDATA_SECTION_NODEField;
        
        private bool cDATA_SECTION_NODEFieldSpecified;
        
        private short cOMMENT_NODEField;
        
        private bool cOMMENT_NODEFieldSpecified;
        
        private short dOCUMENT_NODEField;
        
        private bool dOCUMENT_NODEFieldSpecified;
        
        private short dOCUMENT_TYPE_NODEField;
        
        private bool dOCUMENT_TYPE_NODEFieldSpecified;
        
        private short eLEMENT_NODEField;
        
        private bool eLEMENT_NODEFieldSpecified;
        
        private short eNTITY_REFERENCE_NODEField;
        
        private bool eNTITY_REFERENCE_NODEFieldSpecified;
        
        private short mAX_NODE_TYPEField;
        
        private bool mAX_NODE_TYPEFieldSpecified;
        
        private short nAMESPACE_NODEField;
        
        private bool nAMESPACE_NODEFieldSpecified;
        
        private short pROCESSING_INSTRUCTION_NODEField;
        
        private bool pROCESSING_INSTRUCTION_NODEFieldSpecified;
        
        private short tEXT_NODEField;
        
        private bool tEXT_NODEFieldSpecified;
        
        private short uNKNOWN_NODEField;
        
        private bool uNKNOWN_NODEFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public DocumentType docType {
            get {
                return this.docTypeField;
            }
            set {
                this.docTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public EntityResolver entityResolver {
            get {
                return this.entityResolverField;
            }
            set {
                this.entityResolverField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Element rootElement {
            get {
                return this.rootElementField;
            }
            set {
                this.rootElementField = value;
            }
        }
        
        /// <remarks/>
        public short ANY_NODE {
            get {
                return this.aNY_NODEField;
            }
            set {
                this.aNY_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ANY_NODESpecified {
            get {
                return this.aNY_NODEFieldSpecified;
            }
            set {
                this.aNY_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short ATTRIBUTE_NODE {
            get {
                return this.aTTRIBUTE_NODEField;
            }
            set {
                this.aTTRIBUTE_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ATTRIBUTE_NODESpecified {
            get {
                return this.aTTRIBUTE_NODEFieldSpecified;
            }
            set {
                this.aTTRIBUTE_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short CDATA_SECTION_NODE {
            get {
                return this.cDATA_SECTION_NODEField;
            }
            set {
                this.cDATA_SECTION_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CDATA_SECTION_NODESpecified {
            get {
                return this.cDATA_SECTION_NODEFieldSpecified;
            }
            set {
                this.cDATA_SECTION_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short COMMENT_NODE {
            get {
                return this.cOMMENT_NODEField;
            }
            set {
                this.cOMMENT_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool COMMENT_NODESpecified {
            get {
                return this.cOMMENT_NODEFieldSpecified;
            }
            set {
                this.cOMMENT_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short DOCUMENT_NODE {
            get {
                return this.dOCUMENT_NODEField;
            }
            set {
                this.dOCUMENT_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DOCUMENT_NODESpecified {
            get {
                return this.dOCUMENT_NODEFieldSpecified;
            }
            set {
                this.dOCUMENT_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short DOCUMENT_TYPE_NODE {
            get {
                return this.dOCUMENT_TYPE_NODEField;
            }
            set {
                this.dOCUMENT_TYPE_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DOCUMENT_TYPE_NODESpecified {
            get {
                return this.dOCUMENT_TYPE_NODEFieldSpecified;
            }
            set {
                this.dOCUMENT_TYPE_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short ELEMENT_NODE {
            get {
                return this.eLEMENT_NODEField;
            }
            set {
                this.eLEMENT_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ELEMENT_NODESpecified {
            get {
                return this.eLEMENT_NODEFieldSpecified;
            }
            set {
                this.eLEMENT_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short ENTITY_REFERENCE_NODE {
            get {
                return this.eNTITY_REFERENCE_NODEField;
            }
            set {
                this.eNTITY_REFERENCE_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ENTITY_REFERENCE_NODESpecified {
            get {
                return this.eNTITY_REFERENCE_NODEFieldSpecified;
            }
            set {
                this.eNTITY_REFERENCE_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short MAX_NODE_TYPE {
            get {
                return this.mAX_NODE_TYPEField;
            }
            set {
                this.mAX_NODE_TYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MAX_NODE_TYPESpecified {
            get {
                return this.mAX_NODE_TYPEFieldSpecified;
            }
            set {
                this.mAX_NODE_TYPEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short NAMESPACE_NODE {
            get {
                return this.nAMESPACE_NODEField;
            }
            set {
                this.nAMESPACE_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NAMESPACE_NODESpecified {
            get {
                return this.nAMESPACE_NODEFieldSpecified;
            }
            set {
                this.nAMESPACE_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short PROCESSING_INSTRUCTION_NODE {
            get {
                return this.pROCESSING_INSTRUCTION_NODEField;
            }
            set {
                this.pROCESSING_INSTRUCTION_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PROCESSING_INSTRUCTION_NODESpecified {
            get {
                return this.pROCESSING_INSTRUCTION_NODEFieldSpecified;
            }
            set {
                this.pROCESSING_INSTRUCTION_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short TEXT_NODE {
            get {
                return this.tEXT_NODEField;
            }
            set {
                this.tEXT_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TEXT_NODESpecified {
            get {
                return this.tEXT_NODEFieldSpecified;
            }
            set {
                this.tEXT_NODEFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public short UNKNOWN_NODE {
            get {
                return this.uNKNOWN_NODEField;
            }
            set {
                this.uNKNOWN_NODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UNKNOWN_NODESpecified {
            get {
                return this.uNKNOWN_NODEFieldSpecified;
            }
            set {
                this.uNKNOWN_NODEFieldSpecified = value;
            }
        }
    }
}

#pragma warning restore 1591
