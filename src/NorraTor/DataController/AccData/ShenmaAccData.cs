/*
 * Loads a downloaded account structure into the local database. Each *DataToDataBase method reads
 * one GB2312 CSV file of plans, units, keywords, creatives, sublinks, phones or apps. It skips the
 * header line and any row with too few fields, strips surrounding double quotes, turns each row
 * into an entity through the matching Trans* method and hands the list to ShenmaDBCommand. Every
 * entity is stamped with the account name and the media ID from SE, and status codes are mapped
 * through the shared ShenmaAPIInfoService. Keyword and creative files are written in batches of
 * 20000 rows; the other files are written in one call.
 */
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using NorraTor.Interface;
using SEAPICommons.common;
using SEAPICommons.API.shenma;
using SEAPICommons.common.Entity;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Text;

namespace NorraTor.DataController.AccData
{
	class ShenmaAccData : BaseAccData,IAccountTreeData
	{
		/// <summary>
		/// Maps raw status and match-type codes from the files into the application's values;
		/// created once in the constructor and shared by every Trans* method.
		/// </summary>
		ShenmaAPIInfoService seService = null;
		string datapath = UserInfoHelper.GetInstance().Custom.AppInfo.DataPath + "\\BatchData\\local\\";

        /// <summary>
        /// Writes the converted entity lists; each *DataToDataBase method ends by calling one of
        /// its Add*ToDB methods.
        /// </summary>
        ShenmaDBCommand shenmaCommand = new ShenmaDBCommand();

        int se = -1;

		public ShenmaAccData()
		{
			seService = new ShenmaAPIInfoService();
		}

		#region IAccountTreeData Members

        /// <summary>
        /// The getter returns 15 regardless of what was assigned; that value goes into every
        /// entity's MediaID or MediaId and into the API cache lookup in DownLoad.
        /// </summary>
        public int SE
        {
            get
            {
                return 15;
            }
            set
            {
                this.se = value;
            }
        }

