/*
 * SOAP client for the user service whose calls UserWebServiceDataSource wraps. The four login and
 * token operations are sent without a SOAP header. Only GetUserInfo is marked to send
 * MySoapHeaderValue, so only that call depends on the header being filled first. Results use the
 * shared LoginStatus and AGUserInfo entity types, cast from the first element of each reply.
 */
namespace NorraTor.DDL.agUserWebService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using NorraTor.Entity;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "UserWebServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class UserWebService : SoapHttpClientProtocol {

        /// <summary>
        /// Read only by GetUserInfo; the other operations carry no SoapHeader attribute and ignore
        /// this field.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        public UserWebService() {
            // Default endpoint; UserWebServiceDataSource replaces it with the UserWebServiceAddr
            // app setting before use.
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_agUserWebService_UserWebService;
        }

        [SoapDocumentMethod("http://tempuri.org/AGUserValid", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public LoginStatus AGUserValid(string userName, string password, int systemID, string version) {
            object[] results = this.Invoke("AGUserValid", new object[] { userName, password, systemID, version });
            return ((LoginStatus)(results[0]));
        }

        /// <summary>
        /// Two overloads cannot share one message name on the wire, so this overload is exposed as
        /// AGUserValid1, and its SOAPAction and Invoke name use that name too.
        /// </summary>
        [WebMethod(MessageName = "AGUserValid1")]
        [SoapDocumentMethod("http://tempuri.org/AGUserValid1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public LoginStatus AGUserValid(string userName, string password, int systemID, string version, int productId) {
            object[] results = this.Invoke("AGUserValid1", new object[] { userName, password, systemID, version, productId });
            return ((LoginStatus)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/AGSmbUserValid", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public LoginStatus AGSmbUserValid(string userName, string password, int systemID, string version, ref LoginStatus loginStatus12, ref LoginStatus loginStatus13) {
            // Both ref values are sent as inputs. In the reply, element 0 is the return value, and
            // elements 1 and 2 are the new loginStatus12 and loginStatus13, in parameter order.
            object[] results = this.Invoke("AGSmbUserValid", new object[] { userName, password, systemID, version, loginStatus12, loginStatus13 });
            loginStatus12 = ((LoginStatus)(results[1]));
            loginStatus13 = ((LoginStatus)(results[2]));
            return ((LoginStatus)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/GetAccessToken", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public LoginStatus GetAccessToken(string userName, string password, int productId) {
            // No header is sent; the user name, password and product id all travel in the message
            // body.
            object[] results = this.Invoke("GetAccessToken", new object[] { userName, password, productId });
            return ((LoginStatus)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/GetUserInfo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AGUserInfo GetUserInfo() {
            // No body arguments are sent, so the header is the only user-specific data in this
            // request.
            object[] results = this.Invoke("GetUserInfo", new object[0]);
            return ((AGUserInfo)(results[0]));
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public partial class MySoapHeader : SoapHeader {
        /// <summary>
        /// These members match the ones UserWebServiceDataSource.GetUserInfo fills from the current
        /// account.
        /// </summary>
        public string Token { get; set; }
        public int ProductId { get; set; }
        public string Username { get; set; }
    }
}
