using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using JalviNor.Views.Controls.Edit;
using DevExpress.XtraEditors.Controls;

namespace JalviNor.Views.Controls
{
    public partial class AccountStructureControl : DevExpress.XtraEditors.XtraUserControl
    {
        
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountStructureControl));

            this.colIdeaDes1_I.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colIdeaDes1_I.Caption = "创意描述";
            this.colIdeaDes1_I.FieldName = "des4";
            this.colIdeaDes1_I.MinWidth = 10;
            this.colIdeaDes1_I.Name = "colIdeaDes1_I";
            this.colIdeaDes1_I.OptionsColumn.AllowEdit = false;
            this.colIdeaDes1_I.OptionsColumn.AllowShowHide = false;
            this.colIdeaDes1_I.OptionsColumn.FixedWidth = true;
            this.colIdeaDes1_I.Visible = true;
            this.colIdeaDes1_I.VisibleIndex = 5;
            this.colIdeaDes1_I.Width = 150;
            // 
            // colDisplayURL_I
            // 
            this.colDisplayURL_I.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colDisplayURL_I.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colDisplayURL_I.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colDisplayURL_I.AppearanceCell.Options.UseFont = true;
            this.colDisplayURL_I.AppearanceCell.Options.UseTextOptions = true;
            this.colDisplayURL_I.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colDisplayURL_I.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colDisplayURL_I.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colDisplayURL_I.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colDisplayURL_I.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colDisplayURL_I.AppearanceHeader.Options.UseBackColor = true;
            this.colDisplayURL_I.AppearanceHeader.Options.UseFont = true;
            this.colDisplayURL_I.AppearanceHeader.Options.UseForeColor = true;
            this.colDisplayURL_I.AppearanceHeader.Options.UseTextOptions = true;
            this.colDisplayURL_I.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colDisplayURL_I.Caption = "显示URL";
            this.colDisplayURL_I.FieldName = "displayUrl";
            this.colDisplayURL_I.MinWidth = 10;
            this.colDisplayURL_I.Name = "colDisplayURL_I";
            this.colDisplayURL_I.OptionsColumn.AllowEdit = false;
            this.colDisplayURL_I.OptionsColumn.AllowShowHide = false;
            this.colDisplayURL_I.OptionsColumn.FixedWidth = true;
            this.colDisplayURL_I.Visible = true;
            this.colDisplayURL_I.VisibleIndex = 6;
            this.colDisplayURL_I.Width = 140;
            // 
            // colLinkURL_I
            // 
            this.colLinkURL_I.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colLinkURL_I.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colLinkURL_I.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colLinkURL_I.AppearanceCell.Options.UseFont = true;
            this.colLinkURL_I.AppearanceCell.Options.UseTextOptions = true;
            this.colLinkURL_I.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colLinkURL_I.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colLinkURL_I.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colLinkURL_I.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colLinkURL_I.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colLinkURL_I.AppearanceHeader.Options.UseBackColor = true;
            this.colLinkURL_I.AppearanceHeader.Options.UseFont = true;
            this.colLinkURL_I.AppearanceHeader.Options.UseForeColor = true;
            this.colLinkURL_I.AppearanceHeader.Options.UseTextOptions = true;
            this.colLinkURL_I.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colLinkURL_I.Caption = "链接URL";
            this.colLinkURL_I.FieldName = "url";
            this.colLinkURL_I.MinWidth = 10;
            this.colLinkURL_I.Name = "colLinkURL_I";
            this.colLinkURL_I.OptionsColumn.AllowEdit = false;
            this.colLinkURL_I.OptionsColumn.AllowShowHide = false;
            this.colLinkURL_I.OptionsColumn.FixedWidth = true;
            this.colLinkURL_I.Visible = true;
            this.colLinkURL_I.VisibleIndex = 7;
            this.colLinkURL_I.Width = 140;
            // 
            // colIdeaStatus_I
            // 
            this.colIdeaStatus_I.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colIdeaStatus_I.AppearanceCell.Options.UseFont = true;
            this.colIdeaStatus_I.AppearanceCell.Options.UseTextOptions = true;
            this.colIdeaStatus_I.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colIdeaStatus_I.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colIdeaStatus_I.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colIdeaStatus_I.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colIdeaStatus_I.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colIdeaStatus_I.AppearanceHeader.Options.UseBackColor = true;
            this.colIdeaStatus_I.AppearanceHeader.Options.UseFont = true;
            this.colIdeaStatus_I.AppearanceHeader.Options.UseForeColor = true;
            this.colIdeaStatus_I.AppearanceHeader.Options.UseTextOptions = true;
            this.colIdeaStatus_I.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colIdeaStatus_I.Caption = "创意状态";
            this.colIdeaStatus_I.FieldName = "status";
            this.colIdeaStatus_I.MinWidth = 10;
            this.colIdeaStatus_I.Name = "colIdeaStatus_I";
            this.colIdeaStatus_I.OptionsColumn.AllowEdit = false;
            this.colIdeaStatus_I.OptionsColumn.AllowShowHide = false;
            this.colIdeaStatus_I.OptionsColumn.FixedWidth = true;
            this.colIdeaStatus_I.Visible = true;
            this.colIdeaStatus_I.VisibleIndex = 8;
            this.colIdeaStatus_I.Width = 86;
            // 
            // colIsPause_I
            // 
            this.colIsPause_I.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colIsPause_I.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colIsPause_I.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colIsPause_I.AppearanceCell.Options.UseFont = true;
            this.colIsPause_I.AppearanceCell.Options.UseTextOptions = true;
            this.colIsPause_I.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colIsPause_I.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colIsPause_I.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colIsPause_I.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colIsPause_I.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colIsPause_I.AppearanceHeader.Options.UseBackColor = true;
            this.colIsPause_I.AppearanceHeader.Options.UseFont = true;
            this.colIsPause_I.AppearanceHeader.Options.UseForeColor = true;
            this.colIsPause_I.AppearanceHeader.Options.UseTextOptions = true;
            this.colIsPause_I.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colIsPause_I.Caption = "启用/暂停";
            this.colIsPause_I.ColumnEdit = this.cmbPause_I;
            this.colIsPause_I.FieldName = "pause";
            this.colIsPause_I.MinWidth = 10;
            this.colIsPause_I.Name = "colIsPause_I";
            this.colIsPause_I.OptionsColumn.AllowEdit = false;
            this.colIsPause_I.OptionsColumn.AllowShowHide = false;
            this.colIsPause_I.OptionsColumn.FixedWidth = true;
            this.colIsPause_I.Visible = true;
            this.colIsPause_I.VisibleIndex = 9;
            this.colIsPause_I.Width = 70;
            // 
            // cmbPause_I
            // 
            this.cmbPause_I.AutoHeight = false;
            this.cmbPause_I.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cmbPause_I.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", (object)0, -1), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", (object)1, -1) });
            this.cmbPause_I.Name = "cmbPause_I";
            //
            // colClick_I
            // 
            this.colClick_I.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colClick_I.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colClick_I.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colClick_I.AppearanceCell.Options.UseFont = true;
            this.colClick_I.AppearanceCell.Options.UseTextOptions = true;
            this.colClick_I.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colClick_I.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colClick_I.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colClick_I.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colClick_I.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colClick_I.AppearanceHeader.Options.UseBackColor = true;
            this.colClick_I.AppearanceHeader.Options.UseFont = true;
            this.colClick_I.AppearanceHeader.Options.UseForeColor = true;
            this.colClick_I.AppearanceHeader.Options.UseTextOptions = true;
            this.colClick_I.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colClick_I.Caption = "点击";
            this.colClick_I.DisplayFormat.FormatString = "N2";
            this.colClick_I.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colClick_I.FieldName = "clicks";
            this.colClick_I.MinWidth = 10;
            this.colClick_I.Name = "colClick_I";
            this.colClick_I.OptionsColumn.AllowEdit = false;
            this.colClick_I.OptionsColumn.AllowShowHide = false;
            this.colClick_I.OptionsColumn.FixedWidth = true;
            this.colClick_I.Visible = true;
            this.colClick_I.VisibleIndex = 10;
            this.colClick_I.Width = 70;
            // 
            // colImpression_I
            // 
            this.colImpression_I.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colImpression_I.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colImpression_I.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colImpression_I.AppearanceCell.Options.UseFont = true;
            this.colImpression_I.AppearanceCell.Options.UseTextOptions = true;
            this.colImpression_I.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colImpression_I.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colImpression_I.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colImpression_I.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colImpression_I.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colImpression_I.AppearanceHeader.Options.UseBackColor = true;
            this.colImpression_I.AppearanceHeader.Options.UseFont = true;
            this.colImpression_I.AppearanceHeader.Options.UseForeColor = true;
            this.colImpression_I.AppearanceHeader.Options.UseTextOptions = true;
            this.colImpression_I.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colImpression_I.Caption = "展示";
            this.colImpression_I.DisplayFormat.FormatString = "N2";
            this.colImpression_I.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colImpression_I.FieldName = "views";
            this.colImpression_I.MinWidth = 10;
            this.colImpression_I.Name = "colImpression_I";
            this.colImpression_I.OptionsColumn.AllowEdit = false;
            this.colImpression_I.OptionsColumn.AllowShowHide = false;
            this.colImpression_I.OptionsColumn.FixedWidth = true;
            this.colImpression_I.Visible = true;
            this.colImpression_I.VisibleIndex = 11;
            this.colImpression_I.Width = 70;
            // 
            // colConsume_I
            // 
            this.colConsume_I.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colConsume_I.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colConsume_I.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colConsume_I.AppearanceCell.Options.UseFont = true;
            this.colConsume_I.AppearanceCell.Options.UseTextOptions = true;
            this.colConsume_I.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colConsume_I.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colConsume_I.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colConsume_I.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colConsume_I.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colConsume_I.AppearanceHeader.Options.UseBackColor = true;
            this.colConsume_I.AppearanceHeader.Options.UseFont = true;
            this.colConsume_I.AppearanceHeader.Options.UseForeColor = true;
            this.colConsume_I.AppearanceHeader.Options.UseTextOptions = true;
            this.colConsume_I.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colConsume_I.Caption = "消费";
            this.colConsume_I.DisplayFormat.FormatString = "N2";
            this.colConsume_I.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colConsume_I.FieldName = "totalcost";
            this.colConsume_I.MinWidth = 10;
            this.colConsume_I.Name = "colConsume_I";
            this.colConsume_I.OptionsColumn.AllowEdit = false;
            this.colConsume_I.OptionsColumn.AllowShowHide = false;
            this.colConsume_I.OptionsColumn.FixedWidth = true;
            this.colConsume_I.Visible = true;
            this.colConsume_I.VisibleIndex = 12;
            this.colConsume_I.Width = 70;
            // 
            // colClickRate_I
            // 
            this.colClickRate_I.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colClickRate_I.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colClickRate_I.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colClickRate_I.AppearanceCell.Options.UseFont = true;
            this.colClickRate_I.AppearanceCell.Options.UseTextOptions = true;
            this.colClickRate_I.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colClickRate_I.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colClickRate_I.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colClickRate_I.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colClickRate_I.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colClickRate_I.AppearanceHeader.Options.UseBackColor = true;
            this.colClickRate_I.AppearanceHeader.Options.UseFont = true;
            this.colClickRate_I.AppearanceHeader.Options.UseForeColor = true;
            this.colClickRate_I.AppearanceHeader.Options.UseTextOptions = true;
            this.colClickRate_I.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colClickRate_I.Caption = "点击率";
            this.colClickRate_I.DisplayFormat.FormatString = "P2";
            this.colClickRate_I.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colClickRate_I.FieldName = "clickrate";
            this.colClickRate_I.MinWidth = 10;
            this.colClickRate_I.Name = "colClickRate_I";
            this.colClickRate_I.OptionsColumn.AllowEdit = false;
            this.colClickRate_I.OptionsColumn.AllowShowHide = false;
            this.colClickRate_I.OptionsColumn.FixedWidth = true;
            this.colClickRate_I.Visible = true;
            this.colClickRate_I.VisibleIndex = 13;
            this.colClickRate_I.Width = 70;
            // 
            // colAveClickPrice_I
            // 
            this.colAveClickPrice_I.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colAveClickPrice_I.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colAveClickPrice_I.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colAveClickPrice_I.AppearanceCell.Options.UseFont = true;
            this.colAveClickPrice_I.AppearanceCell.Options.UseTextOptions = true;
            this.colAveClickPrice_I.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colAveClickPrice_I.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colAveClickPrice_I.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colAveClickPrice_I.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colAveClickPrice_I.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colAveClickPrice_I.AppearanceHeader.Options.UseBackColor = true;
            this.colAveClickPrice_I.AppearanceHeader.Options.UseFont = true;
            this.colAveClickPrice_I.AppearanceHeader.Options.UseForeColor = true;
            this.colAveClickPrice_I.AppearanceHeader.Options.UseTextOptions = true;
            this.colAveClickPrice_I.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colAveClickPrice_I.Caption = "平均点击价格";
            this.colAveClickPrice_I.DisplayFormat.FormatString = "N2";
            this.colAveClickPrice_I.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAveClickPrice_I.FieldName = "clickprice";
            this.colAveClickPrice_I.MinWidth = 10;
            this.colAveClickPrice_I.Name = "colAveClickPrice_I";
            this.colAveClickPrice_I.OptionsColumn.AllowEdit = false;
            this.colAveClickPrice_I.OptionsColumn.AllowShowHide = false;
            this.colAveClickPrice_I.OptionsColumn.FixedWidth = true;
            this.colAveClickPrice_I.Visible = true;
            this.colAveClickPrice_I.VisibleIndex = 14;
            this.colAveClickPrice_I.Width = 85;
            // 
            // pnlbottom_InIdeaPage
            // 
            this.pnlbottom_InIdeaPage.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlbottom_InIdeaPage.Appearance.Options.UseBackColor = true;
            this.pnlbottom_InIdeaPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlbottom_InIdeaPage.Controls.Add(this.ideaInfoPnl);
            this.pnlbottom_InIdeaPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlbottom_InIdeaPage.Location = new System.Drawing.Point(0, 271);
            this.pnlbottom_InIdeaPage.Name = "pnlbottom_InIdeaPage";
            this.pnlbottom_InIdeaPage.Size = new System.Drawing.Size(753, 190);
            this.pnlbottom_InIdeaPage.TabIndex = 1;
            // 
            // ideaInfoPnl
            // 
            this.ideaInfoPnl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ideaInfoPnl.BackColor = System.Drawing.Color.Transparent;
            this.ideaInfoPnl.Data = null;
            this.ideaInfoPnl.Location = new System.Drawing.Point(10, 0);
            this.ideaInfoPnl.Name = "ideaInfoPnl";
            this.ideaInfoPnl.Size = new System.Drawing.Size(733, 190);
            this.ideaInfoPnl.TabIndex = 0;
            this.ideaInfoPnl.InfoChanged += new InfoChangedEventHandler(IdeaInfoPnl_InfoChanged);
            // 
            // pnltop_InIdeaPage
            // 
            this.pnltop_InIdeaPage.Appearance.BackColor = System.Drawing.Color.White;
            this.pnltop_InIdeaPage.Appearance.Options.UseBackColor = true;
            this.pnltop_InIdeaPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnltop_InIdeaPage.Controls.Add(this.separatorPnl6);
            this.pnltop_InIdeaPage.Controls.Add(this.btnURLSet_Idea);
            this.pnltop_InIdeaPage.Controls.Add(this.btnReplace_Idea);
            this.pnltop_InIdeaPage.Controls.Add(this.btnInsert_Idea);
            this.pnltop_InIdeaPage.Controls.Add(this.separatorPnl5);
            this.pnltop_InIdeaPage.Controls.Add(this.separatorPnl4);
            this.pnltop_InIdeaPage.Controls.Add(this.btnReject_Idea);
            this.pnltop_InIdeaPage.Controls.Add(this.btnPause_Idea);
            this.pnltop_InIdeaPage.Controls.Add(this.btnEnable_Idea);
            this.pnltop_InIdeaPage.Controls.Add(this.btnDel_Idea);
            this.pnltop_InIdeaPage.Controls.Add(this.btnAdd_Idea);
            this.pnltop_InIdeaPage.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnltop_InIdeaPage.Location = new System.Drawing.Point(0, 0);
            this.pnltop_InIdeaPage.Name = "pnltop_InIdeaPage";
            this.pnltop_InIdeaPage.Size = new System.Drawing.Size(753, 43);
            this.pnltop_InIdeaPage.TabIndex = 2;
            // 
            // separatorPnl6
            // 
            this.separatorPnl6.Location = new System.Drawing.Point(412, 6);
            this.separatorPnl6.Name = "separatorPnl6";
            this.separatorPnl6.Size = new System.Drawing.Size(1, 30);
            this.separatorPnl6.TabIndex = 0;
            // 
            // btnURLSet_Idea
            // 
            this.btnURLSet_Idea.AllowFocus = false;
            this.btnURLSet_Idea.Appearance.BackColor = System.Drawing.Color.White;
            this.btnURLSet_Idea.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnURLSet_Idea.Appearance.Options.UseBackColor = true;
            this.btnURLSet_Idea.Appearance.Options.UseFont = true;
            this.btnURLSet_Idea.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnURLSet_Idea.Image = ((System.Drawing.Image)(resources.GetObject("btnURLSet_Idea.Image")));
            this.btnURLSet_Idea.Location = new System.Drawing.Point(413, 7);
            this.btnURLSet_Idea.Name = "btnURLSet_Idea";
            this.btnURLSet_Idea.Size = new System.Drawing.Size(80, 28);
            this.btnURLSet_Idea.TabIndex = 1;
            this.btnURLSet_Idea.Text = "设置URL";
            this.btnURLSet_Idea.Click += new System.EventHandler(this.BtnURLSet_Idea_Click);
            // 
            // btnReplace_Idea
            // 
            this.btnReplace_Idea.AllowFocus = false;
            this.btnReplace_Idea.Appearance.BackColor = System.Drawing.Color.White;
            this.btnReplace_Idea.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnReplace_Idea.Appearance.Options.UseBackColor = true;
            this.btnReplace_Idea.Appearance.Options.UseFont = true;
            this.btnReplace_Idea.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnReplace_Idea.Image = ((System.Drawing.Image)(resources.GetObject("btnReplace_Idea.Image")));
            this.btnReplace_Idea.Location = new System.Drawing.Point(298, 7);
            this.btnReplace_Idea.Name = "btnReplace_Idea";
            this.btnReplace_Idea.Size = new System.Drawing.Size(57, 28);
            this.btnReplace_Idea.TabIndex = 2;
            this.btnReplace_Idea.Text = "替换";
            this.btnReplace_Idea.Click += new System.EventHandler(this.BtnReplace_Idea_Click);
            // 
            // btnInsert_Idea
            // 
            this.btnInsert_Idea.AllowFocus = false;
            this.btnInsert_Idea.Appearance.BackColor = System.Drawing.Color.White;
            this.btnInsert_Idea.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnInsert_Idea.Appearance.Options.UseBackColor = true;
            this.btnInsert_Idea.Appearance.Options.UseFont = true;
            this.btnInsert_Idea.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnInsert_Idea.Image = ((System.Drawing.Image)(resources.GetObject("btnInsert_Idea.Image")));
            this.btnInsert_Idea.Location = new System.Drawing.Point(355, 7);
            this.btnInsert_Idea.Name = "btnInsert_Idea";
            this.btnInsert_Idea.Size = new System.Drawing.Size(57, 28);
            this.btnInsert_Idea.TabIndex = 3;
            this.btnInsert_Idea.Text = "插入";
            this.btnInsert_Idea.Click += new System.EventHandler(this.BtnInsert_Idea_Click);
            // 
            // separatorPnl5
            // 
            this.separatorPnl5.Location = new System.Drawing.Point(297, 6);
            this.separatorPnl5.Name = "separatorPnl5";
            this.separatorPnl5.Size = new System.Drawing.Size(1, 30);
            this.separatorPnl5.TabIndex = 4;
            // 
            // separatorPnl4
            // 
            this.separatorPnl4.Location = new System.Drawing.Point(125, 6);
            this.separatorPnl4.Name = "separatorPnl4";
            this.separatorPnl4.Size = new System.Drawing.Size(1, 30);
            this.separatorPnl4.TabIndex = 5;
            // 
            // btnReject_Idea
            // 
            this.btnReject_Idea.AllowFocus = false;
            this.btnReject_Idea.Appearance.BackColor = System.Drawing.Color.White;
            this.btnReject_Idea.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnReject_Idea.Appearance.Options.UseBackColor = true;
            this.btnReject_Idea.Appearance.Options.UseFont = true;
            this.btnReject_Idea.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnReject_Idea.Image = ((System.Drawing.Image)(resources.GetObject("btnReject_Idea.Image")));
            this.btnReject_Idea.Location = new System.Drawing.Point(240, 7);
            this.btnReject_Idea.Name = "btnReject_Idea";
            this.btnReject_Idea.Size = new System.Drawing.Size(57, 28);
            this.btnReject_Idea.TabIndex = 6;
            this.btnReject_Idea.Text = "还原";
            this.btnReject_Idea.Click += new System.EventHandler(this.BtnReject_Idea_Click);
            // 
            // btnPause_Idea
            // 
            this.btnPause_Idea.AllowFocus = false;
            this.btnPause_Idea.Appearance.BackColor = System.Drawing.Color.White;
            this.btnPause_Idea.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnPause_Idea.Appearance.Options.UseBackColor = true;
            this.btnPause_Idea.Appearance.Options.UseFont = true;
            this.btnPause_Idea.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnPause_Idea.Image = ((System.Drawing.Image)(resources.GetObject("btnPause_Idea.Image")));
            this.btnPause_Idea.Location = new System.Drawing.Point(183, 7);
            this.btnPause_Idea.Name = "btnPause_Idea";
            this.btnPause_Idea.Size = new System.Drawing.Size(57, 28);
            this.btnPause_Idea.TabIndex = 7;
            this.btnPause_Idea.Text = "暂停";
            this.btnPause_Idea.Click += new System.EventHandler(this.BtnPause_Idea_Click);
            // 
            // btnEnable_Idea
            // 
            this.btnEnable_Idea.AllowFocus = false;
            this.btnEnable_Idea.Appearance.BackColor = System.Drawing.Color.White;
            this.btnEnable_Idea.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnEnable_Idea.Appearance.Options.UseBackColor = true;
            this.btnEnable_Idea.Appearance.Options.UseFont = true;
            this.btnEnable_Idea.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnEnable_Idea.Image = ((System.Drawing.Image)(resources.GetObject("btnEnable_Idea.Image")));
            this.btnEnable_Idea.Location = new System.Drawing.Point(126, 7);
            this.btnEnable_Idea.Name = "btnEnable_Idea";
            this.btnEnable_Idea.Size = new System.Drawing.Size(57, 28);
            this.btnEnable_Idea.TabIndex = 8;
            this.btnEnable_Idea.Text = "启用";
            this.btnEnable_Idea.Click += new System.EventHandler(this.BtnEnable_Idea_Click);
            // 
            // btnDel_Idea
            // 
            this.btnDel_Idea.AllowFocus = false;
            this.btnDel_Idea.Appearance.BackColor = System.Drawing.Color.White;
            this.btnDel_Idea.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnDel_Idea.Appearance.Options.UseBackColor = true;
            this.btnDel_Idea.Appearance.Options.UseFont = true;
            this.btnDel_Idea.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnDel_Idea.Image = ((System.Drawing.Image)(resources.GetObject("btnDel_Idea.Image")));
            this.btnDel_Idea.Location = new System.Drawing.Point(68, 7);
            this.btnDel_Idea.Name = "btnDel_Idea";
            this.btnDel_Idea.Size = new System.Drawing.Size(57, 28);
            this.btnDel_Idea.TabIndex = 9;
            this.btnDel_Idea.Text = "删除";
            this.btnDel_Idea.Click += new System.EventHandler(this.BtnDel_Idea_Click);
            // 
            // btnAdd_Idea
            // 
            this.btnAdd_Idea.AllowFocus = false;
            this.btnAdd_Idea.Appearance.BackColor = System.Drawing.Color.White;
            this.btnAdd_Idea.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnAdd_Idea.Appearance.Options.UseBackColor = true;
            this.btnAdd_Idea.Appearance.Options.UseFont = true;
            this.btnAdd_Idea.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnAdd_Idea.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd_Idea.Image")));
            this.btnAdd_Idea.Location = new System.Drawing.Point(11, 7);
            this.btnAdd_Idea.Name = "btnAdd_Idea";
            this.btnAdd_Idea.Size = new System.Drawing.Size(57, 28);
            this.btnAdd_Idea.TabIndex = 10;
            this.btnAdd_Idea.Text = "添加";
            this.btnAdd_Idea.Click += new System.EventHandler(this.BtnAdd_Idea_Click);
            // 
            // groupTabPage
            // 
            this.groupTabPage.Controls.Add(this.pnlfill_InGrupPage);
            this.groupTabPage.Controls.Add(this.pnlbottom_InGroupPage);
            this.groupTabPage.Controls.Add(this.pnltop_InGroupPage);
            this.groupTabPage.Name = "groupTabPage";
            this.groupTabPage.Size = new System.Drawing.Size(753, 461);
            this.groupTabPage.Text = "推广组";
            // 
            // pnlfill_InGrupPage
            // 
            this.pnlfill_InGrupPage.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlfill_InGrupPage.Appearance.Options.UseBackColor = true;
            this.pnlfill_InGrupPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlfill_InGrupPage.Controls.Add(this.groupGridControl);
            this.pnlfill_InGrupPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlfill_InGrupPage.Location = new System.Drawing.Point(0, 43);
            this.pnlfill_InGrupPage.Name = "pnlfill_InGrupPage";
            this.pnlfill_InGrupPage.Size = new System.Drawing.Size(753, 304);
            this.pnlfill_InGrupPage.TabIndex = 0;
            // 
            // groupGridControl
            // 
            this.groupGridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupGridControl.ContextMenuStrip = this.contextMenuStrip_G;
            this.groupGridControl.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.groupGridControl.Location = new System.Drawing.Point(12, 0);
            this.groupGridControl.MainView = this.groupGridView;
            this.groupGridControl.Name = "groupGridControl";
            this.groupGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbPause_G,
            this.cmbRowState_G,
            this.cmbCheckState_G});
            this.groupGridControl.Size = new System.Drawing.Size(729, 298);
            this.groupGridControl.TabIndex = 0;
            this.groupGridControl.Tag = "";
            this.groupGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.groupGridView});
            // 
            // contextMenuStrip_G
            // 
            this.contextMenuStrip_G.BackColor = System.Drawing.Color.White;
            this.contextMenuStrip_G.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addGroupMenuItem,
            this.delGroupMenuItem,
            this.toolStripSeparator8,
            this.enableGroupMenuItem,
            this.pauseGroupMenuItem,
            this.toolStripSeparator9,
            this.revertGroupMenuItem,
            this.toolStripSeparator10,
            this.selAllGroupMenuItem});
            this.contextMenuStrip_G.Name = "contextMenuStrip";
            this.contextMenuStrip_G.ShowItemToolTips = false;
            this.contextMenuStrip_G.Size = new System.Drawing.Size(137, 154);
            this.contextMenuStrip_G.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ContextMenuStrip_G_ItemClicked);
            //
            //addGroupMenuItem
            //
            this.addGroupMenuItem.ForeColor = System.Drawing.Color.Black;
            this.addGroupMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addGroupMenuItem.Image")));
            this.addGroupMenuItem.Name = "addGroupMenuItem";
            this.addGroupMenuItem.Size = new System.Drawing.Size(136, 22);
            this.addGroupMenuItem.Text = "添加推广组";
            // 
            // delGroupMenuItem
            // 
            this.delGroupMenuItem.ForeColor = System.Drawing.Color.Black;
            this.delGroupMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("delGroupMenuItem.Image")));
            this.delGroupMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.delGroupMenuItem.Name = "delGroupMenuItem";
            this.delGroupMenuItem.Size = new System.Drawing.Size(136, 22);
            this.delGroupMenuItem.Text = "删除";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(133, 6);
            // 
            // enableGroupMenuItem
            // 
            this.enableGroupMenuItem.ForeColor = System.Drawing.Color.Black;
            this.enableGroupMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("enableGroupMenuItem.Image")));
            this.enableGroupMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.enableGroupMenuItem.Name = "enableGroupMenuItem";
            this.enableGroupMenuItem.Size = new System.Drawing.Size(136, 22);
            this.enableGroupMenuItem.Text = "启用";
            // 
            // pauseGroupMenuItem
            // 
            this.pauseGroupMenuItem.ForeColor = System.Drawing.Color.Black;
            this.pauseGroupMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pauseGroupMenuItem.Image")));
            this.pauseGroupMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.pauseGroupMenuItem.Name = "pauseGroupMenuItem";
            this.pauseGroupMenuItem.Size = new System.Drawing.Size(136, 22);
            this.pauseGroupMenuItem.Text = "暂停";
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(133, 6);
            // 
            // revertGroupMenuItem
            // 
            this.revertGroupMenuItem.ForeColor = System.Drawing.Color.Black;
            this.revertGroupMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("revertGroupMenuItem.Image")));
            this.revertGroupMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.revertGroupMenuItem.Name = "revertGroupMenuItem";
            this.revertGroupMenuItem.Size = new System.Drawing.Size(136, 22);
            this.revertGroupMenuItem.Text = "还原";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(133, 6);
            // 
            // selAllGroupMenuItem
            // 
            this.selAllGroupMenuItem.ForeColor = System.Drawing.Color.Black;
            this.selAllGroupMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("selAllGroupMenuItem.Image")));
            this.selAllGroupMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.selAllGroupMenuItem.Name = "selAllGroupMenuItem";
            this.selAllGroupMenuItem.Size = new System.Drawing.Size(136, 22);
            this.selAllGroupMenuItem.Text = "全选";
            // 
            // groupGridView
            // 
            this.groupGridView.ActiveFilterEnabled = false;
            this.groupGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.groupGridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.groupGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.groupGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.groupGridView.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.groupGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.groupGridView.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.groupGridView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.groupGridView.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.groupGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.groupGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.groupGridView.Appearance.HeaderPanel.Options.UseFont = true;
            this.groupGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.groupGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.groupGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.groupGridView.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.groupGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.groupGridView.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.groupGridView.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.groupGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.groupGridView.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.groupGridView.Appearance.Row.Options.UseFont = true;
            this.groupGridView.Appearance.Row.Options.UseTextOptions = true;
            this.groupGridView.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupGridView.Appearance.VertLine.BackColor = System.Drawing.Color.Transparent;
            this.groupGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.groupGridView.Appearance.ViewCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.groupGridView.Appearance.ViewCaption.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.groupGridView.Appearance.ViewCaption.Options.UseBackColor = true;
            this.groupGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRowState_U,
            this.colCheckState_U,
            this.colPlan_U,
            this.colGroup_U,
            this.colGroupStatus_U,
            this.colIsPause_U,
            this.colBid_U,
            this.colNegativeKeyword_U,
            this.colClick_U,
            this.colImpression_U,
            this.colConsume_U,
            this.colClickRate_U,
            this.colAveClickPrice_U});
            this.groupGridView.FixedLineWidth = 1;
            this.groupGridView.GridControl = this.groupGridControl;
            this.groupGridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.groupGridView.Name = "groupGridView";
            this.groupGridView.OptionsDetail.EnableMasterViewMode = false;
            this.groupGridView.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.AlwaysEnabled;
            this.groupGridView.OptionsFilter.AllowFilterEditor = false;
            this.groupGridView.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.groupGridView.OptionsSelection.MultiSelect = true;
            this.groupGridView.OptionsView.ColumnAutoWidth = false;
            this.groupGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.groupGridView.OptionsView.RowAutoHeight = true;
            this.groupGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.groupGridView.OptionsView.ShowGroupPanel = false;
            this.groupGridView.OptionsView.ShowIndicator = false;
            this.groupGridView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.groupGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.GroupGridView_SelectionChanged);
            this.groupGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GroupGridView_CustomDrawCell);
            this.groupGridView.DoubleClick += new System.EventHandler(this.GroupGridView_DoubleClick);
            // 
            // colRowState_U
            // 
            this.colRowState_U.Caption = "RowState";
            this.colRowState_U.ColumnEdit = this.cmbRowState_G;
            this.colRowState_U.FieldName = "RowState";
            this.colRowState_U.Name = "colRowState_U";
            this.colRowState_U.OptionsColumn.AllowEdit = false;
            this.colRowState_U.OptionsColumn.AllowFocus = false;
            this.colRowState_U.OptionsColumn.AllowMove = false;
            this.colRowState_U.OptionsColumn.AllowSize = false;
            this.colRowState_U.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colRowState_U.OptionsColumn.ShowCaption = false;
            this.colRowState_U.Visible = true;
            this.colRowState_U.VisibleIndex = 0;
            this.colRowState_U.Width = 23;
            // 
            // cmbRowState_G
            // 
            this.cmbRowState_G.AutoHeight = false;
            this.cmbRowState_G.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cmbRowState_G.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
                                   new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0),
                                   new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 1),
                                   new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 2)});
            this.cmbRowState_G.LargeImages = imageCollection_RowState;
            this.cmbRowState_G.Name = "cmbRowState_G";
            // 
            // colCheckState_U
            // 
            this.colCheckState_U.Caption = "CheckState";
            this.colCheckState_U.ColumnEdit = this.cmbCheckState_G;
            this.colCheckState_U.FieldName = "CheckState";
            this.colCheckState_U.Name = "colCheckState_U";
            this.colCheckState_U.OptionsColumn.AllowEdit = false;
            this.colCheckState_U.OptionsColumn.AllowFocus = false;
            this.colCheckState_U.OptionsColumn.AllowMove = false;
            this.colCheckState_U.OptionsColumn.AllowSize = false;
            this.colCheckState_U.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colCheckState_U.OptionsColumn.ShowCaption = false;
            this.colCheckState_U.Visible = true;
            this.colCheckState_U.VisibleIndex = 1;
            this.colCheckState_U.Width = 23;            
            // 
            // cmbCheckState_G
            // 
            this.cmbCheckState_G.AutoHeight = false;
            this.cmbCheckState_G.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cmbCheckState_G.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
                                   new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "0", -1),
                                   new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "1", 3)});
            this.cmbCheckState_G.LargeImages = imageCollection_RowState;
            this.cmbCheckState_G.Name = "cmbCheckState_G";
            //  
            // colPlan_U
            // 
            this.colPlan_U.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colPlan_U.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colPlan_U.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colPlan_U.AppearanceCell.Options.UseFont = true;
            this.colPlan_U.AppearanceCell.Options.UseTextOptions = true;
            this.colPlan_U.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colPlan_U.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colPlan_U.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colPlan_U.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colPlan_U.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colPlan_U.AppearanceHeader.Options.UseBackColor = true;
            this.colPlan_U.AppearanceHeader.Options.UseFont = true;
            this.colPlan_U.AppearanceHeader.Options.UseForeColor = true;
            this.colPlan_U.AppearanceHeader.Options.UseTextOptions = true;
            this.colPlan_U.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colPlan_U.Caption = "推广计划名称";
            this.colPlan_U.FieldName = "des1";
            this.colPlan_U.MinWidth = 10;
            this.colPlan_U.Name = "colPlan_U";
            this.colPlan_U.OptionsColumn.AllowEdit = false;
            this.colPlan_U.OptionsColumn.AllowShowHide = false;
            this.colPlan_U.OptionsColumn.FixedWidth = true;
            this.colPlan_U.Visible = true;
            this.colPlan_U.VisibleIndex = 2;
            this.colPlan_U.Width = 100;
            // 
            // colGroup_U
            // 
            this.colGroup_U.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colGroup_U.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colGroup_U.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colGroup_U.AppearanceCell.Options.UseFont = true;
            this.colGroup_U.AppearanceCell.Options.UseTextOptions = true;
            this.colGroup_U.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colGroup_U.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colGroup_U.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colGroup_U.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colGroup_U.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colGroup_U.AppearanceHeader.Options.UseBackColor = true;
            this.colGroup_U.AppearanceHeader.Options.UseFont = true;
            this.colGroup_U.AppearanceHeader.Options.UseForeColor = true;
            this.colGroup_U.AppearanceHeader.Options.UseTextOptions = true;
            this.colGroup_U.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colGroup_U.Caption = "推广组名称";
            this.colGroup_U.FieldName = "des2";
            this.colGroup_U.MinWidth = 10;
            this.colGroup_U.Name = "colGroup_U";
            this.colGroup_U.OptionsColumn.AllowEdit = false;
            this.colGroup_U.OptionsColumn.AllowShowHide = false;
            this.colGroup_U.OptionsColumn.FixedWidth = true;
            this.colGroup_U.Visible = true;
            this.colGroup_U.VisibleIndex = 3;
            this.colGroup_U.Width = 100;
            // 
            // colGroupStatus_U
            // 
            this.colGroupStatus_U.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colGroupStatus_U.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colGroupStatus_U.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colGroupStatus_U.AppearanceCell.Options.UseFont = true;
            this.colGroupStatus_U.AppearanceCell.Options.UseTextOptions = true;
            this.colGroupStatus_U.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colGroupStatus_U.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colGroupStatus_U.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colGroupStatus_U.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colGroupStatus_U.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colGroupStatus_U.AppearanceHeader.Options.UseBackColor = true;
            this.colGroupStatus_U.AppearanceHeader.Options.UseFont = true;
            this.colGroupStatus_U.AppearanceHeader.Options.UseForeColor = true;
            this.colGroupStatus_U.AppearanceHeader.Options.UseTextOptions = true;
            this.colGroupStatus_U.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colGroupStatus_U.Caption = "推广组状态";
            this.colGroupStatus_U.MinWidth = 10;
            this.colGroupStatus_U.Name = "colGroupStatus_U";
            this.colGroupStatus_U.OptionsColumn.AllowEdit = false;
            this.colGroupStatus_U.OptionsColumn.AllowFocus = false;
            this.colGroupStatus_U.OptionsColumn.AllowShowHide = false;
            this.colGroupStatus_U.OptionsColumn.FixedWidth = true;
            this.colGroupStatus_U.Visible = true;
            this.colGroupStatus_U.VisibleIndex = 4;
            this.colGroupStatus_U.Width = 80;
            // 
            // colIsPause_U
            // 
            this.colIsPause_U.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colIsPause_U.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colIsPause_U.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colIsPause_U.AppearanceCell.Options.UseFont = true;
            this.colIsPause_U.AppearanceCell.Options.UseTextOptions = true;
            this.colIsPause_U.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colIsPause_U.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colIsPause_U.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colIsPause_U.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colIsPause_U.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colIsPause_U.AppearanceHeader.Options.UseBackColor = true;
            this.colIsPause_U.AppearanceHeader.Options.UseFont = true;
            this.colIsPause_U.AppearanceHeader.Options.UseForeColor = true;
            this.colIsPause_U.AppearanceHeader.Options.UseTextOptions = true;
            this.colIsPause_U.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colIsPause_U.Caption = "启用/暂停";
            this.colIsPause_U.ColumnEdit = this.cmbPause_G;
            this.colIsPause_U.FieldName = "pause";
            this.colIsPause_U.MinWidth = 10;
            this.colIsPause_U.Name = "colIsPause_U";
            this.colIsPause_U.OptionsColumn.AllowEdit = false;
            this.colIsPause_U.OptionsColumn.AllowShowHide = false;
            this.colIsPause_U.OptionsColumn.FixedWidth = true;
            this.colIsPause_U.Visible = true;
            this.colIsPause_U.VisibleIndex = 5;
            this.colIsPause_U.Width = 70;
            // 
            // cmbPause_G
            // 
            this.cmbPause_G.AutoHeight = false;
            this.cmbPause_G.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        }
    }
}
