// The types the KRService proxy beside this file names: the SOAP headers, the data it sends and
// receives, and its async completion events.
#pragma warning disable 1591

namespace BaiduAPIV3.KRServiceV3 {
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>Sent as the SOAP header of every call: the account, its password, the API token, the account acted for and the client id (also sent as the HTTP header UUID).</summary>
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// Separate from the AuthHeader types of the other services, even though it has the same
        /// fields and namespace.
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
        /// One failures element per Failure, with no wrapper, and null when the response carries
        /// none.
        /// </summary>
        [XmlElement("failures", Form=XmlSchemaForm.Unqualified)]
        public Failure[] failures;

        /// <summary>
        /// As with every Specified pair here, oprs 0 with oprsSpecified false means the element was
        /// missing.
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

        /// <summary>
        /// Read status only when statusSpecified is true, because a missing element leaves the
        /// default 0.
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
    public partial class KRResult {
        /// <summary>
        /// word is a string and needs no flag. Every numeric member of KRResult has one.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string word;

        /// <summary>
        /// exactPV, phrasePV and broadPV are longs, each with its own flag. A result missing
        /// broadPV keeps broadPV at 0 with broadPVSpecified false, so check the flag before using
        /// the 0.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long exactPV;

        [XmlIgnore]
        public bool exactPVSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long phrasePV;

        [XmlIgnore]
        public bool phrasePVSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long broadPV;

        [XmlIgnore]
        public bool broadPVSpecified;

        /// <summary>
        /// competition, hotMonth and hotMonthPV follow the same pairing. Each can be absent on its
        /// own.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int competition;

        [XmlIgnore]
        public bool competitionSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int hotMonth;

        [XmlIgnore]
        public bool hotMonthSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long hotMonthPV;

        [XmlIgnore]
        public bool hotMonthPVSpecified;

        /// <summary>
        /// group is a string, null when the element is absent.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string group;

        /// <summary>
        /// flag1 and flag2 are ints with their own Specified flags, like the other value members.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int flag1;

        [XmlIgnore]
        public bool flag1Specified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int flag2;

        [XmlIgnore]
        public bool flag2Specified;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class SeedFilter {
        /// <summary>
        /// Each filter condition in this type is optional on the wire: a value member is sent only
        /// when its Specified flag is true. A new SeedFilter with no flags set sends only its
        /// non-null strings and array.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int matchType;

        [XmlIgnore]
        public bool matchTypeSpecified;

        /// <summary>
        /// Each negative word is written as its own negativeWord element, and a null array writes
        /// none.
        /// </summary>
        [XmlElement("negativeWord", Form=XmlSchemaForm.Unqualified)]
        public string[] negativeWord;

        /// <summary>
        /// pvLow and pvHigh are independent. With pvLow = 100 and pvLowSpecified true, but
        /// pvHighSpecified false, only the lower bound is sent.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pvLow;

        [XmlIgnore]
        public bool pvLowSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long pvHigh;

        [XmlIgnore]
        public bool pvHighSpecified;

        /// <summary>
        /// competeLow and competeHigh work like the pv bounds. Set either flag alone to send a
        /// one-sided range.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int competeLow;

        [XmlIgnore]
        public bool competeLowSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int competeHigh;

        [XmlIgnore]
        public bool competeHighSpecified;

        /// <summary>
        /// searchRegion is left out of the request when null.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string searchRegion;

        /// <summary>
        /// regionExtend = false is sent only when regionExtendSpecified is true. Otherwise the
        /// element is omitted.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool regionExtend;

        [XmlIgnore]
        public bool regionExtendSpecified;

        /// <summary>
        /// maxNum = 0 is sent as 0 only with maxNumSpecified true. Otherwise no maxNum element is
        /// written.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int maxNum;

        [XmlIgnore]
        public bool maxNumSpecified;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class SeedUrl {
        /// <summary>
        /// A null url writes an empty SeedUrl element with no url child.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string url;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class AutoAdGroupResult {
        /// <summary>
        /// Pairs an ad group name with the keyword results placed under it.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string adgroupName;

        /// <summary>
        /// Each KRResult is written as a repeated keywords element. The array is null when none
        /// arrive.
        /// </summary>
        [XmlElement("keywords", Form=XmlSchemaForm.Unqualified)]
        public KRResult[] keywords;
    }

    /// <summary>
    /// This is the handler signature for the getAdGroupBySeedWords completion event.
    /// </summary>
    public delegate void getAdGroupBySeedWordsCompletedEventHandler(object sender, getAdGroupBySeedWordsCompletedEventArgs e);

    public partial class getAdGroupBySeedWordsCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        /// <summary>
        /// The constructor is internal, so only code in this assembly creates these arguments. It
        /// hands results, exception, cancel flag and user state to SoapCompletedEventArgs
        /// unchanged.
        /// </summary>
        internal getAdGroupBySeedWordsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getKRbySeedWordCompletedEventHandler(object sender, getKRbySeedWordCompletedEventArgs e);

    public partial class getKRbySeedWordCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getKRbySeedWordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getKRFileIdbySeedWordCompletedEventHandler(object sender, getKRFileIdbySeedWordCompletedEventArgs e);

    public partial class getKRFileIdbySeedWordCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getKRFileIdbySeedWordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getKRFileStateCompletedEventHandler(object sender, getKRFileStateCompletedEventArgs e);

    public partial class getKRFileStateCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getKRFileStateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getKRFilePathCompletedEventHandler(object sender, getKRFilePathCompletedEventArgs e);

    public partial class getKRFilePathCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getKRFilePathCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    /// <summary>
    /// The getKRQuota completion types follow the same delegate and argument pattern as the others
    /// in this file.
    /// </summary>
    public delegate void getKRQuotaCompletedEventHandler(object sender, getKRQuotaCompletedEventArgs e);

    public partial class getKRQuotaCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getKRQuotaCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getKRbySeedUrlCompletedEventHandler(object sender, getKRbySeedUrlCompletedEventArgs e);

    public partial class getKRbySeedUrlCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getKRbySeedUrlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getSeedWordCompletedEventHandler(object sender, getSeedWordCompletedEventArgs e);

    public partial class getSeedWordCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getSeedWordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getSeedUrlCompletedEventHandler(object sender, getSeedUrlCompletedEventArgs e);

    public partial class getSeedUrlCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getSeedUrlCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getKRCustomCompletedEventHandler(object sender, getKRCustomCompletedEventArgs e);

    public partial class getKRCustomCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getKRCustomCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getKRByMultiSeedWordCompletedEventHandler(object sender, getKRByMultiSeedWordCompletedEventArgs e);

    public partial class getKRByMultiSeedWordCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        /// <summary>
        /// Like every argument class in this file, this one adds nothing beyond what the base
        /// exposes.
        /// </summary>
        internal getKRByMultiSeedWordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}
