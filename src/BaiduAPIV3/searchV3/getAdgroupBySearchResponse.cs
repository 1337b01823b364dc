/*
 * Holds the reply to an ad-group search. WCF reads the moreAdgroup count and the adgroupInfos
 * entries from the wrapped body in the sms/v3 namespace, and reads ResHeader from a SOAP header in
 * the common/v2 namespace.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace BaiduAPIV3.searchV3 {
    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContract(WrapperName="getAdgroupBySearchResponse", WrapperNamespace="https://api.baidu.com/sem/sms/v3", IsWrapped=true)]
    public class getAdgroupBySearchResponse {
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=0)]
        public int moreAdgroup;
        
        /// <summary>
        /// Each array entry becomes its own adgroupInfos element directly inside the wrapper, with
        /// no enclosing list element around the entries.
        /// </summary>
        [XmlElementAttribute("adgroupInfos", Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=1)]
        public AdgroupInfo[] adgroupInfos;
        
        [MessageHeaderAttribute(Namespace="http://api.baidu.com/sem/common/v2")]
        public ResHeader ResHeader;
        
        /// <summary>
        /// Used when reading a reply, since the fields are filled only after the object exists.
        /// </summary>
        public getAdgroupBySearchResponse() {
        }
        
        public getAdgroupBySearchResponse(ResHeader ResHeader, int moreAdgroup, AdgroupInfo[] adgroupInfos) {
            this.ResHeader = ResHeader;
            this.moreAdgroup = moreAdgroup;
            this.adgroupInfos = adgroupInfos;
        }
    }
}
