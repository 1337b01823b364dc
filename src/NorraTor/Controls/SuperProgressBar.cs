/*
 * A user control that stacks an overall progress bar and a per-item bar, each with its own message
 * label, under a title strip that can be dragged to move the control and an optional cancel panel
 * that raises ProgressStopped. Callers run Init first. Init sets the overall bar's range but only
 * the single bar's minimum, so the single bar's maximum comes from SetSingleProgressBarMaxValue.
 * Each Set method skips values above its bar's maximum, then calls DoEvents so the labels and bars
 * repaint while the caller keeps the UI thread busy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.Controls
{
    /// <summary>
    /// 自定义类，进度条控件，形式与qq消息提示略相似
    /// </summary>
    public partial class SuperProgressBar : UserControl
    {
        #region 变量初始化区域
        // 取消按钮事件
        public event ProgressStoppedEventHandler ProgressStopped;

        // 标记鼠标坐标
        int mouseleft = -1;
        /// <summary>
        /// Screen coordinates from the last mouse-down or move, used as the origin for the next
        /// drag step.
        /// </summary>
        int mousetop = -1;
        /// <summary>
        /// True between mouse-down and mouse-up on the title strip or its label; only then do moves
        /// shift the control.
        /// </summary>
        bool needmove = false;

        // 设置是否存在取消按钮
        public bool PauseButtonVisible
        {
            get { return this.pnlClose.Visible; }
            set { this.pnlClose.Visible = value; }
        }
        #endregion

        #region 自定义方法
        /// <summary>
        /// 用于业务中对进度条名称进行设置
        /// </summary>
        /// <param name="progressBarName"></param>
        public void SetProgressBarName(string progressBarName)
        {
            this.lblText.Text = progressBarName;
        }

        /// <summary>
        /// 用于对整体进度条进行初始化：进度条名称，起始值，最小值，最大值
        /// </summary>
        /// <param name="progressBarName"></param>
        /// <param name="msg"></param>
        /// <param name="startValue"></param>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        public void Init(string progressBarName, string msg, int startValue, int minValue, int maxValue)
        {
            this.lblText.Text = progressBarName;
            this.lblMsg_All.Text = msg;
            // The chained assignment gives both bars the same minimum, while the single bar keeps
            // its own maximum.
            this.gressBar_All.Properties.Minimum = this.gressBar_Single.Properties.Minimum = minValue;
            this.gressBar_All.Properties.Maximum = maxValue;
            // Both bars start at startValue, so an Add call made right after Init adds to that
            // value.
            this.gressBar_All.EditValue = this.gressBar_Single.EditValue =  startValue;
        }

        /// <summary>
        /// 用于对进度条名称赋值及整体进度条进度赋值
        /// </summary>
        /// <param name="progressMsg"></param>
        /// <param name="progressValue"></param>
        public void SetProgressBarValue(string progressMsg, int progressValue)
        {
            this.SetProgressBarMsg(progressMsg);
            this.SetProgressBarValue(progressValue);
        }

        /// <summary>
        /// 用于对进度条名称赋值
        /// </summary>
        /// <param name="progressMsg"></param>
        public void SetProgressBarMsg(string progressMsg)
        {
            this.lblMsg_All.Text = progressMsg;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// 用于对整体进度条进度赋值
        /// </summary>
        /// <param name="progressValue"></param>
        public void SetProgressBarValue(int progressValue)
        {
            // Only the upper bound is checked: with maximum 100, a value of 101 is dropped and the
            // bar keeps its old value, while values below the minimum are passed on unchanged.
            if (progressValue > this.gressBar_All.Properties.Maximum)
                return;
            this.gressBar_All.EditValue = progressValue;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// 用于对整体进度条进度加上一个值
        /// </summary>
        /// <param name="addedValue"></param>
        public void AddProgressBarValue(int addedValue)
        {
            // The (int) cast expects EditValue to hold an int, which Init and the Set methods
            // store, and the sum goes through the maximum check.
            this.SetProgressBarValue((int)this.gressBar_All.EditValue + addedValue);
        }

        /// <summary>
        /// 用于对单一进度条进度赋值及对进度条名称赋值
        /// </summary>
        /// <param name="progressMsg"></param>
        /// <param name="progressValue"></param>
        public void SetSingleProgressBarValue(string progressMsg, int progressValue)
        {
            this.SetSingleProgressBarMsg(progressMsg);
            this.SetSingleProgressBarValue(progressValue);
        }

        /// <summary>
        /// 用于对进度条名称赋值
        /// </summary>
        /// <param name="progressMsg"></param>
        public void SetSingleProgressBarMsg(string progressMsg)
        {
            this.lblMsg_Single.Text = progressMsg;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// 用于对单一进度条进度赋值
        /// </summary>
        /// <param name="progressValue"></param>
        public void SetSingleProgressBarValue(int progressValue)
        {
            if (progressValue > this.gressBar_Single.Properties.Maximum)
                return;
            this.gressBar_Single.EditValue = progressValue;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// 用于对单一进度条进度加上一个值
        /// </summary>
        /// <param name="addedValue"></param>
        public void AddSingleProgressBarValue(int addedValue)
        {
            // Works like AddProgressBarValue but on the single bar, checked against the maximum
            // set by SetSingleProgressBarMaxValue.
            this.SetSingleProgressBarValue((int)this.gressBar_Single.EditValue + addedValue);
        }

        /// <summary>
        /// 用于对单一进度条进行初始化--将当前值初始化为0
        /// </summary>
        /// <param name="maxValue"></param>
        public void SetSingleProgressBarMaxValue(int maxValue)
        {
            // The value is reset before the maximum changes, so a new item always starts from 0.
            this.gressBar_Single.EditValue = 0;
            this.gressBar_Single.Properties.Maximum = maxValue;
        }
        #endregion

        #region 自身控件事件区域
        // 构造函数
        public SuperProgressBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 用于事件派发--取消事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlClose_Click(object sender, EventArgs e)
        {
            // The delegate is invoked with no arguments, and only when at least one handler is
            // attached.
            if (ProgressStopped != null) 
                ProgressStopped();
        }

        // 鼠标左键按下
        private void ProgressBar_MouseDown(object sender, MouseEventArgs e)
        {
            needmove = true;
            // Screen coordinates are used, not e.X and e.Y, because the handler is shared by
            // pnltop and lblText and the sender moves while dragging.
            mouseleft = Control.MousePosition.X;
            mousetop = Control.MousePosition.Y;
        }

        // 鼠标移动中
        private void ProgressBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (needmove)
            {
                // For example, with Left at 50, a press at screen X 200 and a move to 210 give
                // Left 60, and mouseleft then becomes 210 so the next move adds only the new
                // change.
                this.Location = new Point(this.Left + Control.MousePosition.X - mouseleft, this.Top + Control.MousePosition.Y - mousetop);
                mouseleft = Control.MousePosition.X;
                mousetop = Control.MousePosition.Y;
            }
        }

        // 鼠标左键释放
        private void ProgressBar_MouseUp(object sender, MouseEventArgs e)
        {
            needmove = false;
            // Only the control's own cursor is set, so pnltop and lblText keep the Hand cursor set
            // on them.
            this.Cursor = Cursors.Default;
        }
        #endregion
    }
}
