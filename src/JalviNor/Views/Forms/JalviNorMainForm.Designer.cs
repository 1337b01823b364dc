namespace JalviNor.Views.Forms
{
	partial class JalviNorMainForm
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JalviNorMainForm));
			this.accountStructureControl = new JalviNor.Views.Controls.AccountStructureControl();
			this.imageCollectionLarge = new DevExpress.Utils.ImageCollection(this.components);
			this.ribbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.accManageBtn = new DevExpress.XtraBars.BarButtonItem();
			this.accImportBtn = new DevExpress.XtraBars.BarButtonItem();
			this.accExportBtn = new DevExpress.XtraBars.BarButtonItem();
			this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.accountDownloadBtn = new DevExpress.XtraBars.BarButtonItem();
			this.consumeDownloadBtn = new DevExpress.XtraBars.BarButtonItem();
			this.uploadUpdateBtn = new DevExpress.XtraBars.BarButtonItem();
			this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.batchAddSubItem = new DevExpress.XtraBars.BarSubItem();
			this.batchAddKeywordBtn = new DevExpress.XtraBars.BarButtonItem();
			this.batchAddIdeaBtn = new DevExpress.XtraBars.BarButtonItem();
			this.batchAddGroupBtn = new DevExpress.XtraBars.BarButtonItem();
			this.batchAddPlanBtn = new DevExpress.XtraBars.BarButtonItem();
			this.batchDelSubItem = new DevExpress.XtraBars.BarSubItem();
			this.batchDelKeywordBtn = new DevExpress.XtraBars.BarButtonItem();
			this.batchDelIdeaBtn = new DevExpress.XtraBars.BarButtonItem();
			this.batchDelGroupBtn = new DevExpress.XtraBars.BarButtonItem();
			this.batchDelPlanBtn = new DevExpress.XtraBars.BarButtonItem();
			this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.e360cnBtn = new DevExpress.XtraBars.BarButtonItem();
			this.operateHistoryBtn = new DevExpress.XtraBars.BarButtonItem();
			this.settingsBtn = new DevExpress.XtraBars.BarButtonItem();
			this.helpBtn = new DevExpress.XtraBars.BarSubItem();
			this.userManualItem = new DevExpress.XtraBars.BarButtonItem();
			this.moreHelpItem = new DevExpress.XtraBars.BarButtonItem();
			this.ablutBtn = new DevExpress.XtraBars.BarButtonItem();
			this.updateBtn = new DevExpress.XtraBars.BarButtonItem();
			this.uploadTrackingCodeBtn = new DevExpress.XtraBars.BarButtonItem();
			this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
			this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
			this.barStaticItem = new DevExpress.XtraBars.BarStaticItem();
			this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
			this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionLarge)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
			this.SuspendLayout();
			// 
			// accountStructureControl
			// 
			this.accountStructureControl.Appearance.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.accountStructureControl.Appearance.Options.UseFont = true;
			this.accountStructureControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.accountStructureControl.Location = new System.Drawing.Point(0, 125);
			this.accountStructureControl.Margin = new System.Windows.Forms.Padding(0);
			this.accountStructureControl.Name = "accountStructureControl";
			this.accountStructureControl.Size = new System.Drawing.Size(1038, 508);
			this.accountStructureControl.TabIndex = 0;
			this.accountStructureControl.StatusChanged += new JalviNor.Views.Controls.StatusChangedEventHandler(this.AccountStructureControl_StatusChanged);
			// 
			// imageCollectionLarge
			// 
			this.imageCollectionLarge.ImageSize = new System.Drawing.Size(32, 32);
			this.imageCollectionLarge.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionLarge.ImageStream")));
			this.imageCollectionLarge.Images.SetKeyName(0, "账户.png");
			this.imageCollectionLarge.Images.SetKeyName(1, "账户导入.png");
			this.imageCollectionLarge.Images.SetKeyName(2, "账户导出.png");
			this.imageCollectionLarge.Images.SetKeyName(3, "下载账户.png");
			this.imageCollectionLarge.Images.SetKeyName(4, "下载消费.png");
			this.imageCollectionLarge.Images.SetKeyName(5, "上传更新.png");
			this.imageCollectionLarge.Images.SetKeyName(6, "批量添加.png");
			this.imageCollectionLarge.Images.SetKeyName(7, "批量删除.png");
			this.imageCollectionLarge.Images.SetKeyName(8, "点睛后台.png");
			this.imageCollectionLarge.Images.SetKeyName(9, "操作记录.png");
			this.imageCollectionLarge.Images.SetKeyName(10, "设置.png");
			this.imageCollectionLarge.Images.SetKeyName(11, "帮助.png");
			this.imageCollectionLarge.Images.SetKeyName(12, "关于.png");
			// 
			// ribbonPage
			// 
			this.ribbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2,
            this.ribbonPageGroup3,
            this.ribbonPageGroup4});
			this.ribbonPage.ImageAlign = DevExpress.Utils.HorzAlignment.Center;
			this.ribbonPage.Name = "ribbonPage";
			this.ribbonPage.Text = "ribbonPage";
			// 
			// ribbonPageGroup1
			// 
			this.ribbonPageGroup1.ItemLinks.Add(this.accManageBtn);
			this.ribbonPageGroup1.ItemLinks.Add(this.accImportBtn);
			this.ribbonPageGroup1.ItemLinks.Add(this.accExportBtn);
			this.ribbonPageGroup1.Name = "ribbonPageGroup1";
			this.ribbonPageGroup1.ShowCaptionButton = false;
			this.ribbonPageGroup1.Text = "账户";
			// 
			// accManageBtn
			// 
			this.accManageBtn.Caption = "账户管理";
			this.accManageBtn.Hint = "管理多账户，支持新增、删除、修改账户";
			this.accManageBtn.Id = 25;
			this.accManageBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.accManageBtn.ItemAppearance.Hovered.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.accManageBtn.ItemAppearance.Hovered.Options.UseFont = true;
			this.accManageBtn.ItemAppearance.Hovered.Options.UseForeColor = true;
			this.accManageBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.accManageBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.accManageBtn.ItemAppearance.Normal.Options.UseFont = true;
			this.accManageBtn.ItemAppearance.Normal.Options.UseForeColor = true;
			this.accManageBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.accManageBtn.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.accManageBtn.ItemAppearance.Pressed.Options.UseFont = true;
			this.accManageBtn.ItemAppearance.Pressed.Options.UseForeColor = true;
			this.accManageBtn.LargeImageIndex = 0;
			this.accManageBtn.Name = "accManageBtn";
			this.accManageBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
			this.accManageBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.accManageBtn_ItemClick);
			// 
			// accImportBtn
			// 
			this.accImportBtn.Caption = "账户导入";
			this.accImportBtn.Hint = "将其他平台物料内容导入到360";
			this.accImportBtn.Id = 31;
			this.accImportBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.accImportBtn.ItemAppearance.Hovered.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.accImportBtn.ItemAppearance.Hovered.Options.UseFont = true;
			this.accImportBtn.ItemAppearance.Hovered.Options.UseForeColor = true;
			this.accImportBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.accImportBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.accImportBtn.ItemAppearance.Normal.Options.UseFont = true;
			this.accImportBtn.ItemAppearance.Normal.Options.UseForeColor = true;
			this.accImportBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.accImportBtn.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.accImportBtn.ItemAppearance.Pressed.Options.UseFont = true;
			this.accImportBtn.ItemAppearance.Pressed.Options.UseForeColor = true;
			this.accImportBtn.LargeImageIndex = 1;
			this.accImportBtn.Name = "accImportBtn";
			this.accImportBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
			this.accImportBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AccImportBtn_ItemClick);
			// 
			// accExportBtn
			// 
			this.accExportBtn.Caption = "账户导出";
			this.accExportBtn.Hint = "从本地数据库中导出指定粒度文件";
			this.accExportBtn.Id = 26;
			this.accExportBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.accExportBtn.ItemAppearance.Hovered.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.accExportBtn.ItemAppearance.Hovered.Options.UseFont = true;
			this.accExportBtn.ItemAppearance.Hovered.Options.UseForeColor = true;
			this.accExportBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.accExportBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.accExportBtn.ItemAppearance.Normal.Options.UseFont = true;
			this.accExportBtn.ItemAppearance.Normal.Options.UseForeColor = true;
			this.accExportBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.accExportBtn.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.accExportBtn.ItemAppearance.Pressed.Options.UseFont = true;
			this.accExportBtn.ItemAppearance.Pressed.Options.UseForeColor = true;
			this.accExportBtn.LargeImageIndex = 2;
			this.accExportBtn.Name = "accExportBtn";
			this.accExportBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
			this.accExportBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.accExportBtn_ItemClick);
			// 
			// ribbonPageGroup2
			// 
			this.ribbonPageGroup2.ItemLinks.Add(this.accountDownloadBtn);
			this.ribbonPageGroup2.ItemLinks.Add(this.consumeDownloadBtn);
			this.ribbonPageGroup2.ItemLinks.Add(this.uploadUpdateBtn);
			this.ribbonPageGroup2.Name = "ribbonPageGroup2";
			this.ribbonPageGroup2.ShowCaptionButton = false;
			this.ribbonPageGroup2.Text = "同步";
			// 
			// accountDownloadBtn
			// 
			this.accountDownloadBtn.Caption = "下载账户";
			this.accountDownloadBtn.Hint = "将360服务器上的账户内容下载到本地";
			this.accountDownloadBtn.Id = 1;
			this.accountDownloadBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.accountDownloadBtn.ItemAppearance.Hovered.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.accountDownloadBtn.ItemAppearance.Hovered.Options.UseFont = true;
			this.accountDownloadBtn.ItemAppearance.Hovered.Options.UseForeColor = true;
			this.accountDownloadBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.accountDownloadBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.accountDownloadBtn.ItemAppearance.Normal.Options.UseFont = true;
			this.accountDownloadBtn.ItemAppearance.Normal.Options.UseForeColor = true;
			this.accountDownloadBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.accountDownloadBtn.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.accountDownloadBtn.ItemAppearance.Pressed.Options.UseFont = true;
			this.accountDownloadBtn.ItemAppearance.Pressed.Options.UseForeColor = true;
			this.accountDownloadBtn.LargeImageIndex = 3;
			this.accountDownloadBtn.Name = "accountDownloadBtn";
			this.accountDownloadBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
			this.accountDownloadBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AccountDownloadBtn_ItemClick);
			// 
			// consumeDownloadBtn
			// 
			this.consumeDownloadBtn.Caption = "下载消费";
			this.consumeDownloadBtn.Hint = "查看选中时段的点击、展示、消费等数据";
			this.consumeDownloadBtn.Id = 32;
			this.consumeDownloadBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.consumeDownloadBtn.ItemAppearance.Hovered.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.consumeDownloadBtn.ItemAppearance.Hovered.Options.UseFont = true;
			this.consumeDownloadBtn.ItemAppearance.Hovered.Options.UseForeColor = true;
			this.consumeDownloadBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.consumeDownloadBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.consumeDownloadBtn.ItemAppearance.Normal.Options.UseFont = true;
			this.consumeDownloadBtn.ItemAppearance.Normal.Options.UseForeColor = true;
			this.consumeDownloadBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.consumeDownloadBtn.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.consumeDownloadBtn.ItemAppearance.Pressed.Options.UseFont = true;
			this.consumeDownloadBtn.ItemAppearance.Pressed.Options.UseForeColor = true;
			this.consumeDownloadBtn.LargeImageIndex = 4;
			this.consumeDownloadBtn.Name = "consumeDownloadBtn";
			this.consumeDownloadBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
			this.consumeDownloadBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ConsumeDownloadBtn_ItemClick);
			// 
			// uploadUpdateBtn
			// 
			this.uploadUpdateBtn.Caption = "上传更新";
			this.uploadUpdateBtn.Hint = "将本地编辑的账户内容同步到360服务器";
			this.uploadUpdateBtn.Id = 14;
			this.uploadUpdateBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.uploadUpdateBtn.ItemAppearance.Hovered.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.uploadUpdateBtn.ItemAppearance.Hovered.Options.UseFont = true;
			this.uploadUpdateBtn.ItemAppearance.Hovered.Options.UseForeColor = true;
			this.uploadUpdateBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.uploadUpdateBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.uploadUpdateBtn.ItemAppearance.Normal.Options.UseFont = true;
			this.uploadUpdateBtn.ItemAppearance.Normal.Options.UseForeColor = true;
			this.uploadUpdateBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.uploadUpdateBtn.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.uploadUpdateBtn.ItemAppearance.Pressed.Options.UseFont = true;
			this.uploadUpdateBtn.ItemAppearance.Pressed.Options.UseForeColor = true;
			this.uploadUpdateBtn.LargeImageIndex = 5;
			this.uploadUpdateBtn.Name = "uploadUpdateBtn";
			this.uploadUpdateBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
			this.uploadUpdateBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UploadUpdateBtn_ItemClick);
			// 
			// ribbonPageGroup3
			// 
			this.ribbonPageGroup3.ItemLinks.Add(this.batchAddSubItem);
			this.ribbonPageGroup3.ItemLinks.Add(this.batchDelSubItem);
			this.ribbonPageGroup3.Name = "ribbonPageGroup3";
			this.ribbonPageGroup3.ShowCaptionButton = false;
			this.ribbonPageGroup3.Text = "批量操作";
			// 
			// batchAddSubItem
			// 
			this.batchAddSubItem.Caption = "批量添加\r\n";
			this.batchAddSubItem.Hint = "从文件导入批量增加/更新物料信息";
			this.batchAddSubItem.Id = 15;
			this.batchAddSubItem.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.batchAddSubItem.ItemAppearance.Hovered.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.batchAddSubItem.ItemAppearance.Hovered.Options.UseFont = true;
			this.batchAddSubItem.ItemAppearance.Hovered.Options.UseForeColor = true;
			this.batchAddSubItem.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.batchAddSubItem.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.batchAddSubItem.ItemAppearance.Normal.Options.UseFont = true;
			this.batchAddSubItem.ItemAppearance.Normal.Options.UseForeColor = true;
			this.batchAddSubItem.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.batchAddSubItem.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.batchAddSubItem.ItemAppearance.Pressed.Options.UseFont = true;
			this.batchAddSubItem.ItemAppearance.Pressed.Options.UseForeColor = true;
			this.batchAddSubItem.LargeImageIndex = 6;
			this.batchAddSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.batchAddKeywordBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.batchAddIdeaBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.batchAddGroupBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.batchAddPlanBtn)});
			this.batchAddSubItem.Name = "batchAddSubItem";
			this.batchAddSubItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
			// 
			// batchAddKeywordBtn
			// 
			this.batchAddKeywordBtn.Caption = "批量添加/更新关键词";
			this.batchAddKeywordBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchAddKeywordBtn.Glyph")));
			this.batchAddKeywordBtn.Id = 16;
			this.batchAddKeywordBtn.ImageIndex = 7;
			this.batchAddKeywordBtn.Name = "batchAddKeywordBtn";
			this.batchAddKeywordBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BatchAddKeywordBtn_ItemClick);
			// 
			// batchAddIdeaBtn
			// 
			this.batchAddIdeaBtn.Caption = "批量添加/更新创意";
			this.batchAddIdeaBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchAddIdeaBtn.Glyph")));
			this.batchAddIdeaBtn.Id = 17;
			this.batchAddIdeaBtn.ImageIndex = 6;
			this.batchAddIdeaBtn.Name = "batchAddIdeaBtn";
			this.batchAddIdeaBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BatchAddIdeaBtn_ItemClick);
			// 
			// batchAddGroupBtn
			// 
			this.batchAddGroupBtn.Caption = "批量添加/更新推广组";
			this.batchAddGroupBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchAddGroupBtn.Glyph")));
			this.batchAddGroupBtn.Id = 18;
			this.batchAddGroupBtn.ImageIndex = 9;
			this.batchAddGroupBtn.Name = "batchAddGroupBtn";
			this.batchAddGroupBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BatchAddGroupBtn_ItemClick);
			// 
			// batchAddPlanBtn
			// 
			this.batchAddPlanBtn.Caption = "批量添加/更新推广计划";
			this.batchAddPlanBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchAddPlanBtn.Glyph")));
			this.batchAddPlanBtn.Id = 19;
			this.batchAddPlanBtn.ImageIndex = 8;
			this.batchAddPlanBtn.Name = "batchAddPlanBtn";
			this.batchAddPlanBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BatchAddPlanBtn_ItemClick);
			// 
			// batchDelSubItem
			// 
			this.batchDelSubItem.Caption = "批量删除";
			this.batchDelSubItem.Hint = "从文件导入批量删除物料信息";
			this.batchDelSubItem.Id = 20;
			this.batchDelSubItem.LargeImageIndex = 7;
			this.batchDelSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.batchDelKeywordBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.batchDelIdeaBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.batchDelGroupBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.batchDelPlanBtn)});
			this.batchDelSubItem.Name = "batchDelSubItem";
			this.batchDelSubItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
			// 
			// batchDelKeywordBtn
			// 
			this.batchDelKeywordBtn.Caption = "批量删除关键词";
			this.batchDelKeywordBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchDelKeywordBtn.Glyph")));
			this.batchDelKeywordBtn.Id = 21;
			this.batchDelKeywordBtn.ImageIndex = 3;
			this.batchDelKeywordBtn.Name = "batchDelKeywordBtn";
			this.batchDelKeywordBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BatchDelKeywordBtn_ItemClick);
			// 
			// batchDelIdeaBtn
			// 
			this.batchDelIdeaBtn.Caption = "批量删除创意";
			this.batchDelIdeaBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchDelIdeaBtn.Glyph")));
			this.batchDelIdeaBtn.Id = 22;
			this.batchDelIdeaBtn.ImageIndex = 2;
			this.batchDelIdeaBtn.Name = "batchDelIdeaBtn";
			this.batchDelIdeaBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BatchDelIdeaBtn_ItemClick);
			// 
			// batchDelGroupBtn
			// 
			this.batchDelGroupBtn.Caption = "批量删除推广组";
			this.batchDelGroupBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchDelGroupBtn.Glyph")));
			this.batchDelGroupBtn.Id = 23;
			this.batchDelGroupBtn.ImageIndex = 5;
			this.batchDelGroupBtn.Name = "batchDelGroupBtn";
			this.batchDelGroupBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BatchDelGroupBtn_ItemClick);
			// 
			// batchDelPlanBtn
			// 
			this.batchDelPlanBtn.Caption = "批量删除推广计划";
			this.batchDelPlanBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchDelPlanBtn.Glyph")));
			this.batchDelPlanBtn.Id = 24;
			this.batchDelPlanBtn.ImageIndex = 4;
			this.batchDelPlanBtn.Name = "batchDelPlanBtn";
			this.batchDelPlanBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BatchDelPlanBtn_ItemClick);
			// 
			// ribbonPageGroup4
			// 
			this.ribbonPageGroup4.ItemLinks.Add(this.e360cnBtn);
			this.ribbonPageGroup4.ItemLinks.Add(this.operateHistoryBtn);
			this.ribbonPageGroup4.ItemLinks.Add(this.settingsBtn);
			this.ribbonPageGroup4.ItemLinks.Add(this.helpBtn);
			this.ribbonPageGroup4.ItemLinks.Add(this.ablutBtn);
			this.ribbonPageGroup4.Name = "ribbonPageGroup4";
			this.ribbonPageGroup4.ShowCaptionButton = false;
			this.ribbonPageGroup4.Text = "其他";
			// 
			// e360cnBtn
			// 
			this.e360cnBtn.Caption = "点睛平台";
			this.e360cnBtn.Hint = "打开360点睛营销平台";
			this.e360cnBtn.Id = 28;
			this.e360cnBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.e360cnBtn.ItemAppearance.Hovered.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.e360cnBtn.ItemAppearance.Hovered.Options.UseFont = true;
			this.e360cnBtn.ItemAppearance.Hovered.Options.UseForeColor = true;
			this.e360cnBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.e360cnBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.e360cnBtn.ItemAppearance.Normal.Options.UseFont = true;
			this.e360cnBtn.ItemAppearance.Normal.Options.UseForeColor = true;
			this.e360cnBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.e360cnBtn.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.e360cnBtn.ItemAppearance.Pressed.Options.UseFont = true;
			this.e360cnBtn.ItemAppearance.Pressed.Options.UseForeColor = true;
			this.e360cnBtn.LargeImageIndex = 8;
			this.e360cnBtn.Name = "e360cnBtn";
			this.e360cnBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
			this.e360cnBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.e360cnBtn_ItemClick);
			// 
			// operateHistoryBtn
			// 
			this.operateHistoryBtn.Caption = "操作记录";
			this.operateHistoryBtn.Hint = "您可在操作记录中查看同步历史记录";
			this.operateHistoryBtn.Id = 5;
			this.operateHistoryBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.operateHistoryBtn.ItemAppearance.Hovered.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.operateHistoryBtn.ItemAppearance.Hovered.Options.UseFont = true;
			this.operateHistoryBtn.ItemAppearance.Hovered.Options.UseForeColor = true;
			this.operateHistoryBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.operateHistoryBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.operateHistoryBtn.ItemAppearance.Normal.Options.UseFont = true;
			this.operateHistoryBtn.ItemAppearance.Normal.Options.UseForeColor = true;
			this.operateHistoryBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.operateHistoryBtn.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.operateHistoryBtn.ItemAppearance.Pressed.Options.UseFont = true;
			this.operateHistoryBtn.ItemAppearance.Pressed.Options.UseForeColor = true;
			this.operateHistoryBtn.LargeImageIndex = 9;
			this.operateHistoryBtn.Name = "operateHistoryBtn";
			this.operateHistoryBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
			this.operateHistoryBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OperateHistoryBtn_ItemClick);
			// 
			// settingsBtn
			// 
			this.settingsBtn.Caption = "设置";
			this.settingsBtn.Hint = "系统常用设置";
			this.settingsBtn.Id = 6;
			this.settingsBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.settingsBtn.ItemAppearance.Hovered.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.settingsBtn.ItemAppearance.Hovered.Options.UseFont = true;
			this.settingsBtn.ItemAppearance.Hovered.Options.UseForeColor = true;
			this.settingsBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.settingsBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.settingsBtn.ItemAppearance.Normal.Options.UseFont = true;
			this.settingsBtn.ItemAppearance.Normal.Options.UseForeColor = true;
			this.settingsBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.settingsBtn.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.settingsBtn.ItemAppearance.Pressed.Options.UseFont = true;
			this.settingsBtn.ItemAppearance.Pressed.Options.UseForeColor = true;
			this.settingsBtn.LargeImageIndex = 10;
			this.settingsBtn.Name = "settingsBtn";
			this.settingsBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
			this.settingsBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SettingsBtn_ItemClick);
			// 
			// helpBtn
			// 
			this.helpBtn.Caption = "帮助";
			this.helpBtn.Hint = "获取软件帮助信息";
			this.helpBtn.Id = 29;
			this.helpBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.helpBtn.ItemAppearance.Hovered.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.helpBtn.ItemAppearance.Hovered.Options.UseFont = true;
			this.helpBtn.ItemAppearance.Hovered.Options.UseForeColor = true;
			this.helpBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.helpBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.helpBtn.ItemAppearance.Normal.Options.UseFont = true;
			this.helpBtn.ItemAppearance.Normal.Options.UseForeColor = true;
			this.helpBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.helpBtn.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.helpBtn.ItemAppearance.Pressed.Options.UseFont = true;
			this.helpBtn.ItemAppearance.Pressed.Options.UseForeColor = true;
			this.helpBtn.LargeImageIndex = 11;
			this.helpBtn.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.userManualItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.moreHelpItem)});
			this.helpBtn.Name = "helpBtn";
			this.helpBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
			// 
			// userManualItem
			// 
			this.userManualItem.Caption = "查看使用手册";
			this.userManualItem.Glyph = ((System.Drawing.Image)(resources.GetObject("userManualItem.Glyph")));
			this.userManualItem.Id = 39;
			this.userManualItem.Name = "userManualItem";
			this.userManualItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UserManualItem_ItemClick);
			// 
			// moreHelpItem
			// 
			this.moreHelpItem.Caption = "获取更多帮助";
			this.moreHelpItem.Glyph = ((System.Drawing.Image)(resources.GetObject("moreHelpItem.Glyph")));
			this.moreHelpItem.Id = 40;
			this.moreHelpItem.Name = "moreHelpItem";
			this.moreHelpItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MoreHelpItem_ItemClick);
			// 
			// ablutBtn
			// 
			this.ablutBtn.Caption = "关于";
			this.ablutBtn.Hint = "查看软件版本信息";
			this.ablutBtn.Id = 30;
			this.ablutBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.ablutBtn.ItemAppearance.Hovered.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.ablutBtn.ItemAppearance.Hovered.Options.UseFont = true;
			this.ablutBtn.ItemAppearance.Hovered.Options.UseForeColor = true;
			this.ablutBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.ablutBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.ablutBtn.ItemAppearance.Normal.Options.UseFont = true;
			this.ablutBtn.ItemAppearance.Normal.Options.UseForeColor = true;
			this.ablutBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.ablutBtn.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.ablutBtn.ItemAppearance.Pressed.Options.UseFont = true;
			this.ablutBtn.ItemAppearance.Pressed.Options.UseForeColor = true;
			this.ablutBtn.LargeImageIndex = 12;
			this.ablutBtn.Name = "ablutBtn";
			this.ablutBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
			this.ablutBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AblutBtn_ItemClick);
			// 
			// updateBtn
			// 
			this.updateBtn.Caption = "检查更新";
			this.updateBtn.Id = 9;
			this.updateBtn.ImageIndex = 1;
			this.updateBtn.Name = "updateBtn";
			// 
			// uploadTrackingCodeBtn
			// 
			this.uploadTrackingCodeBtn.Caption = "添加追踪代码";
			this.uploadTrackingCodeBtn.Hint = "为未添加过追踪代码的关键词自动将追踪代码添加到访问URL中并上传到百度服务器";
			this.uploadTrackingCodeBtn.Id = 13;
			this.uploadTrackingCodeBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.uploadTrackingCodeBtn.ItemAppearance.Hovered.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.uploadTrackingCodeBtn.ItemAppearance.Hovered.Options.UseFont = true;
			this.uploadTrackingCodeBtn.ItemAppearance.Hovered.Options.UseForeColor = true;
			this.uploadTrackingCodeBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.uploadTrackingCodeBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.uploadTrackingCodeBtn.ItemAppearance.Normal.Options.UseFont = true;
			this.uploadTrackingCodeBtn.ItemAppearance.Normal.Options.UseForeColor = true;
			this.uploadTrackingCodeBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.uploadTrackingCodeBtn.ItemAppearance.Pressed.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
			this.uploadTrackingCodeBtn.ItemAppearance.Pressed.Options.UseFont = true;
			this.uploadTrackingCodeBtn.ItemAppearance.Pressed.Options.UseForeColor = true;
			this.uploadTrackingCodeBtn.LargeImageIndex = 6;
			this.uploadTrackingCodeBtn.Name = "uploadTrackingCodeBtn";
			this.uploadTrackingCodeBtn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
			// 
			// ribbon
			// 
			this.ribbon.Cursor = System.Windows.Forms.Cursors.Default;
			this.ribbon.ExpandCollapseItem.Id = 0;
			this.ribbon.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.accountDownloadBtn,
            this.operateHistoryBtn,
            this.settingsBtn,
            this.updateBtn,
            this.uploadTrackingCodeBtn,
            this.uploadUpdateBtn,
            this.batchAddSubItem,
            this.batchAddKeywordBtn,
            this.batchAddIdeaBtn,
            this.batchAddGroupBtn,
            this.batchAddPlanBtn,
            this.batchDelSubItem,
            this.batchDelKeywordBtn,
            this.batchDelIdeaBtn,
            this.batchDelGroupBtn,
            this.batchDelPlanBtn,
            this.accManageBtn,
            this.accExportBtn,
            this.e360cnBtn,
            this.ablutBtn,
            this.accImportBtn,
            this.consumeDownloadBtn,
            this.barButtonItem1,
            this.barButtonGroup1,
            this.barStaticItem,
            this.helpBtn,
            this.userManualItem,
            this.moreHelpItem});
			this.ribbon.LargeImages = this.imageCollectionLarge;
			this.ribbon.Location = new System.Drawing.Point(0, 0);
			this.ribbon.MaxItemId = 41;
			this.ribbon.Name = "ribbon";
			this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage});
			this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
			this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
			this.ribbon.ShowCategoryInCaption = false;
			this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
			this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
			this.ribbon.ShowToolbarCustomizeItem = false;
			this.ribbon.Size = new System.Drawing.Size(1038, 125);
			this.ribbon.StatusBar = this.ribbonStatusBar;
			this.ribbon.Toolbar.ShowCustomizeItem = false;
			this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
			// 
			// barButtonItem1
			// 
			this.barButtonItem1.Caption = "barButtonItem1";
			this.barButtonItem1.Id = 33;
			this.barButtonItem1.Name = "barButtonItem1";
			// 
			// barButtonGroup1
			// 
			this.barButtonGroup1.Caption = "barButtonGroup1";
			this.barButtonGroup1.Id = 34;
			this.barButtonGroup1.Name = "barButtonGroup1";
			// 
			// barStaticItem
			// 
			this.barStaticItem.Id = 37;
			this.barStaticItem.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 9F);
			this.barStaticItem.ItemAppearance.Normal.Options.UseFont = true;
			this.barStaticItem.Name = "barStaticItem";
			this.barStaticItem.TextAlignment = System.Drawing.StringAlignment.Near;
			// 
			// ribbonStatusBar
			// 
			this.ribbonStatusBar.ItemLinks.Add(this.barStaticItem);
			this.ribbonStatusBar.Location = new System.Drawing.Point(0, 633);
			this.ribbonStatusBar.Name = "ribbonStatusBar";
			this.ribbonStatusBar.Ribbon = this.ribbon;
			this.ribbonStatusBar.Size = new System.Drawing.Size(1038, 31);
			// 
			// ribbonPage1
			// 
			this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup5});
			this.ribbonPage1.Name = "ribbonPage1";
			this.ribbonPage1.Text = "ribbonPage1";
			// 
			// ribbonPageGroup5
			// 
			this.ribbonPageGroup5.Name = "ribbonPageGroup5";
			this.ribbonPageGroup5.Text = "ribbonPageGroup1";
			// 
			// JalviNorMainForm
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1038, 664);
			this.Controls.Add(this.accountStructureControl);
			this.Controls.Add(this.ribbon);
			this.Controls.Add(this.ribbonStatusBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(1048, 665);
			this.Name = "JalviNorMainForm";
			this.Ribbon = this.ribbon;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.StatusBar = this.ribbonStatusBar;
			this.Text = "AG360营销助手";
			this.Load += new System.EventHandler(this.JalviNorMainForm_Load);
			this.Shown += new System.EventHandler(this.JalviNorMainForm_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.JalviNorMainForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.imageCollectionLarge)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		protected DevExpress.Utils.ImageCollection imageCollectionLarge;
		private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
		private DevExpress.XtraBars.BarButtonItem accManageBtn;
		private DevExpress.XtraBars.BarButtonItem accImportBtn;
		private DevExpress.XtraBars.BarButtonItem accExportBtn;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
		private DevExpress.XtraBars.BarButtonItem accountDownloadBtn;
		private DevExpress.XtraBars.BarButtonItem uploadUpdateBtn;
		private DevExpress.XtraBars.BarButtonItem consumeDownloadBtn;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
		private DevExpress.XtraBars.BarSubItem batchAddSubItem;
		private DevExpress.XtraBars.BarButtonItem batchAddKeywordBtn;
		private DevExpress.XtraBars.BarButtonItem batchAddIdeaBtn;
		private DevExpress.XtraBars.BarButtonItem batchAddGroupBtn;
		private DevExpress.XtraBars.BarButtonItem batchAddPlanBtn;
		private DevExpress.XtraBars.BarSubItem batchDelSubItem;
		private DevExpress.XtraBars.BarButtonItem batchDelKeywordBtn;
		private DevExpress.XtraBars.BarButtonItem batchDelIdeaBtn;
		private DevExpress.XtraBars.BarButtonItem batchDelGroupBtn;
		private DevExpress.XtraBars.BarButtonItem batchDelPlanBtn;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
		private DevExpress.XtraBars.BarButtonItem e360cnBtn;
		private DevExpress.XtraBars.BarButtonItem operateHistoryBtn;
		private DevExpress.XtraBars.BarButtonItem settingsBtn;
		private DevExpress.XtraBars.BarButtonItem ablutBtn;
		private DevExpress.XtraBars.BarButtonItem updateBtn;
		private DevExpress.XtraBars.BarButtonItem uploadTrackingCodeBtn;
		private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
		private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
		private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
		private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarButtonGroup barButtonGroup1;
		private DevExpress.XtraBars.BarStaticItem barStaticItem;
		private DevExpress.XtraBars.BarSubItem helpBtn;
		private DevExpress.XtraBars.BarButtonItem userManualItem;
		private DevExpress.XtraBars.BarButtonItem moreHelpItem;
	}
}
