namespace BaiduAPIV3.searchV3 {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://api.baidu.com/sem/sms/v3", ConfigurationName="searchV3.SearchService")]
    public interface SearchService {
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/SearchService/getKeywordBySearch", ReplyAction="*")]
        getKeywordBySearchResponse getKeywordBySearch(getKeywordBySearchRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/SearchService/getAdgroupBySearch", ReplyAction="*")]
        getAdgroupBySearchResponse getAdgroupBySearch(getAdgroupBySearchRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/SearchService/getCampaignBySearch", ReplyAction="*")]
        getCampaignBySearchResponse getCampaignBySearch(getCampaignBySearchRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/SearchService/getCountById", ReplyAction="*")]
        getCountByIdResponse getCountById(getCountByIdRequest request);
    }
}
