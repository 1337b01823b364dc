/*
 * Fetches report data from a remote SOAP service, always scoped by a customer id cid. Each
 * CustomerReportService method puts its arguments into an object array in signature order. Invoke
 * sends that array with the MySoapHeader held in MySoapHeaderValue, and the method casts the first
 * result to the declared reply type. Four of the five calls return ByteResponse, whose bytes the
 * caller must interpret itself. GetUpdateTime returns UpdateTimeInfo records instead.
 */
namespace NorraTor.DDL.customerReportService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "CustomerReportServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class CustomerReportService : SoapHttpClientProtocol {

        /// <summary>
        /// Each method reads this field at send time rather than taking it as an argument. Set it
        /// before the first call. A change made while another thread is calling affects that
        /// thread's request as well.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        public CustomerReportService() {
            // The endpoint is taken from application settings once; callers may overwrite Url on
            // the instance afterwards.
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_customerReportService_CustomerReportService;
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetZipCostAndRev", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ByteResponse GetZipCostAndRev(ReportOption option, int cid) {
            // Invoke maps the array to the method's parameters by position, so the order must
            // match the signature: option first, then cid.
            object[] results = this.Invoke("GetZipCostAndRev", new object[] { option, cid });
            // If the reply yields no result object, the cast passes null through, so check for
            // null before reading value or errors.
            return ((ByteResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetZipSearchWord", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ByteResponse GetZipSearchWord(ReportOption option, int cid) {
            object[] results = this.Invoke("GetZipSearchWord", new object[] { option, cid });
            return ((ByteResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetKWValidData", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ByteResponse GetKWValidData(int[] accids, DateTime startDate, DateTime endDate, int cid) {
            // XmlSerializer writes each DateTime as xs:dateTime text, and the value's Kind decides
            // the suffix: Utc adds Z, Local adds the machine's offset, and Unspecified adds none.
            // The service may therefore read the same clock time differently depending on how the
            // caller built startDate and endDate.
            object[] results = this.Invoke("GetKWValidData", new object[] { accids, startDate, endDate, cid });
            return ((ByteResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetKWAnalysisData", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ByteResponse GetKWAnalysisData(AnalysisOption option, int cid) {
            object[] results = this.Invoke("GetKWAnalysisData", new object[] { option, cid });
            return ((ByteResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetUpdateTime", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public UpdateTimeInfoListResponse GetUpdateTime(UpdateTimeInfo[] updateTimeInfos, int cid) {
            // The UpdateTimeInfo array is sent as given, and the reply's value holds
            // UpdateTimeInfo records in return.
            object[] results = this.Invoke("GetUpdateTime", new object[] { updateTimeInfos, cid });
            return ((UpdateTimeInfoListResponse)(results[0]));
        }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class ByteResponse : BaseResponse {
        /// <summary>
        /// XmlSerializer carries byte[] as base64 text by default, so this arrives as raw bytes
        /// that the class does not decode further.
        /// </summary>
        public byte[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class UpdateTimeInfoListResponse : BaseResponse {
        public UpdateTimeInfo[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class NewReportDataListResponse : BaseResponse {
        public NewReportDataRes[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class NetReportDataListResponse : BaseResponse {
        public NetReportDataRes[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class AccReportDataListResponse : BaseResponse {
        public AccReportDataRes[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class AutoReportDataListResponse : BaseResponse {
        public AutoReportDataRes[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class GetPlanCostResp : BaseResponse {
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class GetKwQsCostResp : BaseResponse {
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class GetTopKwCostResp : BaseResponse {
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class GetCostAndRevByKeywordResponse : BaseResponse {
    }

    /// <summary>
    /// XmlSerializer writes enum members by name, so renaming one changes the text the service
    /// sees, while reordering only shifts the underlying integers. A name in a reply that is
    /// missing here makes deserialization fail.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum STAT_LEVEL {
        ACCID,
        AD1,
        AD2,
        AD3,
        IDEA,
        SEARCHWORD,
    }

    /// <summary>
    /// The same name-based rule applies. DAY is 0 and TOTAL is 4, but those numbers never reach the
    /// wire and matter only for local int casts.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum TIME_LEVEL {
        DAY,
        WEEK,
        MONTH,
        SUM,
        TOTAL,
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum STAT_TYPE {
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum ACC_STAT_LEVEL {
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum ACC_TIME_LEVEL {
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum NET_STAT_LEVEL {
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum NET_TIME_LEVEL {
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum Device {
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum AutoDevice {
    }
}
