/*
 * Builds the creative list for one account and sends rewritten tracking URLs back through
 * CLService. GetAllIdea walks plans, then each plan's units, then each unit's creatives, skipping
 * plans and units whose Status is 2 and filtering creatives by statusTarget, and turns each kept
 * creative into an MIdea. It saves each creative's original PC and mobile URLs in the caller's
 * dictionaries, encodes new tracking URLs with AGTrackingURL, and maps the ideas to send back into
 * SECreative objects. UpdateCreative then sends them in batches of 100, reports progress through
 * displayMsg and logs before/after URLs from those same dictionaries, so it must be called after
 * GetAllIdea with the same dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorraTor.Function;
using FennoRix.Entity;
using FennoRix.Operation;
using SEAPICommons.common;
using SEAPICommons.common.Entity.baiduV3;

namespace NorraTor.DataController.SEMTool
{
    public class DataInfo
    {
        /// <summary>
        /// Custom accessors route subscriptions onto the private delegate m, which display invokes.
        /// </summary>
        public event DisPlayMsg displayMsg
        {
            add { m += value; }
            remove { m -= value; }
        }

        private CLService clService = null;
        /// <summary>
        /// Copied onto every MIdea built in GetIdea, together with accid.
        /// </summary>
        private int cid = 0;
        private int accid = 0;
        /// <summary>
        /// 0 sends only creatives whose encoded URL differs from the current one; any other value
        /// rewrites and sends every collected creative. The value 1 also switches the encoder's
        /// RunMode to OprMode.Global.
        /// </summary>
        private int refreshMode = 0;
        /// <summary>
        /// 1 keeps only creatives with Status 0; 2 keeps every creative; any other value keeps
        /// none. The constructor always overwrites this initializer.
        /// </summary>
        private int statusTarget = 1;

        private DisPlayMsg m = null;

        public DataInfo(int cid, int accid, CLService cl, int refreshMode, int statusTarget)
        {
            this.clService = cl;
            this.cid = cid;
            this.accid = accid;
            this.refreshMode = refreshMode;
            this.statusTarget = statusTarget;
        }

        #region 获取所有单元信息

        /// <summary>
        /// Returns units grouped by plan name, or null when the service returns no plan array.
        /// Plans with Status 2 are logged and left out. Two plans with the same name share one key,
        /// so their units end up merged in one list.
        /// </summary>
        private Dictionary<string, List<SEUnit>> GetAllUnitInfo()
        {
            try
            {
                CLLog.Info("刷新小工具--获取所有计划信息...");
                SEPlan[] planList = clService.GetNmsAllPlan();
                if (planList != null)
                {
                    CLLog.Info("刷新小工具--获取所有单元信息...");
                    Dictionary<string, List<SEUnit>> planAdgroupDic = new Dictionary<string, List<SEUnit>>();
                    foreach (var plan in planList)
                    {
                        if (((SEPlanBaiduV2)plan).Status == 2)
                        {
                            CLLog.Debug("计划  ：" + ((SEPlanBaiduV2)plan).PlanName + "  Status ：" + ((SEPlanBaiduV2)plan).Status);
                        }
                        else
                        {
                            // Adds the key before fetching units, so a plan with no units still
                            // appears with an empty list.
                            if (!planAdgroupDic.ContainsKey(((SEPlanBaiduV2)plan).PlanName))
                            {
                                planAdgroupDic.Add(((SEPlanBaiduV2)plan).PlanName, new List<SEUnit>());
                            }
                            var unitArray = clService.GetNmsUnitByPlan(((SEPlanBaiduV2)plan).PlanId);
                            if (unitArray != null)
                            {
                                planAdgroupDic[((SEPlanBaiduV2)plan).PlanName].AddRange(unitArray.ToList());
                            }
                        }
                    }
                    return planAdgroupDic;
                }
                else
                {
                    CLLog.Info("网盟刷新小工具--没有获取任何计划信息！");
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("网盟刷新小工具--GetAllUnitInfo()", ex);
                // The error is logged here and rethrown, so GetAllIdeaInfo and GetAllIdea log it
                // again on the way out.
                throw ex;
            }
            return null;
        }

        #endregion

        #region 获取所有创意信息
        /// <summary>
        /// Flattens the plan/unit map into one MIdea list in dictionary order. It returns null only
        /// when GetAllUnitInfo returned null. Units with Status 2 are skipped, and units whose
        /// creative fetch returns null add nothing.
        /// </summary>
        private List<MIdea> GetAllIdeaInfo()
        {
            try
            {
                Dictionary<string, List<SEUnit>> planAdgroupDic = GetAllUnitInfo();
                if (planAdgroupDic != null)
                {
                    CLLog.Info("网盟刷新小工具--获取所有创意信息");
                    List<MIdea> ideaList = new List<MIdea>();
                    foreach (string planName in planAdgroupDic.Keys)
                    {
                        List<SEUnit> unitList = planAdgroupDic[planName];
                        foreach (SEUnit adgroup in unitList)
                        {
                            if (((SEUnitBaiduV2)adgroup).Status == 2)
                            {
                                CLLog.Debug("计划 ：" + ((SEUnitBaiduV2)adgroup).PlanName + " 单元  ：" + ((SEUnitBaiduV2)adgroup).UnitName + "  Status ：" + ((SEUnitBaiduV2)adgroup).Status);
                            }
                            else
                            {
                                var creativeArray = clService.GetNmsCreativeByAdgroupId(((SEUnitBaiduV2)adgroup).UnitId);
                                // The plan name comes from the dictionary key, not from the unit,
                                // so merged same-name plans all report that name.
                                var creativeList = GetIdea(planName, ((SEUnitBaiduV2)adgroup).UnitName, ((SEUnitBaiduV2)adgroup).UnitId, creativeArray);
                                if (creativeList != null)
                                {
                                    ideaList.AddRange(creativeList);
                                }
                            }
                        }
                    }
                    return ideaList;
                }
                else
                {
                    CLLog.Info("网盟刷新小工具--没有获取任何单元信息");
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("网盟刷新小工具--GetAllIdeaInfo()", ex);
                throw ex;
            }
            return null;
        }
        #endregion

        #region 获取此会话所有创意
        /// <summary>
        /// Entry point for a refresh. It returns the creatives to send, or null when no ideas could
        /// be built. As a side effect it fills urlDic and murlDic, keyed by creative id, with the
        /// URLs as they were before encoding; UpdateCreative later reads them for its log.
        /// </summary>
        public List<SECreative> GetAllIdea(Dictionary<string, string> urlDic, Dictionary<string, string> murlDic, int useClickMode)
        {
            try
            {
                var ideaList = GetAllIdeaInfo();
                if (ideaList != null)
                {
                    EncodeOption encodeOption = null;
                    List<SECreative> creativeList = new List<SECreative>();

                    // One-based position of the idea in the full idea list. It advances for every
                    // idea, sent or not, so if only the third idea changes, its Creativeline is 3.
                    int creativeLine = 1;
                    string url = null;
                    string murl = null;
                    foreach (var idea in ideaList)
                    {
                        // Only the first URL seen for an id is stored, so an id already in the
                        // caller's dictionary keeps its earlier value.
                        if (!urlDic.ContainsKey(idea.SeId))
                        {
                            urlDic.Add(idea.SeId, idea.Url);
                        }
                        if (!murlDic.ContainsKey(idea.SeId))
                        {
                            murlDic.Add(idea.SeId, idea.MobileDestinationUrl);
                        }
                        if (!string.IsNullOrEmpty(idea.Url))
                        {
                            // The option is replaced only when this idea has a URL; otherwise
                            // encodeOption keeps whatever the previous idea or the mobile branch
                            // set, and on the first idea it is still null.
                            encodeOption = GetEncodeOption(useClickMode, false);
                        }
                        url = AGTrackingURL.EncodeCreativeTrackingURL(idea, encodeOption);

                        if (!string.IsNullOrEmpty(idea.MobileDestinationUrl))
                        {
                            encodeOption = GetEncodeOption(useClickMode, true);
                        }
                        murl = AGTrackingURL.EncodeCreativeWithMobileTrackingURL(idea, encodeOption);

                        // The comparison ignores case, so a URL that differs from the encoded one
                        // only in letter case is not sent. An empty original URL is never counted
                        // as changed.
                        if (refreshMode == 0)
                        {
                            bool isChanged = false;
                            if (!string.IsNullOrEmpty(idea.Url)
                                && idea.Url.ToLower().CompareTo(url.ToLower()) != 0)
                            {
                                idea.Url = url;
                                isChanged = true;
                            }
                            if (!string.IsNullOrEmpty(idea.MobileDestinationUrl)
                                && idea.MobileDestinationUrl.ToLower().CompareTo(murl.ToLower()) != 0)
                            {
                                idea.MobileDestinationUrl = murl;
                                isChanged = true;
                            }
                            if (isChanged)
                            {
                                var creative = GetSECreative(idea);
                                if (creative != null)
                                {
                                    ((SECreativeBaiduV2)creative).Creativeline = creativeLine;
                                    creativeList.Add(creative);
                                }
                            }
                        }
                        else
                        {
                            // In any other mode both URLs are overwritten, even when they were
                            // empty, and every idea is sent.
                            idea.Url = url;
                            idea.MobileDestinationUrl = murl;
                            var creative = GetSECreative(idea);
                            if (creative != null)
                            {
                                ((SECreativeBaiduV2)creative).Creativeline = creativeLine;
                                creativeList.Add(creative);
                            }
                        }
                        creativeLine++;
                    }
                    return creativeList;
                }
                else
                {
                    CLLog.Info("网盟刷新小工具--没有获取任何创意信息！");
                }
            }
            catch (Exception ex)
            {
                CLLog.Error("网盟刷新小工具--GetAllIdea()", ex);
                throw ex;
            }
            return null;
        }
        #endregion

        #region 更新百度创意
        /// <summary>
        /// Sends creatives in batches of 100 and adds each batch's success count to sucCount,
        /// keeping whatever value the caller passed in. A null list does nothing and shows no
        /// message. Exceptions are logged and not rethrown, so a failure stops the remaining
        /// batches and leaves sucCount at the batches finished so far.
        /// </summary>
        public void UpdateCreative(List<SECreative> creativeList, Dictionary<string, string> urlDic, Dictionary<string, string> murlDic, ref int sucCount)
        {
            try
            {
                if (creativeList != null)
                {
                    display("开始刷新...");

                    int length = creativeList.Count;
                    int perLength = 100;
                    // Ceiling division. For 250 creatives: 250 / 100 = 2, remainder 50 adds 1,
                    // giving 3 batches. For 0 creatives no batch runs, but "start" has already
                    // been shown.
                    int perCount = length / perLength + ((length % perLength) == 0 ? 0 : 1);
                    int currentCount = 0;
                    CLLog.Info("刷新小工具--更新所有创意");

                    string str = "正在刷新第 {0} 批的创意数据...";

                    for (; currentCount < perCount; currentCount++)
                    {
                        int iStartRow = currentCount * perLength;
                        // For 250 creatives the batches cover rows 0–100, 100–200 and 200–250;
                        // Math.Min caps the last one at the list length.
                        int iEndRow = Math.Min(length, perLength * (currentCount + 1));
                        var batchCreatives = getPerOperateData(creativeList, iStartRow, iEndRow);
                        OperResult result = clService.UpdateNmsCreative(batchCreatives.ToArray());
                        #region 信息提示

                        if (result != null)
                        {
                            // Progress is shown only for batches that returned a result, so a null
                            // result leaves a gap in the displayed batch numbers.
                            display(String.Format(str, currentCount + 1));

                            if (result.FailureCollection.Count > 0)
                            {
                                CLLog.Info("更新操作，失败信息（第" + (currentCount + 1) + "批）：");
                                foreach (SEAPICommons.common.Entity.OperFailure failure in result.FailureCollection)
                                {
                                    // Only failures whose object is an SECreative are logged in
                                    // detail; other failure objects are passed over silently.
                                    if (failure.FailureObj is SECreative)
                                    {
                                        SECreative baidu = failure.FailureObj as SECreative;
                                        CLLog.Debug("计划 ：" + ((SECreativeBaiduV2)baidu).PlanName
                                                            + "  单元 ：  创意 ：" + ((SECreativeBaiduV2)baidu).Title
                                                            + " 创意ID ：" + ((SECreativeBaiduV2)baidu).CreativeId
                                                            + "  描述1 ：" + ((SECreativeBaiduV2)baidu).Description1
                                                            + "  描述2 ：" + ((SECreativeBaiduV2)baidu).Description2
                                                            + " 状态 ：" + GetStatus(((SECreativeBaiduV2)baidu).Status)
                                                            + "  原始URL ：" + ((SECreativeBaiduV2)baidu).PcDisplayUrl
                                                            + "  追踪URL ：" + ((SECreativeBaiduV2)baidu).PcDestinationUrl
                                                            + "  移动原始URL ：" + ((SECreativeBaiduV3)baidu).MobileDisplayUrl
                                                            + "  移动追踪URL ：" + ((SECreativeBaiduV3)baidu).MobileDestinationUrl
                                                            + "  错误信息 ：" + failure.FailureMessage + "\r\n");
                                    }
                                }
                            }
                            if (result.Obj != null)
                            {
                                CLLog.Info("更新操作，成功信息（第" + (currentCount + 1) + "批）：");
                                string oldUrl = null;
                                string oldMurl = null;
                                SECreative[] result_o = result.Obj as SECreative[];
                                int burlCount = result_o.Length;
                                // Success is counted from the creatives the service returned, not
                                // from the size of the batch sent.
                                sucCount += burlCount;
                                for (int i = 0; i < burlCount; i++)
                                {
                                    var baidu = result_o[i];
                                    // Looks up the pre-refresh URLs saved by GetAllIdea. The
                                    // indexer throws when an id is missing, and the outer catch
                                    // then ends the whole update.
                                    oldUrl = urlDic[((SECreativeBaiduV2)baidu).CreativeId.ToString()];
                                    oldMurl = murlDic[((SECreativeBaiduV2)baidu).CreativeId.ToString()];
                                    CLLog.Debug("计划 ：" + ((SECreativeBaiduV2)baidu).PlanName
                                                        + "  单元 ：" + ((SECreativeBaiduV2)baidu).AdgroupName
                                                        + "创意 ：" + ((SECreativeBaiduV2)baidu).Title
                                                        + "  创意ID ：" + ((SECreativeBaiduV2)baidu).CreativeId
                                                        + "  描述1 ：" + ((SECreativeBaiduV2)baidu).Description1
                                                        + "  描述2 ：" + ((SECreativeBaiduV2)baidu).Description2
                                                        + " 状态 ：" + GetStatus(((SECreativeBaiduV2)baidu).Status)
                                                        + "  刷新前PC追踪URL ：" + oldUrl
                                                        + "  刷新后PC追踪URL ：" + ((SECreativeBaiduV2)baidu).PcDestinationUrl
                                                        + "  刷新前移动追踪URL ：" + oldMurl
                                                        + "  刷新后移动追踪URL ：" + ((SECreativeBaiduV3)baidu).MobileDestinationUrl + "\r\n");
                                }
                            }

                        }
                        else
                        {
                            CLLog.Info("刷新小工具———UpdateCreative() : result = null 更新时出错 " + currentCount);
                        }
                        #endregion
                    }
                }

            }
            catch (Exception ex)
            {
                CLLog.Error("刷新小工具———UpdateCreative()", ex);
            }
        }

        /// <summary>
        /// Maps a creative status code to a display label for logging; any code not listed,
        /// including 2, is shown as unknown.
        /// </summary>
        private string GetStatus(int status)
        {
            switch (status)
            {
                case 0:
                    return "有效";
                case 1:
                    return "搁置";
                case 3:
                    return "审核中";
                case 4:
                    return "审核拒绝";
                default:
                    return "未知";
            }
        }
        #endregion

        #region 获取EncodeOption
        /// <summary>
        /// Builds a fresh option per call, so changes made to one returned option do not affect
        /// later ones. useClickMode values other than 1 or 2 leave UseAGKWID at EncodeOption's
        /// default, but are still stored in UseClickMode.
        /// </summary>
        private EncodeOption GetEncodeOption(int useClickMode, bool isMobileurl)
        {
            EncodeOption encodeOption = new EncodeOption();
            encodeOption.RunMode = refreshMode == 1 ? OprMode.Global : OprMode.Normal;
            encodeOption.AGTrackingMode = 1;
            encodeOption.UseBaiduPPC = true;
            // Appended by the encoder when UseBaiduPPC is true; the braced names are placeholders
            // in the query string.
            encodeOption.BaiduPPC = "&kwid={keywordid}&creative={creative}&pl={placement}&pkid={packid}&kw={keyword}";
            encodeOption.IsMobileURL = isMobileurl;
            if (useClickMode == 1)
            {
                encodeOption.UseAGKWID = false;
            }
            else if (useClickMode == 2)
            {
                encodeOption.UseAGKWID = true;
            }
            encodeOption.UseGA = false;
            encodeOption.UseClickMode = useClickMode;
            return encodeOption;
        }
        #endregion

        #region 获取创意
        /// <summary>
        /// Converts one unit's creatives into MIdea objects. It returns null when the array is null
        /// and an empty list when no creative passes the statusTarget filter. The Des and Src
        /// fields carry plan, unit and text values that GetSECreative reads back.
        /// </summary>
        private List<MIdea> GetIdea(string planName, string unitName, long unitID, SECreative[] creativeArray)
        {
            if (creativeArray != null)
            {
                List<MIdea> ideaList = new List<MIdea>();
                foreach (SECreative item in creativeArray)
                {
                    if ((statusTarget == 1 && ((SECreativeBaiduV2)item).Status == 0)
                        || statusTarget == 2)
                    {
                        MIdea idea = new MIdea();
                        idea.Cid = cid;
                        idea.Accid = accid;
                        idea.SeId = ((SECreativeBaiduV2)item).CreativeId.ToString();
                        // The unit id is stored as a string here, and GetSECreative parses it back
                        // with long.Parse.
                        idea.Src2 = unitID.ToString();
                        idea.Des1 = planName;
                        idea.Des2 = unitName;
                        idea.Url = ((SECreativeBaiduV2)item).PcDestinationUrl;
                        // Url and TrackingUrl both start as the current PC destination URL;
                        // GetAllIdea later overwrites only Url.
                        idea.TrackingUrl = ((SECreativeBaiduV2)item).PcDestinationUrl;
                        idea.Ukey = ((SECreativeBaiduV2)item).PcDisplayUrl;
                        idea.Des4 = ((SECreativeBaiduV2)item).Description1;
                        idea.Des5 = ((SECreativeBaiduV2)item).Description2;
                        idea.Des3 = ((SECreativeBaiduV2)item).Title;
                        idea.Tag = ((SECreativeBaiduV2)item).Type;
                        idea.Status = ((SECreativeBaiduV2)item).Status;
                        idea.LocalId = ((SECreativeBaiduV2)item).LocalId;
                        idea.ImageData = ((SECreativeBaiduV2)item).ImageData;
                        idea.Imageurl = ((SECreativeBaiduV2)item).ImageUrl;
                        idea.Height = ((SECreativeBaiduV2)item).Height;
                        idea.Width = ((SECreativeBaiduV2)item).Width;
                        idea.MobileDestinationUrl = ((SECreativeBaiduV3)item).MobileDestinationUrl;
                        idea.MobileDisplayUrl = ((SECreativeBaiduV3)item).MobileDisplayUrl;
                        idea.MobileTrackingurl = ((SECreativeBaiduV3)item).MobileDestinationUrl;

                        ideaList.Add(idea);
                    }
                }
                return ideaList;
            }
            else
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds a creative from an idea for the update request, reversing the field mapping
        /// done in GetIdea. The Specified flags mark the URL fields as present so they are included
        /// in the update. Returns null only for a null idea.
        /// </summary>
        private SECreative GetSECreative(MIdea idea)
        {
            if (idea != null)
            {
                SECreative creative = new SECreative();
                ((SECreativeBaiduV2)creative).AdgroupId = long.Parse(idea.Src2);
                ((SECreativeBaiduV2)creative).CreativeId = long.Parse(idea.SeId);
                ((SECreativeBaiduV2)creative).PlanName = idea.Des1;
                ((SECreativeBaiduV2)creative).AdgroupName = idea.Des2;
                ((SECreativeBaiduV2)creative).Title = idea.Des3;
                ((SECreativeBaiduV2)creative).Description1 = idea.Des4;
                ((SECreativeBaiduV2)creative).Description2 = idea.Des5;
                ((SECreativeBaiduV2)creative).PcDestinationUrl = idea.Url;
                ((SECreativeBaiduV2)creative).PCDestinationUrlSpecified = true;
                ((SECreativeBaiduV2)creative).PcDisplayUrl = idea.Ukey;
                ((SECreativeBaiduV2)creative).PCDisplayUrlSpecified = true;
                ((SECreativeBaiduV2)creative).Type = idea.Tag;
                ((SECreativeBaiduV2)creative).Status = idea.Status;
                ((SECreativeBaiduV2)creative).ImageUrl = idea.Imageurl;
                ((SECreativeBaiduV2)creative).ImageData = idea.ImageData;
                ((SECreativeBaiduV2)creative).LocalId = idea.LocalId;
                ((SECreativeBaiduV2)creative).Height = idea.Height;
                ((SECreativeBaiduV2)creative).Width = idea.Width;

                ((SECreativeBaiduV3)creative).MobileDestinationUrl = idea.MobileDestinationUrl;
                ((SECreativeBaiduV3)creative).MobileDestinationUrlSpecified = true;
                ((SECreativeBaiduV3)creative).MobileDisplayUrl = idea.MobileDisplayUrl;
                ((SECreativeBaiduV3)creative).MobileDisplayUrlSpecified = true;

                return creative;
            }
            return null;
        }

        /// <param name="iStartRow">从0开始</param>
        private List<SECreative> getPerOperateData(List<SECreative> creativeList,
            int iStartRow, int iEndRow)
        {
            if (iStartRow == 0 && iEndRow == creativeList.Count)
            {
                return creativeList;
            }
            List<SECreative> per = new List<SECreative>();
            for (int i = iStartRow; i < iEndRow; i++)
            {
                per.Add(creativeList[i]);
            }

            return per;
        }

        /// <summary>
        /// Raises the display event only when there is a subscriber and the message is not empty.
        /// </summary>
        private void display(string str)
        {
            if (m != null && !string.IsNullOrEmpty(str))
            {
                m(str);
            }
        }
    }
}
