// SOAP proxy of the Baidu v3 FolderService: the folders of monitored keywords.
#pragma warning disable 1591

namespace BaiduAPIV3.FolderServiceV3 {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// DesignerCategory("code") makes Visual Studio open this component class in the code editor
    /// instead of the designer. The binding attribute names the SOAP binding and the namespace the
    /// methods below are described against.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name="FolderServiceSOAP", Namespace="https://api.baidu.com/sem/sms/v3")]
    public class FolderService : SoapHttpClientProtocol {

        /// <summary>
        /// Holds the object serialized as the request header of each call marked with
        /// SoapHeader("AuthHeaderValue").
        /// </summary>
        private AuthHeader authHeaderValueField;

        /// <summary>
        /// Holds the header the framework reads back from the response of each call marked
        /// Direction.Out.
        /// </summary>
        private ResHeader resHeaderValueField;

        public FolderService() {
            // The endpoint comes from application settings when the proxy is built. Assigning Url
            // later sends all later calls to the new address.
            this.Url = global::BaiduAPIV3.Properties.Settings.Default.BaiduAPIV3_FolderServiceV3_FolderService;
        }

        /// <summary>
        /// The SoapHeader attributes find this property by the string "AuthHeaderValue". Renaming
        /// the property without changing those strings breaks header binding when the framework
        /// reflects over the methods.
        /// </summary>
        public AuthHeader AuthHeaderValue {
            get { return this.authHeaderValueField; }
            set { this.authHeaderValueField = value; }
        }

        /// <summary>
        /// This value is filled in after a call returns, and a later call on the same instance can
        /// replace it. Read it right after the call it belongs to, and don't share one instance
        /// across concurrent calls when the header matters.
        /// </summary>
        public ResHeader ResHeaderValue {
            get { return this.resHeaderValueField; }
            set { this.resHeaderValueField = value; }
        }

        /// <summary>
        /// The request is a getFolderRequest element in the v3 namespace, holding one folderIds
        /// element per id. The auth header goes out with it, and the response header is read back
        /// into ResHeaderValue.
        /// </summary>
        [SoapHeader("ResHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("https://api.baidu.com/sem/sms/v3/FolderService/getFolder", RequestElementName="getFolderRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("folders", Form=XmlSchemaForm.Unqualified)]
        public FolderType[] getFolder([XmlElement("folderIds", Form=XmlSchemaForm.Unqualified)] long[] folderIds) {
            // Invoke looks up this method's SOAP metadata by the name "getFolder", so the string
            // must match the method name. Invoke blocks until the response has been parsed.
            object[] results = this.Invoke("getFolder", new object[] { folderIds });
            // results[0] holds the deserialized return value: the repeated folders elements of the
            // response, gathered into an array.
            return ((FolderType[])(results[0]));
        }

        [SoapHeader("ResHeaderValue", Direction=SoapHeaderDirection.Out)]
        [SoapHeader("AuthHeaderValue")]
        [SoapDocumentMethod("https://api.baidu.com/sem/sms/v3/FolderService/getMonitorWordByFolderId", RequestElementName="getMonitorWordByFolderIdRequest", RequestNamespace="https://api.baidu.com/sem/sms/v3", ResponseNamespace="https://api.baidu.com/sem/sms/v3", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: XmlElement("folderMonitors", Form=XmlSchemaForm.Unqualified)]
        public FolderMonitor[] getMonitorWordByFolderId([XmlElement("folderIds", Form=XmlSchemaForm.Unqualified)] long[] folderIds) {
            // This works the same way as getFolder, but the wrapper is
            // getMonitorWordByFolderIdRequest and the method-name string is
            // "getMonitorWordByFolderId".
            object[] results = this.Invoke("getMonitorWordByFolderId", new object[] { folderIds });
            // The cast to FolderMonitor[] relies on the return attribute mapping each
            // folderMonitors element to one FolderMonitor.
            return ((FolderMonitor[])(results[0]));
        }
    }

    /// <summary>Sent as the SOAP header of every call: the account, its password, the API token, the account acted for and the client id (also sent as the HTTP header UUID).</summary>
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// This AuthHeader is a separate type from the same-named classes in the other service
        /// namespaces. A header object built for another proxy can't be assigned to this proxy's
        /// AuthHeaderValue.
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

        /// <summary>
        /// The failures are repeated elements with no wrapper. The array stays null when the
        /// response has none.
        /// </summary>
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
        /// status reads 0 when the element is absent, so check statusSpecified first.
        /// </summary>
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
    public partial class FolderType {
        /// <summary>
        /// folderId is written and trusted only with folderIdSpecified true. folderName needs no
        /// flag, because null omits it.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long folderId;

        [XmlIgnore]
        public bool folderIdSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string folderName;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class MonitorType {
        /// <summary>
        /// Each long and int member below pairs with its own Specified flag. A MonitorType read
        /// back with idSpecified false has id 0 only because the element was missing.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long monitorId;

        [XmlIgnore]
        public bool monitorIdSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long id;

        [XmlIgnore]
        public bool idSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int type;

        [XmlIgnore]
        public bool typeSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long campaignId;

        [XmlIgnore]
        public bool campaignIdSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long adgroupId;

        [XmlIgnore]
        public bool adgroupIdSpecified;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class FolderMonitor {
        /// <summary>
        /// Groups the monitors returned for one folderId.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long folderId;

        [XmlIgnore]
        public bool folderIdSpecified;

        /// <summary>
        /// The monitors are repeated elements directly under the FolderMonitor. A folder with none
        /// leaves the array null.
        /// </summary>
        [XmlElement("monitors", Form=XmlSchemaForm.Unqualified)]
        public MonitorType[] monitors;
    }
}
