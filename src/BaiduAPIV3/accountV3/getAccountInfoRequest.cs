namespace BaiduAPIV3.accountV3 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getAccountInfoRequest", WrapperNamespace="https://api.baidu.com/sem/sms/v3", IsWrapped=true)]
    public class getAccountInfoRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.baidu.com/sem/common/v2")]
        public accountV3.AuthHeader AuthHeader;
        
        [System.Xml.Serialization.XmlElementAttribute("requestData", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.baidu.com/sem/sms/v3", Order=0)]
        public string[] requestData;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.baidu.com/sem/sms/v3", Order=1)]
        public int extended;
        
        public getAccountInfoRequest() {
        }

        public getAccountInfoRequest(accountV3.AuthHeader AuthHeader, string[] requestData, int extended) {
            this.AuthHeader = AuthHeader;
            this.requestData = requestData;
            this.extended = extended;
        }
    }
}
