/*
 * SOAP client for an asynchronous report-job service and the request and reply types it exchanges.
 * Job ids come back from the four Add operations. AddAsyncReportJob returns a bare int, while the
 * other three return the id inside AsyncJobIdResponse.JobId. GetJobStatus and GetUrl each take a
 * job id together with a cid. Every call sends AsyncSoapHeaderValue as a header. The three reply
 * types share a status int and a WebServiceError array alongside their own payload.
 */
namespace NorraTor.DDL.asyncJobWebService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "AsyncJobWebServiceV2Soap", Namespace = "http://tempuri.org/")]
    public partial class AsyncJobWebServiceV2 : SoapHttpClientProtocol {

        /// <summary>
        /// Named differently from the other clients' header fields, but it carries the same Token,
        /// ProductId and Username members.
        /// </summary>
        public AsyncSoapHeader AsyncSoapHeaderValue;

        public AsyncJobWebServiceV2() {
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_asyncJobWebService_AsyncJobWebServiceV2;
        }

        [SoapHeader("AsyncSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/AddAsyncReportJob", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int AddAsyncReportJob(ReportJobInfo reportJobInfo, int cid) {
            // This Add operation returns a bare int, with no status or WebServiceError list like
            // the other three have.
            object[] results = this.Invoke("AddAsyncReportJob", new object[] { reportJobInfo, cid });
            return ((int)(results[0]));
        }

        [SoapHeader("AsyncSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/AddAsyncReportJobV3", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AsyncJobIdResponse AddAsyncReportJobV3(ReportJobInfoV3 reportJobInfo, int cid) {
            // ReportJobInfoV3 sends a token where ReportJobInfo sends a password, and adds the
            // device and No_cache fields.
            object[] results = this.Invoke("AddAsyncReportJobV3", new object[] { reportJobInfo, cid });
            return ((AsyncJobIdResponse)(results[0]));
        }

        [SoapHeader("AsyncSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/AddAsyncNetWorkReportJob", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AsyncJobIdResponse AddAsyncNetWorkReportJob(NetWorkReportJobInfo reportJobInfo, int cid) {
            // NetWorkReportJobInfo and WebNetWorkReportJobInfo have identical members but are
            // distinct types, so an object of one cannot be passed to the other operation.
            object[] results = this.Invoke("AddAsyncNetWorkReportJob", new object[] { reportJobInfo, cid });
            return ((AsyncJobIdResponse)(results[0]));
        }

        [SoapHeader("AsyncSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/AddAsyncWebNetWorkReportJob", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AsyncJobIdResponse AddAsyncWebNetWorkReportJob(WebNetWorkReportJobInfo reportJobInfo, int cid) {
            object[] results = this.Invoke("AddAsyncWebNetWorkReportJob", new object[] { reportJobInfo, cid });
            return ((AsyncJobIdResponse)(results[0]));
        }

        [SoapHeader("AsyncSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetJobStatus", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public JobStatusResponse GetJobStatus(int jobId, int cid) {
            // The reply nests the job state inside JobStatus, with status and errors at the outer
            // level.
            object[] results = this.Invoke("GetJobStatus", new object[] { jobId, cid });
            return ((JobStatusResponse)(results[0]));
        }

        [SoapHeader("AsyncSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetUrl", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public JobUrlResponse GetUrl(int jobId, int cid) {
            // The reply carries the address as a string in Url; this client does not fetch it.
            object[] results = this.Invoke("GetUrl", new object[] { jobId, cid });
            return ((JobUrlResponse)(results[0]));
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public partial class AsyncSoapHeader : SoapHeader {
        /// <summary>
        /// Same three members as the MySoapHeader types of the other clients, but a separate type,
        /// so a header object cannot be reused across clients.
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
    public partial class AsyncJobIdResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        /// <summary>
        /// An int, the same type as the jobId parameter of GetJobStatus and GetUrl.
        /// </summary>
        public int JobId { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class JobStatusResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public JobStatus JobStatus { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class JobUrlResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public string Url { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class JobStatus {
        public JobStatusCode statusCode { get; set; }
        /// <summary>
        /// A free-text message kept next to the enum state, so a FAIL code can be reported together
        /// with its text.
        /// </summary>
        public string error { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum JobStatusCode {
        /// <summary>
        /// The members take values 0 to 4 in this order, so NotEXIST is the default: a JobStatus
        /// that is newly built, or whose statusCode is missing from the reply, reads as NotEXIST
        /// rather than WAIT.
        /// </summary>
        NotEXIST,
        WAIT,
        RUNNING,
        FAIL,
        SUCCESS,
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class ReportJobInfo {
        public string username { get; set; }
        public int cid { get; set; }
        public int productId { get; set; }
        public string name { get; set; }
        public int type { get; set; }
        public int reportStatLevel { get; set; }
        public int reportTimeLevel { get; set; }
        /// <summary>
        /// startDate, endDate and startTime are serialised as xs:dateTime; an unset field goes out
        /// as DateTime.MinValue.
        /// </summary>
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public DateTime startTime { get; set; }
        public int timeout { get; set; }
        /// <summary>
        /// Serialised as a sequence of int elements inside one accidList element.
        /// </summary>
        public int[] accidList { get; set; }
        /// <summary>
        /// Only this request type carries a password; the V3, NetWork and WebNetWork job types
        /// carry a token instead.
        /// </summary>
        public string password { get; set; }
        public int haveRouteData { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class ReportJobInfoV3 {
        public string username { get; set; }
        public int cid { get; set; }
        public int productId { get; set; }
        public string name { get; set; }
        public int type { get; set; }
        public int reportStatLevel { get; set; }
        public int reportTimeLevel { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public DateTime startTime { get; set; }
        public int timeout { get; set; }
        public int[] accidList { get; set; }
        public string token { get; set; }
        public int haveRouteData { get; set; }
        /// <summary>
        /// device and No_cache exist only on this V3 request type.
        /// </summary>
        public int device { get; set; }
        public int No_cache { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class NetWorkReportJobInfo {
        public string username { get; set; }
        public int cid { get; set; }
        public int productId { get; set; }
        public string name { get; set; }
        public int type { get; set; }
        public int reportStatLevel { get; set; }
        public int reportTimeLevel { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public DateTime startTime { get; set; }
        public int timeout { get; set; }
        public int[] accidList { get; set; }
        /// <summary>
        /// From here on, WebNetWorkReportJobInfo repeats these members exactly, so a field added to
        /// one type needs adding to the other if both operations should receive it.
        /// </summary>
        public string token { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class WebNetWorkReportJobInfo {
        public string username { get; set; }
        public int cid { get; set; }
        public int productId { get; set; }
        public string name { get; set; }
        public int type { get; set; }
        public int reportStatLevel { get; set; }
        public int reportTimeLevel { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public DateTime startTime { get; set; }
        public int timeout { get; set; }
        public int[] accidList { get; set; }
        public string token { get; set; }
    }
}
