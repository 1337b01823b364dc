namespace NorraTor.DDL.AsynchCrawlTaskService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name = "CrawTaskServiceSoap", Namespace = "http://talvazo.cn/")]
    public partial class CrawTaskService : SoapHttpClientProtocol {

        public CrawTaskService() {
            this.Url = global::NorraTor.DDL.Properties.Settings.Default.NorraTor_DDL_AsynchCrawlTaskService_CrawTaskService;
        }

        [SoapDocumentMethod("http://talvazo.cn/GetCrawlResult", RequestNamespace = "http://talvazo.cn/", ResponseNamespace = "http://talvazo.cn/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetCrawlResult(KeywordRequest keywordRequest, int timeOut) {
            object[] results = this.Invoke("GetCrawlResult", new object[] { keywordRequest, timeOut });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://talvazo.cn/GetCrawlResultId", RequestNamespace = "http://talvazo.cn/", ResponseNamespace = "http://talvazo.cn/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetCrawlResultId(KeywordRequest[] keywordRequests, int timeOut) {
            object[] results = this.Invoke("GetCrawlResultId", new object[] { keywordRequests, timeOut });
            return ((string[])(results[0]));
        }

        [SoapDocumentMethod("http://talvazo.cn/GetCrawlResultByIds", RequestNamespace = "http://talvazo.cn/", ResponseNamespace = "http://talvazo.cn/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public KeywordResult[] GetCrawlResultByIds(string[] crawlResultId) {
            object[] results = this.Invoke("GetCrawlResultByIds", new object[] { crawlResultId });
            return ((KeywordResult[])(results[0]));
        }
    }

    [Serializable]
    [XmlType(Namespace = "http://talvazo.cn/")]
    public partial class KeywordRequest {
        public string KwName { get; set; }
        public SE_TYPE SeType { get; set; }
        public Agent Agent { get; set; }
        public int PageNo { get; set; }
        public int IsSaveLocal { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://talvazo.cn/")]
    public partial class KeywordResult {
        public string Id { get; set; }
        public string Result { get; set; }
    }

    [Serializable]
    [XmlType(Namespace = "http://talvazo.cn/")]
    public enum SE_TYPE {
        BAIDU,
        GOOGLE,
        SOGOU,
    }

    [Serializable]
    [XmlType(Namespace = "http://talvazo.cn/")]
    public enum Agent {
        OTHER,
        BEIJING,
        SHANGHAI,
        GUANGZHOU,
    }
}
