/*
 * SOAP client proxy for a report download web service: each of its four calls passes cid and accid
 * to the web method of the same name and returns the single string the service answers with.
 * ReportSoapHeaderValue is attached as a SOAP header to every call, so it has to be filled in
 * before the first call, and the endpoint comes from application settings when the proxy is built.
 * The calls are synchronous and block the calling thread until the response arrives or the request
 * fails. The completed-event argument classes that follow derive from AsyncCompletedEventArgs and
 * carry only the error, cancel flag and user state, with no result value.
 */
namespace NorraTor.DDL.AGReportDownloadWebService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "ReportDownloadWebServiceV2Soap", Namespace = "http://tempuri.org/")]
    public partial class ReportDownloadWebServiceV2 : SoapHttpClientProtocol {

        /// <summary>
        /// Public field read by the SOAP layer through the SoapHeader attributes on the four
        /// methods; the same object goes out with each call until it is replaced.
        /// </summary>
        public ReportSoapHeader ReportSoapHeaderValue;

        public ReportDownloadWebServiceV2() {
            // Read once here; assigning Url later sends the following calls to another endpoint.
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_AGReportDownloadWebService_ReportDownloadWebServiceV2;
        }

        /// <summary>
        /// Document/literal, wrapped: the request is one DownloadPlanV3 element holding cid and
        /// accid, and the same action URI is sent as the SOAPAction.
        /// </summary>
        [SoapHeader("ReportSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/DownloadPlanV3", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DownloadPlanV3(int cid, int accid) {
            // Invoke serializes the arguments by position, so the order cid then accid must match
            // the method's parameters; a SOAP fault comes back as an exception. The first element
            // of the reply array is the return value.
            object[] results = this.Invoke("DownloadPlanV3", new object[] { cid, accid });
            return ((string)(results[0]));
        }

        [SoapHeader("ReportSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/DownloadGroupV3", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DownloadGroupV3(int cid, int accid) {
            // Same request shape as DownloadPlanV3 with another web method name; the returned
            // string is passed through unparsed.
            object[] results = this.Invoke("DownloadGroupV3", new object[] { cid, accid });
            return ((string)(results[0]));
        }

        [SoapHeader("ReportSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/DownloadKeywordV3", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DownloadKeywordV3(int cid, int accid) {
            object[] results = this.Invoke("DownloadKeywordV3", new object[] { cid, accid });
            return ((string)(results[0]));
        }

        [SoapHeader("ReportSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/DownloadIdeaV3", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DownloadIdeaV3(int cid, int accid) {
            // Wrapped like the other three; a reply of another type would fail the cast with
            // InvalidCastException.
            object[] results = this.Invoke("DownloadIdeaV3", new object[] { cid, accid });
            return ((string)(results[0]));
        }
    }

    public partial class DownloadReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Internal, so only this assembly can create these arguments; like the classes below it
        /// has no Result property, so a handler sees only Error, Cancelled and UserState.
        /// </summary>
        internal DownloadReportCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public partial class GetDownloadParamCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal GetDownloadParamCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public partial class CustomerDownloadStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal CustomerDownloadStatusCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public partial class DownloadBaiduDailyReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal DownloadBaiduDailyReportCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public partial class DownloadBaiduStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal DownloadBaiduStatusCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public partial class DownloadGoogleReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal DownloadGoogleReportCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public partial class DownloadGroupCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal DownloadGroupCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public partial class DownloadGroupV3CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Although named after DownloadGroupV3, it carries no copy of that call's string; the
        /// synchronous method returns it directly.
        /// </summary>
        internal DownloadGroupV3CompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public partial class DownloadIdeaCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal DownloadIdeaCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public partial class DownloadIdeaV3CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal DownloadIdeaV3CompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public partial class DownloadKeywordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal DownloadKeywordCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public partial class DownloadKeywordV3CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal DownloadKeywordV3CompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public partial class DownloadPlanCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal DownloadPlanCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public partial class DownloadPlanV3CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal DownloadPlanV3CompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public partial class DownloadSogouDailyReportCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        internal DownloadSogouDailyReportCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }

    public partial class DownloadSogouStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        /// <summary>
        /// Partial, so members can be added in another file of the same namespace without changing
        /// this one.
        /// </summary>
        internal DownloadSogouStatusCompletedEventArgs(Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
        }
    }
}
