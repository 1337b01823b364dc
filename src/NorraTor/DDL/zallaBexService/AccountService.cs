/*
 * Client for a remote account service. It lists media and channels, fetches and adds accounts,
 * updates an account, reads customer settings and fetches default accounts for a media and channel
 * pair. Every method packs its arguments into an object array for the inherited Invoke. Invoke
 * sends a wrapped document/literal request carrying MySoapHeaderValue as a SOAP header and returns
 * the reply elements, the first of which is cast to the declared type. GetAllMedia and
 * GetAllChannel return bare arrays, while the other methods return the status, errors and value
 * envelope. Account, Media and Channel all carry MediaId fields, and Account and Channel also
 * share ChannelId.
 */
namespace NorraTor.DDL.zallaBexService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "AccountServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class AccountService : SoapHttpClientProtocol {

        /// <summary>
        /// Every method sends this object as its header, read at call time, so set Token, ProductId
        /// and Username before calling.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        public AccountService() {
            // The address comes from the generated settings, and reassigning Url affects only this
            // instance.
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_zallaBexService_AccountService;
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetAllMedia", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Media[] GetAllMedia() {
            // There are no arguments, so an empty array is passed. The reply is a bare Media array
            // with no status or errors to inspect. A SOAP fault from the service surfaces as a
            // SoapException thrown by Invoke.
            object[] results = this.Invoke("GetAllMedia", new object[0]);
            return ((Media[])(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetAllChannel", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Channel[] GetAllChannel() {
            // Follows the same pattern as GetAllMedia, but for Channel records.
            object[] results = this.Invoke("GetAllChannel", new object[0]);
            return ((Channel[])(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetAllAccountEncrypted", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AccountListResponse GetAllAccountEncrypted(int cid) {
            // Returns the accounts for cid inside AccountListResponse. This code applies no
            // transformation to any field of the returned Account objects.
            object[] results = this.Invoke("GetAllAccountEncrypted", new object[] { cid });
            return ((AccountListResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/AddSearchAndNetWorkAccount", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AccountListResponse AddSearchAndNetWorkAccount(Account account) {
            // Sends a whole Account and gets back a list response, not a single id.
            object[] results = this.Invoke("AddSearchAndNetWorkAccount", new object[] { account });
            return ((AccountListResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/AddAccountV2", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AccountListResponse AddAccountV2(Account account) {
            // Uses the same request and reply types as AddSearchAndNetWorkAccount but targets a
            // different operation. Invoke finds this method's metadata by the name string, so that
            // string must equal the method name.
            object[] results = this.Invoke("AddAccountV2", new object[] { account });
            return ((AccountListResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/UpdateAccount", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public IntResponse UpdateAccount(Account account) {
            // IntResponse.value is an int, so it reads 0 when the reply omits the element.
            object[] results = this.Invoke("UpdateAccount", new object[] { account });
            return ((IntResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetCustomerSettings", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CustomerSettingResponse GetCustomerSettings(int cid) {
            // value here is a single CustomerSetting, not an array, and stays null when absent.
            object[] results = this.Invoke("GetCustomerSettings", new object[] { cid });
            return ((CustomerSettingResponse)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetAGDefaultAccountEncrypted", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AccountListResponse GetAGDefaultAccountEncrypted(int mediaId, int channelId, int cid) {
            // The argument order is mediaId, channelId, cid. Swapping these ints at a call site
            // still compiles, but the values land under the wrong parameters.
            object[] results = this.Invoke("GetAGDefaultAccountEncrypted", new object[] { mediaId, channelId, cid });
            return ((AccountListResponse)(results[0]));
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
    public partial class AccountListResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public Account[] value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class IntResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public int value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class CustomerSettingResponse {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public CustomerSetting value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class Account {
        public int Accid { get; set; }
        public int Cid { get; set; }
        public string AccName { get; set; }
        public string Realaccname { get; set; }
        /// <summary>
        /// Every property, including strings such as AccPass and MccPass, is written into the
        /// request whenever an Account is sent.
        /// </summary>
        public string AccPass { get; set; }
        public int MediaId { get; set; }
        public int ChannelId { get; set; }
        public int Pause { get; set; }
        /// <summary>
        /// Pause and DeleteFlag are plain ints, and this code limits neither to any set of values.
        /// </summary>
        public int DeleteFlag { get; set; }
        public string Token { get; set; }
        public string DevToken { get; set; }
        public string ClientId { get; set; }
        public string MccName { get; set; }
        public string MccPass { get; set; }
        public string MccClientId { get; set; }
        public string PwdQuestion { get; set; }
        public string PwdAnswer { get; set; }
        public string PwdMobile { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class Media {
        /// <summary>
        /// Id and MediaId are separate ints, and nothing here ties one to the other.
        /// </summary>
        public int Id { get; set; }
        public int MediaId { get; set; }
        public string MediaName { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class Channel {
        public int Id { get; set; }
        public int ChannelId { get; set; }
        public int ChannelTypeId { get; set; }
        public int MediaId { get; set; }
        public string ChannelName { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime UpdateTime { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class ChannelType {
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class AccountStatus {
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class CustomerSetting {
        public int cid { get; set; }
        public string agTrackingEntry { get; set; }
        /// <summary>
        /// These bools read false when missing from the reply, while useClickMode is an int that
        /// reads 0 when missing.
        /// </summary>
        public bool useAgTracking { get; set; }
        public bool useLocalAccount { get; set; }
        public int useClickMode { get; set; }
    }
}
