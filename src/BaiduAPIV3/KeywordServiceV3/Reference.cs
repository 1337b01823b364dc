// The types the KeywordService proxy beside this file names: the SOAP headers, the data it sends and
// receives, and its async completion events.
#pragma warning disable 1591

namespace BaiduAPIV3.KeywordServiceV3 {
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>Sent as the SOAP header of every call: the account, its password, the API token, the account acted for and the client id (also sent as the HTTP header UUID).</summary>
    [XmlType(Namespace="http://api.baidu.com/sem/common/v2")]
    [XmlRoot(Namespace="http://api.baidu.com/sem/common/v2", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// A separate type from the AuthHeader classes of the other services. A header object built
        /// for one proxy can't be reused on another.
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
        /// The failures are repeated elements with no wrapper, and the array is null when the
        /// response has none.
        /// </summary>
        [XmlElement("failures", Form=XmlSchemaForm.Unqualified)]
        public Failure[] failures;

        /// <summary>
        /// oprs 0 with oprsSpecified false means the element was missing. The quota, rquota and
        /// oprtime pairs work the same way.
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
        /// Check statusSpecified before acting on status, because an absent element also reads 0.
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
        /// A code of 0 is a real code only when codeSpecified is true.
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
    public partial class KeywordType {
        /// <summary>
        /// In this type each value member is written only when its Specified flag is true.
        /// keywordId = 7 with keywordIdSpecified false sends no keywordId element.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long keywordId;

        [XmlIgnore]
        public bool keywordIdSpecified;

        /// <summary>
        /// adgroupId is written only when adgroupIdSpecified is true.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long adgroupId;

        [XmlIgnore]
        public bool adgroupIdSpecified;

        /// <summary>
        /// keyword and the two URL strings need no flag, because a null value leaves that element
        /// out.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string keyword;

        /// <summary>
        /// price is sent only with priceSpecified true. XmlSerializer writes doubles in
        /// culture-invariant form, so 1.5 goes out as 1.5 whatever the current culture.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double price;

        [XmlIgnore]
        public bool priceSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string pcDestinationUrl;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string mobileDestinationUrl;

        /// <summary>
        /// matchType and phraseType are plain ints, each with its own flag. Either can be sent
        /// without the other.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int matchType;

        [XmlIgnore]
        public bool matchTypeSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int phraseType;

        [XmlIgnore]
        public bool phraseTypeSpecified;

        /// <summary>
        /// On a read-back, status is meaningful only when statusSpecified is true.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int status;

        [XmlIgnore]
        public bool statusSpecified;

        /// <summary>
        /// pause = false is different from "not sent" only through pauseSpecified.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public bool pause;

        [XmlIgnore]
        public bool pauseSpecified;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class GroupKeyword {
        /// <summary>
        /// Pairs one ad group id with the keywords under it. The id is written only when
        /// adgroupIdSpecified is true.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long adgroupId;

        [XmlIgnore]
        public bool adgroupIdSpecified;

        /// <summary>
        /// The keywords are written as repeated keywordTypes elements after adgroupId, with no
        /// wrapper. A null array writes none.
        /// </summary>
        [XmlElement("keywordTypes", Form=XmlSchemaForm.Unqualified)]
        public KeywordType[] keywordTypes;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class GroupKeywordId {
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long adgroupId;

        [XmlIgnore]
        public bool adgroupIdSpecified;

        /// <summary>
        /// Each id becomes its own keywordIds element, so two ids give two siblings, in array
        /// order.
        /// </summary>
        [XmlElement("keywordIds", Form=XmlSchemaForm.Unqualified)]
        public long[] keywordIds;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class StatusType {
        /// <summary>
        /// Pairs an id with a status. Both are written and read only together with their own flags.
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

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class QualityType {
        /// <summary>
        /// QualityType and Quality10Type have the same members but are distinct XML types. A value
        /// of one can't stand in for the other.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long id;

        [XmlIgnore]
        public bool idSpecified;

        /// <summary>
        /// quality reads 0 when the element is absent, so check qualitySpecified first.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int quality;

        [XmlIgnore]
        public bool qualitySpecified;
    }

    [XmlType(Namespace="https://api.baidu.com/sem/sms/v3")]
    public partial class Quality10Type {
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long id;

        [XmlIgnore]
        public bool idSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int quality;

        [XmlIgnore]
        public bool qualitySpecified;
    }

    /// <summary>
    /// This is the handler signature for the addKeyword completion event.
    /// </summary>
    public delegate void addKeywordCompletedEventHandler(object sender, addKeywordCompletedEventArgs e);

    public partial class addKeywordCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        /// <summary>
        /// The constructor is internal, so only code in this assembly builds these arguments. It
        /// passes everything to the base unchanged.
        /// </summary>
        internal addKeywordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void updateKeywordCompletedEventHandler(object sender, updateKeywordCompletedEventArgs e);

    public partial class updateKeywordCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal updateKeywordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void deleteKeywordCompletedEventHandler(object sender, deleteKeywordCompletedEventArgs e);

    public partial class deleteKeywordCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal deleteKeywordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void activateKeywordCompletedEventHandler(object sender, activateKeywordCompletedEventArgs e);

    public partial class activateKeywordCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal activateKeywordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getKeywordIdByAdgroupIdCompletedEventHandler(object sender, getKeywordIdByAdgroupIdCompletedEventArgs e);

    public partial class getKeywordIdByAdgroupIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getKeywordIdByAdgroupIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getKeywordByAdgroupIdCompletedEventHandler(object sender, getKeywordByAdgroupIdCompletedEventArgs e);

    public partial class getKeywordByAdgroupIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getKeywordByAdgroupIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getKeywordByKeywordIdCompletedEventHandler(object sender, getKeywordByKeywordIdCompletedEventArgs e);

    public partial class getKeywordByKeywordIdCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getKeywordByKeywordIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getKeywordStatusCompletedEventHandler(object sender, getKeywordStatusCompletedEventArgs e);

    public partial class getKeywordStatusCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getKeywordStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getKeywordStatusZipCompletedEventHandler(object sender, getKeywordStatusZipCompletedEventArgs e);

    public partial class getKeywordStatusZipCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getKeywordStatusZipCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    /// <summary>
    /// The getKeywordQuality completion types follow the same delegate and argument pattern as the
    /// ones above.
    /// </summary>
    public delegate void getKeywordQualityCompletedEventHandler(object sender, getKeywordQualityCompletedEventArgs e);

    public partial class getKeywordQualityCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getKeywordQualityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getKeywordQualityZipCompletedEventHandler(object sender, getKeywordQualityZipCompletedEventArgs e);

    public partial class getKeywordQualityZipCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        internal getKeywordQualityZipCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getKeyword10QualityCompletedEventHandler(object sender, getKeyword10QualityCompletedEventArgs e);

    public partial class getKeyword10QualityCompletedEventArgs : BaiduAPIV3.SoapCompletedEventArgs {
        /// <summary>
        /// Like every argument class in this file, this one adds no members of its own.
        /// </summary>
        internal getKeyword10QualityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}
