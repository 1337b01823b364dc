/*
 * Lets the user pick units from a two-level checkbox tree (top-level nodes with child units,
 * linked through the id and pid columns) and rewrites the destination URLs of their keywords or
 * sublinks into tracking URLs. When the form is shown, a separate thread loads the unit table and
 * creates the TrackingURLController, then binds and pre-checks the tree. The start button collects
 * the checked nodes, switches to the second tab and runs Refresh on a background thread. Refresh
 * reads rows for each checked top-level node through CustomDao, maps them to entities and sends
 * them in batches of 500 through a CallAPI overload, which updates the counter labels and the
 * progress bar. The Set helpers move each control change from a worker thread onto the UI thread
 * with Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;
using TeltaLix;
using AGBaseDao.Utils;
using System.Threading;
using TeltaLix.Editor;
using NorraTor.Function;
using SEAPICommons.common.Entity.baiduV3;
using SEAPICommons.common.Entity;
using SEAPICommons.common;
using AGBaseEntity.Entity;
using AGBaseEntity;
using NorraTor.RENTETIX;

namespace JaldaTix.Forms.BizForms.Account
{
    public partial class Frm360Tracking : Form
    {
        /// <summary>
        /// Chooses between the keyword and sublink pipelines in Refresh; the constructor also uses
        /// it to relabel the counters for sublinks.
        /// </summary>
        TrackType type = TrackType.Keyword;
        /// <summary>
        /// Refresh sets this to true as soon as it starts, so it records that a run began, not that
        /// it succeeded.
        /// </summary>
        bool isRefreshed = false;
        /// <summary>
        /// True while Refresh runs on the worker thread; FormClosing reads it to decide whether to
        /// ask before closing.
        /// </summary>
        bool isRefreshing = false;
        /// <summary>
        /// Kept so that FormClosing can abort the running batch work.
        /// </summary>
        Thread workThread = null;
        /// <summary>
        /// Assigned in InitOnShow on the loading thread; both CallAPI overloads call it, so it must
        /// exist before any batch is sent.
        /// </summary>
        TrackingURLController trackingController = null;

        /// <summary>
        /// The designer captions describe keywords; only TrackType.Sublink swaps the four counter
        /// captions, and every other type keeps the designer text.
        /// </summary>
        public Frm360Tracking(TrackType type)
        {
            InitializeComponent();
            this.type = type;
            if (this.type == TrackType.Sublink)
            {
                lcount1.Text = "本次操作子链总数：";
                lcount2.Text = "跳过已设置追踪的子链：";
                lcount3.Text = "更新成功的子链：";
                lcount4.Text = "更新失败的子链：";
            }
        }

        /// <summary>
        /// Reports the flag that Refresh sets when it starts.
        /// </summary>
        public bool IsRefreshed
        {
            get { return isRefreshed; }
            set { isRefreshed = true; }
        }

        /// <summary>
        /// Walks only the root nodes and their direct children. A root node is included when it is
        /// fully or partly checked, and its list holds only its checked children, for example a
        /// partly checked root 7 whose child 71 is checked and child 72 is not gives {7: [node
        /// 71]}. A checked root with no checked child gets an empty list, which the GetTrack
        /// methods log and skip. A repeated root id would make Dictionary.Add throw.
        /// </summary>
        private Dictionary<long, List<TreeListNode>> GetCheckedNodes()
        {
            var dic = new Dictionary<long, List<TreeListNode>>();
            foreach (TreeListNode node in treeList1.Nodes)
            {
                if (node.CheckState != CheckState.Unchecked)
                {
                    var src1_value = node.GetValue("id");
                    long src1 = Convert.ToInt64(src1_value);
                    dic.Add(src1, new List<TreeListNode>());
                    foreach (TreeListNode sNode in node.Nodes)
                    {
                        if (sNode.Checked)
                        {
                            dic[src1].Add(sNode);
                        }
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// Flattens the ids of every checked child under a checked or partly checked root into one
        /// list, in tree order.
        /// </summary>
        private List<long> GetCheckedUnitNode()
        {
            var unitIdList = new List<long>();
            foreach (TreeListNode node in treeList1.Nodes)
            {
                if (node.CheckState != CheckState.Unchecked)
                {
                    foreach (TreeListNode sNode in node.Nodes)
                    {
                        if (sNode.Checked)
                        {
                            var src2_value = sNode.GetValue("id");
                            unitIdList.Add(Convert.ToInt64(src2_value));
                        }
                    }
                }
            }
            return unitIdList;
        }

        /// <summary>
        /// With nothing checked, the form shows a message and stays on the selection tab. The tab
        /// switch happens before the thread starts, so the progress page is visible while the work
        /// runs. The checked-node dictionary is handed to Refresh as the thread argument.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            var nodes = GetCheckedNodes();
            if (nodes.Keys.Count == 0)
            {
                XtraMessageBox.Show("请选则要操作的推广组！", "提示", MessageBoxButtons.OK);
                return;
            }

            xtraTabControl1.SelectedTabPage = tab2;

            // The thread is marked as a background thread, so it does not keep the process alive
            // once the UI closes.
            workThread = new Thread(new ParameterizedThreadStart(Refresh));
            workThread.IsBackground = true;
            workThread.Start(nodes);
        }

        /// <summary>
        /// Writes the number followed by the unit suffix. The CallAPI overloads parse these labels
        /// back by trimming that suffix, so any change to this format must also be made there.
        /// </summary>
        private void SetCount(LabelControl lc, int number)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = () => SetCount(lc, number);
                this.Invoke(method);
            }
            else
            {
                lc.Text = number.ToString() + "个";
            }
        }

        /// <summary>
        /// Runs on workThread and receives the dictionary built by GetCheckedNodes. It sets the
        /// total label and the progress maximum before batching, so each batch moves the bar by its
        /// share of the total. Only a run that ends without an exception changes the caption of
        /// simpleButton2 and shows the record button and the note label. After an exception these
        /// stay as they were, and the error is logged.
        /// </summary>
        private void Refresh(Object o)
        {
            isRefreshing = true;
            isRefreshed = true;
            try
            {
                isRefreshed = true;
                Dictionary<long, List<TreeListNode>> dic = o as Dictionary<long, List<TreeListNode>>;
                int total = 0;
                if (type == TrackType.Keyword)
                {
                    List<SMB_SEKeyword> kList = GetTrackKeywords(dic);
                    total = kList.Count;
                    SetCount(lc_total, total);
                    SetProgressMax(total);
                    UpdateKeywordUrl(kList);
                }
                else
                {
                    List<SMB_SubLinkInfo> kList = GetTrackSublinks(dic);
                    total = kList.Count;
                    SetCount(lc_total, total);
                    SetProgressMax(total);
                    UpdateSublinkUrl(kList);
                }
                // After this caption change, simpleButton2_Click sets DialogResult.OK instead of
                // just closing the form.
                SetButtonText(simpleButton2, "关闭");
                SetButtonVisible(simpleButton3, true);
                SetLabelVisible(labelControl9, true);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            // Cleared after either outcome, so a later close no longer asks for confirmation.
            isRefreshing = false;
        }

        /// <summary>
        /// This helper and the two that follow call themselves again through Invoke when they run
        /// off the UI thread. Invoke is synchronous, so the worker waits until the control has been
        /// updated.
        /// </summary>
        private void SetLabelVisible(LabelControl lc, bool visible)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = () => SetLabelVisible(lc, visible);
                this.Invoke(method);
            }
            else
            {
                lc.Visible = visible;
            }
        }

        private void SetButtonVisible(SimpleButton sb, bool visible)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = () => SetButtonVisible(sb, visible);
                this.Invoke(method);
            }
            else
            {
                sb.Visible = visible;
            }
        }

        private void SetButtonText(SimpleButton sb, string text)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = () => SetButtonText(sb, text);
                this.Invoke(method);
            }
            else
            {
                sb.Text = text;
            }
        }

        /// <summary>
        /// Sends keywords in batches of 500, and a last partial batch carries the remainder. For
        /// example, 1203 keywords go out as 500, 500 and 203. The progress bar advances by the full
        /// batch size, including keywords that CallAPI skips, so it reaches the total set in
        /// Refresh.
        /// </summary>
        private void UpdateKeywordUrl(List<SMB_SEKeyword> keywords)
        {
            int max = 500;
            List<SMB_SEKeyword> updateList = new List<SMB_SEKeyword>();
            foreach (var keyword in keywords)
            {
                updateList.Add(keyword);
                if (updateList.Count == max)
                {
                    CallAPI(updateList);
                    AddProgressValue(updateList.Count);
                    // The list is reused for the next batch; CallAPI has already copied the items
                    // it sends into its own list.
                    updateList.Clear();
                }
            }
            if (updateList.Count > 0)
            {
                CallAPI(updateList);
                AddProgressValue(updateList.Count);
                updateList.Clear();
            }
        }

        /// <summary>
        /// Same batching as for keywords: 500 sublinks per call, then any remainder.
        /// </summary>
        private void UpdateSublinkUrl(List<SMB_SubLinkInfo> sublinks)
        {
            int max = 500;
            List<SMB_SubLinkInfo> updateList = new List<SMB_SubLinkInfo>();
            foreach (var sublink in sublinks)
            {
                updateList.Add(sublink);
                if (updateList.Count == max)
                {
                    CallAPI(updateList);
                    AddProgressValue(updateList.Count);
                    updateList.Clear();
                }
            }
            if (updateList.Count > 0)
            {
                CallAPI(updateList);
                AddProgressValue(updateList.Count);
                updateList.Clear();
            }
        }

        /// <summary>
        /// For each keyword, the controller produces a tracking URL for the PC URL (false) and the
        /// mobile URL (true). A URL is replaced, and its Specified flag set, only when the result
        /// differs from the original, so unchanged fields are not sent. A keyword with neither URL
        /// changed counts as ignored. Worked example: a batch of 500 with 120 unchanged sends 380,
        /// and if the controller reports 370 updated, then ignored grows by 120, success by 370 and
        /// fail by 10. On an exception the method logs it and returns the ignored count reached so
        /// far.
        /// </summary>
        private int CallAPI(List<SMB_SEKeyword> keywords)
        {
            int no_opr_count = 0;
            try
            {
                List<SMB_SEKeyword> wordList = new List<SMB_SEKeyword>();
                foreach (var kw in keywords)
                {
                    string pcurl = kw.PcDestinationUrl;
                    string mobileUrl = kw.MobileDestinationUrl;
                    bool needOpr = false;
                    if (!string.IsNullOrEmpty(pcurl))
                    {
                        string trackUrl = trackingController.GenerateTrackingUrl(kw, pcurl, false);
                        if (trackUrl != pcurl)
                        {
                            // The keyword objects are changed in place, so the caller's list now
                            // holds the new URLs as well.
                            kw.PcDestinationUrl = trackUrl;
                            kw.PcDestinationUrlSpecified = true;
                            needOpr = true;
                        }
                    }
                    else
                    {
                        CLLog.Debug(string.Format("{0}\t{1}\t{2}\t pcurl=null", kw.PlanName, kw.UnitName, kw.Keyword));
                    }
                    if (!string.IsNullOrEmpty(mobileUrl))
                    {
                        string trackUrl = trackingController.GenerateTrackingUrl(kw, mobileUrl, true);
                        if (trackUrl != mobileUrl)
                        {
                            kw.MobileDestinationUrl = trackUrl;
                            kw.MobileDestinationUrlSpecified = true;
                            needOpr = true;
                        }
                    }
                    else
                    {
                        CLLog.Debug(string.Format("{0}\t{1}\t{2}\t mobileurl=null", kw.PlanName, kw.UnitName, kw.Keyword));
                    }

                    if (!needOpr)
                        no_opr_count++;
                    else
                        wordList.Add(kw);
                }

                // The running total lives only in the label text; trimming the suffix characters
                // from both ends leaves the digits that SetCount wrote.
                int d = Convert.ToInt32(lc_ignore.Text.Trim("个".ToCharArray()));
                SetCount(lc_ignore, d + no_opr_count);
                // A batch with nothing to change still adds its ignored count, but it never calls
                // the controller.
                if (wordList.Count <= 0)
                {
                    return no_opr_count;
                }

                int updatedCount = trackingController.UpdateKeywordURL(wordList);
                int s = Convert.ToInt32(lc_success.Text.Trim("个".ToCharArray()));
                int f = Convert.ToInt32(lc_fail.Text.Trim("个".ToCharArray()));
                SetCount(lc_success, s + updatedCount);
                // Failures are counted as the keywords sent minus the count the controller reports
                // as updated.
                SetCount(lc_fail, f + wordList.Count - updatedCount);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return no_opr_count;
        }

        /// <summary>
        /// Copies the three ids and the sublink's destination URL and description into a new
        /// SublinkInfo.
        /// </summary>
        private SublinkInfo TransToSmbSublink(SEAPICommons.common.Entity.SESublinkInfo sublink, long src1, long src2, long src3)
        {
            var smbSublink = new SublinkInfo();
            smbSublink.Src1 = src1;
            smbSublink.Src2 = src2;
            smbSublink.SublinkId = src3;
            smbSublink.Sublink1 = sublink.DestinationUrl;
            smbSublink.Subdes1 = sublink.Description;
            return smbSublink;
        }

        /// <summary>
        /// isMobile is true for any Device other than 0. Every description and URL pair in a
        /// sublink is passed through the controller, and a change to any one pair marks the whole
        /// sublink for sending. Only the changed pair gets both Specified flags and the new URL. A
        /// sublink with null SublinkInfos is logged and counted as ignored. The counters are
        /// updated the same way as in the keyword overload.
        /// </summary>
        private int CallAPI(List<SMB_SubLinkInfo> sublinks)
        {
            int no_opr_count = 0;
            try
            {
                List<SMB_SubLinkInfo> wordList = new List<SMB_SubLinkInfo>();
                int lineNo = 0;
                foreach (var sublink in sublinks)
                {
                    bool needOpr = false;
                    bool isMobile = sublink.Device == 0 ? false : true;
                    string accName = sublink.PlanName;
                    string groupName = sublink.UnitName;
                    if (sublink.SublinkInfos != null)
                    {
                        foreach (SEAPICommons.common.Entity.SESublinkInfo destUrl in sublink.SublinkInfos)
                        {
                            string subdes = destUrl.Description;
                            string dest = destUrl.DestinationUrl;
                            string newDest = trackingController.GenerateSublinkTrackingUrl(accName, groupName, subdes, dest, isMobile);
                            if (newDest != dest)
                            {
                                needOpr = true;
                                destUrl.DescriptionSpecified = destUrl.DestinationUrlSpecified = true;
                                destUrl.DestinationUrl = newDest;
                            }
                        }
                    }
                    else
                    {
                        CLLog.Debug(string.Format("{0}\t{1}\t{2} 没有推广子链信息", sublink.PlanId, sublink.AdgroupId, sublink.SublinkId));
                    }
                    // lineNo counts every sublink in the batch, ignored ones included, so LineNo
                    // is the 1-based position in the batch, for example 3 for the third sublink
                    // even if the first was skipped.
                    lineNo++;
                    if (!needOpr)
                        no_opr_count++;
                    else
                    {
                        sublink.LineNo = lineNo;
                        wordList.Add(sublink);
                    }
                }

                int d = Convert.ToInt32(lc_ignore.Text.Trim("个".ToCharArray()));
                SetCount(lc_ignore, d + no_opr_count);
                if (wordList.Count <= 0)
                {
                    return no_opr_count;
                }

                int updatedCount = trackingController.UpdateSublinkURL(wordList);
                int s = Convert.ToInt32(lc_success.Text.Trim("个".ToCharArray()));
                int f = Convert.ToInt32(lc_fail.Text.Trim("个".ToCharArray()));
                SetCount(lc_success, s + updatedCount);
                SetCount(lc_fail, f + wordList.Count - updatedCount);
            }
            catch (Exception ex)
            {
                CLLog.Error(ex.Message, ex);
            }
            return no_opr_count;
        }

        /// <summary>
        /// For each root that has at least one checked unit, the method builds a map from unit id
        /// to unit name. It loads the keyword table for the whole root by account id and root id,
        /// then keeps only the rows of the mapped units. The root name is read from the parent of
        /// the first checked child. A root with an empty list is logged as an error and skipped.
        /// </summary>
        private List<SMB_SEKeyword> GetTrackKeywords(Dictionary<long, List<TreeListNode>> dic)
        {
            var keywordList = new List<SMB_SEKeyword>();
            CustomDao kDao = new CustomDao();
            int accid = BaseGlobalData.GetInstance().CurrentAccountInfo.Accid;
            foreach (var src1 in dic.Keys)
            {
                var nodes = dic[src1];
                string des1 = null;
                if (nodes.Count > 0)
                {
                    des1 = Convert.ToString(nodes[0].ParentNode.GetValue("des"));
                    var unitSet = new Dictionary<long, string>();
                    foreach (TreeListNode node in nodes)
                    {
                        long src2 = Convert.ToInt64(node.GetValue("id"));
                        string des2 = Convert.ToString(node.GetValue("des"));
                        // A repeated unit id under the same root would make Dictionary.Add throw.
                        unitSet.Add(src2, des2);
                    }
                    var table = kDao.GetKeywordTrackingTable(accid, src1);
                    keywordList.AddRange(GetKeywordByUnit(table, des1, unitSet));
                }
                else
                {
                    CLLog.Error(string.Format("src1={0}\t 没有任何单元", src1));
                }
            }
            return keywordList;
        }

        /// <summary>
        /// Same flow as GetTrackKeywords, but it reads the sublink tracking table and groups the
        /// rows into sublinks.
        /// </summary>
        private List<SMB_SubLinkInfo> GetTrackSublinks(Dictionary<long, List<TreeListNode>> dic)
        {
            var keywordList = new List<SMB_SubLinkInfo>();
            CustomDao kDao = new CustomDao();
            int accid = BaseGlobalData.GetInstance().CurrentAccountInfo.Accid;
            foreach (var src1 in dic.Keys)
            {
                var nodes = dic[src1];
                string des1 = null;
                if (nodes.Count > 0)
                {
                    des1 = Convert.ToString(nodes[0].ParentNode.GetValue("des"));
                    var unitSet = new Dictionary<long, string>();
                    foreach (TreeListNode node in nodes)
                    {
                        long src2 = Convert.ToInt64(node.GetValue("id"));
                        string des2 = Convert.ToString(node.GetValue("des"));
                        unitSet.Add(src2, des2);
                    }
                    var table = kDao.GetSublinkTrackingTable(accid, src1);
                    keywordList.AddRange(GetSublinkUnit(table, des1, unitSet));
                }
                else
                {
                    CLLog.Error(string.Format("src1={0}\t 没有任何单元", src1));
                }
            }
            return keywordList;
        }

        /// <summary>
        /// Skips rows whose device is 0 and rows of units that were not checked, so every sublink
        /// built here has a non-zero Device, and CallAPI treats all of them as mobile. Rows are
        /// grouped by sublinkid: the first row of a group fills the header fields, and each row
        /// adds one description and URL pair. For example, three rows with sublinkid 9 give one
        /// sublink with three pairs. The plan id comes from the first row of the table and is
        /// applied to every sublink.
        /// </summary>
        private IEnumerable<SMB_SubLinkInfo> GetSublinkUnit(DataTable kdt, string des1, Dictionary<long, string> unitSet)
        {
            var sublinkDic = new Dictionary<long, SMB_SubLinkInfo>();
            var subDic = new Dictionary<long, List<SEAPICommons.common.Entity.SESublinkInfo>>();
            var sublinks = new List<SMB_SubLinkInfo>();
            if (kdt != null && kdt.Rows.Count > 0)
            {
                long planid = Convert.ToInt64(kdt.Rows[0]["src1"]);
                foreach (DataRow dr in kdt.Rows)
                {
                    long unitid = Convert.ToInt64(dr["src2"]);
                    long sublinkid = Convert.ToInt64(dr["sublinkid"]);
                    int device = Convert.ToInt32(dr["device"]);
                    if (device == 0 || !unitSet.ContainsKey(unitid))
                    {
                        continue;
                    }
                    string des2 = unitSet[unitid];
                    if (!sublinkDic.ContainsKey(sublinkid))
                    {
                        sublinkDic.Add(sublinkid, new SMB_SubLinkInfo());
                        sublinkDic[sublinkid].PlanId = planid;
                        sublinkDic[sublinkid].AdgroupId = unitid;
                        sublinkDic[sublinkid].SublinkId = sublinkid;
                        sublinkDic[sublinkid].Device = device;
                        sublinkDic[sublinkid].PlanName = des1;
                        sublinkDic[sublinkid].UnitName = des2;
                        subDic.Add(sublinkid, new List<SEAPICommons.common.Entity.SESublinkInfo>());
                    }
                    SEAPICommons.common.Entity.SESublinkInfo subInfo = new SEAPICommons.common.Entity.SESublinkInfo();
                    subInfo.Description = dr["subdes1"].ToString();
                    subInfo.DestinationUrl = dr["sublink1"].ToString();
                    subDic[sublinkid].Add(subInfo);
                }

                SMB_SubLinkInfo sublink;
                foreach (var sublinkid in sublinkDic.Keys)
                {
                    sublink = sublinkDic[sublinkid];
                    sublink.SublinkInfos = subDic[sublinkid].ToArray();
                    sublinks.Add(sublink);
                }
            }
            return sublinks;
        }

        /// <summary>
        /// Builds one keyword per row whose unit was checked. The plan id comes from the first row,
        /// and the root and unit names come from the tree. The PC URL comes from the trackingUrl
        /// column. A null URL column leaves that URL unset, and CallAPI then logs it and leaves it
        /// unchanged.
        /// </summary>
        private List<SMB_SEKeyword> GetKeywordByUnit(DataTable dt, string des1, Dictionary<long, string> unitSet)
        {
            var seKeywords = new List<SMB_SEKeyword>();
            if (dt != null && dt.Rows.Count > 0)
            {
                long planid = Convert.ToInt64(dt.Rows[0]["src1"]);
                foreach (DataRow dr in dt.Rows)
                {
                    long unitid = Convert.ToInt64(dr["src2"]);
                    if (unitSet.ContainsKey(unitid))
                    {
                        long kid = Convert.ToInt64(dr["src3"]);
                        string matchType = dr["matchType"].ToString();
                        SMB_SEKeyword kw = new SMB_SEKeyword();
                        kw.PlanId = planid;
                        kw.UnitId = unitid;
                        kw.KeywordId = kid;
                        kw.Keyword = dr["des3"].ToString();
                        kw.MatchType = matchType;
                        kw.PlanName = des1;
                        kw.UnitName = unitSet[unitid];
                        if (!dr.IsNull("trackingUrl"))
                            kw.PcDestinationUrl = dr["trackingUrl"].ToString();
                        if (!dr.IsNull("mobileDestinationUrl"))
                            kw.MobileDestinationUrl = dr["mobileDestinationUrl"].ToString();
                        seKeywords.Add(kw);
                    }
                }
            }
            return seKeywords;
        }

        /// <summary>
        /// The wait cursor stays up while CheckAll runs, which can take a while on a large tree.
        /// </summary>
        private void labelControl1_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            treeList1.CheckAll();
            this.Cursor = Cursors.Default;
        }

        private void labelControl2_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            treeList1.UncheckAll();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Goes through FormClosing, which asks first if a run is still in progress.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// After a finished run, setting DialogResult closes the modal form and returns OK to the
        /// caller. Before that, the button only closes the form. Both paths pass through
        /// FormClosing.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            if (simpleButton2.Text == "关闭")
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Loading runs on its own thread so the form paints first; InitOnShow hands all control
        /// work back through Invoke.
        /// </summary>
        private void Frm360Tracking_Shown(object sender, EventArgs e)
        {
            Thread t = new Thread(new ThreadStart(InitOnShow));
            t.Start();
        }

        /// <summary>
        /// The controls stay disabled while the unit table loads. ToTable copies the rows out of
        /// the sorted view, so the tree binds them ordered by des. The controller is created before
        /// the tree is bound and the controls are enabled again.
        /// </summary>
        private void InitOnShow()
        {
            ControlsEnabled(false);
            CustomDao cd = new CustomDao();
            var table = cd.GetCustomUnitTable(BaseGlobalData.GetInstance().CurrentAccountInfo.Accid);
            table.DefaultView.Sort = "des ASC";
            trackingController = new TrackingURLController(BaseGlobalData.GetInstance().CurrentAccountInfo);
            InitTreeList(table.DefaultView.ToTable());
            ControlsEnabled(true);
        }

        /// <summary>
        /// Binds the table; the pid ParentFieldName set in the designer builds the hierarchy. The
        /// level of the globally current node decides what is pre-checked. At account level
        /// everything is checked. At campaign level the root whose id matches NodeId is checked and
        /// expanded. At any other level the matching child is checked, and its parent is set to
        /// Checked when it is the only child or Indeterminate otherwise. When nothing matches,
        /// nothing is checked.
        /// </summary>
        private void InitTreeList(DataTable source)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = () => InitTreeList(source);
                this.Invoke(method);
            }
            else
            {
                this.treeList1.DataSource = source;
                TreeListNode node = BaseGlobalData.GetInstance().CurTreeListNode;
                if (node != null)
                {
                    int level = node.Level;
                    if (level == (int)UIConstant.TreeNodeLevel.Account)
                    {
                        treeList1.CheckAll();
                    }
                    else
                    {
                        long srcid = Convert.ToInt64(node.GetValue("NodeId"));
                        foreach (TreeListNode tn in this.treeList1.Nodes)
                        {
                            if (level == (int)UIConstant.TreeNodeLevel.Campagin)
                            {
                                long id = Convert.ToInt64(tn.GetValue("id"));
                                if (id == srcid)
                                {
                                    tn.CheckAll();
                                    tn.ExpandAll();
                                    break;
                                }
                            }
                            else
                            {
                                foreach (TreeListNode ctn in tn.Nodes)
                                {
                                    long id = Convert.ToInt64(ctn.GetValue("id"));
                                    if (id == srcid)
                                    {
                                        ctn.Checked = true;
                                        ctn.ParentNode.CheckState = tn.Nodes.Count == 1 ? CheckState.Checked : CheckState.Indeterminate;
                                        ctn.ParentNode.ExpandAll();
                                        // return rather than break ends both loops as soon as the
                                        // child is found.
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refresh sets this to the item total before the first batch, so AddProgressValue calls
        /// add up to exactly this maximum.
        /// </summary>
        private void SetProgressMax(int num)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = () => SetProgressMax(num);
                this.Invoke(method);
            }
            else
            {
                this.progressBar.Properties.Maximum = num;
            }
        }

        /// <summary>
        /// Adds to the bar's current position rather than setting it, so values accumulate across
        /// batches.
        /// </summary>
        private void AddProgressValue(int value)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = () => AddProgressValue(value);
                this.Invoke(method);
            }
            else
            {
                this.progressBar.EditValue = (int)this.progressBar.EditValue + value;
            }
        }

        /// <summary>
        /// Changes the cursor and the inputs on the selection tab together, so the user cannot
        /// start a run while the tree is still loading.
        /// </summary>
        private void ControlsEnabled(bool enable)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = () => ControlsEnabled(enable);
                this.Invoke(method);
            }
            else
            {
                this.Cursor = enable ? Cursors.Default : Cursors.WaitCursor;
                simpleButton1.Enabled = btnNext.Enabled = labelControl2.Enabled = labelControl1.Enabled = treeList1.Enabled = enable;
            }
        }

        /// <summary>
        /// Opens the record form modally on its Tracking tab.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            FrmAppRecord fa = new FrmAppRecord(FrmAppRecord.RecordTab.Tracking);
            fa.ShowDialog();
        }

        /// <summary>
        /// Asks for confirmation only while a run is active. Cancel keeps the form open; OK aborts
        /// the worker thread and lets the form close. With no active run, the form closes without
        /// asking.
        /// </summary>
        private void Frm360Tracking_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isRefreshing)
            {
                if (XtraMessageBox.Show("添加追踪操作还未完成，您确定要取消吗？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
                else
                {
                    workThread.Abort();
                }
            }
        }
    }
}
