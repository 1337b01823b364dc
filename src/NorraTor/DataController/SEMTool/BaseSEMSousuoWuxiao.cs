/*
 * Builds a table of keywords whose status marks them as invalid for search, read from a local
 * SQLite database for each selected account. For each account it loads plan names (AD1) and unit
 * names per plan (AD2), selects matching keywords from AD3, adds the account, plan and unit names,
 * and can keep only chosen plans; the per-account tables are then merged. It also builds a tree
 * table of plans under each active search account. The shared sqlite field is opened by the public
 * entry points, and the private helpers query through it, so they must only run while it is open.
 */
using NorraTor.Common;
using NorraTor.Entity;
using NorraTor.Function;
using SQLite;
using System;
using System.Collections.Generic;
using System.Data;

namespace NorraTor.DataController.SEMTool
{
    public class BaseSEMSousuoWuxiao
    {
        /// <summary>
        /// Returns null for an empty selection or when no account yields rows. Errors are logged,
        /// and whatever was merged before the error is returned.
        /// </summary>
        public DataTable GetSEMSousuoWuxiaoData(List<SelectedInfo> list, string statusTarget)
        {
            if (list == null || list.Count == 0) return null;

            DataTable retTable = null;

            try {
                sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);

                CLLog.Info("GetSEMSousuoWuxiaoData() -- Start");

                foreach (SelectedInfo item in list) {
                    // A null PlanIdList means every plan of the account is kept, and a list
                    // restricts the keywords to those plans.
                    int DataTyep = item.PlanIdList == null ? 0 : 1;

                    int selectedAccid = item.Accid;
                    string selectedAccName = item.AccName;

                    DataTable tempTable = null;
                    if (DataTyep == 0) {
                        tempTable = GetData(selectedAccid, selectedAccName, null, statusTarget);
                    } else if (DataTyep == 1) {
                        tempTable = GetData(selectedAccid, selectedAccName, item.PlanIdList, statusTarget);
                    }

                    if (tempTable == null) continue;

                    if (retTable == null) {
                        retTable = tempTable;
                    } else {
                        // Merge appends the other table's rows into the first account's table,
                        // matching columns by name.
                        retTable.Merge(tempTable);
                    }
                }

                CLLog.Debug("GetSEMSousuoWuxiaoData() -- End -- ");
            }
            catch (Exception ex) {
                CLLog.Error("GetSEMSousuoWuxiaoData() -- Error -- ", ex);
            }
            finally {
                sqlite.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }

