/*
 * SOAP client for a quota service, together with its header and reply types. Every operation sends
 * MySoapHeaderValue as a header and returns an AGWebSerivceResponseOfInt. As a result, a
 * service-side failure can arrive as a reply whose RetCode is AG_RET_FAIL rather than as an
 * exception. Transport errors and SOAP faults still throw from Invoke. Each method puts its
 * arguments into an object array in parameter order and casts element 0 of the reply.
 */
namespace NorraTor.DDL.agQuotaService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "AGQuotaServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class AGQuotaService : SoapHttpClientProtocol {

        public MySoapHeader MySoapHeaderValue;

        public AGQuotaService() {
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_agQuotaService_AGQuotaService;
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/InitQuota", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AGWebSerivceResponseOfInt InitQuota(int cid, int mediaId, string accname, int quota) {
            // InitQuota is the only operation here that also sends a mediaId, and it sits second
            // in the array, matching its place in the signature.
            object[] results = this.Invoke("InitQuota", new object[] { cid, mediaId, accname, quota });
            return ((AGWebSerivceResponseOfInt)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/AddQuota", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AGWebSerivceResponseOfInt AddQuota(int cid, string accname, int quota) {
            object[] results = this.Invoke("AddQuota", new object[] { cid, accname, quota });
            return ((AGWebSerivceResponseOfInt)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ExpendQuota", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AGWebSerivceResponseOfInt ExpendQuota(int cid, string accname, int quota) {
            // Same argument shape as AddQuota; only the operation name differs, so calling the
            // wrong one of the two is not caught at compile time.
            object[] results = this.Invoke("ExpendQuota", new object[] { cid, accname, quota });
            return ((AGWebSerivceResponseOfInt)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetQuota", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AGWebSerivceResponseOfInt GetQuota(string accname) {
            // The lookup uses the account name alone; unlike the other three operations, no cid is
            // sent.
            object[] results = this.Invoke("GetQuota", new object[] { accname });
            return ((AGWebSerivceResponseOfInt)(results[0]));
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public partial class MySoapHeader : SoapHeader {
        /// <summary>
        /// The three property names become the header's XML element names and must keep matching
        /// what the service expects.
        /// </summary>
        public string Token { get; set; }
        public int ProductId { get; set; }
        public string Username { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class AGWebSerivceResponseOfInt {
        /// <summary>
        /// Callers should check RetCode before trusting ResultValue, since RetMessage and
        /// ErrorMessage are separate strings that carry the text.
        /// </summary>
        public RetCode RetCode { get; set; }
        public string RetMessage { get; set; }
        public string ErrorMessage { get; set; }
        public int ResultValue { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum RetCode {
        /// <summary>
        /// AG_RET_OK is the first member and so has value 0. A reply that omits RetCode, or a
        /// freshly constructed response, therefore reads as success.
        /// </summary>
        AG_RET_OK,
        AG_RET_FAIL,
    }
}
