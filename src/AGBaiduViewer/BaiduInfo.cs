/*
 * Checks user-entered values for plans, units, keywords, creatives, sublinks, images and phone
 * numbers. It also converts match types, statuses and region-targeting strings through a
 * BaiduV3APIInfoService. Each check clears its message argument, then sets one message for the
 * first rule that fails, and returns true only when that message is still empty. The public name
 * checks run the protected overloads first, for the empty and length rules, and only then look for
 * duplicates. The region methods join and split "||"-separated text, and AllRegionTag stands for
 * no code list at all.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TeltaLix;
using SEAPICommons.common;
using SEAPICommons.API.baiduV3;

namespace AGBaiduViewer
{
    /// <summary>
    /// Apart from infoService, every method reads only its arguments and the given DataRow. Only
    /// IsInfoAllowPause also reads the BaseGlobalData instance.
    /// </summary>
    public class BaiduInfo : BaseCheckInfo, TeltaLix.Interface.IInfo
    {
        // API信息服务
        private BaiduV3APIInfoService infoService = new BaiduV3APIInfoService();

        // 验证用户有效性
        public bool ValidUser()
        {
            // No check is made here, so every user is accepted.
            return true;
        }

        // 输入验证：计划名称
        public bool CheckInputInfo_PlanName(string planName, DataTable dtPlan, ref string errMsg)
        {
            // Clearing first means a message the caller passed in can never be read as a failure.
            errMsg = string.Empty;

            // This resolves to the two-argument override below. The duplicate search runs only
            // when the name is non-empty and within the length limit.
            if (CheckInputInfo_PlanName(planName, ref errMsg))
            {
                // 验证是否存在重名计划
                if (dtPlan != null)
                {
                    // Doubling each single quote escapes it inside the quoted filter literal. For
                    // example, the name a'b becomes the filter des1 = 'a''b'.
                    planName = planName.Replace("'", "''");
                    DataRow[] drs = dtPlan.Select("des1 = '" + planName + "'");
                    // One matching row is accepted, so the plan being checked may itself be in
                    // dtPlan. Only a second row with the same des1 counts as a duplicate.
                    if (drs.Length >= 2)
                        errMsg = "计划名称已存在";
                }
            }

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：计划预算
        public bool CheckInputInfo_PlanBudget(string budget, ref string errMsg)
        {
            errMsg = string.Empty;

            // An empty or null budget passes with no message.
            if (!string.IsNullOrEmpty(budget))
            {
                double temp = -1;
                // The rules are checked in order: text that does not parse, then below 0, then
                // between 0 and 50 exclusive, then above 10000000. So "0" passes, "30" fails the
                // 50 minimum and "50" passes.
                if (!double.TryParse(budget, out temp))
                    errMsg = "每日预算格式不正确";
                else if (temp < 0)
                    errMsg = "每日预算不能小于0";
                else if (temp > 0 && temp < 50)
                    errMsg = "每日预算不能小于50";
                else if (temp > 10000000)
                    errMsg = "每日预算不能大于10000000";
            }

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证公共基础：计划名称
        protected override bool CheckInputInfo_PlanName(string planName, ref string errMsg)
        {
            errMsg = string.Empty;

            // Names longer than 30 are rejected, as measured by CheckInputWordlen.
            if (string.IsNullOrEmpty(planName))
                errMsg = "计划名称不能为空";
            else if (!CheckInputWordlen(planName, 30))
                errMsg = "计划名称超过最大字数限制";

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：计划移动出价比例
        public bool CheckInputInfo_PlanPriceRatio(string priceRatio, ref string errMsg)
        {
            errMsg = string.Empty;

            // An empty ratio is accepted, as an empty budget is; the ratio runs from 0.1 to 10.
            if (!string.IsNullOrEmpty(priceRatio))
            {
                double temp = -1;
                // The TryParse result is not checked, and on failure temp becomes 0. Text like
                // "abc" therefore gets the range message, because 0 is below 0.1. The bounds 0.1
                // and 10 are themselves allowed.
                double.TryParse(priceRatio, out temp);
                if (temp < 0.1 || temp > 10)
                    errMsg = "移动出价比例的值应为0.1～10之间数字";
            }

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：计划时间
        public bool CheckInputInfo_PlanTime(string startTime, string endTime, ref string errMsg)
        {
            // 无开始/结束时间指定
            return true;
        }

        // 输入验证：推广单元名称
        public bool CheckInputInfo_GroupName(string groupName, string src1, DataTable dtGroup, ref string errMsg)
        {
            errMsg = string.Empty;

            // This is the two-argument override, so the unit's name rules are applied before the
            // duplicate search.
            if (CheckInputInfo_GroupName(groupName, ref errMsg))
            {
                // 验证是否存在重名推广单元
                if (dtGroup != null)
                {
                    groupName = groupName.Replace("'", "''");
                    // src1 is added without quotes or escaping, so the filter reads it as a
                    // literal, such as a number. The search is limited to one src1, so the same
                    // unit name under another src1 is not a duplicate.
                    DataRow[] drs = dtGroup.Select("src1 = " + src1 + " and des2 = '" + groupName + "'");
                    // As with plans, a single match is taken to be the unit itself, and only two
                    // or more rows fail.
                    if (drs.Length >= 2)
                        errMsg = "推广单元名称已存在";
                }
            }

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：推广单元价格
        public bool CheckInputInfo_GroupMaxPrice(string groupMaxPrice, ref string errMsg)
        {
            errMsg = string.Empty;

            if (!string.IsNullOrEmpty(groupMaxPrice))
            {
                double temp = -1;
                // The parse result is ignored, so text that does not parse becomes 0 and fails the
                // "greater than 0" rule. The accepted range is above 0 up to 999.99 inclusive.
                double.TryParse(groupMaxPrice, out temp);
                if (temp <= 0)
                    errMsg = "推广单元价格必须大于0";
                else if (temp > 999.99)
                    errMsg = "推广单元价格不能大于999.99";
            }

            return string.IsNullOrEmpty(errMsg);
        }        

        // 输入验证公共基础：推广单元名称
        protected override bool CheckInputInfo_GroupName(string groupName, ref string errMsg)
        {
            errMsg = string.Empty;

            // Unit names follow the same rules as plan names: required, and at most 30.
            if (string.IsNullOrEmpty(groupName))
                errMsg = "推广单元名称不能为空";
            else if (!CheckInputWordlen(groupName, 30))
                errMsg = "推广单元名称超过最大字数限制";

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：关键词名称 
        public bool CheckInputInfo_KeywordName(string keyword, string src1, string src2, DataTable dtKeyword, ref string errMsg)
        {
            errMsg = string.Empty;

            // The two-argument override runs first, so the empty, length and character rules come
            // before the duplicate search.
            if (CheckInputInfo_KeywordName(keyword, ref errMsg))
            {
                // 验证是否存在重名关键词
                if (dtKeyword != null)
                {
                    keyword = keyword.Replace("'", "''");
                    // A keyword is a duplicate only within the same src1 and src2 pair. Both
                    // values go into the filter unquoted, and only des3 is escaped.
                    DataRow[] drs = dtKeyword.Select("src1 = " + src1 + " and src2 = " + src2 + " and des3 = '" + keyword + "'");
                    if (drs.Length >= 2)
                        errMsg = "关键词名称已存在";
                }
            }

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：关键词名称（以名称字典查重，键为 src1_src2_关键词）
        public bool CheckInputInfo_KeywordName(string keyword, string src1, string src2, Dictionary<string, string> nameDic, ref string errMsg)
        {
            errMsg = string.Empty;

            // The key is built as src1_src2_keyword with the raw keyword. For example, src1 "5",
            // src2 "7" and keyword "shoes" give "5_7_shoes".
            if (CheckInputInfo_KeywordName(keyword, ref errMsg))
            {
                // The dictionary holds the other keywords only, so any entry with the same key is
                // a duplicate.
                if (nameDic != null && nameDic.ContainsKey(src1 + "_" + src2 + "_" + keyword))
                    errMsg = "关键词名称已存在";
            }

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：关键词价格
        public bool CheckInputInfo_KeywordPrice(string price, ref string errMsg)
        {
            errMsg = string.Empty;

            if (!string.IsNullOrEmpty(price))
            {
                double temp = -1;
                // The accepted range is 0 to 999.99 inclusive, and an empty price passes.
                double.TryParse(price, out temp);
                if (temp < 0)
                    errMsg = "关键词价格不能小于0";
                else if (temp > 999.99)
                    errMsg = "关键词价格不能大于999.99";
            }

            return string.IsNullOrEmpty(errMsg);
        }       

        // 输入验证：关键词PC访问URL
        public bool CheckInputInfo_KeywordPCDestinationURL(string url, ref string errMsg)
        {
            errMsg = string.Empty;

            if (!string.IsNullOrEmpty(url))
            {
                string temp = null;
                // CheckURL writes its own message into temp, and that message is then put after
                // the PC prefix. PC URLs are allowed up to 1024.
                if (!CheckURL(url, 1024, ref temp))
                    errMsg = "关键词PC访问" + temp;
            }

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：关键词移动访问URL
        public bool CheckInputInfo_KeywordMobileDestinationURL(string url, ref string errMsg)
        {
            errMsg = string.Empty;

            if (!string.IsNullOrEmpty(url))
            {
                string temp = null;
                // Mobile keyword URLs get a limit of 1017 rather than 1024. As with the PC URL, an
                // empty value passes.
                if (!CheckURL(url, 1017, ref temp))
                    errMsg = "关键词移动访问" + temp;
            }

            return string.IsNullOrEmpty(errMsg);
        }

        // 验证关键词
        public bool InvalidKeyword(string keyword)
        {
            // This always returns true, so the illegal-character message in the keyword check can
            // never be set.
            return true;
        }

        // 输入验证公共基础：关键词名称
        protected override bool CheckInputInfo_KeywordName(string keyword, ref string errMsg)
        {
            errMsg = string.Empty;

            // The order is: required, then at most 40 by CheckInputWordlen, then the character
            // rule. The first rule that fails sets the message.
            if (string.IsNullOrEmpty(keyword))
                errMsg = "关键词名称不能为空";
            else if (!CheckInputWordlen(keyword, 40))
                errMsg = "关键词名称超过最大字数限制";
            else if (!InvalidKeyword(keyword))
                errMsg = "关键词名称包含非法字符";

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：创意标题
        public bool CheckInputInfo_IdeaTitle(string title, ref string errMsg)
        {
            errMsg = string.Empty;

            // The minimum is 9 by GetInputIdeaTitleLen and the maximum is 50 by
            // CheckInputIdeaTitleLen. For example, an empty title stops at the first rule and
            // never reaches the length checks.
            if (string.IsNullOrEmpty(title))
                errMsg = "创意标题不能为空";
            else if (GetInputIdeaTitleLen(title) < 9)
                errMsg = "创意标题不满足最小字数限制";
            else if (!CheckInputIdeaTitleLen(title, 50))
                errMsg = "创意标题超过最大字数限制";
            else if (!InvalidIdeaTitle(title))
                errMsg = "创意标题包含非法字符";

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：创意描述1
        public bool CheckInputInfo_IdeaDes1(string ideaDes, ref string errMsg)
        {
            errMsg = string.Empty;

            // Description 1 is required, and its format is checked by CheckIdeaDesBreak before any
            // length rule. It then needs at least 9, counted with the title counter, and at most
            // 80 by CheckInputIdeaDesLen.
            if (string.IsNullOrEmpty(ideaDes))
                errMsg = "创意描述1不能为空";
            else if (!CheckIdeaDesBreak(ideaDes))
                errMsg = "创意描述1不符合格式规范";
            else if (GetInputIdeaTitleLen(ideaDes) < 9)
                errMsg = "创意描述1不满足最小字数限制";
            else if (!CheckInputIdeaDesLen(ideaDes, 80))
                errMsg = "创意描述1超过最大字数限制";
            else if (!InvalidIdeaDes(ideaDes))
                errMsg = "创意描述1包含非法字符";
            
            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：创意描述2
        public bool CheckInputInfo_IdeaDes2(string ideaDes, ref string errMsg)
        {
            errMsg = string.Empty;

            // Unlike description 1, there is no required rule and no minimum length here. An empty
            // description 2 is judged only by CheckIdeaDesBreak and the 80 limit.
            if (!CheckIdeaDesBreak(ideaDes))
                errMsg = "创意描述2不符合格式规范";
            else if (!CheckInputIdeaDesLen(ideaDes, 80))
                errMsg = "创意描述2超过最大字数限制";
            else if (!InvalidIdeaDes(ideaDes))
                errMsg = "创意描述2包含非法字符";            

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：创意PC访问URL
        public bool CheckInputInfo_IdeaPCDestinationURL(string url, ref string errMsg)
        {
            errMsg = string.Empty;          

            // errMsg goes straight into CheckURL, so CheckURL's message becomes the end of the
            // final text. There is no empty guard, so an empty PC URL is left to CheckURL to
            // judge.
            if (!CheckURL(url, 1024, ref errMsg))
                errMsg = "创意PC端访问" + errMsg;

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：创意PC显示URL
        public bool CheckInputInfo_IdeaPCDisplayURL(string displayURL, ref string errMsg)
        {
            errMsg = string.Empty;         

            // Display URLs are limited to 36, against 1024 for destination URLs. As with the PC
            // destination URL, there is no empty guard.
            if (!CheckURL(displayURL, 36, ref errMsg))
                errMsg = "创意PC端显示" + errMsg;

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：创意移动访问URL
        public bool CheckInputInfo_IdeaMobileDestinationURL(string url, ref string errMsg)
        {
            errMsg = string.Empty;

            // The mobile destination URL is optional: an empty value skips CheckURL and passes.
            if (!string.IsNullOrEmpty(url))
            {
                if (!CheckURL(url, 1017, ref errMsg))
                    errMsg = "创意移动端访问" + errMsg;
            }

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：创意移动显示URL
        public bool CheckInputInfo_IdeaMobileDisplayURL(string displayURL, ref string errMsg)
        {
            errMsg = string.Empty;

            // The mobile display URL is optional as well, and has the same limit of 36 as the PC
            // one.
            if (!string.IsNullOrEmpty(displayURL))
            {
                if (!CheckURL(displayURL, 36, ref errMsg))
                    errMsg = "创意移动端显示" + errMsg;
            }

            return string.IsNullOrEmpty(errMsg);
        }

        // 验证创意标题
        public bool InvalidIdeaTitle(string title)
        {
            // This always returns true, so the illegal-character message for titles is never set.
            return true;
        }

        // 验证创意描述
        public bool InvalidIdeaDes(string des)
        {
            // This always returns true, so both description checks pass their character rule.
            return true;
        }        

        // 输入验证：子链URL
        public bool CheckInputInfo_SublinkUrl(string sublink, ref string errMsg)
        {
            errMsg = string.Empty;

            // Sublink URLs have no empty guard and are checked against 1024.
            if (!CheckURL(sublink, 1024, ref errMsg))
                errMsg = "子链" + errMsg;

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：子链描述
        public bool CheckInputInfo_SublinkDes(string words, int device, ref string errMsg)
        {
            errMsg = string.Empty;

            // The device argument is not used here. Descriptions are required and allowed up to 16
            // by CheckInputWordlen.
            if (string.IsNullOrEmpty(words))
                errMsg = "子链描述不能为空";
            else if (!CheckInputWordlen(words, 16))
                errMsg = "子链描述超过最大字数限制";

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：子链设备，0：PC 1：移动
        public bool CheckInputInfo_SublinkDevice(int device, ref string errMsg)
        {
            errMsg = string.Empty;

            // Only 0 and 1 are accepted; any other int sets the message.
            if (device != 0 && device != 1)
                errMsg = "子链对应的推广设备不合法";

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：电话号码，5～19位，只含数字和“-”
        public bool CheckInputInfo_PhoneNum(string phoneNum, ref string errMsg)
        {
            errMsg = string.Empty;

            // The anchored pattern allows 5 to 19 characters, all of them digits or "-". For
            // example, "010-12345678" (12 characters) passes, while "+8610" and "1234" fail.
            if (string.IsNullOrEmpty(phoneNum))
                errMsg = "电话号码不能为空";
            else if (!System.Text.RegularExpressions.Regex.IsMatch(phoneNum, @"^[0-9-]{5,19}$"))
                errMsg = "号码格式不对（5-19位，只能含0-9、\"-\"字符）";

            return string.IsNullOrEmpty(errMsg);
        }

        // 输入验证：图片链接URL
        public bool CheckInputInfo_ImageLink(string link, ref string msg)
        {
            msg = string.Empty;

            if (!CheckURL(link, 1024, ref msg))
                msg = "推广图片链接" + msg;

            return string.IsNullOrEmpty(msg);
        }

        // 输入验证：图片文件，须为存在的JPG/JPEG/PNG文件
        public bool CheckInputInfo_ImageUrl(string imgUrl, int device, ref string msg)
        {
            msg = string.Empty;

            // imgUrl is read as a local file path that must exist. The extension test lowercases
            // the path first, so "A.PNG" passes and "a.gif" fails. The device argument is not used
            // here.
            if (string.IsNullOrEmpty(imgUrl) || !System.IO.File.Exists(imgUrl))
                msg = "图片文件不存在";
            else if (!imgUrl.ToLower().EndsWith(".jpg") && !imgUrl.ToLower().EndsWith(".jpeg") && !imgUrl.ToLower().EndsWith(".png"))
                msg = "图片文件格式不对，格式必须为JPG/JPEG/PNG";

            return string.IsNullOrEmpty(msg);
        }

        // 输入验证：图片设备，0：PC 1：移动
        public bool CheckInputInfo_ImageDevice(int device, ref string msg)
        {
            msg = string.Empty;

            // Image devices follow the same 0-or-1 rule as sublinks.
            if (device != 0 && device != 1)
                msg = "图片对应的推广设备不合法";

            return string.IsNullOrEmpty(msg);
        }

        // 是否是系统类型接口错误
        public bool IsSystemError(string str)
        {
            // This always returns false, so no error text is treated as a system error.
            return false;
        }

        // API匹配模式转换:API编码转换成中文
        public string TransMatchToCHS(string agMatchType)
        {
            return infoService.TransMatchType_CN(agMatchType);
        }

        // API匹配模式转换:API编码转换成英文
        public string TransMatchToENG(string agMatchType)
        {
            // The conversion takes two steps: GetSEMatchType returns a status and sets type
            // through its out argument, and GetAGMatchType builds the result from both. The
            // initial -1 values are overwritten by that call.
            int status = -1;
            int type = -1;
            status = infoService.GetSEMatchType(agMatchType, out type);
            return infoService.GetAGMatchType(status, type);
        }

        // 转换成AG推广单元状态
        public string GetUnitStatus(string seStatus)
        {
            return infoService.GetUnitStatus(seStatus);
        }

        // 转换成AG关键词状态
        public string GetKeywordStatus(string seStatus)
        {
            return infoService.GetKeywordStatus(seStatus);
        }

        // 转换成AG创意状态
        public string GetCreativeStatus(string seStatus)
        {
            return infoService.GetCreativeStatus(seStatus);
        }

        // 拼接地域定向的名称
        public string GetRegionTarget(List<string> codelist)
        {
            StringBuilder sb = new StringBuilder();
            
            // A null or empty list falls through to an empty string.
            if (codelist != null && codelist.Count > 0)
            {
                int count = codelist.Count;

                for (int i = 0; i < count; i++)
                {
                    // In an entry containing ';', the first field is dropped and the rest are
                    // joined with "||". Other entries are appended whole. For example, ["1;a;b",
                    // "c"] gives "a||b||c".
                    if (codelist[i].Contains(";"))
                    {
                        string[] temps = codelist[i].Split(';');
                        int tempcount = temps.Length;

                        for (int j = 1; j < tempcount; j++)
                        {
                            sb.Append(temps[j]);
                            if (j != tempcount - 1)
                                sb.Append("||");
                        }
                    }
                    else
                    {
                        sb.Append(codelist[i]);
                    }

                    // The "||" separator goes between entries only, so the result has no trailing
                    // separator.
                    if (i != count - 1)
                        sb.Append("||");
                }
            }

            return sb.ToString();
        }

        // 全国地域定向标识
        public string AllRegionTag
        {
            get
            {
                // GetRegionCodeList compares regionTarget against this tag, ignoring case.
                return "9999999";
            }
        }

        // 获得地域定向编码集合
        public List<string> GetRegionCodeList(string regionTarget)
        {
            // The method returns null, not an empty list, when regionTarget is empty or equals
            // AllRegionTag, so callers must handle null.
            List<string> regionCodeList = null;

            if (!string.IsNullOrEmpty(regionTarget) && 
                !string.Equals(regionTarget, this.AllRegionTag, StringComparison.OrdinalIgnoreCase))
            {
                // Each "||" is first reduced to "|", and the text is then split on '|'. So "a||b"
                // and "a|b" both give ["a","b"], and empty pieces are kept.
                string[] temps = regionTarget.Replace("||", "|").Split('|');
                foreach (string temp in temps)
                {
                    // Split always yields at least one piece, so the list is created whenever this
                    // branch runs.
                    if (regionCodeList == null)
                        regionCodeList = new List<string>();
                    regionCodeList.Add(temp);
                }
            }

            return regionCodeList;
        }        

        // 检查暂停操作是否允许
        public bool IsInfoAllowPause(DataRow dr)
        {
            if (dr != null)
            {
                // This reads a DataTable column named "RowState", not the DataRow.RowState
                // property. A row whose text matches OpType_Del, ignoring case, cannot be paused,
                // and a null row is refused as well.
                string tempState = dr["RowState"].ToString();
                if (!string.Equals(tempState, BaseGlobalData.GetInstance().OpType_Del.ToString(), StringComparison.OrdinalIgnoreCase))
                    return true;
            }

            return false;
        }
    }
}
