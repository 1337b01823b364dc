/*
 * Carries one campaign search request. Its four body fields are serialized in Order 0 to 3 inside
 * a getCampaignBySearchRequest wrapper, and AuthHeader is sent as a SOAP header under a different
 * namespace from the body. Unlike the ad-group and keyword requests, it carries no parent ID to
 * narrow the search.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace BaiduAPIV3.searchV3 {
    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContract(WrapperName="getCampaignBySearchRequest", WrapperNamespace="https://api.baidu.com/sem/sms/v3", IsWrapped=true)]
    public class getCampaignBySearchRequest {
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=0)]
        public string campaignName;
        
        /// <summary>
        /// startNum and endNum are plain ints with no companion flag, so XmlSerializer always
        /// writes them; left unset, both go out as 0.
        /// </summary>
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=1)]
        public int startNum;
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=2)]
        public int endNum;
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=3)]
        public int searchType;
        
        [MessageHeaderAttribute(Namespace="http://api.baidu.com/sem/common/v2")]
        public AuthHeader AuthHeader;
        
        /// <summary>
        /// A request built with this constructor sends a null campaignName and zeros until its
        /// fields are set.
        /// </summary>
        public getCampaignBySearchRequest() {
        }
        
        /// <summary>
        /// Arguments are positional and follow this parameter list, not the body Order values, so
        /// swapping startNum and endNum at a call site compiles but sends a different range.
        /// </summary>
        public getCampaignBySearchRequest(AuthHeader AuthHeader, string campaignName, int startNum, int endNum, int searchType) {
            this.AuthHeader = AuthHeader;
            this.campaignName = campaignName;
            this.startNum = startNum;
            this.endNum = endNum;
            this.searchType = searchType;
        }
    }
}
