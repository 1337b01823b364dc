using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Drawing;

using JalviNor.Views;
using JalviNor.Views.Pages;

namespace JalviNor.Views.Controls
{
    public partial class AccountStructureControl : XtraUserControl
    {
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountStructureControl));

            // colIsPause_K
            // 
            this.colIsPause_K.Visible = true;
            this.colIsPause_K.VisibleIndex = 7;
            this.colIsPause_K.Width = 70;
            // 
            // cmbPause_K
            // 
            this.cmbPause_K.AutoHeight = false;
            this.cmbPause_K.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPause_K.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", 1, -1)});
            this.cmbPause_K.Name = "cmbPause_K";
            // 
            // colBid_K
            // 
            this.colBid_K.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colBid_K.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colBid_K.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colBid_K.AppearanceCell.Options.UseFont = true;
            this.colBid_K.AppearanceCell.Options.UseTextOptions = true;
            this.colBid_K.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.colBid_K.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colBid_K.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colBid_K.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colBid_K.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colBid_K.AppearanceHeader.Options.UseBackColor = true;
            this.colBid_K.AppearanceHeader.Options.UseFont = true;
            this.colBid_K.AppearanceHeader.Options.UseForeColor = true;
            this.colBid_K.AppearanceHeader.Options.UseTextOptions = true;
            this.colBid_K.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            this.colBid_K.Caption = "出价";
            this.colBid_K.FieldName = "price";
            this.colBid_K.MinWidth = 10;
            this.colBid_K.Name = "colBid_K";
            this.colBid_K.OptionsColumn.AllowEdit = false;
            this.colBid_K.OptionsColumn.AllowShowHide = false;
            this.colBid_K.OptionsColumn.FixedWidth = true;
            this.colBid_K.Visible = true;
            this.colBid_K.VisibleIndex = 8;
            this.colBid_K.Width = 70;
            // 
            // colQuality_K
            // 
            this.colQuality_K.Caption = "质量度";
            this.colQuality_K.ColumnEdit = this.cmbQuality_K;
            this.colQuality_K.FieldName = "quality";
            this.colQuality_K.ImageAlignment = StringAlignment.Center;
            this.colQuality_K.Name = "colQuality_K";
            this.colQuality_K.OptionsColumn.AllowEdit = false;
            this.colQuality_K.OptionsColumn.AllowFocus = false;
            this.colQuality_K.OptionsColumn.AllowMove = false;
            this.colQuality_K.OptionsColumn.AllowSize = false;
            this.colQuality_K.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.colQuality_K.Visible = true;
            this.colQuality_K.VisibleIndex = 9;
            this.colQuality_K.Width = 78;
            // 
            // cmbQuality_K
            // 
            this.cmbQuality_K.AutoHeight = false;
            this.cmbQuality_K.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbQuality_K.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 5, 5),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 6, 6),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 7, 7),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 8, 8),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 9, 9),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 10, 10)});
            this.cmbQuality_K.LargeImages = this.imageCollection_Quality;
            this.cmbQuality_K.Name = "cmbQuality_K";
            // 
            // imageCollection_Quality
            // 
            this.imageCollection_Quality.ImageSize = new System.Drawing.Size(74, 21);
            this.imageCollection_Quality.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_Quality.ImageStream")));
            this.imageCollection_Quality.Images.SetKeyName(0, "无星.png");
            this.imageCollection_Quality.Images.SetKeyName(1, "半星.png");
            this.imageCollection_Quality.Images.SetKeyName(2, "一星.png");
            this.imageCollection_Quality.Images.SetKeyName(3, "一星半.png");
            this.imageCollection_Quality.Images.SetKeyName(4, "两星.png");
            this.imageCollection_Quality.Images.SetKeyName(5, "两星半.png");
            this.imageCollection_Quality.Images.SetKeyName(6, "三星.png");
            this.imageCollection_Quality.Images.SetKeyName(7, "三星半.png");
            this.imageCollection_Quality.Images.SetKeyName(8, "四星.png");
            this.imageCollection_Quality.Images.SetKeyName(9, "四星半.png");
            this.imageCollection_Quality.Images.SetKeyName(10, "五星.png");
            // 
            // colAccessURL_K
            // 
            this.colAccessURL_K.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colAccessURL_K.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colAccessURL_K.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colAccessURL_K.AppearanceCell.Options.UseFont = true;
            this.colAccessURL_K.AppearanceCell.Options.UseTextOptions = true;
            this.colAccessURL_K.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.colAccessURL_K.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colAccessURL_K.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colAccessURL_K.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colAccessURL_K.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colAccessURL_K.AppearanceHeader.Options.UseBackColor = true;
            this.colAccessURL_K.AppearanceHeader.Options.UseFont = true;
            this.colAccessURL_K.AppearanceHeader.Options.UseForeColor = true;
            this.colAccessURL_K.AppearanceHeader.Options.UseTextOptions = true;
            this.colAccessURL_K.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            this.colAccessURL_K.Caption = "访问URL";
            this.colAccessURL_K.FieldName = "url";
            this.colAccessURL_K.MinWidth = 10;
            this.colAccessURL_K.Name = "colAccessURL_K";
            this.colAccessURL_K.OptionsColumn.AllowEdit = false;
            this.colAccessURL_K.OptionsColumn.AllowShowHide = false;
            this.colAccessURL_K.OptionsColumn.FixedWidth = true;
            this.colAccessURL_K.Visible = true;
            this.colAccessURL_K.VisibleIndex = 10;
            this.colAccessURL_K.Width = 140;
            // 
            // colClick_K
            // 
            this.colClick_K.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colClick_K.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colClick_K.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colClick_K.AppearanceCell.Options.UseFont = true;
            this.colClick_K.AppearanceCell.Options.UseTextOptions = true;
            this.colClick_K.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.colClick_K.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colClick_K.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colClick_K.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colClick_K.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colClick_K.AppearanceHeader.Options.UseBackColor = true;
            this.colClick_K.AppearanceHeader.Options.UseFont = true;
            this.colClick_K.AppearanceHeader.Options.UseForeColor = true;
            this.colClick_K.AppearanceHeader.Options.UseTextOptions = true;
            this.colClick_K.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            this.colClick_K.Caption = "点击";
            this.colClick_K.DisplayFormat.FormatString = "N2";
            this.colClick_K.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;            
            this.colClick_K.FieldName = "clicks";
            this.colClick_K.MinWidth = 10;
            this.colClick_K.Name = "colClick_K";
            this.colClick_K.OptionsColumn.AllowEdit = false;
            this.colClick_K.OptionsColumn.AllowShowHide = false;
            this.colClick_K.OptionsColumn.FixedWidth = true;
            this.colClick_K.Visible = true;
            this.colClick_K.VisibleIndex = 11;
            this.colClick_K.Width = 70;
            // 
            // colImpression_K
            // 
            this.colImpression_K.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colImpression_K.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colImpression_K.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colImpression_K.AppearanceCell.Options.UseFont = true;
            this.colImpression_K.AppearanceCell.Options.UseTextOptions = true;
            this.colImpression_K.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.colImpression_K.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colImpression_K.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colImpression_K.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colImpression_K.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colImpression_K.AppearanceHeader.Options.UseBackColor = true;
            this.colImpression_K.AppearanceHeader.Options.UseFont = true;
            this.colImpression_K.AppearanceHeader.Options.UseForeColor = true;
            this.colImpression_K.AppearanceHeader.Options.UseTextOptions = true;
            this.colImpression_K.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            this.colImpression_K.Caption = "展示";
            this.colImpression_K.DisplayFormat.FormatString = "N2";
            this.colImpression_K.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colImpression_K.FieldName = "views";
            this.colImpression_K.MinWidth = 10;
            this.colImpression_K.Name = "colImpression_K";
            this.colImpression_K.OptionsColumn.AllowEdit = false;
            this.colImpression_K.OptionsColumn.AllowShowHide = false;
            this.colImpression_K.OptionsColumn.FixedWidth = true;
            this.colImpression_K.Visible = true;
            this.colImpression_K.VisibleIndex = 12;
            this.colImpression_K.Width = 70;
            // 
            // colConsume_K
            // 
            this.colConsume_K.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colConsume_K.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colConsume_K.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colConsume_K.AppearanceCell.Options.UseFont = true;
            this.colConsume_K.AppearanceCell.Options.UseTextOptions = true;
            this.colConsume_K.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.colConsume_K.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colConsume_K.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colConsume_K.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colConsume_K.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colConsume_K.AppearanceHeader.Options.UseBackColor = true;
            this.colConsume_K.AppearanceHeader.Options.UseFont = true;
            this.colConsume_K.AppearanceHeader.Options.UseForeColor = true;
            this.colConsume_K.AppearanceHeader.Options.UseTextOptions = true;
            this.colConsume_K.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            this.colConsume_K.Caption = "消费";
            this.colConsume_K.DisplayFormat.FormatString = "N2";
            this.colConsume_K.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colConsume_K.FieldName = "totalcost";
            this.colConsume_K.MinWidth = 10;
            this.colConsume_K.Name = "colConsume_K";
            this.colConsume_K.OptionsColumn.AllowEdit = false;
            this.colConsume_K.OptionsColumn.AllowShowHide = false;
            this.colConsume_K.OptionsColumn.FixedWidth = true;
            this.colConsume_K.Visible = true;
            this.colConsume_K.VisibleIndex = 13;
            this.colConsume_K.Width = 70;
            // 
            // colClickRate_K
            // 
            this.colClickRate_K.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colClickRate_K.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colClickRate_K.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colClickRate_K.AppearanceCell.Options.UseFont = true;
            this.colClickRate_K.AppearanceCell.Options.UseTextOptions = true;
            this.colClickRate_K.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.colClickRate_K.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colClickRate_K.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colClickRate_K.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colClickRate_K.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colClickRate_K.AppearanceHeader.Options.UseBackColor = true;
            this.colClickRate_K.AppearanceHeader.Options.UseFont = true;
            this.colClickRate_K.AppearanceHeader.Options.UseForeColor = true;
            this.colClickRate_K.AppearanceHeader.Options.UseTextOptions = true;
            this.colClickRate_K.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            this.colClickRate_K.Caption = "点击率";
            this.colClickRate_K.DisplayFormat.FormatString = "P2";
            this.colClickRate_K.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colClickRate_K.FieldName = "clickrate";
            this.colClickRate_K.MinWidth = 10;
            this.colClickRate_K.Name = "colClickRate_K";
            this.colClickRate_K.OptionsColumn.AllowEdit = false;
            this.colClickRate_K.OptionsColumn.AllowShowHide = false;
            this.colClickRate_K.OptionsColumn.FixedWidth = true;
            this.colClickRate_K.Visible = true;
            this.colClickRate_K.VisibleIndex = 14;
            this.colClickRate_K.Width = 70;
            // 
            // colAveClickPrice_K
            // 
            this.colAveClickPrice_K.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colAveClickPrice_K.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colAveClickPrice_K.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colAveClickPrice_K.AppearanceCell.Options.UseFont = true;
            this.colAveClickPrice_K.AppearanceCell.Options.UseTextOptions = true;
            this.colAveClickPrice_K.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.colAveClickPrice_K.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colAveClickPrice_K.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colAveClickPrice_K.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colAveClickPrice_K.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colAveClickPrice_K.AppearanceHeader.Options.UseBackColor = true;
            this.colAveClickPrice_K.AppearanceHeader.Options.UseFont = true;
            this.colAveClickPrice_K.AppearanceHeader.Options.UseForeColor = true;
            this.colAveClickPrice_K.AppearanceHeader.Options.UseTextOptions = true;
            this.colAveClickPrice_K.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            this.colAveClickPrice_K.Caption = "平均点击价格";
            this.colAveClickPrice_K.DisplayFormat.FormatString = "N2";
            this.colAveClickPrice_K.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAveClickPrice_K.FieldName = "clickprice";
            this.colAveClickPrice_K.MinWidth = 10;
            this.colAveClickPrice_K.Name = "colAveClickPrice_K";
            this.colAveClickPrice_K.OptionsColumn.AllowEdit = false;
            this.colAveClickPrice_K.OptionsColumn.AllowShowHide = false;
            this.colAveClickPrice_K.OptionsColumn.FixedWidth = true;
            this.colAveClickPrice_K.Visible = true;
            this.colAveClickPrice_K.VisibleIndex = 15;
            this.colAveClickPrice_K.Width = 85;
            // 
            // pnlbottom_InKeywordPage
            // 
            this.pnlbottom_InKeywordPage.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlbottom_InKeywordPage.Appearance.Options.UseBackColor = true;
            this.pnlbottom_InKeywordPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlbottom_InKeywordPage.Controls.Add(this.keywordInfoPnl);
            this.pnlbottom_InKeywordPage.Dock = DockStyle.Bottom;
            this.pnlbottom_InKeywordPage.Location = new Point(0, 316);
            this.pnlbottom_InKeywordPage.Name = "pnlbottom_InKeywordPage";
            this.pnlbottom_InKeywordPage.Size = new Size(753, 145);
            this.pnlbottom_InKeywordPage.TabIndex = 1;
            // 
            // keywordInfoPnl
            // 
            this.keywordInfoPnl.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.keywordInfoPnl.BackColor = System.Drawing.Color.Transparent;
            this.keywordInfoPnl.Data = null;
            this.keywordInfoPnl.Location = new Point(10, 0);
            this.keywordInfoPnl.Name = "keywordInfoPnl";
            this.keywordInfoPnl.Size = new Size(733, 145);
            this.keywordInfoPnl.TabIndex = 0;
            this.keywordInfoPnl.InfoChanged += new InfoChangedEventHandler(this.KeywordInfoPnl_InfoChanged);
            // 
            // pnltop_InKeywordPage
            // 
            this.pnltop_InKeywordPage.Appearance.BackColor = System.Drawing.Color.White;
            this.pnltop_InKeywordPage.Appearance.Options.UseBackColor = true;
            this.pnltop_InKeywordPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnltop_InKeywordPage.Controls.Add(this.separatorPnl3);
            this.pnltop_InKeywordPage.Controls.Add(this.btnURLSet_Keyword);
            this.pnltop_InKeywordPage.Controls.Add(this.btnPriceSet_Keyword);
            this.pnltop_InKeywordPage.Controls.Add(this.separatorPnl2);
            this.pnltop_InKeywordPage.Controls.Add(this.btnReplace_Keyword);
            this.pnltop_InKeywordPage.Controls.Add(this.btnInsert_Keyword);
            this.pnltop_InKeywordPage.Controls.Add(this.separatorPnl1);
            this.pnltop_InKeywordPage.Controls.Add(this.btnReject_Keyword);
            this.pnltop_InKeywordPage.Controls.Add(this.btnPause_Keyword);
            this.pnltop_InKeywordPage.Controls.Add(this.btnEnable_Keyword);
            this.pnltop_InKeywordPage.Controls.Add(this.btnDel_Keyword);
            this.pnltop_InKeywordPage.Controls.Add(this.btnAdd_keyword);
            this.pnltop_InKeywordPage.Dock = DockStyle.Top;
            this.pnltop_InKeywordPage.Location = new Point(0, 0);
            this.pnltop_InKeywordPage.Name = "pnltop_InKeywordPage";
            this.pnltop_InKeywordPage.Size = new Size(753, 43);
            this.pnltop_InKeywordPage.TabIndex = 2;
            // 
            // separatorPnl3
            // 
            this.separatorPnl3.Location = new Point(412, 6);
            this.separatorPnl3.Name = "separatorPnl3";
            this.separatorPnl3.Size = new Size(1, 30);
            this.separatorPnl3.TabIndex = 0;
            // 
            // btnURLSet_Keyword
            // 
            this.btnURLSet_Keyword.AllowFocus = false;
            this.btnURLSet_Keyword.Appearance.BackColor = System.Drawing.Color.White;
            this.btnURLSet_Keyword.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnURLSet_Keyword.Appearance.Options.UseBackColor = true;
            this.btnURLSet_Keyword.Appearance.Options.UseFont = true;
            this.btnURLSet_Keyword.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnURLSet_Keyword.Image = ((System.Drawing.Image)(resources.GetObject("btnURLSet_Keyword.Image")));
            this.btnURLSet_Keyword.Location = new Point(493, 7);
            this.btnURLSet_Keyword.Name = "btnURLSet_Keyword";
            this.btnURLSet_Keyword.Size = new Size(80, 28);
            this.btnURLSet_Keyword.TabIndex = 1;
            this.btnURLSet_Keyword.Text = "设置URL";
            this.btnURLSet_Keyword.Click += new System.EventHandler(this.BtnURLSet_Keyword_Click);
            // 
            // btnPriceSet_Keyword
            // 
            this.btnPriceSet_Keyword.AllowFocus = false;
            this.btnPriceSet_Keyword.Appearance.BackColor = System.Drawing.Color.White;
            this.btnPriceSet_Keyword.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnPriceSet_Keyword.Appearance.Options.UseBackColor = true;
            this.btnPriceSet_Keyword.Appearance.Options.UseFont = true;
            this.btnPriceSet_Keyword.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnPriceSet_Keyword.Image = ((System.Drawing.Image)(resources.GetObject("btnPriceSet_Keyword.Image")));
            this.btnPriceSet_Keyword.Location = new Point(413, 7);
            this.btnPriceSet_Keyword.Name = "btnPriceSet_Keyword";
            this.btnPriceSet_Keyword.Size = new Size(80, 28);
            this.btnPriceSet_Keyword.TabIndex = 2;
            this.btnPriceSet_Keyword.Text = "设置出价";
            this.btnPriceSet_Keyword.Click += new System.EventHandler(this.BtnPriceSet_Keyword_Click);
            // 
            // separatorPnl2
            // 
            this.separatorPnl2.Location = new Point(297, 6);
            this.separatorPnl2.Name = "separatorPnl2";
            this.separatorPnl2.Size = new Size(1, 30);
            this.separatorPnl2.TabIndex = 3;
            // 
            // btnReplace_Keyword
            // 
            this.btnReplace_Keyword.AllowFocus = false;
            this.btnReplace_Keyword.Appearance.BackColor = System.Drawing.Color.White;
            this.btnReplace_Keyword.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnReplace_Keyword.Appearance.Options.UseBackColor = true;
            this.btnReplace_Keyword.Appearance.Options.UseFont = true;
            this.btnReplace_Keyword.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnReplace_Keyword.Image = ((System.Drawing.Image)(resources.GetObject("btnReplace_Keyword.Image")));
            this.btnReplace_Keyword.Location = new Point(298, 7);
            this.btnReplace_Keyword.Name = "btnReplace_Keyword";
            this.btnReplace_Keyword.Size = new Size(57, 28);
            this.btnReplace_Keyword.TabIndex = 4;
            this.btnReplace_Keyword.Text = "替换";
            this.btnReplace_Keyword.Click += new System.EventHandler(this.BtnReplace_Keyword_Click);
            // 
            // btnInsert_Keyword
            // 
            this.btnInsert_Keyword.AllowFocus = false;
            this.btnInsert_Keyword.Appearance.BackColor = System.Drawing.Color.White;
            this.btnInsert_Keyword.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnInsert_Keyword.Appearance.Options.UseBackColor = true;
            this.btnInsert_Keyword.Appearance.Options.UseFont = true;
            this.btnInsert_Keyword.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnInsert_Keyword.Image = ((System.Drawing.Image)(resources.GetObject("btnInsert_Keyword.Image")));
            this.btnInsert_Keyword.Location = new Point(355, 7);
            this.btnInsert_Keyword.Name = "btnInsert_Keyword";
            this.btnInsert_Keyword.Size = new Size(57, 28);
            this.btnInsert_Keyword.TabIndex = 5;
            this.btnInsert_Keyword.Text = "插入";
            this.btnInsert_Keyword.Click += new System.EventHandler(this.BtnInsert_Keyword_Click);
            // 
            // separatorPnl1
            // 
            this.separatorPnl1.Location = new Point(125, 6);
            this.separatorPnl1.Name = "separatorPnl1";
            this.separatorPnl1.Size = new Size(1, 30);
            this.separatorPnl1.TabIndex = 6;
            // 
            // btnReject_Keyword
            // 
            this.btnReject_Keyword.AllowFocus = false;
            this.btnReject_Keyword.Appearance.BackColor = System.Drawing.Color.White;
            this.btnReject_Keyword.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnReject_Keyword.Appearance.Options.UseBackColor = true;
            this.btnReject_Keyword.Appearance.Options.UseFont = true;
            this.btnReject_Keyword.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnReject_Keyword.Image = ((System.Drawing.Image)(resources.GetObject("btnReject_Keyword.Image")));
            this.btnReject_Keyword.Location = new Point(240, 7);
            this.btnReject_Keyword.Name = "btnReject_Keyword";
            this.btnReject_Keyword.Size = new Size(57, 28);
            this.btnReject_Keyword.TabIndex = 7;
            this.btnReject_Keyword.Text = "还原";
            this.btnReject_Keyword.Click += new System.EventHandler(this.BtnReject_Keyword_Click);
            // 
            // btnPause_Keyword
            // 
            this.btnPause_Keyword.AllowFocus = false;
            this.btnPause_Keyword.Appearance.BackColor = System.Drawing.Color.White;
            this.btnPause_Keyword.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnPause_Keyword.Appearance.Options.UseBackColor = true;
            this.btnPause_Keyword.Appearance.Options.UseFont = true;
            this.btnPause_Keyword.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnPause_Keyword.Image = ((System.Drawing.Image)(resources.GetObject("btnPause_Keyword.Image")));
            this.btnPause_Keyword.Location = new Point(183, 7);
            this.btnPause_Keyword.Name = "btnPause_Keyword";
            this.btnPause_Keyword.Size = new Size(57, 28);
            this.btnPause_Keyword.TabIndex = 8;
            this.btnPause_Keyword.Text = "暂停";
            this.btnPause_Keyword.Click += new System.EventHandler(this.BtnPause_Keyword_Click);
            // 
            // btnEnable_Keyword
            // 
            this.btnEnable_Keyword.AllowFocus = false;
            this.btnEnable_Keyword.Appearance.BackColor = System.Drawing.Color.White;
            this.btnEnable_Keyword.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnEnable_Keyword.Appearance.Options.UseBackColor = true;
            this.btnEnable_Keyword.Appearance.Options.UseFont = true;
            this.btnEnable_Keyword.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnEnable_Keyword.Image = ((System.Drawing.Image)(resources.GetObject("btnEnable_Keyword.Image")));
            this.btnEnable_Keyword.Location = new Point(126, 7);
            this.btnEnable_Keyword.Name = "btnEnable_Keyword";
            this.btnEnable_Keyword.Size = new Size(57, 28);
            this.btnEnable_Keyword.TabIndex = 9;
            this.btnEnable_Keyword.Text = "启用";
            this.btnEnable_Keyword.Click += new System.EventHandler(this.BtnEnable_Keyword_Click);
            // 
            // btnDel_Keyword
            // 
            this.btnDel_Keyword.AllowFocus = false;
            this.btnDel_Keyword.Appearance.BackColor = System.Drawing.Color.White;
            this.btnDel_Keyword.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnDel_Keyword.Appearance.Options.UseBackColor = true;
            this.btnDel_Keyword.Appearance.Options.UseFont = true;
            this.btnDel_Keyword.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnDel_Keyword.Image = ((System.Drawing.Image)(resources.GetObject("btnDel_Keyword.Image")));
            this.btnDel_Keyword.Location = new Point(68, 7);
            this.btnDel_Keyword.Name = "btnDel_Keyword";
            this.btnDel_Keyword.Size = new Size(57, 28);
            this.btnDel_Keyword.TabIndex = 10;
            this.btnDel_Keyword.Text = "删除";
            this.btnDel_Keyword.Click += new System.EventHandler(this.BtnDel_Keyword_Click);
            // 
            // btnAdd_keyword
            // 
            this.btnAdd_keyword.AllowFocus = false;
            this.btnAdd_keyword.Appearance.BackColor = System.Drawing.Color.White;
            this.btnAdd_keyword.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnAdd_keyword.Appearance.Options.UseBackColor = true;
            this.btnAdd_keyword.Appearance.Options.UseFont = true;
            this.btnAdd_keyword.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnAdd_keyword.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd_keyword.Image")));
            this.btnAdd_keyword.Location = new Point(11, 7);
            this.btnAdd_keyword.Name = "btnAdd_keyword";
            this.btnAdd_keyword.Size = new Size(57, 28);
            this.btnAdd_keyword.TabIndex = 11;
            this.btnAdd_keyword.Text = "添加";
            this.btnAdd_keyword.Click += new System.EventHandler(this.BtnAdd_Keyword_Click);
            // 
            // ideaTabPage
            // 
            this.ideaTabPage.Controls.Add(this.pnlfill_InIdeaPage);
            this.ideaTabPage.Controls.Add(this.pnlbottom_InIdeaPage);
            this.ideaTabPage.Controls.Add(this.pnltop_InIdeaPage);
            this.ideaTabPage.Name = "ideaTabPage";
            this.ideaTabPage.Size = new Size(753, 461);
            this.ideaTabPage.Text = "创意";
            // 
            // pnlfill_InIdeaPage
            // 
            this.pnlfill_InIdeaPage.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlfill_InIdeaPage.Appearance.Options.UseBackColor = true;
            this.pnlfill_InIdeaPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlfill_InIdeaPage.Controls.Add(this.ideaGridControl);
            this.pnlfill_InIdeaPage.Dock = DockStyle.Fill;
            this.pnlfill_InIdeaPage.Location = new Point(0, 43);
            this.pnlfill_InIdeaPage.Name = "pnlfill_InIdeaPage";
            this.pnlfill_InIdeaPage.Size = new Size(753, 228);
            this.pnlfill_InIdeaPage.TabIndex = 0;
            // 
            // ideaGridControl
            // 
            this.ideaGridControl.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.ideaGridControl.ContextMenuStrip = this.contextMenuStrip_I;
            this.ideaGridControl.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ideaGridControl.Location = new Point(12, 0);
            this.ideaGridControl.MainView = this.ideaGridView;
            this.ideaGridControl.Name = "ideaGridControl";
            this.ideaGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbPause_I,
            this.cmbRowState_I,
            this.cmbCheckState_I});
            this.ideaGridControl.Size = new Size(729, 222);
            this.ideaGridControl.TabIndex = 0;
            this.ideaGridControl.Tag = "";
            this.ideaGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ideaGridView});
            // 
            // contextMenuStrip_I
            // 
            this.contextMenuStrip_I.BackColor = System.Drawing.Color.White;
            this.contextMenuStrip_I.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addIdeaMenuItem,
            this.delIdeaMenuItem,
            this.toolStripSeparator5,
            this.enableIdeaMenuItem,
            this.pauseIdeaMenuItem,
            this.toolStripSeparator6,
            this.revertIdeaMenuItem,
            this.toolStripSeparator7,
            this.selAllIdeaMenuItem});
            this.contextMenuStrip_I.Name = "contextMenuStrip";
            this.contextMenuStrip_I.ShowItemToolTips = false;
            this.contextMenuStrip_I.Size = new Size(125, 154);
            this.contextMenuStrip_I.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ContextMenuStrip_I_ItemClicked);
            // 
            // addIdeaMenuItem
            // 
            this.addIdeaMenuItem.ForeColor = System.Drawing.Color.Black;
            this.addIdeaMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addIdeaMenuItem.Image")));
            this.addIdeaMenuItem.Name = "addIdeaMenuItem";
            this.addIdeaMenuItem.Size = new Size(152, 22);
            this.addIdeaMenuItem.Text = "添加创意";
            // 
            // delIdeaMenuItem
            // 
            this.delIdeaMenuItem.ForeColor = System.Drawing.Color.Black;
            this.delIdeaMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("delIdeaMenuItem.Image")));
            this.delIdeaMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.delIdeaMenuItem.Name = "delIdeaMenuItem";
            this.delIdeaMenuItem.Size = new Size(152, 22);
            this.delIdeaMenuItem.Text = "删除";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(149, 6);
            // 
            // enableIdeaMenuItem
            // 
            this.enableIdeaMenuItem.ForeColor = System.Drawing.Color.Black;
            this.enableIdeaMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("enableIdeaMenuItem.Image")));
            this.enableIdeaMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.enableIdeaMenuItem.Name = "enableIdeaMenuItem";
            this.enableIdeaMenuItem.Size = new Size(152, 22);
            this.enableIdeaMenuItem.Text = "启用";
            // 
            // pauseIdeaMenuItem
            // 
            this.pauseIdeaMenuItem.ForeColor = System.Drawing.Color.Black;
            this.pauseIdeaMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pauseIdeaMenuItem.Image")));
            this.pauseIdeaMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.pauseIdeaMenuItem.Name = "pauseIdeaMenuItem";
            this.pauseIdeaMenuItem.Size = new Size(152, 22);
            this.pauseIdeaMenuItem.Text = "暂停";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(149, 6);
            // 
            // revertIdeaMenuItem
            // 
            this.revertIdeaMenuItem.ForeColor = System.Drawing.Color.Black;
            this.revertIdeaMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("revertIdeaMenuItem.Image")));
            this.revertIdeaMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.revertIdeaMenuItem.Name = "revertIdeaMenuItem";
            this.revertIdeaMenuItem.Size = new Size(152, 22);
            this.revertIdeaMenuItem.Text = "还原";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(149, 6);
            // 
            // selAllIdeaMenuItem
            // 
            this.selAllIdeaMenuItem.ForeColor = System.Drawing.Color.Black;
            this.selAllIdeaMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("selAllIdeaMenuItem.Image")));
            this.selAllIdeaMenuItem.ImageScaling = ToolStripItemImageScaling.None;
            this.selAllIdeaMenuItem.Name = "selAllIdeaMenuItem";
            this.selAllIdeaMenuItem.Size = new Size(152, 22);
            this.selAllIdeaMenuItem.Text = "全选";
            // 
            // ideaGridView
            // 
            this.ideaGridView.ActiveFilterEnabled = false;
            this.ideaGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(251, 251, 251);
            this.ideaGridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.FromArgb(251, 251, 251);
            this.ideaGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.ideaGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(164, 199, 233);
            this.ideaGridView.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(164, 199, 233);
            this.ideaGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.ideaGridView.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.ideaGridView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.ideaGridView.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.ideaGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.ideaGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.ideaGridView.Appearance.HeaderPanel.Options.UseFont = true;
            this.ideaGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.ideaGridView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Near;
            this.ideaGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(164, 199, 233);
            this.ideaGridView.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb(164, 199, 233);
            this.ideaGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.ideaGridView.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.ideaGridView.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(228, 228, 228);
            this.ideaGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.ideaGridView.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.ideaGridView.Appearance.Row.Options.UseFont = true;
            this.ideaGridView.Appearance.Row.Options.UseTextOptions = true;
            this.ideaGridView.Appearance.Row.TextOptions.HAlignment = HorzAlignment.Center;
            this.ideaGridView.Appearance.VertLine.BackColor = System.Drawing.Color.Transparent;
            this.ideaGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.ideaGridView.Appearance.ViewCaption.BackColor = System.Drawing.Color.FromArgb(234, 235, 235);
            this.ideaGridView.Appearance.ViewCaption.BackColor2 = System.Drawing.Color.FromArgb(234, 235, 235);
            this.ideaGridView.Appearance.ViewCaption.Options.UseBackColor = true;
            this.ideaGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRowState_I,
            this.colCheckState_I,
            this.colPlan_I,
            this.colGroup_I,
            this.colIdeaTitle_I,
            this.colIdeaDes1_I,
            this.colDisplayURL_I,
            this.colLinkURL_I,
            this.colIdeaStatus_I,
            this.colIsPause_I,
            this.colClick_I,
            this.colImpression_I,
            this.colConsume_I,
            this.colClickRate_I,
            this.colAveClickPrice_I});
            this.ideaGridView.FixedLineWidth = 1;
            this.ideaGridView.GridControl = this.ideaGridControl;
            this.ideaGridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.ideaGridView.Name = "ideaGridView";
            this.ideaGridView.OptionsDetail.EnableMasterViewMode = false;
            this.ideaGridView.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.ideaGridView.OptionsFilter.AllowFilterEditor = false;
            this.ideaGridView.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.ideaGridView.OptionsSelection.MultiSelect = true;
            this.ideaGridView.OptionsView.ColumnAutoWidth = false;
            this.ideaGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.ideaGridView.OptionsView.RowAutoHeight = true;
            this.ideaGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.ideaGridView.OptionsView.ShowGroupPanel = false;
            this.ideaGridView.OptionsView.ShowIndicator = false;
            this.ideaGridView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.ideaGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.IdeaGridView_SelectionChanged);
            this.ideaGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.IdeaGridView_CustomDrawCell);
            this.ideaGridView.DoubleClick += new System.EventHandler(this.IdeaGridView_DoubleClick);
            // 
            // colRowState_I
            // 
            this.colRowState_I.Caption = "RowState";
            this.colRowState_I.ColumnEdit = this.cmbRowState_I;
            this.colRowState_I.FieldName = "RowState";
            this.colRowState_I.Name = "colRowState_I";
            this.colRowState_I.OptionsColumn.AllowEdit = false;
            this.colRowState_I.OptionsColumn.AllowFocus = false;
            this.colRowState_I.OptionsColumn.AllowMove = false;
            this.colRowState_I.OptionsColumn.AllowSize = false;
            this.colRowState_I.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.colRowState_I.OptionsColumn.ShowCaption = false;
            this.colRowState_I.Visible = true;
            this.colRowState_I.VisibleIndex = 0;
            this.colRowState_I.Width = 23;
            // 
            // cmbRowState_I
            // 
            this.cmbRowState_I.AutoHeight = false;
            this.cmbRowState_I.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbRowState_I.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 2)});
            this.cmbRowState_I.LargeImages = this.imageCollection_RowState;
            this.cmbRowState_I.Name = "cmbRowState_I";
            // 
            // colCheckState_I
            // 
            this.colCheckState_I.Caption = "CheckState";
            this.colCheckState_I.ColumnEdit = this.cmbCheckState_I;
            this.colCheckState_I.FieldName = "CheckState";
            this.colCheckState_I.Name = "colCheckState_I";
            this.colCheckState_I.OptionsColumn.AllowEdit = false;
            this.colCheckState_I.OptionsColumn.AllowFocus = false;
            this.colCheckState_I.OptionsColumn.AllowMove = false;
            this.colCheckState_I.OptionsColumn.AllowSize = false;
            this.colCheckState_I.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.colCheckState_I.OptionsColumn.ShowCaption = false;
            this.colCheckState_I.Visible = true;
            this.colCheckState_I.VisibleIndex = 1;
            this.colCheckState_I.Width = 23;
            // 
            // cmbCheckState_I
            // 
            this.cmbCheckState_I.AutoHeight = false;
            this.cmbCheckState_I.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCheckState_I.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "0", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "1", 3)});
            this.cmbCheckState_I.LargeImages = this.imageCollection_RowState;
            this.cmbCheckState_I.Name = "cmbCheckState_I";
            // 
            // colPlan_I
            // 
            this.colPlan_I.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colPlan_I.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colPlan_I.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colPlan_I.AppearanceCell.Options.UseFont = true;
            this.colPlan_I.AppearanceCell.Options.UseTextOptions = true;
            this.colPlan_I.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.colPlan_I.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colPlan_I.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colPlan_I.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colPlan_I.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colPlan_I.AppearanceHeader.Options.UseBackColor = true;
            this.colPlan_I.AppearanceHeader.Options.UseFont = true;
            this.colPlan_I.AppearanceHeader.Options.UseForeColor = true;
            this.colPlan_I.AppearanceHeader.Options.UseTextOptions = true;
            this.colPlan_I.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            this.colPlan_I.Caption = "推广计划名称";
            this.colPlan_I.FieldName = "des1";
            this.colPlan_I.MinWidth = 10;
            this.colPlan_I.Name = "colPlan_I";
            this.colPlan_I.OptionsColumn.AllowEdit = false;
            this.colPlan_I.OptionsColumn.AllowShowHide = false;
            this.colPlan_I.OptionsColumn.FixedWidth = true;
            this.colPlan_I.Visible = true;
            this.colPlan_I.VisibleIndex = 2;
            this.colPlan_I.Width = 100;
            // 
            // colGroup_I
            // 
            this.colGroup_I.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colGroup_I.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colGroup_I.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colGroup_I.AppearanceCell.Options.UseFont = true;
            this.colGroup_I.AppearanceCell.Options.UseTextOptions = true;
            this.colGroup_I.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.colGroup_I.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colGroup_I.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colGroup_I.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colGroup_I.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colGroup_I.AppearanceHeader.Options.UseBackColor = true;
            this.colGroup_I.AppearanceHeader.Options.UseFont = true;
            this.colGroup_I.AppearanceHeader.Options.UseForeColor = true;
            this.colGroup_I.AppearanceHeader.Options.UseTextOptions = true;
            this.colGroup_I.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            this.colGroup_I.Caption = "推广组名称";
            this.colGroup_I.FieldName = "des2";
            this.colGroup_I.MinWidth = 10;
            this.colGroup_I.Name = "colGroup_I";
            this.colGroup_I.OptionsColumn.AllowEdit = false;
            this.colGroup_I.OptionsColumn.AllowShowHide = false;
            this.colGroup_I.OptionsColumn.FixedWidth = true;
            this.colGroup_I.Visible = true;
            this.colGroup_I.VisibleIndex = 3;
            this.colGroup_I.Width = 109;
            // 
            // colIdeaTitle_I
            // 
            this.colIdeaTitle_I.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colIdeaTitle_I.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colIdeaTitle_I.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colIdeaTitle_I.AppearanceCell.Options.UseFont = true;
            this.colIdeaTitle_I.AppearanceCell.Options.UseTextOptions = true;
            this.colIdeaTitle_I.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.colIdeaTitle_I.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colIdeaTitle_I.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colIdeaTitle_I.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colIdeaTitle_I.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colIdeaTitle_I.AppearanceHeader.Options.UseBackColor = true;
            this.colIdeaTitle_I.AppearanceHeader.Options.UseFont = true;
            this.colIdeaTitle_I.AppearanceHeader.Options.UseForeColor = true;
            this.colIdeaTitle_I.AppearanceHeader.Options.UseTextOptions = true;
            this.colIdeaTitle_I.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Near;
            this.colIdeaTitle_I.Caption = "创意标题";
            this.colIdeaTitle_I.FieldName = "des3";
            this.colIdeaTitle_I.MinWidth = 10;
            this.colIdeaTitle_I.Name = "colIdeaTitle_I";
            this.colIdeaTitle_I.OptionsColumn.AllowEdit = false;
            this.colIdeaTitle_I.OptionsColumn.AllowShowHide = false;
            this.colIdeaTitle_I.OptionsColumn.FixedWidth = true;
            this.colIdeaTitle_I.Visible = true;
            this.colIdeaTitle_I.VisibleIndex = 4;
            this.colIdeaTitle_I.Width = 150;
            // 
            // colIdeaDes1_I
            // 
            this.colIdeaDes1_I.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colIdeaDes1_I.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colIdeaDes1_I.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colIdeaDes1_I.AppearanceCell.Options.UseFont = true;
            this.colIdeaDes1_I.AppearanceCell.Options.UseTextOptions = true;
            this.colIdeaDes1_I.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.colIdeaDes1_I.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colIdeaDes1_I.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colIdeaDes1_I.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colIdeaDes1_I.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colIdeaDes1_I.AppearanceHeader.Options.UseBackColor = true;
            this.colIdeaDes1_I.AppearanceHeader.Options.UseFont = true;
            this.colIdeaDes1_I.AppearanceHeader.Options.UseForeColor = true;
            this.colIdeaDes1_I.AppearanceHeader.Options.UseTextOptions = true;
        }
    }
}
