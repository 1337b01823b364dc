/*
 * Creates customer records through a remote SOAP service and returns the new record's cid and
 * cname. CustomerMgrWebService takes its endpoint from application settings when it is built and
 * attaches the MySoapHeader stored in MySoapHeaderValue to each call. Invoke writes the request
 * object as literal, wrapped XML in the tempuri.org namespace and reads the reply back into the
 * matching response class. Both replies carry status, errors and value. A service-reported error
 * therefore arrives as an ordinary return value, and only SOAP faults or transport failures raise
 * exceptions.
 */
namespace NorraTor.DDL.customerMgrWebService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "CustomerMgrWebServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class CustomerMgrWebService : SoapHttpClientProtocol {

        /// <summary>
        /// Both operations read this field when they send, so assign it before the first call.
        /// Reassigning it on an instance that another thread is using also changes that thread's
        /// next request.
        /// </summary>
        public MySoapHeader MySoapHeaderValue;

        public CustomerMgrWebService() {
            // The setting is read once, here; assign Url afterwards to point a single instance at
            // a different endpoint.
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_customerMgrWebService_CustomerMgrWebService;
        }

        /// <summary>
        /// The remote operation is CreateCustomerMV2, but it reuses the MV1 request and response
        /// classes. The string passed to Invoke must equal this method's own name, because Invoke
        /// finds the method's SOAP metadata by that name.
        /// </summary>
        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/CreateCustomerMV2", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CreateCustomerMV1Response CreateCustomerMV2(CreateCustomerMV1Request request) {
            object[] results = this.Invoke("CreateCustomerMV2", new object[] { request });
            return ((CreateCustomerMV1Response)(results[0]));
        }

        [SoapHeader("MySoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/CreateSogouCustomerMV1", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public CreateSogouCustomerMV1Resp CreateSogouCustomerMV1(CreateSogouCustomerMV1Req request) {
            // The request carries CustomerInfoV2 (cname, userId, productId), but the reply's value
            // is a CustomerInfoV1, so only cid and cname come back.
            object[] results = this.Invoke("CreateSogouCustomerMV1", new object[] { request });
            return ((CreateSogouCustomerMV1Resp)(results[0]));
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    [XmlRoot(Namespace = "http://tempuri.org/", IsNullable = false)]
    public partial class MySoapHeader : SoapHeader {
        /// <summary>
        /// This MySoapHeader is a separate type from the same-named classes in the other service
        /// namespaces, so a header built for one client cannot be assigned to another client's
        /// field.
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
    public partial class CreateCustomerMV1Request {
        public CustomerInfoV1 customerInfoV1 { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class CreateCustomerMV1Response {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public CustomerInfoV1 value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class CreateSogouCustomerMV1Req {
        public CustomerInfoV2 customerInfoV2 { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class CreateSogouCustomerMV1Resp {
        public int status { get; set; }
        public WebServiceError[] errors { get; set; }
        public CustomerInfoV1 value { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class CustomerInfoV1 {
        public int cid { get; set; }
        public string cname { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class CustomerInfoV2 {
        public string cname { get; set; }
        public int userId { get; set; }
        public int productId { get; set; }
    }
}
