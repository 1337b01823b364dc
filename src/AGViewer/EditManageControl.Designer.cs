namespace AGViewer
{
    partial class EditManageControl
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditManageControl));
            this.accStructureTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.imageCollection_IncorrectRow = new DevExpress.Utils.ImageCollection(this.components);
            this.accTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.keywordTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.keywordViewControl = new KeywordViewControl();
            this.creativeTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.creativeViewControl = new IdeaViewControl();
            this.extendTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.extendTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.sublinkTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.sublinkViewControl = new SublinkViewControl();
            this.imageTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.imageViewControl = new ImageViewControl();
            this.phoneTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.phoneViewControl = new PhoneViewControl();
            this.unitTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.unitViewControl = new UnitViewControl();
            this.planTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.planViewControl = new PlanViewControl();
            ((System.ComponentModel.ISupportInitialize)(this.accStructureTabControl)).BeginInit();
            this.accStructureTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_IncorrectRow)).BeginInit();
            this.keywordTabPage.SuspendLayout();
            this.creativeTabPage.SuspendLayout();
            this.extendTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extendTabControl)).BeginInit();
            this.extendTabControl.SuspendLayout();
            this.sublinkTabPage.SuspendLayout();
            this.imageTabPage.SuspendLayout();
            this.phoneTabPage.SuspendLayout();
            this.unitTabPage.SuspendLayout();
            this.planTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // accStructureTabControl
            // 
            this.accStructureTabControl.AppearancePage.Header.Font = new System.Drawing.Font("微软雅黑", 9.7F);
            this.accStructureTabControl.AppearancePage.Header.Options.UseFont = true;
            this.accStructureTabControl.AppearancePage.Header.Options.UseTextOptions = true;
            this.accStructureTabControl.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.accStructureTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accStructureTabControl.Images = this.imageCollection_IncorrectRow;
            this.accStructureTabControl.Location = new System.Drawing.Point(0, 0);
            this.accStructureTabControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.accStructureTabControl.Name = "accStructureTabControl";
            this.accStructureTabControl.SelectedTabPage = this.accTabPage;
            this.accStructureTabControl.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
            this.accStructureTabControl.Size = new System.Drawing.Size(667, 460);
            this.accStructureTabControl.TabIndex = 1;
            this.accStructureTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.keywordTabPage,
            this.creativeTabPage,
            this.extendTabPage,
            this.unitTabPage,
            this.planTabPage,
            this.accTabPage});
            this.accStructureTabControl.TabPageWidth = 108;
            this.accStructureTabControl.TabStop = false;
            // 
            // imageCollection_IncorrectRow
            // 
            this.imageCollection_IncorrectRow.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection_IncorrectRow.ImageStream")));
            this.imageCollection_IncorrectRow.Images.SetKeyName(0, "缺少数据.png");
            // 
            // accTabPage
            // 
            this.accTabPage.Name = "accTabPage";
            this.accTabPage.Size = new System.Drawing.Size(661, 426);
            this.accTabPage.Text = "账户";
            // 
            // keywordTabPage
            // 
            this.keywordTabPage.Controls.Add(this.keywordViewControl);
            this.keywordTabPage.Name = "keywordTabPage";
            this.keywordTabPage.Size = new System.Drawing.Size(661, 426);
            this.keywordTabPage.Text = "关键词";
            // 
            // keywordViewControl
            // 
            this.keywordViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keywordViewControl.Location = new System.Drawing.Point(0, 0);
            this.keywordViewControl.Name = "keywordViewControl";
            this.keywordViewControl.Size = new System.Drawing.Size(661, 426);
            this.keywordViewControl.TabIndex = 0;
            this.keywordViewControl.InfoChanged += new JaldaTix.AGEvents.OnInfoChangedEventHandler(this.keywordViewControl_InfoChanged);
            // 
            // creativeTabPage
            // 
            this.creativeTabPage.Controls.Add(this.creativeViewControl);
            this.creativeTabPage.Name = "creativeTabPage";
            this.creativeTabPage.Size = new System.Drawing.Size(661, 426);
            this.creativeTabPage.Text = "创意";
            // 
            // creativeViewControl
            // 
            this.creativeViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.creativeViewControl.Location = new System.Drawing.Point(0, 0);
            this.creativeViewControl.Name = "creativeViewControl";
            this.creativeViewControl.Size = new System.Drawing.Size(661, 426);
            this.creativeViewControl.TabIndex = 0;
            this.creativeViewControl.InfoChanged += new JaldaTix.AGEvents.OnInfoChangedEventHandler(this.creativeViewControl_InfoChanged);
            // 
            // extendTabPage
            // 
            this.extendTabPage.Controls.Add(this.extendTabControl);
            this.extendTabPage.Name = "extendTabPage";
            this.extendTabPage.Size = new System.Drawing.Size(661, 426);
            this.extendTabPage.Text = "扩展信息";
            // 
            // extendTabControl
            // 
            this.extendTabControl.AppearancePage.Header.Font = new System.Drawing.Font("微软雅黑", 9.7F);
            this.extendTabControl.AppearancePage.Header.Options.UseFont = true;
            this.extendTabControl.AppearancePage.Header.Options.UseTextOptions = true;
            this.extendTabControl.AppearancePage.Header.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.extendTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extendTabControl.Images = this.imageCollection_IncorrectRow;
            this.extendTabControl.Location = new System.Drawing.Point(0, 0);
            this.extendTabControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.extendTabControl.Name = "extendTabControl";
            this.extendTabControl.SelectedTabPage = this.sublinkTabPage;
            this.extendTabControl.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
            this.extendTabControl.Size = new System.Drawing.Size(661, 426);
            this.extendTabControl.TabIndex = 2;
            this.extendTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.phoneTabPage,
            this.sublinkTabPage,
            this.imageTabPage});
            this.extendTabControl.TabPageWidth = 108;
            this.extendTabControl.TabStop = false;
            // 
            // sublinkTabPage
            // 
            this.sublinkTabPage.Controls.Add(this.sublinkViewControl);
            this.sublinkTabPage.Name = "sublinkTabPage";
            this.sublinkTabPage.Size = new System.Drawing.Size(655, 392);
            this.sublinkTabPage.Text = "子链";
            // 
            // sublinkViewControl
            // 
            this.sublinkViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sublinkViewControl.Location = new System.Drawing.Point(0, 0);
            this.sublinkViewControl.Name = "sublinkViewControl";
            this.sublinkViewControl.Size = new System.Drawing.Size(655, 392);
            this.sublinkViewControl.TabIndex = 0;
            this.sublinkViewControl.InfoChanged += new JaldaTix.AGEvents.OnInfoChangedEventHandler(this.sublinkViewControl_InfoChanged);
            // 
            // imageTabPage
            // 
            this.imageTabPage.Controls.Add(this.imageViewControl);
            this.imageTabPage.Name = "imageTabPage";
            this.imageTabPage.Size = new System.Drawing.Size(655, 392);
            this.imageTabPage.Text = "图片";
            // 
            // imageViewControl
            // 
            this.imageViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageViewControl.Location = new System.Drawing.Point(0, 0);
            this.imageViewControl.Name = "imageViewControl";
            this.imageViewControl.Size = new System.Drawing.Size(655, 392);
            this.imageViewControl.TabIndex = 0;
            this.imageViewControl.InfoChanged += new JaldaTix.AGEvents.OnInfoChangedEventHandler(this.imageViewControl_InfoChanged);
            // 
            // phoneTabPage
            // 
            this.phoneTabPage.Controls.Add(this.phoneViewControl);
            this.phoneTabPage.Name = "phoneTabPage";
            this.phoneTabPage.Size = new System.Drawing.Size(655, 392);
            this.phoneTabPage.Text = "电话直呼";
            // 
            // phoneViewControl
            // 
            this.phoneViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.phoneViewControl.Location = new System.Drawing.Point(0, 0);
            this.phoneViewControl.Name = "phoneViewControl";
            this.phoneViewControl.Size = new System.Drawing.Size(655, 392);
            this.phoneViewControl.TabIndex = 0;
            this.phoneViewControl.InfoChanged += new JaldaTix.AGEvents.OnInfoChangedEventHandler(this.phoneViewControl_InfoChanged);
            // 
            // unitTabPage
            // 
            this.unitTabPage.Controls.Add(this.unitViewControl);
            this.unitTabPage.Name = "unitTabPage";
            this.unitTabPage.Size = new System.Drawing.Size(661, 426);
            this.unitTabPage.Text = "单元";
            // 
            // unitViewControl
            // 
            this.unitViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unitViewControl.Location = new System.Drawing.Point(0, 0);
            this.unitViewControl.Name = "unitViewControl";
            this.unitViewControl.Size = new System.Drawing.Size(661, 426);
            this.unitViewControl.TabIndex = 0;
            this.unitViewControl.InfoChanged += new JaldaTix.AGEvents.OnInfoChangedEventHandler(this.unitViewControl_InfoChanged);
            // 
            // planTabPage
            // 
            this.planTabPage.Controls.Add(this.planViewControl);
            this.planTabPage.Name = "planTabPage";
            this.planTabPage.Size = new System.Drawing.Size(661, 426);
            this.planTabPage.Text = "计划";
            // 
            // planViewControl
            // 
            this.planViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.planViewControl.Location = new System.Drawing.Point(0, 0);
            this.planViewControl.Name = "planViewControl";
            this.planViewControl.Size = new System.Drawing.Size(661, 426);
            this.planViewControl.TabIndex = 0;
            this.planViewControl.InfoChanged += new JaldaTix.AGEvents.OnInfoChangedEventHandler(this.planViewControl_InfoChanged);
            // 
            // EditManageControl
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.accStructureTabControl);
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "EditManageControl";
            this.Size = new System.Drawing.Size(667, 460);
            this.Tag = "edit";
            ((System.ComponentModel.ISupportInitialize)(this.accStructureTabControl)).EndInit();
            this.accStructureTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection_IncorrectRow)).EndInit();
            this.keywordTabPage.ResumeLayout(false);
            this.creativeTabPage.ResumeLayout(false);
            this.extendTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.extendTabControl)).EndInit();
            this.extendTabControl.ResumeLayout(false);
            this.sublinkTabPage.ResumeLayout(false);
            this.imageTabPage.ResumeLayout(false);
            this.phoneTabPage.ResumeLayout(false);
            this.unitTabPage.ResumeLayout(false);
            this.planTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl accStructureTabControl;
        private DevExpress.XtraTab.XtraTabPage keywordTabPage;
        private DevExpress.XtraTab.XtraTabPage creativeTabPage;
        private IdeaViewControl creativeViewControl;
        private DevExpress.XtraTab.XtraTabPage unitTabPage;
        private UnitViewControl unitViewControl;
        private DevExpress.XtraTab.XtraTabPage planTabPage;
        private PlanViewControl planViewControl;
        private DevExpress.XtraTab.XtraTabPage accTabPage;
        private DevExpress.Utils.ImageCollection imageCollection_IncorrectRow;
        private DevExpress.XtraTab.XtraTabPage extendTabPage;
        public KeywordViewControl keywordViewControl;
        private DevExpress.XtraTab.XtraTabControl extendTabControl;
        private DevExpress.XtraTab.XtraTabPage sublinkTabPage;
        private DevExpress.XtraTab.XtraTabPage imageTabPage;
        private DevExpress.XtraTab.XtraTabPage phoneTabPage;
        public SublinkViewControl sublinkViewControl;
        private ImageViewControl imageViewControl;
        private PhoneViewControl phoneViewControl;
    }
}
