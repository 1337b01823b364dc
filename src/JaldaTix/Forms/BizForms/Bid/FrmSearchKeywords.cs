/*
 * A dialog for finding keywords in bulk. The user ticks accounts, plans and units in a check-box
 * tree, pastes keywords one per line into a memo, and picks one of four match modes. After the
 * form is shown, Init builds the tree on a worker thread from GetDatasource. On confirm,
 * TraverseNodes copies the ticked nodes into checkedDic, ReadExcel reads the unique lines,
 * GetMaxProgress sizes the progress bar, and Search runs on a second thread. Search scans each
 * ticked account's keyword rows, adds the matches with their cost figures to SearchResult, and
 * closes the form with OK; FormClosing cancels any close while isSearching is set.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AGBaseUtils.Utils;
using NorraTor.Function;
using TeltaLix;
using TeltaLix.Bid;
using TeltaLix.Interface;
using AGBidHelper.Entity;
using NorraTor.Common;
using NorraTor.DDL;
using NorraTor.Entity;
using NorraTor.Login;
using JaldaTix.Forms;
using GarraVia;
using GarraVia.Entity;
using BralaRio;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using SpreadsheetGear;

#endregion

namespace JaldaTix.Forms.BizForms.Bid
{
    public class FrmSearchKeywords : XtraForm
    {
        private string[] curKeywords = new string[] { "关键词" };
        private double[] curKeywords_width = new double[] { 50 };
        /// <summary>
        /// Set by Search for the life of the worker thread; FrmSearchKeywords_FormClosing cancels
        /// the close while it is true.
        /// </summary>
        private bool isSearching = false;
        /// <summary>
        /// Used by GetDatasource to load each account's unit table; Search makes its own controller
        /// instance.
        /// </summary>
        private AccountInfoController controller = null;
        /// <summary>
        /// Replaced with a fresh list at the start of every Search and filled from the worker
        /// thread; callers read it through SearchResult after the dialog returns OK.
        /// </summary>
        private List<AGEnterpriseKeywordInfo> keywordListResut = null;
        /// <summary>
        /// Nested map of account name, then plan name, then unit name (the unit name is both key
        /// and value), filled from tree display text by TraverseNodes. IsParentMatch needs all
        /// three levels present before a keyword row counts.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, string>>> checkedDic = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
        /// <summary>
        /// fromDate and endDate are passed by ref to GetLatestCostData in Search, so any change
        /// that call makes carries over to the next account.
        /// </summary>
        private DateTime fromDate;
        private DateTime endDate;



        public FrmSearchKeywords(DateTime fromDate, DateTime endDate)
        {
            InitializeComponent();
            this.fromDate = fromDate;
            this.endDate = endDate;
            controller = new AccountInfoController();
        }

        void Workbook_LostFocus(object sender, EventArgs e)
        {
            MessageBox.Show("lost");
        }

        /// <summary>
        /// Null until Search has run; afterwards it holds the rows matched by the latest search.
        /// </summary>
        public List<AGEnterpriseKeywordInfo> SearchResult
        {
            get { return keywordListResut; }
        }

        /// <summary>
        /// Sums the row counts of the "ad3_" table for each account with SE equal to 1 whose name
        /// is in checkedDic. Search advances the bar once per row it inspects. Example: two ticked
        /// accounts with 120 and 30 rows give a maximum of 150. On an exception it logs and returns
        /// what it had summed so far.
        /// </summary>
        private int GetMaxProgress(int keywordCount)
        {
            int result = 0;
            try
            {
                BidStrategyController controller = new BidStrategyController();
                List<ZallaBexInfo> accountList = BaseGlobalData.GetInstance().AccountList;
                foreach (ZallaBexInfo accountInfo in accountList)
                {
                    if (accountInfo.SE == 1)
                    {
                        if (!checkedDic.ContainsKey(accountInfo.Accname))
                        {
                            continue;
                        }
                        // Only positive counts are added, so a zero or negative result from
                        // GetTableRowCnt leaves the total unchanged.
                        int count = controller.GetTableRowCnt(string.Format("ad3_{0}", accountInfo.Accid));
                        if (count > 0)
                            result += count;
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return result;
        }

        /// <summary>
        /// The order matters: TraverseNodes must fill checkedDic before GetMaxProgress and Search
        /// read it. Both reading the tree and reading the memo happen here on the UI thread. The
        /// thread then receives the keyword list as its parameter.
        /// </summary>
        private void btn_confirm_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            TraverseNodes(tl_bidRegion.Nodes);
            List<string> keywordList = ReadExcel();
            progressBarControl1.Properties.Maximum = GetMaxProgress(keywordList.Count);
            progressBarControl1.EditValue = 0;
            Cursor.Current = Cursors.Default;
            Thread thread = new Thread(new ParameterizedThreadStart(Search));
            thread.Start(keywordList);
        }

        /// <summary>
        /// For option 1 (contains) or 3 (equals), one matching keyword is enough and the loop stops
        /// early. For option 2 (not contains) or 4 (not equals), every keyword must pass. Example:
        /// source "red shoes", keywords "shoe" and "hat". Option 1 gives true. Option 2 passes only
        /// "hat", so the count is 1 against 2 and the result is false. Any other option gives
        /// false.
        /// </summary>
        private bool IsKeywordListMatch(string source, List<string> keywordList, int option)
        {
            bool isMatch = false;

            //判断每一个选择的关键词是否在source里有匹配的情况
            int intersectCount = 0;
            foreach (string kw in keywordList)
            {
                if (IsKeywordMatch(source, kw, option))
                {
                    intersectCount++;
                    isMatch = true;
                    //如果是包含或等于， 那其实只要匹配一个， 就是匹配
                    if (option == 1 /*选项 包含 */
                        || option == 3 /*选项 等于 */)
                    {
                        break;
                    }  
                }
            }
            //看有多少个匹配的， 如果是不包含或不等于， 那必需是所有的才行
            if (option == 2 /*选项 不包含 */
                || option == 4 /*选项 不等于 */)
            {
                if (intersectCount == keywordList.Count)
                    isMatch = true;
                else
                    isMatch = false;
            }

            return isMatch;
        }

        /// <summary>
        /// Runs on a worker thread started by btn_confirm_Click, so every touch of a control goes
        /// through Invoke. It returns the matching rows in SearchResult and, on success, ends by
        /// setting DialogResult.
        /// </summary>
        private void Search(object param)
        {
            isSearching = true;
            this.keywordListResut = new List<AGEnterpriseKeywordInfo>();
            try
            {
                 // Marshalled to the UI thread; EnableControls disables the option box, the
                 // confirm button and the clear link.
                 Invoke((MethodInvoker)delegate { EnableControls(false); });
                List<string> keywordList = param as List<string>;
                List<ZallaBexInfo> accountList = BaseGlobalData.GetInstance().AccountList;
                AccountInfoController controller = new AccountInfoController();
                int searchOption = GetSearchOption();
                int matchCount = 0;/// 总匹配数
                foreach (ZallaBexInfo accountInfo in accountList)
                {
                    string accName = accountInfo.Accname;
                    if (accountInfo.SE == 1)
                    {
                        if (!checkedDic.ContainsKey(accName))
                        {
                            continue;
                        }
                        // The download helper is chosen by the account's SE value; when
                        // GetLatestCostData returns true, KeywordCostData_PC holds the per-keyword
                        // cost rows.
                        ICostDataDownload costDataUtil = AppCommonSettingsHelper.GetInstance().GetCostDataUtil(accountInfo.SE);
                        costDataUtil.AccountInfo = accountInfo;
                        bool isCostGeted = costDataUtil.GetLatestCostData(ref fromDate, ref endDate);
                        DataTable costTable = null;
                        if (isCostGeted)
                        {
                            costTable = costDataUtil.KeywordCostData_PC;
                            // The key on src1, src2 and src3 lets GetKeywordInfo find a keyword's
                            // cost row by plan, unit and keyword id with Rows.Find.
                            costTable.PrimaryKey = new System.Data.DataColumn[] { costTable.Columns["src1"], costTable.Columns["src2"], costTable.Columns["src3"] };
                        }
                        bool existDuplicate = false;
                        // When existDuplicate is set, the user gets an error message, but
                        // execution goes on to scan this account's rows below.
                        DataTable keyworTable=controller.GetCustomKeywordTable(accountInfo.Accid, out existDuplicate);
                        if (existDuplicate)
                        {
                            Invoke((MethodInvoker)delegate
                            {
                                string msg=string.Format("您查找的{0}账户文件中含有重复关键词，请先将账户内关键词去重后重新执行查找关键词",accName) ;                               
                                XtraMessageBox.Show(this, msg, "出错", MessageBoxButtons.OK,MessageBoxIcon.Error);
                            });
                        }
                        // A null table or an empty keyword list skips the account entirely, with
                        // no progress steps for it.
                        if (keyworTable != null && keywordList.Count > 0)
                        {
                            foreach (DataRow dr in keyworTable.Rows)
                            {
                                string plan = dr["des1"].ToString();
                                string unit = dr["des2"].ToString();
                                string kw = dr["des3"].ToString();
                                /// 只有复选框选中， 才能进行下面分析
                                if (IsParentMatch(accName, plan, unit) && IsKeywordListMatch(kw, keywordList, searchOption))
                                {
                                    keywordListResut.Add(GetKeywordInfo(accountInfo, dr, costTable));
                                    matchCount++;
                                }
                                // The bar moves once for every row examined, matched or not, and
                                // the update goes through Invoke because this runs on the worker
                                // thread.
                                Invoke((MethodInvoker)delegate
                                {
                                    progressBarControl1.EditValue = (int)progressBarControl1.EditValue + 1;
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the error is logged and shown, and isSearching is cleared so the form
                // can close. The return skips setting DialogResult, so the dialog stays open; rows
                // already added remain in keywordListResut. The finally block still re-enables the
                // controls.
                CLLog.Error(ex.Message, ex);
                isSearching = false;
                Invoke((MethodInvoker)delegate
                {
                    XtraMessageBox.Show(this, ex.Message, "出错", MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
                return;
            }
            finally
            {
                Invoke((MethodInvoker)delegate { EnableControls(true); });
            }
            // isSearching is cleared before DialogResult is set, because setting DialogResult
            // closes the form and the FormClosing handler would otherwise cancel the close.
            isSearching = false;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Maps one keyword row into an AGEnterpriseKeywordInfo. PriceRatio is 0 when null.
        /// UnitPriceRatio falls back to PriceRatio when it is null or 0; for example, priceRatio
        /// 1.2 with unitPriceRatio 0 gives 1.2 for both. Price falls back to maxPrice when price is
        /// null.
        /// </summary>
        private AGEnterpriseKeywordInfo GetKeywordInfo(ZallaBexInfo accInfo, DataRow dr, DataTable costTable)
        {
            AGEnterpriseKeywordInfo result = new AGEnterpriseKeywordInfo();
            result.PlanId = Convert.ToInt64(dr["src1"]);
            result.UnitId = Convert.ToInt64(dr["src2"]);
            result.KeywordId = Convert.ToInt64(dr["src3"]);
            result.PlanName = Convert.ToString(dr["des1"]);
            result.UnitName = Convert.ToString(dr["des2"]);
            result.KeywordName = Convert.ToString(dr["des3"]);
            result.MatchType = Convert.ToString(dr["matchType"]);
            result.Pause = Convert.ToInt32(dr["pause"]);
            result.Status = Convert.ToString(dr["status"]);
            result.Quality = Convert.ToInt32(dr["quality"]);
            result.MobileQuality = Convert.ToInt32(dr["mobilequality"]);
            result.AccName = accInfo.Accname;
            result.PriceRatio = !dr.IsNull("priceRatio") ? Convert.ToDouble(dr["priceRatio"]) : 0;
            if (dr.IsNull("unitPriceRatio"))
                result.UnitPriceRatio = result.PriceRatio;
            else
            {
                result.UnitPriceRatio = Convert.ToDouble(dr["unitPriceRatio"]);
                if (result.UnitPriceRatio == 0)
                    result.UnitPriceRatio = result.PriceRatio;
            }
            if (!dr.IsNull("price"))
                result.Price = Convert.ToDouble(dr["price"]);
            else
                result.Price = Convert.ToDouble(dr["maxPrice"]);
            result.UnitPause = Convert.ToString(dr["pause2"]);
            result.PlanPause = Convert.ToString(dr["pause1"]);
            // Traffic figures are filled only when cost data was downloaded and a row with the
            // same three ids exists; otherwise they keep their defaults.
            if (costTable != null)
            {
                DataRow drCost = costTable.Rows.Find(new object[] { result.PlanId, result.UnitId, result.KeywordId });
                if (drCost != null)
                {
                    long clickCount = 0;
                    long impressionCount = 0;
                    double costValue = 0;
                    double ctrValue = 0;
                    double cpcValue = 0;
                    double averRankValue = 0;
                    // TryParse leaves 0 in the out value for any text it cannot parse, so bad
                    // cells become zeros instead of throwing.
                    long.TryParse(drCost["click"].ToString(), out clickCount);
                    long.TryParse(drCost["impression"].ToString(), out impressionCount);
                    // CTR is clicks divided by impressions, e.g. 5 clicks over 200 impressions
                    // gives 0.025; with no impressions it is 0, which avoids dividing by zero.
                    ctrValue = impressionCount > 0 ? Convert.ToDouble(clickCount) / Convert.ToDouble(impressionCount) : 0;
                    double.TryParse(drCost["cpc"].ToString(), out cpcValue);
                    double.TryParse(drCost["cost"].ToString(), out costValue);
                    double.TryParse(drCost["position"].ToString(), out averRankValue);
                    result.Clicks = clickCount;
                    result.Views = impressionCount;
                    result.Cost = costValue;
                    result.CTR = ctrValue;
                    result.CPC = cpcValue;
                    result.AverageRank = averRankValue;
                }
            }
            return result;
        }

        /// <summary>
        /// Compares one keyword with the source text; string.Contains and == are ordinal and
        /// case-sensitive. An unknown option is logged and yields false.
        /// </summary>
        private bool IsKeywordMatch(string source, string searchword, int option)
        {
            bool result = false;
            if (option == 1 /*选项 包含 */)
            {
                if (source.Contains(searchword))
                    result = true;
            }
            else if (option == 2 /*选项 不包含 */)
            {
                if (!source.Contains(searchword))
                    result = true;
            }
            else if (option == 3 /*选项 等于 */)
            {
                if (source == searchword)
                    result = true;
            }
            else if (option == 4 /*选项 不等于 */)
            {
                if (source != searchword)
                    result = true;
            }
            else
            {
                CLLog.Error("option=" + option);
            }
            return result;
        }

        /// <summary>
        /// Applies the same four modes as a DataTable.Select filter on the des3 column. Single
        /// quotes are doubled so a keyword such as O'Neil stays inside the string literal. An
        /// unknown option is logged and returns null.
        /// </summary>
        private DataRow[] SelectFromTable(DataTable dt, string keyword, int option)
        {
            DataRow[] result = null;
            keyword = keyword == null ? null : keyword.Replace("'", "''");
            if (option == 1)
            {
                result = dt.Select(string.Format("des3 like '%{0}%'", keyword));
            }
            else if (option == 2)
            {
                result = dt.Select(string.Format("des3 not like '%{0}%'", keyword));
            }
            else if (option == 3)
            {
                result = dt.Select(string.Format("des3 = '{0}'", keyword));
            }
            else if (option == 4)
            {
                result = dt.Select(string.Format("des3 <> '{0}'", keyword));
            }
            else
            {
                CLLog.Error("option=" + option);
            }
            return result;
        }

        /// <summary>
        /// The combo items carry the values 1 to 4, set in InitializeComponent, with 1 as the
        /// starting value.
        /// </summary>
        private int GetSearchOption()
        {
            return (int)cmb_searchoption.Value;
        }

        /// <summary>
        /// Reads the memo text, not a workbook. Split treats CR and LF as separate separators and
        /// drops empty entries, so CRLF line breaks leave no blank items. Duplicates are dropped
        /// and first-seen order is kept, but nothing is trimmed, so "abc " and "abc" both stay.
        /// Example: "a\r\nb\r\na" gives a and b. On an exception the lines read so far are
        /// returned.
        /// </summary>
        private List<string> ReadExcel()
        {
            List<string> result = new List<string>();
            try
            {
                string memoText = memoEdit.Text;
                Dictionary<string, string> tmpDic = new Dictionary<string, string>();
                if (!string.IsNullOrEmpty(memoText))
                {
                    string[] arr = memoText.Split("\r\n".ToCharArray(),
                                              StringSplitOptions.RemoveEmptyEntries);
                    if (arr != null)
                    {
                        foreach (string item in arr)
                        {
                            //看是否为空
                            if (string.IsNullOrEmpty(item))
                                continue;
                            //看看有没有存在， 如果存在， 就不再添加了
                            if (tmpDic.ContainsKey(item))
                                continue;
                            tmpDic.Add(item, item);
                            result.Add(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return result;
        }

        /// <summary>
        /// Returns true for a null row, or when each of the first colCount cells has a null value
        /// or only whitespace text; a colCount of 0 also returns true.
        /// </summary>
        private bool isNullOrEmptyRow(IRange row, int colCount)
        {
            if (row == null)
                return true;
            else
            {
                int nullOrEmptyColCnt = 0;
                for (int i = 0; i < colCount; i++)
                {
                    if (row[0, i].Value == null || row[0, i].Text.Trim().Length == 0)
                    {
                        nullOrEmptyColCnt++;
                    }
                }

                if (nullOrEmptyColCnt == colCount)
                    return true;
                else
                    return false;
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            memoEdit.Text = string.Empty;
        }

        /// <summary>
        /// Unlike IsControlsEnable, this leaves memoEdit alone and also switches the confirm button
        /// between its normal and disabled styles.
        /// </summary>
        private void EnableControls(bool enable)
        {
            cmb_searchoption.Enabled = enable;
            btn_confirm.Enabled = enable;
            linkLabel1.Enabled = enable;
            if (enable)
                CommonFunc.GetInstance().ChangeButtonStyle(btn_confirm, true);
            else
                CommonFunc.GetInstance().ChangeButtonDisableStyle(btn_confirm);
        }

        private void FrmSearchKeywords_Load(object sender, EventArgs e)
        {
        }

        private void FrmSearchKeywords_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isSearching)
                e.Cancel = true;
        }

        private void labelControl6_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds one flat pid/id/des table for the tree from every account with SE equal to 1. The
        /// first account's unit table becomes the result itself, and later tables are copied into
        /// it row by row. A table that has rows gets an extra root row with pid -1, the account id
        /// and the account name. The result is null when there are no accounts or none with SE 1.
        /// </summary>
        private DataTable GetDatasource()
        {
            List<ZallaBexInfo> accounts = BaseGlobalData.GetInstance().AccountList;
            DataTable result = null;
            if (accounts != null)
            {
                foreach (ZallaBexInfo info in accounts)
                {
                    if (info.SE != 1)
                        continue;
                    if (result == null)
                    {
                        result = controller.GetCustomUnitTable(info.Accid);
                        if (result.Rows.Count > 0)
                        {
                            DataRow emptyRow = result.NewRow();
                            emptyRow["pid"] = -1;
                            emptyRow["id"] = info.Accid;
                            emptyRow["des"] = info.Accname;
                            result.Rows.Add(emptyRow);
                        }
                    }
                    else
                    {
                        DataTable tempTable = controller.GetCustomUnitTable(info.Accid);
                        if (tempTable.Rows.Count > 0)
                        {
                            DataRow emptyRow = tempTable.NewRow();
                            emptyRow["pid"] = -1;
                            emptyRow["id"] = info.Accid;
                            emptyRow["des"] = info.Accname;
                            tempTable.Rows.Add(emptyRow);
                        }
                        foreach (DataRow dr in tempTable.Rows)
                        {
                            DataRow newDr = result.NewRow();
                            newDr["pid"] = dr["pid"];
                            newDr["id"] = dr["id"];
                            newDr["des"] = dr["des"];
                            result.Rows.Add(newDr);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Write-only switch used by Init; it covers the memo as well, but does not restyle the
        /// button.
        /// </summary>
        bool IsControlsEnable
        {
            set
            {
                cmb_searchoption.Enabled = value;
                memoEdit.Enabled = value;
                linkLabel1.Enabled = value;
                btn_confirm.Enabled = value;
            }
        }

        /// <summary>
        /// Runs on the thread started in FrmSearchKeywords_Shown. Loading the data happens off the
        /// UI thread, and every control change goes through Invoke. After binding, each root node
        /// is checked, and the tree's recursive checking option passes the tick down to plans and
        /// units.
        /// </summary>
        private void Init()
        {
            this.Invoke((MethodInvoker)delegate
            {
                this.Cursor = Cursors.WaitCursor;
                IsControlsEnable = false;
            });
            DataTable source = GetDatasource();
            this.Invoke((MethodInvoker)delegate
            {
                this.tl_bidRegion.DataSource = source;
                IsControlsEnable = true;
                foreach (TreeListNode node in this.tl_bidRegion.Nodes)
                {
                    node.CheckAll();
                }
                this.Cursor = Cursors.Default;
            });
        }

        private void FrmSearchKeywords_Shown(object sender, EventArgs e)
        {
            new Thread(Init).Start();
        }

        /// <summary>
        /// Walks the tree by level: 0 is an account, 1 a plan, 2 a unit, each keyed by its "des"
        /// display text. Children are visited only when their parent is checked or partly checked,
        /// so the parent's dictionary entry already exists when the child indexes it. Units are
        /// added only when fully checked. Because keys are names, plans with the same name under
        /// one account share one entry.
        /// </summary>
        private void TraverseNodes(TreeListNodes nodes)
        {
            if (nodes == null)
                return;
            foreach (TreeListNode curNode in nodes)
            {
                bool isChecked = curNode.CheckState == CheckState.Checked;
                bool isIndeterminate = curNode.CheckState == CheckState.Indeterminate;
                int level = curNode.Level;
                string curNodeDesValue = curNode.GetDisplayText("des");            
                if (level == 0) /// 账户节点
                {
                    if (isChecked || isIndeterminate)
                    {
                        if (!checkedDic.ContainsKey(curNodeDesValue))
                            checkedDic.Add(curNodeDesValue,
                                           new Dictionary<string, Dictionary<string, string>>());
                        TraverseNodes(curNode.Nodes);
                    }
                }
                else if (level == 1)/// 计划节点
                {
                    string parentDesValue = curNode.ParentNode.GetDisplayText("des");
                    if (isChecked || isIndeterminate)
                    {
                        if (!checkedDic[parentDesValue].ContainsKey(curNodeDesValue))
                        {
                            checkedDic[parentDesValue].Add(curNodeDesValue,
                                                           new Dictionary<string, string>());
                        }
                        TraverseNodes(curNode.Nodes);
                    }
                }
                else if (level == 2)/// 单元节点
                {
                    string parentDesValue = curNode.ParentNode.GetDisplayText("des");
                    string parentParentDesValue = curNode.ParentNode.ParentNode.GetDisplayText("des");
                    if (!checkedDic[parentParentDesValue][parentDesValue].ContainsKey(curNodeDesValue) && isChecked)
                    {
                        checkedDic[parentParentDesValue][parentDesValue].Add(curNodeDesValue, curNodeDesValue);
                    }
                }
            }
        }

        /// <summary>
        /// True only when the account, the plan under it and the unit under that plan all appear in
        /// checkedDic.
        /// </summary>
        private bool IsParentMatch(string accname, string plan, string unit)
        {
            bool isMatch = false;
            if (checkedDic.ContainsKey(accname) && checkedDic[accname].ContainsKey(plan) && checkedDic[accname][plan].ContainsKey(unit))
            {
                isMatch = true;
            }
            return isMatch;
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ImageComboBoxEdit cmb_searchoption;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SimpleButton btn_confirm;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.MemoEdit memoEdit;
        private DevExpress.XtraTreeList.TreeList tl_bidRegion;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The combo captions are tied here to the values 1 to 4 that IsKeywordMatch and
        /// SelectFromTable test. The tree's KeyFieldName id and ParentFieldName pid consume the
        /// columns built by GetDatasource, and the click, Shown and FormClosing handlers are wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.cmb_searchoption = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.btn_confirm = new DevExpress.XtraEditors.SimpleButton();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.memoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.tl_bidRegion = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.cmb_searchoption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tl_bidRegion)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(12, 41);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(98, 20);
            this.labelControl2.TabIndex = 41;
            this.labelControl2.Text = "选择查找方式：";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelControl3.Location = new System.Drawing.Point(12, 13);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(70, 20);
            this.labelControl3.TabIndex = 42;
            this.labelControl3.Text = "查找内容：";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.Location = new System.Drawing.Point(116, 13);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(70, 20);
            this.labelControl4.TabIndex = 43;
            this.labelControl4.Text = "关键词名称";
            // 
            // cmb_searchoption
            // 
            this.cmb_searchoption.EditValue = 1;
            this.cmb_searchoption.Location = new System.Drawing.Point(116, 38);
            this.cmb_searchoption.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmb_searchoption.Name = "cmb_searchoption";
            this.cmb_searchoption.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cmb_searchoption.Properties.Appearance.Options.UseFont = true;
            this.cmb_searchoption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmb_searchoption.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("包含", 1, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("不包含", 2, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("等于", 3, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("不等于", 4, -1)});
            this.cmb_searchoption.Size = new System.Drawing.Size(79, 26);
            this.cmb_searchoption.TabIndex = 44;
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarControl1.Location = new System.Drawing.Point(-1, 361);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(589, 10);
            this.progressBarControl1.TabIndex = 51;
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.labelControl5.Location = new System.Drawing.Point(-2, 377);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(589, 1);
            this.labelControl5.TabIndex = 50;
            // 
            // btn_confirm
            // 
            this.btn_confirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_confirm.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(120)))), ((int)(((byte)(198)))));
            this.btn_confirm.Appearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(89)))), ((int)(((byte)(151)))));
            this.btn_confirm.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btn_confirm.Appearance.ForeColor = System.Drawing.Color.White;
            this.btn_confirm.Appearance.Options.UseBackColor = true;
            this.btn_confirm.Appearance.Options.UseBorderColor = true;
            this.btn_confirm.Appearance.Options.UseFont = true;
            this.btn_confirm.Appearance.Options.UseForeColor = true;
            this.btn_confirm.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btn_confirm.Location = new System.Drawing.Point(502, 394);
            this.btn_confirm.Name = "btn_confirm";
            this.btn_confirm.Size = new System.Drawing.Size(75, 25);
            this.btn_confirm.TabIndex = 52;
            this.btn_confirm.Text = "确定";
            this.btn_confirm.Click += new System.EventHandler(this.btn_confirm_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabel1.Location = new System.Drawing.Point(545, 337);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(32, 17);
            this.linkLabel1.TabIndex = 53;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "清空";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.Location = new System.Drawing.Point(2, 337);
            this.labelControl6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(384, 20);
            this.labelControl6.TabIndex = 54;
            this.labelControl6.Text = "请输入关键词信息（每行一个），您也可直接从Excel复制粘贴";
            this.labelControl6.Click += new System.EventHandler(this.labelControl6_Click);
            // 
            // memoEdit
            // 
            this.memoEdit.Location = new System.Drawing.Point(283, 14);
            this.memoEdit.Name = "memoEdit";
            this.memoEdit.Size = new System.Drawing.Size(291, 316);
            this.memoEdit.TabIndex = 55;
            // 
            // tl_bidRegion
            // 
            this.tl_bidRegion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tl_bidRegion.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3});
            this.tl_bidRegion.KeyFieldName = "id";
            this.tl_bidRegion.Location = new System.Drawing.Point(12, 68);
            this.tl_bidRegion.Name = "tl_bidRegion";
            this.tl_bidRegion.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.tl_bidRegion.OptionsBehavior.Editable = false;
            this.tl_bidRegion.OptionsView.ShowCheckBoxes = true;
            this.tl_bidRegion.OptionsView.ShowColumns = false;
            this.tl_bidRegion.OptionsView.ShowFocusedFrame = false;
            this.tl_bidRegion.OptionsView.ShowHorzLines = false;
            this.tl_bidRegion.OptionsView.ShowIndicator = false;
            this.tl_bidRegion.OptionsView.ShowVertLines = false;
            this.tl_bidRegion.ParentFieldName = "pid";
            this.tl_bidRegion.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowForFocusedRow;
            this.tl_bidRegion.Size = new System.Drawing.Size(230, 262);
            this.tl_bidRegion.TabIndex = 56;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "treeListColumn1";
            this.treeListColumn1.FieldName = "des";
            this.treeListColumn1.MinWidth = 32;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "treeListColumn2";
            this.treeListColumn2.FieldName = "id";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "treeListColumn3";
            this.treeListColumn3.FieldName = "pid";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Integer;
            // 
            // FrmSearchKeywords
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(589, 431);
            this.Controls.Add(this.tl_bidRegion);
            this.Controls.Add(this.memoEdit);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.btn_confirm);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.cmb_searchoption);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSearchKeywords";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "批量查找关键词";
            this.Load += new System.EventHandler(this.FrmSearchKeywords_Load);
            this.Shown += new System.EventHandler(this.FrmSearchKeywords_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSearchKeywords_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.cmb_searchoption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tl_bidRegion)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
