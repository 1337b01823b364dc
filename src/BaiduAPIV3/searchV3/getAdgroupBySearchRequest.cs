/*
 * Carries one ad-group search request as a wrapped SOAP message. WCF writes the five body fields,
 * ordered by their Order values, inside a getAdgroupBySearchRequest element in the sms/v3
 * namespace. AuthHeader travels separately as a SOAP header in the common/v2 namespace. The class
 * holds only data; a caller fills it and a service proxy sends it.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace BaiduAPIV3.searchV3 {
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these members instead of stopping in them.
    /// </summary>
    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContract(WrapperName="getAdgroupBySearchRequest", WrapperNamespace="https://api.baidu.com/sem/sms/v3", IsWrapped=true)]
    public class getAdgroupBySearchRequest {
        
        /// <summary>
        /// With unqualified form, under XmlSerializer formatting this element and its siblings are
        /// written without a namespace, even though the wrapper element is namespace-qualified.
        /// </summary>
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=0)]
        public string adgroupName;
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=1)]
        public int startNum;
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=2)]
        public int endNum;
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=3)]
        public long campaignId;
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=4)]
        public int searchType;
        
        [MessageHeaderAttribute(Namespace="http://api.baidu.com/sem/common/v2")]
        public AuthHeader AuthHeader;
        
        /// <summary>
        /// Leaves every field null or zero so a serializer can create the object first and fill it
        /// afterwards.
        /// </summary>
        public getAdgroupBySearchRequest() {
        }
        
        /// <summary>
        /// Copies each argument into its field unchanged, with no range or null checks.
        /// </summary>
        public getAdgroupBySearchRequest(AuthHeader AuthHeader, string adgroupName, int startNum, int endNum, long campaignId, int searchType) {
            this.AuthHeader = AuthHeader;
            this.adgroupName = adgroupName;
            this.startNum = startNum;
            this.endNum = endNum;
            this.campaignId = campaignId;
            this.searchType = searchType;
        }
    }
}
