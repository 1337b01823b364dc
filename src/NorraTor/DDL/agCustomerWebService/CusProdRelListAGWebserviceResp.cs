namespace NorraTor.DDL.agCustomerWebService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5476")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CusProdRelListAGWebserviceResp : AGWebServiceResponse {
        
        private ErrorCodeOfCusProdRelList errorCodeOfCusProdRelListField;
        
        private CusProdRel[] valueField;
        
        /// <remarks/>
        public ErrorCodeOfCusProdRelList ErrorCodeOfCusProdRelList  {
            get {
                return this.errorCodeOfCusProdRelListField;
            }
            set {
                this.errorCodeOfCusProdRelListField = value;
            }
        }
        
        /// <remarks/>
        public CusProdRel[] Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
