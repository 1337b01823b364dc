/*
 * Shows a modal warning that lists account and plan names in a grid and lets the user either
 * continue or go back. The list passed to the constructor is bound to the grid in the Shown
 * handler. Each button closes the dialog by setting DialogResult, which the caller inspects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using AGBidHelper.Entity;
using TordaRex.Forms;

namespace TordaRex.Forms
{
    /// <summary>
    /// Asks whether to keep bidding when the listed plans advertise outside the bidding region. OK
    /// continues. Cancel, which closing the window also returns, goes back to change the region.
    /// </summary>
    public class FrmRegionPrompt : XtraForm
    {
        private DevExpress.XtraGrid.GridControl gridControl_bidHistPC;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewBidPC;
        private GridColumn accColumn;
        private GridColumn planColumn;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private SimpleButton btn_keepgoing;
        private SimpleButton btn_modifyRegion;

        /// <summary>
        /// Held by reference from the constructor until FrmRegionPrompt_Shown binds it to the grid.
        /// </summary>
        private List<AGBidHelper.Entity.AGEnterpriseKeywordInfo> datasource = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Each row must expose AccName and PlanName. The list is bound only when the form is
        /// shown, so it must be filled before then.
        /// </summary>
        public FrmRegionPrompt(List<AGBidHelper.Entity.AGEnterpriseKeywordInfo> datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
        }

        private void btn_keepgoing_Click(object sender, EventArgs e)
        {
            // Setting DialogResult ends ShowDialog with OK, which is the signal to keep bidding.
            this.DialogResult = DialogResult.OK;
        }

        private void btn_modifyRegion_Click(object sender, EventArgs e)
        {
            // Cancel here tells the caller to go back to region selection.
            this.DialogResult = DialogResult.Cancel;
        }

        private void FrmRegionPrompt_Shown(object sender, EventArgs e)
        {
            gridControl_bidHistPC.DataSource = datasource;
        }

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
        /// The grid shows two read-only columns bound to AccName and PlanName of each row.
        /// labelControl2 is a bordered label one pixel high that serves as a divider above the
        /// buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl_bidHistPC = new DevExpress.XtraGrid.GridControl();
            this.gridViewBidPC = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.accColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.planColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btn_keepgoing = new DevExpress.XtraEditors.SimpleButton();
            this.btn_modifyRegion = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_bidHistPC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBidPC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl_bidHistPC
            // 
            this.gridControl_bidHistPC.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridControl_bidHistPC.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.gridControl_bidHistPC.Location = new System.Drawing.Point(1, 47);
            this.gridControl_bidHistPC.MainView = this.gridViewBidPC;
            this.gridControl_bidHistPC.Name = "gridControl_bidHistPC";
            this.gridControl_bidHistPC.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.gridControl_bidHistPC.Size = new System.Drawing.Size(344, 163);
            this.gridControl_bidHistPC.TabIndex = 145;
            this.gridControl_bidHistPC.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewBidPC,
            this.gridView3});
            // 
            // gridViewBidPC
            // 
            this.gridViewBidPC.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.gridViewBidPC.Appearance.EvenRow.BackColor2 = System.Drawing.Color.FromArgb(251, 251, 251);
            this.gridViewBidPC.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewBidPC.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(163, 189, 227);
            this.gridViewBidPC.Appearance.FocusedCell.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.gridViewBidPC.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewBidPC.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewBidPC.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(163, 189, 227);
            this.gridViewBidPC.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(163, 189, 227);
            this.gridViewBidPC.Appearance.FocusedRow.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.gridViewBidPC.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewBidPC.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gridViewBidPC.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewBidPC.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.gridViewBidPC.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewBidPC.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridViewBidPC.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridViewBidPC.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(163, 189, 227);
            this.gridViewBidPC.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.gridViewBidPC.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewBidPC.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewBidPC.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.gridViewBidPC.Appearance.Row.Options.UseFont = true;
            this.gridViewBidPC.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(163, 189, 227);
            this.gridViewBidPC.Appearance.SelectedRow.BorderColor = System.Drawing.Color.FromArgb(163, 189, 227);
            this.gridViewBidPC.Appearance.SelectedRow.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.gridViewBidPC.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewBidPC.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.gridViewBidPC.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewBidPC.ColumnPanelRowHeight = 25;
            this.gridViewBidPC.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.accColumn,
            this.planColumn});
            this.gridViewBidPC.CustomizationFormBounds = new System.Drawing.Rectangle(996, 541, 216, 187);
            this.gridViewBidPC.GridControl = this.gridControl_bidHistPC;
            this.gridViewBidPC.Name = "gridViewBidPC";
            this.gridViewBidPC.OptionsDetail.EnableMasterViewMode = false;
            this.gridViewBidPC.OptionsPrint.AutoWidth = false;
            this.gridViewBidPC.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewBidPC.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewBidPC.OptionsView.ShowGroupPanel = false;
            this.gridViewBidPC.OptionsView.ShowIndicator = false;
            this.gridViewBidPC.PaintStyleName = "Skin";
            // 
            // accColumn
            // 
            this.accColumn.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.accColumn.AppearanceCell.Options.UseFont = true;
            this.accColumn.AppearanceCell.Options.UseTextOptions = true;
            this.accColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.accColumn.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.accColumn.AppearanceHeader.Options.UseFont = true;
            this.accColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.accColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.accColumn.Caption = "账户";
            this.accColumn.FieldName = "AccName";
            this.accColumn.MinWidth = 50;
            this.accColumn.Name = "accColumn";
            this.accColumn.OptionsColumn.AllowEdit = false;
            this.accColumn.OptionsColumn.AllowMove = false;
            this.accColumn.Visible = true;
            this.accColumn.VisibleIndex = 0;
            this.accColumn.Width = 140;
            // 
            // planColumn
            // 
            this.planColumn.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.planColumn.AppearanceCell.Options.UseFont = true;
            this.planColumn.AppearanceCell.Options.UseTextOptions = true;
            this.planColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.planColumn.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.planColumn.AppearanceHeader.Options.UseFont = true;
            this.planColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.planColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.planColumn.Caption = "推广计划";
            this.planColumn.FieldName = "PlanName";
            this.planColumn.MinWidth = 30;
            this.planColumn.Name = "planColumn";
            this.planColumn.OptionsColumn.AllowEdit = false;
            this.planColumn.OptionsColumn.AllowMove = false;
            this.planColumn.UnboundType = DevExpress.Data.UnboundColumnType.Bound;
            this.planColumn.Visible = true;
            this.planColumn.VisibleIndex = 1;
            this.planColumn.Width = 120;
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.gridControl_bidHistPC;
            this.gridView3.Name = "gridView3";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.Location = new System.Drawing.Point(12, 7);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(324, 34);
            this.labelControl1.TabIndex = 146;
            this.labelControl1.Text = "以下推广计划设置的推广地域已超出竞价地域范围，是否继续\r\n执行！";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelControl2.Appearance.BorderColor = System.Drawing.Color.DarkGray;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.labelControl2.Location = new System.Drawing.Point(1, 226);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(344, 1);
            this.labelControl2.TabIndex = 147;
            // 
            // btn_keepgoing
            // 
            this.btn_keepgoing.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btn_keepgoing.Appearance.BackColor = System.Drawing.Color.FromArgb(13, 120, 198);
            this.btn_keepgoing.Appearance.BorderColor = System.Drawing.Color.FromArgb(6, 89, 151);
            this.btn_keepgoing.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btn_keepgoing.Appearance.ForeColor = System.Drawing.Color.White;
            this.btn_keepgoing.Appearance.Options.UseBackColor = true;
            this.btn_keepgoing.Appearance.Options.UseBorderColor = true;
            this.btn_keepgoing.Appearance.Options.UseFont = true;
            this.btn_keepgoing.Appearance.Options.UseForeColor = true;
            this.btn_keepgoing.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btn_keepgoing.Location = new System.Drawing.Point(163, 235);
            this.btn_keepgoing.Name = "btn_keepgoing";
            this.btn_keepgoing.Size = new System.Drawing.Size(75, 26);
            this.btn_keepgoing.TabIndex = 148;
            this.btn_keepgoing.Text = "继续竞价";
            this.btn_keepgoing.Click += new System.EventHandler(this.btn_keepgoing_Click);
            // 
            // btn_modifyRegion
            // 
            this.btn_modifyRegion.AllowFocus = false;
            this.btn_modifyRegion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn_modifyRegion.Appearance.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btn_modifyRegion.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.btn_modifyRegion.Appearance.Options.UseFont = true;
            this.btn_modifyRegion.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btn_modifyRegion.Location = new System.Drawing.Point(257, 236);
            this.btn_modifyRegion.Margin = new System.Windows.Forms.Padding(0);
            this.btn_modifyRegion.Name = "btn_modifyRegion";
            this.btn_modifyRegion.Size = new System.Drawing.Size(76, 25);
            this.btn_modifyRegion.TabIndex = 149;
            this.btn_modifyRegion.Tag = "";
            this.btn_modifyRegion.Text = "更新地域";
            this.btn_modifyRegion.Click += new System.EventHandler(this.btn_modifyRegion_Click);
            // 
            // FrmRegionPrompt
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 269);
            this.Controls.Add(this.btn_modifyRegion);
            this.Controls.Add(this.btn_keepgoing);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.gridControl_bidHistPC);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRegionPrompt";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.FrmRegionPrompt_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl_bidHistPC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBidPC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
