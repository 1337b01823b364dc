/*
 * A picture button built from two picture boxes and a label: picBody stretches the body picture
 * over the whole control, pnlLeft docks a second picture on the left, and lblMain fills the rest
 * with the caption. Three sets of images and two text colours are kept in fields, and mouse enter,
 * mouse leave and the ThisControlSelected setter copy one set onto the boxes. Clicks on any part
 * raise ControlSelected with the button itself. The button never selects itself, so a handler must
 * set ThisControlSelected, and while it is selected, hover and leave change nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorraTor.Controls
{
    /// <summary>
    /// 图片按钮: a picture button with its text over the picture; the normal, hover and selected
    /// pictures swap as in ImgTipButton.
    /// </summary>
    public class ImgButton : UserControl
    {
        /// <summary>
        /// Receives this button as its only argument, whichever child was clicked.
        /// </summary>
        public event ControlSelectedEventHandler ControlSelected;

        private Label lblMain;
        private PictureBox pnlLeft;
        private PictureBox picBody;

        /// <summary>
        /// Normal, selected and hover pictures; the hover ones start null, so hovering before
        /// BodyImage_Move and LeftImage_Move are set clears both pictures.
        /// </summary>
        private Image bodyBackgroundImage = null;
        private Image bodyBackgroundImage_Selected = null;
        private Image bodyBackgroundImage_Move = null;
        private Image leftBackgroundImage = null;
        private Image leftBackgroundImage_Selected = null;
        private Image leftBackgroundImage_Move = null;
        private Color mainForeColor = SystemColors.ControlText;
        private Color mainForeColor_Selected = Color.Black;

        private bool selected = false;

        public ImgButton()
        {
            InitializeComponent();
            // Double buffering with all painting done in WM_PAINT cuts flicker when the pictures
            // swap.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// As in ImgTipButton: clicking does not select; a ControlSelected handler sets this.
        /// </summary>
        public bool ThisControlSelected
        {
            get { return selected; }
            set
            {
                selected = value;
                if (!selected)
                {
                    // With selected already false, the leave handler passes its guard and restores
                    // the normal pictures and text colour, even when the pointer is still over the
                    // button.
                    ImgButton_MouseLeave(null, null);
                }
                else
                {
                    pnlLeft.Image = leftBackgroundImage_Selected;
                    picBody.Image = bodyBackgroundImage_Selected;
                    lblMain.ForeColor = mainForeColor_Selected;
                }
            }
        }

        [Category("专有属性")]
        [Description("图标背景图片")]
        public Image BodyImage
        {
            get { return bodyBackgroundImage; }
            // Shown at once only when not selected; a selected button keeps its selected picture
            // until it is deselected.
            set { bodyBackgroundImage = value; if (!selected) picBody.Image = value; }
        }

        [Category("专有属性")]
        [Description("图标选中图片")]
        public Image BodyImage_Selected
        {
            get { return bodyBackgroundImage_Selected; }
            // Stored only; it shows the next time ThisControlSelected is set to true.
            set { bodyBackgroundImage_Selected = value; }
        }

        [Category("专有属性")]
        [Description("图标鼠标经过图片")]
        public Image BodyImage_Move
        {
            get { return bodyBackgroundImage_Move; }
            // Stored only; it is used on the next mouse enter.
            set { bodyBackgroundImage_Move = value; }
        }

        [Category("专有属性")]
        [Description("左面背景图片")]
        public Image LeftImage
        {
            get { return leftBackgroundImage; }
            set { leftBackgroundImage = value; if (!selected) pnlLeft.Image = value; }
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
            get { return Size; }
            set { Size = value; }
        }

        [Category("专有属性")]
        [Description("按钮文字")]
        public string MainText
        {
            get { return lblMain.Text; }
            set { lblMain.Text = value; }
        }

        [Category("专有属性")]
        [Description("按钮文字字体")]
        public Font MainFont
        {
            get { return lblMain.Font; }
            set { lblMain.Font = value; }
        }

        [Category("专有属性")]
        [Description("按钮文字颜色")]
        public Color MainForeColor
        {
            get { return mainForeColor; }
            set { mainForeColor = value; if (!selected) lblMain.ForeColor = value; }
        }

        [Category("专有属性")]
        [Description("按钮选中时的文字颜色")]
        public Color MainForeColor_Selected
        {
            get { return mainForeColor_Selected; }
            set { mainForeColor_Selected = value; }
        }

        [Category("专有属性")]
        [Description("按钮文字显示位置")]
        public ContentAlignment MainTextAlignment
        {
            get { return lblMain.TextAlign; }
            set { lblMain.TextAlign = value; }
        }

        [Category("专有属性")]
        [Description("按钮文字左边距")]
        public int MainTextPaddingLeft
        {
            get { return lblMain.Padding.Left; }
            // Replaces the whole padding, so top, right and bottom become 0; the getter reads back
            // only the left value.
            set { lblMain.Padding = new Padding(value, 0, 0, 0); }
        }

        private void ImgButton_MouseEnter(object sender, EventArgs e)
        {
            // Hover swaps the pictures but not the text colour, while MouseLeave still resets the
            // colour. Only lblMain and picBody are wired to these handlers, not pnlLeft.
            if (selected) return;
            pnlLeft.Image = leftBackgroundImage_Move;
            picBody.Image = bodyBackgroundImage_Move;
        }

        private void ImgButton_MouseLeave(object sender, EventArgs e)
        {
            if (selected) return;
            pnlLeft.Image = leftBackgroundImage;
            picBody.Image = bodyBackgroundImage;
            lblMain.ForeColor = mainForeColor;
        }

        /// <summary>
        /// Clicks on the button, its picture or its text are raised with this button as sender.
        /// </summary>
        private void pnlBody_Click(object sender, EventArgs e)
        {
            // With no subscriber a click does nothing.
            if (ControlSelected != null)
            {
                ControlSelected(this);
            }
        }

        private void InitializeComponent()
        {
            lblMain = new Label();
            pnlLeft = new PictureBox();
            picBody = new PictureBox();
            ((ISupportInitialize)pnlLeft).BeginInit();
            ((ISupportInitialize)picBody).BeginInit();
            picBody.SuspendLayout();
            SuspendLayout();
            // 
            // lblMain
            // 
            lblMain.BackColor = Color.Transparent;
            lblMain.Cursor = Cursors.Hand;
            lblMain.Dock = DockStyle.Fill;
            lblMain.Name = "lblMain";
            lblMain.TextAlign = ContentAlignment.MiddleCenter;
            lblMain.Click += new EventHandler(pnlBody_Click);
            lblMain.MouseEnter += new EventHandler(ImgButton_MouseEnter);
            lblMain.MouseLeave += new EventHandler(ImgButton_MouseLeave);
            // 
            // pnlLeft
            // 
            pnlLeft.BackColor = Color.Transparent;
            pnlLeft.Cursor = Cursors.Hand;
            pnlLeft.Dock = DockStyle.Left;
            pnlLeft.Name = "pnlLeft";
            pnlLeft.Size = new Size(0, 26);
            pnlLeft.TabStop = false;
            pnlLeft.Click += new EventHandler(pnlBody_Click);
            // 
            // picBody
            // 
            picBody.Controls.Add(lblMain);
            picBody.Controls.Add(pnlLeft);
            picBody.Dock = DockStyle.Fill;
            picBody.Name = "picBody";
            picBody.SizeMode = PictureBoxSizeMode.StretchImage;
            picBody.TabStop = false;
            picBody.Click += new EventHandler(pnlBody_Click);
            picBody.MouseEnter += new EventHandler(ImgButton_MouseEnter);
            picBody.MouseLeave += new EventHandler(ImgButton_MouseLeave);
            // 
            // ImgButton
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Transparent;
            Controls.Add(picBody);
            Cursor = Cursors.Hand;
            Name = "ImgButton";
            Size = new Size(87, 26);
            Click += new EventHandler(pnlBody_Click);
            ((ISupportInitialize)pnlLeft).EndInit();
            ((ISupportInitialize)picBody).EndInit();
            picBody.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
