/*
 * SOAP client for a two-step crawl in which GetCrawlResultId must come first. It submits a batch
 * of keyword requests with a timeout and returns ids, and GetCrawlResultByIds turns those ids into
 * results whose Result text is an XML document. Both calls go through
 * SoapHttpClientProtocol.Invoke, which sends the arguments in their listed order and returns the
 * reply as an object array. The CompletedEventArgs classes hold the reply of an asynchronous call
 * and unpack it only when Result is read.
 */
namespace GarraVia.RemoteCrawlTaskService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Client of the remote crawl task service (SOAP, namespace http://talvazo.cn/). Its address is
    /// the setting GarraVia_RemoteCrawlTaskService_CrawTaskService.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CrawTaskServiceSoap", Namespace="http://talvazo.cn/")]
    public partial class CrawTaskService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public CrawTaskService() {
            // The address is read from application settings when the client is built, so a later
            // change to the setting only reaches clients created afterwards.
            this.Url = global::GarraVia.Properties.Settings.Default.GarraVia_RemoteCrawlTaskService_CrawTaskService;
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://talvazo.cn/GetCrawlResultId", RequestNamespace="http://talvazo.cn/", ResponseNamespace="http://talvazo.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetCrawlResultId(KeywordRequest[] keywordRequests, int timeOut) {
            // Nothing is caught here, so a SOAP fault or a network failure reaches the caller as
            // an exception; the keyword requests and the timeout are sent in this order.
            object[] results = this.Invoke("GetCrawlResultId", new object[] {
                        keywordRequests,
                        timeOut});
            // The reply holds one return value at index zero: the ids for the submitted requests.
            return ((string[])(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://talvazo.cn/GetCrawlResultByIds", RequestNamespace="http://talvazo.cn/", ResponseNamespace="http://talvazo.cn/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public KeywordResult[] GetCrawlResultByIds(string[] crawlResultId) {
            object[] results = this.Invoke("GetCrawlResultByIds", new object[] {
                        crawlResultId});
            // Results are tied to requests only through their Id field, and this method does not
            // check that every id passed in came back.
            return ((KeywordResult[])(results[0]));
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talvazo.cn/")]
    public partial class KeywordRequest {

        private string kwNameField;

        private SE_TYPE seTypeField;

        /// <summary>
        /// Here Agent is the Agent enum, while the second-version request carries an int region id
        /// in the same slot.
        /// </summary>
        private Agent agentField;

        private int pageNoField;

        /// <summary>
        /// Sent as an int rather than a bool, so LocalKeywordRequest.SaveLocalYn has to be mapped
        /// to a number before a request is built.
        /// </summary>
        private int isSaveLocalField;

        public string KwName {
            get { return this.kwNameField; }
            set { this.kwNameField = value; }
        }

        public SE_TYPE SeType {
            get { return this.seTypeField; }
            set { this.seTypeField = value; }
        }

        public Agent Agent {
            get { return this.agentField; }
            set { this.agentField = value; }
        }

        public int PageNo {
            get { return this.pageNoField; }
            set { this.pageNoField = value; }
        }

        public int IsSaveLocal {
            get { return this.isSaveLocalField; }
            set { this.isSaveLocalField = value; }
        }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talvazo.cn/")]
    public partial class KeywordResult {

        private string idField;

        private string resultField;

        public string Id {
            get { return this.idField; }
            set { this.idField = value; }
        }

        /// <summary>
        /// The crawl result as an XML document (Status, KeyWord, RankInfoSet with RankInfo items).
        /// </summary>
        public string Result {
            get { return this.resultField; }
            set { this.resultField = value; }
        }
    }

    public partial class GetCrawlResultIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetCrawlResultIdCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            // The raw reply array is kept as it is and is unpacked only when Result is read.
            this.results = results;
        }

        public string[] Result {
            get {
                // RaiseExceptionIfNecessary throws InvalidOperationException when the call was
                // cancelled, or TargetInvocationException wrapping the error when it failed, so
                // Result can be read only after a successful call.
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }

    public partial class GetCrawlResultCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetCrawlResultCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // This reply is a single string rather than an array of ids or results.
                return ((string)(this.results[0]));
            }
        }
    }

    public partial class GetCrawlResultByIdsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {

        private object[] results;

        internal GetCrawlResultByIdsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public KeywordResult[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Same lazy pattern, giving the result array of GetCrawlResultByIds.
                return ((KeywordResult[])(this.results[0]));
            }
        }
    }
}
