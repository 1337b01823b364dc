namespace NorraTor.DDL.revService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AGWebSerivceResponseOfRevLevelDataRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AGWebSerivceResponseOfNewRevDetailDef))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AGWebSerivceResponseOfByte))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AGWebSerivceResponseOfClickLevelDataRes))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AGWebSerivceResponseOfString))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AGWebSerivceResponseOfRevDef))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AGWebSerivceResponseOfTrackEvtDataRes))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public abstract partial class AGWebSerivceResponse {
        
        private RetCode retCodeField;
        
        private string retMessageField;
        
        private string errorMessageField;
        
        /// <remarks/>
        public RetCode RetCode {
            get {
                return this.retCodeField;
            }
            set {
                this.retCodeField = value;
            }
        }
        
        /// <remarks/>
        public string RetMessage {
            get {
                return this.retMessageField;
            }
            set {
                this.retMessageField = value;
            }
        }
        
        /// <remarks/>
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AGWebSerivceResponseOfClickLevelDataRes : AGWebSerivceResponse {
        
        private ClickLevelDataRes[] resultListField;
        
        /// <remarks/>
        public ClickLevelDataRes[] ResultList {
            get {
                return this.resultListField;
            }
            set {
                this.resultListField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AGWebSerivceResponseOfRevLevelDataRes : AGWebSerivceResponse {
        
        private RevLevelDataRes[] resultListField;
        
        /// <remarks/>
        public RevLevelDataRes[] ResultList {
            get {
                return this.resultListField;
            }
            set {
                this.resultListField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AGWebSerivceResponseOfString : AGWebSerivceResponse {
        
        private string resultStringField;
        
        /// <remarks/>
        public string ResultString {
            get {
                return this.resultStringField;
            }
            set {
                this.resultStringField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AGWebSerivceResponseOfRevDef : AGWebSerivceResponse {
        
        private RevDef[] resultListField;
        
        /// <remarks/>
        public RevDef[] ResultList {
            get {
                return this.resultListField;
            }
            set {
                this.resultListField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AGWebSerivceResponseOfNewRevDetailDef : AGWebSerivceResponse {
        
        private NewRevDetailDef[] resultListField;
        
        /// <remarks/>
        public NewRevDetailDef[] ResultList {
            get {
                return this.resultListField;
            }
            set {
                this.resultListField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AGWebSerivceResponseOfByte : AGWebSerivceResponse {
        
        private byte[] resultByteField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ResultByte {
            get {
                return this.resultByteField;
            }
            set {
                this.resultByteField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AGWebSerivceResponseOfTrackEvtDataRes : AGWebSerivceResponse {
        
        private TrackEvtDataRes[] resultListField;
        
        /// <remarks/>
        public TrackEvtDataRes[] ResultList {
            get {
                return this.resultListField;
            }
            set {
                this.resultListField = value;
            }
        }
    }
}
