/*
 * Builds a picture-based WinForms button. A body picture fills the control and holds a small left
 * picture and a caption label. Each picture shows one of three image sets: normal, hover or
 * selected. Mouse enter and leave swap the normal and hover pictures, but only while the control
 * is not selected. A click raises ControlSelected with the control itself, and the subscriber
 * decides selection by setting ThisControlSelected. Images given through the properties are only
 * stored, and appear at the next state change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.Controls
{
    /// <summary>
    /// 带图片框的控件（类似效果）
    /// </summary>
    public class ImgTipButton : UserControl
    {
        #region 为什么要用自定义委托事件

        /// <summary>
        ///我们可以通过此委托来派发触发事件；
        /// </summary>
        public event ControlSelectedEventHandler ControlSelected;

        #endregion

        /// <summary>
        /// Child of picBody with only MouseEnter wired, so leaving or clicking the caption raises
        /// nothing from it; it starts disabled.
        /// </summary>
        private Label lblTip;
        /// <summary>
        /// A PictureBox placed at the top-left of picBody, 10 by 32 by default, showing the left
        /// image set.
        /// </summary>
        private PictureBox pnlLeft;
        /// <summary>
        /// Docked to fill the whole control and parent of the other two parts, so its pictures form
        /// the background.
        /// </summary>
        private PictureBox picBody;

        /// <summary>
        /// All six image fields start null; a state whose image was never set shows no picture in
        /// that part.
        /// </summary>
        private Image bodyBackgroundImage = null;
        private Image bodyBackgroundImage_Selected = null;
        private Image bodyBackgroundImage_Move = null;
        private Image leftBackgroundImage = null;
        private Image leftBackgroundImage_Selected = null;
        private Image leftBackgroundImage_Move = null;

        /// <summary>
        /// Changed only through ThisControlSelected and read by the enter and leave handlers to
        /// freeze the pictures.
        /// </summary>
        private bool selected = false;

        private IContainer components = null;

        public ImgTipButton()
        {
            InitializeComponent();
            // Double buffering with all painting done in WM_PAINT keeps the picture swaps on hover
            // and selection from flickering.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// Clicking does not set selection; a ControlSelected handler has to set this. Assigning it
        /// shows the selected pictures at once, or falls back to the normal ones.
        /// </summary>
        public bool ThisControlSelected
        {
            get
            {
                return selected;
            }
            set
            {
                // Stored before the leave handler runs, because that handler does nothing while
                // the control counts as selected.
                selected = value;
                if (!selected)
                {
                    // The leave handler ignores sender and arguments, so nulls are fine here; with
                    // selected now false it restores the normal pictures.
                    UserControl1_MouseLeave(null, null);
                }
                else
                {
                    // Shown straight away, whatever the mouse position, and kept until selection
                    // is cleared.
                    pnlLeft.Image = leftBackgroundImage_Selected;
                    picBody.Image = bodyBackgroundImage_Selected;
                }
            }
        }

        /// <summary>
        /// The picture setters only store the image. What is shown changes at the next hover, leave
        /// or selection change.
        /// </summary>
        [Category("专有属性")]
        [Description("图标背景图片")]
        public Image BodyImage
        {
            get { return bodyBackgroundImage; }
            set { bodyBackgroundImage = value; }
        }

        [Category("专有属性")]
        [Description("图标选中图片")]
        public Image BodyImage_Selected
        {
            get { return bodyBackgroundImage_Selected; }
            set { bodyBackgroundImage_Selected = value; }
        }

        [Category("专有属性")]
        [Description("图标鼠标经过图片")]
        public Image BodyImage_Move
        {
            get { return bodyBackgroundImage_Move; }
            set { bodyBackgroundImage_Move = value; }
        }

        [Category("专有属性")]
        [Description("左面背景图片")]
        public Image LeftImage
        {
            get { return leftBackgroundImage; }
            set { leftBackgroundImage = value; }
        }

        [Category("专有属性")]
        [Description("左面选中图片")]
        public Image LeftImage_Selected
        {
            get { return leftBackgroundImage_Selected; }
            set { leftBackgroundImage_Selected = value; }
        }

        [Category("专有属性")]
        [Description("左面鼠标经过图片")]
        public Image LeftImage_Move
        {
            get { return leftBackgroundImage_Move; }
            set { leftBackgroundImage_Move = value; }
        }

        [Category("专有属性")]
        [Description("图标大小")]
        public Size ControlSize
        {
            // The control's own Size, exposed again under the custom property category.
            get { return Size; }
            set { Size = value; }
        }

        [Category("专有属性")]
        [Description("左面图标大小")]
        public Size LeftSize
        {
            // Resizes the left picture directly; it is not docked, so it keeps whatever size is
            // set here.
            get { return pnlLeft.Size; }
            set { pnlLeft.Size = value; }
        }

        [Category("专有属性")]
        [Description("左面图标位置")]
        public Point LeftLocation
        {
            get { return pnlLeft.Location; }
            set { pnlLeft.Location = value; }
        }

        [Category("专有属性")]
        [Description("设置控件的说明文字位置")]
        public Point TipTextLocation
        {
            get { return lblTip.Location; }
            set { lblTip.Location = value; }
        }

        [Category("专有属性")]
        [Description("设置控件的说明文字")]
        public string TipText
        {
            get { return lblTip.Text; }
            set { lblTip.Text = value; }
        }

        [Category("专有属性")]
        [Description("设置控件的说明文本字体")]
        public Font TipFont
        {
            get { return lblTip.Font; }
            set { lblTip.Font = value; }
        }

        [Category("专有属性")]
        [Description("设置控件的说明文本字体显示位置")]
        public ContentAlignment TipTextAlignment
        {
            get { return lblTip.TextAlign; }
            set { lblTip.TextAlign = value; }
        }

        [Category("专有属性")]
        [Description("设置控件的说明文本颜色")]
        public Color TipForeColor
        {
            get { return lblTip.ForeColor; }
            set { lblTip.ForeColor = value; }
        }

        [Category("专有属性")]
        [Description("设置控件的说明文本Enabled")]
        public bool TipEnabled
        {
            get { return lblTip.Enabled; }
            set { lblTip.Enabled = value; }
        }

        /// <summary>
        /// Hooked to the control, the body picture and the label, so entering any of them shows the
        /// hover pictures unless the control is selected.
        /// </summary>
        private void UserControl1_MouseEnter(object sender, EventArgs e)
        {
            if (selected) return;
            // If LeftImage_Move or BodyImage_Move was never assigned, hovering clears that
            // picture, because the stored field is null.
            pnlLeft.Image = leftBackgroundImage_Move;
            picBody.Image = bodyBackgroundImage_Move;
        }

        /// <summary>
        /// While selected, leaving changes no picture.
        /// </summary>
        private void UserControl1_MouseLeave(object sender, EventArgs e)
        {
            if (selected) return;
            pnlLeft.Image = leftBackgroundImage;
            picBody.Image = bodyBackgroundImage;
        }

        /// <summary>    
        /// 控件自定义事件
        /// </summary>
        /// <param name="sender"></param>
        private void ControlSelectedEvent(object sender)
        {
            // With no subscribers the event is null, so the check avoids a NullReferenceException;
            // unlike the click handler, this forwards the sender it is given.
            if (ControlSelected != null)
            {
                ControlSelected(sender);
            }
        }

        /// <summary>
        /// Raised from clicks on the control, the body picture and the left picture, always with
        /// this control as sender rather than the part clicked.
        /// </summary>
        private void pnlBody_Click(object sender, EventArgs e)
        {
            // If nothing subscribes, a click changes nothing at all, since selection is only set
            // from outside.
            if (ControlSelected != null)
            {
                ControlSelected(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes only the components container. The stored images are not disposed by this
            // method, so whoever supplied them keeps them.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call disposes the child controls as well.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires enter to the control, body and label, leave to the control and body, and click to
        /// the control, body and left picture. Layout and initialization stay suspended until every
        /// child is placed and added, so the sizes and locations are applied in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            lblTip = new Label();
            pnlLeft = new PictureBox();
            picBody = new PictureBox();
            ((ISupportInitialize)pnlLeft).BeginInit();
            ((ISupportInitialize)picBody).BeginInit();
            picBody.SuspendLayout();
            SuspendLayout();
            // 
            // lblTip
            // 
            lblTip.AutoSize = true;
            lblTip.BackColor = Color.Transparent;
            lblTip.Cursor = Cursors.Hand;
            lblTip.Enabled = false;
            lblTip.Location = new Point(35, 70);
            lblTip.Name = "lblTip";
            lblTip.Size = new Size(35, 13);
            lblTip.TabIndex = 4;
            lblTip.Text = "label1";
            lblTip.TextAlign = ContentAlignment.MiddleCenter;
            lblTip.MouseEnter += new EventHandler(UserControl1_MouseEnter);
            // 
            // pnlLeft
            // 
            pnlLeft.BackColor = Color.Transparent;
            pnlLeft.Cursor = Cursors.Hand;
            pnlLeft.Enabled = false;
            pnlLeft.Location = new Point(0, 0);
            pnlLeft.Name = "pnlLeft";
            pnlLeft.Size = new Size(10, 32);
            pnlLeft.TabIndex = 3;
            pnlLeft.TabStop = false;
            pnlLeft.Click += new EventHandler(pnlBody_Click);
            // 
            // picBody
            // 
            picBody.Controls.Add(lblTip);
            picBody.Controls.Add(pnlLeft);
            picBody.Dock = DockStyle.Fill;
            picBody.Location = new Point(0, 0);
            picBody.Name = "picBody";
            picBody.Size = new Size(212, 123);
            picBody.TabIndex = 5;
            picBody.TabStop = false;
            picBody.MouseLeave += new EventHandler(UserControl1_MouseLeave);
            picBody.Click += new EventHandler(pnlBody_Click);
            picBody.MouseEnter += new EventHandler(UserControl1_MouseEnter);
            // 
            // ImgTipButton
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            Controls.Add(picBody);
            Cursor = Cursors.Hand;
            Name = "ImgTipButton";
            Size = new Size(212, 123);
            MouseLeave += new EventHandler(UserControl1_MouseLeave);
            Click += new EventHandler(pnlBody_Click);
            MouseEnter += new EventHandler(UserControl1_MouseEnter);
            ((ISupportInitialize)pnlLeft).EndInit();
            ((ISupportInitialize)picBody).EndInit();
            picBody.ResumeLayout(false);
            picBody.PerformLayout();
            ResumeLayout(false);
        }
    }
}
