/*
 * Reads keyword records by ukey or by unit, and looks up the Src3 string for a batch of keywords,
 * all scoped by cid. KeywordService sends each call with the MySoapHeader held in
 * MySoapHeaderValue, passes arguments to Invoke in the order its method signature lists them, and
 * casts the first result to KeywordListResponse or StringListResponse. Both replies pair status
 * and errors with value, so callers check errors on the returned object. MATCH_TYPE and the
 * Keyword fields travel by XML name, so their spelling is part of the contract with the service.
 */
namespace NorraTor.DDL.keywordService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "KeywordServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class KeywordService : SoapHttpClientProtocol {

        /// <summary>
        /// Attached to every call as it is sent, so it must hold the caller's Token, ProductId and
        /// Username before the first call.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        public KeywordService() {
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_keywordService_KeywordService;
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetKeywordByUkey", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeywordListResponse GetKeywordByUkey(string[] ukeys, int cid) {
            // The ukeys array is written element by element in the order given, and cid follows it
            // by position.
            object[] results = this.Invoke("GetKeywordByUkey", new object[] { ukeys, cid });
            return ((KeywordListResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetKeywordByUnitId", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeywordListResponse GetKeywordByUnitId(int cid, int accid, string plan, string unit) {
            // Argument order is cid, accid, plan, unit; Invoke maps the array positionally, so it
            // must match the signature exactly.
            object[] results = this.Invoke("GetKeywordByUnitId", new object[] { cid, accid, plan, unit });
            return ((KeywordListResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetSrc3ByKeyWord", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public StringListResponse GetSrc3ByKeyWord(Keyword[] keywords, int cid) {
            // Every Keyword is sent whole, including the always-written decimals, ints and
            // UpdateTime, so unset fields reach the service as 0 or DateTime.MinValue.
            object[] results = this.Invoke("GetSrc3ByKeyWord", new object[] { keywords, cid });
            return ((StringListResponse)(results[0]));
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
    public partial class KeywordListResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public Keyword[] value { get; set; }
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
    public partial class Keyword {
        public int Accid { get; set; }
        public int Cid { get; set; }
        public int Uid { get; set; }
        public string SeId { get; set; }
        public string Des1 { get; set; }
        public string Des2 { get; set; }
        public string Des3 { get; set; }
        /// <summary>
        /// Written by member name: MATCH_TYPE.EXACT goes out as the text EXACT. A reply carrying a
        /// name that MATCH_TYPE lacks makes Invoke fail while reading it.
        /// </summary>
        public MATCH_TYPE MatchType { get; set; }
        /// <summary>
        /// decimal keeps the service's decimal text exact where double could round. MiniPrice,
        /// Price and Qs are always written, so unset ones are sent as 0.
        /// </summary>
        public decimal MiniPrice { get; set; }
        public decimal Price { get; set; }
        public decimal Qs { get; set; }
        public int Pause { get; set; }
        public int Status { get; set; }
        public int Tag { get; set; }
        public string Url { get; set; }
        public string TrackingUrl { get; set; }
        public string Src3 { get; set; }
        public DateTime UpdateTime { get; set; }
    }

    /// <summary>
    /// UNKNOWN is member 0, so a Keyword created without setting MatchType is sent as UNKNOWN.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum MATCH_TYPE {
        UNKNOWN,
        EXACT,
        BROAD,
        PHRASE,
        PHRASE_INTELLIGENCE,
        SYNONYMS_INCLUDE,
        EXACT_INCLUDE,
        CORE_INCLUDE,
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class KeywordOpResult {
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum RetCode {
        AG_RET_OK,
        AG_RET_FAIL,
    }
}
