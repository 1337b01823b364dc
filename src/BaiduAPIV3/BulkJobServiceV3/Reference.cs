// The types the BulkJobService proxy beside this file names: the SOAP headers, the data it sends and
// receives, and its async completion events.
#pragma warning disable 1591

namespace BaiduAPIV3.BulkJobServiceV3 {
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>Sent as the SOAP header of every call: the account, its password, the API token, the account acted for and the client id (also sent as the HTTP header UUID).</summary>
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// This is a separate type from the AuthHeader classes in the AdgroupServiceV3 and
        /// CampaignServiceV3 namespaces, even though the XML is the same. An object made for one of
        /// those proxies cannot be assigned here and has to be copied field by field. A field left
        /// null writes no element.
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
        /// This is filled only from responses. The failures elements are read into the array one
        /// entry each, with no wrapping element.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string desc;

        [XmlElement("failures", Form=XmlSchemaForm.Unqualified)]
        public Failure[] failures;

        /// <summary>
        /// When an int element is missing from the reply, its Specified flag stays false and the
        /// int keeps 0. Test the flag before treating a 0 here, or in oprtime, quota, rquota and
        /// status, as a value the server sent.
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
        /// A code of 0 with codeSpecified false means the reply carried no code element.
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
    public partial class FilePathType {
        /// <summary>
        /// The five paths are independent strings. Any that is null writes no element, and any that
        /// is absent from a reply stays null, so check each one before use.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string accountFilePath;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string campaignFilePath;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string adgroupFilePath;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string keywordFilePath;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string creativeFilePath;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class VariableColumn {
        /// <summary>
        /// The needed field is a bool, so false is sent only while neededSpecified is true. Leaving
        /// the flag false omits the element entirely, which differs from sending false.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string columnName;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool needed;

