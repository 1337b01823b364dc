// SOAP proxy of the Baidu v3 CampaignService: reads, adds, changes and deletes plans (campaigns).
#pragma warning disable 1591

namespace BaiduAPIV3.CampaignServiceV3 {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Calls follow the same path as the adgroup proxy: Invoke serializes the arguments by the
    /// method attributes, posts to Url and returns an object array whose element 0 each wrapper
    /// casts. A SOAP fault surfaces as SoapException from Invoke before any cast runs. The two
    /// header properties are shared by every call on the instance.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name="CampaignServiceSOAP", Namespace="https://api.baidu.com/sem/sms/v3")]
    public class CampaignService : SoapHttpClientProtocol {

        /// <summary>
        /// Assigned once through AuthHeaderValue, it is then sent in the request of every method
        /// marked SoapHeader("AuthHeaderValue").
        /// </summary>
        private AuthHeader authHeaderValueField;

        /// <summary>
        /// Replaced by the response header after each call. Read it before the next call, which
        /// overwrites it.
        /// </summary>
        private ResHeader resHeaderValueField;

        public CampaignService() {
            // The URL comes from the application settings entry for this service and can be
            // changed on the instance before any call.
            this.Url = global::BaiduAPIV3.Properties.Settings.Default.BaiduAPIV3_CampaignServiceV3_CampaignService;
        }

        /// <summary>
        /// This must be the AuthHeader of CampaignServiceV3. The same-named class in another
        /// service namespace is a different type and cannot be assigned here.
        /// </summary>
        public AuthHeader AuthHeaderValue {
            get { return this.authHeaderValueField; }
            set { this.authHeaderValueField = value; }
        }

        /// <summary>
        /// This header is marked Direction Out, so a value assigned here by the caller is never
        /// sent.
        /// </summary>
        public ResHeader ResHeaderValue {
            get { return this.resHeaderValueField; }
            set { this.resHeaderValueField = value; }
        }

