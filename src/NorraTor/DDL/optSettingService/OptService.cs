/*
 * Manages optimizing groups for a customer id cid. It lists, adds and deletes groups, reads and
 * edits their paramname/paramvalue attributes, and adds or removes keywords and ideas in a group
 * keyed by a uid. It also fetches a uid's keywords or ideas as raw bytes and looks up Src3 strings
 * by ukey. OptService sends every call with the MySoapHeader held in MySoapHeaderValue and hands
 * the arguments to Invoke in signature order. It then casts the first result to one of five reply
 * types, all carrying status and errors beside value.
 */
namespace NorraTor.DDL.optSettingService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "OptServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class OptService : SoapHttpClientProtocol {

        /// <summary>
        /// Every method reads this field when it sends, so set it once before calling. Sharing one
        /// instance across threads means they share this header too.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        public OptService() {
            // The endpoint is read from application settings once; assign Url afterwards to aim
            // this instance elsewhere.
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_optSettingService_OptService;
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetKeywordByUid", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ByteResponse GetKeywordByUid(int cid, int uid) {
            // The argument order is cid then uid, the reverse of most uid-based calls here.
            // Swapping them still compiles because both are int, so keep the array in signature
            // order. The reply's bytes are left for the caller to interpret.
            object[] results = this.Invoke("GetKeywordByUid", new object[] { cid, uid });
            return ((ByteResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetIdeaByUid", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ByteResponse GetIdeaByUid(int cid, int uid) {
            // Same shape as GetKeywordByUid: cid first, uid second, and a ByteResponse back.
            object[] results = this.Invoke("GetIdeaByUid", new object[] { cid, uid });
            return ((ByteResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetAllOpt", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public OptimizingGroupListResponse GetAllOpt(int cid) {
            // Only cid is sent; the groups come back as OptimizingGroup records in value.
            object[] results = this.Invoke("GetAllOpt", new object[] { cid });
            return ((OptimizingGroupListResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/AddOpt", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public IntResponse AddOpt(string optname, int cid) {
            // The name goes first and cid last. The service's single int answer is in
            // IntResponse.value, which is 0 if the element is absent, so check errors before
            // trusting it.
            object[] results = this.Invoke("AddOpt", new object[] { optname, cid });
            return ((IntResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetOptAttrib", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public OptimizingGroupListResponse GetOptAttrib(int uid, int cid) {
            // The reply is a list of OptimizingGroup records, not OptAttrib. Those records carry
            // the same paramname and paramvalue fields alongside uid, type, lv, st and delflag.
            object[] results = this.Invoke("GetOptAttrib", new object[] { uid, cid });
            return ((OptimizingGroupListResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/AddOptAttrib", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public IntResponse AddOptAttrib(int uid, OptAttrib optAttrib, int cid) {
            // AddOptAttrib, UpdateOptAttrib and DelOptAttrib share one signature and differ only
            // in the operation name given to Invoke. That string alone selects which remote
            // operation runs, so copying one method to make another requires changing it as well.
            object[] results = this.Invoke("AddOptAttrib", new object[] { uid, optAttrib, cid });
            return ((IntResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/UpdateOptAttrib", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public IntResponse UpdateOptAttrib(int uid, OptAttrib optAttrib, int cid) {
            object[] results = this.Invoke("UpdateOptAttrib", new object[] { uid, optAttrib, cid });
            return ((IntResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/DelOptAttrib", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public IntResponse DelOptAttrib(int uid, OptAttrib optAttrib, int cid) {
            object[] results = this.Invoke("DelOptAttrib", new object[] { uid, optAttrib, cid });
            return ((IntResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/DelOpt", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public IntResponse DelOpt(int uid, int cid) {
            // Sends uid then cid; the outcome is the int in value together with any errors.
            object[] results = this.Invoke("DelOpt", new object[] { uid, cid });
            return ((IntResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetKeywordSrc3_Uid", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public StringListResponse GetKeywordSrc3_Uid(string[] ukeys, int cid) {
            // The ukeys go out in the order given, and value returns a string array.
            object[] results = this.Invoke("GetKeywordSrc3_Uid", new object[] { ukeys, cid });
            return ((StringListResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetIdeaSrc3_Uid", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public StringListResponse GetIdeaSrc3_Uid(string[] ukeys, int cid) {
            object[] results = this.Invoke("GetIdeaSrc3_Uid", new object[] { ukeys, cid });
            return ((StringListResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/AddOptKw", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public IntListResponse AddOptKw(int uid, Keyword[] keywords, int cid) {
            // Keyword here is this namespace's five-field type, not keywordService.Keyword.
            // Records read through KeywordService must be copied field by field (Accid, Des1 to
            // Des3, MatchType) before being passed. The reply's value is an int array.
            object[] results = this.Invoke("AddOptKw", new object[] { uid, keywords, cid });
            return ((IntListResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/DelOptKw", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public IntListResponse DelOptKw(int uid, Keyword[] keywords, int cid) {
            object[] results = this.Invoke("DelOptKw", new object[] { uid, keywords, cid });
            return ((IntListResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/AddOptIdea", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public IntListResponse AddOptIdea(int uid, Idea[] ideas, int cid) {
            // Idea here is this namespace's seven-field type, so ideas from IdeaService must first
            // be copied into it (Accid, SeId, Des1 to Des5). Order is uid, ideas, cid.
            object[] results = this.Invoke("AddOptIdea", new object[] { uid, ideas, cid });
            return ((IntListResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/DelOptIdea", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public IntListResponse DelOptIdea(int cid, int uid, Idea[] ideas) {
            // Unlike AddOptIdea, this call takes cid first and ideas last. Invoke maps the array
            // by position, so reusing the AddOptIdea ordering here would send each value into the
            // wrong parameter.
            object[] results = this.Invoke("DelOptIdea", new object[] { cid, uid, ideas });
            return ((IntListResponse)(results[0]));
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
    public partial class ByteResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        /// <summary>
        /// The explicit base64Binary type makes the bytes travel as base64 text and arrive already
        /// decoded into this array.
        /// </summary>
        [XmlElement(DataType = "base64Binary")]
        public byte[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class IntResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        /// <summary>
        /// A single int read from the reply; if the element is missing, the property keeps its
        /// default of 0.
        /// </summary>
        public int value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class IntListResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public int[] value { get; set; }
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
    public partial class OptimizingGroupListResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public OptimizingGroup[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class CustomerUidListResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class OptimizingGroup {
        public int uid { get; set; }
        public int cid { get; set; }
        public string paramname { get; set; }
        public string paramvalue { get; set; }
        public int type { get; set; }
        public int lv { get; set; }
        public int st { get; set; }
        public int delflag { get; set; }
        /// <summary>
        /// If the reply omits createtime, it stays DateTime.MinValue, since a value type cannot be
        /// null here.
        /// </summary>
        public DateTime createtime { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class OptAttrib {
        public string paramname { get; set; }
        public string paramvalue { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class Keyword {
        public int Accid { get; set; }
        public string Des1 { get; set; }
        public string Des2 { get; set; }
        public string Des3 { get; set; }
        /// <summary>
        /// Serialized by name through this namespace's MATCH_TYPE, so the text sent matches what
        /// keywordService sends for the same member.
        /// </summary>
        public MATCH_TYPE MatchType { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class Idea {
        public int Accid { get; set; }
        public string SeId { get; set; }
        public string Des1 { get; set; }
        public string Des2 { get; set; }
        public string Des3 { get; set; }
        public string Des4 { get; set; }
        public string Des5 { get; set; }
    }

    /// <summary>
    /// Names must match the service and keywordService.MATCH_TYPE, because both serialize by name.
    /// Converting between the two enums through an int works only while their order matches: EXACT
    /// is 1 in both today.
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
}
