/*
 * Holds the reply to a keyword search: moreWord and the keywordInfos entries from the sms/v3 body,
 * plus ResHeader from the common/v2 SOAP header.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace BaiduAPIV3.searchV3 {
    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContract(WrapperName="getKeywordBySearchResponse", WrapperNamespace="https://api.baidu.com/sem/sms/v3", IsWrapped=true)]
    public class getKeywordBySearchResponse {
        
        /// <summary>
        /// Kept as the int the service returns; this class attaches no meaning to it.
        /// </summary>
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=0)]
        public int moreWord;
        
        /// <summary>
        /// Entries arrive as repeated keywordInfos elements with no enclosing list element.
        /// </summary>
        [XmlElementAttribute("keywordInfos", Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=1)]
        public KeywordInfo[] keywordInfos;
        
        [MessageHeaderAttribute(Namespace="http://api.baidu.com/sem/common/v2")]
        public ResHeader ResHeader;
        
        public getKeywordBySearchResponse() {
        }
        
        public getKeywordBySearchResponse(ResHeader ResHeader, int moreWord, KeywordInfo[] keywordInfos) {
            this.ResHeader = ResHeader;
            this.moreWord = moreWord;
            this.keywordInfos = keywordInfos;
        }
    }
}
