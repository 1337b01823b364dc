// SOAP proxy of the Baidu v3 ReportService: asks for a professional report, follows its state and gets its file.
#pragma warning disable 1591

namespace BaiduAPIV3.ReportServiceV3 {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Each public method sends its argument through SoapHttpClientProtocol.Invoke, which finds the
    /// SOAP action and element names in that method's attributes by the method name passed in. The
    /// instance's AuthHeaderValue goes out with every call, and each answer's header is written
    /// into ResHeaderValue. The report methods take one reportId: getProfessionalReportId returns
    /// it, and getReportState and getReportFileUrl take it back. Each call overwrites
    /// ResHeaderValue, so read it right after the call it belongs to.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name="ReportServiceSOAP", Namespace="https://api.baidu.com/sem/sms/v3")]
    public class ReportService : SoapHttpClientProtocol {

        private AuthHeader authHeaderValueField;

        private ResHeader resHeaderValueField;

        public ReportService() {
            // The endpoint comes from the application settings, so it can be changed without
            // rebuilding; Url can also be set on an instance after construction.
            this.Url = global::BaiduAPIV3.Properties.Settings.Default.BaiduAPIV3_ReportServiceV3_ReportService;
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
        /// Out means the header is only read from the response, never sent; the unnamed
        /// AuthHeaderValue header defaults to In and is sent with the request.
        /// </summary>
        [SoapHeader("ResHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("https://api.baidu.com/sem/sms/v3/ReportService/getProfessionalReportId", RequestElementName="getProfessionalReportIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("reportId", Form=XmlSchemaForm.Unqualified)]
        public string getProfessionalReportId([XmlElement(Form=XmlSchemaForm.Unqualified)] ReportRequestType reportRequestType) {
            // results[0] is the return value; a SOAP fault from the server is thrown from Invoke
            // as a SoapException instead of being returned here.
            object[] results = this.Invoke("getProfessionalReportId", new object[] { reportRequestType });
            return ((string)(results[0]));
        }

        [SoapHeader("ResHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("https://api.baidu.com/sem/sms/v3/ReportService/getReportState", RequestElementName="getReportStateRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("isGenerated", Form=XmlSchemaForm.Unqualified)]
        public int getReportState([XmlElement(Form=XmlSchemaForm.Unqualified)] string reportId) {
            object[] results = this.Invoke("getReportState", new object[] { reportId });
            // The serializer has already turned the isGenerated element into an int, so this cast
            // only unboxes it.
            return ((int)(results[0]));
        }

        [SoapHeader("ResHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("https://api.baidu.com/sem/sms/v3/ReportService/getReportFileUrl", RequestElementName="getReportFileUrlRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("reportFilePath", Form=XmlSchemaForm.Unqualified)]
        public string getReportFileUrl([XmlElement(Form=XmlSchemaForm.Unqualified)] string reportId) {
            object[] results = this.Invoke("getReportFileUrl", new object[] { reportId });
            // Only the file's location is returned; fetching the file itself is left to the
            // caller.
            return ((string)(results[0]));
        }
    }

    /// <summary>Sent as the SOAP header of every call: the account, its password, the API token, the account acted for and the client id (also sent as the HTTP header UUID).</summary>
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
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

        /// <summary>
        /// Each failure is a repeated failures element with no wrapping element; the array stays
        /// null when the response has none.
        /// </summary>
        [XmlElement("failures", Form=XmlSchemaForm.Unqualified)]
        public Failure[] failures;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int oprs;

        /// <summary>
        /// The serializer sets this to true only when oprs was present in the response; while it is
        /// false, the 0 in oprs is the default and not a value.
        /// </summary>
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

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int status;

        [XmlIgnore]
        public bool statusSpecified;
    }

    /// <summary>One failed item: position names the request element, e.g. keywordTypes[2].</summary>
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    public partial class Failure {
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
    public partial class ReportRequestType {
        /// <summary>
        /// Each name is sent as its own performanceData element, in array order.
        /// </summary>
        [XmlElement("performanceData", Form=XmlSchemaForm.Unqualified)]
        public string[] performanceData;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public System.DateTime startDate;

        /// <summary>
        /// Request fields follow the Specified pattern: startDate is sent only when
        /// startDateSpecified is true, so setting the date alone sends nothing.
        /// </summary>
        [XmlIgnore]
        public bool startDateSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public System.DateTime endDate;

        [XmlIgnore]
        public bool endDateSpecified;

        /// <summary>
        /// Like the other int fields below, this is left out of the request until its Specified
        /// flag is set to true.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int levelOfDetails;

        [XmlIgnore]
        public bool levelOfDetailsSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int reportType;

        [XmlIgnore]
        public bool reportTypeSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int statRange;

        [XmlIgnore]
        public bool statRangeSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int unitOfTime;

        [XmlIgnore]
        public bool unitOfTimeSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int device;

        [XmlIgnore]
        public bool deviceSpecified;
    }
}
