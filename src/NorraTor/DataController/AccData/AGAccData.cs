/*
 * Holds one account's plans, units, keywords and creatives in memory, each in a map keyed by its
 * ID, with three more maps that list child IDs under each plan or unit. The Add methods turn a
 * string-array row into an entity and register it. A child is linked only when its parent's list
 * already exists, so plans must be added before units, and units before their keywords and
 * creatives. The Del methods follow the child lists downward, so deleting a plan also drops its
 * units and everything under them.
 */
using System;
using System.Collections.Generic;
using NorraTor.Interface;
using NorraTor.Entity;
using System.IO;
using System.Data.SQLite;
using NorraTor.Common;
using NorraTor.Function;
using NorraTor.DDL;
using NorraTor.Controls;
using SEAPICommons;
using SEAPICommons.common;

namespace NorraTor.DataController.AccData
{
    class AGAccData : IAccountTreeData
    {
        /// <summary>
        /// Used only by AddKeyWord, to turn the numeric match type and status codes of a keyword
        /// row into their mapped values.
        /// </summary>
        private CLService seService = null;

        public AGAccData()
        {
            // The service is built once here with a header whose Se is 1, and every AddKeyWord
            // call reuses it.
            SEAuthHeader sea = new SEAuthHeader();
            sea.Se = 1;

            seService = new CLService(sea);
        }

        #region 账户代理

        #region account member variable

        private string accName = string.Empty;
        private int se = -1;
        private List<string> isSelected = new List<string>();
        /// <summary>
        /// Entity maps keyed by ID. For an ID that is already present, the map keeps its first
        /// object, because the Add methods skip a second insert.
        /// </summary>
        private Dictionary<string, PlanInfo> planMap = new Dictionary<string, PlanInfo>();
        private Dictionary<string, UnitInfo> unitMap = new Dictionary<string, UnitInfo>();
        private Dictionary<string, KeyWordInfo> keywordMap = new Dictionary<string, KeyWordInfo>();
        private Dictionary<string, CreativeInfo> creativeMap = new Dictionary<string, CreativeInfo>();

        /// <summary>
        /// Parent-to-child ID lists: plan ID to unit IDs, unit ID to keyword IDs, and unit ID to
        /// creative IDs. Each list is created when its parent is added, and the Del methods follow
        /// these lists to cascade removals.
        /// </summary>
        private Dictionary<string, List<string>> planUnitMap = new Dictionary<string, List<string>>();
        private Dictionary<string, List<string>> unitKeywordMap = new Dictionary<string, List<string>>();
        private Dictionary<string, List<string>> unitCreativeMap = new Dictionary<string, List<string>>();

        private DateTime updateTime = DateTime.MinValue;
        private DateTime downloadTime = DateTime.MinValue;
        private string downDateFix = string.Empty;

        #endregion

        #region account member method

        public string AccName
        {
            get { return accName; }
            set { accName = value; }
        }

        public int SE
        {
            get { return 1; }
            set { se = value; }
        }

        public DateTime UpdateTime
        {
            get { return updateTime; }
            set { updateTime = value; }
        }

        public DateTime DownLoadTime
        {
            get { return downloadTime; }
            set { downloadTime = value; }
        }

        public List<string> IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        public Dictionary<string, PlanInfo> PlanMap
        {
            get { return planMap; }
            set { planMap = value; }
        }

        public Dictionary<string, UnitInfo> UnitMap
        {
            get { return unitMap; }
            set { unitMap = value; }
        }

        public Dictionary<string, KeyWordInfo> KeywordMap
        {
            get { return keywordMap; }
            set { keywordMap = value; }
        }

        public Dictionary<string, CreativeInfo> CreativeMap
        {
            get { return creativeMap; }
            set { creativeMap = value; }
        }

        public Dictionary<string, List<string>> PlanUnitMap
        {
            get { return planUnitMap; }
            set { planUnitMap = value; }
        }

        public Dictionary<string, List<string>> UnitKeywordMap
        {
            get { return unitKeywordMap; }
            set { unitKeywordMap = value; }
        }

        public Dictionary<string, List<string>> UnitCreativeMap
        {
            get { return unitCreativeMap; }
            set { unitCreativeMap = value; }
        }

        public bool DownLoad(ref string[] urls, ref string errMsg,string curAccname, DateTime downDate)
        {
            return false;
        }
        public bool DownLoad(ref string[] urls, ref string errMsg, string curAccname, DateTime downDate, long[] planIds)
        {
            return false;
        }

