/*
 * Extends PageRecord with crawl status: whether any SEM slot exists, user cancellation, error
 * codes, whether the data came from the API and which channel supplied it. It also defines two
 * message constants for non-Baidu server errors and pages without SEM ads.
 */
using System;
using GarraVia.Entity;

namespace AGBidHelper.Entity
{
    using System;
    using GarraVia.Entity;
    using HtmlAgilityPack;
    using AGBidHelper.Utils;
    using NorraTor.Function;
    

    /// <summary>
    /// 描述页面记录
    /// </summary>
    public class SmbPageRecord : PageRecord
    {
        /// <summary>
        /// 新添加的说明捕获遇到非百度系服务器遇到的错误报文
        /// </summary>
        public const String ServerInternalError = "Server internal error";
        /// <summary>
        /// 新添加的说明获取到的页面不包含任何的SEM推广信息
        /// 意味着该账户下没有任何关键词定位推广信息
        /// </summary>
        public const String SemNotExistError = "无任何SEM广告位";

        public bool IsSemExist = false;// 默认无任何SEM推广位
        public bool CanceledByUser = false;// 采集过程是否被用户取消
        public int ErrorCode = 0;
        public bool IsUserError = false;//是否是用户错误，而不是程序bug
        public int ErrorCodeOfHoutai = 0;

        public bool ResultOfAPI=true;// 默认通过调用百度API获取关键词出价信息

        /// <summary>
        /// 说明本条数据来自那个渠道
        /// </summary>
        public CrawlChannel Channel = CrawlChannel.BaiduCloud;

        /// <summary>
        /// ctor
        /// </summary>
        public SmbPageRecord()
        {
            // Starts a new record with no local file path. GetInstance then overwrites it with the
            // source record's value.
            LocalFilePath = null;
        }
        /// <summary>
        /// 使用静态工厂
        /// </summary>
        /// <param name="pr"></param>
        /// <returns></returns>
        public static SmbPageRecord GetInstance(PageRecord pr) {
            // Copies only the base PageRecord fields. IsSemExist, ErrorCode, Channel and the other
            // fields declared here keep their defaults, so a caller must set them after this call.
            SmbPageRecord spr = new SmbPageRecord();
            spr.Code = pr.Code;
            spr.Description = pr.Description;
            spr.Keyword = pr.Keyword;
            spr.LocalFilePath = pr.LocalFilePath;
            spr.PageNo = pr.PageNo;
            spr.RecordItems = pr.RecordItems;
            spr.Se = pr.Se;
            spr.SnapshotUrl = pr.SnapshotUrl;
            spr.StatusInfo = pr.StatusInfo;
            return spr;
        }
    }
}
