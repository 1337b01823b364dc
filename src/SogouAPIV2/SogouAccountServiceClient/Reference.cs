// The types the Sogou AccountService proxy beside this file names: the SOAP headers, the data it
// sends and receives, and its async completion events.
#pragma warning disable 1591

namespace SogouAPIV2.SogouAccountServiceClient {
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>Sent as the SOAP header of every call: the account, its password and the API token.</summary>
    [XmlType(Namespace="http://api.sogou.com/sem/common/v1")]
    [XmlRoot(Namespace="http://api.sogou.com/sem/common/v1", IsNullable=false)]
    public partial class AuthHeader : System.Web.Services.Protocols.SoapHeader {
        /// <summary>
        /// Elements are unqualified, so username, password and token are written with no namespace
        /// inside a header element that carries the common v1 namespace; a null field is left out
        /// of the header.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string username;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string password;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string token;
    }

    /// <summary>Returned as the SOAP header of every call: status 0 done, 1 partly failed, 2 failed; the failures; the quota used and left.</summary>
    [XmlType(Namespace="http://api.sogou.com/sem/common/v1")]
    [XmlRoot(Namespace="http://api.sogou.com/sem/common/v1", IsNullable=false)]
    public partial class ResHeader : System.Web.Services.Protocols.SoapHeader {
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string desc;

        /// <summary>
        /// Each failure arrives as its own repeated failures element, with no wrapping element; a
        /// response without any leaves the array null, not empty.
        /// </summary>
        [XmlElement("failures", Form=XmlSchemaForm.Unqualified)]
        public Failure[] failures;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int oprs;

        /// <summary>
        /// XmlSerializer writes oprs only while this flag is true, and sets the flag when it reads
        /// the element; XmlIgnore keeps the flag itself out of the XML. Every Specified field below
        /// works the same way.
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

        /// <summary>
        /// A missing rquota element leaves rquota at 0, the same value as a used-up quota, so check
        /// rquotaSpecified before trusting it.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int rquota;

        [XmlIgnore]
        public bool rquotaSpecified;

        /// <summary>
        /// A response without a status element also leaves status at 0, the value for success, so a
        /// false statusSpecified must not be read as success.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int status;

        [XmlIgnore]
        public bool statusSpecified;
    }

    /// <summary>One failed item of a call.</summary>
    [XmlType(Namespace="http://api.sogou.com/sem/common/v1")]
    public partial class Failure {
        /// <summary>
        /// Only code has a Specified flag; message and position are strings and are simply null
        /// when their elements are absent.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int code;

        [XmlIgnore]
        public bool codeSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string message;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public string position;
    }

    [XmlType(Namespace="https://api.sogou.com/sem/sms/v1")]
    public partial class AccountInfoType {
        /// <summary>
        /// The account types use the https sms v1 namespace, not the common v1 one of the headers;
        /// each number is sent only while its Specified flag is true, so an update can carry just
        /// the fields it changes.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long accountid;

        [XmlIgnore]
        public bool accountidSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double balance;

        [XmlIgnore]
        public bool balanceSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double totalCost;

        [XmlIgnore]
        public bool totalCostSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double totalPay;

        [XmlIgnore]
        public bool totalPaySpecified;

        /// <summary>
        /// Setting budget alone sends nothing: a budget of 100 with budgetSpecified false is left
        /// out of the request, and budgetType behaves the same way.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public double budget;

        [XmlIgnore]
        public bool budgetSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int budgetType;

        [XmlIgnore]
        public bool budgetTypeSpecified;

        /// <summary>
        /// regions, excludeIps and domains each go out as repeated elements of that name, with no
        /// wrapper; a null array writes none of them.
        /// </summary>
        [XmlElement("regions", Form=XmlSchemaForm.Unqualified)]
        public int[] regions;

        [XmlElement("excludeIps", Form=XmlSchemaForm.Unqualified)]
        public string[] excludeIps;

        [XmlElement("domains", Form=XmlSchemaForm.Unqualified)]
        public string[] domains;
    }

