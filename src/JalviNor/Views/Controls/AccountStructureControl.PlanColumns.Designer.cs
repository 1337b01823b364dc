using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalviNor.Controller;
using JalviNor.Models.ModelBase;
using JalviNor.Utils;
using NorraTor.Common;
using NorraTor.Controls;
using NorraTor.Entity;
using NorraTor.Properties;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Columns;
using SpreadsheetGear;

namespace JalviNor.Views.Controls {
    public partial class AccountStructureControl : XtraUserControl {
        void InitializeComponentPart5() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AccountStructureControl));
            colEndTime.Width = 95;

            // 
            // colClick_P
            //
            this.colClick_P.AppearanceCell.BackColor = Color.White;
            this.colClick_P.AppearanceCell.BackColor2 = Color.White;
            this.colClick_P.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            this.colClick_P.AppearanceCell.Options.UseFont = true;
            this.colClick_P.AppearanceCell.Options.UseTextOptions = true;
            this.colClick_P.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.colClick_P.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            this.colClick_P.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            this.colClick_P.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            this.colClick_P.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            this.colClick_P.AppearanceHeader.Options.UseBackColor = true;
            this.colClick_P.AppearanceHeader.Options.UseFont = true;
            this.colClick_P.AppearanceHeader.Options.UseForeColor = true;
            this.colClick_P.AppearanceHeader.Options.UseTextOptions = true;
            this.colClick_P.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            this.colClick_P.Caption = "点击";
            this.colClick_P.DisplayFormat.FormatString = "N2";
            this.colClick_P.DisplayFormat.FormatType = FormatType.Numeric;
            this.colClick_P.FieldName = "clicks";
            this.colClick_P.MinWidth = 10;
            this.colClick_P.Name = "colClick_P";
            this.colClick_P.OptionsColumn.AllowEdit = false;
            this.colClick_P.OptionsColumn.AllowShowHide = false;
            this.colClick_P.OptionsColumn.FixedWidth = true;
            this.colClick_P.Visible = true;
            this.colClick_P.VisibleIndex = 10;
            this.colClick_P.Width = 70;
            // 
            // colImpression_P
            //            
            this.colImpression_P.AppearanceCell.BackColor = Color.White;
            this.colImpression_P.AppearanceCell.BackColor2 = Color.White;
            this.colImpression_P.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            this.colImpression_P.AppearanceCell.Options.UseFont = true;
            this.colImpression_P.AppearanceCell.Options.UseTextOptions = true;
            this.colImpression_P.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.colImpression_P.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            this.colImpression_P.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            this.colImpression_P.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            this.colImpression_P.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            this.colImpression_P.AppearanceHeader.Options.UseBackColor = true;
            this.colImpression_P.AppearanceHeader.Options.UseFont = true;
            this.colImpression_P.AppearanceHeader.Options.UseForeColor = true;
            this.colImpression_P.AppearanceHeader.Options.UseTextOptions = true;
            this.colImpression_P.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            this.colImpression_P.Caption = "展示";
            this.colImpression_P.DisplayFormat.FormatString = "N2";
            this.colImpression_P.DisplayFormat.FormatType = FormatType.Numeric;
            this.colImpression_P.FieldName = "views";
            this.colImpression_P.MinWidth = 10;
            this.colImpression_P.Name = "colImpression_P";
            this.colImpression_P.OptionsColumn.AllowEdit = false;
            this.colImpression_P.OptionsColumn.AllowShowHide = false;
            this.colImpression_P.OptionsColumn.FixedWidth = true;
            this.colImpression_P.Visible = true;
            this.colImpression_P.VisibleIndex = 11;
            this.colImpression_P.Width = 70;
            // 
            // colConsume_P
            // 
            this.colConsume_P.AppearanceCell.BackColor = Color.White;
            this.colConsume_P.AppearanceCell.BackColor2 = Color.White;
            this.colConsume_P.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            this.colConsume_P.AppearanceCell.Options.UseFont = true;
            this.colConsume_P.AppearanceCell.Options.UseTextOptions = true;
            this.colConsume_P.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.colConsume_P.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            this.colConsume_P.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            this.colConsume_P.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            this.colConsume_P.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            this.colConsume_P.AppearanceHeader.Options.UseBackColor = true;
            this.colConsume_P.AppearanceHeader.Options.UseFont = true;
            this.colConsume_P.AppearanceHeader.Options.UseForeColor = true;
            this.colConsume_P.AppearanceHeader.Options.UseTextOptions = true;
            this.colConsume_P.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            this.colConsume_P.Caption = "消费";
            this.colConsume_P.DisplayFormat.FormatString = "N2";
            this.colConsume_P.DisplayFormat.FormatType = FormatType.Numeric;
            this.colConsume_P.FieldName = "totalcost";
            this.colConsume_P.MinWidth = 10;
            this.colConsume_P.Name = "colConsume_P";
            this.colConsume_P.OptionsColumn.AllowEdit = false;
            this.colConsume_P.OptionsColumn.AllowShowHide = false;
            this.colConsume_P.OptionsColumn.FixedWidth = true;
            this.colConsume_P.Visible = true;
            this.colConsume_P.VisibleIndex = 12;
            this.colConsume_P.Width = 70;
            // 
            // colClickRate_P
            // 
            this.colClickRate_P.AppearanceCell.BackColor = Color.White;
            this.colClickRate_P.AppearanceCell.BackColor2 = Color.White;
            this.colClickRate_P.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            this.colClickRate_P.AppearanceCell.Options.UseFont = true;
            this.colClickRate_P.AppearanceCell.Options.UseTextOptions = true;
            this.colClickRate_P.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.colClickRate_P.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            this.colClickRate_P.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            this.colClickRate_P.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            this.colClickRate_P.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            this.colClickRate_P.AppearanceHeader.Options.UseBackColor = true;
            this.colClickRate_P.AppearanceHeader.Options.UseFont = true;
            this.colClickRate_P.AppearanceHeader.Options.UseForeColor = true;
            this.colClickRate_P.AppearanceHeader.Options.UseTextOptions = true;
            this.colClickRate_P.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            this.colClickRate_P.Caption = "点击率";
            this.colClickRate_P.DisplayFormat.FormatString = "P2";
            this.colClickRate_P.DisplayFormat.FormatType = FormatType.Numeric;
            this.colClickRate_P.FieldName = "clickrate";
            this.colClickRate_P.MinWidth = 10;
            this.colClickRate_P.Name = "colClickRate_P";
            this.colClickRate_P.OptionsColumn.AllowEdit = false;
            this.colClickRate_P.OptionsColumn.AllowShowHide = false;
            this.colClickRate_P.OptionsColumn.FixedWidth = true;
            this.colClickRate_P.Visible = true;
            this.colClickRate_P.VisibleIndex = 13;
            this.colClickRate_P.Width = 70;
            // 
            // colAveClickPrice_P
            // 
            this.colAveClickPrice_P.AppearanceCell.BackColor = Color.White;
            this.colAveClickPrice_P.AppearanceCell.BackColor2 = Color.White;
            this.colAveClickPrice_P.AppearanceCell.Font = new Font("微软雅黑", 9.5F);
            this.colAveClickPrice_P.AppearanceCell.Options.UseFont = true;
            this.colAveClickPrice_P.AppearanceCell.Options.UseTextOptions = true;
            this.colAveClickPrice_P.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.colAveClickPrice_P.AppearanceHeader.BackColor = Color.FromArgb(234, 235, 235);
            this.colAveClickPrice_P.AppearanceHeader.BackColor2 = Color.FromArgb(234, 235, 235);
            this.colAveClickPrice_P.AppearanceHeader.Font = new Font("微软雅黑", 9.5F);
            this.colAveClickPrice_P.AppearanceHeader.ForeColor = Color.FromArgb(15, 16, 16);
            this.colAveClickPrice_P.AppearanceHeader.Options.UseBackColor = true;
            this.colAveClickPrice_P.AppearanceHeader.Options.UseFont = true;
            this.colAveClickPrice_P.AppearanceHeader.Options.UseForeColor = true;
            this.colAveClickPrice_P.AppearanceHeader.Options.UseTextOptions = true;
            this.colAveClickPrice_P.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            this.colAveClickPrice_P.Caption = "平均点击价格";
            this.colAveClickPrice_P.DisplayFormat.FormatString = "N2";
            this.colAveClickPrice_P.DisplayFormat.FormatType = FormatType.Numeric;
            this.colAveClickPrice_P.FieldName = "clickprice";
            this.colAveClickPrice_P.MinWidth = 10;
            this.colAveClickPrice_P.Name = "colAveClickPrice_P";
            this.colAveClickPrice_P.OptionsColumn.AllowEdit = false;
            this.colAveClickPrice_P.OptionsColumn.AllowShowHide = false;
            this.colAveClickPrice_P.OptionsColumn.FixedWidth = true;
            this.colAveClickPrice_P.Visible = true;
            this.colAveClickPrice_P.VisibleIndex = 14;
            this.colAveClickPrice_P.Width = 85;
            // 
            // pnlbottom_InPlanPage
            // 
            this.pnlbottom_InPlanPage.Appearance.BackColor = Color.White;
            this.pnlbottom_InPlanPage.Appearance.Options.UseBackColor = true;
            this.pnlbottom_InPlanPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlbottom_InPlanPage.Controls.Add(this.planInfoPnl);
            this.pnlbottom_InPlanPage.Dock = DockStyle.Bottom;
            this.pnlbottom_InPlanPage.Location = new Point(0, 323);
            this.pnlbottom_InPlanPage.Name = "pnlbottom_InPlanPage";
            this.pnlbottom_InPlanPage.Size = new Size(753, 138);
            this.pnlbottom_InPlanPage.TabIndex = 1;
            // 
            // planInfoPnl
            // 
            this.planInfoPnl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.planInfoPnl.BackColor = Color.Transparent;
            this.planInfoPnl.Data = null;
            this.planInfoPnl.Location = new Point(10, 0);
            this.planInfoPnl.Name = "planInfoPnl";
            this.planInfoPnl.Size = new Size(733, 138);
            this.planInfoPnl.TabIndex = 0;
            this.planInfoPnl.InfoChanged += new InfoChangedEventHandler(this.PlanInfoPnl_InfoChanged);
            // 
            // pnltop_InPlanPage
            // 
            this.pnltop_InPlanPage.Appearance.BackColor = Color.White;
            this.pnltop_InPlanPage.Appearance.Options.UseBackColor = true;
            this.pnltop_InPlanPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnltop_InPlanPage.Controls.Add(this.btnSchedule_Plan);
            this.pnltop_InPlanPage.Controls.Add(this.btnRegionTarget_Plan);
            this.pnltop_InPlanPage.Controls.Add(this.separatorPnl10);
            this.pnltop_InPlanPage.Controls.Add(this.separatorPnl9);
            this.pnltop_InPlanPage.Controls.Add(this.btnReject_Plan);
            this.pnltop_InPlanPage.Controls.Add(this.btnPause_Plan);
            this.pnltop_InPlanPage.Controls.Add(this.btnEnable_Plan);
            this.pnltop_InPlanPage.Controls.Add(this.btnDel_Plan);
            this.pnltop_InPlanPage.Controls.Add(this.btnAdd_Plan);
            this.pnltop_InPlanPage.Dock = DockStyle.Top;
            this.pnltop_InPlanPage.Location = new Point(0, 0);
            this.pnltop_InPlanPage.Name = "pnltop_InPlanPage";
            this.pnltop_InPlanPage.Size = new Size(753, 43);
            this.pnltop_InPlanPage.TabIndex = 2;
            // 
            // btnSchedule_Plan
            // 
            this.btnSchedule_Plan.AllowFocus = false;
            this.btnSchedule_Plan.Appearance.BackColor = Color.White;
            this.btnSchedule_Plan.Appearance.Font = new Font("微软雅黑", 9.25F);
            this.btnSchedule_Plan.Appearance.Options.UseBackColor = true;
            this.btnSchedule_Plan.Appearance.Options.UseFont = true;
            this.btnSchedule_Plan.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnSchedule_Plan.Image = ((Image)(resources.GetObject("btnSchedule_Plan.Image")));
            this.btnSchedule_Plan.Location = new Point(298, 7);
            this.btnSchedule_Plan.Name = "btnSchedule_Plan";
            this.btnSchedule_Plan.Size = new Size(107, 28);
            this.btnSchedule_Plan.TabIndex = 0;
            this.btnSchedule_Plan.Text = "设置推广时段";
            this.btnSchedule_Plan.Click += new EventHandler(this.BtnSchedule_Plan_Click);
            // 
            // btnRegionTarget_Plan
            // 
            this.btnRegionTarget_Plan.AllowFocus = false;
            this.btnRegionTarget_Plan.Appearance.BackColor = Color.White;
            this.btnRegionTarget_Plan.Appearance.Font = new Font("微软雅黑", 9.25F);
            this.btnRegionTarget_Plan.Appearance.Options.UseBackColor = true;
            this.btnRegionTarget_Plan.Appearance.Options.UseFont = true;
            this.btnRegionTarget_Plan.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnRegionTarget_Plan.Image = ((Image)(resources.GetObject("btnRegionTarget_Plan.Image")));
            this.btnRegionTarget_Plan.Location = new Point(405, 7);
            this.btnRegionTarget_Plan.Name = "btnRegionTarget_Plan";
            this.btnRegionTarget_Plan.Size = new Size(107, 28);
            this.btnRegionTarget_Plan.TabIndex = 1;
            this.btnRegionTarget_Plan.Text = "设置推广地域";
            this.btnRegionTarget_Plan.Click += new EventHandler(this.BtnRegionTarget_Plan_Click);
            // 
            // separatorPnl10
            // 
            this.separatorPnl10.Location = new Point(297, 6);
            this.separatorPnl10.Name = "separatorPnl10";
            this.separatorPnl10.Size = new Size(1, 30);
            this.separatorPnl10.TabIndex = 2;
            // 
            // separatorPnl9
            // 
            this.separatorPnl9.Location = new Point(125, 6);
            this.separatorPnl9.Name = "separatorPnl9";
            this.separatorPnl9.Size = new Size(1, 30);
            this.separatorPnl9.TabIndex = 3;
            // 
            // btnReject_Plan
            // 
            this.btnReject_Plan.AllowFocus = false;
            this.btnReject_Plan.Appearance.BackColor = Color.White;
            this.btnReject_Plan.Appearance.Font = new Font("微软雅黑", 9.25F);
            this.btnReject_Plan.Appearance.Options.UseBackColor = true;
            this.btnReject_Plan.Appearance.Options.UseFont = true;
            this.btnReject_Plan.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnReject_Plan.Image = ((Image)(resources.GetObject("btnReject_Plan.Image")));
            this.btnReject_Plan.Location = new Point(240, 7);
            this.btnReject_Plan.Name = "btnReject_Plan";
            this.btnReject_Plan.Size = new Size(57, 28);
            this.btnReject_Plan.TabIndex = 4;
            this.btnReject_Plan.Text = "还原";
            this.btnReject_Plan.Click += new EventHandler(this.BtnReject_Plan_Click);
            // 
            // btnPause_Plan
            // 
            this.btnPause_Plan.AllowFocus = false;
            this.btnPause_Plan.Appearance.BackColor = Color.White;
            this.btnPause_Plan.Appearance.Font = new Font("微软雅黑", 9.25F);
            this.btnPause_Plan.Appearance.Options.UseBackColor = true;
            this.btnPause_Plan.Appearance.Options.UseFont = true;
            this.btnPause_Plan.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnPause_Plan.Image = ((Image)(resources.GetObject("btnPause_Plan.Image")));
            this.btnPause_Plan.Location = new Point(183, 7);
            this.btnPause_Plan.Name = "btnPause_Plan";
            this.btnPause_Plan.Size = new Size(57, 28);
            this.btnPause_Plan.TabIndex = 5;
            this.btnPause_Plan.Text = "暂停";
            this.btnPause_Plan.Click += new EventHandler(this.BtnPause_Plan_Click);
            // 
            // btnEnable_Plan
            // 
            this.btnEnable_Plan.AllowFocus = false;
            this.btnEnable_Plan.Appearance.BackColor = Color.White;
            this.btnEnable_Plan.Appearance.Font = new Font("微软雅黑", 9.25F);
            this.btnEnable_Plan.Appearance.Options.UseBackColor = true;
            this.btnEnable_Plan.Appearance.Options.UseFont = true;
            this.btnEnable_Plan.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnEnable_Plan.Image = ((Image)(resources.GetObject("btnEnable_Plan.Image")));
            this.btnEnable_Plan.Location = new Point(126, 7);
            this.btnEnable_Plan.Name = "btnEnable_Plan";
            this.btnEnable_Plan.Size = new Size(57, 28);
            this.btnEnable_Plan.TabIndex = 6;
            this.btnEnable_Plan.Text = "启用";
            this.btnEnable_Plan.Click += new EventHandler(this.BtnEnable_Plan_Click);
            // 
            // btnDel_Plan
            // 
            this.btnDel_Plan.AllowFocus = false;
            this.btnDel_Plan.Appearance.BackColor = Color.White;
            this.btnDel_Plan.Appearance.Font = new Font("微软雅黑", 9.25F);
            this.btnDel_Plan.Appearance.Options.UseBackColor = true;
            this.btnDel_Plan.Appearance.Options.UseFont = true;
            this.btnDel_Plan.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnDel_Plan.Image = ((Image)(resources.GetObject("btnDel_Plan.Image")));
            this.btnDel_Plan.Location = new Point(68, 7);
            this.btnDel_Plan.Name = "btnDel_Plan";
            this.btnDel_Plan.Size = new Size(57, 28);
            this.btnDel_Plan.TabIndex = 7;
            this.btnDel_Plan.Text = "删除";
            this.btnDel_Plan.Click += new EventHandler(this.BtnDel_Plan_Click);
            // 
            // btnAdd_Plan
            // 
            this.btnAdd_Plan.AllowFocus = false;
            this.btnAdd_Plan.Appearance.BackColor = Color.White;
            this.btnAdd_Plan.Appearance.Font = new Font("微软雅黑", 9.25F);
            this.btnAdd_Plan.Appearance.Options.UseBackColor = true;
            this.btnAdd_Plan.Appearance.Options.UseFont = true;
            this.btnAdd_Plan.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnAdd_Plan.Image = ((Image)(resources.GetObject("btnAdd_Plan.Image")));
            this.btnAdd_Plan.Location = new Point(11, 7);
            this.btnAdd_Plan.Name = "btnAdd_Plan";
            this.btnAdd_Plan.Size = new Size(57, 28);
            this.btnAdd_Plan.TabIndex = 8;
            this.btnAdd_Plan.Text = "添加";
            this.btnAdd_Plan.Click += new EventHandler(this.BtnAdd_Plan_Click);
            //
            //accountTabPage
            //
            this.accountTabPage.Controls.Add(this.accountGraphControl1);
            this.accountTabPage.Name = "accountTabPage";
            this.accountTabPage.Size = new System.Drawing.Size(753, 461);
            this.accountTabPage.Text = "账户";
            //
            //accountGraphControl1
            //
            this.accountGraphControl1.AccountName = null;
            this.accountGraphControl1.BackColor = System.Drawing.Color.White;
            this.accountGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accountGraphControl1.FromDate = new System.DateTime(((long)(0)));
            this.accountGraphControl1.Location = new System.Drawing.Point(0, 0);
            this.accountGraphControl1.Name = "accountGraphControl1";
            this.accountGraphControl1.Size = new System.Drawing.Size(753, 461);
            this.accountGraphControl1.TabIndex = 0;
            this.accountGraphControl1.ToDate = new System.DateTime(((long)(0)));
            this.accountGraphControl1.Wait_Panel = null;
            // 
            // breadCrumbNavigationControl
            // 
            this.breadCrumbNavigationControl.Appearance.BackColor = Color.White;
            this.breadCrumbNavigationControl.Appearance.Font = new Font("微软雅黑", 9.25F);
            this.breadCrumbNavigationControl.Appearance.Options.UseBackColor = true;
            this.breadCrumbNavigationControl.Appearance.Options.UseFont = true;
            this.breadCrumbNavigationControl.Dock = DockStyle.Top;
            this.breadCrumbNavigationControl.Location = new Point(0, 0);
            this.breadCrumbNavigationControl.Name = "breadCrumbNavigationControl";
            this.breadCrumbNavigationControl.Size = new Size(1023, 32);
            this.breadCrumbNavigationControl.TabIndex = 14;
            this.breadCrumbNavigationControl.LinkClickedEvent += new LinkClickedEventHandler(this.BreadCrumbNavigationControl_LinkClickedEvent);
            // 
            // progressPanel
            //
            this.progressPanel.Anchor = AnchorStyles.None;
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.progressPanel.AppearanceCaption.ForeColor = System.Drawing.Color.Maroon;
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceCaption.Options.UseForeColor = true;
            this.progressPanel.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.Caption = "请稍候...";
            this.progressPanel.Location = new System.Drawing.Point(250, 98);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.ShowDescription = false;
            this.progressPanel.Size = new System.Drawing.Size(145, 74);
            this.progressPanel.TabIndex = 11;
            this.progressPanel.Text = "progressPanel1";
            this.progressPanel.Visible = false;
            // 
            // splitterControl　
            //            
            this.splitterControl.Location = new Point(259, 32);
            this.splitterControl.MinExtra = 15;
            this.splitterControl.MinSize = 15;
            this.splitterControl.Name = "splitterControl";
            this.splitterControl.Size = new Size(5, 495);
            this.splitterControl.TabIndex = 12;
            this.splitterControl.TabStop = false;
            // 
            // bottomPnl
            // 
            this.bottomPnl.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.bottomPnl.Appearance.BackColor = Color.White;
            this.bottomPnl.Appearance.Options.UseBackColor = true;
            this.bottomPnl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPnl.Controls.Add(this.labelControl2);
            this.bottomPnl.Controls.Add(this.labelControl1);
            this.bottomPnl.Controls.Add(this.searchButtonEdit);
            this.bottomPnl.Controls.Add(this.statisticalComboBoxEdit);
            this.bottomPnl.Controls.Add(this.gridfilterICBE);
            this.bottomPnl.Controls.Add(this.labelControl3);
            this.bottomPnl.Location = new Point(416, 0);
            this.bottomPnl.Name = "bottomPnl";
            this.bottomPnl.Size = new Size(608, 32);
            this.bottomPnl.TabIndex = 15;
            // 
            // labelControl2
            //
            this.labelControl2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.labelControl2.Appearance.Font = new Font("微软雅黑", 9.25F);
            this.labelControl2.Location = new Point(173, 6);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(29, 19);
            this.labelControl2.TabIndex = 11;
            this.labelControl2.Text = "搜索:";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.labelControl1.Appearance.Font = new Font("微软雅黑", 9.25F);
            this.labelControl1.Location = new Point(5, 6);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(29, 19);
            this.labelControl1.TabIndex = 12;
            this.labelControl1.Text = "筛选:";
            // 
            // searchButtonEdit
            // 
            this.searchButtonEdit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.searchButtonEdit.Location = new Point(205, 4);
            this.searchButtonEdit.Name = "searchButtonEdit";
            this.searchButtonEdit.Properties.Appearance.Font = new Font("微软雅黑", 9F);
            this.searchButtonEdit.Properties.Appearance.Options.UseFont = true;
            this.searchButtonEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, ImageLocation.MiddleCenter, ((Image)(resources.GetObject("searchButtonEdit.Properties.Buttons"))), new KeyShortcut(Keys.None), ((AppearanceObject)(new SerializableAppearanceObject())), "", null, null, true),
            new EditorButton(ButtonPredefines.Glyph, "", -1, true, false, false, ImageLocation.MiddleCenter, ((Image)(resources.GetObject("searchButtonEdit.Properties.Buttons1"))), new KeyShortcut(Keys.None), ((AppearanceObject)(new SerializableAppearanceObject())), "", null, null, true)});
            this.searchButtonEdit.Properties.EditValueChangedDelay = 500;
            this.searchButtonEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.searchButtonEdit.Size = new Size(134, 24);
            this.searchButtonEdit.TabIndex = 13;
            this.searchButtonEdit.ButtonClick += new ButtonPressedEventHandler(this.SearchButtonEdit_ButtonClick);
            this.searchButtonEdit.EditValueChanged += new EventHandler(this.SearchButtonEdit_EditValueChanged);
            // 
            // statisticalComboBoxEdit
            // 
            this.statisticalComboBoxEdit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.statisticalComboBoxEdit.Location = new Point(386, 4);
            this.statisticalComboBoxEdit.Name = "statisticalComboBoxEdit";
            this.statisticalComboBoxEdit.Properties.Appearance.Font = new Font("微软雅黑", 9F);
            this.statisticalComboBoxEdit.Properties.Appearance.Options.UseFont = true;
            this.statisticalComboBoxEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.statisticalComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.statisticalComboBoxEdit.Size = new Size(220, 24);
            this.statisticalComboBoxEdit.TabIndex = 14;
            this.statisticalComboBoxEdit.SelectedIndexChanged += new EventHandler(this.StatisticalComboBoxEdit_SelectedIndexChanged);
            // 
            // gridfilterICBE
            // 
            this.gridfilterICBE.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.gridfilterICBE.EditValue = "all";
            this.gridfilterICBE.Location = new Point(37, 4);
            this.gridfilterICBE.Name = "gridfilterICBE";
            this.gridfilterICBE.Properties.AllowMouseWheel = false;
            this.gridfilterICBE.Properties.Appearance.Font = new Font("微软雅黑", 9F);
            this.gridfilterICBE.Properties.Appearance.ForeColor = Color.FromArgb(101, 107, 122);
            this.gridfilterICBE.Properties.Appearance.Options.UseFont = true;
            this.gridfilterICBE.Properties.Appearance.Options.UseForeColor = true;
            this.gridfilterICBE.Properties.AppearanceDropDown.Font = new Font("微软雅黑", 9.5F);
            this.gridfilterICBE.Properties.AppearanceDropDown.ForeColor = Color.FromArgb(101, 107, 122);
            this.gridfilterICBE.Properties.AppearanceDropDown.Options.UseFont = true;
            this.gridfilterICBE.Properties.AppearanceDropDown.Options.UseForeColor = true;
            this.gridfilterICBE.Properties.AppearanceFocused.Font = new Font("微软雅黑", 9.5F);
            this.gridfilterICBE.Properties.AppearanceFocused.ForeColor = Color.FromArgb(101, 107, 122);
            this.gridfilterICBE.Properties.AppearanceFocused.Options.UseFont = true;
            this.gridfilterICBE.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.gridfilterICBE.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.gridfilterICBE.Properties.Items.AddRange(new ImageComboBoxItem[] {
            new ImageComboBoxItem("全部物料", "all", -1),
            new ImageComboBoxItem("有错误的物料", "incorrect", -1),
            new ImageComboBoxItem("未上传的本地更改", "modified", -1)});
            this.gridfilterICBE.Size = new Size(121, 24);
            this.gridfilterICBE.TabIndex = 15;
            this.gridfilterICBE.SelectedIndexChanged += new EventHandler(this.GridFilterICBE_SelectedIndexChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));            
            this.labelControl3.Appearance.Font = new Font("微软雅黑", 9.25F);
            this.labelControl3.Location = new Point(354, 6);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(29, 19);
            this.labelControl3.TabIndex = 16;
            this.labelControl3.Text = "统计:";
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // AccountStructureControl
            // 
            this.Appearance.Font = new Font("微软雅黑", 9F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.bottomPnl);
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.accStructureTabControl);
            this.Controls.Add(this.splitterControl);
            this.Controls.Add(this.accountTreeList);
            this.Controls.Add(this.breadCrumbNavigationControl);
            this.Name = "AccountStructureControl";
            this.Size = new Size(1023, 527);
            ((ISupportInitialize)(this.accountTreeList)).EndInit();
            ((ISupportInitialize)(this.imageCollection_TreeIcon)).EndInit();
            ((ISupportInitialize)(this.accStructureTabControl)).EndInit();
            this.accStructureTabControl.ResumeLayout(false);
            ((ISupportInitialize)(this.imageCollection_IncorrectRow)).EndInit();
            this.keywordTabPage.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlfill_InKeywordPage)).EndInit();
            this.pnlfill_InKeywordPage.ResumeLayout(false);
            ((ISupportInitialize)(this.keywordGridControl)).EndInit();
            this.contextMenuStrip_K.ResumeLayout(false);
            ((ISupportInitialize)(this.keywordGridView)).EndInit();
            ((ISupportInitialize)(this.cmbRowState_K)).EndInit();
            ((ISupportInitialize)(this.imageCollection_RowState)).EndInit();
            ((ISupportInitialize)(this.cmbCheckState_K)).EndInit();
            ((ISupportInitialize)(this.cmbMatchType_K)).EndInit();
            ((ISupportInitialize)(this.cmbPause_K)).EndInit();
            ((ISupportInitialize)(this.cmbQuality_K)).EndInit();
            ((ISupportInitialize)(this.imageCollection_Quality)).EndInit();
            ((ISupportInitialize)(this.pnlbottom_InKeywordPage)).EndInit();
            this.pnlbottom_InKeywordPage.ResumeLayout(false);
            ((ISupportInitialize)(this.pnltop_InKeywordPage)).EndInit();
            this.pnltop_InKeywordPage.ResumeLayout(false);
            ((ISupportInitialize)(this.separatorPnl3)).EndInit();
            ((ISupportInitialize)(this.separatorPnl2)).EndInit();
            ((ISupportInitialize)(this.separatorPnl1)).EndInit();
            this.ideaTabPage.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlfill_InIdeaPage)).EndInit();
            this.pnlfill_InIdeaPage.ResumeLayout(false);
            ((ISupportInitialize)(this.ideaGridControl)).EndInit();
            this.contextMenuStrip_I.ResumeLayout(false);
            ((ISupportInitialize)(this.ideaGridView)).EndInit();
            ((ISupportInitialize)(this.cmbRowState_I)).EndInit();
            ((ISupportInitialize)(this.cmbCheckState_I)).EndInit();
            ((ISupportInitialize)(this.cmbPause_I)).EndInit();
            ((ISupportInitialize)(this.pnlbottom_InIdeaPage)).EndInit();
            this.pnlbottom_InIdeaPage.ResumeLayout(false);
            ((ISupportInitialize)(this.pnltop_InIdeaPage)).EndInit();
            this.pnltop_InIdeaPage.ResumeLayout(false);
            ((ISupportInitialize)(this.separatorPnl6)).EndInit();
            ((ISupportInitialize)(this.separatorPnl5)).EndInit();
            ((ISupportInitialize)(this.separatorPnl4)).EndInit();
            this.groupTabPage.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlfill_InGrupPage)).EndInit();
            this.pnlfill_InGrupPage.ResumeLayout(false);
            ((ISupportInitialize)(this.groupGridControl)).EndInit();
            this.contextMenuStrip_G.ResumeLayout(false);
            ((ISupportInitialize)(this.groupGridView)).EndInit();
            ((ISupportInitialize)(this.cmbRowState_G)).EndInit();
            ((ISupportInitialize)(this.cmbCheckState_G)).EndInit();
            ((ISupportInitialize)(this.cmbPause_G)).EndInit();
            ((ISupportInitialize)(this.pnlbottom_InGroupPage)).EndInit();
            this.pnlbottom_InGroupPage.ResumeLayout(false);
            ((ISupportInitialize)(this.pnltop_InGroupPage)).EndInit();
            this.pnltop_InGroupPage.ResumeLayout(false);
            ((ISupportInitialize)(this.separatorPnl8)).EndInit();
            ((ISupportInitialize)(this.separatorPnl7)).EndInit();
            this.planTabPage.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlfill_InPlanPage)).EndInit();
            this.pnlfill_InPlanPage.ResumeLayout(false);
            ((ISupportInitialize)(this.planGridControl)).EndInit();
            this.contextMenuStrip_P.ResumeLayout(false);
            ((ISupportInitialize)(this.planGridView)).EndInit();
            ((ISupportInitialize)(this.cmbRowState_P)).EndInit();
            ((ISupportInitialize)(this.cmbCheckState_P)).EndInit();
            ((ISupportInitialize)(this.cmbPause_P)).EndInit();
            ((ISupportInitialize)(this.pnlbottom_InPlanPage)).EndInit();
            this.pnlbottom_InPlanPage.ResumeLayout(false);
            ((ISupportInitialize)(this.pnltop_InPlanPage)).EndInit();
            this.pnltop_InPlanPage.ResumeLayout(false);
            ((ISupportInitialize)(this.separatorPnl10)).EndInit();
            ((ISupportInitialize)(this.separatorPnl9)).EndInit();
            this.accountTabPage.ResumeLayout(false);
            ((ISupportInitialize)(this.bottomPnl)).EndInit();
            this.bottomPnl.ResumeLayout(false);
            this.bottomPnl.PerformLayout();
            ((ISupportInitialize)(this.searchButtonEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.statisticalComboBoxEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.gridfilterICBE.Properties)).EndInit();
            ((ISupportInitialize)(this.dxErrorProvider)).EndInit();
            this.ResumeLayout(false);            

        }
    }
}