        public string DownLoad(string curAccname,string filepath,DateTime downDate,ref string errMsg)
        {
            return null;
        }
        public void ClearCache()
        {
        }


        public void PlanDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }
        public void UnitDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }
        public void KeywordDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }
        public void CreativeDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }
        public void SublinkDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }
        public void IdeaPhoneDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }
        public void IdeaAPPDataToDataBase(DateTime downDate, string curAccname, string filepath)
        {
        }

        //读数据库接口

        public PlanInfo AddPlan(object data)
        {
            // Expects a string array of at least 11 fields: 0 is the ID, 1 the name, 2 the budget
            // and 10 the pause flag, while fields 3 to 9 are not read. Any input that is not a
            // string[] leaves t null, and the first index then throws.
            PlanInfo tmpPlan = new PlanInfo();
            string[] t = data as string[];
            tmpPlan.ID = t[0];
            tmpPlan.Name = t[1];
            tmpPlan.Budget = t[2];
            tmpPlan.Pause = t[10];

            // On a repeated ID the map keeps the earlier plan, yet the new object is still
            // returned.
            if (!planMap.ContainsKey(tmpPlan.ID))
            {
                planMap.Add(tmpPlan.ID, tmpPlan);
            }

            // This empty list is what lets AddUnit link units to this plan. An existing list is
            // left as it is, so adding a plan again keeps its units.
            if (!planUnitMap.ContainsKey(tmpPlan.ID))
            {
                planUnitMap.Add(tmpPlan.ID, new List<string>());
            }

            return tmpPlan;
        }

        public UnitInfo AddUnit(object data)
        {
            // Row fields: 0 parent plan ID, 1 unit ID, 2 name, 3 max price and 6 pause flag, so at
            // least 7 fields are needed.
            UnitInfo tmpUnit = new UnitInfo();
            string[] t = data as string[];
            tmpUnit.PID = t[0];
            tmpUnit.ID = t[1];
            tmpUnit.Name = t[2];
            tmpUnit.MaxPrice = t[3];
            tmpUnit.Pause = t[6];

            // If the unit's plan has not been added yet, the unit is stored but not linked, and
            // DelPlan will not reach it. Each call appends, so adding the same unit twice lists it
            // twice under its plan.
            if (planUnitMap.ContainsKey(tmpUnit.PID))
            {
                planUnitMap[tmpUnit.PID].Add(tmpUnit.ID);
            }

            if (!unitMap.ContainsKey(tmpUnit.ID))
            {
                unitMap.Add(tmpUnit.ID, tmpUnit);
            }

            // AddKeyWord and AddCreative append to these two empty lists. Without them, this
            // unit's keywords and creatives are stored unlinked.
            if (!UnitKeywordMap.ContainsKey(tmpUnit.ID))
            {
                UnitKeywordMap.Add(tmpUnit.ID, new List<string>());
            }

            if (!UnitCreativeMap.ContainsKey(tmpUnit.ID))
            {
                UnitCreativeMap.Add(tmpUnit.ID, new List<string>());
            }

            return tmpUnit;
        }

        public KeyWordInfo AddKeyWord(object data)
        {
            // Reads row fields 0 to 9 in order: plan ID, unit ID, keyword ID, name, price, URL,
            // match type code, pause flag, status code and quality.
            KeyWordInfo tmpKeyword = new KeyWordInfo();
            string[] t = data as string[];
            tmpKeyword.PID = t[0];
            tmpKeyword.UID = t[1];
            tmpKeyword.ID = t[2];
            tmpKeyword.Name = t[3];
            tmpKeyword.Price = t[4];
            tmpKeyword.URL = t[5];

            // int.TryParse writes 0 when a parse fails, so a code such as "abc" reaches the
            // service as 0, not -1. subType is always passed as -1.
            int type = -1;
            int subType = -1;
            int.TryParse(t[6], out type);
            tmpKeyword.MatchType = seService.GetAGMatchType(type,subType);
            tmpKeyword.Pause = t[7];

            int status = -1;
            int.TryParse(t[8], out status);
            tmpKeyword.Status = seService.GetAGStatus(status).ToString();

            tmpKeyword.Quality = t[9];
            // RealURL is decoded from the same field as URL, and URL keeps the raw form.
            tmpKeyword.RealURL = NorraTor.Common.Function.DecodeURL(t[5]);

            // Linking needs AddUnit to have run for this unit. After ClearKeyword the list is gone
            // until AddUnit creates it again.
            if (UnitKeywordMap.ContainsKey(tmpKeyword.UID))
            {
                UnitKeywordMap[tmpKeyword.UID].Add(tmpKeyword.ID);
            }

            if (!keywordMap.ContainsKey(tmpKeyword.ID))
            {
                keywordMap.Add(tmpKeyword.ID, tmpKeyword);
            }

            return tmpKeyword;
        }

        public CreativeInfo AddCreative(object data)
        {
            // Needs at least 9 fields: plan ID, unit ID, creative ID, name, two description lines,
            // destination URL, display URL and pause flag.
            CreativeInfo tmpCreative = new CreativeInfo();
            string[] t = data as string[];
            tmpCreative.PID = t[0];
            tmpCreative.UID = t[1];
            tmpCreative.ID = t[2];
            tmpCreative.Name = t[3];
            tmpCreative.Description1 = t[4];
            tmpCreative.Description2 = t[5];
            tmpCreative.DestinationUrl = t[6];
            tmpCreative.DisplayUrl = t[7];
            tmpCreative.Pause = t[8];

            // As with keywords, the creative is linked only when its unit's list exists.
            if (UnitCreativeMap.ContainsKey(tmpCreative.UID))
            {
                UnitCreativeMap[tmpCreative.UID].Add(tmpCreative.ID);
            }

            if (!CreativeMap.ContainsKey(tmpCreative.ID))
            {
                CreativeMap.Add(tmpCreative.ID, tmpCreative);
            }

            return tmpCreative;
        }

        #region 读数据接口

        public void ReadPlan(DateTime downDate, string curAccname, string filepath)
        {
           
        }

        public void ReadUnit(DateTime downDate, string curAccname, string filepath)
        {

        }

        public void ReadKeywordByAccount(string curAccname, DateTime downDate, string filepath)
        {
           
        }

        public void ReadCreativeByAccount(string curAccname, DateTime downDate, string filepath)
        {

        }

        public void ReadKeywordByPlan(string curAccname, string planID, DateTime downDate, string filepath)
        {

        }

        public void ReadCreativeByPlan(string curAccname, string planID, DateTime downDate, string filepath)
        {

        }

        public void ReadKeywordByUnit(string curAccname, string unitID, DateTime downDate, string filepath)
        {

        }

        public void ReadCreativeByUnit(string curAccname, string unitID, DateTime downDate, string filepath)
        {

        }

        #endregion

        #region 业务接口

        public void DelPlan(string id)
        {
            // An unknown ID is ignored, because Dictionary.Remove returns false instead of
            // throwing.
            planMap.Remove(id);

            if (planUnitMap.ContainsKey(id))
            {
                // Each unit goes through DelUnit, which also removes its keywords and creatives.
                // Only after that is the plan's list dropped, since removing it before the loop
                // would lose the unit IDs to cascade over.
                foreach (string UnitId in planUnitMap[id])
                {
                    DelUnit(UnitId);
                }

                planUnitMap.Remove(id);
            }
        }
        public void DelUnit(string id)
        {
            // Removes the unit, then every keyword and creative listed under it, and then both of
            // its lists.
            unitMap.Remove(id);

            if (unitKeywordMap.ContainsKey(id))
            {
                foreach (string kwId in unitKeywordMap[id])
                {
                    DelKeyword(kwId);
                }

                unitKeywordMap.Remove(id);
            }

            if (unitCreativeMap.ContainsKey(id))
            {
                foreach (string adId in unitCreativeMap[id])
                {
                    DelCreative(adId);
                }

                unitCreativeMap.Remove(id);
            }
        }
        public void DelKeyword(string id)
        {
            keywordMap.Remove(id);
        }
        public void DelCreative(string id)
        {
            creativeMap.Remove(id);
        }
        public void ClearKeyword()
        {
            // Removes the link lists themselves and not only their contents. AddKeyWord therefore
            // links no new keywords until AddUnit runs again for each unit. Plans and units are
            // kept.
            unitKeywordMap.Clear();
            keywordMap.Clear();
        }
        public void ClearCreative()
        {
            // Does the same as ClearKeyword, for creatives.
            unitCreativeMap.Clear();
            creativeMap.Clear();
        }
        #endregion

        public void AccountDataToDataBase(string accname)
        {
        }
        #endregion

        #endregion
    }
}
