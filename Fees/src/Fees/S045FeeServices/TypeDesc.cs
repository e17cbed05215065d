namespace Fees.S045FeeServices
{
    using System.Xml.Serialization;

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
}
