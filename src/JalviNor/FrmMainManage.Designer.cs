namespace JalviNor
{
    partial class FrmMainManage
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMainManage));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.statsItem = new DevExpress.XtraBars.BarStaticItem();
            this.accountDownloadBtn = new DevExpress.XtraBars.BarButtonItem();
            this.uploadUpdateBtn = new DevExpress.XtraBars.BarButtonItem();
            this.accountExportBtn = new DevExpress.XtraBars.BarButtonItem();
            this.batchAddSubBtn = new DevExpress.XtraBars.BarSubItem();
            this.batchAddPlanBtn = new DevExpress.XtraBars.BarButtonItem();
            this.batchAddUnitBtn = new DevExpress.XtraBars.BarButtonItem();
            this.batchAddKeywordBtn = new DevExpress.XtraBars.BarButtonItem();
            this.batchAddCreativeBtn = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.batchDelSubBtn = new DevExpress.XtraBars.BarSubItem();
            this.batchDelPlanBtn = new DevExpress.XtraBars.BarButtonItem();
            this.batchDelUnitBtn = new DevExpress.XtraBars.BarButtonItem();
            this.batchDelKeywordBtn = new DevExpress.XtraBars.BarButtonItem();
            this.batchDelCreativeBtn = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.operateHistoryBtn = new DevExpress.XtraBars.BarButtonItem();
            this.e360cnBtn = new DevExpress.XtraBars.BarButtonItem();
            this.settingsBtn = new DevExpress.XtraBars.BarButtonItem();
            this.helpSubBtn = new DevExpress.XtraBars.BarSubItem();
            this.usermanualBtn = new DevExpress.XtraBars.BarButtonItem();
            this.helpBtn = new DevExpress.XtraBars.BarButtonItem();
            this.bugReportBtn = new DevExpress.XtraBars.BarButtonItem();
            this.aboutBtn = new DevExpress.XtraBars.BarButtonItem();
            this.accountManageBtn = new DevExpress.XtraBars.BarButtonItem();
            this.accountImportBtn = new DevExpress.XtraBars.BarButtonItem();
            this.editRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.accountRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.syncRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.batchRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.othersRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.mainManageControl = new WelleTro.MainManageControl();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.statsItem,
            this.accountDownloadBtn,
            this.uploadUpdateBtn,
            this.accountExportBtn,
            this.batchAddSubBtn,
            this.batchDelSubBtn,
            this.operateHistoryBtn,
            this.e360cnBtn,
            this.settingsBtn,
            this.helpSubBtn,
            this.batchAddKeywordBtn,
            this.batchAddCreativeBtn,
            this.batchAddUnitBtn,
            this.batchAddPlanBtn,
            this.batchDelKeywordBtn,
            this.batchDelCreativeBtn,
            this.batchDelUnitBtn,
            this.batchDelPlanBtn,
            this.helpBtn,
            this.bugReportBtn,
            this.usermanualBtn,
            this.aboutBtn,
            this.accountManageBtn,
            this.accountImportBtn,
            this.barButtonItem2,
            this.barButtonItem4,
            this.barButtonItem5,
            this.barButtonItem6});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 64;
            this.ribbon.Name = "ribbon";
            this.ribbon.OptionsCustomizationForm.FormIcon = ((System.Drawing.Icon)(resources.GetObject("resource.FormIcon")));
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.editRibbonPage});
            this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.MacOffice;
            this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowCategoryInCaption = false;
            this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.ribbon.ShowToolbarCustomizeItem = false;
            this.ribbon.Size = new System.Drawing.Size(1215, 125);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            this.ribbon.Toolbar.ShowCustomizeItem = false;
            this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // statsItem
            // 
            this.statsItem.Id = 1;
            this.statsItem.Name = "statsItem";
            this.statsItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // accountDownloadBtn
            // 
            this.accountDownloadBtn.Caption = "下载账户";
            this.accountDownloadBtn.Hint = "将360服务器上的账户内容下载到本地";
            this.accountDownloadBtn.Id = 7;
            this.accountDownloadBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountDownloadBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.accountDownloadBtn.ItemAppearance.Disabled.Options.UseTextOptions = true;
            this.accountDownloadBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountDownloadBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.accountDownloadBtn.ItemAppearance.Hovered.Options.UseTextOptions = true;
            this.accountDownloadBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountDownloadBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.accountDownloadBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.accountDownloadBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.accountDownloadBtn.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.accountDownloadBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountDownloadBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.accountDownloadBtn.ItemAppearance.Pressed.Options.UseTextOptions = true;
            this.accountDownloadBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("accountDownloadBtn.LargeGlyph")));
            this.accountDownloadBtn.LargeImageIndex = 0;
            this.accountDownloadBtn.Name = "accountDownloadBtn";
            this.accountDownloadBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.accountDownloadBtn_ItemClick);
            this.accountDownloadBtn.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            // 
            // uploadUpdateBtn
            // 
            this.uploadUpdateBtn.Caption = "上传更新";
            this.uploadUpdateBtn.Hint = "将本地编辑的账户内容同步到360服务器";
            this.uploadUpdateBtn.Id = 8;
            this.uploadUpdateBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.uploadUpdateBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.uploadUpdateBtn.ItemAppearance.Disabled.Options.UseTextOptions = true;
            this.uploadUpdateBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.uploadUpdateBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.uploadUpdateBtn.ItemAppearance.Hovered.Options.UseTextOptions = true;
            this.uploadUpdateBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.uploadUpdateBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.uploadUpdateBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.uploadUpdateBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.uploadUpdateBtn.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.uploadUpdateBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.uploadUpdateBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.uploadUpdateBtn.ItemAppearance.Pressed.Options.UseTextOptions = true;
            this.uploadUpdateBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("uploadUpdateBtn.LargeGlyph")));
            this.uploadUpdateBtn.LargeImageIndex = 0;
            this.uploadUpdateBtn.Name = "uploadUpdateBtn";
            this.uploadUpdateBtn.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.uploadUpdateBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.uploadUpdateBtn_ItemClick);
            // 
            // accountExportBtn
            // 
            this.accountExportBtn.Caption = "账户导出";
            this.accountExportBtn.Hint = "从本地数据库中导出指定粒度文件";
            this.accountExportBtn.Id = 10;
            this.accountExportBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountExportBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.accountExportBtn.ItemAppearance.Disabled.Options.UseTextOptions = true;
            this.accountExportBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountExportBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.accountExportBtn.ItemAppearance.Hovered.Options.UseTextOptions = true;
            this.accountExportBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountExportBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.accountExportBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.accountExportBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.accountExportBtn.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.accountExportBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountExportBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.accountExportBtn.ItemAppearance.Pressed.Options.UseTextOptions = true;
            this.accountExportBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("accountExportBtn.LargeGlyph")));
            this.accountExportBtn.LargeImageIndex = 0;
            this.accountExportBtn.Name = "accountExportBtn";
            this.accountExportBtn.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.accountExportBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.accountExportBtn_ItemClick);
            // 
            // batchAddSubBtn
            // 
            this.batchAddSubBtn.Caption = "批量添加";
            this.batchAddSubBtn.Hint = "从文件导入批量增加/更新物料信息";
            this.batchAddSubBtn.Id = 14;
            this.batchAddSubBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddSubBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.batchAddSubBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddSubBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchAddSubBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddSubBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.batchAddSubBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchAddSubBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.batchAddSubBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddSubBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchAddSubBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("batchAddSubBtn.LargeGlyph")));
            this.batchAddSubBtn.LargeImageIndex = 0;
            this.batchAddSubBtn.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.batchAddPlanBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.batchAddUnitBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.batchAddKeywordBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.batchAddCreativeBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2)});
            this.batchAddSubBtn.Name = "batchAddSubBtn";
            this.batchAddSubBtn.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            // 
            // batchAddPlanBtn
            // 
            this.batchAddPlanBtn.Caption = "批量添加/更新计划";
            this.batchAddPlanBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchAddPlanBtn.Glyph")));
            this.batchAddPlanBtn.Id = 22;
            this.batchAddPlanBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddPlanBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchAddPlanBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddPlanBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchAddPlanBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddPlanBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchAddPlanBtn.Name = "batchAddPlanBtn";
            this.batchAddPlanBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.batchAddPlanBtn_ItemClick);
            // 
            // batchAddUnitBtn
            // 
            this.batchAddUnitBtn.Caption = "批量添加/更新{0}";
            this.batchAddUnitBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchAddUnitBtn.Glyph")));
            this.batchAddUnitBtn.Id = 21;
            this.batchAddUnitBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddUnitBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchAddUnitBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddUnitBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchAddUnitBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddUnitBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchAddUnitBtn.Name = "batchAddUnitBtn";
            this.batchAddUnitBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.batchAddUnitBtn_ItemClick);
            // 
            // batchAddKeywordBtn
            // 
            this.batchAddKeywordBtn.Caption = "批量添加/更新关键词";
            this.batchAddKeywordBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchAddKeywordBtn.Glyph")));
            this.batchAddKeywordBtn.Id = 19;
            this.batchAddKeywordBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddKeywordBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchAddKeywordBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddKeywordBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchAddKeywordBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddKeywordBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchAddKeywordBtn.Name = "batchAddKeywordBtn";
            this.batchAddKeywordBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.batchAddKeywordBtn_ItemClick);
            // 
            // batchAddCreativeBtn
            // 
            this.batchAddCreativeBtn.Caption = "批量添加/更新创意";
            this.batchAddCreativeBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchAddCreativeBtn.Glyph")));
            this.batchAddCreativeBtn.Id = 20;
            this.batchAddCreativeBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddCreativeBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchAddCreativeBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddCreativeBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchAddCreativeBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchAddCreativeBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchAddCreativeBtn.Name = "batchAddCreativeBtn";
            this.batchAddCreativeBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.batchAddCreativeBtn_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "批量添加/更新电话";
            this.barButtonItem2.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.Glyph")));
            this.barButtonItem2.Id = 57;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // batchDelSubBtn
            // 
            this.batchDelSubBtn.Caption = "批量删除";
            this.batchDelSubBtn.Hint = "从文件导入批量删除物料信息";
            this.batchDelSubBtn.Id = 15;
            this.batchDelSubBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelSubBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.batchDelSubBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelSubBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchDelSubBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelSubBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.batchDelSubBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchDelSubBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.batchDelSubBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelSubBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchDelSubBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("batchDelSubBtn.LargeGlyph")));
            this.batchDelSubBtn.LargeImageIndex = 0;
            this.batchDelSubBtn.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.batchDelPlanBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.batchDelUnitBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.batchDelKeywordBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.batchDelCreativeBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6)});
            this.batchDelSubBtn.Name = "batchDelSubBtn";
            this.batchDelSubBtn.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            // 
            // batchDelPlanBtn
            // 
            this.batchDelPlanBtn.Caption = "批量删除计划";
            this.batchDelPlanBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchDelPlanBtn.Glyph")));
            this.batchDelPlanBtn.Id = 26;
            this.batchDelPlanBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelPlanBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchDelPlanBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelPlanBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchDelPlanBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelPlanBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchDelPlanBtn.Name = "batchDelPlanBtn";
            this.batchDelPlanBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.batchDelPlanBtn_ItemClick);
            // 
            // batchDelUnitBtn
            // 
            this.batchDelUnitBtn.Caption = "批量删除{0}";
            this.batchDelUnitBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchDelUnitBtn.Glyph")));
            this.batchDelUnitBtn.Id = 25;
            this.batchDelUnitBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelUnitBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchDelUnitBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelUnitBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchDelUnitBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelUnitBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchDelUnitBtn.Name = "batchDelUnitBtn";
            this.batchDelUnitBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.batchDelUnitBtn_ItemClick);
            // 
            // batchDelKeywordBtn
            // 
            this.batchDelKeywordBtn.Caption = "批量删除关键词";
            this.batchDelKeywordBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchDelKeywordBtn.Glyph")));
            this.batchDelKeywordBtn.Id = 23;
            this.batchDelKeywordBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelKeywordBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchDelKeywordBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelKeywordBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchDelKeywordBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelKeywordBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchDelKeywordBtn.Name = "batchDelKeywordBtn";
            this.batchDelKeywordBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.batchDelKeywordBtn_ItemClick);
            // 
            // batchDelCreativeBtn
            // 
            this.batchDelCreativeBtn.Caption = "批量删除创意";
            this.batchDelCreativeBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("batchDelCreativeBtn.Glyph")));
            this.batchDelCreativeBtn.Id = 24;
            this.batchDelCreativeBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelCreativeBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.batchDelCreativeBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelCreativeBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.batchDelCreativeBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.batchDelCreativeBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.batchDelCreativeBtn.Name = "batchDelCreativeBtn";
            this.batchDelCreativeBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.batchDelCreativeBtn_ItemClick);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "批量删除子链";
            this.barButtonItem4.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem4.Glyph")));
            this.barButtonItem4.Id = 59;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "批量删除电话";
            this.barButtonItem5.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem5.Glyph")));
            this.barButtonItem5.Id = 60;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "批量删除图片";
            this.barButtonItem6.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonItem6.Glyph")));
            this.barButtonItem6.Id = 61;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);
            // 
            // operateHistoryBtn
            // 
            this.operateHistoryBtn.Caption = "操作记录";
            this.operateHistoryBtn.Hint = "您可在操作记录中查看同步历史记录";
            this.operateHistoryBtn.Id = 16;
            this.operateHistoryBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.operateHistoryBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.operateHistoryBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.operateHistoryBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.operateHistoryBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.operateHistoryBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.operateHistoryBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.operateHistoryBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.operateHistoryBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.operateHistoryBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.operateHistoryBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("operateHistoryBtn.LargeGlyph")));
            this.operateHistoryBtn.LargeImageIndex = 0;
            this.operateHistoryBtn.Name = "operateHistoryBtn";
            this.operateHistoryBtn.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.operateHistoryBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.operateHistoryBtn_ItemClick);
            // 
            // e360cnBtn
            // 
            this.e360cnBtn.Caption = "访问点睛";
            this.e360cnBtn.Id = 55;
            this.e360cnBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.e360cnBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.e360cnBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.e360cnBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.e360cnBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.e360cnBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.e360cnBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.e360cnBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.e360cnBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.e360cnBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.e360cnBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("e360cnBtn.LargeGlyph")));
            this.e360cnBtn.Name = "e360cnBtn";
            this.e360cnBtn.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.e360cnBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.e360cnBtn_ItemClick);
            // 
            // settingsBtn
            // 
            this.settingsBtn.Caption = "设置";
            this.settingsBtn.Hint = "系统常用设置";
            this.settingsBtn.Id = 17;
            this.settingsBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.settingsBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.settingsBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.settingsBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.settingsBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.settingsBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.settingsBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.settingsBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.settingsBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.settingsBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.settingsBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("settingsBtn.LargeGlyph")));
            this.settingsBtn.LargeImageIndex = 0;
            this.settingsBtn.Name = "settingsBtn";
            this.settingsBtn.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.settingsBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.settingsBtn_ItemClick);
            // 
            // helpSubBtn
            // 
            this.helpSubBtn.Caption = "帮助";
            this.helpSubBtn.Hint = "获取软件帮助信息";
            this.helpSubBtn.Id = 18;
            this.helpSubBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpSubBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.helpSubBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpSubBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.helpSubBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpSubBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.helpSubBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.helpSubBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.helpSubBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpSubBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.helpSubBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("helpSubBtn.LargeGlyph")));
            this.helpSubBtn.LargeImageIndex = 0;
            this.helpSubBtn.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.usermanualBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.helpBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.bugReportBtn),
            new DevExpress.XtraBars.LinkPersistInfo(this.aboutBtn)});
            this.helpSubBtn.Name = "helpSubBtn";
            this.helpSubBtn.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            // 
            // usermanualBtn
            // 
            this.usermanualBtn.Caption = "查看使用手册";
            this.usermanualBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("usermanualBtn.Glyph")));
            this.usermanualBtn.Id = 31;
            this.usermanualBtn.ImageIndex = 1;
            this.usermanualBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.usermanualBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.usermanualBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.usermanualBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.usermanualBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.usermanualBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.usermanualBtn.Name = "usermanualBtn";
            this.usermanualBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UserManual);
            // 
            // helpBtn
            // 
            this.helpBtn.Caption = "获取更多帮助";
            this.helpBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("helpBtn.Glyph")));
            this.helpBtn.Id = 29;
            this.helpBtn.ImageIndex = 0;
            this.helpBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.helpBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.helpBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.helpBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.helpBtn.Name = "helpBtn";
            this.helpBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AppHelp);
            // 
            // bugReportBtn
            // 
            this.bugReportBtn.Caption = "问题反馈";
            this.bugReportBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("bugReportBtn.Glyph")));
            this.bugReportBtn.Id = 30;
            this.bugReportBtn.ImageIndex = 3;
            this.bugReportBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.bugReportBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.bugReportBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.bugReportBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.bugReportBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.bugReportBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.bugReportBtn.Name = "bugReportBtn";
            this.bugReportBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AppBugReport);
            // 
            // aboutBtn
            // 
            this.aboutBtn.Caption = "关于";
            this.aboutBtn.Glyph = ((System.Drawing.Image)(resources.GetObject("aboutBtn.Glyph")));
            this.aboutBtn.Id = 32;
            this.aboutBtn.ImageIndex = 2;
            this.aboutBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.aboutBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.aboutBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.aboutBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.aboutBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.aboutBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.aboutBtn.Name = "aboutBtn";
            this.aboutBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AppAbout);
            // 
            // accountManageBtn
            // 
            this.accountManageBtn.Caption = "账户管理";
            this.accountManageBtn.Id = 53;
            this.accountManageBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountManageBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.accountManageBtn.ItemAppearance.Disabled.Options.UseTextOptions = true;
            this.accountManageBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountManageBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.accountManageBtn.ItemAppearance.Hovered.Options.UseTextOptions = true;
            this.accountManageBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountManageBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.accountManageBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.accountManageBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.accountManageBtn.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.accountManageBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountManageBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.accountManageBtn.ItemAppearance.Pressed.Options.UseTextOptions = true;
            this.accountManageBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("accountManageBtn.LargeGlyph")));
            this.accountManageBtn.Name = "accountManageBtn";
            this.accountManageBtn.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.accountManageBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.accountManageBtn_ItemClick);
            // 
            // accountImportBtn
            // 
            this.accountImportBtn.Caption = "账户导入";
            this.accountImportBtn.Id = 54;
            this.accountImportBtn.ItemAppearance.Disabled.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountImportBtn.ItemAppearance.Disabled.Options.UseFont = true;
            this.accountImportBtn.ItemAppearance.Disabled.Options.UseTextOptions = true;
            this.accountImportBtn.ItemAppearance.Hovered.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountImportBtn.ItemAppearance.Hovered.Options.UseFont = true;
            this.accountImportBtn.ItemAppearance.Hovered.Options.UseTextOptions = true;
            this.accountImportBtn.ItemAppearance.Normal.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountImportBtn.ItemAppearance.Normal.ForeColor = System.Drawing.Color.FromArgb(19, 19, 19);
            this.accountImportBtn.ItemAppearance.Normal.Options.UseFont = true;
            this.accountImportBtn.ItemAppearance.Normal.Options.UseForeColor = true;
            this.accountImportBtn.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.accountImportBtn.ItemAppearance.Pressed.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.accountImportBtn.ItemAppearance.Pressed.Options.UseFont = true;
            this.accountImportBtn.ItemAppearance.Pressed.Options.UseTextOptions = true;
            this.accountImportBtn.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("accountImportBtn.LargeGlyph")));
            this.accountImportBtn.Name = "accountImportBtn";
            this.accountImportBtn.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText) 
            | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.accountImportBtn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.accountImportBtn_ItemClick);
            // 
            // editRibbonPage
            // 
            this.editRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.accountRibbonPageGroup,
            this.syncRibbonPageGroup,
            this.batchRibbonPageGroup,
            this.othersRibbonPageGroup});
            this.editRibbonPage.Name = "editRibbonPage";
            this.editRibbonPage.Tag = "edit";
            this.editRibbonPage.Text = "编辑";
            // 
            // accountRibbonPageGroup
            // 
            this.accountRibbonPageGroup.ItemLinks.Add(this.accountManageBtn);
            this.accountRibbonPageGroup.ItemLinks.Add(this.accountImportBtn);
            this.accountRibbonPageGroup.ItemLinks.Add(this.accountExportBtn);
            this.accountRibbonPageGroup.Name = "accountRibbonPageGroup";
            this.accountRibbonPageGroup.ShowCaptionButton = false;
            this.accountRibbonPageGroup.Text = "账户";
            // 
            // syncRibbonPageGroup
            // 
            this.syncRibbonPageGroup.ItemLinks.Add(this.accountDownloadBtn);
            this.syncRibbonPageGroup.ItemLinks.Add(this.uploadUpdateBtn);
            this.syncRibbonPageGroup.Name = "syncRibbonPageGroup";
            this.syncRibbonPageGroup.ShowCaptionButton = false;
            this.syncRibbonPageGroup.Text = "同步";
            // 
            // batchRibbonPageGroup
            // 
            this.batchRibbonPageGroup.ItemLinks.Add(this.batchAddSubBtn);
            this.batchRibbonPageGroup.ItemLinks.Add(this.batchDelSubBtn);
            this.batchRibbonPageGroup.Name = "batchRibbonPageGroup";
            this.batchRibbonPageGroup.ShowCaptionButton = false;
            this.batchRibbonPageGroup.Text = "批量操作";
            // 
            // othersRibbonPageGroup
            // 
            this.othersRibbonPageGroup.ItemLinks.Add(this.e360cnBtn);
            this.othersRibbonPageGroup.ItemLinks.Add(this.operateHistoryBtn);
            this.othersRibbonPageGroup.ItemLinks.Add(this.settingsBtn);
            this.othersRibbonPageGroup.ItemLinks.Add(this.helpSubBtn);
            this.othersRibbonPageGroup.Name = "othersRibbonPageGroup";
            this.othersRibbonPageGroup.ShowCaptionButton = false;
            this.othersRibbonPageGroup.Text = "其他";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.statsItem);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 686);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(1215, 31);
            // 
            // mainManageControl
            // 
            this.mainManageControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainManageControl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mainManageControl.Location = new System.Drawing.Point(0, 125);
            this.mainManageControl.Mode = "edit";
            this.mainManageControl.Name = "mainManageControl";
            this.mainManageControl.Size = new System.Drawing.Size(1215, 561);
            this.mainManageControl.TabIndex = 4;
            this.mainManageControl.GlobalDatasourceChanged += new JaldaTix.AGEvents.NoArgsEvent(this.MainManageControl_GlobalDatasourceChanged);
            this.mainManageControl.Loading += new JaldaTix.AGEvents.OnLockedEventHandler(this.MainManageControl_OnLoading);
            // 
            // progressPanel
            // 
            this.progressPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.Appearance.Options.UseBorderColor = true;
            this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.progressPanel.Caption = "请稍候";
            this.progressPanel.Description = "正在加载数据 ...";
            this.progressPanel.Location = new System.Drawing.Point(515, 373);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.Size = new System.Drawing.Size(166, 66);
            this.progressPanel.TabIndex = 7;
            this.progressPanel.Text = "progressPanel";
            this.progressPanel.Visible = false;
            // 
            // FrmMainManage
            // 
            this.ClientSize = new System.Drawing.Size(1215, 717);
            this.Controls.Add(this.progressPanel);
            this.Controls.Add(this.mainManageControl);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1000, 718);
            this.Name = "FrmMainManage";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "AG 竞价助手";
            this.Load += new System.EventHandler(this.FrmMainManage_Load);
            this.Shown += new System.EventHandler(this.FrmMainManage_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMainManage_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraBars.BarStaticItem statsItem;
        private DevExpress.XtraBars.Ribbon.RibbonPage editRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup syncRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup batchRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup othersRibbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem accountDownloadBtn;
        private DevExpress.XtraBars.BarButtonItem uploadUpdateBtn;
        private DevExpress.XtraBars.BarButtonItem accountExportBtn;
        private DevExpress.XtraBars.BarSubItem batchAddSubBtn;
        private DevExpress.XtraBars.BarSubItem batchDelSubBtn;
        private DevExpress.XtraBars.BarButtonItem e360cnBtn;
        private DevExpress.XtraBars.BarButtonItem operateHistoryBtn;
        private DevExpress.XtraBars.BarButtonItem settingsBtn;
        private DevExpress.XtraBars.BarSubItem helpSubBtn;
        private DevExpress.XtraBars.BarButtonItem batchAddKeywordBtn;
        private DevExpress.XtraBars.BarButtonItem batchAddCreativeBtn;
        private DevExpress.XtraBars.BarButtonItem batchAddUnitBtn;
        private DevExpress.XtraBars.BarButtonItem batchAddPlanBtn;
        private DevExpress.XtraBars.BarButtonItem batchDelKeywordBtn;
        private DevExpress.XtraBars.BarButtonItem batchDelCreativeBtn;
        private DevExpress.XtraBars.BarButtonItem batchDelUnitBtn;
        private DevExpress.XtraBars.BarButtonItem batchDelPlanBtn;
        private WelleTro.MainManageControl mainManageControl;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private DevExpress.XtraBars.BarButtonItem helpBtn;
        private DevExpress.XtraBars.BarButtonItem bugReportBtn;
        private DevExpress.XtraBars.BarButtonItem usermanualBtn;
        private DevExpress.XtraBars.BarButtonItem aboutBtn;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup accountRibbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem accountManageBtn;
        private DevExpress.XtraBars.BarButtonItem accountImportBtn;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
    }
}
