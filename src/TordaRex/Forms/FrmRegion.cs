/*
 * Lets the user pick exactly one execution region from a two-level tree and hands the chosen id
 * back through Value. When the form is shown, the tree is bound to the region table, the node
 * whose id equals Value is checked, and its branch is expanded. BeforeCheckNode keeps the check
 * single by clearing the old one through ClearCheckState before a new one is applied, and
 * okBtn_Click reads the remaining check back with GetCheckedId. Value is therefore both input and
 * output, and it must hold a valid id before ShowDialog is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;

namespace TordaRex.Forms
{
    /// <summary>
    /// Single-choice region picker. The caller sets Value to the current region id before showing
    /// the form, and reads Value back after DialogResult.OK.
    /// </summary>
    public class FrmRegion : XtraForm
    {
        /// <summary>
        /// Tree of regions. InitializeComponent links its rows into parents and children through
        /// the id and pid fields, shows checkboxes and turns off editing.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList tl_bidRegion;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraEditors.SimpleButton cancelBtn;
        private DevExpress.XtraEditors.SimpleButton okBtn;
        private Label label1;

        ///<summary>
        /// 执行地域方案Key
        ///</summary>
        private int _scheme = 0;
        public int Scheme
        {
            get { return _scheme; }
            set { _scheme = value; }
        }
        ///<summary>
        /// 执行地域
        ///</summary>
        private int _value = 0;
        /// <summary>
        /// Read by FrmRegion_Shown and overwritten only when OK is confirmed, so on Cancel it keeps
        /// whatever the caller set. The default of 0 is looked up like any other id.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }

        private System.ComponentModel.IContainer components = null;

        public FrmRegion()
        {
            InitializeComponent();
        }

        private void treeList1_BeforeCheckNode(object sender, DevExpress.XtraTreeList.CheckNodeEventArgs e)
        {
            // Clicking a checked node cannot uncheck it. Checking another node first clears the
            // old one, so only a single node stays checked.
            if (e.PrevState == CheckState.Checked) e.CanCheck = false;
            else ClearCheckState();
        }
          
        private void treeList1_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
 
        }

        /// <summary>
        /// Unchecks the first checked node among top-level nodes and their direct children only.
        /// This relies on a single node being checked.
        /// </summary>
        private void ClearCheckState()
        {
            bool isFound = false;
            foreach (TreeListNode node in tl_bidRegion.Nodes)
            {
                // The inner loop's break only leaves the child scan, so once a child has been
                // cleared this flag stops the outer loop on its next pass.
                if (isFound) break;
                if (node.Checked) { node.Checked = false; isFound = true; break; }
                foreach (TreeListNode childNode in node.Nodes)
                {
                    if (childNode.Checked) { isFound = true;  childNode.Checked = false; break; }
                }
            }
        }
        private void FrmRegion_Shown(object sender, EventArgs e)
        {
            // The tree needs its data before FindNodeByFieldValue can locate a node, so the
            // binding has to come first.
            tl_bidRegion.DataSource = UiUtils.GetBidRegionTable();
            // Value must match an "id" in the region table, because the found node is used without
            // a null check.
            TreeListNode treeNode = tl_bidRegion.FindNodeByFieldValue("id", Value);
            treeNode.Checked = true;

            #region --移到对应节点上--
            // A top-level node expands itself. A child node expands its parent instead, so the
            // checked node is shown.
            if (treeNode.Level == 0) treeNode.ExpandAll();
            else
            {
                TreeListNode treeNodeParent = treeNode.ParentNode;
                treeNodeParent.ExpandAll();
            }
            #endregion
        }
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and Value stays as the caller set
            // it.
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Returns the "id" of the first checked node in the top two levels, or -1 if none is
        /// checked.
        /// </summary>
        private int GetCheckedId()
        {
            int id = -1;
            bool isFound = false;
            //遍历第一级分类
            foreach (TreeListNode node in tl_bidRegion.Nodes)
            {
                if (isFound) break;
                if (node.Checked)
                {
                    isFound = true;
                    // node["id"] reads the bound id cell. For example, a checked top-level node
                    // with id 3 returns 3 without scanning the nodes after it.
                    id = Convert.ToInt32(node["id"]);
                    break;
                }
                // Top-level nodes without children are skipped. A node checked two or more levels
                // down is not visited, so it leaves the result at -1.
                if (node.Nodes == null || node.Nodes.Count <= 0) continue;
                //不是第一层的且被选中了
                foreach (TreeListNode childNode in node.Nodes)
                {
                    //一旦已发现则退出
                    if (childNode.Checked)
                    {
                        isFound = true;
                        id = Convert.ToInt32(childNode["id"]);
                        break;
                    }
                }
            }
            return id;
        }
        private void okBtn_Click(object sender, EventArgs e)
        {
            //获取选中的节点
            int checkedValue = GetCheckedId();
            // -1 means nothing is checked. DialogResult stays unset, so the dialog remains open
            // for a choice.
            if (checkedValue == -1)
            {
                MessageBox.Show("请选择执行地域", "提示", MessageBoxButtons.OK);
            }
            else
            {
                Value = checkedValue;
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// The designer container is disposed only when called through Dispose(), not from the
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Desinger generated code

        /// <summary>
        /// Only regionName is shown. The hidden id and pid columns carry the keys that build the
        /// tree and that FindNodeByFieldValue and GetCheckedId read.
        /// </summary>
        private void InitializeComponent()
        {
            this.tl_bidRegion = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.cancelBtn = new DevExpress.XtraEditors.SimpleButton();
            this.okBtn = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tl_bidRegion)).BeginInit();
            this.SuspendLayout();
            // 
            // tl_bidRegion
            // 
            this.tl_bidRegion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tl_bidRegion.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2,
            this.treeListColumn3});
            this.tl_bidRegion.KeyFieldName = "id";
            this.tl_bidRegion.Location = new System.Drawing.Point(12, 45);
            this.tl_bidRegion.Name = "tl_bidRegion";
            this.tl_bidRegion.OptionsBehavior.Editable = false;
            this.tl_bidRegion.OptionsView.ShowCheckBoxes = true;
            this.tl_bidRegion.OptionsView.ShowColumns = false;
            this.tl_bidRegion.OptionsView.ShowFocusedFrame = false;
            this.tl_bidRegion.OptionsView.ShowHorzLines = false;
            this.tl_bidRegion.OptionsView.ShowIndicator = false;
            this.tl_bidRegion.OptionsView.ShowVertLines = false;
            this.tl_bidRegion.ParentFieldName = "pid";
            this.tl_bidRegion.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowForFocusedRow;
            this.tl_bidRegion.Size = new System.Drawing.Size(323, 340);
            this.tl_bidRegion.TabIndex = 1;
            this.tl_bidRegion.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.treeList1_BeforeCheckNode);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "treeListColumn1";
            this.treeListColumn1.FieldName = "regionName";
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
            // cancelBtn
            // 
            this.cancelBtn.AllowFocus = false;
            this.cancelBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cancelBtn.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.cancelBtn.Appearance.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.cancelBtn.Appearance.Options.UseFont = true;
            this.cancelBtn.Appearance.Options.UseForeColor = true;
            this.cancelBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.cancelBtn.Location = new System.Drawing.Point(260, 394);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 26);
            this.cancelBtn.TabIndex = 38;
            this.cancelBtn.Text = "取消";
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // okBtn
            // 
            this.okBtn.AllowFocus = false;
            this.okBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.okBtn.Appearance.BackColor = System.Drawing.Color.FromArgb(13, 120, 198);
            this.okBtn.Appearance.BorderColor = System.Drawing.Color.FromArgb(6, 89, 151);
            this.okBtn.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.okBtn.Appearance.ForeColor = System.Drawing.Color.White;
            this.okBtn.Appearance.Options.UseBackColor = true;
            this.okBtn.Appearance.Options.UseBorderColor = true;
            this.okBtn.Appearance.Options.UseFont = true;
            this.okBtn.Appearance.Options.UseForeColor = true;
            this.okBtn.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.okBtn.Location = new System.Drawing.Point(171, 394);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 26);
            this.okBtn.TabIndex = 39;
            this.okBtn.Text = "确定";
            this.okBtn.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(8, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(261, 20);
            this.label1.TabIndex = 40;
            this.label1.Text = "请选择执行地域，执行地域暂不支持多选";
            // 
            // FrmRegion
            // 
            this.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(347, 429);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.tl_bidRegion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRegion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "执行地域";
            this.Shown += new System.EventHandler(this.FrmRegion_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.tl_bidRegion)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
