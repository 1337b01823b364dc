/*
 * Client for one remote operation, GetUnitByPlanId. It sends cid, accid and a plan string with the
 * MySoapHeaderValue header through the inherited Invoke, then casts the first reply element to
 * UnitListResponse. The remaining classes describe that header and that reply: a status, an errors
 * array and an array of Unit records.
 */
namespace NorraTor.DDL.unitService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "UnitServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class UnitService : SoapHttpClientProtocol {

        /// <summary>
        /// Sent as the SOAP header of GetUnitByPlanId, so set it on this instance before calling.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        public UnitService() {
            // The address comes from the generated settings, so a new instance starts at the
            // configured endpoint.
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_unitService_UnitService;
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetUnitByPlanId", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public UnitListResponse GetUnitByPlanId(int cid, int accid, string plan) {
            // Entries must follow the signature order cid, accid, plan, since Invoke maps them to
            // parameters by position. plan is a string, not an int like the other two.
            object[] results = this.Invoke("GetUnitByPlanId", new object[] { cid, accid, plan });
            return ((UnitListResponse)(results[0]));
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
    public partial class UnitListResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        /// <summary>
        /// value stays null when the reply has no such element, so guard before iterating over it.
        /// </summary>
        public Unit[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class Unit {
        public int Accid { get; set; }
        public int Cid { get; set; }
        public string Des2 { get; set; }
        public int Pause { get; set; }
        public string SeId { get; set; }
        public int Status { get; set; }
        public DateTime UpdateTime { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class UnitOpResult {
    }

    /// <summary>
    /// Serialized by member name, so renaming a member changes its wire text.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum RetCode {
        AG_RET_OK,
        AG_RET_FAIL,
    }
}
