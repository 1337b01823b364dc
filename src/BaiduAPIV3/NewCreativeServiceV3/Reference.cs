// The types the NewCreativeService proxy beside this file names: the SOAP headers, the data it sends and
// receives, and its async completion events.
#pragma warning disable 1591

namespace BaiduAPIV3.NewCreativeServiceV3 {
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>Sent as the SOAP header of every call: the account, its password, the API token, the account acted for and the client id (also sent as the HTTP header UUID).</summary>
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// Unqualified form writes this child element with no namespace, while the header element
        /// itself stays in the common/v2 namespace. The same holds for each field marked this way
        /// in this file.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string username;

        /// <summary>
        /// A null string is left out of the header entirely, while an empty string is sent as an
        /// empty element, so the server receives the two differently.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string password;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string token;

        /// <summary>
        /// target is written like the other strings: it is omitted when null and sent as an empty
        /// element when empty.
        /// </summary>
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
        /// XmlSerializer fills this class when the response header is read. A string element
        /// missing from the response leaves its field null.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string desc;

        /// <summary>
        /// Each failure arrives as a repeated failures element with no wrapping element. A null
        /// array and an empty array both serialize to nothing.
        /// </summary>
        [XmlElement("failures", Form=XmlSchemaForm.Unqualified)]
        public Failure[] failures;

        /// <summary>
        /// Each int field here has a bool Specified flag beside it. XmlSerializer sets the flag
        /// when it reads the element and checks the flag before it writes the element.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int oprs;

        /// <summary>
        /// If this is false after a response, oprs was absent and its 0 is only the default value,
        /// not a count from the server.
        /// </summary>
        [XmlIgnore]
        public bool oprsSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int oprtime;

        [XmlIgnore]
        public bool oprtimeSpecified;

        /// <summary>
        /// The value is meaningful only when quotaSpecified is true. Otherwise it is the default 0.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int quota;

        [XmlIgnore]
        public bool quotaSpecified;

        /// <summary>
        /// The value is meaningful only when rquotaSpecified is true. Otherwise it is the default
        /// 0.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int rquota;

        [XmlIgnore]
        public bool rquotaSpecified;

        /// <summary>
        /// Read status only when statusSpecified is true. An absent element leaves status at 0,
        /// which would look like the done case.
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
        /// If codeSpecified is false, the failure carried no code and the 0 here is only the
        /// default.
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
    public partial class SublinkInfo {
        /// <summary>
        /// This class has no value-type fields, so it needs no Specified flags. Null strings are
        /// simply omitted.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string description;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string destinationUrl;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class SublinkType {
        /// <summary>
        /// sublinkId is written only when sublinkIdSpecified is true. For example, sublinkId = 5
        /// with the flag left false sends no sublinkId element at all.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long sublinkId;

        [XmlIgnore]
        public bool sublinkIdSpecified;

        /// <summary>
        /// Each SublinkInfo is written as a sibling sublinkInfos element with no wrapper, in array
        /// order.
        /// </summary>
        [XmlElement("sublinkInfos", Form=XmlSchemaForm.Unqualified)]
        public SublinkInfo[] sublinkInfos;

        /// <summary>
        /// adgroupId follows the same rule: it goes out only when adgroupIdSpecified is set.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long adgroupId;

        [XmlIgnore]
        public bool adgroupIdSpecified;

        /// <summary>
        /// pause defaults to false. Leaving pauseSpecified false omits the element, which is not
        /// the same as sending false, so set the flag whenever pause is meant to be sent.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool pause;

        [XmlIgnore]
        public bool pauseSpecified;

        /// <summary>
        /// On a response, status is meaningful only when statusSpecified is true.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int status;

