namespace BaiduAPIV3.reportV3 {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://api.baidu.com/sem/sms/v3", ConfigurationName="reportV3.ReportService")]
    public interface ReportService {
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/ReportService/getRealTimeData", ReplyAction="*")]
        getRealTimeDataResponse getRealTimeData(getRealTimeDataRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/ReportService/getProfessionalReportId", ReplyAction="*")]
        getProfessionalReportIdResponse getProfessionalReportId(getProfessionalReportIdRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/ReportService/getReportState", ReplyAction="*")]
        getReportStateResponse getReportState(getReportStateRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/ReportService/getReportFileUrl", ReplyAction="*")]
        getReportFileUrlResponse getReportFileUrl(getReportFileUrlRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/ReportService/getRealTimeQueryData", ReplyAction="*")]
        getRealTimeQueryDataResponse getRealTimeQueryData(getRealTimeQueryDataRequest request);
        
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/ReportService/getRealTimePairData", ReplyAction="*")]
        getRealTimePairDataResponse getRealTimePairData(getRealTimePairDataRequest request);
    }
}
