/*
 * Client for a remote user service. It looks up a user by name, adds a user, sends a username with
 * a password, and creates a user together with customer data. Each method wraps its arguments for
 * the inherited Invoke, sends them with the MySoapHeaderValue header and casts the first reply
 * element. Two reply shapes coexist. UserAGWebserviceResp and BoolAGWebserviceResp derive from the
 * abstract AGWebServiceResponse, which holds an OperateCode and an error message. The
 * customer-creation reply instead uses the status, errors and value envelope.
 */
namespace NorraTor.DDL.userMgrWebService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "UserMgrWebServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class UserMgrWebService : SoapHttpClientProtocol {

        /// <summary>
        /// Every method sends this as its header, read at call time, so set its three properties
        /// first.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        public UserMgrWebService() {
            // The endpoint comes from the generated settings, and reassigning Url redirects only
            // this instance.
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_userMgrWebService_UserMgrWebService;
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetUserInfoByUserNameM", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public UserAGWebserviceResp GetUserInfoByUserNameM(string username) {
            // Value stays null when the reply carries no user element, even when OperateCode is
            // present.
            object[] results = this.Invoke("GetUserInfoByUserNameM", new object[] { username });
            return ((UserAGWebserviceResp)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/AddUserM", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public UserAGWebserviceResp AddUserM(UserInfo userInfo) {
            // The whole UserInfo is serialized, including its password string. Unset DateTime
            // fields go out as DateTime.MinValue.
            object[] results = this.Invoke("AddUserM", new object[] { userInfo });
            return ((UserAGWebserviceResp)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ResetUserPasswordM", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public BoolAGWebserviceResp ResetUserPasswordM(string username, string password) {
            // Value is a plain bool. It reads false both for a false reply and when the element is
            // missing.
            object[] results = this.Invoke("ResetUserPasswordM", new object[] { username, password });
            return ((BoolAGWebserviceResp)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/CreateSogouUserCustomerMV1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CreateSogouUserCustomerMV1Resp CreateSogouUserCustomerMV1(CreateSogouUserCustomerMV1Req request) {
            // The one request object wraps a CustomerInfoV2. Unlike the other three calls, the
            // reply does not derive from AGWebServiceResponse.
            object[] results = this.Invoke("CreateSogouUserCustomerMV1", new object[] { request });
            return ((CreateSogouUserCustomerMV1Resp)(results[0]));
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
    [XmlInclude(typeof(UserAGWebserviceResp))]
    [XmlInclude(typeof(BoolAGWebserviceResp))]
    [XmlType(Namespace = "http://tempuri.org/")]
    public abstract partial class AGWebServiceResponse {
        /// <summary>
        /// The XmlInclude attributes on this abstract base let the serializer recognize its two
        /// derived reply types. A new subclass would need its own XmlInclude.
        /// </summary>
        public OperateCode OperateCode { get; set; }
        public string ErrorMessage { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class UserAGWebserviceResp : AGWebServiceResponse {
        public UserInfo Value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class BoolAGWebserviceResp : AGWebServiceResponse {
        public bool Value { get; set; }
    }

    /// <summary>
    /// Written by member name, so SUCCESS and FAIL are the exact wire values.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum OperateCode {
        SUCCESS,
        FAIL,
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class UserInfo {
        public int userid { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string telephone { get; set; }
        public string contact { get; set; }
        public string email { get; set; }
        public DateTime lastlogin { get; set; }
        public DateTime createtime { get; set; }
        public DateTime updatetime { get; set; }
        public string modifier { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class CreateSogouUserCustomerMV1Req {
        public CustomerInfoV2 customerInfoV2 { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class CreateSogouUserCustomerMV1Resp {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public UserInfo value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class CustomerInfoV2 {
        public string cname { get; set; }
        public string username { get; set; }
        public string userpass { get; set; }
        public string telephone { get; set; }
        public string email { get; set; }
        public string company { get; set; }
        public string address { get; set; }
        /// <summary>
        /// productId is sent inside the customer data, independently of MySoapHeader.ProductId.
        /// </summary>
        public int productId { get; set; }
    }
}
