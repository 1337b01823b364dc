/*
 * Holds the reply to a count request: the CountInfo entries from the body and the ResHeader from
 * the SOAP header.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace BaiduAPIV3.searchV3 {
    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContract(WrapperName="getCountByIdResponse", WrapperNamespace="https://api.baidu.com/sem/sms/v3", IsWrapped=true)]
    public class getCountByIdResponse {
        
        /// <summary>
        /// Entries are read from repeated countInfos elements placed directly in the wrapper.
        /// </summary>
        [XmlElementAttribute("countInfos", Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=0)]
        public CountInfo[] countInfos;
        
        [MessageHeaderAttribute(Namespace="http://api.baidu.com/sem/common/v2")]
        public ResHeader ResHeader;
        
        public getCountByIdResponse() {
        }
        
        /// <summary>
        /// Stores both arguments without checks, so either may be null.
        /// </summary>
        public getCountByIdResponse(ResHeader ResHeader, CountInfo[] countInfos) {
            this.ResHeader = ResHeader;
            this.countInfos = countInfos;
        }
    }
}
