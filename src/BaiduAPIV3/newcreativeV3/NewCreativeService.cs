namespace BaiduAPIV3.newcreativeV3 {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://api.baidu.com/sem/sms/v3", ConfigurationName="newcreativeV3.NewCreativeService")]
    public interface NewCreativeService {
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/NewCreativeService/getSublinkIdByAdgroupId", ReplyAction="*")]
        getSublinkIdByAdgroupIdResponse getSublinkIdByAdgroupId(getSublinkIdByAdgroupIdRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/NewCreativeService/getSublinkBySublinkId", ReplyAction="*")]
        getSublinkBySublinkIdResponse getSublinkBySublinkId(getSublinkBySublinkIdRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/NewCreativeService/addSublink", ReplyAction="*")]
        addSublinkResponse addSublink(addSublinkRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/NewCreativeService/updateSublink", ReplyAction="*")]
        updateSublinkResponse updateSublink(updateSublinkRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/NewCreativeService/deleteSublink", ReplyAction="*")]
        deleteSublinkResponse deleteSublink(deleteSublinkRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/NewCreativeService/addMobileSublink", ReplyAction="*")]
        addMobileSublinkResponse addMobileSublink(addMobileSublinkRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/NewCreativeService/updateMobileSublink", ReplyAction="*")]
        updateMobileSublinkResponse updateMobileSublink(updateMobileSublinkRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/NewCreativeService/getMobileSublinkIdByAdgroupId", ReplyAction="*")]
        getMobileSublinkIdByAdgroupIdResponse getMobileSublinkIdByAdgroupId(getMobileSublinkIdByAdgroupIdRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/NewCreativeService/getMobileSublinkBySublinkId", ReplyAction="*")]
        getMobileSublinkBySublinkIdResponse getMobileSublinkBySublinkId(getMobileSublinkBySublinkIdRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/NewCreativeService/addPhone", ReplyAction="*")]
        addPhoneResponse addPhone(addPhoneRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/NewCreativeService/updatePhone", ReplyAction="*")]
        updatePhoneResponse updatePhone(updatePhoneRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/NewCreativeService/getPhoneIdByAdgroupId", ReplyAction="*")]
        getPhoneIdByAdgroupIdResponse getPhoneIdByAdgroupId(getPhoneIdByAdgroupIdRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/NewCreativeService/getPhoneByPhoneId", ReplyAction="*")]
        getPhoneByPhoneIdResponse getPhoneByPhoneId(getPhoneByPhoneIdRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/NewCreativeService/addBridge", ReplyAction="*")]
        addBridgeResponse addBridge(addBridgeRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/NewCreativeService/updateBridge", ReplyAction="*")]
        updateBridgeResponse updateBridge(updateBridgeRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/NewCreativeService/getBridgeIdByAdgroupId", ReplyAction="*")]
        getBridgeIdByAdgroupIdResponse getBridgeIdByAdgroupId(getBridgeIdByAdgroupIdRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/NewCreativeService/getBridgeByBridgeId", ReplyAction="*")]
        getBridgeByBridgeIdResponse getBridgeByBridgeId(getBridgeByBridgeIdRequest request);
    }
}
