/*
 * Shows a rank choice and a maximum-price editor on one row, and exposes their values as Ranking
 * and Bid, which return -404 when an editor holds null. Callers switch the label and rank list
 * between PC and mobile sets with SetMobileType and SetDefaultType. The Param*Diff methods blank
 * the editors so they show their NullText placeholder. Either editor's EditValueChanged raises
 * ValueChangedEvent. Keystrokes in the price editor go through checkNumericFormat, which drops
 * anything but digits, the dot and backspace.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaRex.Controls
{
    public partial class PosBidControl : UserControl
    {
        /// <summary>
        /// Scratch copies: each getter overwrites its field from the editor before returning it, so
        /// the editors hold the real state.
        /// </summary>
        private double bid;
        private int ranking;
        public event ValueChangedEventHandler ValueChangedEvent;

        /// <summary>
        /// 0 selects the PC items and 1 the mobile items; the designer loads the PC list, which
        /// matches the starting 0. Both Set methods use this field as a guard, so writing it
        /// directly skips their label and list swap.
        /// </summary>
        public int deviceType = 0;

       /// <summary>
       /// Mobile rank options with values 1 to 6. PcItems repeats the designer's 13 PC options,
       /// values 1 to 13, so SetDefaultType can restore them after a switch.
       /// </summary>
       DevExpress.XtraEditors.Controls.ImageComboBoxItem[] MobileItems = new DevExpress.XtraEditors.Controls.ImageComboBoxItem[]{
         new DevExpress.XtraEditors.Controls.ImageComboBoxItem("第1名（顶部）",1,-1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前2名（顶部）",2,-1),
             new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前3名（顶部）",3,-1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前4名（底部）",4,-1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前5名（底部）",5,-1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前6名（底部）",6,-1)
        };

        DevExpress.XtraEditors.Controls.ImageComboBoxItem[] PcItems = new DevExpress.XtraEditors.Controls.ImageComboBoxItem[]{
         new DevExpress.XtraEditors.Controls.ImageComboBoxItem("第1名",1,-1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前2名",2,-1),
             new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前3名",3,-1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前4名",4,-1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前5名",5,-1),
             new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前6名",6,-1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前7名",7,-1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前8名",8,-1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前9名",9,-1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("前10名",10,-1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("右侧第1名",11,-1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("右侧前2名",12,-1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("右侧前3名",13,-1)
        };
        public PosBidControl()
        {
            InitializeComponent();
        }

        public void SetMobileType()
        {
            // Returning early keeps repeated calls from clearing and reloading the list.
            if (deviceType == 1)
                return;
            deviceType = 1;
            maxBidLbl.Text = "最高限价-移动端：";
            cmbRank.Properties.Items.Clear();
            cmbRank.Properties.Items.AddRange(MobileItems);
        }

        public void SetDefaultType()
        {
            if (deviceType == 0)
                return;
            deviceType = 0;
            maxBidLbl.Text = "最高限价-PC端：";
            cmbRank.Properties.Items.Clear();
            cmbRank.Properties.Items.AddRange(PcItems);
        }

        public void ParamsDiff()
        {
            // Null makes each editor show its NullText placeholder and makes the matching getter
            // return -404.
            cmbRank.EditValue = null;
            txtPosSpecMaxprice.EditValue = null;
        }
        public void ParamRankingDiff()
        {
            cmbRank.EditValue = null;
        }
        public void ParamBidDiff()
        {
            txtPosSpecMaxprice.EditValue = null;
        }

        /// <summary>
        /// 最高限价
        /// </summary>
        public Double Bid
        {
            get
            {
                // -404 is what callers get when the editor is null. If EditValue is present but
                // will not parse, TryParse stores 0 in bid instead.
                this.bid = -404;
                if (this.txtPosSpecMaxprice.EditValue != null)
                    Double.TryParse(this.txtPosSpecMaxprice.EditValue.ToString(), out this.bid);
                return this.bid;
            }
            set
            {
                this.bid = value;
                // Writes two-decimal text to the editor, so 3.456 becomes "3.46".
                this.txtPosSpecMaxprice.Text = this.bid.ToString("f2");
            }
        }

        /// <summary>
        /// 位置设置（名次）
        /// </summary>
        public int Ranking
        {
            get
            {
                this.ranking = -404;
                if (this.cmbRank.EditValue != null)
                    this.ranking = (int)this.cmbRank.EditValue;

                return this.ranking;

            }
            set
            {
                this.ranking = value;
                this.cmbRank.EditValue = this.ranking;
            }
        }

        private void cmbRank_EditValueChanged(object sender, EventArgs e)
        {
            if (ValueChangedEvent != null)
            {
                // The handler takes no arguments, so listeners read Bid and Ranking themselves
                // after it fires.
                ValueChangedEvent();
            }
        }

        private void txtPosSpecMaxprice_EditValueChanged(object sender, EventArgs e)
        {
            if (ValueChangedEvent != null)
            {
                ValueChangedEvent();
            }
        }

        private void txtPosSpecMaxprice_KeyPress(object sender, KeyPressEventArgs e)
        {
            checkNumericFormat(this.txtPosSpecMaxprice, e);
        }

        /// <summary>
        /// 检查输入有效性
        /// </summary>
        /// <param name="tb"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool checkNumericFormat(DevExpress.XtraEditors.TextEdit tb, KeyPressEventArgs e)
        {
            // Keys are rejected by default. Only the backspace path and the final accept path set
            // Handled back to false.
            e.Handled = true;
            //退格返回
            if (e.KeyChar == (char)8)
            {
                e.Handled = false;
                return true;
            }
            //不是数字和小数点返回
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '.')
            {
                return false;
            }
            //首位输入0，那么输入0无效
            if (tb.Text == "0" && '0' == e.KeyChar)
            {
                return false;
            }

            e.Handled = false;
            // Handled is false at this point, so the method returns true.
            return !e.Handled;
        }


    }
}