            return retTable;
        }
        private DataTable GetData(int accid, string accName, List<long> src1List, string statusTarget)
        {
            // A negative account id yields no data.
            if (accid < 0) return null;

            Dictionary<long, string> planDic = GetPlanData(accid);
            // Units are kept only for plans found in planDic, so keywords that the unit map cannot
            // match stay without names.
            Dictionary<long, Dictionary<long, string>> unitDic = GetUnitData(accid, planDic);

            DataTable retTable = GetkeyWordData(accid, planDic, unitDic, accName, statusTarget, src1List);

            planDic.Clear();
            unitDic.Clear();

            return retTable;
        }
        private Dictionary<long, string> GetPlanData(int accid)
        {
            CLLog.Debug("GetPlanData() -- Start -- Accid ");

            Dictionary<long, string> ret_plan_dict = new Dictionary<long, string>();

            try {
                long src1 = -1;

                string tableName = GetDataTableName(accid, "AD1");
                string sql = string.Format("SELECT src1,des1 FROM {0}", tableName);

                DataTable ret_plan_table = sqlite.GetDataTable(sql);
                if (ret_plan_table != null) {
                    foreach (DataRow row in ret_plan_table.Rows) {
                        // When parsing fails, TryParse sets src1 to 0, so such rows share key 0.
                        // For a duplicate key, the first name read is kept.
                        long.TryParse(row["src1"].ToString(), out src1);
                        if (!ret_plan_dict.ContainsKey(src1)) {
                            ret_plan_dict.Add(src1, row["des1"].ToString());
                        }
                    }
                    ret_plan_table.Clear();
                }
            }
            catch (Exception ex) {
                CLLog.Error("GetPlanData() -- Accid -- " + accid, ex);
            }

            CLLog.Debug("GetPlanData() -- End -- ");

            return ret_plan_dict;
        }
        private Dictionary<long, Dictionary<long, string>> GetUnitData(int accid, Dictionary<long, string> planDic)
        {
            CLLog.Debug("GetUnitData() -- Start -- Accid ");

            Dictionary<long, Dictionary<long, string>> ret_unit_dict = new Dictionary<long, Dictionary<long, string>>();

            try {
                long src1 = -1;
                long src2 = -1;

                string tableName = GetDataTableName(accid, "AD2");
                string sql = string.Format("SELECT src1,src2,des2 FROM {0}", tableName);

                DataTable ret_plan_table = sqlite.GetDataTable(sql);
                if (ret_plan_table != null) {
                    foreach (DataRow row in ret_plan_table.Rows) {
                        long.TryParse(row["src1"].ToString(), out src1);
                        long.TryParse(row["src2"].ToString(), out src2);

                        // Units whose plan is not in planDic are dropped.
                        if (!planDic.ContainsKey(src1)) continue;

                        if (!ret_unit_dict.ContainsKey(src1)) {
                            ret_unit_dict.Add(src1, new Dictionary<long, string>());
                        }
                        if (ret_unit_dict.ContainsKey(src1)) {
                            if (!ret_unit_dict[src1].ContainsKey(src2)) {
                                ret_unit_dict[src1].Add(src2, row["des2"].ToString());
                            }
                        }
                    }
                    ret_plan_table.Clear();
                }
            }
            catch (Exception ex) {
                CLLog.Error("GetUnitData() -- Accid " + accid, ex);
            }

            CLLog.Debug("GetUnitData() -- End -- ");

            return ret_unit_dict;
        }
        private DataTable GetkeyWordData(int accid, Dictionary<long, string> planDic, Dictionary<long, Dictionary<long, string>> unitDic, string accName, string target, List<long> src1List)
        {
            // An account with no plans or no units contributes nothing, even when it has keywords.
            if (planDic == null || planDic.Count == 0 || unitDic == null || unitDic.Count == 0) return null;

            DataTable ret_plan_table = null;

            CLLog.Debug("GetkeyWordData() -- Start -- Accid ");

            try {
                string selStatus = string.Empty;
                // Target "0" adds computer-search-invalid, "1" adds mobile-search-invalid, and "2"
                // adds both, each on top of the general invalid and partly invalid statuses. Any
                // other value leaves selStatus empty.
                if (target == "0") {
                    selStatus = "(status = '搜索无效' or status = '部分无效' or status = '计算机搜索无效')";
                } else if (target == "1") {
                    selStatus = "(status = '搜索无效' or status = '部分无效' or status = '移动搜索无效')";
                } else if (target == "2") {
                    selStatus = "(status = '搜索无效' or status = '部分无效' or status = '计算机搜索无效' or status = '移动搜索无效')";
                }

                long src1 = -1;
                long src2 = -1;

                string tableName = GetDataTableName(accid, "AD3");
                string sql = string.Format("SELECT src1,src2,src3,des3,status FROM {0} WHERE {1}", tableName, selStatus);

                ret_plan_table = sqlite.GetDataTable(sql);
                if (ret_plan_table != null) {
                    // 添加字段
                    ret_plan_table.Columns.Add("accName");
                    ret_plan_table.Columns.Add("des1");
                    ret_plan_table.Columns.Add("des2");

                    // 填充和计划单元对应的信息
                    for (int i = ret_plan_table.Rows.Count - 1; i >= 0; i--) {
                        DataRow row = ret_plan_table.Rows[i];

                        // 增加户头名称
                        row["accName"] = accName;

                        long.TryParse(row["src1"].ToString(), out src1);
                        long.TryParse(row["src2"].ToString(), out src2);

                        // Rows whose plan or unit is not found are kept, with des1 and des2 left
                        // empty. Only a fully matched row outside src1List is removed. For
                        // example, with src1List {5}, a matched row with plan 7 is removed, while
                        // a row with plan 7 and an unknown unit stays.
                        bool blnkeep = true;
                        if (planDic.ContainsKey(src1)) {
                            if (unitDic.ContainsKey(src1)) {
                                if (unitDic[src1].ContainsKey(src2)) {
                                    row["des1"] = planDic[src1];
                                    row["des2"] = unitDic[src1][src2];

                                    if (src1List != null) {
                                        if (!src1List.Contains(src1)) blnkeep = false;
                                    }
                                }
                            }
                        }

                        if (!blnkeep) {
                            ret_plan_table.Rows.Remove(row);
                        }
                    }
                }
            }
            catch (Exception ex) {
                CLLog.Error("GetkeyWordData() -- Accid " + accid, ex);
            }

            CLLog.Debug("GetkeyWordData() -- End -- ");

            return ret_plan_table;
        }
        /// <summary>
        /// When the table config is split by account, it returns a name such as AD3_123 and first
        /// passes that name to CreateAGTable on the open connection. Otherwise the base name is
        /// returned.
        /// </summary>
        private string GetDataTableName(int accid, string baseName)
        {
            AGDataTable table = UserInfoHelper.GetInstance().Custom.DBConfig.GetAGTableConfig(Const.DB_AGDATA, baseName);

            if (table.BranchedByAccid) {
                string tableName = baseName + "_" + accid.ToString();

                UserInfoHelper.GetInstance().Custom.DBConfig.CreateAGTable(Const.DB_AGDATA, tableName, sqlite, table);

                return tableName;
            } else {
                return baseName;
            }
        }