        [XmlIgnore]
        public bool neededSpecified;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class ChangedCampaignIdType {
        /// <summary>
        /// Like every int or long in these types, campaignId is written only when its Specified
        /// flag is true and is 0 when a reply leaves it out.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long campaignId;

        [XmlIgnore]
        public bool campaignIdSpecified;

        /// <summary>
        /// The @ lets the C# keyword operator serve as a field name. XmlSerializer uses the name
        /// without the @, so the element is called operator.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int @operator;

        [XmlIgnore]
        public bool operatorSpecified;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class ChangedAdgroupIdType {
        /// <summary>
        /// Carries campaignId next to adgroupId, and each value has its own Specified flag, so
        /// either one can be absent independently of the other.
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
        public int @operator;

        [XmlIgnore]
        public bool operatorSpecified;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class ChangedItemIdType {
        /// <summary>
        /// Pairs an id with the adgroupId it is given under, plus the operator element. The three
        /// Specified flags are independent.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long id;

        [XmlIgnore]
        public bool idSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long adgroupId;

        [XmlIgnore]
        public bool adgroupIdSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int @operator;

        [XmlIgnore]
        public bool operatorSpecified;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class ChangedItemType {
        /// <summary>
        /// Has only id and operator, with no parent id, unlike the other Changed types.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long id;

        [XmlIgnore]
        public bool idSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int @operator;

        [XmlIgnore]
        public bool operatorSpecified;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class ChangedNewCreativeType {
        /// <summary>
        /// The fields match ChangedItemIdType, but XmlType takes the class name as the XML type
        /// name, so the two classes are not interchangeable in serialization.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long id;

        [XmlIgnore]
        public bool idSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long adgroupId;

        [XmlIgnore]
        public bool adgroupIdSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int @operator;

        [XmlIgnore]
        public bool operatorSpecified;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class ChangedNewCreativeScaleType {
        /// <summary>
        /// The type field is written only while typeSpecified is true. Each entry of ids becomes
        /// its own ids element, so an array of four longs gives four sibling elements.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int type;

        [XmlIgnore]
        public bool typeSpecified;

        [XmlElement("ids", Form=XmlSchemaForm.Unqualified)]
        public long[] ids;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class ChangedDynamicCreativeType {
        /// <summary>
        /// Same shape as ChangedNewCreativeType, except that the parent id is campaignId instead of
        /// adgroupId.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long id;

        [XmlIgnore]
        public bool idSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long campaignId;

        [XmlIgnore]
        public bool campaignIdSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int @operator;

        [XmlIgnore]
        public bool operatorSpecified;
    }

    /// <summary>
    /// A handler receives the sending object and the event args, through which the base class holds
    /// the call's results, error, cancelled flag and user state.
    /// </summary>
    public delegate void getFileStateCompletedEventHandler(object sender, getFileStateCompletedEventArgs e);

    public partial class getFileStateCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        /// <summary>
        /// Because the constructor is internal, only code in this assembly creates these args. It
        /// passes its four arguments to the base class unchanged and adds no members.
        /// </summary>
        internal getFileStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    /// <summary>
    /// Like the getFileState pair, this delegate and its args class differ only in name. Each
    /// asynchronous operation gets its own pair so that its completion event has a distinct type.
    /// </summary>
    public delegate void getAllChangedObjectsCompletedEventHandler(object sender, getAllChangedObjectsCompletedEventArgs e);

    public partial class getAllChangedObjectsCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        /// <summary>
        /// Forwards results, exception, cancelled and userState to the base class unchanged.
        /// </summary>
        internal getAllChangedObjectsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getChangedItemIdCompletedEventHandler(object sender, getChangedItemIdCompletedEventArgs e);

    public partial class getChangedItemIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getChangedItemIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getFilePathCompletedEventHandler(object sender, getFilePathCompletedEventArgs e);

    public partial class getFilePathCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getFilePathCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getChangedCampaignIdCompletedEventHandler(object sender, getChangedCampaignIdCompletedEventArgs e);

    public partial class getChangedCampaignIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getChangedCampaignIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    /// <summary>
    /// Each remaining delegate has the (object sender, args) signature, paired with an args class
    /// that only forwards to the shared base.
    /// </summary>
    public delegate void getChangedIdCompletedEventHandler(object sender, getChangedIdCompletedEventArgs e);

    public partial class getChangedIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getChangedIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getChangedNewCreativeIdCompletedEventHandler(object sender, getChangedNewCreativeIdCompletedEventArgs e);

    public partial class getChangedNewCreativeIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getChangedNewCreativeIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getChangedScaleCompletedEventHandler(object sender, getChangedScaleCompletedEventArgs e);

    public partial class getChangedScaleCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getChangedScaleCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getAllObjectsCompletedEventHandler(object sender, getAllObjectsCompletedEventArgs e);

    public partial class getAllObjectsCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        /// <summary>
        /// Apart from the class name, this constructor is identical to the others in this
        /// namespace.
        /// </summary>
        internal getAllObjectsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getChangedAdgroupIdCompletedEventHandler(object sender, getChangedAdgroupIdCompletedEventArgs e);

    public partial class getChangedAdgroupIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getChangedAdgroupIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getSelectedObjectsCompletedEventHandler(object sender, getSelectedObjectsCompletedEventArgs e);

    public partial class getSelectedObjectsCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getSelectedObjectsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void cancelDownloadCompletedEventHandler(object sender, cancelDownloadCompletedEventArgs e);

    public partial class cancelDownloadCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        /// <summary>
        /// Forwards its arguments unchanged, as the other args classes do, including when the
        /// cancelled flag is set.
        /// </summary>
        internal cancelDownloadCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getChangedDynamicCreativeIdCompletedEventHandler(object sender, getChangedDynamicCreativeIdCompletedEventArgs e);

    public partial class getChangedDynamicCreativeIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        /// <summary>
        /// This is the last pair: the constructor adds nothing beyond passing its arguments to
        /// BaiduAPIV3.SoapCompletedEventArgs.
        /// </summary>
        internal getChangedDynamicCreativeIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}
