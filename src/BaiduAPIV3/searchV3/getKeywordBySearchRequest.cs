/*
 * Carries one keyword search request, the widest of these search requests. searchWord, the
 * startNum and endNum range, campaignId, adgroupId and searchType are written in Order 0 to 5
 * inside a getKeywordBySearchRequest wrapper, and AuthHeader goes in a SOAP header under the
 * common/v2 namespace. Callers set the fields, and a proxy sends the message.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace BaiduAPIV3.searchV3 {
    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContract(WrapperName="getKeywordBySearchRequest", WrapperNamespace="https://api.baidu.com/sem/sms/v3", IsWrapped=true)]
    public class getKeywordBySearchRequest {
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=0)]
        public string searchWord;
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=1)]
        public int startNum;
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=2)]
        public int endNum;
        
        /// <summary>
        /// campaignId and adgroupId are non-nullable longs, so XmlSerializer always writes them; an
        /// ID the caller never set goes out as 0, not as a missing element.
        /// </summary>
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=3)]
        public long campaignId;
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=4)]
        public long adgroupId;
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=5)]
        public int searchType;
        
        [MessageHeaderAttribute(Namespace="http://api.baidu.com/sem/common/v2")]
        public AuthHeader AuthHeader;
        
        /// <summary>
        /// Used by serializers. Fields stay null or 0 until they are assigned.
        /// </summary>
        public getKeywordBySearchRequest() {
        }
        
        /// <summary>
        /// AuthHeader comes first here even though it is serialized as a header and not as a body
        /// member; the remaining parameters match the body Order 0 to 5.
        /// </summary>
        public getKeywordBySearchRequest(AuthHeader AuthHeader, string searchWord, int startNum, int endNum, long campaignId, long adgroupId, int searchType) {
            this.AuthHeader = AuthHeader;
            this.searchWord = searchWord;
            this.startNum = startNum;
            this.endNum = endNum;
            this.campaignId = campaignId;
            this.adgroupId = adgroupId;
            this.searchType = searchType;
        }
    }
}
