namespace NorraTor.DDL.AGReportDownloadWebService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <summary>
    ///代表方法 DownloadReportCompletedEventHandler 的引用。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8662")]
    public delegate void DownloadReportCompletedEventHandler(object sender, DownloadReportCompletedEventArgs e);

    /// <summary>
    ///代表方法 GetDownloadParamCompletedEventHandler 的引用。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8662")]
    public delegate void GetDownloadParamCompletedEventHandler(object sender, GetDownloadParamCompletedEventArgs e);

    /// <summary>
    ///代表方法 CustomerDownloadStatusCompletedEventHandler 的引用。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8662")]
    public delegate void CustomerDownloadStatusCompletedEventHandler(object sender, CustomerDownloadStatusCompletedEventArgs e);

    /// <summary>
    ///代表方法 DownloadBaiduDailyReportCompletedEventHandler 的引用。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8662")]
    public delegate void DownloadBaiduDailyReportCompletedEventHandler(object sender, DownloadBaiduDailyReportCompletedEventArgs e);

    /// <summary>
    ///代表方法 DownloadBaiduStatusCompletedEventHandler 的引用。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8662")]
    public delegate void DownloadBaiduStatusCompletedEventHandler(object sender, DownloadBaiduStatusCompletedEventArgs e);

    /// <summary>
    ///代表方法 DownloadGoogleReportCompletedEventHandler 的引用。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8662")]
    public delegate void DownloadGoogleReportCompletedEventHandler(object sender, DownloadGoogleReportCompletedEventArgs e);

    /// <summary>
    ///代表方法 DownloadGroupCompletedEventHandler 的引用。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8662")]
    public delegate void DownloadGroupCompletedEventHandler(object sender, DownloadGroupCompletedEventArgs e);

    /// <summary>
    ///代表方法 DownloadGroupV3CompletedEventHandler 的引用。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8662")]
    public delegate void DownloadGroupV3CompletedEventHandler(object sender, DownloadGroupV3CompletedEventArgs e);

    /// <summary>
    ///代表方法 DownloadIdeaCompletedEventHandler 的引用。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8662")]
    public delegate void DownloadIdeaCompletedEventHandler(object sender, DownloadIdeaCompletedEventArgs e);

    /// <summary>
    ///代表方法 DownloadIdeaV3CompletedEventHandler 的引用。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8662")]
    public delegate void DownloadIdeaV3CompletedEventHandler(object sender, DownloadIdeaV3CompletedEventArgs e);

    /// <summary>
    ///代表方法 DownloadKeywordCompletedEventHandler 的引用。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8662")]
    public delegate void DownloadKeywordCompletedEventHandler(object sender, DownloadKeywordCompletedEventArgs e);

    /// <summary>
    ///代表方法 DownloadKeywordV3CompletedEventHandler 的引用。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8662")]
    public delegate void DownloadKeywordV3CompletedEventHandler(object sender, DownloadKeywordV3CompletedEventArgs e);

    /// <summary>
    ///代表方法 DownloadPlanCompletedEventHandler 的引用。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8662")]
    public delegate void DownloadPlanCompletedEventHandler(object sender, DownloadPlanCompletedEventArgs e);

    /// <summary>
    ///代表方法 DownloadPlanV3CompletedEventHandler 的引用。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8662")]
    public delegate void DownloadPlanV3CompletedEventHandler(object sender, DownloadPlanV3CompletedEventArgs e);

    /// <summary>
    ///代表方法 DownloadSogouDailyReportCompletedEventHandler 的引用。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8662")]
    public delegate void DownloadSogouDailyReportCompletedEventHandler(object sender, DownloadSogouDailyReportCompletedEventArgs e);

    /// <summary>
    ///代表方法 DownloadSogouStatusCompletedEventHandler 的引用。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8662")]
    public delegate void DownloadSogouStatusCompletedEventHandler(object sender, DownloadSogouStatusCompletedEventArgs e);
}
