/*
 * Reads idea records for one unit and looks up the Src3 string for a batch of ideas, both scoped
 * by cid. IdeaService sends each call with the MySoapHeader held in MySoapHeaderValue, passes the
 * arguments to Invoke in signature order, and casts the first result to the reply type. Each reply
 * carries status and errors beside value, so a service-reported error comes back as a normal
 * return rather than an exception.
 */
namespace NorraTor.DDL.ideaService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "IdeaServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class IdeaService : SoapHttpClientProtocol {

        /// <summary>
        /// Read at send time by both calls, so assign it before calling; every later call on this
        /// instance reuses whatever it then holds.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        public IdeaService() {
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_ideaService_IdeaService;
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetIdeaByUnitId", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public IdeaListResponse GetIdeaByUnitId(int cid, int accid, string plan, string unit) {
            // Arguments go by position: cid, accid, plan, unit. Swapping cid and accid in the
            // array would compile, because both are int, but the service would receive each value
            // in the other's place.
            object[] results = this.Invoke("GetIdeaByUnitId", new object[] { cid, accid, plan, unit });
            return ((IdeaListResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetSrc3ByIdea", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public StringListResponse GetSrc3ByIdea(Idea[] ideas, int cid) {
            // Each Idea is serialized whole. Its value-type properties are always written, so an
            // unset Pause, Status or Tag goes out as 0 and an unset UpdateTime as
            // DateTime.MinValue. Null strings are omitted.
            object[] results = this.Invoke("GetSrc3ByIdea", new object[] { ideas, cid });
            return ((StringListResponse)(results[0]));
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public partial class MySoapHeader : SoapHeader {
        /// <summary>
        /// This header type is separate from the same-named classes in the other service
        /// namespaces, so it must be built in this namespace for IdeaService.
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
    public partial class IdeaListResponse {
        /// <summary>
        /// Inspect status and errors before relying on value, which may be empty or null when the
        /// service reports a problem.
        /// </summary>
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public Idea[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class StringListResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public string[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class Idea {
        public string Id { get; set; }
        public int Accid { get; set; }
        public int Cid { get; set; }
        public int Uid { get; set; }
        public string SeId { get; set; }
        public string Des1 { get; set; }
        public string Des2 { get; set; }
        public string Des3 { get; set; }
        public string Des4 { get; set; }
        public string Des5 { get; set; }
        public int Pause { get; set; }
        public int Status { get; set; }
        public int Tag { get; set; }
        public string Url { get; set; }
        public string TrackingUrl { get; set; }
        public string Src3 { get; set; }
        public DateTime UpdateTime { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class IdeaOpResult {
    }

    /// <summary>
    /// Serialized by name, so AG_RET_OK and AG_RET_FAIL are the only texts that can be read back
    /// into RetCode; any other name fails deserialization.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum RetCode {
        AG_RET_OK,
        AG_RET_FAIL,
    }
}
