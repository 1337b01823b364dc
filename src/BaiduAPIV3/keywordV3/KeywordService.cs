namespace BaiduAPIV3.keywordV3 {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://api.baidu.com/sem/sms/v3", ConfigurationName="keywordV3.KeywordService")]
    public interface KeywordService {
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KeywordService/addKeyword", ReplyAction="*")]
        addKeywordResponse addKeyword(addKeywordRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KeywordService/updateKeyword", ReplyAction="*")]
        updateKeywordResponse updateKeyword(updateKeywordRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KeywordService/deleteKeyword", ReplyAction="*")]
        deleteKeywordResponse deleteKeyword(deleteKeywordRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KeywordService/activateKeyword", ReplyAction="*")]
        activateKeywordResponse activateKeyword(activateKeywordRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KeywordService/getKeywordIdByAdgroupId", ReplyAction="*")]
        getKeywordIdByAdgroupIdResponse getKeywordIdByAdgroupId(getKeywordIdByAdgroupIdRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KeywordService/getKeywordByAdgroupId", ReplyAction="*")]
        getKeywordByAdgroupIdResponse getKeywordByAdgroupId(getKeywordByAdgroupIdRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KeywordService/getKeywordByKeywordId", ReplyAction="*")]
        getKeywordByKeywordIdResponse getKeywordByKeywordId(getKeywordByKeywordIdRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KeywordService/getKeywordStatus", ReplyAction="*")]
        getKeywordStatusResponse getKeywordStatus(getKeywordStatusRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KeywordService/getKeywordStatusZip", ReplyAction="*")]
        getKeywordStatusZipResponse getKeywordStatusZip(getKeywordStatusZipRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KeywordService/getKeywordQuality", ReplyAction="*")]
        getKeywordQualityResponse getKeywordQuality(getKeywordQualityRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KeywordService/getKeywordQualityZip", ReplyAction="*")]
        getKeywordQualityZipResponse getKeywordQualityZip(getKeywordQualityZipRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KeywordService/getKeyword10Quality", ReplyAction="*")]
        getKeyword10QualityResponse getKeyword10Quality(getKeyword10QualityRequest request);
    }
}
