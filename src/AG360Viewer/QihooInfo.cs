/*
 * Checks user-entered values for plans, groups, keywords, creatives, sublinks, phone numbers and
 * images, and converts match types, statuses and region targets for display or upload. Most
 * CheckInputInfo_* methods clear a ref error message, set it when a rule fails, and return true
 * only when it is still empty, so callers read the bool for pass or fail and the message for
 * display. Name checks run the protected emptiness and length override first and search a
 * DataTable or dictionary for duplicates only after it passes. Character blacklists are built into
 * base-class dictionaries on first use and then reused, and the translation methods all go through
 * one info service instance.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Data;

using TeltaLix;
using TeltaLix.Interface;
using NorraTor.RENTETIX;
using SEAPICommons.API.qihoo;

#endregion

namespace AG360Viewer
{
    /// <summary>
    /// Implements IInfo on top of BaseCheckInfo, overriding its protected plan, group and keyword
    /// name checks and hiding its group price check with a new version.
    /// </summary>
    public class QihooInfo : BaseCheckInfo, TeltaLix.Interface.IInfo
    {
        /// <summary>
        /// Created with each instance; only the match type, status and region translation methods
        /// near the end use it.
        /// </summary>
        QihooAPIInfoService infoService = new QihooAPIInfoService();
        
        #region IInfo 成员

        //有效用户校验
        public bool ValidUser()
        {
            // Accepts every user unconditionally.
            return true;
        }

        //计划名校验
        public bool CheckInputInfo_PlanName(string planName, DataTable dtPlan, ref string errMsg)
        {
            errMsg = string.Empty;

            // The two-argument overload resets errMsg and fills it for an empty or too long name,
            // so the duplicate lookup only runs for a name that already passed.
            if (CheckInputInfo_PlanName(planName, ref errMsg))
            {
                if (dtPlan != null)
                {
                    // Doubling single quotes keeps the name a single string literal inside the
                    // Select filter, e.g. a'b becomes 'a''b'.
                    planName = planName.Replace("'", "''");

                    DataRow[] drs = dtPlan.Select("des1 = '" + planName + "'");

                    // One matching row passes; only two or more rows with the same des1 are
                    // reported as an existing name.
                    if (drs.Length > 1)
                    {
                        errMsg = "计划名称已存在";
                    }
                }
            }

            return string.IsNullOrEmpty(errMsg);
        }

        //计划预算校验
        public bool CheckInputInfo_PlanBudget(string budget, ref string errMsg)
        {
            errMsg = string.Empty;

            if (!string.IsNullOrEmpty(budget))
            {
                var value = -1d;
                // Worked example: budget "5000" with an account budget of 3000 reaches the last
                // branch and fails; with an account budget of 0 the same value passes.
                var accountBudget = BaseAppSetting.GetInstance().Budget_account;
                
                // A non-numeric budget is rejected; 0 is accepted, as are values from 30 to 1000000.
                if (!double.TryParse(budget, out value))
                {
                    errMsg = "每日预算格式不正确";
                }
                else if (value < 0)
                {
                     errMsg = "每日预算不能小于0";
                }
                else if(value > 0 && value < 30)
                {
                    errMsg = "每日预算不能小于30";
                }
                else if(value > 1000000)
                {
                    errMsg = "每日预算不能大于1000000";
                }
                else if (value > accountBudget)
                {
                    //账户限定预算=0表示不限定
                    if(accountBudget > 0)
		                errMsg = "计划预算超过账户预算";
                }
            }

            return string.IsNullOrEmpty(errMsg);
        }

        //计划出价比例校验
        public bool CheckInputInfo_PlanPriceRatio(string priceRatio, ref string errMsg)
        {
            errMsg = string.Empty;

            if (!string.IsNullOrEmpty(priceRatio))
            {
                var value = -1d;
                // The parse result is ignored, so unparsable text leaves value at 0 and then fails
                // the 10 to 990 range check.
                double.TryParse(priceRatio, out value);

                if (value < 10 || value > 990)
                {
                    errMsg = "移动出价比例的值应为10～990之间数字";
                }
                
                // This check runs independently and overwrites the range message: "5" ends with
                // the multiple-of-10 message, "1000" keeps the range message, and "255" fails only
                // here.
                if(value%10!=0)
                {
                    errMsg = "移动出价比例的值应为10的整数倍";
                }
            }
            else
            {
                // Unlike the budget check, an empty ratio is itself an error.
                errMsg = "移动出价比例不能为空";
            }

            return string.IsNullOrEmpty(errMsg);
        }

        //计划时间校验
        public bool CheckInputInfo_PlanTime(string startTime, string endTime, ref string errMsg)
        {
            errMsg = string.Empty;

            //360计划结束时间可为空，表示无限期推广

            DateTime sTime = DateTime.MinValue;
            DateTime eTime = DateTime.MinValue;
            DateTime.TryParse(startTime, out sTime);
            DateTime.TryParse(endTime, out eTime);

            // Both dates fall back to DateTime.MinValue when unparsable; an empty end date means
            // unlimited promotion, so the comparison is only made when an end date is given.
            if (!string.IsNullOrEmpty(endTime) && sTime > eTime)
            {
                errMsg = "计划结束时间不能小于开始时间";
            }

            return string.IsNullOrEmpty(errMsg);
        }

        //计划名校验 base
        protected override bool CheckInputInfo_PlanName(string planName, ref string errMsg)
        {
            // Checks run in order and stop at the first failure: empty, then longer than 32 as
            // measured by CheckInputWordlen.
            errMsg = string.Empty;

            if (string.IsNullOrEmpty(planName))
            {
                errMsg = "计划名称不能为空";
            }
            else if (!CheckInputWordlen(planName, 32))
            {
                errMsg = "计划名称超过最大字数限制";
            }

            return string.IsNullOrEmpty(errMsg);
        }
        
        //推广组名称校验 base
        public bool CheckInputInfo_GroupName(string groupName, string src1, DataTable dtGroup, ref string errMsg)
        {
            errMsg = string.Empty;

            // Runs the emptiness and length override first; the table is only searched for a name
            // that passed.
            if (CheckInputInfo_GroupName(groupName, ref errMsg))
            {
                if (dtGroup != null)
                {
                    // Escapes quotes so the group name stays one literal inside the filter
                    // expression.
                    groupName = groupName.Replace("'", "''");

                    //des2:推广组名称
                    DataRow[] drs = dtGroup.Select("src1 = " + src1 + " and des2 = '" + groupName + "'");

                    // As with plans, a single matching row passes and only two or more rows are
                    // reported.
                    if (drs.Length > 1)
                    {
                        errMsg = "推广组名称已存在";
                    }
                }
            }

            return string.IsNullOrEmpty(errMsg);
        }

        //推广组默认出价校验
        public new bool CheckInputInfo_GroupMaxPrice(string groupMaxPrice, ref string errMsg)
        {
            errMsg = string.Empty;

            if (!string.IsNullOrEmpty(groupMaxPrice))
            {
                var value = -1d;
                // Unparsable text leaves value at 0 and fails the first branch; the accepted range
                // is 0.3 to 999.99, so "0.25" fails the second branch.
                double.TryParse(groupMaxPrice, out value);

                if (value <= 0)
                {
                    errMsg = "推广组价格必须大于0";
                }
                else if (value > 0 && value < 0.3)
                {
                    errMsg = "推广组价格不能小于0.3";
                }
                else if (value > 999.99)
                {
                    errMsg = "推广组价格不能大于999.99";
                }
            }

            return string.IsNullOrEmpty(errMsg);
        }

        //推广组名称校验 base
        protected override bool CheckInputInfo_GroupName(string groupName, ref string errMsg)
        {
            errMsg = string.Empty;

            if (string.IsNullOrEmpty(groupName))
            {
                errMsg = "推广组名称不能为空";
            }
            else if (!CheckInputWordlen(groupName, 32))
            {
                errMsg = "推广组名称超过最大字数限制";
            }

            return string.IsNullOrEmpty(errMsg);
        }

        //关键词名校验
        public bool CheckInputInfo_KeywordName(string keyword, string src1, string src2, Dictionary<string, string> kwNameDic, ref string errMsg)
        {
            errMsg = string.Empty;

            if (CheckInputInfo_KeywordName(keyword, ref errMsg))
            {
                if (kwNameDic != null)
                {
                    #region 以字典为准，大家的词listview相互不可见

                    // The key combines src1, src2 and the raw keyword with underscores, e.g.
                    // "5_7_shoes"; no quote escaping is needed because this is a dictionary
                    // lookup.
                    string key = src1 + "_" + src2 + "_" + keyword;

                    // Unlike the DataTable overloads, any existing entry counts as a duplicate.
                    if (kwNameDic.ContainsKey(key))
                    {
                        errMsg = "关键词名称已存在";
                    }

                    #endregion
                }
            }

            return string.IsNullOrEmpty(errMsg);
        }
        /// <summary>
        /// DataTable variant of the duplicate check: matching src1, src2 and des3 on two or more
        /// rows reports the keyword as existing.
        /// </summary>
        public bool CheckInputInfo_KeywordName(string keyword, string src1, string src2, DataTable dtKeyword, ref string errMsg)
        {
            errMsg = string.Empty;

            if (CheckInputInfo_KeywordName(keyword, ref errMsg))
            {
                if (dtKeyword != null)
                {
                    // Escapes quotes so the keyword stays one literal in the filter; src1 and src2
                    // are inserted unquoted.
                    keyword = keyword.Replace("'", "''");

                    //src1:推广组id, src2:计划ID, des3:关键词
                    DataRow[] drs = dtKeyword.Select("src1 = " + src1 + " and src2 = " + src2 + " and des3 = '" + keyword + "'");

                    if (drs.Length > 1)
                    {
                        errMsg = "关键词名称已存在";
                    }
                }
            }

            return string.IsNullOrEmpty(errMsg);
        }

        //关键词价格校验
        public bool CheckInputInfo_KeywordPrice(string price, ref string errMsg)
        {
            errMsg = string.Empty;

            if (!string.IsNullOrEmpty(price))
            {
                var value = -1d;
                // Unparsable text leaves value at 0, which this method accepts; "0.2" fails the
                // second branch and "1000" the third.
                double.TryParse(price, out value);

                //price值可为0，表示下载推广组价格，
                //若上传关键词价格为0，CPPC系统中对应为下载推广组默认价格
                if (value < 0)
                {
                    errMsg = "关键词价格不能小于0";
                }
                else if (value > 0 && value < 0.3)
                {
                    errMsg = "关键词价格不能小于0.3";
                }
                else if (value > 999.99)
                {
                    errMsg = "关键词价格不能大于999.99";
                }
            }

            return string.IsNullOrEmpty(errMsg);
        }

        //关键词访问网址校验
        public bool CheckInputInfo_KeywordPCDestinationURL(string url, ref string errMsg)
        {
            errMsg = string.Empty;

            if (!string.IsNullOrEmpty(url))
            {
                string err = null;
                // CheckURL puts its reason in err, which is prefixed to form errMsg; the number
                // passed differs by field, 1017 here and 1024 for mobile destinations.
                if(!CheckURL(url,1017,ref err))
                {
                    errMsg = "关键词访问" + err; 
                }
            }

            return string.IsNullOrEmpty(errMsg);
        }

        //关键词访问无线网址校验
        public bool CheckInputInfo_KeywordMobileDestinationURL(string url, ref string errMsg)
        {
            errMsg = string.Empty;

            if (!string.IsNullOrEmpty(url))
            {
                string err = null;
                // Same pattern as the PC URL check, with 1024 passed to CheckURL and a different
                // message prefix.
                if (!CheckURL(url, 1024, ref err))
                {
                    errMsg = "关键词移动访问" + err;
                }
            }

            return string.IsNullOrEmpty(errMsg);
        }

        //关键词名校验 base
        protected override bool CheckInputInfo_KeywordName(string keyword, ref string errMsg)
        {
            // Checks run in order and stop at the first failure: empty, longer than 40, then any
            // blacklisted character.
            errMsg = string.Empty;

            if (string.IsNullOrEmpty(keyword))
            {
                errMsg = "关键词名称不能为空";
            }
            else if (!CheckInputWordlen(keyword, 40))
            {
                errMsg = "关键词名称超过最大字数限制";
            }
            else if (!InvalidKeyword(keyword))
            {
                errMsg = "关键词名称包含非法字符";
            }

            return string.IsNullOrEmpty(errMsg);
        }

        //关键词名称校验:包含非法字符
        public bool InvalidKeyword(string keyword)
        {
            // The blacklist is built only once and stored in a base-class field shared by later
            // calls.
            if (dicKeywordInvalidChars == null)
            {
                string invalid = "、 。 • ˉ ˇ ¨ 〃 々 — ～ ‖ … ‘ ’“ ” 〔 〕 〈 〉 《 》 「 」 『 』 〖 〗 【 】 ± × ÷ ∶ ∧ ∨ ∑ ∏ ∪ ∩ ∈ ∷ √ ⊥ ∥ ∠ ⌒ ⊙ ∫ ∮ ≡ ≌ ≈ ∽ ∝ ≠ ≮ ≯ ≤ ≥ ∞ ∵ ∴ ♂ ♀ ° ′ ″ ℃ ＄ ¤ ￠ ￡ ‰ § № ☆ ★ ○ ● ◎ ◇ ◆ □ ■ △ ▲ ※ → ← ↑ ↓ 〓ⅰ ⅱ ⅲ ⅳ ⅴ ⅵ ⅶ ⅷ ⅸ ⅹ⒈ ⒉ ⒊ ⒋ ⒌ ⒍ ⒎ ⒏ ⒐ ⒑ ⒒ ⒓ ⒔ ⒕ ⒖ ⒗ ⒘ ⒙ ⒚ ⒛ ⑴ ⑵ ⑶ ⑷ ⑸ ⑹ ⑺ ⑻ ⑼ ⑽ ⑾ ⑿ ⒀ ⒁ ⒂ ⒃ ⒄ ⒅ ⒆ ⒇ ① ② ③ ④ ⑤ ⑥ ⑦ ⑧ ⑨ ⑩ ㈠ ㈡ ㈢ ㈣ ㈤ ㈥ ㈦ ㈧ ㈨ ㈩ Ⅰ Ⅱ Ⅲ Ⅳ Ⅴ Ⅵ Ⅶ Ⅷ Ⅸ Ⅹ Ⅺ Ⅻ！ ＂ ￥ ％ ＇ （ ） ＊  ： ； ＜ ＝ ＞ ？＠ ［ ＼ ］ ＾ ＿ ｀  ｛ ｜ ｝ ￣ ! \" $ % () * ： ; < = > ? @ [ \\ ] ^ _ { | } ぁ あ ぃ い ぅ う ぇ え ぉ お か が き ぎ く ぐ け げ こ ご さ ざ し じ す ず せ ぜ そ ぞ た だ ち ぢ っ つ づ て で と ど な に ぬ ね の は ば ぱ ひ び ぴ ふ ぶ ぷ へ べ ぺ ほ ぼ ぽ ま み む め も ゃ や ゅ ゆ ょ よ ら り る れ ろ ゎ わ ゐ ゑ を ん ァ ア ィ イ ゥ ウ ェ エ ォ オ カ ガ キ ギ ク グ ケ ゲ コ ゴ サ ザ シ ジ ス ズ セ ゼ ソ ゾ タ ダ チ ヂ ッ ツ ヅ テ デ ト ド ナ ニ ヌ ネ ノ ハ バ パ ヒ ビ ピ フ ブ プ ヘ ベ ペ ホ ボ ポ マ ミ ム メ モ ャ ヤ ュ ユ ョ ヨ ラ リ ル レ ロ ヮ ワ ヰ ヱ ヲ ン ヴ ヵ ヶΑ Β Γ Δ Ε Ζ Η Θ Ι Κ Λ Μ Ν Ξ Ο Π Ρ Σ Τ Υ Φ Χ Ψ Ω︵ ︶ ︹ ︺ ︿ ﹀ ︽ ︾ ﹁ ﹂ ﹃ ﹄ \uE794 \uE795 ︻ ︼ ︷ ︸ ︱ \uE796 ︳ ︴А Б В Г Д Е Ё Ж З И Й К Л М Н О П Р С Т У Ф Х Ц Ч Ш Щ Ъ Ы Ь Э Ю Яа б в г д е ё ж з и й к л м н о п р с т у ф х ц ч ш щ ъ ы ь э ю я㊣ ℡ ㈱ ﹑ ﹔ ﹕ ﹖ ﹗ ﹙ ﹚ ﹛ ﹜ ﹝ ﹞ ﹡﹤ ﹥ ﹦ ﹨ ﹩ ﹪ ﹫";
                // Spaces only separate entries in the literal and are removed before conversion,
                // so a space itself is never blacklisted.
                invalid = invalid.Replace(" ", string.Empty);
                dicKeywordInvalidChars = TransChars(invalid);
            }

            // An empty blacklist has nothing to reject, so every keyword passes.
            if (dicKeywordInvalidChars.Count == 0)
                return true;

            // Converting the keyword to a character dictionary makes each membership test a
            // lookup; the first blacklisted character found returns false.
            Dictionary<char, int> dicToCheck = TransChars(keyword);

            foreach (var ch in dicKeywordInvalidChars.Keys)
            {
                if (dicToCheck.ContainsKey(ch))
                {
                    return false;
                }
            }

            return true;
        }

        //创意标题校验
        public bool CheckInputInfo_IdeaTitle(string title, ref string errMsg)
        {
            errMsg = string.Empty;

            // Checks run in order and stop at the first failure: empty, longer than 50 by
            // CheckInputIdeaTitleLen, then blacklisted characters.
            if (string.IsNullOrEmpty(title))
            {
                errMsg = "创意标题不能为空";
            }
            else if (!CheckInputIdeaTitleLen(title, 50))
            {
                errMsg = "创意标题超过最大字数限制";
            }
            else if (!InvalidIdeaTitle(title))
            {
                errMsg = "创意标题包含非法字符";
            }

            return string.IsNullOrEmpty(errMsg);
        }

        //创意描述1校验
        public bool CheckInputInfo_IdeaDes1(string ideaDes, ref string errMsg)
        {
            errMsg = string.Empty;

            if (string.IsNullOrEmpty(ideaDes))
            {
                errMsg = "创意描述1不能为空";
            }
            else if (!CheckIdeaDesBreak(ideaDes))
            {
                errMsg = "创意描述1不符合格式规范";
            }
            else if (!CheckInputIdeaDesLen(ideaDes, 80))
            {
                errMsg = "创意描述1超过最大字数限制";
            }
            else if (!InvalidIdeaDes(ideaDes))
            {
                errMsg = "创意描述1包含非法字符";
            }

            return string.IsNullOrEmpty(errMsg);
        }

        //创意描述2校验
        public bool CheckInputInfo_IdeaDes2(string ideaDes, ref string errMsg)
        {
            if (!string.IsNullOrEmpty(ideaDes))
            {
                // Reuses every rule of description 1; an empty description 2 is optional and
                // returns true without touching errMsg.
                bool checkDes1 = CheckInputInfo_IdeaDes1(ideaDes, ref errMsg);

                //创意描述1换成创意描述2
                if (!string.IsNullOrEmpty(errMsg))
                    errMsg = errMsg.Replace('1', '2');

                return checkDes1;
            }

            return true;
        }

        //创意访问网址校验
        public bool CheckInputInfo_IdeaPCDisplayURL(string url, ref string errMsg)
        {
            errMsg = string.Empty;

            if (!string.IsNullOrEmpty(url))
            {
                // errMsg receives CheckURL's reason directly and is then prefixed with the field
                // name.
                if (!CheckURL(url,1017,ref errMsg))
                {
                    errMsg = "创意显示" + errMsg;
                }
            }

            return string.IsNullOrEmpty(errMsg);
        }

        //创意PC链接校验
        public bool CheckInputInfo_IdeaPCDestinationURL(string url, ref string errMsg)
        {
            errMsg = string.Empty;

            if (!string.IsNullOrEmpty(url))
            {
                if (!CheckURL(url, 1017, ref errMsg))
                {
                    errMsg = "创意链接" + errMsg;
                }
            }

            return string.IsNullOrEmpty(errMsg);
        }

        //创意移动显示URL校验
        public bool CheckInputInfo_IdeaMobileDisplayURL(string url, ref string errMsg)
        {
            errMsg = string.Empty;

            if (!string.IsNullOrEmpty(url))
            {
                // The mobile display URL passes 40 to CheckURL, much less than the 1017 and 1024
                // used by the other URL fields.
                if (!CheckURL(url, 40, ref errMsg))
                {
                    errMsg = "创意移动显示" + errMsg;
                }
            }

            return string.IsNullOrEmpty(errMsg);
        }

        //创意移动PC链接校验
        public bool CheckInputInfo_IdeaMobileDestinationURL(string url, ref string errMsg)
        {
            errMsg = string.Empty;

            if (!string.IsNullOrEmpty(url))
            {
                if (!CheckURL(url, 1024, ref errMsg))
                {
                    errMsg = "创意移动链接" + errMsg;
                }
            }

            return string.IsNullOrEmpty(errMsg);
        }

        //创意标题名称校验:包含非法字符
        public bool InvalidIdeaTitle(string title)
        {
            if (dicIdeaTitleInvalidChars == null)
            {
                // The title list adds @, $ and * to the symbols also banned in descriptions, so
                // descriptions may contain those three.
                string invalid = "@ $ * 【】『』○●△▲◎☆★◇◆□■▽▼⊙¤";
                invalid = invalid.Replace(" ", string.Empty);
                dicIdeaTitleInvalidChars = TransChars(invalid);
            }

            if (dicIdeaTitleInvalidChars.Count == 0)
                return true;

            Dictionary<char, int> dicToCheck = TransChars(title);

            foreach (var ch in dicIdeaTitleInvalidChars.Keys)
            {
                if (dicToCheck.ContainsKey(ch))
                {
                    return false;
                }
            }

            return true;
        }

        //创意标述名称校验:包含非法字符
        public bool InvalidIdeaDes(string des)
        {
            if (dicIdeaDesInvalidChars == null)
            {
                // Built once like the title list; spaces are stripped before conversion.
                string invalid = "【】『』○●△▲◎☆★◇◆□■▽▼⊙¤";
                invalid = invalid.Replace(" ", string.Empty);
                dicIdeaDesInvalidChars = TransChars(invalid);
            }
            
            if (dicIdeaDesInvalidChars.Count == 0)
                return true;

            Dictionary<char, int> dicToCheck = TransChars(des);

            foreach (var ch in dicIdeaDesInvalidChars.Keys)
            {
                if (dicToCheck.ContainsKey(ch))
                {
                    return false;
                }
            }

            return true;
        }

        //创意子链URL检查，Http开头且符合320网址要求
        public bool CheckInputInfo_SublinkUrl(string sublink, ref string errMsg)
        {
            if (!sublink.StartsWith("https://") && !sublink.StartsWith("http://"))
            {
                errMsg = "子链链接网址只能以http://或https://开头";
                return false;
            }

            return CheckURL(sublink,1017, ref errMsg);
        }

        //创意子链描述检查，8～14个字符，移动端8～12个字符
        public bool CheckInputInfo_SublinkDes(string des, int device, ref string errMsg)
        {
            errMsg = string.Empty;

            // device 1 allows 8 to 12 by GetInputWordlen and any other value allows 8 to 14: a
            // count of 13 passes for PC and fails for mobile.
            int count = GetInputWordlen(des);
            
            if(device == 1)
            {
                if (count <= 12 && count >= 8)
                {
                    return true;
                }
                else
                {
                    errMsg = "移动端子链描述字符数应在8到12之间";
                    return false;
                }
            }
            else
            {
                if (count <= 14 && count >= 8)
                {
                    return true;
                }
                else
                {
                    errMsg = "子链描述字符数应在8到14之间";
                    return false;
                }
            }
        }

        //创意子链设备要求，0：PC 1：Mobile
        public bool CheckInputInfo_SublinkDevice(int device, ref string errMsg)
        {
            // Only 0 (PC) and 1 (mobile) are accepted.
            if (device == 0 || device == 1)
            {
                return true;
            }
            else
            {
                errMsg = "子链对应的推广设备不合法";
                return false;
            }
        }

        //电话校验
        public bool CheckInputInfo_PhoneNum(string phoneNum, ref string errMsg)
        {
            errMsg = string.Empty;

            if (string.IsNullOrEmpty(phoneNum))
            {
                errMsg = "电话号码不能为空";
                return false;
            }

            //纯数字5-19位，只能含0-9、”+”、”-”字符
            if (!Regex.IsMatch(phoneNum, @"^[0-9|\+|-]{5,19}$"))
            {
                errMsg = "号码格式不对（5-19位，只能含0-9、\"+\"、\"-\"字符）";
            }

            //校验推广平台的特殊位
            if (phoneNum.StartsWith("+"))
            {
                phoneNum = phoneNum.TrimStart(new char[] { '+' });
            }

            if(phoneNum.Contains("+"))
            {
                errMsg = "\"+\"符号只能在首位，或没有"; 
            }
            
            return string.IsNullOrEmpty(errMsg);
        }


        //图片链接URL检查，Http开头且符合320网址要求
        public bool CheckInputInfo_ImageLink(string link, ref string msg)
        {
            // Same scheme rule as sublinks, then CheckURL with 1017.
            if (!link.StartsWith("https://") && !link.StartsWith("http://"))
            {
                msg = "推广图片链接网址只能以http://或https://开头";
                return false;
            }

            return CheckURL(link, 1017, ref msg);
        }

        //图片文件检查，
        public bool CheckInputInfo_ImageUrl(string imgUrl, int device, ref string msg)
        {
            //文件是否存在
            if(!System.IO.File.Exists(imgUrl))
            {
                msg = "图片文件不存在";
                return false;
            }

            //文件类型
             string ext = imgUrl.ToLower();
             if(!ext.EndsWith("jpg") && !ext.EndsWith("jpeg") && !ext.EndsWith("png"))
             {
                msg = "图片文件格式不对，格式必须为JPG/JPEG/PNG";
                return false;
             }
             
            //文件大小，图片尺寸
            System.IO.FileInfo fi = new System.IO.FileInfo(imgUrl);
            // Integer division truncates: 31743 bytes gives 30 and passes the 30K limit, while
            // 31744 gives 31 and fails.
            long kb =fi.Length/1024;

            // The Image is disposed as soon as its size is read, so the file is not left locked.
            int width;
            int height;
            using (Image img = Image.FromFile(imgUrl))
            {
                width = img.Width;
                height = img.Height;
            }

            //360文档
            if (device == 0)
            {
                if (kb > 30)
                {
                    msg = "图片大小超过30K";
                    return false;
                }

	            if (width !=121 || height != 75)
                {
                    msg = "图片大小应为121x75像素";
                    return false;
                }
            }
            else if(device == 1)
            {
                if (kb > 2048)
                {
                    msg = "图片大小超过2M";
                    return false;
                }

	            if (width !=200 || height !=200)
                {
                    msg = "图片大小应为200x200像素";
                    return false;
                }
            }

            return true;
        }

        //图片设备要求，0：PC 1：Mobile
        public bool CheckInputInfo_ImageDevice(int device, ref string msg)
        {
            if (device == 0 || device == 1)
            {
                return true;
            }
            else
            {
                msg = "图片对应的推广设备不合法";
                return false;
            }
        }

        //匹配方式转换为中文OP
        public string TransMatchToCHS(string agMatchType)
        {
            // Delegates directly to the info service.
            return this.infoService.TransMatchType_CN(agMatchType);
        }

        //匹配方式转换为英文OP
        public string TransMatchToENG(string agMatchType)
        {


            // Round trip: the AG match type is split into an SE match type and a prefix flag, then
            // rebuilt as an AG match type string.
            int seMatchType = -1; int prefixMatch = -1;
            seMatchType = this.infoService.GetSEMatchType(agMatchType, out prefixMatch);

            return this.infoService.GetAGMatchType(seMatchType, prefixMatch);
        }

        //单元状态OP
        public string GetUnitStatus(string seStatus)
        {
            return this.infoService.GetUnitStatus(seStatus);
        }

        //关键词状态OP
        public string GetKeywordStatus(string seStatus)
        {
            return this.infoService.GetKeywordStatus(seStatus);
        }

        //创意状态OP
        public string GetCreativeStatus(string seStatus)
        {
            return this.infoService.GetCreativeStatus(seStatus);
        }

        //将地域编码列表转换为CPPC地域ID串
        public string GetRegionTarget(List<string> codelist)
        {
            // Joins codes with '|', e.g. ["11","12"] gives "11|12"; null or empty input gives "".
            StringBuilder sb = new StringBuilder();

            if (codelist != null && codelist.Count>0)
            {
                int cnt = codelist.Count;
                for (int i = 0; i < cnt; i++)
                {
                    sb.Append(codelist[i]);
                    if (i != cnt - 1)
                        sb.Append("|");
                }
            }
            
            return sb.ToString();
        }

        //转换为CPPC总地域ID命名
        public string AllRegionTag
        {
            // "0" marks all regions; GetRegionCodeList returns null for it.
            get { return "0"; }
        }

        //将CPPC地域ID转换为360地域编码列表
        public List<string> GetRegionCodeList(string regionTarget)
        {
            // Stays null for an empty target or the all-region tag, so callers must handle null
            // rather than an empty list.
            List<string> codelist = null;

            if (!string.IsNullOrEmpty(regionTarget) && !string.Equals(regionTarget, AllRegionTag, StringComparison.OrdinalIgnoreCase))
            {
                string[] regions = regionTarget.Split('|');

                foreach (var region in regions)
                {
                    if (codelist == null)
                    {
                        codelist = new List<string>();
                    }


                    // An entry containing ';' contributes every part after the first, e.g.
                    // "1;101;102|200" gives 101, 102, 200.
                    if (region.Contains(";"))
                    {
                        string[] regionids = region.Split(';');
                        int len = regionids.Length;

                        for (int i = 1; i < len; i++)
                        {
                            codelist.Add(regionids[i]);
                        }
                    }
                    else
                    {
                        codelist.Add(region);
                    }
                }
            }

            return codelist;
        }

        //行状态既非删除也非新增时允许暂停
        public bool IsInfoAllowPause(DataRow dr)
        {
            // A null row returns false; RowState is compared case-insensitively against the delete
            // and add operation types.
            return dr != null
                    && !string.Equals(dr["RowState"].ToString(), TeltaLix.BaseGlobalData.GetInstance().OpType_Del.ToString(), StringComparison.OrdinalIgnoreCase)
                    && !string.Equals(dr["RowState"].ToString(), TeltaLix.BaseGlobalData.GetInstance().OpType_Add.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        //是否是系统类型接口错误
        public bool IsSystemError(string errMsg)
        {
            // Never classifies any message as a system error.
            return false;
        }
        
        #endregion

    }
}
