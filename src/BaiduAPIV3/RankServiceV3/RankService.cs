// SOAP proxy of the Baidu v3 RankService: the live result page of keywords (base64 of gzip-compressed UTF-8 HTML).
#pragma warning disable 1591

namespace BaiduAPIV3.RankServiceV3 {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Every call goes through SoapHttpClientProtocol.Invoke. Invoke sends AuthHeaderValue as a
    /// request header and stores the response header in ResHeaderValue. These header types are
    /// distinct from the same-named ones in NewCreativeServiceV3 because they live in another
    /// namespace.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name="RankServiceSOAP", Namespace="https://api.baidu.com/sem/sms/v3")]
    public class RankService : SoapHttpClientProtocol {

        /// <summary>
        /// Set this through AuthHeaderValue before calling getPreview. The SoapHeader attribute
        /// finds the member by the name AuthHeaderValue, so renaming the property breaks the header
        /// binding.
        /// </summary>
        private AuthHeader authHeaderValueField;

        /// <summary>
        /// The proxy writes this after a call because its attribute is marked Out. Read
        /// ResHeaderValue only after getPreview returns.
        /// </summary>
        private ResHeader resHeaderValueField;

        public RankService() {
            // The address comes from Settings at construction. Assigning Url afterwards changes it
            // for this instance only.
            this.Url = global::BaiduAPIV3.Properties.Settings.Default.BaiduAPIV3_RankServiceV3_RankService;
        }

        public AuthHeader AuthHeaderValue {
            get { return this.authHeaderValueField; }
            set { this.authHeaderValueField = value; }
        }

        public ResHeader ResHeaderValue {
            get { return this.resHeaderValueField; }
            set { this.resHeaderValueField = value; }
        }

        /// <summary>
        /// The header names given here must match the property names. The second attribute uses the
        /// default In direction, so AuthHeaderValue is only sent and never overwritten by the
        /// response.
        /// </summary>
        [SoapHeader("ResHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("https://api.baidu.com/sem/sms/v3/RankService/getPreview", RequestElementName="getPreviewRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("previewInfos", Form=XmlSchemaForm.Unqualified)]
        public PreviewInfo[] getPreview([XmlElement("keyWords", Form=XmlSchemaForm.Unqualified)] string[] keyWords, [XmlElement(Form=XmlSchemaForm.Unqualified)] int device, [XmlElement(Form=XmlSchemaForm.Unqualified)] int region, [XmlElement(Form=XmlSchemaForm.Unqualified)] int page, [XmlElement(Form=XmlSchemaForm.Unqualified)] int display, [XmlElement(Form=XmlSchemaForm.Unqualified)] int enableSeo) {
            // The "getPreview" string must name this method, and the array order must match the
            // parameter list, because Invoke maps the array onto the method's parameters by
            // position. All five ints are always sent, since they have no Specified flags.
            object[] results = this.Invoke("getPreview", new object[] { keyWords, device, region, page, display, enableSeo });
            // Index 0 holds the return value: the previewInfos elements gathered into an array.
            return ((PreviewInfo[])(results[0]));
        }
    }

    /// <summary>Sent as the SOAP header of every call: the account, its password, the API token, the account acted for and the client id (also sent as the HTTP header UUID).</summary>
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// This class is identical in shape to NewCreativeServiceV3.AuthHeader but is a different
        /// type. A header built for one proxy must be rebuilt for this one.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string username;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string password;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string token;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string target;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string clientId;
    }

    /// <summary>Returned as the SOAP header of every call: status 0 done, 1 partly failed, 2 failed; the failures; the quota used and left.</summary>
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader {
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string desc;

        [XmlElement("failures", Form=XmlSchemaForm.Unqualified)]
        public Failure[] failures;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int oprs;

        [XmlIgnore]
        public bool oprsSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int oprtime;

        [XmlIgnore]
        public bool oprtimeSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int quota;

        [XmlIgnore]
        public bool quotaSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int rquota;

        [XmlIgnore]
        public bool rquotaSpecified;

        /// <summary>
        /// As with every ResHeader, check statusSpecified before trusting status, because an absent
        /// element leaves 0.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int status;

        [XmlIgnore]
        public bool statusSpecified;
    }

    /// <summary>One failed item: position names the request element, e.g. keywordTypes[2].</summary>
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    public partial class Failure {
        /// <summary>
        /// If codeSpecified is false, no code was sent and the 0 here is only the default.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int code;

        [XmlIgnore]
        public bool codeSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string message;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string position;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string content;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class PreviewInfo {
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string keyword;

        /// <summary>
        /// data is kept as a plain string, so base64 decoding and decompression are left to the
        /// caller.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string data;
    }
}
