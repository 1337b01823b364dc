// SOAP proxy of the Baidu v3 AdgroupService: reads, adds, changes and deletes units (adgroups).
#pragma warning disable 1591

namespace BaiduAPIV3.AdgroupServiceV3 {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Every wrapper below follows one path: the inherited Invoke serializes the arguments
    /// according to the method's attributes, posts the SOAP envelope to Url and returns the
    /// response parts as an object array, and the wrapper then casts element 0 to its declared
    /// type. If the server answers with a SOAP fault, Invoke throws SoapException and the cast is
    /// never reached. Both header properties are fields of the instance, so calls made at the same
    /// time on one proxy read and replace the same headers.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name="AdgroupServiceSOAP", Namespace="https://api.baidu.com/sem/sms/v3")]
    public class AdgroupService : SoapHttpClientProtocol {

        /// <summary>
        /// Set this through AuthHeaderValue before the first call. Each method below marked
        /// SoapHeader("AuthHeaderValue") writes it into its request, so one assignment serves every
        /// later call on this instance.
        /// </summary>
        private AuthHeader authHeaderValueField;

        /// <summary>
        /// The proxy replaces this with the response header after each call, so read it straight
        /// after the call it belongs to, because the next call overwrites it.
        /// </summary>
        private ResHeader resHeaderValueField;

        public AdgroupService() {
            // The endpoint is read from the application settings when the proxy is constructed.
            // Assigning Url afterwards, before a call, sends the requests to another address.
            this.Url = global::BaiduAPIV3.Properties.Settings.Default.BaiduAPIV3_AdgroupServiceV3_AdgroupService;
        }

        /// <summary>
        /// Only this namespace's AuthHeader fits here. The same-named classes in the other service
        /// namespaces are separate CLR types, so a header built for another proxy has to be copied
        /// field by field.
        /// </summary>
        public AuthHeader AuthHeaderValue {
            get { return this.authHeaderValueField; }
            set { this.authHeaderValueField = value; }
        }

        /// <summary>
        /// The methods mark this header Direction Out, so the proxy only fills it from responses. A
        /// value assigned by the caller is not sent.
        /// </summary>
        public ResHeader ResHeaderValue {
            get { return this.resHeaderValueField; }
            set { this.resHeaderValueField = value; }
        }

