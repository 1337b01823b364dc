namespace TordaRex.Controls
{
    partial class StrategyControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyControl));
            this.xtraTabStrategyControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageNon = new DevExpress.XtraTab.XtraTabPage();
            this.labNon = new System.Windows.Forms.Label();
            this.xtraTabPagePosSpec = new DevExpress.XtraTab.XtraTabPage();
            this.posBidControlPosSpec = new PosBidControl();
            this.xtraTabPageLeftFwd = new DevExpress.XtraTab.XtraTabPage();
            this.promoteRankingControlLeftFwd = new PromoteRankingControl();
            this.xtraTabPageIn1stPage = new DevExpress.XtraTab.XtraTabPage();
            this.promoteRankingControlIn1stPage = new PromoteRankingControl();
            this.xtraTabPageSearchValid = new DevExpress.XtraTab.XtraTabPage();
            this.promoteRankingControlSearchValid = new PromoteRankingControl();
            this.xtraTabPageSurPass = new DevExpress.XtraTab.XtraTabPage();
            this.promoteRankingControlSurPass = new PromoteRankingControl();
            this.xtraTabPageFollow = new DevExpress.XtraTab.XtraTabPage();
            this.promoteRankingControlFollow = new PromoteRankingControl();
            this.xtraTabPageSpecPrice = new DevExpress.XtraTab.XtraTabPage();
            this.specifyBidControlSpecprice = new SpecifyBidControl();
            this.xtraTabPageMultiplyPercent = new DevExpress.XtraTab.XtraTabPage();
            this.specifyBidPercentageControlMultiplyPercent = new SpecifyBidPercentageControl();
            this.xtraTabPageKeepPosition = new DevExpress.XtraTab.XtraTabPage();
            this.pnlControls = new DevExpress.XtraEditors.PanelControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelKeepPosition = new System.Windows.Forms.Label();
            this.labelMultiplyPercent = new System.Windows.Forms.Label();
            this.labelSpecPrice = new System.Windows.Forms.Label();
            this.labelFollow = new System.Windows.Forms.Label();
            this.labelSurpass = new System.Windows.Forms.Label();
            this.labelSearchValid = new System.Windows.Forms.Label();
            this.labelIn1stPage = new System.Windows.Forms.Label();
            this.labelLeftFwd = new System.Windows.Forms.Label();
            this.labelPosSpec = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabStrategyControl)).BeginInit();
            this.xtraTabStrategyControl.SuspendLayout();
            this.xtraTabPageNon.SuspendLayout();
            this.xtraTabPagePosSpec.SuspendLayout();
            this.xtraTabPageLeftFwd.SuspendLayout();
            this.xtraTabPageIn1stPage.SuspendLayout();
            this.xtraTabPageSearchValid.SuspendLayout();
            this.xtraTabPageSurPass.SuspendLayout();
            this.xtraTabPageFollow.SuspendLayout();
            this.xtraTabPageSpecPrice.SuspendLayout();
            this.xtraTabPageMultiplyPercent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlControls)).BeginInit();
            this.pnlControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabStrategyControl
            // 
            this.xtraTabStrategyControl.Appearance.BackColor = System.Drawing.Color.White;
            this.xtraTabStrategyControl.Appearance.Options.UseBackColor = true;
            this.xtraTabStrategyControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabStrategyControl.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabStrategyControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.xtraTabStrategyControl.Location = new System.Drawing.Point(0, 80);
            this.xtraTabStrategyControl.Margin = new System.Windows.Forms.Padding(0);
            this.xtraTabStrategyControl.Name = "xtraTabStrategyControl";
            this.xtraTabStrategyControl.PaintStyleName = "Office2003";
            this.xtraTabStrategyControl.SelectedTabPage = this.xtraTabPageNon;
            this.xtraTabStrategyControl.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabStrategyControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabStrategyControl.Size = new System.Drawing.Size(568, 35);
            this.xtraTabStrategyControl.TabIndex = 0;
            this.xtraTabStrategyControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageNon,
            this.xtraTabPagePosSpec,
            this.xtraTabPageLeftFwd,
            this.xtraTabPageIn1stPage,
            this.xtraTabPageSearchValid,
            this.xtraTabPageSurPass,
            this.xtraTabPageFollow,
            this.xtraTabPageSpecPrice,
            this.xtraTabPageMultiplyPercent,
            this.xtraTabPageKeepPosition});
            // 
            // xtraTabPageNon
            // 
            this.xtraTabPageNon.Appearance.PageClient.BackColor = System.Drawing.Color.White;
            this.xtraTabPageNon.Appearance.PageClient.Options.UseBackColor = true;
            this.xtraTabPageNon.Controls.Add(this.labNon);
            this.xtraTabPageNon.Name = "xtraTabPageNon";
            this.xtraTabPageNon.Size = new System.Drawing.Size(568, 35);
            this.xtraTabPageNon.Tag = "Non";
            this.xtraTabPageNon.Text = "xtraTabPageNon";
            // 
            // labNon
            // 
            this.labNon.BackColor = System.Drawing.Color.White;
            this.labNon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labNon.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.labNon.Location = new System.Drawing.Point(0, 0);
            this.labNon.Name = "labNon";
            this.labNon.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.labNon.Size = new System.Drawing.Size(568, 35);
            this.labNon.TabIndex = 119;
            this.labNon.Text = "您还未设置竞价目标，请选择策略。";
            this.labNon.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // xtraTabPagePosSpec
            // 
            this.xtraTabPagePosSpec.Controls.Add(this.posBidControlPosSpec);
            this.xtraTabPagePosSpec.Name = "xtraTabPagePosSpec";
            this.xtraTabPagePosSpec.Size = new System.Drawing.Size(568, 35);
            this.xtraTabPagePosSpec.Tag = "PosSpec";
            this.xtraTabPagePosSpec.Text = "xtraTabPagePosSpec";
            // 
            // posBidControlPosSpec
            // 
            this.posBidControlPosSpec.AutoSize = true;
            this.posBidControlPosSpec.BackColor = System.Drawing.Color.White;
            this.posBidControlPosSpec.Bid = 0D;
            this.posBidControlPosSpec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.posBidControlPosSpec.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.posBidControlPosSpec.Location = new System.Drawing.Point(0, 0);
            this.posBidControlPosSpec.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.posBidControlPosSpec.Name = "posBidControlPosSpec";
            this.posBidControlPosSpec.Ranking = 1;
            this.posBidControlPosSpec.Size = new System.Drawing.Size(568, 35);
            this.posBidControlPosSpec.TabIndex = 0;
            this.posBidControlPosSpec.ValueChangedEvent += new ValueChangedEventHandler(this.posBidControlPosSpec_ValueChangedEvent);
            // 
            // xtraTabPageLeftFwd
            // 
            this.xtraTabPageLeftFwd.Controls.Add(this.promoteRankingControlLeftFwd);
            this.xtraTabPageLeftFwd.Name = "xtraTabPageLeftFwd";
            this.xtraTabPageLeftFwd.Size = new System.Drawing.Size(568, 35);
            this.xtraTabPageLeftFwd.Tag = "LeftFwd";
            this.xtraTabPageLeftFwd.Text = "xtraTabPageLeftFwd";
            // 
            // promoteRankingControlLeftFwd
            // 
            this.promoteRankingControlLeftFwd.Appearance.BackColor = System.Drawing.Color.White;
            this.promoteRankingControlLeftFwd.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.promoteRankingControlLeftFwd.Appearance.Options.UseBackColor = true;
            this.promoteRankingControlLeftFwd.Appearance.Options.UseFont = true;
            this.promoteRankingControlLeftFwd.AutoSize = true;
            this.promoteRankingControlLeftFwd.Bid = -404D;
            this.promoteRankingControlLeftFwd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.promoteRankingControlLeftFwd.Location = new System.Drawing.Point(0, 0);
            this.promoteRankingControlLeftFwd.Name = "promoteRankingControlLeftFwd";
            this.promoteRankingControlLeftFwd.Size = new System.Drawing.Size(568, 35);
            this.promoteRankingControlLeftFwd.TabIndex = 0;
            this.promoteRankingControlLeftFwd.ValueChangedEvent += new ValueChangedEventHandler(this.posBidControlPosSpec_ValueChangedEvent);
            // 
            // xtraTabPageIn1stPage
            // 
            this.xtraTabPageIn1stPage.Controls.Add(this.promoteRankingControlIn1stPage);
            this.xtraTabPageIn1stPage.Name = "xtraTabPageIn1stPage";
            this.xtraTabPageIn1stPage.Size = new System.Drawing.Size(568, 35);
            this.xtraTabPageIn1stPage.Tag = "In1stPage";
            this.xtraTabPageIn1stPage.Text = "xtraTabPageIn1stPage";
            // 
            // promoteRankingControlIn1stPage
            // 
            this.promoteRankingControlIn1stPage.Appearance.BackColor = System.Drawing.Color.White;
            this.promoteRankingControlIn1stPage.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.promoteRankingControlIn1stPage.Appearance.Options.UseBackColor = true;
            this.promoteRankingControlIn1stPage.Appearance.Options.UseFont = true;
            this.promoteRankingControlIn1stPage.AutoSize = true;
            this.promoteRankingControlIn1stPage.Bid = -404D;
            this.promoteRankingControlIn1stPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.promoteRankingControlIn1stPage.Location = new System.Drawing.Point(0, 0);
            this.promoteRankingControlIn1stPage.Name = "promoteRankingControlIn1stPage";
            this.promoteRankingControlIn1stPage.Size = new System.Drawing.Size(568, 35);
            this.promoteRankingControlIn1stPage.TabIndex = 0;
            this.promoteRankingControlIn1stPage.ValueChangedEvent += new ValueChangedEventHandler(this.posBidControlPosSpec_ValueChangedEvent);
            // 
            // xtraTabPageSearchValid
            // 
            this.xtraTabPageSearchValid.Controls.Add(this.promoteRankingControlSearchValid);
            this.xtraTabPageSearchValid.Name = "xtraTabPageSearchValid";
            this.xtraTabPageSearchValid.Size = new System.Drawing.Size(568, 35);
            this.xtraTabPageSearchValid.Tag = "SearchValid";
            this.xtraTabPageSearchValid.Text = "xtraTabPageSearchValid";
            // 
            // promoteRankingControlSearchValid
            // 
            this.promoteRankingControlSearchValid.Appearance.BackColor = System.Drawing.Color.White;
            this.promoteRankingControlSearchValid.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.promoteRankingControlSearchValid.Appearance.Options.UseBackColor = true;
            this.promoteRankingControlSearchValid.Appearance.Options.UseFont = true;
            this.promoteRankingControlSearchValid.AutoSize = true;
            this.promoteRankingControlSearchValid.Bid = -404D;
            this.promoteRankingControlSearchValid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.promoteRankingControlSearchValid.Location = new System.Drawing.Point(0, 0);
            this.promoteRankingControlSearchValid.Name = "promoteRankingControlSearchValid";
            this.promoteRankingControlSearchValid.Size = new System.Drawing.Size(568, 35);
            this.promoteRankingControlSearchValid.TabIndex = 0;
            this.promoteRankingControlSearchValid.ValueChangedEvent += new ValueChangedEventHandler(this.posBidControlPosSpec_ValueChangedEvent);
            // 
            // xtraTabPageSurPass
            // 
            this.xtraTabPageSurPass.Controls.Add(this.promoteRankingControlSurPass);
            this.xtraTabPageSurPass.Name = "xtraTabPageSurPass";
            this.xtraTabPageSurPass.Size = new System.Drawing.Size(568, 35);
            this.xtraTabPageSurPass.Tag = "SurPass";
            this.xtraTabPageSurPass.Text = "xtraTabPageSurPass";
            // 
            // promoteRankingControlSurPass
            // 
            this.promoteRankingControlSurPass.Appearance.BackColor = System.Drawing.Color.White;
            this.promoteRankingControlSurPass.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.promoteRankingControlSurPass.Appearance.Options.UseBackColor = true;
            this.promoteRankingControlSurPass.Appearance.Options.UseFont = true;
            this.promoteRankingControlSurPass.AutoSize = true;
            this.promoteRankingControlSurPass.Bid = -404D;
            this.promoteRankingControlSurPass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.promoteRankingControlSurPass.Location = new System.Drawing.Point(0, 0);
            this.promoteRankingControlSurPass.Name = "promoteRankingControlSurPass";
            this.promoteRankingControlSurPass.Size = new System.Drawing.Size(568, 35);
            this.promoteRankingControlSurPass.TabIndex = 0;
            this.promoteRankingControlSurPass.ValueChangedEvent += new ValueChangedEventHandler(this.posBidControlPosSpec_ValueChangedEvent);
            // 
            // xtraTabPageFollow
            // 
            this.xtraTabPageFollow.Controls.Add(this.promoteRankingControlFollow);
            this.xtraTabPageFollow.Name = "xtraTabPageFollow";
            this.xtraTabPageFollow.Size = new System.Drawing.Size(568, 35);
            this.xtraTabPageFollow.Tag = "Follow";
            this.xtraTabPageFollow.Text = "xtraTabPageFollow";
            // 
            // promoteRankingControlFollow
            // 
            this.promoteRankingControlFollow.Appearance.BackColor = System.Drawing.Color.White;
            this.promoteRankingControlFollow.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.promoteRankingControlFollow.Appearance.Options.UseBackColor = true;
            this.promoteRankingControlFollow.Appearance.Options.UseFont = true;
            this.promoteRankingControlFollow.AutoSize = true;
            this.promoteRankingControlFollow.Bid = -404D;
            this.promoteRankingControlFollow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.promoteRankingControlFollow.Location = new System.Drawing.Point(0, 0);
            this.promoteRankingControlFollow.Name = "promoteRankingControlFollow";
            this.promoteRankingControlFollow.Size = new System.Drawing.Size(568, 35);
            this.promoteRankingControlFollow.TabIndex = 1;
            this.promoteRankingControlFollow.ValueChangedEvent += new ValueChangedEventHandler(this.posBidControlPosSpec_ValueChangedEvent);
            // 
            // xtraTabPageSpecPrice
            // 
            this.xtraTabPageSpecPrice.Controls.Add(this.specifyBidControlSpecprice);
            this.xtraTabPageSpecPrice.Name = "xtraTabPageSpecPrice";
            this.xtraTabPageSpecPrice.Size = new System.Drawing.Size(568, 35);
            this.xtraTabPageSpecPrice.Tag = "SpecPrice";
            this.xtraTabPageSpecPrice.Text = "xtraTabPageSpecPrice";
            // 
            // specifyBidControlSpecprice
            // 
            this.specifyBidControlSpecprice.Appearance.BackColor = System.Drawing.Color.White;
            this.specifyBidControlSpecprice.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.specifyBidControlSpecprice.Appearance.Options.UseBackColor = true;
            this.specifyBidControlSpecprice.Appearance.Options.UseFont = true;
            this.specifyBidControlSpecprice.AutoSize = true;
            this.specifyBidControlSpecprice.Bid = 1F;
            this.specifyBidControlSpecprice.Cursor = System.Windows.Forms.Cursors.Default;
            this.specifyBidControlSpecprice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.specifyBidControlSpecprice.Location = new System.Drawing.Point(0, 0);
            this.specifyBidControlSpecprice.Name = "specifyBidControlSpecprice";
            this.specifyBidControlSpecprice.PriceRatio = -1F;
            this.specifyBidControlSpecprice.Size = new System.Drawing.Size(568, 35);
            this.specifyBidControlSpecprice.TabIndex = 0;
            this.specifyBidControlSpecprice.SpecifyValueChangedEvent += new SpecifyValueChangedEventHandler(this.strategyControl_SpecifyBidValueChangedEvent);
            this.specifyBidControlSpecprice.ValueChangedEvent += new ValueChangedEventHandler(this.posBidControlPosSpec_ValueChangedEvent);
            // 
            // xtraTabPageMultiplyPercent
            // 
            this.xtraTabPageMultiplyPercent.Controls.Add(this.specifyBidPercentageControlMultiplyPercent);
            this.xtraTabPageMultiplyPercent.Name = "xtraTabPageMultiplyPercent";
            this.xtraTabPageMultiplyPercent.Size = new System.Drawing.Size(568, 35);
            this.xtraTabPageMultiplyPercent.Tag = "MultiplyPercent";
            this.xtraTabPageMultiplyPercent.Text = "xtraTabPageMultiplyPercent";
            // 
            // specifyBidPercentageControlMultiplyPercent
            // 
            this.specifyBidPercentageControlMultiplyPercent.Appearance.BackColor = System.Drawing.Color.White;
            this.specifyBidPercentageControlMultiplyPercent.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.specifyBidPercentageControlMultiplyPercent.Appearance.Options.UseBackColor = true;
            this.specifyBidPercentageControlMultiplyPercent.Appearance.Options.UseFont = true;
            this.specifyBidPercentageControlMultiplyPercent.AutoSize = true;
            this.specifyBidPercentageControlMultiplyPercent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.specifyBidPercentageControlMultiplyPercent.Location = new System.Drawing.Point(0, 0);
            this.specifyBidPercentageControlMultiplyPercent.Margin = new System.Windows.Forms.Padding(0);
            this.specifyBidPercentageControlMultiplyPercent.Name = "specifyBidPercentageControlMultiplyPercent";
            this.specifyBidPercentageControlMultiplyPercent.ObjectiveBid = 0D;
            this.specifyBidPercentageControlMultiplyPercent.ObjectiveBidText = "¥0.00";
            this.specifyBidPercentageControlMultiplyPercent.PCPriceNum = 0D;
            this.specifyBidPercentageControlMultiplyPercent.PriceRange = 0D;
            this.specifyBidPercentageControlMultiplyPercent.PriceRatio = -1D;
            this.specifyBidPercentageControlMultiplyPercent.Size = new System.Drawing.Size(568, 35);
            this.specifyBidPercentageControlMultiplyPercent.TabIndex = 0;
            this.specifyBidPercentageControlMultiplyPercent.ValueChangedEvent += new ValueChangedEventHandler(this.posBidControlPosSpec_ValueChangedEvent);
            // 
            // xtraTabPageKeepPosition
            // 
            this.xtraTabPageKeepPosition.Appearance.PageClient.BackColor = System.Drawing.Color.White;
            this.xtraTabPageKeepPosition.Appearance.PageClient.Options.UseBackColor = true;
            this.xtraTabPageKeepPosition.Name = "xtraTabPageKeepPosition";
            this.xtraTabPageKeepPosition.Size = new System.Drawing.Size(568, 35);
            this.xtraTabPageKeepPosition.Tag = "keepposition";
            // 
            // pnlControls
            // 
            this.pnlControls.Appearance.BackColor = System.Drawing.Color.White;
            this.pnlControls.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.pnlControls.Appearance.Options.UseBackColor = true;
            this.pnlControls.Appearance.Options.UseFont = true;
            this.pnlControls.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlControls.Controls.Add(this.pictureBox1);
            this.pnlControls.Controls.Add(this.labelControl3);
            this.pnlControls.Controls.Add(this.labelControl2);
            this.pnlControls.Controls.Add(this.labelControl1);
            this.pnlControls.Controls.Add(this.labelKeepPosition);
            this.pnlControls.Controls.Add(this.labelMultiplyPercent);
            this.pnlControls.Controls.Add(this.labelSpecPrice);
            this.pnlControls.Controls.Add(this.labelFollow);
            this.pnlControls.Controls.Add(this.labelSurpass);
            this.pnlControls.Controls.Add(this.labelSearchValid);
            this.pnlControls.Controls.Add(this.labelIn1stPage);
            this.pnlControls.Controls.Add(this.labelLeftFwd);
            this.pnlControls.Controls.Add(this.labelPosSpec);
            this.pnlControls.Controls.Add(this.label1);
            this.pnlControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControls.Location = new System.Drawing.Point(0, 0);
            this.pnlControls.Margin = new System.Windows.Forms.Padding(0);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(568, 80);
            this.pnlControls.TabIndex = 119;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(77, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(2, 66);
            this.pictureBox1.TabIndex = 137;
            this.pictureBox1.TabStop = false;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.labelControl3.Location = new System.Drawing.Point(90, 56);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(0);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(65, 19);
            this.labelControl3.TabIndex = 136;
            this.labelControl3.Text = "优化出价：";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.labelControl2.Location = new System.Drawing.Point(90, 29);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(0);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(65, 19);
            this.labelControl2.TabIndex = 135;
            this.labelControl2.Text = "锁定对手：";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.labelControl1.Location = new System.Drawing.Point(90, 2);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(65, 19);
            this.labelControl1.TabIndex = 134;
            this.labelControl1.Text = "优化排名：";
            // 
            // labelKeepPosition
            // 
            this.labelKeepPosition.AutoSize = true;
            this.labelKeepPosition.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelKeepPosition.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelKeepPosition.ForeColor = System.Drawing.Color.FromArgb(43, 87, 154);
            this.labelKeepPosition.Location = new System.Drawing.Point(162, 56);
            this.labelKeepPosition.Margin = new System.Windows.Forms.Padding(0);
            this.labelKeepPosition.Name = "labelKeepPosition";
            this.labelKeepPosition.Size = new System.Drawing.Size(87, 19);
            this.labelKeepPosition.TabIndex = 133;
            this.labelKeepPosition.Tag = "KeepPosition";
            this.labelKeepPosition.Text = "保排名降出价";
            this.labelKeepPosition.Click += new System.EventHandler(this.StrategyTextControll_Click);
            // 
            // labelMultiplyPercent
            // 
            this.labelMultiplyPercent.AutoSize = true;
            this.labelMultiplyPercent.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelMultiplyPercent.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelMultiplyPercent.ForeColor = System.Drawing.Color.FromArgb(43, 87, 154);
            this.labelMultiplyPercent.Location = new System.Drawing.Point(369, 56);
            this.labelMultiplyPercent.Margin = new System.Windows.Forms.Padding(0);
            this.labelMultiplyPercent.Name = "labelMultiplyPercent";
            this.labelMultiplyPercent.Size = new System.Drawing.Size(113, 19);
            this.labelMultiplyPercent.TabIndex = 132;
            this.labelMultiplyPercent.Tag = "MultiplyPercent";
            this.labelMultiplyPercent.Text = "按百分比指定出价";
            this.labelMultiplyPercent.Click += new System.EventHandler(this.StrategyTextControll_Click);
            // 
            // labelSpecPrice
            // 
            this.labelSpecPrice.AutoSize = true;
            this.labelSpecPrice.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSpecPrice.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelSpecPrice.ForeColor = System.Drawing.Color.FromArgb(43, 87, 154);
            this.labelSpecPrice.Location = new System.Drawing.Point(273, 56);
            this.labelSpecPrice.Margin = new System.Windows.Forms.Padding(0);
            this.labelSpecPrice.Name = "labelSpecPrice";
            this.labelSpecPrice.Size = new System.Drawing.Size(61, 19);
            this.labelSpecPrice.TabIndex = 131;
            this.labelSpecPrice.Tag = "SpecPrice";
            this.labelSpecPrice.Text = "指定出价";
            this.labelSpecPrice.Click += new System.EventHandler(this.StrategyTextControll_Click);
            // 
            // labelFollow
            // 
            this.labelFollow.AutoSize = true;
            this.labelFollow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelFollow.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelFollow.ForeColor = System.Drawing.Color.FromArgb(43, 87, 154);
            this.labelFollow.Location = new System.Drawing.Point(273, 29);
            this.labelFollow.Margin = new System.Windows.Forms.Padding(0);
            this.labelFollow.Name = "labelFollow";
            this.labelFollow.Size = new System.Drawing.Size(87, 19);
            this.labelFollow.TabIndex = 130;
            this.labelFollow.Tag = "Follow";
            this.labelFollow.Text = "跟随竞争对手";
            this.labelFollow.Click += new System.EventHandler(this.StrategyTextControll_Click);
            // 
            // labelSurpass
            // 
            this.labelSurpass.AutoSize = true;
            this.labelSurpass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSurpass.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelSurpass.ForeColor = System.Drawing.Color.FromArgb(43, 87, 154);
            this.labelSurpass.Location = new System.Drawing.Point(162, 29);
            this.labelSurpass.Margin = new System.Windows.Forms.Padding(0);
            this.labelSurpass.Name = "labelSurpass";
            this.labelSurpass.Size = new System.Drawing.Size(87, 19);
            this.labelSurpass.TabIndex = 129;
            this.labelSurpass.Tag = "Surpass";
            this.labelSurpass.Text = "超过竞争对手";
            this.labelSurpass.Click += new System.EventHandler(this.StrategyTextControll_Click);
            // 
            // labelSearchValid
            // 
            this.labelSearchValid.AutoSize = true;
            this.labelSearchValid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSearchValid.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelSearchValid.ForeColor = System.Drawing.Color.FromArgb(43, 87, 154);
            this.labelSearchValid.Location = new System.Drawing.Point(448, 2);
            this.labelSearchValid.Margin = new System.Windows.Forms.Padding(0);
            this.labelSearchValid.Name = "labelSearchValid";
            this.labelSearchValid.Size = new System.Drawing.Size(87, 19);
            this.labelSearchValid.TabIndex = 128;
            this.labelSearchValid.Tag = "SearchValid";
            this.labelSearchValid.Text = "调至搜索有效";
            this.labelSearchValid.Click += new System.EventHandler(this.StrategyTextControll_Click);
            // 
            // labelIn1stPage
            // 
            this.labelIn1stPage.AutoSize = true;
            this.labelIn1stPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelIn1stPage.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelIn1stPage.ForeColor = System.Drawing.Color.FromArgb(43, 87, 154);
            this.labelIn1stPage.Location = new System.Drawing.Point(369, 2);
            this.labelIn1stPage.Margin = new System.Windows.Forms.Padding(0);
            this.labelIn1stPage.Name = "labelIn1stPage";
            this.labelIn1stPage.Size = new System.Drawing.Size(48, 19);
            this.labelIn1stPage.TabIndex = 127;
            this.labelIn1stPage.Tag = "In1stPage";
            this.labelIn1stPage.Text = "推首页";
            this.labelIn1stPage.Click += new System.EventHandler(this.StrategyTextControll_Click);
            // 
            // labelLeftFwd
            // 
            this.labelLeftFwd.AutoSize = true;
            this.labelLeftFwd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelLeftFwd.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelLeftFwd.ForeColor = System.Drawing.Color.FromArgb(43, 87, 154);
            this.labelLeftFwd.Location = new System.Drawing.Point(273, 2);
            this.labelLeftFwd.Margin = new System.Windows.Forms.Padding(0);
            this.labelLeftFwd.Name = "labelLeftFwd";
            this.labelLeftFwd.Size = new System.Drawing.Size(74, 19);
            this.labelLeftFwd.TabIndex = 126;
            this.labelLeftFwd.Tag = "LeftFwd";
            this.labelLeftFwd.Text = "推首页左侧";
            this.labelLeftFwd.Click += new System.EventHandler(this.StrategyTextControll_Click);
            // 
            // labelPosSpec
            // 
            this.labelPosSpec.AutoSize = true;
            this.labelPosSpec.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPosSpec.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelPosSpec.ForeColor = System.Drawing.Color.FromArgb(43, 87, 154);
            this.labelPosSpec.Location = new System.Drawing.Point(162, 2);
            this.labelPosSpec.Margin = new System.Windows.Forms.Padding(0);
            this.labelPosSpec.Name = "labelPosSpec";
            this.labelPosSpec.Size = new System.Drawing.Size(48, 19);
            this.labelPosSpec.TabIndex = 125;
            this.labelPosSpec.Tag = "PosSpec";
            this.labelPosSpec.Text = "抢排名";
            this.labelPosSpec.Click += new System.EventHandler(this.StrategyTextControll_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(32, 31, 53);
            this.label1.Location = new System.Drawing.Point(2, -1);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(3);
            this.label1.Size = new System.Drawing.Size(67, 25);
            this.label1.TabIndex = 106;
            this.label1.Text = "选择策略";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(18, 115);
            this.panel1.TabIndex = 120;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pnlControls);
            this.panel2.Controls.Add(this.xtraTabStrategyControl);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.panel2.Location = new System.Drawing.Point(18, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(568, 115);
            this.panel2.TabIndex = 120;
            // 
            // StrategyControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "StrategyControl";
            this.Size = new System.Drawing.Size(586, 115);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabStrategyControl)).EndInit();
            this.xtraTabStrategyControl.ResumeLayout(false);
            this.xtraTabPageNon.ResumeLayout(false);
            this.xtraTabPagePosSpec.ResumeLayout(false);
            this.xtraTabPagePosSpec.PerformLayout();
            this.xtraTabPageLeftFwd.ResumeLayout(false);
            this.xtraTabPageLeftFwd.PerformLayout();
            this.xtraTabPageIn1stPage.ResumeLayout(false);
            this.xtraTabPageIn1stPage.PerformLayout();
            this.xtraTabPageSearchValid.ResumeLayout(false);
            this.xtraTabPageSearchValid.PerformLayout();
            this.xtraTabPageSurPass.ResumeLayout(false);
            this.xtraTabPageSurPass.PerformLayout();
            this.xtraTabPageFollow.ResumeLayout(false);
            this.xtraTabPageFollow.PerformLayout();
            this.xtraTabPageSpecPrice.ResumeLayout(false);
            this.xtraTabPageSpecPrice.PerformLayout();
            this.xtraTabPageMultiplyPercent.ResumeLayout(false);
            this.xtraTabPageMultiplyPercent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlControls)).EndInit();
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl xtraTabStrategyControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageNon;
        private DevExpress.XtraTab.XtraTabPage xtraTabPagePosSpec;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageLeftFwd;
        private PromoteRankingControl promoteRankingControlLeftFwd;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageIn1stPage;
        private PromoteRankingControl promoteRankingControlIn1stPage;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageSearchValid;
        private PromoteRankingControl promoteRankingControlSearchValid;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageSurPass;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageFollow;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageSpecPrice;
        private SpecifyBidControl specifyBidControlSpecprice;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageMultiplyPercent;
        private SpecifyBidPercentageControl specifyBidPercentageControlMultiplyPercent;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageKeepPosition;
        private DevExpress.XtraEditors.PanelControl pnlControls;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelMultiplyPercent;
        private System.Windows.Forms.Label labelSpecPrice;
        private System.Windows.Forms.Label labelFollow;
        private System.Windows.Forms.Label labelSurpass;
        private System.Windows.Forms.Label labelSearchValid;
        private System.Windows.Forms.Label labelIn1stPage;
        private System.Windows.Forms.Label labelLeftFwd;
        private System.Windows.Forms.Label labelPosSpec;
        private System.Windows.Forms.Label labelKeepPosition;
        private PromoteRankingControl promoteRankingControlFollow;
        private System.Windows.Forms.Label labNon;
        private PosBidControl posBidControlPosSpec;
        private PromoteRankingControl promoteRankingControlSurPass;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
