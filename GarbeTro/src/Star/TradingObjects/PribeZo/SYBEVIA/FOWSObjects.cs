namespace Star.TradingObjects.PribeZo.SYBEVIA
{
    using System.Xml.Serialization;
    using System;


    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/star/fows")]
    [System.Xml.Serialization.XmlRootAttribute("FOWSRequest", Namespace="http://www.vendor.example/star/fows", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    public class FOWSRequestType {
        
        private FOWSMetaType fOWSMetaField;
        
        private System.Xml.XmlElement anyField;

        public FOWSMetaType FOWSMeta {
            get {
                return this.fOWSMetaField;
            }
            set {
                this.fOWSMetaField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/star/fows")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("FOWSMeta", Namespace="http://www.vendor.example/star/fows", IsNullable=false)]
    public class FOWSMetaType {
        
        private string fordSiteCodeField;
        
        private string bODElementNameField;
        
        private string bODElementNamespaceField;
        
        private string versionField;
        
        private string messageNameField;
        
        private EnvironmentTypeEnum environmentField;

        public string FordSiteCode {
            get {
                return this.fordSiteCodeField;
            }
            set {
                this.fordSiteCodeField = value;
            }
        }

        public string BODElementName {
            get {
                return this.bODElementNameField;
            }
            set {
                this.bODElementNameField = value;
            }
        }

        public string BODElementNamespace {
            get {
                return this.bODElementNamespaceField;
            }
            set {
                this.bODElementNamespaceField = value;
            }
        }

        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        public string MessageName {
            get {
                return this.messageNameField;
            }
            set {
                this.messageNameField = value;
            }
        }

        public EnvironmentTypeEnum Environment {
            get {
                return this.environmentField;
            }
            set {
                this.environmentField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/star/fows")]
    [System.Xml.Serialization.XmlRootAttribute("FOWSResponse", Namespace="http://www.vendor.example/star/fows", IsNullable=false)]
    public class FOWSResponseType {
        
        private FOWSResponseMetaType fOWSResponseMetaField;
        
        private System.Xml.XmlElement anyField;

        public FOWSResponseMetaType FOWSResponseMeta {
            get {
                return this.fOWSResponseMetaField;
            }
            set {
                this.fOWSResponseMetaField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/star/fows")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlRootAttribute("FOWSResponseMeta", Namespace="http://www.vendor.example/star/fows", IsNullable=false)]
    public class FOWSResponseMetaType {
        
        private ResponseTypeEnum responseTypeField;

        public ResponseTypeEnum ResponseType {
            get {
                return this.responseTypeField;
            }
            set {
                this.responseTypeField = value;
            }
        }
    }
}