        [SoapHeader("ResHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("https://api.baidu.com/sem/sms/v3/AdgroupService/getAdgroupByCampaignId", RequestElementName="getAdgroupByCampaignIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("campaignAdgroups", Form=XmlSchemaForm.Unqualified)]
        public CampaignAdgroup[] getAdgroupByCampaignId([XmlElement("campaignIds", Form=XmlSchemaForm.Unqualified)] long[] campaignIds) {
            // The string has to equal the C# method name, because Invoke uses it to find this
            // method's SoapDocumentMethod attribute. Each id becomes its own campaignIds element
            // inside getAdgroupByCampaignIdRequest, so three ids give three sibling elements.
            object[] results = this.Invoke("getAdgroupByCampaignId", new object[] { campaignIds });
            // With Wrapped style the return value is the first entry of results, and each
            // campaignAdgroups element of the reply becomes one CampaignAdgroup.
            return ((CampaignAdgroup[])(results[0]));
        }

        [SoapHeader("ResHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("https://api.baidu.com/sem/sms/v3/AdgroupService/getAdgroupByAdgroupId", RequestElementName="getAdgroupByAdgroupIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("adgroupTypes", Form=XmlSchemaForm.Unqualified)]
        public AdgroupType[] getAdgroupByAdgroupId([XmlElement("adgroupIds", Form=XmlSchemaForm.Unqualified)] long[] adgroupIds) {
            // Same shape as getAdgroupByCampaignId: the ids are sent as repeated adgroupIds
            // elements and the reply's adgroupTypes elements come back as the array cast below.
            object[] results = this.Invoke("getAdgroupByAdgroupId", new object[] { adgroupIds });
            return ((AdgroupType[])(results[0]));
        }

        [SoapHeader("ResHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("https://api.baidu.com/sem/sms/v3/AdgroupService/addAdgroup", RequestElementName="addAdgroupRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void addAdgroup([XmlElement("adgroupTypes", Form=XmlSchemaForm.Unqualified)] ref AdgroupType[] adgroupTypes) {
            // The ref array is both sent and returned under the element name adgroupTypes. For a
            // ref parameter Invoke puts the returned value in results[0], because the method
            // itself returns void.
            object[] results = this.Invoke("addAdgroup", new object[] { adgroupTypes });
            // After this line the caller's variable points at new objects built from the response,
            // not at the ones passed in. Ids the server assigned are therefore found in this
            // array, and the original objects stay unchanged.
            adgroupTypes = ((AdgroupType[])(results[0]));
        }

        [SoapHeader("ResHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("https://api.baidu.com/sem/sms/v3/AdgroupService/updateAdgroup", RequestElementName="updateAdgroupRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void updateAdgroup([XmlElement("adgroupTypes", Form=XmlSchemaForm.Unqualified)] ref AdgroupType[] adgroupTypes) {
            // Because of the Specified pattern, a value-type field whose flag is false is left out
            // of the request and a null string or array writes no element. An update therefore
            // carries only the fields the caller has marked or filled.
            object[] results = this.Invoke("updateAdgroup", new object[] { adgroupTypes });
            adgroupTypes = ((AdgroupType[])(results[0]));
        }

        [SoapHeader("ResHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("https://api.baidu.com/sem/sms/v3/AdgroupService/deleteAdgroup", RequestElementName="deleteAdgroupRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("result", Form=XmlSchemaForm.Unqualified)]
        public int deleteAdgroup([XmlElement("adgroupIds", Form=XmlSchemaForm.Unqualified)] long[] adgroupIds) {
            // The int comes from the result element of the response and is unboxed from
            // results[0].
            object[] results = this.Invoke("deleteAdgroup", new object[] { adgroupIds });
            return ((int)(results[0]));
        }
    }

    /// <summary>Sent as the SOAP header of every call: the account, its password, the API token, the account acted for and the client id (also sent as the HTTP header UUID).</summary>
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// With the Unqualified form these child elements carry no namespace, while the header
        /// element itself is placed in common/v2 by XmlRoot. A field left null writes no element.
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
        /// When the reply is read, each failures element becomes one Failure entry, without a
        /// wrapping element.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string desc;

        [XmlElement("failures", Form=XmlSchemaForm.Unqualified)]
        public Failure[] failures;

        /// <summary>
        /// If the reply lacks oprs, oprsSpecified stays false and oprs keeps its default 0. Check
        /// the flag before treating 0 as a real count. The same holds for each int below.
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
        /// A code of 0 with codeSpecified false means the element was absent.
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
    public partial class AdgroupType {
        /// <summary>
        /// XmlSerializer writes adgroupId only while adgroupIdSpecified is true, and sets the flag
        /// when a reply contains the element. An id left at 0 with the flag false is simply not
        /// sent.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long adgroupId;

        [XmlIgnore]
        public bool adgroupIdSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long campaignId;

        [XmlIgnore]
        public bool campaignIdSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string adgroupName;

        /// <summary>
        /// For example, maxPrice set to 1.5 while maxPriceSpecified is false sends no maxPrice
        /// element at all, so set both.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double maxPrice;

        [XmlIgnore]
        public bool maxPriceSpecified;

        /// <summary>
        /// Each string becomes its own negativeWords element with no wrapper. A null array writes
        /// none. The same holds for exactNegativeWords.
        /// </summary>
        [XmlElement("negativeWords", Form=XmlSchemaForm.Unqualified)]
        public string[] negativeWords;

        [XmlElement("exactNegativeWords", Form=XmlSchemaForm.Unqualified)]
        public string[] exactNegativeWords;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double priceRatio;

        [XmlIgnore]
        public bool priceRatioSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double pcPriceRatio;

        [XmlIgnore]
        public bool pcPriceRatioSpecified;

        /// <summary>
        /// Since pause is a bool, only pauseSpecified tells "false" apart from "not sent".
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
    public partial class CampaignAdgroup {
        /// <summary>
        /// Each AdgroupType is written as a repeated adgroupTypes element directly under this
        /// element, next to the campaignId.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long campaignId;

        [XmlIgnore]
        public bool campaignIdSpecified;

        [XmlElement("adgroupTypes", Form=XmlSchemaForm.Unqualified)]
        public AdgroupType[] adgroupTypes;
    }
}
