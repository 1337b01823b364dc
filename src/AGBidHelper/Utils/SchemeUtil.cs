/*
 * Keeps one shared list of bidding-rank schemes and mirrors every add, rename and removal into the
 * rank-data database. Loading reads the stored schemes from that database and puts two fixed
 * entries first: the account tree (11) and the monitor folder (12). Most queries skip these two
 * entries. GetInstance builds the instance lazily and builds a new one when the static
 * ReGetSchemeInfo flag is set. The static Accid and IsBaiduUtil choose which stored schemes are
 * read, so set them before the first call or before a rebuild. Per-user scheme names are kept
 * apart from this list, saved and read as JSON in the settings database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGBaseEntity.Entity;
using System.Data;

using AGBaseDao.agsetting;
using AGBaseEntity.agSetting;
using NorraTor.Common;
using NorraTor.Function;
using Newtonsoft.Json;

namespace AGBidHelper.Utils
{
    public class SchemeUtil
    {
        #region field

        /// <summary>
        /// Serialises first creation and rebuild of _instance in GetInstance.
        /// </summary>
        static object _lock = new object();
        static SchemeUtil _instance = null;

        const int MinSchemeId = 1;
        /// <summary>
        /// Upper bound for new ids: GetNewSchemeId tries 1 through 100 in order.
        /// </summary>
        const int MaxSchemeId = 100;

        /// <summary>
        /// When true, the next GetInstance call replaces the instance with a freshly loaded one.
        /// GetSchemeInfo clears the flag once loading finishes.
        /// </summary>
        public static bool ReGetSchemeInfo = false;

        #endregion field

        #region property

        /// <summary>
        /// These fixed ids fall inside 1..100 and are in SchemeList after loading, so
        /// GetNewSchemeId never hands out 11 or 12.
        /// </summary>
        public const int SchemeId4Tree = 11;
        public const int SchemeId4MonitorFolder = 12;
        /// <summary>
        /// Name of the placeholder entry with id -1 that AddToSchemeDataSource appends.
        /// </summary>
        public const string TempSchemeName = "<新建方案>";

        /// <summary>
        /// Filters the stored schemes when IsBaiduUtil is false, and is attached to every scheme
        /// added through AddScheme.
        /// </summary>
        public static int Accid = -1;
        /// <summary>
        /// True loads every stored scheme with no account filter; false loads only those of Accid.
        /// </summary>
        public static bool IsBaiduUtil = true;

        /// <summary>
        /// In-memory list that the lookups below scan. Entries keep load order, with additions
        /// appended at the end.
        /// </summary>
        public List<SchemeInfo> SchemeList = null;

        /// <summary>
        /// 用户自定义方案名在设置库中的类型，每个用户一行（itemKey 为用户名）
        /// </summary>
        public const string UserSchemeConfigurationType = "UserSchemeConfiguration";

        private int scheme = SchemeId4Tree;
        /// <summary>
        /// 当前方案编号；a new instance starts on the account tree.
        /// </summary>
        public int Scheme
        {
            get { return scheme; }
            set { scheme = value; }
        }

        #endregion property

        #region ctor

        /// <summary>
        /// Private, so instances come only from GetInstance. Loading runs right away, so a database
        /// error surfaces as an exception caught there.
        /// </summary>
        private SchemeUtil()
        {
            GetSchemeInfo();
        }

        private void GetSchemeInfo()
        {
            // Rebuilds SchemeList from scratch on each call; the two built-in entries are always
            // marked PC.
            AGBaseDao.agbiddingrankdata.BaseAgbiddingrankdata dao = new AGBaseDao.agbiddingrankdata.BaseAgbiddingrankdata(NorraTor.Common.Const.DB_AGBIDDINGRANKDATA, NorraTor.Common.Const.DB_PASSWORD);
            DataTable dtb = null;
            if (IsBaiduUtil)
            {
                dtb = dao.GetSchemeInfo();
            }
            else
            {
                dtb = dao.GetSchemeInfo(Accid);
            }

            SchemeList = new List<SchemeInfo>();

            SchemeList.Add(new SchemeInfo("账户树", SchemeId4Tree, true));
            SchemeList.Add(new SchemeInfo("监控文件夹", SchemeId4MonitorFolder, true));
            if (dtb != null && dtb.Rows.Count > 0)
            {
                foreach (DataRow dr in dtb.Rows)
                {
                    string schemeName = dr["schemeName"].ToString();
                    int schemeId = -1;
                    // TryParse sets the id to 0 when the text does not parse, so such a row gets
                    // id 0 rather than -1.
                    int.TryParse(dr["schemeId"].ToString(), out schemeId);
                    // Only the exact text "0" means PC; any other value, including an empty one,
                    // loads as a mobile scheme.
                    bool isPcDevice = string.Equals(dr["device"].ToString(), "0");

                    SchemeList.Add(new SchemeInfo(schemeName, schemeId, isPcDevice));
                }
            }
            // Clearing the flag here ends the rebuild started by GetInstance, so later calls reuse
            // this instance.
            ReGetSchemeInfo = false;
        }

        /// <summary>获取新方案编号
        /// </summary>
        private int GetNewSchemeId()
        {
            // Returns the lowest id in 1..100 not used by any entry, or -1 when all are taken.
            // Example: stored ids 1 and 3 give 2; stored 1..10 give 13, because 11 and 12 are the
            // built-ins.
            int res = -1;
            List<int> idlist = GetExistSchemeId();
            for (int i = 1; i <= MaxSchemeId; i++)
            {
                // A null or empty id list accepts the first candidate, 1.
                if (idlist != null && idlist.Count > 0 && idlist.Contains(i))
                {
                    continue;
                }
                else
                {
                    res = i;
                    break;
                }
            }

            return res;
        }

        private List<int> GetExistSchemeId()
        {
            // Collects every id, built-ins included; returns null when the list is null or empty.
            if (SchemeList == null || SchemeList.Count == 0) return null;
            List<int> idlist = new List<int>();
            foreach (SchemeInfo item in SchemeList)
            {
                idlist.Add(item.SchemeId);
            }

            return idlist;
        }

        #endregion ctor

        /// <summary>
        /// Uses double-checked locking for both first creation and rebuild. A loading error is
        /// logged and the old value is returned: null on a first failure, or the previous instance
        /// on a failed rebuild.
        /// </summary>
        public static SchemeUtil GetInstance()
        {
            try
            {
                if (null == _instance)
                {
                    lock (_lock)
                    {
                        if (null == _instance) _instance = new SchemeUtil();
                    }
                }
                else if (ReGetSchemeInfo)
                {
                    lock (_lock)
                    {
                        // A rebuild swaps in a new object, so callers holding the old one keep its
                        // list and Scheme value; the new one starts on SchemeId4Tree.
                        if (ReGetSchemeInfo) _instance = new SchemeUtil();
                    }
                }
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            return _instance;
        }

        #region method

        /// <summary>
        /// device 0 means PC. The default name embeds the new id, e.g. id 3 gives "方案3". The
        /// returned id is -1 when no id in 1..100 is free.
        /// </summary>
        public int AddScheme(int device)
        {
            int schemeId = GetNewSchemeId();
            if (SchemeList == null) SchemeList = new List<SchemeInfo>();

            this.AddScheme(new SchemeInfo(string.Format("方案{0}", schemeId), schemeId, device == 0, Accid));
            return schemeId;
        }
        /// <summary>
        /// Names are not checked for uniqueness; GetSchemeId returns the first entry with a given
        /// name.
        /// </summary>
        public int AddScheme(int device, string schemeName)
        {
            int schemeId = GetNewSchemeId();
            if (SchemeList == null) SchemeList = new List<SchemeInfo>();

            this.AddScheme(new SchemeInfo(schemeName, schemeId, device == 0, Accid));
            return schemeId;
        }
        private void AddScheme(SchemeInfo scheme)
        {
            // The entry joins the memory list before the database write. If that write throws, the
            // exception reaches the caller and the entry stays listed.
            SchemeList.Add(scheme);

            AGBaseDao.agbiddingrankdata.BaseAgbiddingrankdata dao = new AGBaseDao.agbiddingrankdata.BaseAgbiddingrankdata(NorraTor.Common.Const.DB_AGBIDDINGRANKDATA, NorraTor.Common.Const.DB_PASSWORD);
            dao.AddScheme(scheme);
        }

        public void ModifySchemeName(int schemeId, string schemeName)
        {
            // Does nothing when no list is loaded. Otherwise it renames the first entry with this
            // id in memory, then writes it to the database.
            if (SchemeList == null) return;

            SchemeInfo scheme = null;
            foreach (SchemeInfo item in SchemeList)
            {
                if (item.SchemeId == schemeId)
                {
                    scheme = item;
                    scheme.SchemeName = schemeName;
                    break;
                }
            }

            AGBaseDao.agbiddingrankdata.BaseAgbiddingrankdata dao = new AGBaseDao.agbiddingrankdata.BaseAgbiddingrankdata(NorraTor.Common.Const.DB_AGBIDDINGRANKDATA, NorraTor.Common.Const.DB_PASSWORD);
            dao.UpdateSchemeName(scheme);
        }


        /// <summary>
        /// Matches by SchemeId, not by reference, so any object carrying the id removes the listed
        /// entry. Errors are logged, not thrown.
        /// </summary>
        public void RemoveScheme(SchemeInfo info)
        {
            try
            {
                SchemeInfo scheme = null;
                foreach (SchemeInfo item in SchemeList)
                {
                    if (item.SchemeId == info.SchemeId)
                    {
                        scheme = item;
                        break;
                    }
                }

                SchemeList.Remove(scheme);
                AGBaseDao.agbiddingrankdata.BaseAgbiddingrankdata dao = new AGBaseDao.agbiddingrankdata.BaseAgbiddingrankdata(NorraTor.Common.Const.DB_AGBIDDINGRANKDATA, NorraTor.Common.Const.DB_PASSWORD);
                dao.DeleteScheme(scheme);
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
        }

        public int GetSchemeId(string schemeName)
        {
            // Exact, case-sensitive name match; the first match wins, and -1 means no match.
            int res = -1;
            foreach (SchemeInfo item in SchemeList)
            {
                if (item.SchemeName == schemeName)
                {
                    res = item.SchemeId;
                    break;
                }
            }

            return res;
        }

        /// <summary>
        /// 当前方案的名称
        /// </summary>
        public string GetSchemeName()
        {
            return GetSchemeName(scheme);
        }

        public string GetSchemeName(int schemeId)
        {
            // Returns an empty string for an unknown id or a missing list.
            string res = string.Empty;
            if (SchemeList != null)
            {
                foreach (SchemeInfo item in SchemeList)
                {
                    if (item.SchemeId == schemeId)
                    {
                        res = item.SchemeName;
                        break;
                    }
                }
            }

            return res;
        }

        public int GetSchemeCount()
        {
            // Counts user schemes only. Example: [tree, folder, 1, 3] gives 2.
            int count = 0;
            if (SchemeList != null && SchemeList.Count > 0)
            {
                foreach (SchemeInfo item in SchemeList)
                {
                    if (item.SchemeId == SchemeId4Tree || item.SchemeId == SchemeId4MonitorFolder) continue;
                    count++;
                }
            }

            return count;
        }

        public int TheFirstSchemeId
        {
            get
            {
                // First user scheme in list order, or -1 when there is only the two built-ins or
                // no list.
                int res = -1;
                if (SchemeList != null && SchemeList.Count > 0)
                {
                    foreach (SchemeInfo item in SchemeList)
                    {
                        if (item.SchemeId != SchemeId4Tree && item.SchemeId != SchemeId4MonitorFolder)
                        {
                            res = item.SchemeId;
                            break;
                        }
                    }
                }

                return res;
            }
        }

        public List<SchemeInfo> SchemeTreeDataSource
        {
            get
            {
                // Returns null rather than an empty list when there is no user scheme.
                List<SchemeInfo> res = null;
                if (SchemeList != null && SchemeList.Count > 0)
                {
                    foreach (SchemeInfo item in SchemeList)
                    {
                        if (item.SchemeId != SchemeId4Tree && item.SchemeId != SchemeId4MonitorFolder)
                        {
                            if (null == res) res = new List<SchemeInfo>();
                            res.Add(item);
                        }
                    }
                }

                return res;
            }
        }

        public List<SchemeInfo> AddToSchemeDataSource
        {
            get
            {
                List<SchemeInfo> res = null;
                if (SchemeList != null && SchemeList.Count > 0)
                {
                    foreach (SchemeInfo item in SchemeList)
                    {
                        if (item.SchemeId != SchemeId4Tree && item.SchemeId != SchemeId4MonitorFolder)
                        {
                            if (null == res) res = new List<SchemeInfo>();
                            res.Add(item);
                        }
                    }
                }
                // Unlike SchemeTreeDataSource, the result is never null. It always ends with the
                // placeholder entry (id -1, PC).
                if (null == res) res = new List<SchemeInfo>();
                res.Add(new SchemeInfo(TempSchemeName, -1, true));

                return res;
            }
        }

        /// <summary>
        /// An unknown id is logged and treated as PC.
        /// </summary>
        /// <summary>
        /// 当前方案是否为PC方案
        /// </summary>
        public bool IsPcDevice()
        {
            return IsPcDevice(scheme);
        }

        public bool IsPcDevice(int schemeId)
        {
            // Starts from true so an unknown id falls back to PC after being logged.
            List<SchemeInfo> schemes = this.SchemeList;
            bool res = true;
            bool existScheme = false;
            if (schemes != null)
            {
                foreach (SchemeInfo info in schemes)
                {
                    if (info.SchemeId == schemeId)
                    {
                        res = info.IsPcDevice;
                        existScheme = true;
                        break;
                    }
                }
            }
            if (!existScheme)
            {
                CLLog.Error(string.Format("not exist schemeId:{0}", schemeId));
            }
            return res;
        }

        /// <summary>
        /// 各用户保存的方案名：用户名 → (方案编号 → 方案名)，of the current customer. An empty
        /// dictionary when nothing was saved or the settings cannot be read.
        /// </summary>
        public Dictionary<string, Dictionary<int, string>> GetUserSchemeConfiguration()
        {
            // Reads the current customer's rows. Each itemKey maps to a JSON object of id to name,
            // e.g. {"1":"方案1"} becomes {1: "方案1"}. A later row with the same key overwrites an
            // earlier one.
            Dictionary<string, Dictionary<int, string>> res = new Dictionary<string, Dictionary<int, string>>();
            AgSetting dao = null;
            try
            {
                dao = new AgSetting(Const.DB_AGSETTING, Const.DB_PASSWORD);
                SettingsInfo condition = new SettingsInfo();
                condition.Cid = UserInfoHelper.GetInstance().Account.UserCID;
                condition.ItemType = UserSchemeConfigurationType;
                DataTable dtb = dao.GetSettingInfo(condition);
                if (dtb != null)
                {
                    foreach (DataRow dr in dtb.Rows)
                    {
                        res[dr["itemKey"].ToString()] = JsonConvert.DeserializeObject<Dictionary<int, string>>(dr["itemValue"].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                // Any error, including bad JSON, is logged, and the rows parsed before it are
                // still returned.
                CLLog.Error(e.Message, e);
            }
            finally
            {
                if (dao != null) dao.Close();
            }
            return res;
        }

        /// <summary>
        /// 保存当前用户的方案名（账户树、监控文件夹除外），which replaces the names saved before.
        /// </summary>
        public bool SaveUserSchemeConfiguration()
        {
            // Returns false with no database access when no list is loaded.
            if (SchemeList == null) return false;
            Dictionary<int, string> dic = new Dictionary<int, string>();
            foreach (SchemeInfo item in SchemeList)
            {
                // If two entries share an id, the later name wins.
                if (item.CanModified) dic[item.SchemeId] = item.SchemeName;
            }
            bool res = false;
            AgSetting dao = null;
            try
            {
                dao = new AgSetting(Const.DB_AGSETTING, Const.DB_PASSWORD);
                SettingsInfo info = new SettingsInfo();
                info.Cid = UserInfoHelper.GetInstance().Account.UserCID;
                info.ItemType = UserSchemeConfigurationType;
                // The row key is the logged-in user's ID, so each user has one row that
                // SetSettingInfo overwrites.
                info.ItemKey = UserInfoHelper.GetInstance().Account.AuthHeader.UserID;
                info.ItemName = UserSchemeConfigurationType;
                info.ItemValue = JsonConvert.SerializeObject(dic);
                res = dao.SetSettingInfo(info);
            }
            catch (Exception e)
            {
                CLLog.Error(e.Message, e);
            }
            finally
            {
                if (dao != null) dao.Close();
            }
            return res;
        }

        /// <summary>
        /// Only drops the reference, without taking _lock. The next GetInstance reloads using the
        /// current Accid and IsBaiduUtil.
        /// </summary>
        public static void ClearAllDatas()
        {
            _instance = null;
        }

        #endregion method

        #region index

        public SchemeInfo this[int schemeId]
        {
            get
            {
                // Returns null for an unknown id, found by a linear scan.
                SchemeInfo res = null;
                foreach (SchemeInfo info in SchemeList)
                {
                    if (info.SchemeId == schemeId)
                    {
                        res = info;
                        break;
                    }
                }
                return res;
            }
        }
        #endregion index
    }
}
