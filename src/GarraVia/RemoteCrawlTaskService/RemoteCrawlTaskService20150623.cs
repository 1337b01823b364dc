namespace GarraVia.RemoteCrawlTaskService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talvazo.cn/")]
    public enum SE_TYPE {
        
        /// <remarks/>
        BAIDU,
        
        /// <remarks/>
        GOOGLE,
        
        /// <remarks/>
        SOGOU,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talvazo.cn/")]
    public enum Agent {
        
        /// <remarks/>
        OTHER,
        
        /// <remarks/>
        BEIJING,
        
        /// <remarks/>
        SHANGHAI,
        
        /// <remarks/>
        GUANGZHOU,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    public delegate void GetCrawlResultIdCompletedEventHandler(object sender, GetCrawlResultIdCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    public delegate void GetCrawlResultCompletedEventHandler(object sender, GetCrawlResultCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5420")]
    public delegate void GetCrawlResultByIdsCompletedEventHandler(object sender, GetCrawlResultByIdsCompletedEventArgs e);
}
