/*
 * Modal dialog that lets the user choose where a promotion targets: every region, the account's
 * own regions (offered only when the caller asks for it), or a hand-picked set checked in a region
 * tree. The constructor stores the caller's current target strings. On Load, the radio items are
 * built and the layout resized, the tree is bound to the shared region list, and Init preselects
 * an option and ticks tree nodes from those strings before wiring the change handlers. While the
 * dialog is open, radio and check changes toggle the tree and the OK button. OK turns the choice
 * into the RegionTarget string; Cancel closes and leaves it null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using TeltaLix;
using NorraTor.Function;
using DevExpress.XtraTreeList.Nodes;
using AGBaseUtils.Utils;
using DevExpress.XtraEditors;

namespace JaldaTix.Forms.Tools
{
    public partial class FrmRegionTarget : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// These values are stored as each radio item's value and read back from EditValue. Init
        /// also uses them as item indexes, which lines up because the all-regions item is always at
        /// index 0 and the account item, when present, sits at index 1.
        /// </summary>
        private const int RegionType_AllRegion = 0;
        private const int RegionType_AccountRegion = 1;
        private const int RegionType_DesignatedRegion = 2;

        /// <summary>
        /// Whether the account-region option is offered; the constructor sets it before Load builds
        /// the radio items.
        /// </summary>
        private bool isContainsAccRegion = true;
        /// <summary>
        /// The caller's current target strings; only Init reads them, to preselect the dialog.
        /// </summary>
        private List<string> regionTargetList = null;
        /// <summary>
        /// Result exposed by RegionTarget; it stays null unless OK is clicked.
        /// </summary>
        private string regionTarget = null;

        public FrmRegionTarget(bool isContainsAccRegion, List<string> regionTargetList)
        {
            InitializeComponent();
            this.isContainsAccRegion = isContainsAccRegion;
            this.regionTargetList = regionTargetList;
        }

        /// <summary>
        /// Order matters: the radio items must exist before Init sets SelectedIndex, and the tree
        /// must be bound before Init looks up nodes by code.
        /// </summary>
        private void FrmRegionTarget_Load(object sender, EventArgs e)
        {
            InitRadioGroup();
            InitRegionTreeDataSource();
            this.Init();
        }

        /// <summary>
        /// Null after Cancel; AllRegionTag for all regions; an empty string for account regions;
        /// otherwise the string built by InfoService.GetRegionTarget.
        /// </summary>
        public string RegionTarget
        {
            get
            {
                return regionTarget;
            }
        }

        /// <summary>
        /// 初始化单选按钮组
        /// </summary>
        private void InitRadioGroup()
        {
            this.radioGroup.Properties.Items.Add(new RadioGroupItem(RegionType_AllRegion, "全部地域"));//全部地域
            if (isContainsAccRegion)
                this.radioGroup.Properties.Items.Add(new RadioGroupItem(RegionType_AccountRegion, "使用账户推广地域"));//账户地域
            this.radioGroup.Properties.Items.Add(new RadioGroupItem(RegionType_DesignatedRegion, "指定地域"));//指定地域

            // Each item gets 26 pixels, so three items give 78 and two give 52. The tree is then
            // moved to sit right below the group and stretched to end 8 pixels above the separator
            // line. For example, with three items it starts at 8+78=86 and is 398-86-8=304 high.
            this.radioGroup.Height = 26 * this.radioGroup.Properties.Items.Count;
            this.regionTreeList.Location = new Point(this.regionTreeList.Location.X,
                this.radioGroup.Location.Y + this.radioGroup.Height);
            this.regionTreeList.Size = new Size(this.regionTreeList.Size.Width, lbl.Location.Y - this.regionTreeList.Location.Y - 8);
        }

        /// <summary>
        /// 初始化地域树形控件数据源
        /// </summary>
        private void InitRegionTreeDataSource()
        {
            // The designer's KeyFieldName Code and ParentFieldName ParentCode turn this flat list
            // into the tree.
            this.regionTreeList.DataSource = BaseGlobalData.GetInstance().CurrentSEInfo.Regions;
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void Init()
        {
            // A preset is applied only when every incoming string agrees. A null, empty or mixed
            // list falls back to the account option when it is offered, and otherwise to all
            // regions.
            var commonRegionStr = this.GetCommonString(this.regionTargetList);
            if (string.IsNullOrEmpty(commonRegionStr))
                this.radioGroup.SelectedIndex = isContainsAccRegion ? RegionType_AccountRegion : RegionType_AllRegion;
            else
            {
                // The shared all-regions tag, matched ignoring case, selects the first option;
                // anything else is parsed as a designated set.
                if (string.Equals(commonRegionStr, BaseGlobalData.GetInstance().InfoService.AllRegionTag, StringComparison.OrdinalIgnoreCase))
                    this.radioGroup.SelectedIndex = RegionType_AllRegion;
                else
                {
                    regionTreeList.Enabled = true;
                    // The designated item is always the last one, whether the group has two or
                    // three items.
                    this.radioGroup.SelectedIndex = this.radioGroup.Properties.Items.Count - 1;
                    if (commonRegionStr != null)
                    {
                        // Groups are split on '|' and the codes within a group on ';', and empty
                        // segments are skipped. A lone code such as "11" ticks that node and its
                        // whole subtree. In "11;1101;1103", nodes 11, 1101 and 1103 are each set
                        // checked without cascading to their children.
                        string[] regionTargetArray = commonRegionStr.Split(new[] { '|' });
                        foreach (var regionTarget in regionTargetArray)
                        {
                            if (string.IsNullOrEmpty(regionTarget))
                                continue;
                            string[] keys = regionTarget.Split(new[] { ';' });
                            if (keys.Length == 1)//是省份
                            {
                                this.CheckedNode(keys[0], true);
                            }
                            else
                            {
                                for (int i = 0; i < keys.Length; i++)
                                {
                                    if (string.IsNullOrEmpty(keys[i]))
                                        continue;
                                    if (i == 0)//第一位是省份
                                        this.CheckedNode(keys[0], false);
                                    this.CheckedNode(keys[i], false);
                                }
                            }
                        }
                    }
                }
            }

            // Handlers are attached only after the preset is applied, so setting SelectedIndex and
            // checking nodes above does not run them. The OK button therefore keeps its designer
            // state until the user changes something.
            this.radioGroup.EditValueChanged += new EventHandler(this.RadioGroup_EditValueChanged);
            this.regionTreeList.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.RegionTreeList_AfterCheckNode);
        }

        /// <summary>
        /// 获取共同数组的公共元素
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private string GetCommonString(List<string> list)
        {
            // Returns the first entry when every entry equals it ignoring case: ["A","a"] gives
            // "A", while ["A","B"] gives null. A null or empty list also gives null.
            string str = null;
            if (list != null && list.Count > 0)
            {
                int length = list.Count;
                str = list[0];
                for (int index = 1; index < length; index++)
                {
                    if (!string.Equals(str, list[index], StringComparison.OrdinalIgnoreCase))
                    {
                        str = null;
                        break;
                    }
                }
            }
            return str;
        }

        /// <summary>
        /// 递归勾选父节点以及子节点
        /// </summary>
        /// <param name="code"></param>
        /// <param name="isWholeProvince"></param>
        private void CheckedNode(string code, bool isWholeProvince)
        {
            // Codes are matched as integers against the Code key field. A code that does not parse
            // is ignored without logging, while a parsed code with no matching node is logged.
            int id = 0;
            if (!int.TryParse(code, out id))
                return;
            var node = this.regionTreeList.FindNodeByFieldValue(this.regionTreeList.KeyFieldName, id);
            if (node != null)
            {
                if (isWholeProvince)//整个省
                {
                    // CheckAll ticks the node and all its descendants; the parent is expanded and
                    // shown as partly checked so the selection is visible.
                    node.CheckAll();
                    node.ExpandAll();
                    node.ParentNode.Expanded = true;
                    node.ParentNode.CheckState = CheckState.Indeterminate;
                }
                else
                {
                    if (node.HasChildren)
                        node = node.Nodes.TreeList.FindNodeByFieldValue(this.regionTreeList.KeyFieldName, id);
                    // Only this node is set checked; its children are left as they are.
                    node.CheckState = CheckState.Checked;
                    node.ParentNode.Expanded = true;
                    node.ParentNode.CheckState = CheckState.Indeterminate;
                }
            }
            else
                CLLog.Info(string.Format("未找到树节点，code：{0}", code));
        }

        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkBtn_Click(object sender, EventArgs e)
        {
            // EditValue holds the value of the selected item, one of the three constants, not its
            // index.
            int currentType = (int)radioGroup.EditValue;
            if (currentType == RegionType_DesignatedRegion)
                this.regionTarget = BaseGlobalData.GetInstance().InfoService.GetRegionTarget(GetCheckedNodeId(this.regionTreeList.Nodes));
            else if (currentType == RegionType_AllRegion)
                regionTarget = BaseGlobalData.GetInstance().InfoService.AllRegionTag;
            else if (currentType == RegionType_AccountRegion)
                regionTarget = string.Empty;
            // Setting DialogResult closes the modal dialog with OK. The empty string chosen for
            // account regions is the same value Init treats as having no preset.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            // Closing this way sets no result, so RegionTarget stays null.
            this.Close();
        }

        /// <summary>
        /// 获取已勾选的结点,具体格式：省1,市1;市2,...|省2,市1;市2,...
        /// 但具体格式并未是这样，需要外部处理，此处直接将已勾选的key传出
        /// </summary>
        /// <returns></returns>
        private List<string> GetCheckedNodeId(TreeListNodes nodes)
        {
            // Walks three levels of the tree. Top-level nodes only act as gates and their keys are
            // never emitted; each second-level node that is not unchecked yields one key string. A
            // fully checked node yields its own key, such as "12", and a partly checked one
            // appends each checked child key, such as "11;1101;1103". Nothing checked gives an
            // empty list.
            List<string> keyList = new List<string>();
            if (nodes != null && nodes.Count > 0)
            {
                foreach (TreeListNode provinceNode in nodes)
                {
                    if (provinceNode.CheckState == CheckState.Unchecked)
                        continue;
                    foreach (TreeListNode omeNode in provinceNode.Nodes)
                    {
                        if (omeNode.CheckState == CheckState.Unchecked)
                            continue;
                        StringBuilder sb = new StringBuilder();
                        sb.Append(omeNode.GetValue(omeNode.TreeList.KeyFieldName));
                        if (omeNode.CheckState == CheckState.Indeterminate)
                        {
                            foreach (TreeListNode cityNode in omeNode.Nodes)
                            {
                                if (cityNode.Checked)
                                    sb.Append(";").Append(cityNode.GetValue(cityNode.TreeList.KeyFieldName));
                            }
                        }
                        keyList.Add(sb.ToString());
                    }
                }
            }
            return keyList;
        }

        private void RegionTreeList_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            // OK is enabled only while at least one key string would be produced.
            ButtonEnabled(this.okBtn, 0 != GetCheckedNodeId(this.regionTreeList.Nodes).Count);
        }

        private void RadioGroup_EditValueChanged(object sender, EventArgs e)
        {
            var radio = sender as RadioGroup;
            if (radio != null)
            {
                // Only the designated option uses the tree, and OK then depends on whether
                // anything is checked. For the other options the tree is disabled and OK is always
                // enabled.
                int currentType = (int)radio.EditValue;
                if (currentType == RegionType_DesignatedRegion)
                {
                    this.regionTreeList.Enabled = true;
                    ButtonEnabled(this.okBtn, 0 != GetCheckedNodeId(this.regionTreeList.Nodes).Count);
                }
                else
                {
                    this.regionTreeList.Enabled = false;
                    ButtonEnabled(this.okBtn, true);
                }
            }
        }

        private void ButtonEnabled(SimpleButton button, bool enabled)
        {
            // The shared CommonFunc helper restyles the button before Enabled is set.
            if (enabled)
                CommonFunc.GetInstance().ChangeButtonStyle(button, true);
            else
                CommonFunc.GetInstance().ChangeButtonDisableStyle(button);
            button.Enabled = enabled;
        }
    }
}