		/// <summary>
		/// Gets the API client cached for this media and the trimmed account name; if none is
		/// returned, the result is false and errMsg holds whatever GetAPIPro wrote into it.
		/// Otherwise it requests status report files for urls, passing the current time as both
		/// range bounds.
		/// </summary>
		public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate)
		{
			errMsg = string.Empty;
			NorraTor.RENTETIX.AGAPI agapi = NorraTor.RENTETIX.AGAPICache.GetAPIPro(this.SE, curAccname.Trim(), ref errMsg);
			if (agapi == null)
			{
				return false;
			}
			OperResult downloadResult = agapi.clService.GetAllStatusReportFile(urls, DateTime.Now, DateTime.Now);
			// On failure each failure message is appended followed by \r\n, so two failures a and
			// b give "a\r\nb\r\n"; a failure code with an empty collection returns false with
			// errMsg empty.
			if (downloadResult.Code != AGSTATUS.SUCCESS)
			{
				if (downloadResult.FailureCollection.Count > 0)
				{
					foreach (OperFailure oper in downloadResult.FailureCollection)
					{
						errMsg += oper.FailureMessage + "\r\n";
					}
				}
				return false;
			}
			return true;
		}

        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate, long[] planIds)
        {
            return false;
        }

		public string DownLoad(string curAccname, string filepath, DateTime downDate, ref string errMsg)
		{
            return "";
		}

		public void PlanDataToDataBase(DateTime downDate, string curAccname, string filepath)
		{
            // The command setup runs before the existence check, so it happens even when the file
            // is missing; a missing file then returns without writing anything.
            createDBCommand();

			if (!File.Exists(filepath))
				return;
			using (StreamReader NowsrData = new StreamReader(filepath, Encoding.GetEncoding("GB2312")))
			{
				PlanInfo newPlan = null;
                string[] planData = null;

				string ssLine = string.Empty;
				int j = 0;
				List<OperateInfo> OperateDataList = new List<OperateInfo>();

				while ((ssLine = NowsrData.ReadLine()) != null)
				{
                    planData = CLFunction.DevideCSVString(ssLine);
					// j only marks the first line: the header row is split and then skipped, and
					// every later line is treated as data.
					if (j == 0)
					{
						j++;
						continue;
					}
                    // Plan rows need 11 fields because TransPlanData reads indexes 0 through 10;
                    // shorter rows are dropped without notice.
                    if (planData.Length < 11)
                        continue;
                    planData = this.TrimDoubleQuotationMarks(planData);
                    newPlan = this.TransPlanData(curAccname, planData);
					OperateDataList.Add(newPlan);
				}
                // Download info and the account-tree entry are updated only when at least one plan
                // was parsed, but AddPlanToDB is still called with an empty list.
                if (OperateDataList.Count > 0)
                {
                    accDBCommand.UpdateDownLoadInfo(this.SE, curAccname);
                    AccTreeData.AddAccNameToDic(this.SE, curAccname);
                }
			    shenmaCommand.AddPlanToDB(OperateDataList);
				// The list reference is dropped and a collection forced so the parsed rows can be
				// released before the method returns.
				OperateDataList = null;
				GC.Collect();
			}
		}

        /// <summary>
        /// Maps one plan row by column position: 0 id, 1 name, 2 budget, 3 region target, 4
        /// excluded IPs, 5 negative words, 6 exact negative words, 7 schedule, 8 show probability,
        /// 9 pause, 10 status. Parsed numbers and booleans are stored back as strings.
        /// </summary>
        private PlanInfo TransPlanData(string curAccname, string[] planData)
        {
            PlanInfo newPlan = new PlanInfo();

            int ShowProb = 1;
            string negatives = null;
            string exactNegatives = null;
            string[] words = null;
            #region 解析planid
            long planId = 0;
            // TryParse sets its out value to 0 or false on failure, so each fallback is applied
            // explicitly: id 0 here, budget 0 and pause true below.
            if (!long.TryParse(planData[0], out planId))
                planId = 0;
            #endregion
            #region 解析Name
            string planName = planData[1];
            #endregion
            #region 解析 budget
            double budget = 0;
            // double.TryParse and the later ToString both use the current culture, so the decimal
            // separator follows the machine's settings.
            if (!double.TryParse(planData[2], out budget))
                budget = 0;
            #endregion
            #region 解析pause
            bool pause = true;
            // A failed parse would leave false, so an unreadable pause value is reset to true;
            // bool.TryParse accepts only True or False in any case, so a value such as 1 counts as
            // paused.
            if (!bool.TryParse(planData[9], out pause))
                pause = true;


            #endregion
            newPlan.AccName = curAccname;
            newPlan.MediaID = this.SE;
            newPlan.ID = planId.ToString();
            newPlan.Name = planName;
            newPlan.Budget = budget.ToString();
            newPlan.Pause = pause.ToString();

            #region 解析否决词
            negatives = planData[5];
            // Words are separated by "||"; splitting on '|' with RemoveEmptyEntries drops the
            // empty piece between the bars, so "a||b||c" counts 3. Without "||" the count is 0 for
            // an empty value and 1 otherwise. The raw string is stored unchanged.
            if (negatives.Contains("||"))
            {
                words = negatives.Split(new char[] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
                newPlan.NegativeWordsCount = words.Length;
            }
            else
            {
                if (negatives == "")
                {
                    newPlan.NegativeWordsCount = 0;
                }
                else
                {
                    newPlan.NegativeWordsCount = 1;
                }
            }
            newPlan.NegativeWords = negatives;
            #endregion

            words = null;
            #region 解析精确否决词
            // Exact negative words follow the same counting rule as the negative words above.
            exactNegatives = planData[6];
            if (exactNegatives.Contains("||"))
            {
                words = exactNegatives.Split(new char[] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
                newPlan.ExactNegativeWordsCount = words.Length;
            }
            else
            {
                if (exactNegatives == "")
                {
                    newPlan.ExactNegativeWordsCount = 0;
                }
                else
                {
                    newPlan.ExactNegativeWordsCount = 1;
                }
            }
            newPlan.ExactNegativeWords = exactNegatives;
            #endregion
            #region 解析RegionTarget
            newPlan.RegionTarget = planData[3].Trim();
            #endregion
            #region 解析excludeIp
            newPlan.ExcludeIp = planData[4].Trim();
            #endregion
            #region 解析Schedule
            newPlan.Schedule = planData[7].Trim();
            #endregion
            #region 解析show prob
            // int.TryParse writes 0 on failure, so a non-numeric show probability becomes 0 rather
            // than the initial 1.
            int.TryParse(planData[8].Trim(), out ShowProb);
            newPlan.ShowProb = ShowProb;
            #endregion

            // Column 10 holds the status code, which is mapped through the API info service.
            newPlan.Status = this.seService.GetPlanStatus(planData[10]);
            return newPlan;
        }

		/// <summary>
		/// Same flow as the plan import but for units: header skipped, rows under 10 fields
		/// dropped, every remaining unit written in a single AddUnitToDB call, with no
		/// download-info update.
		/// </summary>
		public void UnitDataToDataBase(DateTime downDate, string curAccname, string filepath)
		{
            createDBCommand();

            if (!File.Exists(filepath))
                return;
            using (StreamReader NowsrData = new StreamReader(filepath, Encoding.GetEncoding("GB2312")))
            {
                UnitInfo newUnit = null;
                string[] unitData = null;

                string ssLine = string.Empty;
                int j = 0;
                List<OperateInfo> OperateDataList = new List<OperateInfo>();
                while ((ssLine = NowsrData.ReadLine()) != null)
                {
                    unitData = CLFunction.DevideCSVString(ssLine);
                    if (j == 0)
                    {
                        j++;
                        continue;
                    }
                    if (unitData.Length < 10)
                        continue;
                    unitData = this.TrimDoubleQuotationMarks(unitData);
                    newUnit = TransUnitData(curAccname, unitData);
                    OperateDataList.Add(newUnit);
                }
                shenmaCommand.AddUnitToDB(OperateDataList, 0);
                OperateDataList = null;
                GC.Collect();
            }
		}

        /// <summary>
        /// Unit columns: 0 plan id, 2 unit id, 3 name, 4 max price, 5 platform OS, 6 negative
        /// words, 7 exact negative words, 8 pause, 9 status; column 1 is not read. Failed parses
        /// fall back to 0 for ids and price, true for pause and 1 for the OS value.
        /// </summary>
        private UnitInfo TransUnitData(string curAccname, string[] unitData)
        {
            UnitInfo newUnit = new UnitInfo();
            string negatives = string.Empty;
            string exactNegatives = string.Empty;
            string[] words = null;
            #region 解析planid
            long planId = 0;
            if (!long.TryParse(unitData[0], out planId))
                planId = 0;
            #endregion
            #region 解析unitid
            long unitId = 0;
            if (!long.TryParse(unitData[2], out unitId))
                unitId = 0;
            #endregion
            #region 解析Name
            string unitName = unitData[3];
            #endregion
            #region 解析 maxprice
            double maxPrice = 0;
            if (!double.TryParse(unitData[4], out maxPrice))
                maxPrice = 0;
            #endregion
            #region 解析pause
            bool pause = true;
            if (!bool.TryParse(unitData[8], out pause))
                pause = true;
            #endregion
            #region 解析AndroidADPlatformOS
            int androidADPlatformOS = 1;
            if (!int.TryParse(unitData[5], out androidADPlatformOS))
                androidADPlatformOS = 1;
            #endregion
            newUnit.AccName = curAccname;
            newUnit.MediaID = this.SE;
            newUnit.PID = planId.ToString();
            newUnit.ID = unitId.ToString();
            newUnit.Name = unitName;
            newUnit.MaxPrice = maxPrice.ToString();
            newUnit.Pause = pause.ToString();
            newUnit.ADPlatformOS = androidADPlatformOS;
            #region 解析否决词
            negatives = unitData[6];
            // Counting follows the same "||" rule as TransPlanData: "x||y" gives 2, "" gives 0 and
            // "x" gives 1.
            if (negatives.Contains("||"))
            {
                words = negatives.Split(new char[] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
                newUnit.NegativeWordsCount = words.Length;
            }
            else
            {
                if (negatives == "")
                {
                    newUnit.NegativeWordsCount = 0;
                }
                else
                {
                    newUnit.NegativeWordsCount = 1;
                }
            }
            newUnit.NegativeWords = negatives;
            #endregion

            words = null;
            #region 解析精确否决词
            exactNegatives = unitData[7];
            if (exactNegatives.Contains("||"))
            {
                words = exactNegatives.Split(new char[] { '|', '|' }, StringSplitOptions.RemoveEmptyEntries);
                newUnit.ExactNegativeWordsCount = words.Length;
            }
            else
            {
                if (exactNegatives == "")
                {
                    newUnit.ExactNegativeWordsCount = 0;
                }
                else
                {
                    newUnit.ExactNegativeWordsCount = 1;
                }
            }
            newUnit.ExactNegativeWords = exactNegatives;
            #endregion

            newUnit.Status = this.seService.GetUnitStatus(unitData[9]);
            return newUnit;
        }

		/// <summary>
		/// Rows are flushed to AddKeywordToDB every 20000 and the rest after the loop, so 45000
		/// valid rows give writes of 20000, 20000 and 5000. The header is discarded by the ReadLine
		/// before the loop, and j counts rows in the current batch, not lines.
		/// </summary>
		public void KeywordDataToDataBase(DateTime downDate, string curAccname, string filepath)
		{
            createDBCommand();

			if (!File.Exists(filepath))
				return;

			using (StreamReader NowsrData = new StreamReader(filepath, Encoding.GetEncoding("GB2312")))
			{
                KeyWordInfo newWord = null;

                string[] kwData = null;

				string ssLine = string.Empty;
				int j = 0;
				List<OperateInfo> OperateDataList = new List<OperateInfo>();
                NowsrData.ReadLine();
				while ((ssLine = NowsrData.ReadLine()) != null)
				{
                    kwData = CLFunction.DevideCSVString(ssLine);
                    // Rows under 12 fields are skipped and do not advance the batch counter.
                    if (kwData.Length < 12)
                        continue;
                    kwData = this.TrimDoubleQuotationMarks(kwData);
                    newWord = TransKeywordData(curAccname, kwData);

                    OperateDataList.Add(newWord);
                    j++;
                    if (j == 20000)
                    {
                        // After the flush a fresh list replaces the written one, so the next batch
                        // starts empty.
                        shenmaCommand.AddKeywordToDB(OperateDataList,0);
                        j = 0;
                        OperateDataList = null;
                        GC.Collect();
                        OperateDataList = new List<OperateInfo>();
                        GC.Collect();
                    }
				}
                // Only a non-empty remainder is written, so a row count that is an exact multiple
                // of 20000 ends without an extra call.
                if (OperateDataList.Count > 0)
                {
                    shenmaCommand.AddKeywordToDB(OperateDataList,0);
                    OperateDataList = null;
                    GC.Collect();
                    OperateDataList = new List<OperateInfo>();
                    GC.Collect();
                }
			}
		}

        /// <summary>
        /// Keyword columns: 0 plan id, 2 unit id, 4 keyword id, 5 keyword text, 6 price, 7 mobile
        /// destination URL, 8 match type code, 9 pause, 10 status, 11 quality. Temp is always set
        /// to "0".
        /// </summary>
        private KeyWordInfo TransKeywordData(string curAccname, string[] kwData)
        {
            KeyWordInfo newWord = new KeyWordInfo();

            #region 解析planid
            long planId = 0;
            if (!long.TryParse(kwData[0], out planId))
                planId = 0;
            #endregion
            #region 解析unitid
            long unitId = 0;
            if (!long.TryParse(kwData[2], out unitId))
                unitId = 0;
            #endregion
            #region 解析phraseid
            long phraseId = 0;
            if (!long.TryParse(kwData[4], out phraseId))
                phraseId = 0;
            #endregion
            #region 解析keywords
            string keyword = kwData[5];
            #endregion
            #region 解析 matchtype
            int matchType = -1;
            // A non-numeric match type parses to 0, since TryParse overwrites the initial -1; the
            // code is then mapped to the application's match type string.
            int.TryParse(kwData[8], out matchType);
            string mType = seService.GetAGMatchType(matchType, -1);
            #endregion
            #region 解析price
            double price = 0;
            if (!double.TryParse(kwData[6], out price))
                price = 0;
            #endregion
            #region 解析MobileDestinationUrl
            string mobileDestinationUrl = kwData[7];
            #endregion
            #region 解析MobileURL
            // MobileURL is derived from the destination URL by DecodeURL, while the string as read
            // is kept in MobileDestinationUrl.
            string mobileUrl = NorraTor.Common.Function.DecodeURL(mobileDestinationUrl);
            #endregion
            #region 解析pause
            bool pause = true;
            if (!bool.TryParse(kwData[9], out pause))
                pause = true;
            #endregion
            #region 解析quality
            int qua = 0;
            // Quality falls back to 0 when column 11 is not an integer.
            int.TryParse(kwData[11], out qua);
            int quality = qua;
            #endregion

            newWord.AccName = curAccname;
            newWord.MediaID = this.SE;
            newWord.PID = planId.ToString();
            newWord.UID = unitId.ToString();
            newWord.ID = phraseId.ToString();
            newWord.Name = keyword;
            newWord.MatchType = mType;
            newWord.Price = price.ToString();
            newWord.MobileDestinationUrl = mobileDestinationUrl;
            newWord.MobileURL = mobileUrl;
            newWord.Pause = pause.ToString();
            newWord.Quality = quality.ToString();
            newWord.Status = this.seService.GetKeywordStatus(kwData[10]);
            newWord.Temp = "0";
            return newWord;
        }

		/// <summary>
		/// Creative import uses the same 20000-row batching as keywords. Rows need 11 fields, and
		/// unlike the other imports the fields are not passed through TrimDoubleQuotationMarks, so
		/// any surrounding quotes are stored as read.
		/// </summary>
		public void CreativeDataToDataBase(DateTime downDate, string curAccname, string filepath)
		{
            createDBCommand();

			if (!File.Exists(filepath))
				return;
			using (StreamReader NowsrData = new StreamReader(filepath, Encoding.GetEncoding("GB2312")))
			{
				CreativeInfo newCreative = null;
                string[] data = null;

				string ssLine = string.Empty;
				int j = 0;
				List<OperateInfo> OperateDataList = new List<OperateInfo>();
                NowsrData.ReadLine();

				while ((ssLine = NowsrData.ReadLine()) != null)
				{
                    data = CLFunction.DevideCSVString(ssLine);
                    if (data.Length < 11)
                        continue;
                    newCreative = TransCreativeData(curAccname, data);
                    OperateDataList.Add(newCreative);

                    j++;
                    if (j == 20000)
                    {
                        shenmaCommand.AddCreativeToDB(OperateDataList,0);
                        j = 0;
                        OperateDataList = null;
                        GC.Collect();
                        OperateDataList = new List<OperateInfo>();
                        GC.Collect();
                    }
				}
                if (OperateDataList.Count > 0)
                {
                    shenmaCommand.AddCreativeToDB(OperateDataList,0);
                    OperateDataList = null;
                    GC.Collect();
                    OperateDataList = new List<OperateInfo>();
                    GC.Collect();
                }
			}
		}


        /// <summary>
        /// Creative columns: 0 plan id, 2 unit id, 4 creative id, 5 name, 6 description, 7 mobile
        /// destination URL, 8 mobile display URL, 9 pause, 10 status. Only the ids and pause are
        /// parsed; text columns are copied as they are.
        /// </summary>
        private CreativeInfo TransCreativeData(string curAccname, string[] data)
        {
            CreativeInfo newCreative = new CreativeInfo();

            #region 解析planid
            long planId = 0;
            if (!long.TryParse(data[0], out planId))
                planId = 0;
            #endregion
            #region 解析unitid
            long unitId = 0;
            if (!long.TryParse(data[2], out unitId))
                unitId = 0;
            #endregion
            #region 解析phraseid
            long phraseId = 0;
            if (!long.TryParse(data[4], out phraseId))
                phraseId = 0;
            #endregion
            #region 解析pause
            bool pause = true;
            if (!bool.TryParse(data[9], out pause))
                pause = true;
            #endregion

            newCreative.AccName = curAccname;
            newCreative.MediaID = this.SE;
            newCreative.PID = planId.ToString();
            newCreative.UID = unitId.ToString();
            newCreative.ID = phraseId.ToString();
            newCreative.Name = data[5];
            newCreative.Description1 = data[6];
            newCreative.MobileDestinationUrl = data[7];
            newCreative.MobileDisplayUrl = data[8];
            newCreative.Pause = pause.ToString();
            newCreative.Status = this.seService.GetCreativeStatus(data[10]);
            newCreative.Temp = "0";
            return newCreative;
        }

		/// <summary>
		/// Sublink rows need 15 fields because TransIdeaSubLinkData reads up to index 14; the
		/// header is skipped and all rows are written in one AddSublinkInfoToDB call.
		/// </summary>
		public void SublinkDataToDataBase(DateTime downDate, string curAccname, string filepath)
		{
            createDBCommand();
            if (!File.Exists(filepath))
                return;
            using (StreamReader NowsrData = new StreamReader(filepath, Encoding.GetEncoding("GB2312")))
            {
                IdeaSubLinkInfo newSubLink = null;
                string[] sublinkData = null;

                string ssLine = string.Empty;
                int j = 0;
                List<OperateInfo> OperateDataList = new List<OperateInfo>();
                while ((ssLine = NowsrData.ReadLine()) != null)
                {
                    sublinkData = CLFunction.DevideCSVString(ssLine);
                    if (j == 0)
                    {
                        j++;
                        continue;
                    }
                    if (sublinkData.Length < 15)
                        continue;
                    sublinkData = this.TrimDoubleQuotationMarks(sublinkData);
                    newSubLink = this.TransIdeaSubLinkData(curAccname,sublinkData);
                    OperateDataList.Add(newSubLink);
                }
                shenmaCommand.AddSublinkInfoToDB(OperateDataList, 0);
                OperateDataList = null;
                GC.Collect();
            }
		}

        /// <summary>
        /// Plan, unit and sublink ids and the pause flag are copied as strings without parsing.
        /// </summary>
        private IdeaSubLinkInfo TransIdeaSubLinkData(string curAccname, string[] sublinkData)
        {
            IdeaSubLinkInfo subInfo = new IdeaSubLinkInfo();
            subInfo.AccName = curAccname;
            subInfo.MediaId = this.SE;
            subInfo.PlanID = sublinkData[0];
            subInfo.UnitID = sublinkData[2];
            subInfo.SublinkId = sublinkData[4];

            // There are always four sublinks, read as description and URL pairs from column 5 on:
            // i = 0 reads 5 and 6, i = 3 reads 11 and 12, which leaves 13 for pause and 14 for
            // status.
            subInfo.Sublinks = new SubLink[4];
            for (int i = 0; i < 4; i++)
            {
                subInfo.Sublinks[i] = new SubLink();
                subInfo.Sublinks[i].Description = sublinkData[5 + 2 * i];
                subInfo.Sublinks[i].DestinationUrl = sublinkData[6 + 2 * i];
            }
            subInfo.Pause = sublinkData[13];
            subInfo.Status = this.seService.GetSublinkStatus(sublinkData[14]);
            return subInfo;
        }

		/// <summary>
		/// Phone rows need 8 fields, indexes 0 to 7; the header is skipped and all rows are written
		/// in one AddPhoneInfoToDB call.
		/// </summary>
		public void IdeaPhoneDataToDataBase(DateTime downDate, string curAccname, string filepath)
		{
            createDBCommand();
            if (!File.Exists(filepath))
                return;
            using (StreamReader NowsrData = new StreamReader(filepath, Encoding.GetEncoding("GB2312")))
            {
                IdeaPhoneInfo newPhone = null;
                string[] phoneData = null;

                string ssLine = string.Empty;
                int j = 0;
                List<OperateInfo> OperateDataList = new List<OperateInfo>();
                while ((ssLine = NowsrData.ReadLine()) != null)
                {
                    phoneData = CLFunction.DevideCSVString(ssLine);
                    if (j == 0)
                    {
                        j++;
                        continue;
                    }
                    if (phoneData.Length < 8)
                        continue;
                    phoneData = this.TrimDoubleQuotationMarks(phoneData);
                    newPhone = this.TransIdeaPhoneData(curAccname, phoneData);
                    OperateDataList.Add(newPhone);
                }
                shenmaCommand.AddPhoneInfoToDB(OperateDataList, 0);
                OperateDataList = null;
                GC.Collect();
            }
		}

        /// <summary>
        /// Columns 0, 2 and 4 are plan, unit and phone ids, 5 the number and 6 pause, all copied as
        /// strings; 7 is the status code mapped by the service.
        /// </summary>
        private IdeaPhoneInfo TransIdeaPhoneData(string curAccname, string[] phoneData)
        {
            return new IdeaPhoneInfo
            {
                AccName = curAccname,
                MediaId = this.SE,
                PlanID = phoneData[0],
                UnitID = phoneData[2],
                PhoneId = phoneData[4],
                PhoneNum = phoneData[5],
                Pause = phoneData[6],
                Status = this.seService.GetPhoneStatus(phoneData[7])
            };
        }

		/// <summary>
		/// Here the header line is skipped before it is split; rows need 12 fields and are written
		/// in one AddAppInfoToDB call.
		/// </summary>
		public void IdeaAPPDataToDataBase(DateTime downDate, string curAccname, string filepath)
		{
            createDBCommand();
            if (!File.Exists(filepath))
                return;
            using (StreamReader NowsrData = new StreamReader(filepath, Encoding.GetEncoding("GB2312")))
            {
                IdeaAPPInfo newApp = null;
                string[] appData = null;

                string ssLine = string.Empty;
                int j = 0;
                List<OperateInfo> OperateDataList = new List<OperateInfo>();
                while ((ssLine = NowsrData.ReadLine()) != null)
                {
                    if (j == 0)
                    {
                        j++;
                        continue;
                    }
                    appData = CLFunction.DevideCSVString(ssLine);
                    if (appData.Length < 12)
                        continue;
                    appData = this.TrimDoubleQuotationMarks(appData);
                    newApp = this.TransIdeaAPPData(curAccname, appData);
                    OperateDataList.Add(newApp);
                }
                shenmaCommand.AddAppInfoToDB(OperateDataList, 0);
                OperateDataList = null;
                GC.Collect();
            }
		}

        /// <summary>
        /// App columns: 0 plan id, 2 unit id, 4 app id, 5 app name, 8 download URL, 9 download
        /// detail, 10 pause, 11 status; columns 1, 3, 6 and 7 are not read.
        /// </summary>
        private IdeaAPPInfo TransIdeaAPPData(string curAccname, string[] appData)
        {
            IdeaAPPInfo newInfo = new IdeaAPPInfo();
            newInfo.AccName = curAccname;
            newInfo.MediaId = this.SE;
            newInfo.PlanID = appData[0];
            newInfo.UnitID = appData[2];
            newInfo.AppId = appData[4];

            string channelName = null;
            string appName = appData[5];
            string downurl = appData[8];
            string downdetail = appData[9];

            // The account's Android apps are fetched for every row. The first app whose name
            // matches is searched for a channel whose download URL and detail both match, and the
            // search stops at that first app whether or not a channel was found.
            List<AndroidApp> apps = AppController.GetAndroidApps(curAccname);
            foreach (AndroidApp app in apps)
            {

                if (app.AppName == appName)
                {
                    foreach (ChannelPackage channel in app.ChannelPackages)
                    {
                        if (channel.ChannelDownUrl == downurl
                            && channel.ChannelDetail == downdetail)
                        {
                            channelName = channel.ChannelName;
                            break;
                        }
                    }
                    break;
                }
            }
            // App and channel names are set together or not at all: both stay null unless the row
            // has an app name and a matching channel was found.
            newInfo.AndroidAppName =( string.IsNullOrEmpty(appName) || string.IsNullOrEmpty(channelName) )? null : appName;
            newInfo.AndroidChannelName =( string.IsNullOrEmpty(appName) || string.IsNullOrEmpty(channelName) )? null : channelName;
            newInfo.Pause = appData[10];
            newInfo.Status = this.seService.GetAppStatus(appData[11]);
            return newInfo;
        }

        /// <summary>
        /// Trims every leading and trailing double quote from each non-empty field in place and
        /// returns the same array, so a field read as "abc" with its quotes becomes abc; a null
        /// array comes back as null.
        /// </summary>
        private string[] TrimDoubleQuotationMarks(string[] data)
        {
            if (data != null)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    if (!string.IsNullOrEmpty(data[i]))
                    {
                        data[i] = data[i].Trim('\"');
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Returns the text after the last '/': "x/y/logo.png" gives "logo.png", a URL without '/'
        /// comes back whole and one ending in '/' gives an empty string.
        /// </summary>
        private string GetAppLogoName(string url)
        {
            string[] strs = url.Split('/');
            if (strs != null && strs.Length > 0)
            {
                return strs[strs.Length - 1];
            }
            else
            {
                return string.Empty;
            }
         }


        public void AccountDataToDataBase(string accname)
        {
        }

		#endregion
	}
}
