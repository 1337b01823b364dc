/*
 * Shows one row where the user enters a maximum bid price, labelled for either the PC or the
 * mobile side, plus a link that can prompt for bid rivals. Key presses are filtered before they
 * reach the numeric editor, and each text change raises ValueChangedEvent. The Bid property reads
 * or writes the editor's value, and ParamsDiff clears it so the editor shows its null text instead
 * of a number.
 */
using System;
using System.Windows.Forms;
using TeltaLix;
using JaldaTix.Forms.BizForms.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

namespace TordaRex.Controls
{
	/// <summary>
	/// 推广设置界面，属于批量推广树界面的一部分
	/// </summary>
	public partial class PromoteRankingControl : XtraUserControl
	{
		/// <summary>
		/// 表示当前是pc端还是无线端。其中0表示pc端，1表示无线端。
		/// </summary>
	    private int deviceType = 0;

		/// <summary>
		/// 删除事件句柄
		/// </summary>
        public event DeleteStrategyEventHandler DeleteStrategyEvent
        {
            add { deleteStrategyEventHandler += value; }
            remove { deleteStrategyEventHandler -= value; }
        }
        private DeleteStrategyEventHandler deleteStrategyEventHandler;

		/// <summary>
		/// 参数内容值改变事件句柄
		/// </summary>
        public event ValueChangedEventHandler ValueChangedEvent
        {
            add { valueChangedEventHandler += value; }
            remove { valueChangedEventHandler -= value; }
        }
        private ValueChangedEventHandler valueChangedEventHandler;


		/// <summary>
		/// bid数值
		/// </summary>
	    private double bid;

        /// <summary>
        /// 构造函数
        /// </summary>
		public PromoteRankingControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 切换为无线端
		/// </summary>
		public void SetMobileType()
		{
			// The guard makes repeated calls no-ops; switching only changes deviceType and the
			// label text.
			if (deviceType == 1)
				return;

			deviceType = 1;
			maxBidLbl.Text = "最高限价-移动端：";
		}

		/// <summary>
		/// 切换为pc端
		/// </summary>
        public void SetDefaultType()
        {
            if (deviceType == 0)
                return;
            
            deviceType = 0;
            maxBidLbl.Text = "最高限价-PC端：";
        }

		/// <summary>
		/// 设置参数部分中的链接标签是否显示
		/// </summary>
		/// <param name="isVisible">是否显示</param>
        public void SetLinkLabelVisible(bool isVisible)
        {
            linkLabel1.Visible = isVisible;
        }

		/// <summary>
		/// 获取参数部分中的链接标签是否显示
		/// </summary>
		/// <returns></returns>
        public bool GetLinkLabelVisible()
        {
            return linkLabel1.Visible;
        }

        /// <summary>
        /// 参数不同差异化
        /// </summary>
        public void ParamsDiff()
        {
            this.txtPosSpecMaxprice.EditValue = null;
        }

		/// <summary>
		/// bid数值属性，会刷新显示内容。
		/// </summary>
        public double Bid { 
            get 
            {
                // -404 is returned only when EditValue is null, for example after ParamsDiff; if
                // parsing fails, TryParse overwrites bid with 0 instead.
                bid = -404;
                if (txtPosSpecMaxprice.EditValue != null)
                    double.TryParse(txtPosSpecMaxprice.EditValue.ToString(), out bid);
                return bid;
            }

            set 
            {
                bid = value;
                // Formats to two decimals, so 3.5 becomes "3.50"; setting Text fires TextChanged,
                // so assigning Bid also raises ValueChangedEvent.
                txtPosSpecMaxprice.Text = bid.ToString("f2");
            }
        }


		/// <summary>
		/// 当价格参数改变的时候
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void txtPosSpecMaxprice_TextChanged(object sender, EventArgs e)
        {
			// 通知值已经改变。
            if (valueChangedEventHandler != null)
            {
                valueChangedEventHandler();
            }
        }


        /// <summary>
        /// 判断是否数字格式
        /// </summary>
        /// <param name="tb"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool checkNumericFormat(TextEdit tb, KeyPressEventArgs e)
        {
            // Handled starts true, so each early return of false swallows the key; only backspace
            // (code 8) and the digit or dot path clear it.
            e.Handled = true;

            if (e.KeyChar == 8)
            {
                e.Handled = false;
                return true;
            }

            if ((e.KeyChar<'0' || e.KeyChar>'9') && e.KeyChar!='.')
            {
                return false;
            }

            // print rival bid can not begin with 0
            if (tb.Text == "0" && '0' == e.KeyChar)
            {
                return false;
            }

            e.Handled = false;

            // Always true at this point, because Handled was just cleared.
            return !e.Handled;
        }

        /// <summary>
        /// 限制只能输入数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtPosSpecMaxpriceKeyPress(object sender, KeyPressEventArgs e)
        {
            // The result is ignored; the filtering works only through e.Handled.
            checkNumericFormat(txtPosSpecMaxprice, e);
        }

		/// <summary>
		/// 链接标签被点击的时候，弹出设置竞价对手的窗口对话框。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void linkLabel1_Click(object sender, EventArgs e)
        {
            FrmAppSetting frm = new FrmAppSetting(FrmAppSetting.Option.BidRival);
            // ShowDialog blocks, so the rival count below is read after the settings window
            // closes.
            frm.ShowDialog();

            // 如果设置了竞价对手，就隐藏此链接标签。
            if (BaseAppSetting.GetInstance().RivalList.Count > 0)
            {
                linkLabel1.Visible = false;
                // Listeners are notified because the rival setting changed even though the price
                // did not.
                if (valueChangedEventHandler != null)
                {
                    valueChangedEventHandler();
                }
            }

        }
	}
}