    [XmlType(Namespace="https://api.sogou.com/sem/sms/v1")]
    public partial class ChangedCpcPlanIdType {
        /// <summary>
        /// The four Changed types share one shape: an id and an operator value, each with its own
        /// Specified flag.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long id;

        [XmlIgnore]
        public bool idSpecified;

        /// <summary>
        /// The @ escapes the C# keyword; the XML element is still named operator.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int @operator;

        [XmlIgnore]
        public bool operatorSpecified;
    }

    [XmlType(Namespace="https://api.sogou.com/sem/sms/v1")]
    public partial class ChangedCpcGrpIdType {
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long id;

        [XmlIgnore]
        public bool idSpecified;

        /// <summary>
        /// Reading a response leaves id at 0 with idSpecified false when the element is missing, so
        /// check the flag before using the id.
        /// </summary>
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int @operator;

        [XmlIgnore]
        public bool operatorSpecified;
    }

    [XmlType(Namespace="https://api.sogou.com/sem/sms/v1")]
    public partial class ChangedCpcIdType {
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long id;

        [XmlIgnore]
        public bool idSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int @operator;

        [XmlIgnore]
        public bool operatorSpecified;
    }

    [XmlType(Namespace="https://api.sogou.com/sem/sms/v1")]
    public partial class ChangedCpcIdeaIdType {
        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public long id;

        [XmlIgnore]
        public bool idSpecified;

        [XmlElement(Form=XmlSchemaForm.Unqualified)]
        public int @operator;

        [XmlIgnore]
        public bool operatorSpecified;
    }

    /// <summary>
    /// Handler of the completion event of an asynchronous getAccountInfo call; check e.Error and
    /// e.Cancelled first, because reading e.Results throws when the call failed or was cancelled.
    /// </summary>
    public delegate void getAccountInfoCompletedEventHandler(object sender, getAccountInfoCompletedEventArgs e);

    public partial class getAccountInfoCompletedEventArgs : SogouAPIV2.SoapCompletedEventArgs {
        /// <summary>
        /// The constructor is internal, so only this assembly builds these args; it passes the
        /// returned values on to SoapCompletedEventArgs unchanged.
        /// </summary>
        internal getAccountInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    /// <summary>
    /// Same pattern for updateAccountInfo: a handler delegate and an args class that adds nothing
    /// to SoapCompletedEventArgs.
    /// </summary>
    public delegate void updateAccountInfoCompletedEventHandler(object sender, updateAccountInfoCompletedEventArgs e);

    public partial class updateAccountInfoCompletedEventArgs : SogouAPIV2.SoapCompletedEventArgs {
        internal updateAccountInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    /// <summary>
    /// getChangedCpcPlanId, getChangedCpcGrpId, getChangedCpcMaterialId and getChangedId each
    /// follow the same pattern of a handler delegate and an untyped args class.
    /// </summary>
    public delegate void getChangedCpcPlanIdCompletedEventHandler(object sender, getChangedCpcPlanIdCompletedEventArgs e);

    public partial class getChangedCpcPlanIdCompletedEventArgs : SogouAPIV2.SoapCompletedEventArgs {
        internal getChangedCpcPlanIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getChangedCpcGrpIdCompletedEventHandler(object sender, getChangedCpcGrpIdCompletedEventArgs e);

    public partial class getChangedCpcGrpIdCompletedEventArgs : SogouAPIV2.SoapCompletedEventArgs {
        internal getChangedCpcGrpIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getChangedCpcMaterialIdCompletedEventHandler(object sender, getChangedCpcMaterialIdCompletedEventArgs e);

    public partial class getChangedCpcMaterialIdCompletedEventArgs : SogouAPIV2.SoapCompletedEventArgs {
        internal getChangedCpcMaterialIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }

    public delegate void getChangedIdCompletedEventHandler(object sender, getChangedIdCompletedEventArgs e);

    public partial class getChangedIdCompletedEventArgs : SogouAPIV2.SoapCompletedEventArgs {
        /// <summary>
        /// The args are untyped, so a handler casts e.Results[0] to the return type of the call
        /// itself.
        /// </summary>
        internal getChangedIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(results, exception, cancelled, userState) { }
    }
}
