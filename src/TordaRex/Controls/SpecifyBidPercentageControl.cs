/*
 * A DevExpress user control where the user enters a bid adjustment as a percentage. It shows the
 * resulting target bid and, in mobile mode, the matching PC bid and a tooltip icon. The host reads
 * the percentage through PriceRange and writes computed bids through ObjectiveBid and PCPriceNum,
 * which change only label text. Editing the spin box raises ValueChangedEvent so the host can
 * recompute, and deviceType records which label layout is active.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using TeltaLix;
using JaldaTix;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Nodes;
using GarraVia;
using System.Windows.Forms.VisualStyles;

namespace TordaRex.Controls
{
    public class SpecifyBidPercentageControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 设备类型：0 PC端，1 移动端
        /// </summary>
        private int deviceType = 0;
        public event ValueChangedEventHandler ValueChangedEvent;
        public event DeleteStrategyEventHandler DeleteStrategyEvent;
        /// <summary>
        /// 移动出价比例
        /// </summary>
        private double priceRatio = -1;
        /// <summary>
        /// 移动出价比例
        /// </summary>
        public double PriceRatio
        {
            set { priceRatio = value; }
            get { return priceRatio; }
        }
        public SpecifyBidPercentageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets to PC mode without checking deviceType. It hides the PC-side labels and tooltip
        /// icon and moves the bid label back to x=330, but leaves label2's visibility unchanged, so
        /// an earlier SetObjectPriceVisible(false) still hides it.
        /// </summary>
        public void SetDefaultType()
        {
            deviceType = 0;
            this.label2.Text = "目标出价：";
            this.labPCPrice.Visible = false;
            this.labPCPriceNum.Visible = false;
            this.labToolTip.Visible = false;
            this.labObjectiveBid.Location = new Point(330, 8);
        }

        /// <summary>
        /// Returns early when already in mobile mode. Otherwise it shows the PC-side labels and
        /// shifts the bid label to x=360 to fit the longer caption.
        /// </summary>
        public void SetMobileType()
        {
            if (deviceType == 1)
                return;
            deviceType = 1;
            this.label2.Text = "移动出价调整为：";
            this.label2.Visible = true;
            this.labPCPrice.Visible = true;
            this.labPCPriceNum.Visible = true;
            this.labToolTip.Visible = true;
            this.labObjectiveBid.Location = new Point(360, 8);
        }

        /// <summary>
        /// 参数设置差异
        /// </summary>
        public void ParamsDiff()
        {
            // A null value makes the editor show its NullText "<各异>", and PriceRange returns -404
            // until a new value is set.
            this.spineEditPriceSpec.EditValue = null;
        }
        #region 公共属性
        /// <summary>
        /// 价格区间
        /// </summary>
        private double priceRange;
        /// <summary>
        /// 价格区间
        /// </summary>
        public double PriceRange
        {
            // Writes the value into the editor as text. The field is overwritten on every read, so
            // the getter reflects the editor and not this assignment.
            set
            {
                priceRange = value;
                spineEditPriceSpec.Text = priceRange.ToString();
            }
            get
            {
                // Value returned for an empty editor. When EditValue is present but does not
                // parse, TryParse sets the result to 0 instead. For example, EditValue 0.25, shown
                // as 25%, yields 0.25.
                priceRange = -404;
                if (spineEditPriceSpec.EditValue != null)
                    double.TryParse(spineEditPriceSpec.EditValue.ToString(), out priceRange);
                return priceRange;
            }
        }

        /// <summary>
        /// Shows or hides the bid caption, the bid value and all PC-side labels together, whatever
        /// the current device mode.
        /// </summary>
        public void SetObjectPriceVisible(bool IsVisible)
        {
            label2.Visible = IsVisible;
            labObjectiveBid.Visible = IsVisible;
            labPCPrice.Visible = IsVisible;
            labPCPriceNum.Visible = IsVisible;
            labToolTip.Visible = IsVisible;
        }

        public string ObjectiveBidText
        {
            set
            {
                labObjectiveBid.Text = value;
            }
            get
            {
                return labObjectiveBid.Text;
            }
        }
        /// <summary>
        /// 目标出价
        /// </summary>
        private double objectiveBid;
        /// <summary>
        /// 目标出价
        /// </summary>
        public double ObjectiveBid
        {
            set
            {
                objectiveBid = value;
                // Only positive bids are clamped, and only for display, because the field keeps
                // the raw value. For example, 1200 is stored as 1200 but shown as currency 999.99,
                // while 0 or a negative value is shown unchanged.
                if (value > 0)
                {
                    if (value < BaseAppSetting.GetInstance().MinPrice)
                        value = BaseAppSetting.GetInstance().MinPrice;
                    else if (value > 999.99)
                        value = 999.99;
                }
                labObjectiveBid.Text = value.ToString("c2");
            }
            get
            {
                return objectiveBid;
            }
        }
        /// <summary>
        /// pc端出价
        /// </summary>
        private double pcPriceNum;
        /// <summary>
        /// pc端出价
        /// </summary>
        public double PCPriceNum
        {
            set
            {
                pcPriceNum = value;
                // Same display-only clamp as ObjectiveBid, bounded by the app's MinPrice below and
                // 999.99 above.
                if (value > 0)
                {
                    if (value < BaseAppSetting.GetInstance().MinPrice)
                        value = BaseAppSetting.GetInstance().MinPrice;
                    else if (value > 999.99)
                        value = 999.99;
                }
                labPCPriceNum.Text = value.ToString("c2");
            }
            get
            {
                return pcPriceNum;
            }
        }

        #endregion

        private void txtStrategy_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (DeleteStrategyEvent != null)
            {
                DeleteStrategyEvent();
            }
        }

        private void spineEditPriceSpec_EditValueChanged(object sender, EventArgs e)
        {
            if (ValueChangedEvent != null)
            {
                ValueChangedEvent();
            }
        }

        /// <summary>
        /// 检验数值是否符合标准
        /// </summary>
        /// <param name="tb"></param>
        /// <param name="e"></param>
        /// <returns>是否符合标准</returns>
        private bool checkNumericFormat(DevExpress.XtraEditors.TextEdit tb, KeyPressEventArgs e)
        {
            //过滤非法按键 
            e.Handled = true;
            //先响应退格键
            if ((int)e.KeyChar == 8)
            {
                e.Handled = false;
                return true;
            }
            //过滤超出范围的值
            int percent;
            // Checks the text already in the editor, before this key is applied, using what comes
            // before the first '%'. Text that is not an integer lets the key through.
            if (!int.TryParse(tb.Text.Split('%')[0], out percent))
            {
                e.Handled = false;
                return true;
            }
            // Outside -95 to 1000 percent the key stays handled and is dropped, matching the spin
            // editor's limits of -0.95 and 10. For example, text "1200%" blocks every further key
            // except backspace.
            if (percent > 1000 || percent < -95)
            {
                return false;
            }
            e.Handled = false;
            return !e.Handled;
        }

        private void SpineEditPriceSpec_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The key is suppressed through the e.Handled value set by checkNumericFormat.
            checkNumericFormat(spineEditPriceSpec, e);
        }

        private DevExpress.XtraEditors.SpinEdit spineEditPriceSpec;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelobjectiveBid;
        private System.Windows.Forms.Label labObjectiveBid;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labPCPrice;
        private System.Windows.Forms.Label labPCPriceNum;
        private System.Windows.Forms.Label labToolTip;
        private System.Windows.Forms.ToolTip toolTip1;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container, which owns toolTip1, before the base control disposes
        /// its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. The spin editor starts at 1 (100%), steps by 0.05 (5%), is
        /// limited to -0.95 to 10 and uses a whole-percent mask. The PC-side labels start hidden,
        /// as in PC mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecifyBidPercentageControl));
            this.spineEditPriceSpec = new DevExpress.XtraEditors.SpinEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.labelobjectiveBid = new System.Windows.Forms.Label();
            this.labObjectiveBid = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labPCPrice = new System.Windows.Forms.Label();
            this.labPCPriceNum = new System.Windows.Forms.Label();
            this.labToolTip = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.spineEditPriceSpec.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spineEditPriceSpec
            // 
            this.spineEditPriceSpec.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spineEditPriceSpec.Location = new System.Drawing.Point(155, 4);
            this.spineEditPriceSpec.Name = "spineEditPriceSpec";
            this.spineEditPriceSpec.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.spineEditPriceSpec.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.spineEditPriceSpec.Properties.Appearance.Options.UseBackColor = true;
            this.spineEditPriceSpec.Properties.Appearance.Options.UseFont = true;
            this.spineEditPriceSpec.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spineEditPriceSpec.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spineEditPriceSpec.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.spineEditPriceSpec.Properties.Mask.EditMask = "p0";
            this.spineEditPriceSpec.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spineEditPriceSpec.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spineEditPriceSpec.Properties.MinValue = new decimal(new int[] {
            95,
            0,
            0,
            -2147352576});
            this.spineEditPriceSpec.Properties.NullText = "<各异>";
            this.spineEditPriceSpec.Size = new System.Drawing.Size(80, 26);
            this.spineEditPriceSpec.TabIndex = 125;
            this.spineEditPriceSpec.EditValueChanged += new System.EventHandler(this.spineEditPriceSpec_EditValueChanged);
            this.spineEditPriceSpec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SpineEditPriceSpec_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Cursor = System.Windows.Forms.Cursors.Default;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.label2.Location = new System.Drawing.Point(250, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 19);
            this.label2.TabIndex = 126;
            this.label2.Text = "目标出价：";
            // 
            // labelobjectiveBid
            // 
            this.labelobjectiveBid.AutoSize = true;
            this.labelobjectiveBid.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labelobjectiveBid.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.labelobjectiveBid.Location = new System.Drawing.Point(80, 8);
            this.labelobjectiveBid.Name = "labelobjectiveBid";
            this.labelobjectiveBid.Size = new System.Drawing.Size(74, 19);
            this.labelobjectiveBid.TabIndex = 0;
            this.labelobjectiveBid.Text = "调价幅度：";
            // 
            // labObjectiveBid
            // 
            this.labObjectiveBid.AutoSize = true;
            this.labObjectiveBid.BackColor = System.Drawing.Color.Transparent;
            this.labObjectiveBid.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labObjectiveBid.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.labObjectiveBid.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labObjectiveBid.Location = new System.Drawing.Point(330, 8);
            this.labObjectiveBid.Name = "labObjectiveBid";
            this.labObjectiveBid.Size = new System.Drawing.Size(44, 19);
            this.labObjectiveBid.TabIndex = 127;
            this.labObjectiveBid.Text = "10.00";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9.5F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(5, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 19);
            this.label3.TabIndex = 128;
            this.label3.Text = "设置参数：";
            // 
            // labPCPrice
            // 
            this.labPCPrice.AutoSize = true;
            this.labPCPrice.ForeColor = System.Drawing.Color.FromArgb(60, 60, 60);
            this.labPCPrice.Location = new System.Drawing.Point(408, 7);
            this.labPCPrice.Name = "labPCPrice";
            this.labPCPrice.Size = new System.Drawing.Size(143, 19);
            this.labPCPrice.TabIndex = 129;
            this.labPCPrice.Text = "PC端出价相应调整为：";
            this.labPCPrice.Visible = false;
            // 
            // labPCPriceNum
            // 
            this.labPCPriceNum.AutoSize = true;
            this.labPCPriceNum.BackColor = System.Drawing.Color.Transparent;
            this.labPCPriceNum.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.labPCPriceNum.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.labPCPriceNum.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labPCPriceNum.Location = new System.Drawing.Point(585, 7);
            this.labPCPriceNum.Name = "labPCPriceNum";
            this.labPCPriceNum.Size = new System.Drawing.Size(44, 19);
            this.labPCPriceNum.TabIndex = 127;
            this.labPCPriceNum.Text = "10.00";
            this.labPCPriceNum.Visible = false;
            // 
            // labToolTip
            // 
            this.labToolTip.AutoSize = true;
            this.labToolTip.Image = ((System.Drawing.Image)(resources.GetObject("labToolTip.Image")));
            this.labToolTip.Location = new System.Drawing.Point(549, 8);
            this.labToolTip.Name = "labToolTip";
            this.labToolTip.Size = new System.Drawing.Size(25, 19);
            this.labToolTip.TabIndex = 130;
            this.labToolTip.Text = "    ";
            this.toolTip1.SetToolTip(this.labToolTip, "移动端出价与PC端出价的关系\r\n移动端出价=PC端出价×移动出价比例，\r\n修改移动端出价会更改相应的PC端出价。\r\n您可以在计划层级修改移动出价比例设置。");
            this.labToolTip.Visible = false;
            // 
            // SpecifyBidPercentageControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Font = new System.Drawing.Font("微软雅黑", 9.5F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.labToolTip);
            this.Controls.Add(this.labPCPrice);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labPCPriceNum);
            this.Controls.Add(this.labObjectiveBid);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.spineEditPriceSpec);
            this.Controls.Add(this.labelobjectiveBid);
            this.Name = "SpecifyBidPercentageControl";
            this.Size = new System.Drawing.Size(653, 35);
            ((System.ComponentModel.ISupportInitialize)(this.spineEditPriceSpec.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
