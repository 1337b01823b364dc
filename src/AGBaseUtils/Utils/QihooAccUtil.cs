/*
 * Turns rows of a bulk account export, each already split into a string array, into plan, unit,
 * idea, keyword, sublink, image, phone and negative-word entities. Every column is located through
 * a caller-supplied header-to-index map. DeserizeMultiInfo reads the material-type column,
 * dispatches to one parser and stores its result in one member of a MultiInfo; an exception from
 * any parser is passed to CLLog.Error and leaves that member unset. Plan and unit parsers record
 * their objects by name, and later rows resolve their parent IDs from those records, so a file
 * must list plans before their units and units before their children.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using AGBaseEntity;
using AGBaseEntity.agdata;
using NorraTor.Common;
using NorraTor.Function;
using TeltaLix;

namespace AGBaseUtils.Utils
{
    public class QihooAccUtil
    {
        /// <summary>
        /// Header text to column index. Every read is data[dic2[header]], so a header absent from
        /// the map throws KeyNotFoundException, which DeserizeMultiInfo catches, dropping the whole
        /// row.
        /// </summary>
        private Dictionary<string, int> dic2 = null;
        /// <summary>
        /// Downloaded file name to local path, filled only after a successful download, so failed
        /// images are fetched again next time.
        /// </summary>
        private Dictionary<string, string> imgDic = null;

        /// <summary>
        /// Plan name to the first PlanInfo parsed under it; read for plan IDs and updated in place
        /// by plan negative-word rows.
        /// </summary>
        private Dictionary<string, PlanInfo> planDic = null;

        /// <summary>
        /// Plan name, then unit name, to UnitInfo; nesting by plan keeps equally named units in
        /// different plans apart.
        /// </summary>
        private Dictionary<string, Dictionary<string, UnitInfo>> unitDic = null;

        public QihooAccUtil(Dictionary<string, int> headerDic)
        {
            if (headerDic == null || headerDic.Count == 0)
                new Exception("请指定表头字典");

            imgDic = new Dictionary<string, string>();
            // Keeps the caller's dictionary by reference, so later changes the caller makes to it
            // affect parsing.
            dic2 = headerDic;
            planDic = new Dictionary<string, PlanInfo>();
            unitDic = new Dictionary<string, Dictionary<string, UnitInfo>>();
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public MultiInfo DeserizeMultiInfo(string[] data)
        {
            MultiInfo multiInfo = new MultiInfo();

            try
            {
                // Label text or digit string both map to a code; an unrecognised value becomes -1
                // and falls to the default branch, which returns an empty MultiInfo.
                switch (ConvertMaterialType(data[dic2["物料类型"]]))
                {
                    case 1://plan
                        multiInfo.Plan = DeserizePlan(data);
                        break;

                    case 2://unit
                        multiInfo.Unit = DeserizeUnit(data);
                        break;

                    case 3://idea
                        multiInfo.Idea = DeserizeIdea(data);
                        break;

                    case 4://keyword
                        multiInfo.Keyword = DeserizeKeyword(data);
                        break;

                    case 7://image pc
                        multiInfo.ImgInfo = DeserizeImg(data, false);
                        break;

                    case 8://sublink mobile
                        multiInfo.SublinkList = DeserizeSublink(data, true);

                        break;

                    case 6://sublink pc
                        multiInfo.SublinkList = DeserizeSublink(data, false);

                        break;

                    case 9://phone
                        multiInfo.Phone = DeserizePhone(data);

                        break;

                    // Unlike the parsers above, the two negative-word cases return the stored unit
                    // or plan after changing it, rather than a new object.
                    case 5://unit neg
                        multiInfo.Unit = DeserizeUnitNeg(data);
                        break;

                    case 10://image mobile
                        multiInfo.ImgInfo = DeserizeImg(data, true);

                        break;

                    case 11:
                        CLLog.Error("未解析物料类型11");
                        break;

                    case 12://plan neg
                        multiInfo.Plan = DeserizePlanNeg(data);
                        break;

                    case 13:
                        CLLog.Error("未解析物料类型13");
                        break;

                    case 14:
                        CLLog.Error("未解析物料类型14");
                        break;

                    default:
                        CLLog.Error("未解析物料类型");
                        break;
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return multiInfo;
        }

        /// <summary>
        /// 转换物料类型数字
        /// </summary>
        /// <param name="materialType"></param>
        /// <returns></returns>
        private int ConvertMaterialType(string materialType)
        {
            // For example "推广组" and "2" both give 2; text matching no case, such as a label with
            // surrounding spaces, gives -1.
            if (string.IsNullOrEmpty(materialType))
                return -1;

            int type = -1;
            switch (materialType)
            {
                case "推广计划":
                case "1":
                    type = 1;
                    break;

                case "推广组":
                case "2":
                    type = 2;
                    break;

                case "创意":
                case "3":
                    type = 3;
                    break;

                case "关键词":
                case "4":
                    type = 4;
                    break;

                case "推广组否定词":
                case "5":
                    type = 5;
                    break;

                case "计算机子链":
                case "6":
                    type = 6;
                    break;

                case "计算机图片":
                case "7":
                    type = 7;
                    break;

                case "移动子链":
                case "8":
                    type = 8;
                    break;

                case "电话直呼":
                case "9":
                    type = 9;
                    break;

                case "移动图片":
                case "10":
                    type = 10;
                    break;

                case "推广计划否定词":
                case "12":
                    type = 12;
                    break;
            }
            return type;
        }

        /// <summary>
        /// 解析电话
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private AGBaseEntity.Entity.PhoneInfo DeserizePhone(string[] data)
        {
            AGBaseEntity.Entity.PhoneInfo phoneinfo = new AGBaseEntity.Entity.PhoneInfo();

            string planname = data[dic2["推广计划名称"]].Trim();
            string unitname = data[dic2["推广组名称"]].Trim();

            // Parent IDs come from earlier plan and unit rows; either is 0 if that row has not
            // been seen.
            phoneinfo.Src1 = GetPlanID(planname);
            phoneinfo.Src2 = GetUnitID(planname, unitname);

            // Convert.ToInt64 throws on an empty or non-numeric ID, which discards the row through
            // the catch in DeserizeMultiInfo.
            phoneinfo.PhoneId = Convert.ToInt64(data[dic2["ID"]].Trim());
            phoneinfo.PhoneNumber = data[dic2["电话直呼"]];

            return phoneinfo;
        }

        private AGBaseEntity.Entity.ImageInfo DeserizeImg(string[] data, bool mobile)
        {
            AGBaseEntity.Entity.ImageInfo imgInfo = new AGBaseEntity.Entity.ImageInfo();

            string planname = data[dic2["推广计划名称"]].Trim();
            string unitname = data[dic2["推广组名称"]].Trim();

            imgInfo.Src1 = GetPlanID(planname);
            imgInfo.Src2 = GetUnitID(planname, unitname);

            imgInfo.ImageId = Convert.ToInt64(data[dic2["ID"]].Trim());
            // Mobile rows read the second column set and the 移动比翼图片 picture column, PC rows the
            // first set and 比翼图片1; Device is 1 for mobile, 0 for PC.
            imgInfo.Link = mobile ? data[dic2["比翼子链2url"]] : data[dic2["比翼子链1url"]];

            string h = mobile ? "比翼子链2启用暂停" : "比翼子链1启用暂停";
            // Pause is 1 only when the trimmed text is exactly 暂停; any other value, blank
            // included, gives 0.
            imgInfo.Pause = data[dic2[h]].Trim() == "暂停" ? 1 : 0;
            imgInfo.Status = mobile ? data[dic2["比翼子链2状态"]] : data[dic2["比翼子链1状态"]];
            string imgurl = mobile ? data[dic2["移动比翼图片"]] : data[dic2["比翼图片1"]];
            // Stores the local file path, not the remote address, and null when the download was
            // refused or failed.
            imgInfo.ImgUrl = DownImg(imgurl);

            imgInfo.Device = mobile ? 1 : 0;

            return imgInfo;
        }

        /// <summary>
        /// 下载图片到本地
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string DownImg(string url)
        {
            if (string.IsNullOrEmpty(url))
                return null;

            string localPath = null;
            try
            {
                // The cache key is the text after the last '/', so an address ending in /pic.jpg
                // keys as pic.jpg, and two addresses with the same final segment share one local
                // file.
                string filename = url.Substring(url.LastIndexOf('/') + 1);
                if (imgDic.ContainsKey(filename))
                {
                    localPath = imgDic[filename];
                }
                else
                {
                    string imageDir = "BatchData\\local\\images\\";
                    string candidatePath = imageDir + filename;
                    string baseFullPath = Path.GetFullPath(imageDir);
                    string candidateFullPath = Path.GetFullPath(candidatePath);
                    // Both paths are resolved against the working directory; a name whose resolved
                    // path falls outside the images directory is reported and null returned
                    // without downloading.
                    if (!candidateFullPath.StartsWith(baseFullPath, StringComparison.OrdinalIgnoreCase))
                    {
                        CLLog.Error("QihooAccUtil.DownImg:invalid image file name:" + filename);
                        return null;
                    }

                    localPath = candidatePath;
                    // DownloadFile writes into BatchData\local\images, which must already exist;
                    // any failure is caught below and yields null with nothing cached.
                    WebClient wc = new WebClient();
                    wc.DownloadFile(url, localPath);

                    imgDic.Add(filename, localPath);
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
                localPath = null;
            }
            return localPath;
        }

        /// <summary>
        /// 解析子链接
        /// </summary>
        /// <param name="data"></param>
        /// <param name="ismobile"></param>
        /// <returns></returns>
        private List<SublinkInfo> DeserizeSublink(string[] data, bool ismobile)
        {
            List<SublinkInfo> sublinks = new List<SublinkInfo>();

            // The ID column holds the sublink IDs joined by '|', and their count decides how many
            // numbered column groups are read: "11|12" reads groups 1 and 2 and yields two
            // SublinkInfo objects.
            string d = data[dic2["ID"]].Trim();
            string[] sublinkIds = d.Split("|".ToCharArray());
            int cnt = sublinkIds.Length;
            string planname = data[dic2["推广计划名称"]].Trim();
            string unitname = data[dic2["推广组名称"]].Trim();
            // An empty ID column still splits into one empty entry, which Convert.ToInt64 rejects.
            // More IDs than column groups in the header map throws on the missing header. Either
            // way the exception leaves the method, so the whole list is lost, not only the bad
            // entry.
            for (int i = 1; i <= cnt; i++)
            {
                string textColumn = ismobile ? string.Format("移动子链{0}文字", i) : string.Format("比翼子链{0}文字", i);
                string urlColumn = ismobile ? string.Format("移动子链{0}url", i) : string.Format("比翼子链{0}url", i);
                string pauseColumn = ismobile ? string.Format("移动子链{0}启用暂停", i) : string.Format("比翼子链{0}启用暂停", i);
                string statusColumn = ismobile ? string.Format("移动子链{0}状态", i) : string.Format("比翼子链{0}状态", i);

                SublinkInfo sla = new SublinkInfo();

                sla.SublinkId = Convert.ToInt64(sublinkIds[i - 1]);
                sla.Sublink1 = data[dic2[urlColumn]];
                sla.Src1 = GetPlanID(planname);
                sla.Src2 = GetUnitID(planname, unitname);
                sla.Subdes1 = data[dic2[textColumn]];
                sla.Pause = data[dic2[pauseColumn]].Trim() == "暂停" ? 1 : 0;
                sla.Device = ismobile ? 1 : 0;
                sla.Status = data[dic2[statusColumn]];

                sublinks.Add(sla);
            }

            return sublinks;
        }

        private bool IsSublinkMobile(string[] data)
        {
            bool b = false;
            for (int i = 1; i <= 8; i++)
            {
                string pcTextColumn = string.Format("比翼子链{0}文字", i);
                string mobileTextColumn = string.Format("移动子链{0}文字", i);
                if (!string.IsNullOrEmpty(data[dic2[pcTextColumn]]))
                {
                    b = true;
                    break;
                }
            }
            return b;
        }

        private bool IsSublink(string[] data, Dictionary<string, int> dic)
        {
            bool b = false;
            for (int i = 1; i <= 8; i++)
            {
                string pcTextColumn = string.Format("比翼子链{0}文字", i);
                string mobileTextColumn = string.Format("移动子链{0}文字", i);
                if (!string.IsNullOrEmpty(data[dic[pcTextColumn]]) || !string.IsNullOrEmpty(data[dic[mobileTextColumn]]))
                {
                    b = true;
                    break;
                }
            }
            return b;
        }

        /// <summary>
        /// 解析创意
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private IdeaInfo DeserizeIdea(string[] data)
        {
            IdeaInfo idea = new IdeaInfo();

            string planname = data[dic2["推广计划名称"]].Trim();
            string unitname = data[dic2["推广组名称"]].Trim();
            idea.Src3 = Convert.ToInt64(data[dic2["ID"]].Trim());
            // Doubled quotes are collapsed, so a title stored as say ""hi"" becomes say "hi"; this
            // applies to the title and both descriptions but not to the URLs.
            idea.Des3 = data[dic2["创意标题"]].Trim().Replace("\"\"", "\"");
            idea.Des4 = data[dic2["创意描述1"]].Trim().Replace("\"\"", "\"");
            idea.Des5 = data[dic2["创意描述2"]].Trim().Replace("\"\"", "\"");
            idea.DisplayUrl = data[dic2["显示网址"]].Trim();
            idea.Url = data[dic2["链接网址"]].Trim();

            string mobileDestinationUrl = data[dic2["创意移动链接网址"]].Trim();
            string mobileDisplayUrl = data[dic2["创意移动显示网址"]].Trim();
            // The mobile URL columns are trimmed first, and ToTrim then turns a lone "-" into
            // null.
            idea.MobileDestinationUrl = ToTrim(mobileDestinationUrl);
            idea.MobileDisplayUrl = ToTrim(mobileDisplayUrl);

            idea.Pause = data[dic2["创意状态"]].Trim() == "暂停" ? 1 : 0;
            idea.Status = data[dic2["创意系统状态"]].Trim();

            idea.Src1 = GetPlanID(planname);
            idea.Src2 = GetUnitID(planname, unitname);

            idea.MobileStatus = data[dic2["创意移动状态"]].Trim();


            return idea;
        }

        private string GetMatchType(string matchType)
        {
            // Both 普通短语 and 短语 map to PHRASE; any other text, including an empty cell, yields an
            // empty string rather than an error.
            switch (matchType)
            {
                case "精确":
                    return "EXACT";

                case "普通短语":
                case "短语":
                    return "PHRASE";

                case "广泛":
                    return "BROAD";

                case "智能短语":
                    return "PHRASE_INTELLIGENCE";
            }
            return "";
        }

        /// <summary>
        /// 解析关键词
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private KeywordInfo DeserizeKeyword(string[] data)
        {
            KeywordInfo keyword = new KeywordInfo();

            string planname = data[dic2["推广计划名称"]].Trim();
            string unitname = data[dic2["推广组名称"]].Trim();

            keyword.Src3 = Convert.ToInt64(data[dic2["ID"]].Trim());
            keyword.Des3 = data[dic2["关键词"]].Trim();
            keyword.MatchType = GetMatchType(data[dic2["关键词匹配模式"]]);
            keyword.Price = Convert.ToDouble(data[dic2["关键词出价"]].Trim());
            keyword.Pause = data[dic2["关键词状态"]] == "暂停" ? 1 : 0;
            keyword.Status = data[dic2["关键词系统状态"]].Trim();
            // TrackingUrl keeps the link column as written, while Url holds the same text passed
            // through DecodeURL.
            keyword.TrackingUrl = data[dic2["链接网址"]].Trim();
            keyword.Url = NorraTor.Common.Function.DecodeURL(data[dic2["链接网址"]].Trim());


            string mobileDestinationUrl = data[dic2["关键词移动链接网址"]].Trim();
            string mobileUrl = NorraTor.Common.Function.DecodeURL(mobileDestinationUrl);
            keyword.MobileDestinationUrl = ToTrim(mobileDestinationUrl);
            keyword.MobileURL = ToTrim(mobileUrl);


            keyword.Src1 = GetPlanID(planname);
            keyword.Src2 = GetUnitID(planname, unitname);

            // A bid of 0 falls back to the unit's MaxPrice: a keyword bid "0" under a unit bid of
            // 1.5 becomes 1.5. If the unit was not parsed earlier, the fallback is also 0.
            if (keyword.Price == 0)
            {
                keyword.Price = GetUnitMaxPrice(planname, unitname);
            }

            // Both quality columns go through Convert.ToInt32, so a blank or non-numeric quality
            // cell discards the whole keyword row.
            keyword.Quality = Convert.ToInt32(data[dic2["关键词质量度"]].Trim());
            keyword.MobileQuality = Convert.ToInt32(data[dic2["移动质量度"]].Trim());
            keyword.MobileStatus = data[dic2["关键词移动状态"]].Trim();

            return keyword;
        }

        /// <summary>
        /// 获取推广组ID
        /// </summary>
        /// <param name="planname"></param>
        /// <param name="unitname"></param>
        /// <returns></returns>
        private long GetUnitID(string planname, string unitname)
        {
            long unitId = 0;
            // Returns 0 and reports the miss when either the plan or the unit under it has not
            // been parsed; callers pass trimmed names, matching how DeserizeUnit stores them.
            if (unitDic.ContainsKey(planname) && unitDic[planname].ContainsKey(unitname))
            {
                unitId = unitDic[planname][unitname].Src2;
            }
            else
            {
                CLLog.Error("QihooAccUtil.GetUnitId:not find associate plan id.");
            }

            return unitId;
        }

        private double GetUnitMaxPrice(string planname, string unitname)
        {
            double maxPrice = 0;
            // Same lookup as GetUnitID, returning the stored unit bid or 0.
            if (unitDic.ContainsKey(planname) && unitDic[planname].ContainsKey(unitname))
            {
                maxPrice = unitDic[planname][unitname].MaxPrice;
            }
            else
            {
                CLLog.Error("QihooAccUtil.GetUnitId:not find associate plan id.");
            }

            return maxPrice;
        }

        /// <summary>
        /// 处理“-”
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string ToTrim(string str)
        {
            // Only the exact string "-" becomes null; everything else is returned unchanged, and a
            // null argument throws.
            if (str.Equals("-"))
            {
                return null;
            }
            else
            {
                return str;
            }
        }

        /// <summary>
        /// 解析推广组
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private UnitInfo DeserizeUnit(string[] data)
        {
            // Unit rows can repeat for one unit. The first row is stored in unitDic. A later row
            // changes only the stored unit: it updates Pause if its status column is filled, and
            // otherwise the negative words. The stored object is returned, so every caller sees
            // the merged unit.
            string negType = null;
            string planname = data[dic2["推广计划名称"]].Trim();
            UnitInfo unit = new UnitInfo();

            unit.Src2 = Convert.ToInt64(data[dic2["ID"]].Trim());
            unit.Des2 = data[dic2["推广组名称"]].Trim();
            // A blank status column leaves Pause unassigned, which is how a repeat row carrying
            // only negative words is told apart below.
            if (!string.IsNullOrEmpty(data[dic2["推广组状态"]].Trim()))
            {
                unit.Pause = data[dic2["推广组状态"]].Trim() == "暂停" ? 1 : 0;
            }
            // Parsed before the merge, so a repeat row with a blank bid throws here and its status
            // or negative words are not merged.
            unit.MaxPrice = Convert.ToDouble(data[dic2["推广组出价"]].Trim());

            negType = data[dic2["关键词匹配模式"]].Trim();
            if (!string.IsNullOrEmpty(negType))
            {
                // 精确 sends the words to ExactNegativeWords; any other nonempty match type sends
                // them to NegativeWords.
                if (negType == "精确")
                {
                    unit.ExactNegativeWords = data[dic2["否定关键词"]].Trim();
                }
                else
                {
                    unit.NegativeWords = data[dic2["否定关键词"]].Trim();
                }
            }

            unit.Src1 = GetPlanID(planname);
            unit.Status = data[dic2["推广组系统状态"]].Trim();

            if (!unitDic.ContainsKey(planname))
            {
                unitDic.Add(planname, new Dictionary<string, UnitInfo>());
            }

            if (!unitDic[planname].ContainsKey(unit.Des2))
            {
                unitDic[planname].Add(unit.Des2, unit);
            }
            else
            {
                // Example: a first row with status 暂停 stores Pause 1. A later row for the same
                // unit with a blank status, match type 精确 and negatives "a" sets the stored
                // ExactNegativeWords to "a" and leaves Pause at 1. Other fields of the repeat row,
                // such as its bid, are discarded.
                if (!string.IsNullOrEmpty(data[dic2["推广组状态"]].Trim()))
                {
                    unitDic[planname][unit.Des2].Pause = unit.Pause;
                }
                else
                {
                    if (!string.IsNullOrEmpty(negType))
                    {
                        if (negType == "精确")
                        {
                            unitDic[planname][unit.Des2].ExactNegativeWords = unit.ExactNegativeWords;
                        }
                        else
                        {
                            unitDic[planname][unit.Des2].NegativeWords = unit.NegativeWords;
                        }
                    }
                }
                unit = unitDic[planname][unit.Des2];
            }
            return unit;
        }

        /// <summary>
        /// 获取推广计划ID
        /// </summary>
        /// <param name="planName"></param>
        /// <returns></returns>
        private long GetPlanID(string planName)
        {
            long planId = 0;


            // Returns 0 and reports the miss when no plan row with this name was parsed earlier.
            if (planDic.ContainsKey(planName))
            {
                planId = planDic[planName].Src1;
            }
            else
            {
                CLLog.Error("QihooAccUtil.GetPlanID:not find associate plan id.");
            }

            return planId;
        }

        /// <summary>
        /// 解析地域
        /// </summary>
        /// <param name="regionStr"></param>
        /// <returns></returns>
        private string TransChsRegionToNum(string regionStr)
        {
            StringBuilder sb = new StringBuilder();
            // 全国 becomes "0". Otherwise the text is a list of '|'-separated entries, each matched
            // against the region list from BaseGlobalData's CurrentSEInfo by substring: a region
            // matches when its name occurs inside the entry text.
            if (regionStr == "全国")
            {
                sb.Append("0");
            }
            else
            {
                string[] regions = regionStr.Split('|');
                var settings = BaseGlobalData.GetInstance().CurrentSEInfo.Regions;
                foreach (string region in regions)
                {
                    string[] cityArray = region.Split(';');
                    // An entry without ';' adds the code of every region whose name it contains,
                    // each followed by '|', with no regard to parent.
                    if (cityArray.Length == 1)
                    {
                        var regionCodes = from r in settings where cityArray[0].Contains(r.RegionName) select r;
                        foreach (var id in regionCodes)
                        {
                            sb.Append(id.Code).Append("|");
                        }
                    }
                    else
                    {
                        // -99 marks that no top-level region has been found yet.
                        int parentCode = -99;

                        for (int i = 0; i < cityArray.Length; i++)
                        {
                            // The first part picks the first top-level region, one with a negative
                            // ParentCode, whose name it contains; then every part, the first
                            // included, adds the codes of that region's children whose names it
                            // contains.
                            if (i == 0)
                            {
                                foreach (var setting in settings)
                                {
                                    if (cityArray[0].Contains(setting.RegionName)
                                        && setting.ParentCode < 0)
                                    {
                                        parentCode = setting.Code;
                                        sb.Append(setting.Code).Append(";");
                                        break;
                                    }
                                }
                            }

                            // Without a top-level match the entry contributes only the '|'
                            // appended after the loop.
                            if (parentCode == -99)
                            {
                                break;
                            }

                            foreach (var setting in settings)
                            {
                                if (cityArray[i].Contains(setting.RegionName)
                                    && setting.ParentCode == parentCode)
                                {
                                    sb.Append(setting.Code).Append(";");
                                }
                            }
                        }

                        sb.Append("|");
                    }
                }
            }
            // Only trailing '|' is trimmed; trailing ';' stays. Example: entry A;B, where A
            // matches only top-level code 10 and B matches only its child code 11, gives "10;11;".
            return sb.ToString().TrimEnd('|');
        }

        /// <summary>
        /// 解析推广计划否定词
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private PlanInfo DeserizePlanNeg(string[] data)
        {
            string planname = data[dic2["推广计划名称"]];
            // Indexes planDic directly, so a plan-negative row whose plan was not parsed first
            // throws KeyNotFoundException and is dropped by DeserizeMultiInfo. The stored PlanInfo
            // is changed in place.
            PlanInfo plan = planDic[planname];

            string negativeWords = data[dic2["计划否定关键词"]];
            string exactNegativeWords = data[dic2["计划精确否定关键词"]];
            if (!string.IsNullOrEmpty(negativeWords))
            {
                // ';' separators become "||", so "a;b" is stored as "a||b"; an empty column leaves
                // the existing words untouched.
                plan.NegativeWords = negativeWords.Replace(";", "||");
            }
            if (!string.IsNullOrEmpty(exactNegativeWords))
            {
                plan.ExactNegativeWords = exactNegativeWords.Replace(";", "||");
            }

            return plan;
        }

        /// <summary>
        /// 修改unit否定
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private UnitInfo DeserizeUnitNeg(string[] data)
        {
            string planname = data[dic2["推广计划名称"]];
            string unitname = data[dic2["推广组名称"]].Trim();
            // Same in-place update as DeserizePlanNeg, for the stored unit; a unit not parsed
            // earlier throws KeyNotFoundException.
            UnitInfo unitInfo = unitDic[planname][unitname];

            string negativeWords = data[dic2["组否定关键词"]];
            string exactNegativeWords = data[dic2["组精确否定关键词"]];
            if (!string.IsNullOrEmpty(negativeWords))
            {
                unitInfo.NegativeWords = negativeWords.Replace(";", "||");
            }

            if (!string.IsNullOrEmpty(exactNegativeWords))
            {
                unitInfo.ExactNegativeWords = exactNegativeWords.Replace(";", "||");
            }

            return unitInfo;
        }

        /// <summary>
        /// 推广计划结构体
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private PlanInfo DeserizePlan(string[] data)
        {
            string accName = data[dic2["推广账户"]];
            DateTime time = DateTime.MinValue;
            PlanInfo planInfo = new PlanInfo();
            planInfo.Src1 = Convert.ToInt64(data[dic2["ID"]].Trim());
            planInfo.Des1 = data[dic2["推广计划名称"]].Trim();
            planInfo.Budget = ConvertToBudget(data[dic2["推广计划每日预算"]].Trim());
            planInfo.Pause = data[dic2["推广计划状态"]].Trim() == "暂停" ? 1 : 0;
            planInfo.RegionTarget = TransChsRegionToNum(data[dic2["推广计划推广地域"]].Trim());
            planInfo.Schedule = data[dic2["推广计划推广时段"]].Trim();
            // DateTime.TryParse sets time to DateTime.MinValue on failure, so an unparseable or
            // blank start or end date is stored as MinValue.
            DateTime.TryParse(data[dic2["推广计划开始时间"]].Trim().ToString(), out time);

            planInfo.BeginTime = time;
            DateTime.TryParse(data[dic2["推广计划结束时间"]].Trim().ToString(), out time);
            planInfo.EndTime = time;
            planInfo.Status = data[dic2["推广计划系统状态"]].Trim();
            // Exactly 计算机+移动 gives 0; any other text gives 1.
            planInfo.Device = data[dic2["推广计划设备类型"]].Trim() == "计算机+移动" ? 0 : 1;
            planInfo.SearchIntetion = data[dic2["搜索地域意图定位"]].Trim() == "启用" ? 1 : 0;
            double tmp = 0;
            // PriceRatio is set only when the cell parses as a number; otherwise it keeps whatever
            // value PlanInfo starts with.
            if (double.TryParse(data[dic2["移动搜索出价比例"]].Trim(), out tmp))
            {
                planInfo.PriceRatio = tmp;
            }

            // A repeated plan name keeps the first row in planDic; the new object is returned, but
            // children still resolve to the first row's ID.
            if (!planDic.ContainsKey(planInfo.Des1))
            {
                planDic.Add(planInfo.Des1, planInfo);
            }

            return planInfo;
        }
        
        /// <summary>
        /// 调整预算类型
        /// </summary>
        /// <param name="budgetStr"></param>
        /// <returns></returns>
        private double ConvertToBudget(string budgetStr)
        {
            // Blank, 不限 and non-numeric text all give 0, so 0 here cannot be told apart from an
            // unlimited budget; "200" gives 200.
            if (string.IsNullOrEmpty(budgetStr))
                return 0;
            
            if (budgetStr.Equals("不限"))
                return 0;

            double budget = 0;
            if (double.TryParse(budgetStr,out budget))
            {
                return budget;
            }

            return 0;
        }
    }    
}
