namespace NorraTor.Controls
{
    partial class GalvaLixControl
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalvaLixControl));
            this.labelTip = new System.Windows.Forms.Label();
            this.btnUnFilter = new ImgButton();
            this.btnExport = new ImgButton();
            this.btnFilter = new ImgButton();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bandedGridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // labelTip
            // 
            this.labelTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelTip.AutoSize = true;
            this.labelTip.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.labelTip.Location = new System.Drawing.Point(12, 377);
            this.labelTip.Name = "labelTip";
            this.labelTip.Size = new System.Drawing.Size(0, 19);
            this.labelTip.TabIndex = 161;
            // 
            // btnUnFilter
            // 
            this.btnUnFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnFilter.BackColor = System.Drawing.Color.Transparent;
            this.btnUnFilter.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnUnFilter.BodyImage")));
            this.btnUnFilter.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnUnFilter.BodyImage_Move")));
            this.btnUnFilter.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnUnFilter.BodyImage_Selected")));
            this.btnUnFilter.ControlSize = new System.Drawing.Size(87, 26);
            this.btnUnFilter.Enabled = false;
            this.btnUnFilter.Visible = false;
            this.btnUnFilter.LeftImage = null;
            this.btnUnFilter.LeftImage_Move = null;
            this.btnUnFilter.LeftImage_Selected = null;
            this.btnUnFilter.Location = new System.Drawing.Point(610, 374);
            this.btnUnFilter.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUnFilter.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUnFilter.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnUnFilter.MainText = "取消筛选";
            this.btnUnFilter.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUnFilter.MainTextPaddingLeft = 0;
            this.btnUnFilter.Margin = new System.Windows.Forms.Padding(4);
            this.btnUnFilter.Name = "btnUnFilter";
            this.btnUnFilter.Size = new System.Drawing.Size(87, 26);
            this.btnUnFilter.TabIndex = 162;
            this.btnUnFilter.ThisControlSelected = false;
            this.btnUnFilter.ControlSelected += new ControlSelectedEventHandler(this.btnUnFilter_ControlSelected);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            this.btnExport.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnExport.BodyImage")));
            this.btnExport.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnExport.BodyImage_Move")));
            this.btnExport.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnExport.BodyImage_Selected")));
            this.btnExport.ControlSize = new System.Drawing.Size(87, 26);
            this.btnExport.LeftImage = null;
            this.btnExport.LeftImage_Move = null;
            this.btnExport.LeftImage_Selected = null;
            this.btnExport.Location = new System.Drawing.Point(698, 374);
            this.btnExport.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExport.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnExport.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnExport.MainText = "导出数据";
            this.btnExport.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnExport.MainTextPaddingLeft = 0;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(87, 26);
            this.btnExport.TabIndex = 159;
            this.btnExport.ThisControlSelected = false;
            this.btnExport.ControlSelected += new ControlSelectedEventHandler(this.btnexport_ControlSelected);
            // 
            // btnFilter
            // 
            this.btnFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFilter.BackColor = System.Drawing.Color.Transparent;
            this.btnFilter.BodyImage = ((System.Drawing.Image)(resources.GetObject("btnFilter.BodyImage")));
            this.btnFilter.BodyImage_Move = ((System.Drawing.Image)(resources.GetObject("btnFilter.BodyImage_Move")));
            this.btnFilter.BodyImage_Selected = ((System.Drawing.Image)(resources.GetObject("btnFilter.BodyImage_Selected")));
            this.btnFilter.ControlSize = new System.Drawing.Size(87, 26);
            this.btnFilter.Enabled = false;
            this.btnFilter.Visible = false;
            this.btnFilter.LeftImage = null;
            this.btnFilter.LeftImage_Move = null;
            this.btnFilter.LeftImage_Selected = null;
            this.btnFilter.Location = new System.Drawing.Point(522, 374);
            this.btnFilter.MainFont = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFilter.MainForeColor = System.Drawing.SystemColors.ControlText;
            this.btnFilter.MainForeColor_Selected = System.Drawing.Color.Black;
            this.btnFilter.MainText = "筛选";
            this.btnFilter.MainTextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFilter.MainTextPaddingLeft = 0;
            this.btnFilter.Margin = new System.Windows.Forms.Padding(4);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(87, 26);
            this.btnFilter.TabIndex = 160;
            this.btnFilter.ThisControlSelected = false;
            this.btnFilter.ControlSelected += new ControlSelectedEventHandler(this.btnFilter_ControlSelected);
            // 
            // gridControl
            // 
            this.gridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.First.Visible = false;
            this.gridControl.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.gridControl.EmbeddedNavigator.TextStringFormat = " {0}/{1}";
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.bandedGridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(787, 367);
            this.gridControl.TabIndex = 163;
            this.gridControl.UseEmbeddedNavigator = false;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView});
            // 
            // bandedGridView
            // 
            this.bandedGridView.GridControl = this.gridControl;
            this.bandedGridView.Name = "bandedGridView";
            this.bandedGridView.OptionsView.ShowGroupPanel = false;
            this.bandedGridView.OptionsMenu.EnableColumnMenu = true;
            this.bandedGridView.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.bandedGridView.OptionsSelection.MultiSelect = true;
            this.bandedGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            // 
            // GalvaLixControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.btnUnFilter);
            this.Controls.Add(this.labelTip);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnFilter);
            this.Name = "GalvaLixControl";
            this.Size = new System.Drawing.Size(788, 405);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ImgButton btnExport;
        private ImgButton btnFilter;
        private System.Windows.Forms.Label labelTip;
        private ImgButton btnUnFilter;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridView bandedGridView;
    }
}
