/*
 * Lists the plans under one account. PlanService sends cid and accid, with the MySoapHeader held
 * in MySoapHeaderValue as a SOAP header, and casts Invoke's first result to PlanListResponse. Plan
 * records come back in value next to status and errors.
 */
namespace NorraTor.DDL.planService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "PlanServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class PlanService : SoapHttpClientProtocol {

        /// <summary>
        /// Read when GetPlanByAccid sends, so it must be assigned before that call.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        public PlanService() {
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_planService_PlanService;
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetPlanByAccid", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public PlanListResponse GetPlanByAccid(int cid, int accid) {
            // Invoke maps the array by position, so cid must come before accid as in the
            // signature; both are int, so a swap would still compile.
            object[] results = this.Invoke("GetPlanByAccid", new object[] { cid, accid });
            // A null result passes through the cast unchanged, so check the reply before reading
            // its value.
            return ((PlanListResponse)(results[0]));
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public partial class MySoapHeader : SoapHeader {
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
    public partial class PlanListResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public Plan[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class Plan {
        public int Accid { get; set; }
        public int Cid { get; set; }
        public string Des1 { get; set; }
        public int Pause { get; set; }
        public string SeId { get; set; }
        public int Status { get; set; }
        /// <summary>
        /// Left at DateTime.MinValue if the reply omits it.
        /// </summary>
        public DateTime UpdateTime { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class PlanOpResult {
    }

    /// <summary>
    /// Serialized by name, so only AG_RET_OK and AG_RET_FAIL can be read back into this type.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum RetCode {
        AG_RET_OK,
        AG_RET_FAIL,
    }
}
