/*
 * Shows a list of accounts as a scrolling stack of check boxes or radio buttons and reports which
 * accounts the user picked. Assigning DataSource filters the accounts into _accountInfoList and
 * calls RepaintContainer, which disposes the old controls and builds one control per account,
 * named by account name and given an image index derived from its media id. CheckedItems walks
 * those controls and maps each selected one back to accounts by name and by the media id recovered
 * from its image index. Check, CheckAll and the two bottom links change the selection, and Check
 * can also switch between check box and radio mode, which rebuilds the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorraTor.Entity;

namespace NorraTor.Controls
{
    /// <summary>
    /// 检查帐户列表
    /// </summary>
    public class CheckAccountList : UserControl
    {
        /// <summary>
        /// One ToolTip serves every item control, so RepaintContainer must detach each old control
        /// from it before disposing that control.
        /// </summary>
        private ToolTip toolTip;
        private LinkLabel checkAllLink;
        private Panel bottomPanel;
        private Panel containerPanel;
        private LinkLabel inverseCheckLink;
        /// <summary>
        /// Its image order must match the positions returned by GetImageIndexByMediaId and read by
        /// GetMediaIdByImageIndex.
        /// </summary>
        private ImageList imageList;
        private System.ComponentModel.IContainer components = null;

        public CheckAccountList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True builds check boxes (several selections); false builds radio buttons (one
        /// selection). Changing the property alone does not rebuild the controls; only
        /// RepaintContainer, called from DataSource or Check, applies it.
        /// </summary>
        bool _isCheckOrRadio = true;

        /// <summary>
        /// 单选还是多选
        /// </summary>
        public bool IsCheckOrRadio
        {
            get { return _isCheckOrRadio; } set { _isCheckOrRadio = value; }
        }

        /// <summary>
        /// A new list holding the accounts that passed the paused filter; null until DataSource is
        /// first assigned, and RepaintContainer does nothing while it is null.
        /// </summary>
        List<TalneVan> _accountInfoList;

        /// <summary>
        /// Read only while DataSource is being assigned, so it must be set before DataSource for
        /// the filter to use it.
        /// </summary>
        bool _showPausedAccount;

        /// <summary>
        /// 是否显示暂停帐户
        /// </summary>
        public bool ShowPausedAccount
        {
            get { return _showPausedAccount; }
            set { _showPausedAccount = value; }
        }

        /// <summary>
        /// 设置要显示的帐户数据源
        /// </summary>
        public List<TalneVan> DataSource
        {
            set
            {
                // A null or empty value still replaces the list with an empty one, so the repaint
                // below clears all old controls; in that case the link states are left as they
                // were.
                _accountInfoList = new List<TalneVan>();
                if (value != null && value.Count > 0)
                {
                    // Paused accounts are kept only when ShowPausedAccount is true.
                    foreach (var accountInfo in value.Where(accountInfo => _showPausedAccount || (!accountInfo.IsPaused)))
                    {
                        _accountInfoList.Add(accountInfo);
                    }
                    // A fresh list starts with nothing selected, so only "select all" is offered.
                    checkAllLink.Enabled = true;
                    inverseCheckLink.Enabled = false;
                }
                RepaintContainer();
            }
        }

        /// <summary>
        ///返回的数据源为被选中添加到要操作数据库中的集合。
        /// </summary>
        public List<TalneVan> CheckedItems
        {
            get
            {
                List<TalneVan> checkedItems = new List<TalneVan>();

                // Each control is tied back to accounts by two keys: its Name (the account name)
                // and the media id decoded from its ImageIndex. The two switch tables must stay
                // exact inverses, or a selected control will match no account.
                for (int i = 0; i < containerPanel.Controls.Count; i++)
                {
                    // Only controls of the current mode's type are read; a control of the other
                    // type fails the cast and is skipped.
                    if (_isCheckOrRadio)
                    {
                        CheckBox checkBox = containerPanel.Controls[i] as CheckBox;
                        if (checkBox != null && checkBox.Checked)
                        {
                            // Every account with that name and media id is added, so two accounts
                            // sharing both keys both come back from one checked control. The
                            // result holds new objects copying only the nine listed fields, not
                            // the stored instances.
                            checkedItems
                                .AddRange(
                                    _accountInfoList.Where(
                                        accInfo =>
                                        accInfo.Accname == checkBox.Name.Trim() && accInfo.MediaId == GetMediaIdByImageIndex(checkBox.ImageIndex))
                                                    .Select(
                                                        accInfo =>
                                                        new TalneVan
                                                            {
                                                                Accname = accInfo.Accname,
                                                                MediaId = accInfo.MediaId,
                                                                MediaName = accInfo.MediaName,
                                                                ChannelId = accInfo.ChannelId,
                                                                ChannelTypeId = accInfo.ChannelTypeId,
                                                                ChannelName = accInfo.ChannelName,
                                                                Cid = accInfo.Cid,
                                                                Accid = accInfo.Accid,
                                                                AccountType = accInfo.AccountType
                                                            }));
                        }
                    }
                    else if (!_isCheckOrRadio)
                    {
                        // Same lookup as the check box branch; in radio mode at most one button is
                        // normally checked, so this usually yields one account or none.
                        RadioButton radioButton = containerPanel.Controls[i] as RadioButton;
                        if (radioButton != null && radioButton.Checked)
                        {
                            checkedItems
                                .AddRange(
                                    _accountInfoList.Where(
                                        accInfo =>
                                        accInfo.Accname == radioButton.Name.Trim() && accInfo.MediaId == GetMediaIdByImageIndex(radioButton.ImageIndex))
                                                    .Select(
                                                        accInfo =>
                                                        new TalneVan
                                                            {
                                                                Accname =
                                                                    accInfo.Accname,
                                                                MediaId =
                                                                    accInfo.MediaId,
                                                                MediaName =
                                                                    accInfo.MediaName,
                                                                ChannelId =
                                                                    accInfo.ChannelId,
                                                                ChannelTypeId =
                                                                    accInfo.
                                                                    ChannelTypeId,
                                                                ChannelName =
                                                                    accInfo.
                                                                    ChannelName,
                                                                Cid =
                                                                    accInfo.Cid,
                                                                Accid =
                                                                    accInfo.Accid,
                                                                AccountType =
                                                                    accInfo.
                                                                    AccountType
                                                            }));
                        }
                    }
                }

                return checkedItems;
            }
        }

        /// <summary>
        ///  刷新显示
        /// </summary>
        private void RepaintContainer()
        {
            if (_accountInfoList == null) return;
            int i = 0;
            // The controls are copied to a list first because Clear empties the collection but
            // does not dispose the removed controls.
            var oldControls = containerPanel.Controls.Cast<Control>().ToList();
            containerPanel.Controls.Clear();
            foreach (Control oldControl in oldControls)
            {
                // Each item control was given its own Font below, so that Font is disposed
                // together with the control.
                System.Drawing.Font oldFont = oldControl.Font;
                // Removing the tooltip first stops the shared ToolTip from keeping a reference to
                // the disposed control.
                toolTip.SetToolTip(oldControl, null);
                oldControl.Dispose();
                oldFont.Dispose();
            }
            foreach (TalneVan accountInfo in _accountInfoList)
            {
                string accName = accountInfo.Accname;
                // The mode is tested per account, and the link visibility is set inside the loop,
                // so an empty list leaves the links as they were.
                if (_isCheckOrRadio)
                {
                    checkAllLink.Visible = true;
                    inverseCheckLink.Visible = true;

                    var checkBox = new CheckBox
                    {
                        AutoSize = true,
                        Font =
                            new System.Drawing.Font("微软雅黑", 9.75F,
                                                System.Drawing.FontStyle.Regular,
                                                System.Drawing.GraphicsUnit.Point,
                                                ((byte)(0))),
                        Name = accName,
                        TabIndex = i,
                        FlatStyle = FlatStyle.Flat,
                        ImageAlign = System.Drawing.ContentAlignment.MiddleLeft,
                        TextAlign = System.Drawing.ContentAlignment.MiddleRight,
                        TextImageRelation = TextImageRelation.ImageBeforeText,
                        ImageList = imageList,
                        ImageIndex = GetImageIndexByMediaId(accountInfo.MediaId),
                        Text = accountInfo.IsSEAccount || accountInfo.IsUnionAccount ? accName : accountInfo.MediaName + "-" + accountInfo.ChannelName
                    };

                    // Items stack down at a fixed step: if a control's height is 20, the third
                    // item (i = 2) sits at y = 2 * 20 + 3 = 43. The panel's AutoScroll handles
                    // overflow.
                    checkBox.Location = new System.Drawing.Point(5, i * checkBox.Height + 3);

                    toolTip.SetToolTip(checkBox, accName);

                    containerPanel.Controls.Add(checkBox);

                    i++;
                }
                else
                {
                    checkAllLink.Visible = false;
                    inverseCheckLink.Visible = false;

                    var radioButton = new RadioButton
                    {
                        AutoSize = true,
                        Font =
                            new System.Drawing.Font("微软雅黑", 9.75F,
                                                    System.Drawing.FontStyle.
                                                        Regular,
                                                    System.Drawing.GraphicsUnit
                                                        .Point,
                                                    ((byte)(0))),
                        Name = accName,
                        TabIndex = i,
                        FlatStyle = FlatStyle.Flat,
                        ImageAlign =
                            System.Drawing.ContentAlignment.
                                MiddleLeft,
                        TextAlign =
                            System.Drawing.ContentAlignment.
                                MiddleRight,
                        TextImageRelation =
                            TextImageRelation.
                                ImageBeforeText,
                        ImageList = imageList,
                        ImageIndex = GetImageIndexByMediaId(accountInfo.MediaId),
                        Text = accName
                    };

                    radioButton.Location = new System.Drawing.Point(5, i * radioButton.Height + 3);

                    toolTip.SetToolTip(radioButton, accName);

                    containerPanel.Controls.Add(radioButton);

                    i++;
                }
            }

            // A single account in check box mode is selected at once, which also flips the links
            // to "clear all".
            if (_accountInfoList.Count == 1 && _isCheckOrRadio)
            {
                CheckAll();
            }
        }

        /// <summary>
        /// 根据媒体Id取得显示图像的序号
        /// </summary>
        /// <param name="mediaId"></param>
        /// <returns></returns>
        private int GetImageIndexByMediaId(int mediaId)
        {
            // Maps a media id to its position in imageList; for example media id 10 gives index 3.
            // An unmapped id returns -1, which leaves the control with no image and makes
            // GetMediaIdByImageIndex return -1 for it.
            switch (mediaId)
            {
                case 1:
                    return 0;
                case 2:
                    return 1;
                case 3:
                    return 2;
                case 10:
                    return 3;
                case 9999:
                    return 4;
                case 6:
                    return 5;
                case 5:
                    return 6;
                case 4:
                    return 7;
                case 11:
                    return 8;
                case 13:
                    return 9;
                case 15:
                    return 10;
                case 12:
                    return 11;
                case 8:
                    return 12;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// 根据显示图像的序号取得媒体Id
        /// </summary>
        /// <param name="imageIndex"></param>
        /// <returns></returns>
        private int GetMediaIdByImageIndex(int imageIndex)
        {
            // Exact inverse of GetImageIndexByMediaId: index 3 gives back media id 10. Any change
            // to one table or to imageList order must be made in all three places.
            switch (imageIndex)
            {
                case 0:
                    return 1;
                case 1:
                    return 2;
                case 2:
                    return 3;
                case 3:
                    return 10;
                case 4:
                    return 9999;
                case 5:
                    return 6;
                case 6:
                    return 5;
                case 7:
                    return 4;
                case 8:
                    return 11;
                case 9:
                    return 13;
                case 10:
                    return 15;
                case 11:
                    return 12;
                case 12:
                    return 8;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// 选中帐户
        /// </summary>
        /// <param name="accName">帐户名</param>
        /// <param name="isCheck">选中或取消</param>
        /// <param name="isCheckBox">是否是复选框</param>
        public void Check(string accName, bool isCheck, bool isCheckBox)
        {
            // ContainsKey looks controls up by Name, which RepaintContainer sets to the account
            // name.
            if (!containerPanel.Controls.ContainsKey(accName)) return;

            if (_isCheckOrRadio && isCheckBox)
            {
                foreach (CheckBox cb in containerPanel.Controls.OfType<CheckBox>().Where(cb => cb.Name == accName))
                {
                    cb.Checked = isCheck;
                }
            }
            else if (_isCheckOrRadio && !isCheckBox)
            {
                // Asking for a radio button while in check box mode switches the control to radio
                // mode permanently; the repaint rebuilds every item, so all earlier selections are
                // lost.
                _isCheckOrRadio = false;
                RepaintContainer();
                foreach (RadioButton rb in containerPanel.Controls.OfType<RadioButton>().Where(rb => rb.Name == accName))
                {
                    // Setting a radio button to true normally clears the others in the same panel,
                    // keeping one selection.
                    rb.Checked = isCheck;
                }
            }
            else if (!_isCheckOrRadio && !isCheckBox)
            {
                foreach (RadioButton rb in containerPanel.Controls.OfType<RadioButton>().Where(rb => rb.Name == accName))
                {
                    rb.Checked = isCheck;
                }
            }
            else if (!_isCheckOrRadio && isCheckBox)
            {
                // The reverse switch, back to check box mode, likewise rebuilds the list and
                // discards the previous radio choice.
                _isCheckOrRadio = true;
                RepaintContainer();
                foreach (CheckBox cb in containerPanel.Controls.OfType<CheckBox>().Where(cb => cb.Name == accName))
                {
                    cb.Checked = isCheck;
                }
            }
        }

        /// <summary>
        /// 全部选中
        /// </summary>
        public void CheckAll()
        {
            // Only enabled check boxes are touched; radio buttons fail the cast and are ignored,
            // though the link states still change.
            foreach (CheckBox cb in containerPanel.Controls.Cast<object>().Select(c => c as CheckBox).Where(cb => cb != null && cb.Enabled))
            {
                cb.Checked = true;
            }
            checkAllLink.Enabled = false;
            inverseCheckLink.Enabled = true;
        }

        /// <summary>
        /// 全部选中点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            CheckAll();
        }

        /// <summary>
        /// 全选取消点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InverseCheck_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            InverseCheckState();
        }

        /// <summary>
        ///  反选
        /// </summary>
        private void InverseCheckState()
        {
            // Despite the name, this does not invert each box: it clears every enabled check box,
            // then offers "select all" again.
            foreach (CheckBox cb in containerPanel.Controls.Cast<object>().Select(c => c as CheckBox).Where(cb => cb != null && cb.Enabled))
            {
                cb.Checked = false;
            }
            checkAllLink.Enabled = true;
            inverseCheckLink.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns toolTip and imageList; the item controls and panels are disposed
            // through base.Dispose as children of this control.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The imageList key order set below is what the two media id switch tables index into.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckAccountList));
            toolTip = new ToolTip(components);
            checkAllLink = new LinkLabel();
            inverseCheckLink = new LinkLabel();
            bottomPanel = new Panel();
            containerPanel = new Panel();
            imageList = new ImageList(components);
            bottomPanel.SuspendLayout();
            SuspendLayout();
            // 
            // checkAllLink
            // 
            checkAllLink.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            checkAllLink.AutoSize = true;
            checkAllLink.Cursor = Cursors.Hand;
            checkAllLink.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            checkAllLink.Location = new System.Drawing.Point(92, 8);
            checkAllLink.Name = "checkAllLink";
            checkAllLink.Size = new System.Drawing.Size(61, 19);
            checkAllLink.TabIndex = 0;
            checkAllLink.TabStop = true;
            checkAllLink.Text = "全部选择";
            toolTip.SetToolTip(checkAllLink, "全部选择");
            checkAllLink.LinkClicked += new LinkLabelLinkClickedEventHandler(CheckAll_LinkClicked);
            // 
            // inverseCheckLink
            // 
            inverseCheckLink.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            inverseCheckLink.AutoSize = true;
            inverseCheckLink.Cursor = Cursors.Hand;
            inverseCheckLink.Enabled = false;
            inverseCheckLink.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            inverseCheckLink.Location = new System.Drawing.Point(155, 8);
            inverseCheckLink.Name = "inverseCheckLink";
            inverseCheckLink.Size = new System.Drawing.Size(61, 19);
            inverseCheckLink.TabIndex = 1;
            inverseCheckLink.TabStop = true;
            inverseCheckLink.Text = "全选取消";
            toolTip.SetToolTip(inverseCheckLink, "全选取消");
            inverseCheckLink.LinkClicked += new LinkLabelLinkClickedEventHandler(InverseCheck_LinkClicked);
            // 
            // bottomPanel
            // 
            bottomPanel.Controls.Add(inverseCheckLink);
            bottomPanel.Controls.Add(checkAllLink);
            bottomPanel.Dock = DockStyle.Bottom;
            bottomPanel.Location = new System.Drawing.Point(0, 145);
            bottomPanel.Name = "bottomPanel";
            bottomPanel.Size = new System.Drawing.Size(219, 35);
            bottomPanel.TabIndex = 1;
            // 
            // containerPanel
            // 
            containerPanel.AutoScroll = true;
            containerPanel.Dock = DockStyle.Fill;
            containerPanel.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            containerPanel.Location = new System.Drawing.Point(0, 0);
            containerPanel.Name = "containerPanel";
            containerPanel.Size = new System.Drawing.Size(219, 145);
            containerPanel.TabIndex = 2;
            // 
            // imageList
            // 
            imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
            imageList.TransparentColor = System.Drawing.Color.Transparent;
            imageList.Images.SetKeyName(0, "baidu.png");
            imageList.Images.SetKeyName(1, "google.png");
            imageList.Images.SetKeyName(2, "sogou.png");
            imageList.Images.SetKeyName(3, "qihoo.png");
            imageList.Images.SetKeyName(4, "14.png");
            imageList.Images.SetKeyName(5, "6.png");
            imageList.Images.SetKeyName(6, "5.png");
            imageList.Images.SetKeyName(7, "4.png");
            imageList.Images.SetKeyName(8, "11.png");
            imageList.Images.SetKeyName(9, "13.png");
            imageList.Images.SetKeyName(10, "15.png");
            imageList.Images.SetKeyName(11, "edm.png");
            imageList.Images.SetKeyName(12, "8.png");
            // 
            // CheckAccountList
            // 
            AutoScaleMode = AutoScaleMode.None;
            AutoScroll = true;
            Controls.Add(containerPanel);
            Controls.Add(bottomPanel);
            Name = "CheckAccountList";
            Size = new System.Drawing.Size(219, 180);
            bottomPanel.ResumeLayout(false);
            bottomPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
