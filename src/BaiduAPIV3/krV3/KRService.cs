namespace BaiduAPIV3.krV3 {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://api.baidu.com/sem/sms/v3", ConfigurationName="krV3.KRService")]
    public interface KRService {
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KRService/getAdGroupBySeedWords", ReplyAction="*")]
        getAdGroupBySeedWordsResponse getAdGroupBySeedWords(getAdGroupBySeedWordsRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KRService/getKRbySeedWord", ReplyAction="*")]
        getKRbySeedWordResponse getKRbySeedWord(getKRbySeedWordRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KRService/getKRFileIdbySeedWord", ReplyAction="*")]
        getKRFileIdbySeedWordResponse getKRFileIdbySeedWord(getKRFileIdbySeedWordRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KRService/getKRFileState", ReplyAction="*")]
        getKRFileStateResponse getKRFileState(getKRFileStateRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KRService/getKRFilePath", ReplyAction="*")]
        getKRFilePathResponse getKRFilePath(getKRFilePathRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KRService/getKRQuota", ReplyAction="*")]
        getKRQuotaResponse getKRQuota(getKRQuotaRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KRService/getKRbySeedUrl", ReplyAction="*")]
        getKRbySeedUrlResponse getKRbySeedUrl(getKRbySeedUrlRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KRService/getSeedWord", ReplyAction="*")]
        getSeedWordResponse getSeedWord(getSeedWordRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KRService/getSeedUrl", ReplyAction="*")]
        getSeedUrlResponse getSeedUrl(getSeedUrlRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KRService/getKRCustom", ReplyAction="*")]
        getKRCustomResponse getKRCustom(getKRCustomRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/KRService/getKRByMultiSeedWord", ReplyAction="*")]
        getKRByMultiSeedWordResponse getKRByMultiSeedWord(getKRByMultiSeedWordRequest request);
    }
}
