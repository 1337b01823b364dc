namespace JalviNor.Views.Controls
{
    partial class AccountStructureControl
    {
        private void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountStructureControl));
            this.cmbPause_G.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", 0, -1),
                new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", 1, -1)});
            this.cmbPause_G.Name = "cmbPause_G";
            // 
            // colBid_U
            // 
            this.colBid_U.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colBid_U.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colBid_U.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colBid_U.AppearanceCell.Options.UseFont = true;
            this.colBid_U.AppearanceCell.Options.UseTextOptions = true;
            this.colBid_U.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colBid_U.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colBid_U.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colBid_U.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colBid_U.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colBid_U.AppearanceHeader.Options.UseBackColor = true;
            this.colBid_U.AppearanceHeader.Options.UseFont = true;
            this.colBid_U.AppearanceHeader.Options.UseForeColor = true;
            this.colBid_U.AppearanceHeader.Options.UseTextOptions = true;
            this.colBid_U.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colBid_U.Caption = "出价";
            this.colBid_U.FieldName = "maxPrice";
            this.colBid_U.MinWidth = 10;
            this.colBid_U.Name = "colBid_U";
            this.colBid_U.OptionsColumn.AllowEdit = false;
            this.colBid_U.OptionsColumn.AllowShowHide = false;
            this.colBid_U.OptionsColumn.FixedWidth = true;
            this.colBid_U.Visible = true;
            this.colBid_U.VisibleIndex = 6;
            this.colBid_U.Width = 70;
            // 
            // colNegativeKeyword_U
            // 
            this.colNegativeKeyword_U.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colNegativeKeyword_U.AppearanceCell.Options.UseFont = true;
            this.colNegativeKeyword_U.AppearanceCell.Options.UseTextOptions = true;
            this.colNegativeKeyword_U.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colNegativeKeyword_U.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colNegativeKeyword_U.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colNegativeKeyword_U.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colNegativeKeyword_U.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colNegativeKeyword_U.AppearanceHeader.Options.UseBackColor = true;
            this.colNegativeKeyword_U.AppearanceHeader.Options.UseFont = true;
            this.colNegativeKeyword_U.AppearanceHeader.Options.UseForeColor = true;
            this.colNegativeKeyword_U.AppearanceHeader.Options.UseTextOptions = true;
            this.colNegativeKeyword_U.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colNegativeKeyword_U.Caption = "否定关键词";
            this.colNegativeKeyword_U.FieldName = "ngWords";
            this.colNegativeKeyword_U.MinWidth = 10;
            this.colNegativeKeyword_U.Name = "colNegativeKeyword_U";
            this.colNegativeKeyword_U.OptionsColumn.AllowEdit = false;
            this.colNegativeKeyword_U.OptionsColumn.AllowShowHide = false;
            this.colNegativeKeyword_U.OptionsColumn.FixedWidth = true;
            this.colNegativeKeyword_U.Visible = true;
            this.colNegativeKeyword_U.VisibleIndex = 7;
            this.colNegativeKeyword_U.Width = 108;
            // 
            // colClick_U
            // 
            this.colClick_U.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colClick_U.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colClick_U.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colClick_U.AppearanceCell.Options.UseFont = true;
            this.colClick_U.AppearanceCell.Options.UseTextOptions = true;
            this.colClick_U.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colClick_U.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colClick_U.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colClick_U.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colClick_U.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colClick_U.AppearanceHeader.Options.UseBackColor = true;
            this.colClick_U.AppearanceHeader.Options.UseFont = true;
            this.colClick_U.AppearanceHeader.Options.UseForeColor = true;
            this.colClick_U.AppearanceHeader.Options.UseTextOptions = true;
            this.colClick_U.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colClick_U.Caption = "点击";
            this.colClick_U.DisplayFormat.FormatString = "N2";
            this.colClick_U.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colClick_U.FieldName = "clicks";
            this.colClick_U.MinWidth = 10;
            this.colClick_U.Name = "colClick_U";
            this.colClick_U.OptionsColumn.AllowEdit = false;
            this.colClick_U.OptionsColumn.AllowShowHide = false;
            this.colClick_U.OptionsColumn.FixedWidth = true;
            this.colClick_U.Visible = true;
            this.colClick_U.VisibleIndex = 8;
            this.colClick_U.Width = 70;
            // 
            // colImpression_U
            // 
            this.colImpression_U.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colImpression_U.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colImpression_U.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colImpression_U.AppearanceCell.Options.UseFont = true;
            this.colImpression_U.AppearanceCell.Options.UseTextOptions = true;
            this.colImpression_U.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colImpression_U.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colImpression_U.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colImpression_U.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colImpression_U.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colImpression_U.AppearanceHeader.Options.UseBackColor = true;
            this.colImpression_U.AppearanceHeader.Options.UseFont = true;
            this.colImpression_U.AppearanceHeader.Options.UseForeColor = true;
            this.colImpression_U.AppearanceHeader.Options.UseTextOptions = true;
            this.colImpression_U.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colImpression_U.Caption = "展示";
            this.colImpression_U.DisplayFormat.FormatString = "N2";
            this.colImpression_U.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colImpression_U.FieldName = "views";
            this.colImpression_U.MinWidth = 10;
            this.colImpression_U.Name = "colImpression_U";
            this.colImpression_U.OptionsColumn.AllowEdit = false;
            this.colImpression_U.OptionsColumn.AllowShowHide = false;
            this.colImpression_U.OptionsColumn.FixedWidth = true;
            this.colImpression_U.Visible = true;
            this.colImpression_U.VisibleIndex = 9;
            this.colImpression_U.Width = 70;
            // 
            // colConsume_U
            // 
            this.colConsume_U.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colConsume_U.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colConsume_U.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colConsume_U.AppearanceCell.Options.UseFont = true;
            this.colConsume_U.AppearanceCell.Options.UseTextOptions = true;
            this.colConsume_U.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colConsume_U.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colConsume_U.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colConsume_U.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colConsume_U.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colConsume_U.AppearanceHeader.Options.UseBackColor = true;
            this.colConsume_U.AppearanceHeader.Options.UseFont = true;
            this.colConsume_U.AppearanceHeader.Options.UseForeColor = true;
            this.colConsume_U.AppearanceHeader.Options.UseTextOptions = true;
            this.colConsume_U.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colConsume_U.Caption = "消费";
            this.colConsume_U.DisplayFormat.FormatString = "N2";
            this.colConsume_U.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colConsume_U.FieldName = "totalcost";
            this.colConsume_U.MinWidth = 10;
            this.colConsume_U.Name = "colConsume_U";
            this.colConsume_U.OptionsColumn.AllowEdit = false;
            this.colConsume_U.OptionsColumn.AllowShowHide = false;
            this.colConsume_U.OptionsColumn.FixedWidth = true;
            this.colConsume_U.Visible = true;
            this.colConsume_U.VisibleIndex = 10;
            this.colConsume_U.Width = 70;
            // 
            // colClickRate_U
            // 
            this.colClickRate_U.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colClickRate_U.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colClickRate_U.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colClickRate_U.AppearanceCell.Options.UseFont = true;
            this.colClickRate_U.AppearanceCell.Options.UseTextOptions = true;
            this.colClickRate_U.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colClickRate_U.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colClickRate_U.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colClickRate_U.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colClickRate_U.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colClickRate_U.AppearanceHeader.Options.UseBackColor = true;
            this.colClickRate_U.AppearanceHeader.Options.UseFont = true;
            this.colClickRate_U.AppearanceHeader.Options.UseForeColor = true;
            this.colClickRate_U.AppearanceHeader.Options.UseTextOptions = true;
            this.colClickRate_U.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colClickRate_U.Caption = "点击率";
            this.colClickRate_U.DisplayFormat.FormatString = "P2";
            this.colClickRate_U.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colClickRate_U.FieldName = "clickrate";
            this.colClickRate_U.MinWidth = 10;
            this.colClickRate_U.Name = "colClickRate_U";
            this.colClickRate_U.OptionsColumn.AllowEdit = false;
            this.colClickRate_U.OptionsColumn.AllowShowHide = false;
            this.colClickRate_U.OptionsColumn.FixedWidth = true;
            this.colClickRate_U.Visible = true;
            this.colClickRate_U.VisibleIndex = 11;
            this.colClickRate_U.Width = 70;
            // 
            // colAveClickPrice_U
            // 
            this.colAveClickPrice_U.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colAveClickPrice_U.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colAveClickPrice_U.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colAveClickPrice_U.AppearanceCell.Options.UseFont = true;
            this.colAveClickPrice_U.AppearanceCell.Options.UseTextOptions = true;
            this.colAveClickPrice_U.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colAveClickPrice_U.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colAveClickPrice_U.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colAveClickPrice_U.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colAveClickPrice_U.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colAveClickPrice_U.AppearanceHeader.Options.UseBackColor = true;
            this.colAveClickPrice_U.AppearanceHeader.Options.UseFont = true;
            this.colAveClickPrice_U.AppearanceHeader.Options.UseForeColor = true;
            this.colAveClickPrice_U.AppearanceHeader.Options.UseTextOptions = true;
            this.colAveClickPrice_U.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colAveClickPrice_U.Caption = "平均点击价格";
            this.colAveClickPrice_U.DisplayFormat.FormatString = "N2";
            this.colAveClickPrice_U.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAveClickPrice_U.FieldName = "clickprice";
            this.colAveClickPrice_U.MinWidth = 10;
            this.colAveClickPrice_U.Name = "colAveClickPrice_U";
            this.colAveClickPrice_U.OptionsColumn.AllowEdit = false;
            this.colAveClickPrice_U.OptionsColumn.AllowShowHide = false;
            this.colAveClickPrice_U.OptionsColumn.FixedWidth = true;
            this.colAveClickPrice_U.Visible = true;
            this.colAveClickPrice_U.VisibleIndex = 12;
            this.colAveClickPrice_U.Width = 85;
            // 
            // pnlbottom_InGroupPage
            // 
            this.pnlbottom_InGroupPage.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlbottom_InGroupPage.Appearance.Options.UseBackColor = true;
            this.pnlbottom_InGroupPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlbottom_InGroupPage.Controls.Add(this.groupInfoPnl);
            this.pnlbottom_InGroupPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlbottom_InGroupPage.Location = new System.Drawing.Point(0, 347);
            this.pnlbottom_InGroupPage.Name = "pnlbottom_InGroupPage";
            this.pnlbottom_InGroupPage.Size = new System.Drawing.Size(753, 114);
            this.pnlbottom_InGroupPage.TabIndex = 1;
            // 
            // groupInfoPnl
            // 
            this.groupInfoPnl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupInfoPnl.BackColor = System.Drawing.Color.Transparent;
            this.groupInfoPnl.Data = null;
            this.groupInfoPnl.Location = new System.Drawing.Point(10, 0);
            this.groupInfoPnl.Name = "groupInfoPnl";
            this.groupInfoPnl.Size = new System.Drawing.Size(733, 114);
            this.groupInfoPnl.TabIndex = 0;
            this.groupInfoPnl.InfoChanged += new InfoChangedEventHandler(this.GroupInfoPnl_InfoChanged);
            // 
            // pnltop_InGroupPage
            // 
            this.pnltop_InGroupPage.Appearance.BackColor = System.Drawing.Color.White;
            this.pnltop_InGroupPage.Appearance.Options.UseBackColor = true;
            this.pnltop_InGroupPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnltop_InGroupPage.Controls.Add(this.btnPriceSet_Group);
            this.pnltop_InGroupPage.Controls.Add(this.separatorPnl8);
            this.pnltop_InGroupPage.Controls.Add(this.separatorPnl7);
            this.pnltop_InGroupPage.Controls.Add(this.btnReject_Group);
            this.pnltop_InGroupPage.Controls.Add(this.btnPause_Group);
            this.pnltop_InGroupPage.Controls.Add(this.btnEnable_Group);
            this.pnltop_InGroupPage.Controls.Add(this.btnDel_Group);
            this.pnltop_InGroupPage.Controls.Add(this.btnAdd_Group);
            this.pnltop_InGroupPage.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnltop_InGroupPage.Location = new System.Drawing.Point(0, 0);
            this.pnltop_InGroupPage.Name = "pnltop_InGroupPage";
            this.pnltop_InGroupPage.Size = new System.Drawing.Size(753, 43);
            this.pnltop_InGroupPage.TabIndex = 2;
            // 
            // btnPriceSet_Group
            // 
            this.btnPriceSet_Group.AllowFocus = false;
            this.btnPriceSet_Group.Appearance.BackColor = System.Drawing.Color.White;
            this.btnPriceSet_Group.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnPriceSet_Group.Appearance.Options.UseBackColor = true;
            this.btnPriceSet_Group.Appearance.Options.UseFont = true;
            this.btnPriceSet_Group.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnPriceSet_Group.Image = ((System.Drawing.Image)(resources.GetObject("btnPriceSet_Group.Image")));
            this.btnPriceSet_Group.Location = new System.Drawing.Point(298, 7);
            this.btnPriceSet_Group.Name = "btnPriceSet_Group";
            this.btnPriceSet_Group.Size = new System.Drawing.Size(80, 28);
            this.btnPriceSet_Group.TabIndex = 0;
            this.btnPriceSet_Group.Text = "设置出价";
            this.btnPriceSet_Group.Click += new System.EventHandler(this.BtnPriceSet_Group_Click);
            // 
            // separatorPnl8
            // 
            this.separatorPnl8.Location = new System.Drawing.Point(297, 6);
            this.separatorPnl8.Name = "separatorPnl8";
            this.separatorPnl8.Size = new System.Drawing.Size(1, 30);
            this.separatorPnl8.TabIndex = 1;
            // 
            // separatorPnl7
            // 
            this.separatorPnl7.Location = new System.Drawing.Point(125, 6);
            this.separatorPnl7.Name = "separatorPnl7";
            this.separatorPnl7.Size = new System.Drawing.Size(1, 30);
            this.separatorPnl7.TabIndex = 2;
            // 
            // btnReject_Group
            // 
            this.btnReject_Group.AllowFocus = false;
            this.btnReject_Group.Appearance.BackColor = System.Drawing.Color.White;
            this.btnReject_Group.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnReject_Group.Appearance.Options.UseBackColor = true;
            this.btnReject_Group.Appearance.Options.UseFont = true;
            this.btnReject_Group.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnReject_Group.Image = ((System.Drawing.Image)(resources.GetObject("btnReject_Group.Image")));
            this.btnReject_Group.Location = new System.Drawing.Point(240, 7);
            this.btnReject_Group.Name = "btnReject_Group";
            this.btnReject_Group.Size = new System.Drawing.Size(57, 28);
            this.btnReject_Group.TabIndex = 3;
            this.btnReject_Group.Text = "还原";
            this.btnReject_Group.Click += new System.EventHandler(this.BtnReject_Group_Click);
            // 
            // btnPause_Group
            // 
            this.btnPause_Group.AllowFocus = false;
            this.btnPause_Group.Appearance.BackColor = System.Drawing.Color.White;
            this.btnPause_Group.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnPause_Group.Appearance.Options.UseBackColor = true;
            this.btnPause_Group.Appearance.Options.UseFont = true;
            this.btnPause_Group.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnPause_Group.Image = ((System.Drawing.Image)(resources.GetObject("btnPause_Group.Image")));
            this.btnPause_Group.Location = new System.Drawing.Point(183, 7);
            this.btnPause_Group.Name = "btnPause_Group";
            this.btnPause_Group.Size = new System.Drawing.Size(57, 28);
            this.btnPause_Group.TabIndex = 4;
            this.btnPause_Group.Text = "暂停";
            this.btnPause_Group.Click += new System.EventHandler(this.BtnPause_Group_Click);
            // 
            // btnEnable_Group
            // 
            this.btnEnable_Group.AllowFocus = false;
            this.btnEnable_Group.Appearance.BackColor = System.Drawing.Color.White;
            this.btnEnable_Group.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnEnable_Group.Appearance.Options.UseBackColor = true;
            this.btnEnable_Group.Appearance.Options.UseFont = true;
            this.btnEnable_Group.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnEnable_Group.Image = ((System.Drawing.Image)(resources.GetObject("btnEnable_Group.Image")));
            this.btnEnable_Group.Location = new System.Drawing.Point(126, 7);
            this.btnEnable_Group.Name = "btnEnable_Group";
            this.btnEnable_Group.Size = new System.Drawing.Size(57, 28);
            this.btnEnable_Group.TabIndex = 5;
            this.btnEnable_Group.Text = "启用";
            this.btnEnable_Group.Click += new System.EventHandler(this.BtnEnable_Group_Click);
            // 
            // btnDel_Group
            // 
            this.btnDel_Group.AllowFocus = false;
            this.btnDel_Group.Appearance.BackColor = System.Drawing.Color.White;
            this.btnDel_Group.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnDel_Group.Appearance.Options.UseBackColor = true;
            this.btnDel_Group.Appearance.Options.UseFont = true;
            this.btnDel_Group.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnDel_Group.Image = ((System.Drawing.Image)(resources.GetObject("btnDel_Group.Image")));
            this.btnDel_Group.Location = new System.Drawing.Point(68, 7);
            this.btnDel_Group.Name = "btnDel_Group";
            this.btnDel_Group.Size = new System.Drawing.Size(57, 28);
            this.btnDel_Group.TabIndex = 6;
            this.btnDel_Group.Text = "删除";
            this.btnDel_Group.Click += new System.EventHandler(this.BtnDel_Group_Click);
            // 
            // btnAdd_Group
            // 
            this.btnAdd_Group.AllowFocus = false;
            this.btnAdd_Group.Appearance.BackColor = System.Drawing.Color.White;
            this.btnAdd_Group.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.25F);
            this.btnAdd_Group.Appearance.Options.UseBackColor = true;
            this.btnAdd_Group.Appearance.Options.UseFont = true;
            this.btnAdd_Group.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnAdd_Group.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd_Group.Image")));
            this.btnAdd_Group.Location = new System.Drawing.Point(11, 7);
            this.btnAdd_Group.Name = "btnAdd_Group";
            this.btnAdd_Group.Size = new System.Drawing.Size(57, 28);
            this.btnAdd_Group.TabIndex = 7;
            this.btnAdd_Group.Text = "添加";
            this.btnAdd_Group.Click += new System.EventHandler(this.BtnAdd_Group_Click);
            // 
            // planTabPage
            // 
            this.planTabPage.Controls.Add(this.pnlfill_InPlanPage);
            this.planTabPage.Controls.Add(this.pnlbottom_InPlanPage);
            this.planTabPage.Controls.Add(this.pnltop_InPlanPage);
            this.planTabPage.Name = "planTabPage";
            this.planTabPage.Size = new System.Drawing.Size(753, 461);
            this.planTabPage.Text = "推广计划";
            // 
            // pnlfill_InPlanPage
            // 
            this.pnlfill_InPlanPage.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlfill_InPlanPage.Appearance.Options.UseBackColor = true;
            this.pnlfill_InPlanPage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlfill_InPlanPage.Controls.Add(this.planGridControl);
            this.pnlfill_InPlanPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlfill_InPlanPage.Location = new System.Drawing.Point(0, 43);
            this.pnlfill_InPlanPage.Name = "pnlfill_InPlanPage";
            this.pnlfill_InPlanPage.Size = new System.Drawing.Size(753, 280);
            this.pnlfill_InPlanPage.TabIndex = 0;
            // 
            // planGridControl
            // 
            this.planGridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.planGridControl.ContextMenuStrip = this.contextMenuStrip_P;
            this.planGridControl.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.planGridControl.Location = new System.Drawing.Point(12, 0);
            this.planGridControl.MainView = this.planGridView;
            this.planGridControl.Name = "planGridControl";
            this.planGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cmbPause_P,
            this.cmbRowState_P,
            this.cmbCheckState_P});
            this.planGridControl.Size = new System.Drawing.Size(729, 274);
            this.planGridControl.TabIndex = 0;
            this.planGridControl.Tag = "";
            this.planGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.planGridView});
            // 
            // contextMenuStrip_P
            // 
            this.contextMenuStrip_P.BackColor = System.Drawing.Color.White;
            this.contextMenuStrip_P.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addPlanMenuItem,
            this.delPlanMenuItem,
            this.toolStripSeparator11,
            this.enablePlanMenuItem,
            this.pausePlanMenuItem,
            this.toolStripSeparator12,
            this.revertPlanMenuItem,
            this.toolStripSeparator13,
            this.selAllPlanMenuItem});
            this.contextMenuStrip_P.Name = "contextMenuStrip";
            this.contextMenuStrip_P.ShowItemToolTips = false;
            this.contextMenuStrip_P.Size = new System.Drawing.Size(153, 176);
            this.contextMenuStrip_P.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ContextMenuStrip_P_ItemClicked);
            // 
            // addPlanMenuItem
            // 
            this.addPlanMenuItem.ForeColor = System.Drawing.Color.Black;
            this.addPlanMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addPlanMenuItem.Image")));
            this.addPlanMenuItem.Name = "addPlanMenuItem";
            this.addPlanMenuItem.Size = new System.Drawing.Size(152, 22);
            this.addPlanMenuItem.Text = "添加推广计划";
            // 
            // delPlanMenuItem
            // 
            this.delPlanMenuItem.ForeColor = System.Drawing.Color.Black;
            this.delPlanMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("delPlanMenuItem.Image")));
            this.delPlanMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.delPlanMenuItem.Name = "delPlanMenuItem";
            this.delPlanMenuItem.Size = new System.Drawing.Size(152, 22);
            this.delPlanMenuItem.Text = "删除";
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(145, 6);
            // 
            // enablePlanMenuItem
            // 
            this.enablePlanMenuItem.ForeColor = System.Drawing.Color.Black;
            this.enablePlanMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("enablePlanMenuItem.Image")));
            this.enablePlanMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.enablePlanMenuItem.Name = "enablePlanMenuItem";
            this.enablePlanMenuItem.Size = new System.Drawing.Size(152, 22);
            this.enablePlanMenuItem.Text = "启用";
            // 
            // pausePlanMenuItem
            // 
            this.pausePlanMenuItem.ForeColor = System.Drawing.Color.Black;
            this.pausePlanMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pausePlanMenuItem.Image")));
            this.pausePlanMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.pausePlanMenuItem.Name = "pausePlanMenuItem";
            this.pausePlanMenuItem.Size = new System.Drawing.Size(152, 22);
            this.pausePlanMenuItem.Text = "暂停";
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(145, 6);
            // 
            // revertPlanMenuItem
            // 
            this.revertPlanMenuItem.ForeColor = System.Drawing.Color.Black;
            this.revertPlanMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("revertPlanMenuItem.Image")));
            this.revertPlanMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.revertPlanMenuItem.Name = "revertPlanMenuItem";
            this.revertPlanMenuItem.Size = new System.Drawing.Size(152, 22);
            this.revertPlanMenuItem.Text = "还原";
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(145, 6);
            // 
            // selAllPlanMenuItem
            // 
            this.selAllPlanMenuItem.ForeColor = System.Drawing.Color.Black;
            this.selAllPlanMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("selAllPlanMenuItem.Image")));
            this.selAllPlanMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.selAllPlanMenuItem.Name = "selAllPlanMenuItem";
            this.selAllPlanMenuItem.Size = new System.Drawing.Size(152, 22);
            this.selAllPlanMenuItem.Text = "全选";
            // 
            // planGridView
            // 
            this.planGridView.ActiveFilterEnabled = false;
            this.planGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.planGridView.Appearance.EvenRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.planGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.planGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.planGridView.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.planGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.planGridView.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.planGridView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.planGridView.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.planGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.planGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.planGridView.Appearance.HeaderPanel.Options.UseFont = true;
            this.planGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.planGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.planGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.planGridView.Appearance.HideSelectionRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(199)))), ((int)(((byte)(233)))));
            this.planGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.planGridView.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.planGridView.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.planGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.planGridView.Appearance.Row.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.planGridView.Appearance.Row.Options.UseFont = true;
            this.planGridView.Appearance.Row.Options.UseTextOptions = true;
            this.planGridView.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.planGridView.Appearance.VertLine.BackColor = System.Drawing.Color.Transparent;
            this.planGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.planGridView.Appearance.ViewCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.planGridView.Appearance.ViewCaption.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.planGridView.Appearance.ViewCaption.Options.UseBackColor = true;
            this.planGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRowState_P,
            this.colCheckState_P,
            this.colPlan_P,
            this.colPlanStatus_P,
            this.colIsPause_P,
            this.colDailyBudget_P,
            this.colSchedule,
            this.colRegionTarget,
            this.colBeginTime,
            this.colEndTime,
            this.colClick_P,
            this.colImpression_P,
            this.colConsume_P,
            this.colClickRate_P,
            this.colAveClickPrice_P});
            this.planGridView.FixedLineWidth = 1;
            this.planGridView.GridControl = this.planGridControl;
            this.planGridView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.planGridView.Name = "planGridView";
            this.planGridView.OptionsDetail.EnableMasterViewMode = false;
            this.planGridView.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.AlwaysEnabled;
            this.planGridView.OptionsFilter.AllowFilterEditor = false;
            this.planGridView.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.planGridView.OptionsSelection.MultiSelect = true;
            this.planGridView.OptionsView.ColumnAutoWidth = false;
            this.planGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.planGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.planGridView.OptionsView.ShowGroupPanel = false;
            this.planGridView.OptionsView.ShowIndicator = false;
            this.planGridView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.planGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.PlanGridView_CustomUnboundColumnData);
            this.planGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.PlanGridView_SelectionChanged);
            this.planGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.PlanGridView_CustomDrawCell);
            this.planGridView.DoubleClick += new System.EventHandler(this.PlanGridView_DoubleClick);
            // 
            // colRowState_P
            // 
            this.colRowState_P.Caption = "RowState";
            this.colRowState_P.ColumnEdit = this.cmbRowState_P;
            this.colRowState_P.FieldName = "RowState";
            this.colRowState_P.Name = "colRowState_P";
            this.colRowState_P.OptionsColumn.AllowEdit = false;
            this.colRowState_P.OptionsColumn.AllowFocus = false;
            this.colRowState_P.OptionsColumn.AllowMove = false;
            this.colRowState_P.OptionsColumn.AllowSize = false;
            this.colRowState_P.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colRowState_P.OptionsColumn.ShowCaption = false;
            this.colRowState_P.Visible = true;
            this.colRowState_P.VisibleIndex = 0;
            this.colRowState_P.Width = 23;
            // 
            // cmbRowState_P
            // 
            this.cmbRowState_P.AutoHeight = false;
            this.cmbRowState_P.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbRowState_P.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 2)});
            this.cmbRowState_P.LargeImages = this.imageCollection_RowState;
            this.cmbRowState_P.Name = "cmbRowState_P";
            // 
            // colCheckState_P
            // 
            this.colCheckState_P.Caption = "CheckState";
            this.colCheckState_P.ColumnEdit = this.cmbCheckState_P;
            this.colCheckState_P.FieldName = "CheckState";
            this.colCheckState_P.Name = "colCheckState_P";
            this.colCheckState_P.OptionsColumn.AllowEdit = false;
            this.colCheckState_P.OptionsColumn.AllowFocus = false;
            this.colCheckState_P.OptionsColumn.AllowMove = false;
            this.colCheckState_P.OptionsColumn.AllowSize = false;
            this.colCheckState_P.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colCheckState_P.OptionsColumn.ShowCaption = false;
            this.colCheckState_P.Visible = true;
            this.colCheckState_P.VisibleIndex = 1;
            this.colCheckState_P.Width = 23;
            // 
            // cmbCheckState_P
            // 
            this.cmbCheckState_P.AutoHeight = false;
            this.cmbCheckState_P.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCheckState_P.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "0", -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", "1", 3)});
            this.cmbCheckState_P.LargeImages = this.imageCollection_RowState;
            this.cmbCheckState_P.Name = "cmbCheckState_P";
            // 
            // colPlan_P
            // 
            this.colPlan_P.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colPlan_P.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colPlan_P.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colPlan_P.AppearanceCell.Options.UseFont = true;
            this.colPlan_P.AppearanceCell.Options.UseTextOptions = true;
            this.colPlan_P.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colPlan_P.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colPlan_P.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colPlan_P.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colPlan_P.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colPlan_P.AppearanceHeader.Options.UseBackColor = true;
            this.colPlan_P.AppearanceHeader.Options.UseFont = true;
            this.colPlan_P.AppearanceHeader.Options.UseForeColor = true;
            this.colPlan_P.AppearanceHeader.Options.UseTextOptions = true;
            this.colPlan_P.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colPlan_P.Caption = "推广计划名称";
            this.colPlan_P.FieldName = "des1";
            this.colPlan_P.MinWidth = 10;
            this.colPlan_P.Name = "colPlan_P";
            this.colPlan_P.OptionsColumn.AllowEdit = false;
            this.colPlan_P.OptionsColumn.FixedWidth = true;
            this.colPlan_P.Visible = true;
            this.colPlan_P.VisibleIndex = 2;
            this.colPlan_P.Width = 96;
            // 
            // colPlanStatus_P
            // 
            this.colPlanStatus_P.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colPlanStatus_P.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colPlanStatus_P.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colPlanStatus_P.AppearanceCell.Options.UseFont = true;
            this.colPlanStatus_P.AppearanceCell.Options.UseTextOptions = true;
            this.colPlanStatus_P.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colPlanStatus_P.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colPlanStatus_P.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colPlanStatus_P.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colPlanStatus_P.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colPlanStatus_P.AppearanceHeader.Options.UseBackColor = true;
            this.colPlanStatus_P.AppearanceHeader.Options.UseFont = true;
            this.colPlanStatus_P.AppearanceHeader.Options.UseForeColor = true;
            this.colPlanStatus_P.AppearanceHeader.Options.UseTextOptions = true;
            this.colPlanStatus_P.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colPlanStatus_P.Caption = "推广计划状态";
            this.colPlanStatus_P.MinWidth = 10;
            this.colPlanStatus_P.Name = "colPlanStatus_P";
            this.colPlanStatus_P.OptionsColumn.AllowEdit = false;
            this.colPlanStatus_P.OptionsColumn.AllowFocus = false;
            this.colPlanStatus_P.OptionsColumn.AllowShowHide = false;
            this.colPlanStatus_P.OptionsColumn.FixedWidth = true;
            this.colPlanStatus_P.Visible = true;
            this.colPlanStatus_P.VisibleIndex = 3;
            this.colPlanStatus_P.Width = 90;
            // 
            // colIsPause_P
            // 
            this.colIsPause_P.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colIsPause_P.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colIsPause_P.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colIsPause_P.AppearanceCell.Options.UseFont = true;
            this.colIsPause_P.AppearanceCell.Options.UseTextOptions = true;
            this.colIsPause_P.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colIsPause_P.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colIsPause_P.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colIsPause_P.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colIsPause_P.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colIsPause_P.AppearanceHeader.Options.UseBackColor = true;
            this.colIsPause_P.AppearanceHeader.Options.UseFont = true;
            this.colIsPause_P.AppearanceHeader.Options.UseForeColor = true;
            this.colIsPause_P.AppearanceHeader.Options.UseTextOptions = true;
            this.colIsPause_P.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colIsPause_P.Caption = "启用/暂停";
            this.colIsPause_P.ColumnEdit = this.cmbPause_P;
            this.colIsPause_P.FieldName = "pause";
            this.colIsPause_P.MinWidth = 10;
            this.colIsPause_P.Name = "colIsPause_P";
            this.colIsPause_P.OptionsColumn.AllowEdit = false;
            this.colIsPause_P.OptionsColumn.AllowShowHide = false;
            this.colIsPause_P.OptionsColumn.FixedWidth = true;
            this.colIsPause_P.Visible = true;
            this.colIsPause_P.VisibleIndex = 4;
            this.colIsPause_P.Width = 100;
            // 
            // cmbPause_P
            // 
            this.cmbPause_P.AutoHeight = false;
            this.cmbPause_P.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPause_P.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("启用", 0, -1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("暂停", 1, -1)});
            this.cmbPause_P.Name = "cmbPause_P";
            // 
            // colDailyBudget_P
            // 
            this.colDailyBudget_P.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colDailyBudget_P.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colDailyBudget_P.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colDailyBudget_P.AppearanceCell.Options.UseFont = true;
            this.colDailyBudget_P.AppearanceCell.Options.UseTextOptions = true;
            this.colDailyBudget_P.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colDailyBudget_P.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colDailyBudget_P.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colDailyBudget_P.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colDailyBudget_P.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colDailyBudget_P.AppearanceHeader.Options.UseBackColor = true;
            this.colDailyBudget_P.AppearanceHeader.Options.UseFont = true;
            this.colDailyBudget_P.AppearanceHeader.Options.UseForeColor = true;
            this.colDailyBudget_P.AppearanceHeader.Options.UseTextOptions = true;
            this.colDailyBudget_P.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colDailyBudget_P.Caption = "每日预算";
            this.colDailyBudget_P.FieldName = "budget";
            this.colDailyBudget_P.MinWidth = 10;
            this.colDailyBudget_P.Name = "colDailyBudget_P";
            this.colDailyBudget_P.OptionsColumn.AllowEdit = false;
            this.colDailyBudget_P.OptionsColumn.FixedWidth = true;
            this.colDailyBudget_P.Visible = true;
            this.colDailyBudget_P.VisibleIndex = 5;
            this.colDailyBudget_P.Width = 70;
            // 
            // colSchedule
            // 
            this.colSchedule.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colSchedule.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colSchedule.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colSchedule.AppearanceCell.Options.UseFont = true;
            this.colSchedule.AppearanceCell.Options.UseTextOptions = true;
            this.colSchedule.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colSchedule.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colSchedule.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colSchedule.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colSchedule.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colSchedule.AppearanceHeader.Options.UseBackColor = true;
            this.colSchedule.AppearanceHeader.Options.UseFont = true;
            this.colSchedule.AppearanceHeader.Options.UseForeColor = true;
            this.colSchedule.AppearanceHeader.Options.UseTextOptions = true;
            this.colSchedule.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colSchedule.Caption = "推广时段";
            this.colSchedule.FieldName = "Schedule";
            this.colSchedule.MinWidth = 10;
            this.colSchedule.Name = "colSchedule";
            this.colSchedule.OptionsColumn.AllowEdit = false;
            this.colSchedule.OptionsColumn.FixedWidth = true;
            this.colSchedule.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colSchedule.Visible = true;
            this.colSchedule.VisibleIndex = 6;
            this.colSchedule.Width = 95;
            // 
            // colRegionTarget
            // 
            this.colRegionTarget.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colRegionTarget.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colRegionTarget.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colRegionTarget.AppearanceCell.Options.UseFont = true;
            this.colRegionTarget.AppearanceCell.Options.UseTextOptions = true;
            this.colRegionTarget.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colRegionTarget.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colRegionTarget.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colRegionTarget.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colRegionTarget.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colRegionTarget.AppearanceHeader.Options.UseBackColor = true;
            this.colRegionTarget.AppearanceHeader.Options.UseFont = true;
            this.colRegionTarget.AppearanceHeader.Options.UseForeColor = true;
            this.colRegionTarget.AppearanceHeader.Options.UseTextOptions = true;
            this.colRegionTarget.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colRegionTarget.Caption = "推广地域";
            this.colRegionTarget.FieldName = "Region";
            this.colRegionTarget.MinWidth = 10;
            this.colRegionTarget.Name = "colRegionTarget";
            this.colRegionTarget.OptionsColumn.AllowEdit = false;
            this.colRegionTarget.OptionsColumn.FixedWidth = true;
            this.colRegionTarget.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.colRegionTarget.Visible = true;
            this.colRegionTarget.VisibleIndex = 7;
            this.colRegionTarget.Width = 95;
            // 
            // colBeginTime
            // 
            this.colBeginTime.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colBeginTime.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colBeginTime.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colBeginTime.AppearanceCell.Options.UseFont = true;
            this.colBeginTime.AppearanceCell.Options.UseTextOptions = true;
            this.colBeginTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colBeginTime.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colBeginTime.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colBeginTime.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colBeginTime.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colBeginTime.AppearanceHeader.Options.UseBackColor = true;
            this.colBeginTime.AppearanceHeader.Options.UseFont = true;
            this.colBeginTime.AppearanceHeader.Options.UseForeColor = true;
            this.colBeginTime.AppearanceHeader.Options.UseTextOptions = true;
            this.colBeginTime.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colBeginTime.Caption = "开始时间";
            this.colBeginTime.FieldName = "beginTime";
            this.colBeginTime.MinWidth = 10;
            this.colBeginTime.Name = "colBeginTime";
            this.colBeginTime.OptionsColumn.AllowEdit = false;
            this.colBeginTime.OptionsColumn.FixedWidth = true;
            this.colBeginTime.Visible = true;
            this.colBeginTime.VisibleIndex = 8;
            this.colBeginTime.Width = 95;
            // 
            // colEndTime
            // 
            this.colEndTime.AppearanceCell.BackColor = System.Drawing.Color.White;
            this.colEndTime.AppearanceCell.BackColor2 = System.Drawing.Color.White;
            this.colEndTime.AppearanceCell.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colEndTime.AppearanceCell.Options.UseFont = true;
            this.colEndTime.AppearanceCell.Options.UseTextOptions = true;
            this.colEndTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colEndTime.AppearanceHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colEndTime.AppearanceHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.colEndTime.AppearanceHeader.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.colEndTime.AppearanceHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
            this.colEndTime.AppearanceHeader.Options.UseBackColor = true;
            this.colEndTime.AppearanceHeader.Options.UseFont = true;
            this.colEndTime.AppearanceHeader.Options.UseForeColor = true;
            this.colEndTime.AppearanceHeader.Options.UseTextOptions = true;
            this.colEndTime.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colEndTime.Caption = "结束时间";
            this.colEndTime.FieldName = "endTime";
            this.colEndTime.MinWidth = 10;
            this.colEndTime.Name = "colEndTime";
            this.colEndTime.OptionsColumn.AllowEdit = false;
            this.colEndTime.OptionsColumn.FixedWidth = true;
            this.colEndTime.Visible = true;
            this.colEndTime.VisibleIndex = 9;
        }
    }
}
