namespace NorraTor.Controls.Graph
{
    partial class AGLineGraph
    {
        private System.ComponentModel.IContainer components = null;
        private ZedGraph.ZedGraphControl zedGraphControl;
        private System.Windows.Forms.Button btnPre;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Label label1;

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
            this.components = new System.ComponentModel.Container();
            this.zedGraphControl = new ZedGraph.ZedGraphControl();
            this.btnPre = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // zedGraphControl
            // 
            this.zedGraphControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControl.EditButtons = System.Windows.Forms.MouseButtons.Left;
            this.zedGraphControl.EditModifierKeys = System.Windows.Forms.Keys.Alt;
            this.zedGraphControl.IsAutoScrollRange = false;
            this.zedGraphControl.IsCompareSetStyle = false;
            this.zedGraphControl.IsEnableDrawFullRectangle = false;
            this.zedGraphControl.IsEnableDrawRealRectangle = false;
            this.zedGraphControl.IsEnableHEdit = false;
            this.zedGraphControl.IsEnableHPan = true;
            this.zedGraphControl.IsEnableHZoom = false;
            this.zedGraphControl.IsEnableVEdit = false;
            this.zedGraphControl.IsEnableVPan = false;
            this.zedGraphControl.IsEnableVZoom = false;
            this.zedGraphControl.IsPrintFillPage = true;
            this.zedGraphControl.IsPrintKeepAspectRatio = true;
            this.zedGraphControl.IsScrollY2 = false;
            this.zedGraphControl.IsShowContextMenu = true;
            this.zedGraphControl.IsShowCopyMessage = true;
            this.zedGraphControl.IsShowCursorValues = false;
            this.zedGraphControl.IsShowHScrollBar = false;
            this.zedGraphControl.IsShowPointValues = true;
            this.zedGraphControl.IsShowVScrollBar = false;
            this.zedGraphControl.IsSynchronizeXAxes = false;
            this.zedGraphControl.IsSynchronizeYAxes = false;
            this.zedGraphControl.IsZoomOnMouseCenter = false;
            this.zedGraphControl.LinkButtons = System.Windows.Forms.MouseButtons.Left;
            this.zedGraphControl.LinkModifierKeys = System.Windows.Forms.Keys.Alt;
            this.zedGraphControl.Location = new System.Drawing.Point(0, 0);
            this.zedGraphControl.Name = "zedGraphControl";
            this.zedGraphControl.PanButtons = System.Windows.Forms.MouseButtons.Left;
            this.zedGraphControl.PanButtons2 = System.Windows.Forms.MouseButtons.Middle;
            this.zedGraphControl.PanModifierKeys = System.Windows.Forms.Keys.Shift;
            this.zedGraphControl.PanModifierKeys2 = System.Windows.Forms.Keys.None;
            this.zedGraphControl.PointDateFormat = "yyyy-MM-dd";
            this.zedGraphControl.PointValueFormat = "G";
            this.zedGraphControl.ScrollMaxX = 0D;
            this.zedGraphControl.ScrollMaxY = 0D;
            this.zedGraphControl.ScrollMaxY2 = 0D;
            this.zedGraphControl.ScrollMinX = 0D;
            this.zedGraphControl.ScrollMinY = 0D;
            this.zedGraphControl.ScrollMinY2 = 0D;
            this.zedGraphControl.Size = new System.Drawing.Size(600, 228);
            this.zedGraphControl.TabIndex = 1;
            this.zedGraphControl.ZoomButtons = System.Windows.Forms.MouseButtons.Left;
            this.zedGraphControl.ZoomButtons2 = System.Windows.Forms.MouseButtons.None;
            this.zedGraphControl.ZoomModifierKeys = System.Windows.Forms.Keys.None;
            this.zedGraphControl.ZoomModifierKeys2 = System.Windows.Forms.Keys.None;
            this.zedGraphControl.ZoomStepFraction = 0.1D;
            this.zedGraphControl.CompareDataSetted += new ZedGraph.ZedGraphControl.SetCompareDataEventHandler(this.zedGraphControl_CompareDataSetted);
            // 
            // btnPre
            // 
            this.btnPre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPre.Location = new System.Drawing.Point(-1, 221);
            this.btnPre.Name = "btnPre";
            this.btnPre.Size = new System.Drawing.Size(23, 23);
            this.btnPre.TabIndex = 2;
            this.btnPre.Text = "<";
            this.btnPre.UseVisualStyleBackColor = true;
            this.btnPre.Visible = false;
            this.btnPre.Click += new System.EventHandler(this.btnPre_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(577, 221);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(23, 23);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = ">";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Visible = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 228);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(294, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "小贴士:按住Shift键，可以拖动折线图，查看3个月内的数据";
            // 
            // AGLineGraph
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPre);
            this.Controls.Add(this.zedGraphControl);
            this.Controls.Add(this.label1);
            this.Name = "AGGraph";
            this.Size = new System.Drawing.Size(600, 244);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
