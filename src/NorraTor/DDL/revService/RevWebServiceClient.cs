/*
 * Wraps SOAP calls to a remote service that returns report and tracking data as byte payloads,
 * definition lists and update times. Each client method puts its arguments, in signature order,
 * into an object array and passes it to the inherited Invoke. Invoke serializes a wrapped
 * document/literal request, sends it synchronously to Url and deserializes the reply. The first
 * element of that reply is cast to the method's return type. Every call attaches the
 * MySoapHeaderValue field as a SOAP header, so that field is the state shared by all calls on one
 * instance. The response classes repeat one shape: an int status, a WebServiceError array and a
 * typed value.
 */
namespace NorraTor.DDL.revService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "RevWebServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class RevWebService : SoapHttpClientProtocol {

        /// <summary>
        /// Every method below sends this object as its header, reading it at call time rather than
        /// at construction. Set Token, ProductId and Username on it before calling. Replacing or
        /// editing it changes every later call on this instance, including calls made from other
        /// threads that share the instance.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        public RevWebService() {
            // The endpoint comes from the generated application settings, so each new instance
            // starts at the configured address. Assigning Url afterwards redirects only that one
            // instance.
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_revService_RevWebService;
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetZipRevRoute", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ByteResponse GetZipRevRoute(ReportOption option, int cid) {
            // Invoke finds this method's metadata by the name string and matches array entries to
            // its parameters by position. The string must therefore equal the method name, and the
            // array must follow the signature order.
            object[] results = this.Invoke("GetZipRevRoute", new object[] { option, cid });
            // results[0] holds the deserialized return value. The byte array in ByteResponse.value
            // is passed through as it came, and nothing here decodes it.
            return ((ByteResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetZipTrackingEvent", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ByteResponse GetZipTrackingEvent(DateTime startDate, DateTime endDate, int[] eids, int cid, int type) {
            // The XML serializer writes startDate and endDate as dateTime text whose offset
            // depends on each value's Kind. The eids array may hold any number of ids.
            object[] results = this.Invoke("GetZipTrackingEvent", new object[] { startDate, endDate, eids, cid, type });
            return ((ByteResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetZipTrackingEventRouteV1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ByteResponse GetZipTrackingEventRouteV1(DateTime startDate, DateTime endDate, int[] eids, int cid, int type) {
            // Takes the same five arguments as GetZipTrackingEvent and returns the same type. Only
            // the operation it targets differs.
            object[] results = this.Invoke("GetZipTrackingEventRouteV1", new object[] { startDate, endDate, eids, cid, type });
            return ((ByteResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetRevDef", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public RevDefListResponse GetRevDef(int cid) {
            // Only cid is sent. If the reply has no value element, value stays null, so read
            // status and errors before using it.
            object[] results = this.Invoke("GetRevDef", new object[] { cid });
            return ((RevDefListResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetRevDetailDef", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public NewRevDetailDefListResponse GetRevDetailDef(int cid) {
            // Each returned NewRevDetailDef carries four parallel evtp and valtype string pairs.
            object[] results = this.Invoke("GetRevDetailDef", new object[] { cid });
            return ((NewRevDetailDefListResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetRevMinUpdateTimeByDate", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public UpdateTimeInfoListResponse GetRevMinUpdateTimeByDate(UpdateTimeInfo[] updateTimeInfos, int cid) {
            // UpdateTimeInfo is both the request element type and the reply element type, so one
            // edit to that class changes what is sent and what is read back.
            object[] results = this.Invoke("GetRevMinUpdateTimeByDate", new object[] { updateTimeInfos, cid });
            return ((UpdateTimeInfoListResponse)(results[0]));
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public partial class MySoapHeader : SoapHeader {
        /// <summary>
        /// Header properties are written as child elements named after each property, so renaming
        /// one changes what the service receives.
        /// </summary>
        public string Token { get; set; }
        public int ProductId { get; set; }
        public string Username { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class WebServiceError {
        public int errorCode { get; set; }
        public string errmsg { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class ByteResponse {
        /// <summary>
        /// status, errors and value form the envelope shared by the response classes here. This
        /// code gives status values no meaning of its own.
        /// </summary>
        public int status { get; set; }
        /// <summary>
        /// The XML serializer leaves this array null when the reply contains no errors element.
        /// </summary>
        public WebServiceError[] errors { get; set; }
        public byte[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class StringResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public string value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class RevDefListResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public RevDef[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class NewRevDetailDefListResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public NewRevDetailDef[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class UpdateTimeInfoListResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public UpdateTimeInfo[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class RevLevelDataResListResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public RevLevelDataRes[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class ClickLevelDataResListResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public ClickLevelDataRes[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class ClickLevelDataResListResponseV1 {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public ClickLevelDataRes[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class ReportOption {
        public STAT_LEVEL reportStatLevel { get; set; }
        public TIME_LEVEL reportTimeLevel { get; set; }
        /// <summary>
        /// ReportOption goes out whole as the first argument of GetZipRevRoute. accidList is
        /// written as a nested array of ints.
        /// </summary>
        public int[] accidList { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public int revDateMode { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class RevDef {
        public int eid { get; set; }
        public string name { get; set; }
        public int revIndex { get; set; }
        public string valtype { get; set; }
        public string cal { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class NewRevDetailDef {
        public int eid { get; set; }
        public string ename { get; set; }
        public string evtp1 { get; set; }
        public string evtp2 { get; set; }
        public string evtp3 { get; set; }
        public string evtp4 { get; set; }
        public string valtype1 { get; set; }
        public string valtype2 { get; set; }
        public string valtype3 { get; set; }
        public string valtype4 { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class UpdateTimeInfo {
        public int cid { get; set; }
        public int accid { get; set; }
        public DateTime rptDate { get; set; }
        public DateTime updateTime { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class RevLevelDataRes {
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class ClickLevelDataRes {
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class TrackEvtDataRes {
    }

    /// <summary>
    /// The XML serializer writes enums here by member name, not by number. Renaming a member
    /// changes the wire text, while reordering members only changes their in-memory values.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum STAT_LEVEL {
        ACCID,
        AD1,
        AD2,
        AD3,
        IDEA,
    }

    /// <summary>
    /// TIME_LEVEL feeds ReportOption.reportTimeLevel and is serialized by name in the same way.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum TIME_LEVEL {
        DAY,
        WEEK,
        MONTH,
        SUM,
    }

    /// <summary>
    /// The two members' names are the exact text exchanged on the wire.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum RetCode {
        AG_RET_OK,
        AG_RET_FAIL,
    }
}
