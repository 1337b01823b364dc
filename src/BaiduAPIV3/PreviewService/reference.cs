using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml.Schema;


namespace BaiduAPIV3.PreviewService {
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ServiceModel.MessageContractAttribute(WrapperName="getPreviewRequest", WrapperNamespace="https://api.baidu.com/sem/sms/v3", IsWrapped=true)]
  public class getPreviewRequest {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.baidu.com/sem/common/v2")]
    public BaiduAPIV3.PreviewService.AuthHeader AuthHeader;
    
    [System.Xml.Serialization.XmlElementAttribute("keyWords", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.baidu.com/sem/sms/v3", Order=0)]
    public string[] keyWords;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.baidu.com/sem/sms/v3", Order=1)]
    public int device;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.baidu.com/sem/sms/v3", Order=2)]
    public int region;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.baidu.com/sem/sms/v3", Order=3)]
    public int page;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.baidu.com/sem/sms/v3", Order=4)]
    public int display;
    
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.baidu.com/sem/sms/v3", Order=5)]
    public int enableSeo;
    
    public getPreviewRequest() {
    }
    
    public getPreviewRequest(BaiduAPIV3.PreviewService.AuthHeader AuthHeader, string[] keyWords, int device, int region, int page, int display, int enableSeo) {
      this.AuthHeader = AuthHeader;
      this.keyWords = keyWords;
      this.device = device;
      this.region = region;
      this.page = page;
      this.display = display;
      this.enableSeo = enableSeo;
    }
  }
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
  [System.Diagnostics.DebuggerStepThroughAttribute()]
  [System.ServiceModel.MessageContractAttribute(WrapperName="getPreviewResponse", WrapperNamespace="https://api.baidu.com/sem/sms/v3", IsWrapped=true)]
  public class getPreviewResponse {
    
    [System.ServiceModel.MessageHeaderAttribute(Namespace="http://api.baidu.com/sem/common/v2")]
    public BaiduAPIV3.PreviewService.ResHeader ResHeader;
    
    [System.Xml.Serialization.XmlElementAttribute("previewInfos", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.baidu.com/sem/sms/v3", Order=0)]
    public BaiduAPIV3.PreviewService.PreviewInfo[] previewInfos;
    
    public getPreviewResponse() {
    }
    
    public getPreviewResponse(BaiduAPIV3.PreviewService.ResHeader ResHeader, BaiduAPIV3.PreviewService.PreviewInfo[] previewInfos) {
      this.ResHeader = ResHeader;
      this.previewInfos = previewInfos;
    }
  }
  
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
  [System.ServiceModel.ServiceContractAttribute(Namespace="https://api.baidu.com/sem/sms/v3", ConfigurationName="PreviewService.RankService")]
  public interface RankService {
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/RankService/getPreview", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.PreviewService.getPreviewResponse getPreview(BaiduAPIV3.PreviewService.getPreviewRequest request);
  }
}

namespace BaiduAPIV3.accountV3 {
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
  [System.ServiceModel.ServiceContractAttribute(Namespace="https://api.baidu.com/sem/sms/v3", ConfigurationName="accountV3.AccountService")]
  public interface AccountService {
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/AccountService/getAccountInfo", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.accountV3.getAccountInfoResponse getAccountInfo(BaiduAPIV3.accountV3.getAccountInfoRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/AccountService/updateAccountInfo", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.accountV3.updateAccountInfoResponse updateAccountInfo(BaiduAPIV3.accountV3.updateAccountInfoRequest request);
  }
}

namespace BaiduAPIV3.adgroupV3 {
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
  [System.ServiceModel.ServiceContractAttribute(Namespace="https://api.baidu.com/sem/sms/v3", ConfigurationName="adgroupV3.AdgroupService")]
  public interface AdgroupService {
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/AdgroupService/getAdgroupIdByCampaignId", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.adgroupV3.getAdgroupIdByCampaignIdResponse getAdgroupIdByCampaignId(BaiduAPIV3.adgroupV3.getAdgroupIdByCampaignIdRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/AdgroupService/getAllAdgroupId", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.adgroupV3.getAllAdgroupIdResponse getAllAdgroupId(BaiduAPIV3.adgroupV3.getAllAdgroupIdRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/AdgroupService/getAdgroupByCampaignId", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.adgroupV3.getAdgroupByCampaignIdResponse getAdgroupByCampaignId(BaiduAPIV3.adgroupV3.getAdgroupByCampaignIdRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/AdgroupService/getAdgroupByAdgroupId", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.adgroupV3.getAdgroupByAdgroupIdResponse getAdgroupByAdgroupId(BaiduAPIV3.adgroupV3.getAdgroupByAdgroupIdRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/AdgroupService/addAdgroup", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.adgroupV3.addAdgroupResponse addAdgroup(BaiduAPIV3.adgroupV3.addAdgroupRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/AdgroupService/updateAdgroup", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.adgroupV3.updateAdgroupResponse updateAdgroup(BaiduAPIV3.adgroupV3.updateAdgroupRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/AdgroupService/deleteAdgroup", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.adgroupV3.deleteAdgroupResponse deleteAdgroup(BaiduAPIV3.adgroupV3.deleteAdgroupRequest request);
  }
}

namespace BaiduAPIV3.bulkjobV3 {
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
  [System.ServiceModel.ServiceContractAttribute(Namespace="https://api.baidu.com/sem/sms/v3", ConfigurationName="bulkjobV3.BulkJobService")]
  public interface BulkJobService {
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/BulkJobService/getFileState", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.bulkjobV3.getFileStateResponse getFileState(BaiduAPIV3.bulkjobV3.getFileStateRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/BulkJobService/getAllChangedObjects", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.bulkjobV3.getAllChangedObjectsResponse getAllChangedObjects(BaiduAPIV3.bulkjobV3.getAllChangedObjectsRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/BulkJobService/getChangedItemId", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.bulkjobV3.getChangedItemIdResponse getChangedItemId(BaiduAPIV3.bulkjobV3.getChangedItemIdRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/BulkJobService/getFilePath", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.bulkjobV3.getFilePathResponse getFilePath(BaiduAPIV3.bulkjobV3.getFilePathRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/BulkJobService/getChangedCampaignId", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.bulkjobV3.getChangedCampaignIdResponse getChangedCampaignId(BaiduAPIV3.bulkjobV3.getChangedCampaignIdRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/BulkJobService/getChangedId", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.bulkjobV3.getChangedIdResponse getChangedId(BaiduAPIV3.bulkjobV3.getChangedIdRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/BulkJobService/getChangedNewCreativeId", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.bulkjobV3.getChangedNewCreativeIdResponse getChangedNewCreativeId(BaiduAPIV3.bulkjobV3.getChangedNewCreativeIdRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/BulkJobService/getChangedScale", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.bulkjobV3.getChangedScaleResponse getChangedScale(BaiduAPIV3.bulkjobV3.getChangedScaleRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/BulkJobService/getAllObjects", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.bulkjobV3.getAllObjectsResponse getAllObjects(BaiduAPIV3.bulkjobV3.getAllObjectsRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/BulkJobService/getChangedAdgroupId", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.bulkjobV3.getChangedAdgroupIdResponse getChangedAdgroupId(BaiduAPIV3.bulkjobV3.getChangedAdgroupIdRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/BulkJobService/getSelectedObjects", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.bulkjobV3.getSelectedObjectsResponse getSelectedObjects(BaiduAPIV3.bulkjobV3.getSelectedObjectsRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/BulkJobService/cancelDownload", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.bulkjobV3.cancelDownloadResponse cancelDownload(BaiduAPIV3.bulkjobV3.cancelDownloadRequest request);
  }
}

namespace BaiduAPIV3.campaignV3 {
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
  [System.ServiceModel.ServiceContractAttribute(Namespace="https://api.baidu.com/sem/sms/v3", ConfigurationName="campaignV3.CampaignService")]
  public interface CampaignService {
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/CampaignService/getAllCampaignId", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.campaignV3.getAllCampaignIdResponse getAllCampaignId(BaiduAPIV3.campaignV3.getAllCampaignIdRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/CampaignService/getCampaignByCampaignId", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.campaignV3.getCampaignByCampaignIdResponse getCampaignByCampaignId(BaiduAPIV3.campaignV3.getCampaignByCampaignIdRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/CampaignService/getAllCampaign", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.campaignV3.getAllCampaignResponse getAllCampaign(BaiduAPIV3.campaignV3.getAllCampaignRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/CampaignService/addCampaign", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.campaignV3.addCampaignResponse addCampaign(BaiduAPIV3.campaignV3.addCampaignRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/CampaignService/updateCampaign", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.campaignV3.updateCampaignResponse updateCampaign(BaiduAPIV3.campaignV3.updateCampaignRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/CampaignService/deleteCampaign", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.campaignV3.deleteCampaignResponse deleteCampaign(BaiduAPIV3.campaignV3.deleteCampaignRequest request);
  }
}

namespace BaiduAPIV3.creativeV3 {
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
  [System.ServiceModel.ServiceContractAttribute(Namespace="https://api.baidu.com/sem/sms/v3", ConfigurationName="creativeV3.CreativeService")]
  public interface CreativeService {
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/CreativeService/addCreative", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.creativeV3.addCreativeResponse addCreative(BaiduAPIV3.creativeV3.addCreativeRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/CreativeService/updateCreative", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.creativeV3.updateCreativeResponse updateCreative(BaiduAPIV3.creativeV3.updateCreativeRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/CreativeService/activateCreative", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.creativeV3.activateCreativeResponse activateCreative(BaiduAPIV3.creativeV3.activateCreativeRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/CreativeService/deleteCreative", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.creativeV3.deleteCreativeResponse deleteCreative(BaiduAPIV3.creativeV3.deleteCreativeRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/CreativeService/getCreativeIdByAdgroupId", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.creativeV3.getCreativeIdByAdgroupIdResponse getCreativeIdByAdgroupId(BaiduAPIV3.creativeV3.getCreativeIdByAdgroupIdRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/CreativeService/getCreativeByAdgroupId", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.creativeV3.getCreativeByAdgroupIdResponse getCreativeByAdgroupId(BaiduAPIV3.creativeV3.getCreativeByAdgroupIdRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/CreativeService/getCreativeByCreativeId", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.creativeV3.getCreativeByCreativeIdResponse getCreativeByCreativeId(BaiduAPIV3.creativeV3.getCreativeByCreativeIdRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/CreativeService/getCreativeStatus", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.creativeV3.getCreativeStatusResponse getCreativeStatus(BaiduAPIV3.creativeV3.getCreativeStatusRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/CreativeService/getCreativeStatusZip", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.creativeV3.getCreativeStatusZipResponse getCreativeStatusZip(BaiduAPIV3.creativeV3.getCreativeStatusZipRequest request);
  }
}

namespace BaiduAPIV3.folderV3 {
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
  [System.ServiceModel.ServiceContractAttribute(Namespace="https://api.baidu.com/sem/sms/v3", ConfigurationName="folderV3.FolderService")]
  public interface FolderService {
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/FolderService/getFolder", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.folderV3.getFolderResponse getFolder(BaiduAPIV3.folderV3.getFolderRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/FolderService/getMonitorWordByMonitorId", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.folderV3.getMonitorWordByMonitorIdResponse getMonitorWordByMonitorId(BaiduAPIV3.folderV3.getMonitorWordByMonitorIdRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/FolderService/getMonitorWordByFolderId", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.folderV3.getMonitorWordByFolderIdResponse getMonitorWordByFolderId(BaiduAPIV3.folderV3.getMonitorWordByFolderIdRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/FolderService/getMonitorWordByKeywordId", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.folderV3.getMonitorWordByKeywordIdResponse getMonitorWordByKeywordId(BaiduAPIV3.folderV3.getMonitorWordByKeywordIdRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/FolderService/addFolder", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.folderV3.addFolderResponse addFolder(BaiduAPIV3.folderV3.addFolderRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/FolderService/updateFolder", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.folderV3.updateFolderResponse updateFolder(BaiduAPIV3.folderV3.updateFolderRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/FolderService/deleteFolder", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.folderV3.deleteFolderResponse deleteFolder(BaiduAPIV3.folderV3.deleteFolderRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/FolderService/addMonitorWord", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.folderV3.addMonitorWordResponse addMonitorWord(BaiduAPIV3.folderV3.addMonitorWordRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="https://api.baidu.com/sem/sms/v3/FolderService/deleteMonitorWord", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute()]
    BaiduAPIV3.folderV3.deleteMonitorWordResponse deleteMonitorWord(BaiduAPIV3.folderV3.deleteMonitorWordRequest request);
  }
}