        [XmlIgnore]
        public bool statusSpecified;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class MobileSublinkType {
        /// <summary>
        /// The layout matches SublinkType with its own id field, but this is a separate XML type.
        /// The two cannot be passed in place of each other.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long mobileSublinkId;

        [XmlIgnore]
        public bool mobileSublinkIdSpecified;

        /// <summary>
        /// Each item is written as a sibling sublinkInfos element, the same element name
        /// SublinkType uses.
        /// </summary>
        [XmlElement("sublinkInfos", Form=XmlSchemaForm.Unqualified)]
        public SublinkInfo[] sublinkInfos;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long adgroupId;

        [XmlIgnore]
        public bool adgroupIdSpecified;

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
    public partial class PhoneType {
        /// <summary>
        /// phoneId goes out only when phoneIdSpecified is true. Each long and bool field in this
        /// class is gated by its own flag.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long phoneId;

        [XmlIgnore]
        public bool phoneIdSpecified;

        /// <summary>
        /// phoneNum is a string, so no flag applies: null omits the element.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string phoneNum;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long adgroupId;

        [XmlIgnore]
        public bool adgroupIdSpecified;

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
    public partial class BridgeType {
        /// <summary>
        /// This class carries no content fields, only the id, the adgroup link, pause and status,
        /// each gated by its Specified flag.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long bridgeId;

        [XmlIgnore]
        public bool bridgeIdSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long adgroupId;

        [XmlIgnore]
        public bool adgroupIdSpecified;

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
    public partial class GroupSublinkId {
        /// <summary>
        /// adgroupId is written only when adgroupIdSpecified is set. The id list below is still
        /// sent without it.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long adgroupId;

        [XmlIgnore]
        public bool adgroupIdSpecified;

        /// <summary>
        /// Each long becomes its own element. For example, {7, 9} is written as two sibling
        /// sublinkIds elements; null or empty writes none.
        /// </summary>
        [XmlElement("sublinkIds", Form=XmlSchemaForm.Unqualified)]
        public long[] sublinkIds;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class GroupMobileSublinkId {
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long adgroupId;

        [XmlIgnore]
        public bool adgroupIdSpecified;

        /// <summary>
        /// Each id becomes a sibling mobileSublinkIds element, with no wrapping element.
        /// </summary>
        [XmlElement("mobileSublinkIds", Form=XmlSchemaForm.Unqualified)]
        public long[] mobileSublinkIds;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class GroupPhoneId {
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long adgroupId;

        [XmlIgnore]
        public bool adgroupIdSpecified;

        /// <summary>
        /// Each id becomes a sibling phoneIds element. A null or empty array sends no ids.
        /// </summary>
        [XmlElement("phoneIds", Form=XmlSchemaForm.Unqualified)]
        public long[] phoneIds;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class GroupBridgeId {
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long adgroupId;

        [XmlIgnore]
        public bool adgroupIdSpecified;

        /// <summary>
        /// Each id becomes a sibling bridgeIds element. A null or empty array sends no ids.
        /// </summary>
        [XmlElement("bridgeIds", Form=XmlSchemaForm.Unqualified)]
        public long[] bridgeIds;
    }

    /// <summary>
    /// Each operation has a handler delegate and an event-args class with a matching name. Each
    /// args class adds nothing to BaiduAPIV3.SoapCompletedEventArgs and passes results, error,
    /// cancel flag and user state to it unchanged.
    /// </summary>
    public delegate void getSublinkIdByAdgroupIdCompletedEventHandler(object sender, getSublinkIdByAdgroupIdCompletedEventArgs e);

    public partial class getSublinkIdByAdgroupIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        /// <summary>
        /// The constructor is internal, so only code in this assembly creates these args. Code
        /// elsewhere only receives them through the handler.
        /// </summary>
        internal getSublinkIdByAdgroupIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getSublinkBySublinkIdCompletedEventHandler(object sender, getSublinkBySublinkIdCompletedEventArgs e);

    public partial class getSublinkBySublinkIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getSublinkBySublinkIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void addSublinkCompletedEventHandler(object sender, addSublinkCompletedEventArgs e);

    public partial class addSublinkCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal addSublinkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void updateSublinkCompletedEventHandler(object sender, updateSublinkCompletedEventArgs e);

    public partial class updateSublinkCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal updateSublinkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void deleteSublinkCompletedEventHandler(object sender, deleteSublinkCompletedEventArgs e);

    public partial class deleteSublinkCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal deleteSublinkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void addMobileSublinkCompletedEventHandler(object sender, addMobileSublinkCompletedEventArgs e);

    public partial class addMobileSublinkCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal addMobileSublinkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void updateMobileSublinkCompletedEventHandler(object sender, updateMobileSublinkCompletedEventArgs e);

    public partial class updateMobileSublinkCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal updateMobileSublinkCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getMobileSublinkIdByAdgroupIdCompletedEventHandler(object sender, getMobileSublinkIdByAdgroupIdCompletedEventArgs e);

    public partial class getMobileSublinkIdByAdgroupIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getMobileSublinkIdByAdgroupIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getMobileSublinkBySublinkIdCompletedEventHandler(object sender, getMobileSublinkBySublinkIdCompletedEventArgs e);

    public partial class getMobileSublinkBySublinkIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getMobileSublinkBySublinkIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void addPhoneCompletedEventHandler(object sender, addPhoneCompletedEventArgs e);

    public partial class addPhoneCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal addPhoneCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void updatePhoneCompletedEventHandler(object sender, updatePhoneCompletedEventArgs e);

    public partial class updatePhoneCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal updatePhoneCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getPhoneIdByAdgroupIdCompletedEventHandler(object sender, getPhoneIdByAdgroupIdCompletedEventArgs e);

    public partial class getPhoneIdByAdgroupIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getPhoneIdByAdgroupIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getPhoneByPhoneIdCompletedEventHandler(object sender, getPhoneByPhoneIdCompletedEventArgs e);

    public partial class getPhoneByPhoneIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getPhoneByPhoneIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void addBridgeCompletedEventHandler(object sender, addBridgeCompletedEventArgs e);

    public partial class addBridgeCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal addBridgeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void updateBridgeCompletedEventHandler(object sender, updateBridgeCompletedEventArgs e);

    public partial class updateBridgeCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal updateBridgeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getBridgeIdByAdgroupIdCompletedEventHandler(object sender, getBridgeIdByAdgroupIdCompletedEventArgs e);

    public partial class getBridgeIdByAdgroupIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getBridgeIdByAdgroupIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getBridgeByBridgeIdCompletedEventHandler(object sender, getBridgeByBridgeIdCompletedEventArgs e);

    public partial class getBridgeByBridgeIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        /// <summary>
        /// The results array is handed to the base as is, so reading a typed result from it is left
        /// to the base or the caller.
        /// </summary>
        internal getBridgeByBridgeIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}
