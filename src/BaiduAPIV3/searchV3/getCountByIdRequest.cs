/*
 * Carries a count request for a set of IDs. idType, the ids array, countType and status form the
 * wrapped body in that order, and AuthHeader is sent as a SOAP header. The numeric codes are
 * passed through unchanged, and nothing here checks their values.
 */
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace BaiduAPIV3.searchV3 {
    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContract(WrapperName="getCountByIdRequest", WrapperNamespace="https://api.baidu.com/sem/sms/v3", IsWrapped=true)]
    public class getCountByIdRequest {
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=0)]
        public int idType;
        
        /// <summary>
        /// Each ID is written as a separate ids element, so an array of three IDs gives three
        /// sibling elements in the body.
        /// </summary>
        [XmlElementAttribute("ids", Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=1)]
        public long[] ids;
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=2)]
        public int countType;
        
        [XmlElementAttribute(Form=XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace="https://api.baidu.com/sem/sms/v3", Order=3)]
        public int status;
        
        [MessageHeaderAttribute(Namespace="http://api.baidu.com/sem/common/v2")]
        public AuthHeader AuthHeader;
        
        public getCountByIdRequest() {
        }
        
        /// <summary>
        /// Only the array reference is stored, so changes to the caller's array made before sending
        /// appear in the outgoing message.
        /// </summary>
        public getCountByIdRequest(AuthHeader AuthHeader, int idType, long[] ids, int countType, int status) {
            this.AuthHeader = AuthHeader;
            this.idType = idType;
            this.ids = ids;
            this.countType = countType;
            this.status = status;
        }
    }
}