        [SoapHeader("ResHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("https://api.baidu.com/sem/sms/v3/CampaignService/getAllCampaign", RequestElementName="getAllCampaignRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("campaignTypes", Form=XmlSchemaForm.Unqualified)]
        public CampaignType[] getAllCampaign() {
            // An empty argument array matches the empty parameter list, so the request is a bare
            // getAllCampaignRequest element. Only the AuthHeader tells the server which account to
            // list.
            object[] results = this.Invoke("getAllCampaign", new object[] {  });
            return ((CampaignType[])(results[0]));
        }

        [SoapHeader("ResHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("https://api.baidu.com/sem/sms/v3/CampaignService/getCampaignByCampaignId", RequestElementName="getCampaignByCampaignIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("campaignTypes", Form=XmlSchemaForm.Unqualified)]
        public CampaignType[] getCampaignByCampaignId([XmlElement("campaignIds", Form=XmlSchemaForm.Unqualified)] long[] campaignIds) {
            // Each id becomes one campaignIds element inside getCampaignByCampaignIdRequest. Each
            // campaignTypes element of the reply becomes one array entry.
            object[] results = this.Invoke("getCampaignByCampaignId", new object[] { campaignIds });
            return ((CampaignType[])(results[0]));
        }

        [SoapHeader("ResHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("https://api.baidu.com/sem/sms/v3/CampaignService/addCampaign", RequestElementName="addCampaignRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void addCampaign([XmlElement("campaignTypes", Form=XmlSchemaForm.Unqualified)] ref CampaignType[] campaignTypes) {
            // For a void method with a ref parameter, Invoke returns the updated parameter in
            // results[0].
            object[] results = this.Invoke("addCampaign", new object[] { campaignTypes });
            // The caller's variable now refers to the objects built from the reply, not the ones
            // passed in, so read server-filled values such as campaignId from this array.
            campaignTypes = ((CampaignType[])(results[0]));
        }

        [SoapHeader("ResHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("https://api.baidu.com/sem/sms/v3/CampaignService/updateCampaign", RequestElementName="updateCampaignRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void updateCampaign([XmlElement("campaignTypes", Form=XmlSchemaForm.Unqualified)] ref CampaignType[] campaignTypes) {
            // Only set value fields whose Specified flag is true are written, and a null string or
            // array writes nothing, so an update sends just the fields the caller filled in.
            object[] results = this.Invoke("updateCampaign", new object[] { campaignTypes });
            campaignTypes = ((CampaignType[])(results[0]));
        }

        [SoapHeader("ResHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("https://api.baidu.com/sem/sms/v3/CampaignService/deleteCampaign", RequestElementName="deleteCampaignRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("result", Form=XmlSchemaForm.Unqualified)]
        public int deleteCampaign([XmlElement("campaignIds", Form=XmlSchemaForm.Unqualified)] long[] campaignIds) {
            // The int read from the result element is unboxed from results[0].
            object[] results = this.Invoke("deleteCampaign", new object[] { campaignIds });
            return ((int)(results[0]));
        }
    }

    /// <summary>Sent as the SOAP header of every call: the account, its password, the API token, the account acted for and the client id (also sent as the HTTP header UUID).</summary>
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// Unqualified child elements carry no namespace, while XmlRoot places the header element
        /// itself in common/v2. Leave a field null to omit its element.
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
        /// <summary>
        /// The desc and failures fields are null when the reply leaves them out, and each failures
        /// element becomes one array entry.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string desc;

        [XmlElement("failures", Form=XmlSchemaForm.Unqualified)]
        public Failure[] failures;

        /// <summary>
        /// A missing oprs element leaves oprsSpecified false and oprs at 0. The same applies to
        /// each flagged int in this class.
        /// </summary>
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

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int status;

        [XmlIgnore]
        public bool statusSpecified;
    }

    /// <summary>One failed item: position names the request element, e.g. keywordTypes[2].</summary>
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    public partial class Failure {
        /// <summary>
        /// Check codeSpecified before relying on a code of 0.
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
    public partial class CampaignType {
        /// <summary>
        /// A campaignId of 0 with campaignIdSpecified false is not written. When reading, the flag
        /// shows whether the reply carried an id.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long campaignId;

        [XmlIgnore]
        public bool campaignIdSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string campaignName;

        /// <summary>
        /// Setting budget without budgetSpecified sends no budget element. For example, a budget of
        /// 100.0 is only sent once the flag is set to true.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double budget;

        [XmlIgnore]
        public bool budgetSpecified;

        /// <summary>
        /// Each int becomes a separate regionTarget element, and a null array writes none.
        /// </summary>
        [XmlElement("regionTarget", Form=XmlSchemaForm.Unqualified)]
        public int[] regionTarget;

        [XmlElement("negativeWords", Form=XmlSchemaForm.Unqualified)]
        public string[] negativeWords;

        [XmlElement("exactNegativeWords", Form=XmlSchemaForm.Unqualified)]
        public string[] exactNegativeWords;

        /// <summary>
        /// Each ScheduleType is written as its own schedule element, directly under the campaign
        /// element.
        /// </summary>
        [XmlElement("schedule", Form=XmlSchemaForm.Unqualified)]
        public ScheduleType[] schedule;

        /// <summary>
        /// Each string in excludeIp becomes its own excludeIp element, and a null array writes
        /// none.
        /// </summary>
        [XmlElement("excludeIp", Form=XmlSchemaForm.Unqualified)]
        public string[] excludeIp;

        /// <summary>
        /// The ints showProb, device and bidPrefer are written only while their own Specified flags
        /// are true.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int showProb;

        [XmlIgnore]
        public bool showProbSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int device;

        [XmlIgnore]
        public bool deviceSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int bidPrefer;

        [XmlIgnore]
        public bool bidPreferSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double priceRatio;

        [XmlIgnore]
        public bool priceRatioSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double pcPriceRatio;

        [XmlIgnore]
        public bool pcPriceRatioSpecified;

        /// <summary>
        /// XmlSerializer writes a DateTime field as xs:dateTime, and the DateTime's Kind decides
        /// whether a time-zone offset is written. The value is sent only when startDateSpecified is
        /// true, and the same holds for endDate.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public System.DateTime startDate;

        [XmlIgnore]
        public bool startDateSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public System.DateTime endDate;

        [XmlIgnore]
        public bool endDateSpecified;

        /// <summary>
        /// Because pause is a bool, only pauseSpecified separates sending false from not sending
        /// the field.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool pause;

        [XmlIgnore]
        public bool pauseSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int status;

        [XmlIgnore]
        public bool statusSpecified;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class ScheduleType {
        /// <summary>
        /// Each of the three longs has its own flag. An entry whose flags are all false is written
        /// as an empty schedule element.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long weekDay;

        [XmlIgnore]
        public bool weekDaySpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long startHour;

        [XmlIgnore]
        public bool startHourSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long endHour;

        [XmlIgnore]
        public bool endHourSpecified;
    }
}