        /// <summary>
        /// Returns null when the user has no account list, and an empty table when every account is
        /// skipped or has no plans.
        /// </summary>
        public DataTable GetTreeDataTable()
        {
            List<ZallaBexInfo> accountList = UserInfoHelper.GetInstance().Account.CurUserAccountInfo;
            if (accountList == null) return null;

            DataTable retTable = new DataTable();

            foreach (ZallaBexInfo accInfo in accountList) {
                // 过滤暂停户头
                if (accInfo.IsPaused) continue;

                // 过滤非搜索户头
                if (accInfo.SE != 1) continue;

                DataTable accTable = GetAccountDataTable(accInfo);
                if (accTable == null || accTable.Rows.Count == 0) continue;

                // Merging into the empty table also takes the schema of the first account's table.
                retTable.Merge(accTable);
            }

            return retTable;
        }
        private DataTable GetAccountDataTable(ZallaBexInfo accInfo)
        {
            if (accInfo == null) return null;

            DataTable accTable = GetPlanDataTable(accInfo.Accid);

            if (accTable == null || accTable.Rows.Count == 0) return null;

            // Adds the account itself as a root row: ParentId -1, Id set to the account id and Des
            // set to the account name. Plan rows have the account id as their ParentId.
            accTable.Rows.Add(new object[] { -1, accInfo.Accid, accInfo.Accname });

            return accTable;
        }
        private DataTable GetPlanDataTable(int accid)
        {
            DataTable ret_plan_table = null;
            try {
                sqlite = new SQLite.SQLite();
                sqlite.OpenDB(Const.DB_AGDATA, Const.DB_PASSWORD);

                string tableName = GetDataTableName(accid, "AD1");

                // The account id is selected as a constant ParentId column, which links every plan
                // row to its account's root row.
                string sql = string.Format("SELECT {0} as ParentId,src1 as Id,des1 as Des FROM {1}", accid, tableName);

                ret_plan_table = sqlite.GetDataTable(sql);
            }
            catch (Exception ex) {
                CLLog.Error("GetPlanDataTable() -- Accid -- " + accid, ex);
            }
            finally {
                sqlite.CloseDB(Const.DB_AGDATA, Const.DB_PASSWORD);
            }

            return ret_plan_table;
        }

        /// <summary>
        /// Replaced by a new connection object each time an entry point opens the database.
        /// </summary>
        private SQLite.SQLite sqlite = null;
    }

    /// <summary>
    /// One selected account, and optionally the plan ids to keep for it. When PlanIdList is null,
    /// all plans are kept.
    /// </summary>
    public class SelectedInfo
    {
        public int Accid { get; set; }
        public string AccName { get; set; }
        public List<long> PlanIdList { get; set; }
    }
}
