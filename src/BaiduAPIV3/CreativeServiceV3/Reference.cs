// The types the CreativeService proxy beside this file names: the SOAP headers, the data it sends and
// receives, and its async completion events.
#pragma warning disable 1591

namespace BaiduAPIV3.CreativeServiceV3 {
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>Sent as the SOAP header of every call: the account, its password, the API token, the account acted for and the client id (also sent as the HTTP header UUID).</summary>
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// Each field of this header is written as an unqualified child element, so only the header
        /// element itself carries the common/v2 namespace. A field left null is left out of the
        /// header, not sent as an empty element.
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
        /// desc is a plain string. It stays null when the response header has no desc element.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string desc;

        /// <summary>
        /// Each Failure is written as its own failures element directly inside the header, with no
        /// wrapping list element. When the response carries none, the array stays null, so test for
        /// null before looping over it.
        /// </summary>
        [XmlElement("failures", Form=XmlSchemaForm.Unqualified)]
        public Failure[] failures;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int oprs;

        /// <summary>
        /// XmlSerializer sets this flag to true only when an oprs element arrives. If oprs reads 0
        /// and the flag is false, the element was missing, not sent as zero. The other Specified
        /// flags in these files pair with the field above them in the same way.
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

        /// <summary>
        /// Check statusSpecified before reading status. A response without a status element leaves
        /// status at its default 0, which would otherwise look like the done case.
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
        /// code is an int, so it can't show that it is absent. Only codeSpecified tells a real code
        /// 0 apart from a missing one.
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
    public partial class CreativeType {
        /// <summary>
        /// In this type each value-typed member is written only when its paired flag is true. For
        /// example, creativeId = 5 with creativeIdSpecified left false produces no creativeId
        /// element at all.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long creativeId;

        [XmlIgnore]
        public bool creativeIdSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long adgroupId;

        [XmlIgnore]
        public bool adgroupIdSpecified;

        /// <summary>
        /// Strings need no flag. A null title, description or URL simply leaves that element out of
        /// the request.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string title;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string description1;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string description2;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string pcDestinationUrl;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string pcDisplayUrl;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string mobileDestinationUrl;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string mobileDisplayUrl;

        /// <summary>
        /// A bool can't be null, so pause = false and "not sent" differ only through
        /// pauseSpecified. Setting pause = false without the flag sends nothing.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool pause;

        [XmlIgnore]
        public bool pauseSpecified;

        /// <summary>
        /// status and devicePreference follow the same rule. Each is sent, or trusted when read
        /// back, only together with its Specified flag.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int status;

        [XmlIgnore]
        public bool statusSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int devicePreference;

        [XmlIgnore]
        public bool devicePreferenceSpecified;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class GroupCreative {
        /// <summary>
        /// Pairs one ad group id with the creatives under it. The id is written only when
        /// adgroupIdSpecified is true.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long adgroupId;

        [XmlIgnore]
        public bool adgroupIdSpecified;

        /// <summary>
        /// The creatives are written as repeated creativeTypes elements after adgroupId, with no
        /// wrapper element. A null array writes none.
        /// </summary>
        [XmlElement("creativeTypes", Form=XmlSchemaForm.Unqualified)]
        public CreativeType[] creativeTypes;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class GroupCreativeId {
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long adgroupId;

        [XmlIgnore]
        public bool adgroupIdSpecified;

        /// <summary>
        /// Each id becomes its own sibling element. Three ids give three creativeIds elements, in
        /// array order, after adgroupId.
        /// </summary>
        [XmlElement("creativeIds", Form=XmlSchemaForm.Unqualified)]
        public long[] creativeIds;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class StatusType {
        /// <summary>
        /// Pairs one id with one status value. Each is written only when its own flag is set.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long id;

        [XmlIgnore]
        public bool idSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int status;

        [XmlIgnore]
        public bool statusSpecified;
    }

    /// <summary>
    /// This is the signature a handler for the addCreative completion event must have. e carries
    /// the outcome through the shared SoapCompletedEventArgs base.
    /// </summary>
    public delegate void addCreativeCompletedEventHandler(object sender, addCreativeCompletedEventArgs e);

    public partial class addCreativeCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        /// <summary>
        /// The constructor is internal, so only code in this assembly creates these arguments. It
        /// passes the raw results array, any exception, the cancel flag and the caller's state
        /// object to the base unchanged.
        /// </summary>
        internal addCreativeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void updateCreativeCompletedEventHandler(object sender, updateCreativeCompletedEventArgs e);

    public partial class updateCreativeCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal updateCreativeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void activateCreativeCompletedEventHandler(object sender, activateCreativeCompletedEventArgs e);

    public partial class activateCreativeCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal activateCreativeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void deleteCreativeCompletedEventHandler(object sender, deleteCreativeCompletedEventArgs e);

    public partial class deleteCreativeCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal deleteCreativeCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getCreativeIdByAdgroupIdCompletedEventHandler(object sender, getCreativeIdByAdgroupIdCompletedEventArgs e);

    public partial class getCreativeIdByAdgroupIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getCreativeIdByAdgroupIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    /// <summary>
    /// getCreativeByAdgroupId follows the same delegate and argument pattern as the completion
    /// types above. Only the type names differ.
    /// </summary>
    public delegate void getCreativeByAdgroupIdCompletedEventHandler(object sender, getCreativeByAdgroupIdCompletedEventArgs e);

    public partial class getCreativeByAdgroupIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getCreativeByAdgroupIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getCreativeByCreativeIdCompletedEventHandler(object sender, getCreativeByCreativeIdCompletedEventArgs e);

    public partial class getCreativeByCreativeIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getCreativeByCreativeIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getCreativeStatusCompletedEventHandler(object sender, getCreativeStatusCompletedEventArgs e);

    public partial class getCreativeStatusCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getCreativeStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getCreativeStatusZipCompletedEventHandler(object sender, getCreativeStatusZipCompletedEventArgs e);

    public partial class getCreativeStatusZipCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        /// <summary>
        /// Like every argument class here, this one adds no members of its own. Whatever it exposes
        /// comes from SoapCompletedEventArgs.
        /// </summary>
        internal getCreativeStatusZipCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}
