/*
 * Shows a scrollable list of account check boxes with a select-all box above it, built from the
 * list given to DataSource. Setting DataSource rebuilds every box through repaintCheck, and each
 * box is keyed by its account name so the enable, check and lookup methods can find it. When one
 * box changes, chk_CheckedChanged recounts all boxes, updates the Check flag and the select-all
 * box, and raises CheckedEvent. While it does this, the select-all handler is detached so that
 * setting the select-all box does not check or clear every item. CheckedItems builds new account
 * objects for the checked boxes by matching names back against the stored list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using NorraTor.Entity;

using JaldaTix.AGEvents;

namespace JaldaTix.Controls
{
    public partial class CheckAccountList : UserControl
    {
        public CheckAccountList()
        {
            InitializeComponent();
        }

        #region 默认变量
        private List<ZallaBexInfo> curUserAccountInfo = null;
        /// <summary>
        /// True when at least one box is checked. It is only updated inside chk_CheckedChanged, so
        /// it keeps its old value until a box changes.
        /// </summary>
        private bool check = false;
        #endregion
        #region 公共属性
        public bool Check
        {
            get { return check; }
            set { check = value; }
        }
        public List<ZallaBexInfo> DataSource
        {
            // Builds a new list holding the same items, so later changes to the caller's list do
            // not affect this control. A null or empty value gives an empty list, and the repaint
            // then leaves the panel with no boxes.
            set
            {
                curUserAccountInfo = new List<ZallaBexInfo>();
                if (value != null && value.Count > 0)
                {
                    foreach (ZallaBexInfo item in value)
                    {
                        curUserAccountInfo.Add(item);
                    }
                }
                repaintCheck();
            }
        }
        public List<ZallaBexInfo> CheckedItems
        {
            get
            {
                // Builds a new list on each read, so changing the returned objects does not touch
                // the stored accounts.
                return chkItems();
            }
        }

        #endregion
        #region 公共方法
        #region 重绘列表
        private void repaintCheck()
        {
            int idx = 0;
            if (curUserAccountInfo != null)
            {
                // Clears the old boxes first, so setting DataSource again replaces the list
                // instead of adding to it.
                pnlList.Controls.Clear();
                #region 循环生成选项控件
                foreach (ZallaBexInfo userAccountInfo in curUserAccountInfo)
                {
                    string acc = userAccountInfo.Accname;

                    CheckBox chk = new CheckBox();

                    chk.AutoSize = true;
                    chk.Font = new System.Drawing.Font("微软雅黑", 10F);
                    chk.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
                    // Stacks the boxes one box height apart, starting 3 pixels down; for example,
                    // the third account (idx 2) is placed at y = 2 * Height + 3.
                    chk.Location = new Point(20, idx * chk.Height + 3);
                    // The account name is the control key that SetEnabled(string), chkItems and
                    // the SetChecked methods use to find this box.
                    chk.Name = acc;
                    chk.TabIndex = idx;
                    // Channel type 1 shows the account name; any other type shows
                    // "MediaName-ChannelName", and the tooltip still shows the account name.
                    if (userAccountInfo.ChannelTypeId == 1)
                    {
                        chk.Text = acc;
                    }
                    else
                    {
                        chk.Text = userAccountInfo.MediaName + "-" + userAccountInfo.ChannelName;
                    }
                    toolTip1.SetToolTip(chk, acc);
                    chk.CheckedChanged += new System.EventHandler(chk_CheckedChanged);
                    pnlList.Controls.Add(chk);
                    idx++;
                }
                #endregion
            }
        }
        #endregion
        #region 处理列表中的触发变化动作
        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            int chkCheckedCounts = 0;
            int chkCheckedUncounts = 0;
            // Detached so that setting chkChoice.Checked below does not run SetCheckedAll or
            // SetCheckedInverse and change every item. It is attached again at the end.
            chkChoice.CheckedChanged -= chkChoice_CheckedChanged;
            foreach (Control item in pnlList.Controls)
            {
                if (item is CheckBox)
                {
                    if ((item as CheckBox).Checked)
                    {
                        chkCheckedCounts += 1;
                    }
                    else
                    {
                        chkCheckedUncounts += 1;
                    }
                }
            }
            // All boxes are checked. The select-all box is checked only if every control in the
            // panel is a check box.
            if (chkCheckedCounts != 0 && chkCheckedUncounts == 0)
            {
                check = true;
                if (chkCheckedCounts == pnlList.Controls.Count)
                {
                    chkChoice.Checked = true;
                }
                else
                {
                    chkChoice.Checked = false;
                }
            }
            // No box is checked, so Check becomes false and the select-all box is cleared.
            if (chkCheckedUncounts != 0 && chkCheckedCounts == 0)
            {
                check = false;
                if (chkCheckedUncounts == pnlList.Controls.Count)
                {
                    chkChoice.Checked = false;
                }
                else
                {
                    chkChoice.Checked = true;
                }
            }
            // Mixed state. For example, with 3 boxes and 2 checked, the counts are 2 and 1, so
            // Check is true and the select-all box is cleared.
            if (chkCheckedCounts != 0 && chkCheckedUncounts != 0)
            {
                check = true;
                chkChoice.Checked = false;
            }
            if (CheckedEvent != null)
            {
                CheckedEvent();
            }
            chkChoice.CheckedChanged += chkChoice_CheckedChanged;
        }
        #endregion
        #region 取得列表里所有选取计划信息
        private List<ZallaBexInfo> chkItems()
        {
            List<ZallaBexInfo> chkCheckedItems = new List<ZallaBexInfo>();
            for (int i = 0; i < pnlList.Controls.Count; i++)
            {
                string name = string.Empty;
                if ((pnlList.Controls[i] as CheckBox).Checked)
                {
                    name = (pnlList.Controls[i] as CheckBox).Name;
                    for (int j = 0; j < curUserAccountInfo.Count; j++)
                    {
                        // Names are compared after trimming. Every stored account with a matching
                        // name is added, so duplicate names give more than one entry.
                        if (curUserAccountInfo[j].Accname.Trim() == name.Trim())
                        {
                            // Copies only the fields listed; all other fields keep ZallaBexInfo's
                            // defaults.
                            ZallaBexInfo accInfo = new ZallaBexInfo();
                            accInfo.Accname = curUserAccountInfo[j].Accname;
                            accInfo.MediaId = curUserAccountInfo[j].MediaId;
                            accInfo.MediaName = curUserAccountInfo[j].MediaName;
                            accInfo.ChannelId = curUserAccountInfo[j].ChannelId;
                            accInfo.ChannelName = curUserAccountInfo[j].ChannelName;
                            accInfo.ChannelTypeId = curUserAccountInfo[j].ChannelTypeId;
                            accInfo.Cid = curUserAccountInfo[j].Cid;
                            accInfo.Accid = curUserAccountInfo[j].Accid;
                            accInfo.AccountType = curUserAccountInfo[j].AccountType;
                            // Status is 1 for a paused account and 0 otherwise.
                            accInfo.Status = (curUserAccountInfo[j].IsPaused ? 1 : 0);
                            accInfo.Accpass = curUserAccountInfo[j].Accpass;
                            accInfo.DeveloperToken = curUserAccountInfo[j].DeveloperToken;
                            accInfo.Token = curUserAccountInfo[j].Token;

                            chkCheckedItems.Add(accInfo);
                        }
                    }
                }
            }

            return chkCheckedItems;
        }
        #endregion
        #region 设定选项选中状态
        /// <summary>
        /// 设置指定位置的选项的选中状态
        /// </summary>
        /// <param name="index">选项的位置</param>
        /// <param name="check">选中状态</param>
        public void SetChecked(int index, bool check)
        {
            // An index at or past the end is ignored. Changing the state fires chk_CheckedChanged,
            // which raises CheckedEvent.
            if (pnlList.Controls.Count > index)
                (pnlList.Controls[index] as CheckBox).Checked = check;
        }
        #endregion
        #region 设定选项可用状态
        /// <summary>
        /// 设置列表指定选项是不可用状态
        /// </summary>
        /// <param name="accname">选项名称</param>
        /// <param name="enabled">可用状态标识，为“false”则不可用</param>
        public void SetEnabled(string accname, bool enabled)
        {
            // An unknown name is ignored. Disabling a box also unchecks it, which fires
            // chk_CheckedChanged.
            if (pnlList.Controls.ContainsKey(accname))
            {
                (pnlList.Controls[accname] as CheckBox).Enabled = enabled;
                if (!enabled)
                {
                    (pnlList.Controls[accname] as CheckBox).Checked = false;
                }
            }
        }
        /// <summary>
        /// 设置列表指定选项是不可用状态
        /// </summary>
        /// <param name="index">选项位置</param>
        /// <param name="enabled">可用状态标识，为“false”则不可用</param>
        public void SetEnabled(int index, bool enabled)
        {
            if (pnlList.Controls.Count > index)
            {
                (pnlList.Controls[index] as CheckBox).Enabled = enabled;
                if (!enabled)
                {
                    (pnlList.Controls[index] as CheckBox).Checked = false;
                }
            }
        }
        /// <summary>
        /// 设置列表内所有选项是不可用状态
        /// </summary>
        /// <param name="enabled">可用状态标识，为“false”则不可用</param>
        public void SetAllEnabled(bool enabled)
        {
            // Unlike SetEnabled, this leaves each box's checked state as it was.
            for (int i = 0; i < pnlList.Controls.Count; i++)
            {
                pnlList.Controls[i].Enabled = enabled;
            }
        }
        #endregion
        #region 设置选中状态
        /// <summary>
        /// 设定选项为选中状态
        /// </summary>
        public void SetCheckedAll()
        {
            // Only enabled boxes are checked; disabled boxes keep their state. Each change fires
            // chk_CheckedChanged for that box.
            for (int i = 0; curUserAccountInfo != null && i < curUserAccountInfo.Count; i++)
            {
                string acc = curUserAccountInfo[i].Accname;
                CheckBox chk = pnlList.Controls[acc] as CheckBox;
                if (chk.Enabled)
                {
                    chk.Checked = true;
                }
            }
            // Set after the loop, because the item handlers may have changed the select-all box on
            // the way.
            chkChoice.Checked = true;
        }
        /// <summary>
        /// 设定选项为非选中状态
        /// </summary>
        private void SetCheckedInverse()
        {
            // Only enabled boxes are cleared, so disabled boxes keep their state.
            for (int i = 0; curUserAccountInfo != null && i < curUserAccountInfo.Count; i++)
            {
                string acc = curUserAccountInfo[i].Accname;
                CheckBox chk = pnlList.Controls[acc] as CheckBox;
                if (chk.Enabled)
                {
                    chk.Checked = false;
                }
            }
            chkChoice.Checked = false;
        }
        #endregion
        #endregion
        #region 事件
        /// <summary>
        /// Runs only when the select-all box changes while this handler is attached, which is not
        /// the case during chk_CheckedChanged.
        /// </summary>
        private void chkChoice_CheckedChanged(object sender, EventArgs e)
        {
            if (chkChoice.Checked)
            {
                SetCheckedAll();
            }
            else
            {
                SetCheckedInverse();
            }
        }
        #region 列表选项变化消息
        /// <summary>
        /// 列表选项变化消息
        /// </summary>
        public event CheckEventHandler CheckedEvent;
        #endregion
        #endregion

    }
}
