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
    public partial class CustomerAGWebserviceResp : AGWebServiceResponse{
        
        private ErrorCodeOfCustomer errorCodeOfCustomerField;
        
        private CustomerInfo valueField;
        
        /// <remarks/>
        public ErrorCodeOfCustomer ErrorCodeOfCustomer  {
            get {
                return this.errorCodeOfCustomerField;
            }
            set {
                this.errorCodeOfCustomerField = value;
            }
        }
        
        /// <remarks/>
        public CustomerInfo Value  {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
