// SOAP proxy of the Baidu v3 AccountService: reads and changes the account (budget, regions, excluded IPs).
#pragma warning disable 1591

namespace BaiduAPIV3.AccountServiceV3 {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name="AccountServiceSOAP", Namespace="https://api.baidu.com/sem/sms/v3")]
    public class AccountService : SoapHttpClientProtocol {

        private AuthHeader authHeaderValueField;

        private ResHeader resHeaderValueField;

        public AccountService() {
            this.Url = global::BaiduAPIV3.Properties.Settings.Default.BaiduAPIV3_AccountServiceV3_AccountService;
        }

        public AuthHeader AuthHeaderValue {
            get { return this.authHeaderValueField; }
            set { this.authHeaderValueField = value; }
        }

        public ResHeader ResHeaderValue {
            get { return this.resHeaderValueField; }
            set { this.resHeaderValueField = value; }
        }

        [SoapHeader("ResHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("https://api.baidu.com/sem/sms/v3/AccountService/getAccountInfo", RequestElementName="getAccountInfoRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("accountInfoType", Form=XmlSchemaForm.Unqualified)]
        public AccountInfoType getAccountInfo([XmlElement("requestData", Form=XmlSchemaForm.Unqualified)] string[] requestData) {
            object[] results = this.Invoke("getAccountInfo", new object[] { requestData });
            return ((AccountInfoType)(results[0]));
        }

        [SoapHeader("ResHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("https://api.baidu.com/sem/sms/v3/AccountService/updateAccountInfo", RequestElementName="updateAccountInfoRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("accountInfoType", Form=XmlSchemaForm.Unqualified)]
        public AccountInfoType updateAccountInfo([XmlElement(Form=XmlSchemaForm.Unqualified)] AccountInfoType accountInfoType) {
            object[] results = this.Invoke("updateAccountInfo", new object[] { accountInfoType });
            return ((AccountInfoType)(results[0]));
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
    public partial class AccountInfoType {
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long userid;

        [XmlIgnore]
        public bool useridSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double balance;

        [XmlIgnore]
        public bool balanceSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double pcBalance;

        [XmlIgnore]
        public bool pcBalanceSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double mobileBalance;

        [XmlIgnore]
        public bool mobileBalanceSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double cost;

        [XmlIgnore]
        public bool costSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double payment;

        [XmlIgnore]
        public bool paymentSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int budgetType;

        [XmlIgnore]
        public bool budgetTypeSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double budget;

        [XmlIgnore]
        public bool budgetSpecified;

        [XmlElement("regionTarget", Form=XmlSchemaForm.Unqualified)]
        public int[] regionTarget;

        [XmlElement("excludeIp", Form=XmlSchemaForm.Unqualified)]
        public string[] excludeIp;

        [XmlElement("openDomains", Form=XmlSchemaForm.Unqualified)]
        public string[] openDomains;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string regDomain;

        [XmlElement("budgetOfflineTime", Form=XmlSchemaForm.Unqualified)]
        public OfflineTimeType[] budgetOfflineTime;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int userStat;

        [XmlIgnore]
        public bool userStatSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool isDynamicCreative;

        [XmlIgnore]
        public bool isDynamicCreativeSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool isDynamicTagSublink;

        [XmlIgnore]
        public bool isDynamicTagSublinkSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool isDynamicTitle;

        [XmlIgnore]
        public bool isDynamicTitleSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool isDynamicHotRedirect;

        [XmlIgnore]
        public bool isDynamicHotRedirectSpecified;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class OfflineTimeType {
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int flag;

        [XmlIgnore]
        public bool flagSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public System.DateTime time;

        [XmlIgnore]
        public bool timeSpecified;
    }
}
