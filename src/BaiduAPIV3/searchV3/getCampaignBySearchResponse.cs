/*
 * Holds the reply to a campaign search: an int moreCampaign, an array of CampaignInfo entries read
 * from the sms/v3 body, and a ResHeader read from the common/v2 SOAP header.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace BaiduAPIV3.searchV3 {
    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContract(WrapperName="getCampaignBySearchResponse", WrapperNamespace="https://api.baidu.com/sem/sms/v3", IsWrapped=true)]
    public class getCampaignBySearchResponse {
        
        /// <summary>
        /// Declared as an int rather than a bool, so any numeric value the service returns is kept
        /// as is; nothing here interprets it.
        /// </summary>
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=0)]
        public int moreCampaign;
        
        /// <summary>
        /// Entries arrive as repeated campaignInfos elements directly under the wrapper.
        /// </summary>
        [XmlElementAttribute("campaignInfos", Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=1)]
        public CampaignInfo[] campaignInfos;
        
        [MessageHeaderAttribute(Namespace="http://api.baidu.com/sem/common/v2")]
        public ResHeader ResHeader;
        
        public getCampaignBySearchResponse() {
        }
        
        /// <summary>
        /// Stores the array reference itself, so the response and the caller share one array.
        /// </summary>
        public getCampaignBySearchResponse(ResHeader ResHeader, int moreCampaign, CampaignInfo[] campaignInfos) {
            this.ResHeader = ResHeader;
            this.moreCampaign = moreCampaign;
            this.campaignInfos = campaignInfos;
        }
    }
}
